/*
 * Renders one row of the group record list and drives the shared info panel from it. SetData fills
 * the row from a five-element array (self flag, timestamp, own name, target, state), or blanks the
 * row and clears GroupUI.singleton.infoPanel when given null. A click goes through OnClick and
 * SetSelected, which track the last selected row in the static selectedItem. Selecting a row then
 * looks up the record's named member in GroupM's member list and shows that member's details in
 * the same info panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class AllGroupRecordItem : MonoBehaviour
{
    public UILabel desc;
    public UILabel online;
    public UISprite icon;
    public GameObject selectOb;

    /// <summary>
    /// Shared by every row: OnClick uses it to unhighlight the previous row before selecting this
    /// one, and SetSelected(false) leaves it unchanged.
    /// </summary>
    public static AllGroupRecordItem selectedItem = null;

    public LPCValue data;

    private void Awake()
    {
        // The child lookups by name are passed to Scheduler.Call. SetData dereferences icon, desc
        // and online, so it depends on these fields being assigned by then.
        Scheduler.Call(delegate() {
            desc = U3DUtil.FindChild(gameObject, "Desc").GetComponent<UILabel>();
            online = U3DUtil.FindChild(gameObject, "OnLine").GetComponent<UILabel>();
            icon = U3DUtil.FindChild(gameObject, "Icon").GetComponent<UISprite>();
            selectOb = U3DUtil.FindChild(gameObject, "SelectOb");
            selectOb.SetActive(false);
        });
    }

    void OnClick()
    {
        // Clicking the row that is already selected does nothing, so the info panel is not
        // rebuilt.
        if (selectedItem == this)
        {
            return;
        }
        if (selectedItem != null)
        {
            selectedItem.SetSelected(false);
        }
        SetSelected(true);
    }

    public void SetSelected(Boolean selected)
    {
        if (selectOb != null)
        {
            selectOb.SetActive(selected);
        }
        if (selected)
        {
            selectedItem = this;
            // Only selection refreshes the info panel; deselecting leaves the panel text as it is.
            ShowInfo();
        }
    }

    public void SetData(LPCValue data)
    {
        // item data = [is_self, time, my_name, target_name, state]
        if (data == null)
        {
            this.data = null;
            icon.gameObject.SetActive(false);
            desc.text = string.Empty;
            online.text = string.Empty;

            GroupUI.singleton.infoPanel.Clear();
        }
        else
        {
            this.data = data;
            icon.gameObject.SetActive(true);
            String timeDesc = data.AsArray[1].AsString;
            // Age of the record, measured from the server timestamp at index 1.
            TimeSpan delta = DateTime.Now - GameUtil.GetServerTime(data.AsArray[1].AsInt);
            // Records under a day old show an hour count: an age of 2h30m gives Hours 2 and
            // Minutes 30, so 3 is shown. Older records, and those whose Hours is negative, use the
            // dated branch.
            if (delta.Days < 1 && delta.Hours >= 0)
            {
                timeDesc = string.Format(L.GroupRecordPanel_7, delta.Minutes >= 0 ? delta.Hours + 1 : delta.Hours);
            }
            else
            {
                DateTime date = GameUtil.GetServerTime(data.AsArray[1].AsInt);
                // Hour and minute are zero-padded, so 9:05 on 7 March prints as 3/7  09:05.
                string hourStr = date.Hour < 10 ? string.Format("0{0}", date.Hour) : date.Hour.ToString();
                string minutesStr = date.Minute < 10 ? string.Format("0{0}", date.Minute) : date.Minute.ToString();
                timeDesc = string.Format("{0}/{1}  {2}:{3}", date.Month, date.Day, hourStr, minutesStr);
            }

            String myName = data.AsArray[2].AsString;
            String targetName = RewardM.GetTargetName(data.AsArray[3].AsString);
            String state = data.AsArray[4].AsString;
            // An index 0 value of 1 picks the first format. Any other value uses the second
            // format, which takes an extra color tag.
            if (data.AsArray[0].AsInt == 1)
            {
                desc.text = string.Format(L.GroupRecordPanel_8, "[ffc75a]", myName, state, targetName, "[d9d9d9]");
            }
            else
            {
                desc.text = string.Format(L.GroupRecordPanel_9, "[ffc75a]", myName, state, targetName, "[d9d9d9]", "[46bfb8]");
            }
            online.text = timeDesc;
        }
    }

    private void ShowInfo()
    {
        if (this.data == null || !this.data.IsArray)
        {
            GroupUI.singleton.infoPanel.UpdateText(string.Empty);
            return;
        }

        String myName = data.AsArray[2].AsString;
        // Without a name there is nothing to match, so the panel keeps what it showed before. The
        // same happens when no member matches.
        if (string.IsNullOrEmpty(myName))
        {
            return;
        }
        List<LPCValue> members = GroupM.GetGroupMember();
        if (members != null && members.Count > 0)
        {
            foreach (LPCValue member in members)
            {
                // Members are matched by exact, case-sensitive name, and the first match wins.
                if (member != null && member.AsMapping["name"].AsString.Equals(myName))
                {
                    GroupUI.singleton.infoPanel.UpdateText(GetGroupMemberDesc(member));
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Builds four lines: name with style, level, station and contribution, with contribution shown
    /// as 0 when the key is absent. Input that is not a mapping gives an empty list.
    /// </summary>
    private List<String> GetGroupMemberDesc(LPCValue data)
    {
        List<String> lhs = new List<String>();
        if (data == null || !data.IsMapping)
        {
            return lhs;
        }
        lhs.Add(string.Format(L.GroupRecordPanel_10, "[ffc75a]", data.AsMapping["name"].AsString, PlayerStyle.DescCN(data.AsMapping["style"].AsInt)));
        lhs.Add(string.Format(L.GroupRecordPanel_11, "[d9d9d9]", data.AsMapping["level"].AsInt));
        lhs.Add(string.Format(L.GroupRecordPanel_12, "[d9d9d9]", data.AsMapping["station"].AsString));
        lhs.Add(string.Format(L.GroupRecordPanel_13, "[d9d9d9]", (data.AsMapping["contribution"] == null ? 0 : data.AsMapping["contribution"].AsInt)));
        return lhs;
    }
}
