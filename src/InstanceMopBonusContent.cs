/*
 * Shows one bonus entry as an icon plus an amount label, driven by an LPCMapping. SetBonus stores
 * the mapping and passes its "bonus_type" to setTexture. setTexture maps that type to an item icon
 * name, requests the texture through ResourceCtr.DownLoad and assigns it in the callback. It then
 * formats "amount" into the label. Festival chips pick their icon from ActivityM.curFestivalType,
 * totems add the "pos" value to the icon name, and any other type is used as the icon name itself.
 */
using System;
using Logic;
using Logic.LPC;
using UnityEngine;

public class InstanceMopBonusContent : MonoBehaviour
{

    public UITexture icon;
    public UILabel label;

    /// <summary>
    /// Kept so setTexture can read "pos" and "amount" from the same mapping.
    /// </summary>
    LPCMapping bonus;

    public void SetBonus(LPCMapping map)
    {
        bonus = map;
        var type = bonus["bonus_type"].AsString;
        setTexture(type);
    }

    /// <summary>
    /// 加载指定道具图标
    /// </summary>
    /// <param name="type"></param>
    private void setTexture(string type)
    {
        switch (type)
        {
            // Christmas uses its own chip icon, while National Day, Spring Day and Anniversary all
            // share the national chip icon.
            case
                "ac_ins_chip":
                string festival = string.Empty;
                if (Logic.ActivityM.curFestivalType == ActivityM.FestivalType.NationalDay)
                    festival = "national_chip";
                else if (Logic.ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay)
                    festival = "national_chip";
                else if (Logic.ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay)
                    festival = "christmas_chip";
                else if (Logic.ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
                    festival = "national_chip";
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(festival), delegate(UnityEngine.Object texture)
                {
                    // The texture arrives in a callback, so the icon is null-checked in case the
                    // component has been destroyed by then.
                    if (icon != null)
                        icon.mainTexture = texture as Texture;
                }, null);
                break;

            // The weekend chip always reuses the national chip icon.
            case "weekend_chip":
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("national_chip"), delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                        icon.mainTexture = texture as Texture;
                }, null);
                break;

            case
                "totem":
                string pos = bonus["pos"].AsString;
                // The icon name is "totem" followed by the position string, so pos "3" requests
                // "totem3".
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("totem" + pos), delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                        icon.mainTexture = texture as Texture;
                }, null);
                break;

            default:
                // Any other bonus type is passed straight through as the icon name.
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(type), delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                        icon.mainTexture = texture as Texture;
                }, null);
                break;
        }

        // A missing or zero amount clears the label instead of showing "0".
        if (bonus["amount"] != null && bonus["amount"].AsInt != 0)
        {
            var number = bonus["amount"].AsInt;
            // Amounts above 1000 are shown in thousands using integer division, so 2500 becomes
            // "2K" and 1000 stays "1000". The [ffc75a] prefix is a colour tag applied to both
            // forms.
            label.text = number > 1000 ? "[ffc75a]"+bonus["amount"].AsInt / 1000 + "K" : "[ffc75a]"+number;
        }
        else
            label.text = string.Empty;

    }
}
