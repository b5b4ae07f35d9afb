/*
 * Hosts the group screen: a row of menu buttons, each paired by index with a panel in panels, plus
 * a scrolling info panel created at wake time. selectedIndex records which pair is open, or -1 for
 * none. ShowPanel switches pairs, and SetMenuSelected redraws the highlights and the request hint
 * on menu 1. Changes to the user's gang_relations field re-run InitMenu, which grays out every
 * menu except the last while there are no gang relations. Group-request messages refresh that hint
 * or re-request the list, and OnDestroy removes the hooks and trigger fields that Awake
 * registered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using static Logic.Operation;
using Logic.LPC;



public class GroupUI : MonoBehaviour
{
    /// <summary>
    /// Must line up index for index with panels. SetTips, InitMenu and SetMenuSelected also address
    /// specific entries by position (0 to 3, and 1).
    /// </summary>
    public List<GameObject> menus;
    public List<GameObject> panels;
    public static GroupUI singleton;
    public GameObject groupInfo;
    public ScrollInfoPanel infoPanel;
    public Texture jigsawBtn;
    public Texture returnBtn;
    public Texture joinBtn;
    public Texture manageBtn;
    public Texture removeBtn;
    public Texture agreeBtn;
    public Texture refuseBtn;
    public Texture announceBtn;
    public Texture appointBtn;
    public Texture deputyBtn;
    public Texture succeedBtn;
    public Texture repIcon;
    public Texture gemIcon;
    public Texture greeIcon;

    private int selectedIndex = -1;

    private void Awake()
    {
        Scheduler.Call(delegate() {
            // Row items such as AllGroupRecordItem reach the info panel through this static.
            singleton = this;
            SetTips();
            GameObject infoPanelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject panel = GameObjectLoader.InstantiateLayer(infoPanelPrefab, transform.FindChild("Panel"));
            this.infoPanel = panel.GetComponent<ScrollInfoPanel>();
            // Registers icons under the attribute keys rep, gem and gang_gem so the info panel can
            // display them.
            this.infoPanel.AddAttribInfo("rep", repIcon);
            this.infoPanel.AddAttribInfo("gem", gemIcon);
            this.infoPanel.AddAttribInfo("gang_gem", greeIcon);

            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            // The background is instantiated under the same Panel child, after the info panel.
            GameObjectLoader.InstantiateLayer(prefab, transform.FindChild("Panel"));
            // Trigger names are prefixed with this object's instance ID so each GroupUI registers
            // distinct keys. OnDestroy removes the same two names.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "gang_relations", new string[] { "gang_relations" }, new Task(delegate(object para, object[] list) {
                InitMenu();
                ShowGroupInfo();
            }));

            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "my_group_info", new string[] { "my_group_info" }, new Task(delegate(object para, object[] list) {
                UpdateGroupInfo();
            }));
            MsgM.RegisterDoneHook("msg_notify_group_request", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para) {
                if (GroupM.IsGroupOfficial())
                {
                    // Falls back to the first menu when nothing is selected, then redraws the
                    // highlights so the menu 1 hint reflects the new request.
                    selectedIndex = selectedIndex >= 0 ? selectedIndex : 0;
                    SetMenuSelected(menus[selectedIndex]);
                }
            });
            MsgM.RegisterDoneHook("msg_request_updated", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para) {
                // Officials re-fetch requests only while panel 1 is not the open one.
                if (GroupM.IsGroupOfficial() && selectedIndex != 1)
                {
                    CmdGetGroupRequest.Go("from");
                }
            });
            // Requests the member list from index 0 up to the group's maximum member count.
            // Officials also load the pending requests.
            CmdGetGroupMemberList.Go(null, 0, GroupM.GetMyGroupMaxMember());
            if (GroupM.IsGroupOfficial())
            {
                CmdGetGroupRequest.Go("from");
            }
        });
    }

    private void UpdateGroupInfo()
    {
        // When there is no group info, the cached data is cleared. Otherwise the details are
        // fetched only if nothing is cached yet.
        if (GroupM.GetMyGroupInfo().IsUndefined)
        {
            GroupM.SetGroupInfoData(null);
        }
        else if (GroupM.GetGroupInfoData() == null)
        {
            CmdGroupInfo.Go();
        }
    }

    // Use this for initialization
    void Start()
    {
        Scheduler.Call(delegate() {
            InitMenu();
            ShowGroupInfo();
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate() {
            MsgM.RemoveDoneHook("msg_notify_group_request", gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("msg_request_updated", gameObject.GetInstanceID().ToString());

            // Trigger fields are removed only while ME.isInGame is true, but the message hooks are
            // removed in every case.
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "gang_relations");
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "my_group_info");
            }
        });
    }

    private void SetTips()
    {
        if (menus != null)
        {
            for (int i = 0; i < menus.Count; i++)
            {
                GameObject lbl = U3DUtil.FindChild(menus[i], "Label");
                if (lbl.GetComponent<UILabel>() != null)
                {
                    // Only the first four menus get localized labels; any further menu keeps its
                    // prefab text.
                    if (i == 0)
                        lbl.GetComponent<UILabel>().text = L.GroupUI_1;
                    else if (i == 1)
                        lbl.GetComponent<UILabel>().text = L.GroupUI_2;
                    else if (i == 2)
                        lbl.GetComponent<UILabel>().text = L.GroupUI_3;
                    else if (i == 3)
                        lbl.GetComponent<UILabel>().text = L.GroupUI_4;
                }
            }
        }
    }

    private void InitMenu()
    {
        for (int i = 0; i < menus.Count; i++)
        {
            // With no gang relations, every menu except the last loses its click handler and is
            // grayed. Otherwise all menus are enabled.
            if (GroupM.GetGangRelations() == null && i != menus.Count - 1)
            {
                menus[i].GetComponent<CButton>().ClickHandler -= this.ShowPanel;
                GrayCtr.StartGray(menus[i]);
            }
            else
            {
                menus[i].GetComponent<CButton>().ClickHandler += this.ShowPanel;
                GrayCtr.StopGray(menus[i]);
            }
        }
        if (GroupM.GetGangRelations() == null)
        {
            // Without relations, the fourth menu's panel is forced open. Otherwise the previous
            // selection is restored, or the first menu on the first run.
            ShowPanel(menus[3]);
        }
        else if (selectedIndex == -1)
        {
            ShowPanel(menus[0]);
        }
        else
        {
            ShowPanel(menus[selectedIndex]);
        }
    }

    private void ShowGroupInfo()
    {
        groupInfo.SetActive(GroupM.IsInGroup());
    }

    private void ShowPanel(GameObject sender)
    {
        // Reselecting the open menu does nothing. Otherwise the old panel is hidden before
        // selectedIndex moves, so only one panel stays active.
        if (selectedIndex == menus.IndexOf(sender))
        {
            return;
        }
        if (selectedIndex >= 0)
        {
            panels[selectedIndex].SetActive(false);
        }
        selectedIndex = menus.IndexOf(sender);
        SetMenuSelected(sender);
        panels[selectedIndex].SetActive(true);
    }

    private void SetMenuSelected(GameObject menu)
    {
        foreach (GameObject tmp in menus)
        {
            if (tmp == menu)
            {
                U3DUtil.FindChild(tmp, "SelectOb").SetActive(true);

                // Selecting menu 1 removes its request hint effect.
                if (menus.IndexOf(tmp) == 1 && tmp.GetComponent<EffectHintTool>() != null)
                {
                    EffectHintTool.Get(tmp).DetachEffect();
                }
                continue;
            }

            U3DUtil.FindChild(tmp, "SelectOb").SetActive(false);

            // For an unselected menu 1, the hint effect is attached only for an official whose
            // request list is non-empty and whose IsRequestCheck is false. Otherwise any existing
            // effect is detached.
            if (menus.IndexOf(tmp) == 1 && GroupM.IsGroupOfficial() && GroupM.GetGroupRequestList() != null && GroupM.GetGroupRequestList().Count != 0 && !GroupM.IsRequestCheck)
                EffectHintTool.Get(tmp).AttachEffect("EffectPrefabs/ef_ui_008_1", tmp.transform, Vector3.zero, new Vector3(1.1f, 1.1f, 1));
            else if (menus.IndexOf(tmp) == 1)
                if (tmp.GetComponent<EffectHintTool>() != null)
                    EffectHintTool.Get(tmp).DetachEffect();
                 
        }
    }
}
