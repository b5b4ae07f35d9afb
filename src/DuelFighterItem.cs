/*
 * Displays one opponent in a grid slot. Awake finds the Name, Level, Win and Icon child widgets
 * and keeps the icon's starting texture as the empty image. SetFighter fills the widgets from a
 * mapping, or clears and hides the slot. The icon is downloaded asynchronously.
 */
using UnityEngine;
using Logic;

public class DuelFighterItem : MonoBehaviour
{
    private UILabel name;
    private UILabel level;
    private UILabel win;
    private UITexture icon;
    /// <summary>
    /// The texture the icon had in Awake; it is put back when the slot is cleared.
    /// </summary>
    private Texture emptyIcon;


    void Awake()
    {
        name = U3DUtil.FindChild(gameObject, "Name").GetComponent<UILabel>();
        level = U3DUtil.FindChild(gameObject, "Level").GetComponent<UILabel>();
        win = U3DUtil.FindChild(gameObject, "Win").GetComponent<UILabel>();
        icon = U3DUtil.FindChild(gameObject, "Icon").GetComponent<UITexture>();
        emptyIcon = icon.mainTexture;
    }

    public void SetFighter(Logic.LPC.LPCValue data)
    {
        // Anything that is not a mapping clears and hides the slot. Later valid data fills it and
        // reactivates it here.
        if (data == null || !data.IsMapping)
        {
            name.text = string.Empty;
            level.text = string.Empty;
            win.text = string.Empty;
            icon.mainTexture = emptyIcon;
            gameObject.SetActive(false);
            return ;
        }
        gameObject.SetActive(true);
        name.text = "[b6ff83]" + (data.AsMapping["name"].AsString);
        level.text = (data.AsMapping["level"].AsString);
        // The win and lose counts fill format arguments 0 and 1.
        win.text = string.Format("[ffc75a]" + L.DuelFightUI_9, data.AsMapping["win"].AsInt, data.AsMapping["lose"].AsInt);
        string url = string.Empty;
        // portrait_id is used only when it is present and positive. Otherwise the icon comes from
        // "style", which must then exist.
        if (data.AsMapping.ContainsKey("portrait_id") && data.AsMapping["portrait_id"].AsInt > 0)
        {
            url = TextureLoader.GetPlayerPortraitIcon(data.AsMapping["portrait_id"].AsInt);
        }
        else
        {
            url = TextureLoader.GetPlayerSmallIcon(data.AsMapping["style"].AsInt);
        }
        ResourceCtr.DownLoad(url, delegate(Object ob) 
        {
            // The download can finish after this object is destroyed. Unity's null check on a
            // destroyed component is true, so the callback stops.
            if (icon == null)
            {
                return;
            }
            icon.mainTexture = ob as Texture;
        });
    }
}
