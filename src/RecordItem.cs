/*
 * Shows one player record as a list row and, when clicked, fills FriendUI.descPanel with that
 * player's details. SetContent binds an LPC mapping and formats the name, level, style and ask
 * time. The static lastItem tracks the highlighted row so only one mask is visible. OnClick raises
 * the static OnClickEventHandler with the clicked row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public class RecordItem : MonoBehaviour
{
    public UILabel content;
    public UILabel times;
    public GameObject mask;

    public delegate void OnClickHandler(RecordItem sender);

    public static event OnClickHandler OnClickEventHandler;
    /// <summary>
    /// Shared across rows. OnClick reads it to un-highlight the previous row before storing itself.
    /// </summary>
    public static RecordItem lastItem;

    public LPCValue itemValue;
    public string rid;

    /// <summary>
    /// Order matters here. The old row's mask is cleared before this one is set, so clicking the
    /// same row twice leaves it highlighted. Subscribers are notified last, after lastItem and the
    /// description are up to date.
    /// </summary>
    private void OnClick()
    {
        if (lastItem != null)
        {
            lastItem.SetSelectedMask(false);
        }

        SetSelectedMask(true);

        if (itemValue != null)
        {
            SetContent(itemValue);
        }

        lastItem = this;
        SetDesc();
        OnClickEventHandler(this);
    }

    public void SetContent(LPCValue v)
    {
        // A null value is ignored, and the previously bound data stays in place.
        if (v == null)
        {
            return;
        }

        itemValue = v;
        // The rid is cached so code holding the row can act on the player without reading
        // itemValue.
        rid = v.AsMapping["rid"].AsString;
        content.text = string.Format(L.RecordItem_1, v.AsMapping["name"].AsString, v.AsMapping["level"].AsString, PlayerStyle.DescCN(v.AsMapping["style"].AsInt));

        times.text = string.Format(L.RecordItem_2, FriendUI.GetMD(v.AsMapping["ask_time"].AsString), FriendUI.GetHMS(v.AsMapping["ask_time"].AsString));
    }

    public void SetSelectedMask(bool isShow)
    {
        mask.SetActive(isShow);
    }

    public void SetDesc()
    {
        if (itemValue == null)
        {
            return;
        }
        // The win rate is an integer percentage with truncation. For example, 3 wins out of 8
        // challenges gives 300 / 8 = 37. Zero challenges gives 0 instead of dividing by zero.
        int winrate = 0;
        if (itemValue.AsMapping["challenge_times"].AsInt != 0)
        {
            winrate = itemValue.AsMapping["win_times"].AsInt * 100 / itemValue.AsMapping["challenge_times"].AsInt;
        }
        List<string> infos = new List<string>()
        {
            string.Format("{0}{1}{2}", "[ffc75a]", itemValue.AsMapping["name"].AsString, "[d9d9d9]"),
            string.Format(L.RecordItem_3, itemValue.AsMapping["level"].AsString),
            string.Format(L.RecordItem_4, itemValue.AsMapping["ladder_rank"].AsInt),
            string.Format(L.RecordItem_5, winrate),
            string.Format(L.RecordItem_6, itemValue.AsMapping["arena_score"].AsString),
        };

        // An online value of 1 adds the online line. Anything else shows the date of
        // last_logout_time.
        if (itemValue.AsMapping["online"].AsInt == 1)
        {
            infos.Add(string.Format(L.RecordItem_7, "[d9d9d9]"));
        }
        else
        {
            infos.Add(string.Format(L.RecordItem_8, "[8e8e8e]", FriendUI.GetDate(itemValue.AsMapping["last_logout_time"].AsString)));
        }
        FriendUI.descPanel.UpdateText(infos);
    }

    /// <summary>
    /// Returns the row to an empty, unhighlighted state. SetDesc and OnClick then skip the detail
    /// update because itemValue is null.
    /// </summary>
    public void Reset()
    {
        SetSelectedMask(false);
        content.text = string.Empty;
        times.text = string.Empty;
        itemValue = null;
    }

    private string ConverServetTime(int recordTime)
    {
        TimeSpan tempTimeSpan = DateTime.Now - GameUtil.GetServerTime(recordTime);
        if (tempTimeSpan.Days < 1 && tempTimeSpan.Hours >= 0)
        {
            return string.Format(L.RecordItem_9, tempTimeSpan.Minutes >= 0 ? tempTimeSpan.Hours + 1 : tempTimeSpan.Hours);
        }
        else
        {
            DateTime time = GameUtil.GetServerTime(recordTime);
            string months = time.Month < 10 ? string.Format("0{0}", time.Month) : time.Month.ToString();
            string day = time.Day < 10 ? string.Format("0{0}", time.Day) : time.Day.ToString();
            string hour = time.Hour < 10 ? string.Format("0{0}", time.Hour) : time.Hour.ToString();
            string minute = time.Minute < 10 ? string.Format("0{0}", time.Minute) : time.Minute.ToString(); 
            return string.Format(L.RecordItem_10, months, day, hour, minute);
        }
    }
}
