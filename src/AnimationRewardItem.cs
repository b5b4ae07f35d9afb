/*
 * Shows one reward slot in an animated reward list, using NGUI widgets found by name under this
 * object. SetItem reads a bonus mapping, works out its color tag, then reveals the slot either at
 * once or after a 0.4 second tween callback with an extra effect. OnShowItem fills in the icon,
 * label and frame in that order, and the frame step may start the critical animation. Reset
 * returns the slot to a blank, transparent state so it can be reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationRewardItem : MonoBehaviour 
{



    private UISprite background;
    private UISprite casing;
    private UISprite critical;
    private UITexture icon;
    private UILabel lbItem;
    private Texture black;

    private string type;
    private int amount;
    private int classId;
    private int stoneId;
    private int colorId;
    private string color;
    private bool isCritical;
    private bool isShow;

    static Dictionary<string,int> lookupTableA = null;

    static Dictionary<string,int> lookupTableB = null;

    static Dictionary<string,int> lookupTableC = null;

    static Dictionary<string,int> lookupTableD = null;



    /// <summary>
    /// Keeps the icon's starting texture in black so Reset can put it back after a downloaded icon
    /// has replaced it.
    /// </summary>
    void Awake()
    {
        background = U3DUtil.FindChildDeep(gameObject, "Background").GetComponent<UISprite>();
        casing =  U3DUtil.FindChildDeep(gameObject, "Casing").GetComponent<UISprite>();
        critical = U3DUtil.FindChildDeep(gameObject, "Critical").GetComponent<UISprite>();
        icon =  U3DUtil.FindChildDeep(gameObject, "Icon").GetComponent<UITexture>();
        lbItem = U3DUtil.FindChildDeep(gameObject, "Label").GetComponent<UILabel>();
        black = icon.mainTexture;
    }

    /// <summary>
    /// Returns the slot to a blank state: detaches any attached effect, hides the widgets, and
    /// restores the default frame, icon and empty label.
    /// </summary>
    public void Reset()
    {
        if(gameObject.GetComponent<EffectHintTool>() != null)
        {
            gameObject.GetComponent<EffectHintTool>().DetachEffect();
        }
        // Only the background, casing and icon are faded here; the label is blanked by clearing
        // its text instead.
        OnUpdateAlpha(0f);
        background.spriteName = "方形框80";
        casing.gameObject.SetActive(false);
        critical.gameObject.SetActive(false);
        icon.mainTexture = black;
        lbItem.text = string.Empty;
        // A delayed OnShowItem queued by SetItem checks isShow, so clearing it here stops that
        // callback from refilling a slot that has been reset.
        isShow = false;
    }

    /// <summary>
    /// Missing keys fall back to defaults: amount 1, ids 0, and not critical. A bonus with no
    /// amount therefore counts as a single item in the checks below.
    /// </summary>
    public void SetItem(Logic.LPC.LPCValue bonus, string bonusType)
    {
        type = bonus.AsMapping["type"].AsString;
        amount = bonus.AsMapping["amount"] != null ? bonus.AsMapping["amount"].AsInt : 1;
        classId = bonus.AsMapping["class_id"] != null ? bonus.AsMapping["class_id"].AsInt : 0;
        colorId = bonus.AsMapping["color"] != null ? bonus.AsMapping["color"].AsInt : 0;
        stoneId = bonus.AsMapping["stone_id"] != null ? bonus.AsMapping["stone_id"].AsInt : 0;
        isCritical = bonus.AsMapping["effect"] != null ? (bonus.AsMapping["effect"].AsString == "critical") : false;
        isShow = true;

        CheckColor();

        // Single items and the two listed color tags get the highlighted reveal. The one exception
        // is "gsp", which gets the same tag from CheckColor but is excluded. For example, amount 1
        // of any type reveals after 0.4 seconds with the extra effect, while 5 "sp" or 10 "gsp"
        // reveal at once without it.
        if(amount == 1 || color == "[e4751b]" || (color == "[ffc75a]" && type != "gsp"))
        {
            EffectHintTool.Get (this.gameObject).AttachEffect("EffectPrefabs/ep_ef_ui_022b" , transform, new Vector3(0, 3, 0));
            iTween.CallBackLater (this.gameObject, iTween.Hash("time",0.4f,
                                                               "onComplete","OnShowItem",
                                                               "onCompleteParams",true));
        }
        else
        {
            OnShowItem(false);
        }
        // "enchase" with amount 1 takes priority over the critical sound, and the plain sound is
        // the fallback.
        if(bonusType == "enchase" && amount == 1)
        {
            // 拆橙武播放拆宝石音效
            SoundPlay.PlayAgain("ef_xuetongjuexing");
        }
        else if (isCritical)
        {
            SoundPlay.PlayAgain("ef_btn_032");
        }
        else
        {
            SoundPlay.PlayAgain("ef_btn_031");
        }   
    }

    /// <summary>
    /// Does nothing once Reset has cleared isShow. Icon, name and frame are set in that order, and
    /// only the frame step can start the critical animation.
    /// </summary>
    void OnShowItem(bool isShowEffct)
    {
        if(!isShow){
            return;
        }
        if(isShowEffct)
        {
            EffectHintTool.Get(this.gameObject).AttachEffect("EffectPrefabs/ef_ui_040a_O", gameObject.transform, new Vector3(0, 5, -50f));
        }
        SetIcon();
        SetName();
        SetBackGround();
    }

    /// <summary>
    /// Fixed tags for the point and stone types. Every other type takes its tag from colorId, which
    /// defaults to 0 when the bonus has no color.
    /// </summary>
    void CheckColor()
    {
        switch (type)
        {
        case "sp":
            color = "[d9d9d9]";
            break;
        case "bsp":
            color = "[46bfb8]";
            break;
        case "gsp":
        case "lords_stone":
        case "devil_stone":
            color ="[ffc75a]";
            break;
        default:
            color = ColorLPC.GetNGUIColor(colorId);
            break;
        }
    }

    /// <summary>
    /// Pets look up their icon by classId, stones by stoneId, and everything else through the
    /// type's icon name. The texture is then fetched asynchronously into the icon widget.
    /// </summary>
    void SetIcon()
    {
        string iconName = string.Empty;
        switch (type)
        {
        case "pet":
            iconName = TextureLoader.GetMonsterIconbyClassId(classId);
            break;
        case "lords_stone":
        case "devil_stone":
            iconName = TextureLoader.GetItemIconTexture(stoneId);
            break;
        default:
            iconName = TextureLoader.GetItemIconTexture(Logic.RewardM.GetIconName(type));
            break;
        }
        ResourceCtr.DownLoad(iconName, icon, ResourceCtr.PRIORITY.NORMAL);
    }

    void SetName()
    {
        string name;
        switch (type)
        {
        case "pet":
            name = Logic.AttribM.GetMonsterName(classId);
            lbItem.text = string.Format("{0}{1}", color,name);
            break;
        case "lords_stone":
        case "devil_stone":
            name = Logic.ItemM.GetItemName(stoneId);
            // Stones always use the amount format, even when amount is 1.
            lbItem.text = string.Format(L.AnimationRewardDialog_6, color, name, amount);
            break;
        default:
            name = Logic.RewardM.GetTargetName(type);
            lbItem.text = amount == 1 ? string.Format("{0}{1}", color,name) : string.Format(L.AnimationRewardDialog_6, color, name, amount);
            break;
        }
    }



    /// <summary>
    /// Pets get the round frame, and point and stone types get the square frame with no casing.
    /// Other types show a casing chosen by color tag, and the casing is hidden when the tag matches
    /// none of the four.
    /// </summary>
    void SetBackGround()
    {
        switch (type) {
        case "pet":
            casing.gameObject.SetActive(false);
            background.spriteName = "圆形框76";
            break;
        case "sp":
        case "bsp":
        case "gsp":
        case "lords_stone":
        case "devil_stone":
            casing.gameObject.SetActive(false);
            background.spriteName = "方形框80";
            break;
        default:
            casing.gameObject.SetActive(true);
            if(color == "[46bfb8]")
            {
                casing.spriteName = "图标（蓝）";
            }
            else if(color == "[b6ff83]")
            {
                casing.spriteName = "图标（绿）";
            }
            else if(color == "[ffc75a]")
            {
                casing.spriteName = "图标（黄）";
            }
            else if(color == "[e4751b]")
            {
                casing.spriteName = "图标（暗金）";
            }
            else
            {
                casing.gameObject.SetActive(false);
            }
            background.spriteName = "方形框80";
            break;
        }
        if(isCritical)
        {
            startCriticalAnimation();
        }
    }

    public void OnUpdateAlpha(float alpha)
    {
        background.alpha = alpha;
        casing.alpha = alpha;
        icon.alpha = alpha;
    }

    private void startCriticalAnimation()
    {
        critical.gameObject.SetActive(true);
        iTween.ScaleFrom(critical.gameObject,iTween.Hash("scale",new Vector3(0,0,1),"easeType", iTween.EaseType.easeOutElastic,"time",1f));
        // Scales the marker up from zero with an elastic ease over 1 second, while its alpha ramps
        // from 0.3 to 1 through OnCriticalAlpha over 0.1 seconds.
        iTween.ValueTo(gameObject,iTween.Hash("from",0.3f,"to",1f,"time",0.1f,"onupdate","OnCriticalAlpha"));
    }

    private void OnCriticalAlpha(float alpha)
    {
        critical.alpha = alpha;
    }
    

}
