/*
 * Displays one reward entry. SetReward reads bonus_type from the reward mapping, downloads the
 * matching icon, picks a title texture and writes the amount or item name into the styled text. A
 * click on the object runs OnClick, which clears isShow, fires the static confirmBtnClicked event
 * and destroys the dialog. Awake records the instance in singleton.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanceRewardDialog : MonoBehaviour 
{
    public static InstanceRewardDialog singleton = null;

    /// <summary>
    /// This class only clears the flag, in OnClick.
    /// </summary>
    public static bool isShow = false;

    public GameObject icon;
    public StyledText itemInfo;
    public GameObject title;
    public Texture[] titleTex;    

    public delegate void Confirm();
    /// <summary>
    /// The event is static, so handlers outlive any single dialog. OnClick fires it and then resets
    /// it to null, so handlers added before a click run on that click and are then dropped.
    /// </summary>
    public static event Confirm confirmBtnClicked;

    void Awake()
    {
        singleton = this;
    }

    void OnClick()
    {
        isShow = false;
        if (confirmBtnClicked != null)
        {
            confirmBtnClicked();
            confirmBtnClicked = null;
        }
        Destroy(gameObject);
    }

    private static Dictionary<string, int> bmd;
    public void SetReward(Logic.LPC.LPCValue reward)
    {
        // A non-mapping or empty reward leaves the dialog unchanged; an unknown bonus_type also
        // sets nothing, because the switch has no default case.
        if (!reward.IsMapping || reward.AsMapping.Count == 0)
        {
            return;
        }
        string type = reward.AsMapping["bonus_type"].AsString;
        switch (type)
        {
            case "money":
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("money"), delegate(UnityEngine.Object texture)
                {
                    // The icon arrives asynchronously, so the callback checks that the icon object
                    // still exists before assigning the texture.
                    if (icon != null)
                    {
                        icon.renderer.material.mainTexture = texture as Texture;
                    }
                });
                // Money, faith, sp and lineage_point share the first title texture, while exp, gem
                // and score use entries 1, 2 and 3, so titleTex needs at least four entries.
                title.renderer.material.mainTexture = titleTex[0];
                // Amounts get a plus prefix, so 50 shows as "+50".
                itemInfo.refreshText("+" + reward.AsMapping["amount"].AsInt.ToString());
                break;
            case "faith":
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("faith"), delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.renderer.material.mainTexture = texture as Texture;
                    }
                });
                title.renderer.material.mainTexture = titleTex[0];
                itemInfo.refreshText("+" + reward.AsMapping["amount"].AsInt.ToString());
                break;
            case "sp":
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("sp"), delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.renderer.material.mainTexture = texture as Texture;
                    }
                });
                title.renderer.material.mainTexture = titleTex[0];     
                itemInfo.refreshText("+" + reward.AsMapping["amount"].AsInt.ToString());
                break;
            case "lineage_point":
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("lineage_point"), delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.renderer.material.mainTexture = texture as Texture;
                    }
                });
                title.renderer.material.mainTexture = titleTex[0];      
                itemInfo.refreshText("+" + reward.AsMapping["amount"].AsInt.ToString());
                break;
            case "exp":
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("exp"), delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.renderer.material.mainTexture = texture as Texture;
                    }
                });
                title.renderer.material.mainTexture = titleTex[1];
                itemInfo.refreshText("+" + reward.AsMapping["amount"].AsInt.ToString());
                break;
            case "gem":
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("gem"), delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.renderer.material.mainTexture = texture as Texture;
                    }
                });
                title.renderer.material.mainTexture = titleTex[2];
                itemInfo.refreshText("+" + reward.AsMapping["amount"].AsInt.ToString());
                break;
            case "score":
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("score"), delegate(UnityEngine.Object texture)
               {
                   if (icon != null)
                   {
                       icon.renderer.material.mainTexture = texture as Texture;
                   }
               });
                title.renderer.material.mainTexture = titleTex[3];
                int score = reward.AsMapping["amount"].AsInt;
                // Score may be negative, so the sign is chosen explicitly: -30 shows "-30" and 0
                // shows "+0".
                string option = score >= 0 ? "+" : "-";
                itemInfo.refreshText(option + Mathf.Abs(score).ToString());
                break;
            case "item":
                // Item rewards are identified by class_id, which drives the icon, the color lookup
                // and the name.
                int classId = reward.AsMapping["class_id"].AsInt;
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(classId), delegate(UnityEngine.Object texture)
               {
                   if (icon != null)
                   {
                       icon.renderer.material.mainTexture = texture as Texture;
                   }
               });
                int amount = reward.AsMapping["amount"].AsInt;
                // This default prefix is used when the class has no color entry; otherwise the
                // class's color is converted to a color string.
                string color_name = "#1";
                if (Logic.PropertyM.BasicQuery(classId, "color") != null)
                {
                    color_name = ColorLPC.GetColorString(Logic.PropertyM.BasicQuery(classId, "color").AsInt);
                }
                // A count above one appends "x" and the amount, such as "x3"; a single item shows
                // only the colored name.
                if (amount > 1)
                { 
                    itemInfo.refreshText(color_name + Logic.ItemM.GetItemName(classId) + "x" + amount.ToString());
                }
                else
                {
                    itemInfo.refreshText(color_name + Logic.ItemM.GetItemName(classId));
                }
                break;
        }
    }
}
