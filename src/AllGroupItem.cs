/*
 * Shows one group as a row in a list and feeds that group's details into the shared group info
 * panel. Awake looks up the child widgets in a deferred Scheduler call. SetData fills the labels
 * from an LPC mapping, or clears them when given null. The static selectedItem lets only one row
 * be marked at a time. Selecting a row, or refreshing the row that is already selected, rewrites
 * the info panel through ShowInfo. While GroupM.GetGangRelations() is null, it also enables or
 * disables button 3 on that panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public class AllGroupItem : MonoBehaviour
{
    public UILabel desc;
    public UILabel online;
    public UISprite icon;
    public GameObject selectOb;
    /// <summary>
    /// Shared by every row. SetSelected(true) stores the new row here, and OnClick un-marks
    /// whichever row was stored before.
    /// </summary>
    public static AllGroupItem selectedItem;
    public LPCValue data;
    public string groupName;

    private void Awake()
    {
        // The lookups run in a deferred Scheduler call. SetData writes to desc, icon and online,
        // so those fields must be assigned by the time it runs.
        Scheduler.Call(() =>
        {
            desc = U3DUtil.FindChild(gameObject, "Desc").GetComponent<UILabel>();
            online = U3DUtil.FindChild(gameObject, "OnLine").GetComponent<UILabel>();
            icon = U3DUtil.FindChild(gameObject, "Icon").GetComponent<UISprite>();
            selectOb = U3DUtil.FindChild(gameObject, "SelectOb");
            selectOb.SetActive(false);
        }
        );
    }

    private void OnClick()
    {
        // Clicking the row that is already selected returns early, so the info panel is not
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

    /// <summary>
    /// SetSelected(false) only hides the marker and leaves selectedItem unchanged. The next
    /// selected row overwrites it.
    /// </summary>
    public void SetSelected(bool selected)
    {
        if (selectOb != null)
        {
            selectOb.SetActive(selected);
        }

        if (selected)
        {
            selectedItem = this;
            // Button 3 is enabled only when this row holds a group name. An empty row disables it.
            // This happens only while GetGangRelations returns null.
            if (GroupM.GetGangRelations() == null)
            {
                if (GroupUI.singleton.infoPanel.isExsitButton(3))
                {
                    GroupUI.singleton.infoPanel.EnableButton(3, !string.IsNullOrEmpty(groupName), false);
                }
            }

            ShowInfo();
        }
    }

    public void SetData(LPCValue data)
    {
        // The mapping must contain corps_name, level, name and count. Null blanks every label and
        // groupName.
        this.data = data;
        if (data == null)
        {
            desc.text = string.Empty;
            icon.gameObject.SetActive(false);
            online.text = string.Empty;
            groupName = string.Empty;
        }
        else
        {
            groupName = data.AsMapping["corps_name"].AsString;
            desc.text = string.Format(L.AllGroupPanel_14,
                "[ffc75a]",
                groupName,
                "[d9d9d9]",
                data.AsMapping["level"].AsInt,
                data.AsMapping["name"].AsString);

            icon.gameObject.SetActive(true);
            online.text = string.Format(L.AllGroupPanel_15, data.AsMapping["count"].AsInt);
        }

        // Refreshing the currently selected row syncs the panel and button 3 with the new data.
        if (selectedItem == this)
        {
            if (GroupM.GetGangRelations() == null)
            {
                if (GroupUI.singleton.infoPanel.isExsitButton(3))
                {
                    GroupUI.singleton.infoPanel.EnableButton(3, !string.IsNullOrEmpty(groupName), false);
                }
            }

            ShowInfo();
        }
    }
    

    private void ShowInfo()
    {
        GroupUI.singleton.infoPanel.UpdateText(GetGroupDesc(data));
    }

    private List<string> GetGroupDesc(LPCValue data)
    {
        List<string> list = new List<string>();
        // Null or non-mapping data yields an empty list of lines.
        if (data == null || !data.IsMapping)
        {
            return list;
        }
        list.Add(string.Format(L.AllGroupPanel_16,
            "[ffc75a]",
            "[d9d9d9]",
            data.AsMapping["corps_name"].AsString,
            data.AsMapping["name"].AsString));

        list.Add(string.Format(L.AllGroupPanel_17, "[ffc75a]", "[d9d9d9]", data.AsMapping["level"].AsInt));
        // The member line shows the current count against GroupM.GetGroupMaxMember for the group's
        // level.
        list.Add(string.Format(L.AllGroupPanel_18,
            "[ffc75a]",
            "[d9d9d9]",
            data.AsMapping["count"].AsInt,
            GroupM.GetGroupMaxMember(data.AsMapping["level"].AsInt)));

        return list;
    }
}
