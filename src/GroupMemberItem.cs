/*
 * One row in the group member list, showing either a member or a pending join request depending on
 * GroupMemberPanel.isReview. SetData fills the row's labels from an LPC mapping and records the
 * row's rid. Clicking a row makes it the single static selectedItem. SetSelected then drives the
 * shared info panel: it enables or disables buttons 1 and 2, adds the leader's appoint or deputy
 * button 3, and pushes the description lines. Appointing sends the command and then re-requests
 * the whole member list.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;
using UnityEngine;

public class GroupMemberItem : MonoBehaviour
{
    public UILabel desc;
    public UILabel online;
    public UISprite icon;
    public GameObject selectOb;
    /// <summary>
    /// Shared by every row, so at most one row is highlighted at a time; OnClick clears the
    /// previous one before selecting this one.
    /// </summary>
    public static GroupMemberItem selectedItem;
    public LPCValue data;
    /// <summary>
    /// An empty rid marks a blank row, and the button checks below use it to disable actions.
    /// </summary>
    public string rid;

    private void Awake()
    {
        Scheduler.Call(() =>
        {
            desc = U3DUtil.FindChild(gameObject, "Desc").GetComponent<UILabel>();
            online = U3DUtil.FindChild(gameObject, "OnLine").GetComponent<UILabel>();
            icon = U3DUtil.FindChild(gameObject, "Icon").GetComponent<UISprite>();
            selectOb = U3DUtil.FindChild(gameObject, "SelectOb");
            selectOb.SetActive(false);
        });
    }

    void OnClick()
    {
        if (selectedItem == this) return;
        if (selectedItem != null)
            selectedItem.SetSelected(false);
        SetSelected(true);
    }

    /// <summary>
    /// Not an early-exit toggle: SetData calls this again on the already selected row to refresh
    /// the panel after its data changes.
    /// </summary>
    public void SetSelected(bool selected)
    {
        var infoPanel = GroupUI.singleton.infoPanel;
        if (selectOb != null)
        {
            selectOb.SetActive(selected);
            // Button 3 is cleared on every selection change in member mode, so the leader-only
            // block below can rebuild it for the new row.
            if (!GroupMemberPanel.isReview && infoPanel.isExsitButton(3))
                infoPanel.ClearButton(3);
        }

        if (selected)
        {
            selectedItem = this;
            // Review mode: buttons 1 and 2 work only on a row that holds a request, and button 1
            // carries the hint effect only while such a row is selected.
            if (GroupMemberPanel.isReview && infoPanel.isExsitButton(2))
            {
                infoPanel.EnableButton(1, !string.IsNullOrEmpty(rid), false);
                infoPanel.EnableButton(2, !string.IsNullOrEmpty(rid), false);
                
                var button = infoPanel.GetButton(1);
                if (!string.IsNullOrEmpty(rid) && button.GetComponent<EffectHintTool>() == null)
                    EffectHintTool.Get(button).AttachEffect("EffectPrefabs/ef_ui_008_1", button.transform,
                                                            new Vector3(-162.5f, 49.5f, 0));
                else if (string.IsNullOrEmpty(rid) && button.GetComponent<EffectHintTool>() != null)
                    EffectHintTool.Get(button).DetachEffect();

            }
            else if (infoPanel.isExsitButton(2))
            {
                // A leader may act on anyone but themselves. Other members are blocked on rows
                // whose job matches either of the two protected job strings.
                if (GroupM.IsGroupLeader())
                {
                    infoPanel.EnableButton(2, !string.IsNullOrEmpty(rid) && rid != ME.GetRid(), false);
                }
                else
                {
                    bool enable = !string.IsNullOrEmpty(rid) && GroupM.GetGroupMemberJob(selectedItem.data) != L.GroupM_30
                        && GroupM.GetGroupMemberJob(selectedItem.data) != L.GroupM_5;

                    infoPanel.EnableButton(2, enable, false);
                }

                if (GroupM.IsGroupLeader())
                {
                    if (!string.IsNullOrEmpty(rid) && rid != ME.GetRid() && !infoPanel.isExsitButton(3))
                    {
                        // A member whose job already matches L.GroupM_30 gets the deputy button,
                        // which sends status 0; anyone else gets the appoint button, which sends
                        // status 1.
                        if (GroupM.GetGroupMemberJob(selectedItem.data) == L.GroupM_30)
                        {
                            infoPanel.AddButton(GroupUI.singleton.deputyBtn, (index) =>
                            {
                                AppointLeader(0);
                            });
                        }
                        else
                        {
                            infoPanel.AddButton(GroupUI.singleton.appointBtn, (index) =>
                            {
                                AppointLeader(1);
                            });
                        }
                    }
                }
            }

            ShowInfo();
        }
    }

    private void AppointLeader(int status)
    {
        // The target is read from the static selection when the button fires, not from the row
        // that created the callback.
        if (GroupMemberItem.selectedItem == null || string.IsNullOrEmpty(GroupMemberItem.selectedItem.rid))
            return;
        var rid = GroupMemberItem.selectedItem.rid;
        CmdAppointDeputyLeader.Go(rid, status);
        // Reloads members from index 0 up to the group's maximum size so the changed job appears.
        CmdGetGroupMemberList.Go(null, 0, GroupM.GetMyGroupMaxMember());
    }

    public void SetData(LPCValue data)
    {
        this.data = data;
        // A null entry blanks the row and clears rid, which disables the actions for it.
        if (data == null)
        {
            desc.text = string.Empty;
            icon.gameObject.SetActive(false);
            online.text = string.Empty;
            rid = string.Empty;
        }
        else if (GroupMemberPanel.isReview)
        {
            ShowRequestData();
        }
        else
        {
            ShowMemberData();
        }
        if (selectedItem == this)
            SetSelected(true);
    }

    private void ShowMemberData()
    {
        rid = data.AsMapping["rid"].AsString;
        var contribution = data.AsMapping.ContainsKey("contribution") ? data.AsMapping["contribution"].AsInt : 0;
        int daily = 0;
        if (data.AsMapping.ContainsKey("daily_contribution") && data.AsMapping.ContainsKey("donate_time")) {
            // Daily contribution counts only if the donation came after the most recent 05:00
            // local boundary. For example, at 03:00 the boundary is 05:00 of the previous day, and
            // at 10:00 it is 05:00 today.
            DateTime time = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
            time = time.AddHours(5);
            if (System.DateTime.Now < time)
                time = time.AddDays(-1);
            if (GameUtil.GetServerTime(data.AsMapping["donate_time"].AsInt) > time) {
                daily = data.AsMapping["daily_contribution"].AsInt;
            }
        }
        desc.text = string.Format(L.GroupMemberPanel_15, "[ffc75a]", data.AsMapping["name"].AsString
                            , "[d9d9d9]", data.AsMapping["level"].AsInt, PlayerStyle.DescCN(data.AsMapping["style"].AsInt), contribution, daily);
        online.text = (data.AsMapping["online"].AsInt == 1 ? L.GroupMemberPanel_16 : L.GroupMemberPanel_17);
        // Rows whose station matches L.GroupMemberPanel_18 get the fixed sprite name; the others
        // take their sprite name from the localized table.
        if (data.AsMapping["station"].AsString == L.GroupMemberPanel_18)
            icon.spriteName = "盟主标识";
        else
            icon.spriteName = L.GroupMemberPanel_20;
            

        icon.gameObject.SetActive(true);
    }

    private void ShowRequestData()
    {
        rid = data.AsMapping["rid"].AsString;
        desc.text = string.Format(L.GroupMemberPanel_21, data.AsMapping["name"].AsString
                            , data.AsMapping["level"].AsInt, PlayerStyle.DescCN(data.AsMapping["style"].AsInt));
        online.text = string.Empty;
        icon.spriteName = "盟主标识";
        icon.gameObject.SetActive(true);
    }

    private void ShowInfo()
    {
       if (GroupMemberPanel.isReview)
            ShowRequestInfo();
        else
            ShowMemberInfo();
    }

    private void ShowMemberInfo()
    {
        GroupUI.singleton.infoPanel.UpdateText(GetGroupMemberDesc(data));
    }

    void ShowRequestInfo()
    {
        GroupUI.singleton.infoPanel.UpdateText(GetGroupRequestDesc(data));
    }

    private List<string> GetGroupMemberDesc(LPCValue data)
    {
        List<string> lstDesc = new List<string>();
        // Returns an empty list for a missing or non-mapping entry, so a blank row sends no text
        // lines to the panel.
        if (data == null || !data.IsMapping) return lstDesc;
        lstDesc.Add(string.Format(L.GroupMemberPanel_24, "[ffc75a]", data.AsMapping["name"].AsString
                , PlayerStyle.DescCN(data.AsMapping["style"].AsInt)));
        lstDesc.Add(string.Format(L.GroupMemberPanel_25, "[d9d9d9]", data.AsMapping["level"].AsInt));
        lstDesc.Add(string.Format(L.GroupMemberPanel_26, "[d9d9d9]", data.AsMapping["station"].AsString));
        lstDesc.Add(string.Format(L.GroupMemberPanel_27, "[d9d9d9]"
                , data.AsMapping.ContainsKey("contribution") ? data.AsMapping["contribution"].AsInt : 0));
        return lstDesc;
    }

    private List<string> GetGroupRequestDesc(LPCValue data)
    {
        List<string> lstDesc = new List<string>();
        if (data == null || !data.IsMapping) return lstDesc;
        lstDesc.Add(string.Format(L.GroupMemberPanel_28, "[ffc75a]", data.AsMapping["name"].AsString
                , PlayerStyle.DescCN(data.AsMapping["style"].AsInt)));
        lstDesc.Add(string.Format(L.GroupMemberPanel_29, "[d9d9d9]", data.AsMapping["level"].AsInt));
        return lstDesc;
    }
}
