/*
 * Shows one reward slot of a dialog and plays its check and background effects. Awake caches the
 * icon, labels and tip sprite from this object, and the background, casing and check sprites from
 * the panel field, so panel must be assigned before Awake runs. SetItem fills the slot from a
 * bonus mapping and picks the casing sprite from the color tag. StartCheckMove keeps
 * RewardDialog.isWait true until the check's tween finishes. StartBackgroundScale adds a
 * SpriteScaleFade to the background, and Reset removes the gray effect and any fade.
 */
using System;
using UnityEngine;
using Logic;
using Logic.LPC;

public class RegisterRewardItem : MonoBehaviour
{
    public GameObject panel;

    private UISprite check;
    private UISprite background;
    private UISprite casing;
    private UISprite tip;
    private UITexture icon;
    private UILabel lbTip;
    private UILabel lbItem;

    private int index;
    private string type;
    private string iconPath;
    private string color;
    private string name;
    private string desc;

    void Awake()
    {
        tip = U3DUtil.FindChildDeep(gameObject, "Tip").GetComponent<UISprite>();
        icon = U3DUtil.FindChildDeep(gameObject, "Icon").GetComponent<UITexture>();
        lbItem = U3DUtil.FindChildDeep(gameObject, "Label").GetComponent<UILabel>();
        lbTip = U3DUtil.FindChildDeep(gameObject, "TipLabel").GetComponent<UILabel>();

        background = U3DUtil.FindChildDeep(panel, "Background").GetComponent<UISprite>();
        casing = U3DUtil.FindChildDeep(panel, "Casing").GetComponent<UISprite>();
        check = U3DUtil.FindChildDeep(panel, "Check").GetComponent<UISprite>();
    }

    public void Reset()
    {
        StopGray();
        StopBackgroundScale();
    }

    public void SetItem(LPCValue bonus, int index)
    {
        this.index = index;

        // The type, icon, desc and name keys are read without null checks; color and vip are
        // optional.
        type = bonus.AsMapping["type"].AsString;
        iconPath = bonus.AsMapping["icon"].AsString;
        desc = bonus.AsMapping["desc"].AsString;

        // Without a color, the default tag is used, which SetBackGround maps to a hidden casing.
        color = bonus.AsMapping["color"] != null ? ColorLPC.GetNGUIColor(bonus.AsMapping["color"].AsInt) : "[d9d9d9]";
        
        lbTip.text = bonus.AsMapping["vip"] != null ? bonus.AsMapping["vip"].AsString : string.Empty;
        lbItem.text = bonus.AsMapping["name"].AsString;

        // The tip sprite shows only when the vip text is non-empty.
        if (lbTip.text != string.Empty)
        {
            tip.gameObject.SetActive(true);
        }
        else
        {
            tip.gameObject.SetActive(false);
        }

        SetIcon();
        SetBackGround();
    }

    void SetIcon()
    {
        // Overwrites iconPath with the texture path returned by TextureLoader before the download
        // starts.
        iconPath = TextureLoader.GetItemIconTexture(iconPath);

        ResourceCtr.DownLoad(iconPath, icon, ResourceCtr.PRIORITY.NORMAL);
    }

    void SetBackGround()
    {
        // Any color tag not listed here leaves the casing as it was.
        switch (color)
        {
            case "[46bfb8]":
                casing.gameObject.SetActive(true);
                casing.spriteName = "图标（蓝）";
                break;

            case "[b6ff83]":
                casing.gameObject.SetActive(true);
                casing.spriteName = "图标（绿）";
                break;

            case "[ffc75a]":
                casing.gameObject.SetActive(true);
                casing.spriteName = "图标（黄）";
                break;

            case "[e4751b]":
                casing.gameObject.SetActive(true);
                casing.spriteName = "图标（暗金）";
                break;

            case "[d9d9d9]":
                casing.gameObject.SetActive(false);
                break;

        }
    }

    public void StartCheckMove()
    {
        RewardDialog.isWait = true;

        StopBackgroundScale();

        Vector3 position = check.transform.localPosition;
        check.gameObject.SetActive(true);

        // The check starts 15 units below its rest position and springs back there over 0.4
        // seconds.
        check.transform.localPosition = new Vector3(position.x, position.y - 15, position.z);
        check.alpha = 1f;
        // iTween calls OnCheckMoveEnd by name on this object, so renaming that method would leave
        // RewardDialog.isWait at true.
        iTween.MoveTo(check.gameObject, iTween.Hash("position", position, "islocal", true, "easeType", iTween.EaseType.easeOutElastic,
            "time", 0.4f, "onComplete", "OnCheckMoveEnd", "onCompleteTarget", gameObject));
    }

    void OnCheckMoveEnd()
    {
        RewardDialog.isWait = false;
    }

    public void StartBackgroundScale()
    {
        HideCheck();

        // The component is added by type name, and its timeSpace is set to 500 right after.
        SpriteScaleFade ssf = (SpriteScaleFade)background.gameObject.AddComponent("SpriteScaleFade");
        ssf.timeSpace = 500;
    }

    void StopBackgroundScale()
    {
        // Removes one SpriteScaleFade if present. StartCheckMove calls this, so the fade stops
        // before the check animates.
        if (background.gameObject.GetComponent("SpriteScaleFade") != null)
        {
            DestroyObject(background.gameObject.GetComponent("SpriteScaleFade"));
        }
    }

    public void ShowCheck()
    {
        check.gameObject.SetActive(true);
        check.alpha = 1f;
    }

    public void HideCheck()
    {
        check.gameObject.SetActive(false);
    }

    public void ShowGray()
    {
        // The check is hidden before the item is grayed.
        HideCheck();
        GrayCtr.StartGray(gameObject);
    }

    public void StopGray()
    {
        GrayCtr.StopGray(gameObject);
    }

    public int Index
    {
        get
        {
            return index;
        }
    }

    public string Desc
    {
        get
        {
            return desc;
        }
    }

    public string Type
    {
        get
        {
            return type;
        }
    }
}
