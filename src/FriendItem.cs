/*
 * Renders one row of the friend grid. Init fills it from a friend mapping and sets its unread
 * hint, feedback marker and gift effect from FriendM. A click on the info button runs OnClick,
 * which moves the selection mask, stores the row in the static lastItem that the friend panel and
 * gift dialog read, and raises the static OnClickEventHandler; the same click then writes the
 * friend's stats to the description panel. Reset clears the row before it is reused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public class FriendItem : MonoBehaviour
{
    public delegate void OnClickHandler(FriendItem sender);
    public static event OnClickHandler OnClickEventHandler;
    public UITexture friendIcon;
    public CButton info;
    public UILabel friendName;
    public FriendChatHint hint;
    public GameObject feedBack;
    public GameObject mask;
    public bool hasHint = false;
    /// <summary>
    /// Shared by all rows, so only one row is selected at a time.
    /// </summary>
    public static FriendItem lastItem = null;
    public LPCValue itemValue = null;
    public string rid;
    public bool isOnline = true;

    void OnClick()
    {
        if (lastItem != null)
        {
            lastItem.SetSelectedMask(false);
        }
        SetSelectedMask(true);
        lastItem = this;
        // Opening a friend stops its unread hint.
        hint.StopHint();
        if (OnClickEventHandler != null)
        {
            OnClickEventHandler(this);
        }
    }

    public void Init(LPCValue v)
    {
        this.itemValue = v;
        rid = itemValue.AsMapping["rid"].AsString;
        if (itemValue.AsMapping["online"].AsInt == 1)
        {
            isOnline = true;
        }
        else
        {
            isOnline = false;
        }
        if (FriendM.newChatCahe.ContainsKey(rid))
        {
            SetHint(FriendM.newChatCahe[rid]);
        }
        else
        {
            SetHint(false);
        }
        if (FriendM.GetHasInFeedBackList(rid))
        {
            SetHasFeedBack(true);
        }
        else
        {
            SetHasFeedBack(false);
        }
        // The gift effect shows only when the user holds no gift yet and this friend is in the
        // gift list.
        if (!FriendM.GetHasGift() && FriendM.GetHasInGiftList(rid))
        {
            SetFeedBackEffect(true);
        }
        else
        {
            SetFeedBackEffect(false);
        }
        info.ClickHandler += (sender) =>
        {
            OnClick();
            int win_per = 0;
            // Integer percent, guarded against zero challenges; 7 wins of 9 gives 700 / 9 = 77.
            if (itemValue.AsMapping["challenge_times"].AsInt != 0)
            {
                win_per = itemValue.AsMapping["win_times"].AsInt * 100 / itemValue.AsMapping["challenge_times"].AsInt;
            }
            //描述
            List<string> description = new List<string>();
            description.Add(string.Format("{0}{1}{2}", "[ffc75a]", itemValue.AsMapping["name"].AsString, "[d9d9d9]"));
            description.Add(string.Format(L.FriendItem_1, itemValue.AsMapping["level"].AsString));
            description.Add(string.Format(L.FriendItem_2, itemValue.AsMapping["ladder_rank"].AsInt));
            description.Add(string.Format(L.FriendItem_3, win_per));
            description.Add(string.Format(L.FriendItem_4, itemValue.AsMapping["arena_score"].AsString));
            // Online friends show an online line; offline friends show a gray line with their last
            // logout date.
            if (itemValue.AsMapping["online"].AsInt == 1)
            {
                description.Add(string.Format(L.FriendItem_5, "[d9d9d9]"));
            }
            else
            {
                description.Add(string.Format(L.FriendItem_6, "[8e8e8e]", FriendUI.GetDate(itemValue.AsMapping["last_logout_time"].AsString)));
            }
            FriendUI.descPanel.UpdateText(description);
        };
        SetIcon();
        SetName();
        SetFriendStatus();
    }

    //设置领取意见箱的时候图片显示
    public void SetHasFeedBack(bool isShow)
    {
        feedBack.SetActive(isShow);
    }


    //设置意见箱的时候UI特效聊，显示条件显示需要聊满
    public void SetFeedBackEffect(bool isShow)
    {
        // The presence of the EffectHintTool component decides state: it is attached only when
        // missing and detached only when present.
        EffectHintTool tool = this.gameObject.GetComponent<EffectHintTool>();
        if (isShow == false)
        {
            if (tool != null)
            {
                tool.DetachEffect();
            }
        }
        else
        {
            if (tool == null)
            {
                EffectHintTool.Get(this.gameObject).AttachEffect(
                    "EffectPrefabs/ef_ui_008_1",
                    transform,
                    new Vector3(-140, 3, 0));
            }
        }
    }

    public void SetIcon()
    {
        if (itemValue != null)
        {
            // The style-based small icon is used unless portrait_id is an int above 0 or a string
            // other than "0".
            string path = TextureLoader.GetPlayerSmallIcon(itemValue.AsMapping["style"].AsInt);
            if (itemValue.AsMapping["portrait_id"] != null)
            {
                if (itemValue.AsMapping["portrait_id"].IsInt && itemValue.AsMapping["portrait_id"].AsInt > 0)
                {
                    path = TextureLoader.GetPlayerPortraitIcon(itemValue.AsMapping["portrait_id"].AsInt);
                }
                else if (itemValue.AsMapping["portrait_id"].IsString && itemValue.AsMapping["portrait_id"].AsString != "0")
                {
                    path = TextureLoader.GetPlayerPortraitIcon(itemValue.AsMapping["portrait_id"].AsString);
                }
            }
            ResourceCtr.DownLoad(
                path,
                delegate(UnityEngine.Object texture)
                {
                    // The download can finish after the row is destroyed, so the texture is only
                    // set while friendIcon still exists.
                    if (friendIcon == null)
                    {
                        return;
                    }
                    friendIcon.mainTexture = texture as Texture;
                },
                ResourceCtr.PRIORITY.NORMAL);
        }
    }

    public void SetName()
    {
        if (itemValue != null)
        {
            friendName.text = itemValue.AsMapping["name"].AsString;
        }
    }

    public void SetHint(bool hasHint)
    {
        this.hasHint = hasHint;
        // Passing false only records the flag; the hint is stopped by OnClick and Reset.
        if (hasHint)
        {
            hint.StartHint();
        }
    }

    public void SetFriendStatus()
    {
        if (isOnline)
        {
            GrayCtr.StopGray(this.gameObject);
        }
        else
        {
            GrayCtr.StartGray(this.gameObject);
        }
        // After graying, the Info and btn widgets are set back to white while keeping their alpha.
        UIWidget infoWidget = U3DUtil.FindChild(this.gameObject, "Info").GetComponent<UIWidget>();
        UIWidget btnWidget = U3DUtil.FindChild(this.gameObject, "btn").GetComponent<UIWidget>();
        infoWidget.color = new Color(1f, 1f, 1f, infoWidget.alpha);
        btnWidget.color = new Color(1f, 1f, 1f, btnWidget.alpha);
    }

    public void SetSelectedMask(bool isShow)
    {
        mask.SetActive(isShow);
    }

    /// <summary>
    /// Does not clear itemValue or hide the row; UpdateFriendList then calls Init or deactivates
    /// it.
    /// </summary>
    public void Reset()
    {
        rid = string.Empty;
        friendName.text = string.Empty;
        hint.StopHint();
        SetSelectedMask(false);
    }
}
