using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;
using UnityEngine;

/// <summary>
/// Pages through guild members, or join requests when isReview is set, four to a page, and builds
/// the officer buttons on the shared info panel.
/// </summary>
public class GroupMemberPanel : MonoBehaviour
{
    private const int PAGE_SIZE = 4;
    /// <summary>
    /// This flag is static and is read by GroupMemberItem to choose between the member layout and
    /// the request layout, so it must be set before items are filled.
    /// </summary>
    public static bool isReview = false;

    public CButton createBtn;

    public List<GameObject> groupItems;
    public GameObject prePage;
    public GameObject nextPage;
    public UILabel pageLabel;
    public UILabel title;
    private int pageIndex;
    private List<LPCValue> groupMemberData;

    private void Awake()
    {
        Scheduler.Call(() =>
        {
            createBtn.ClickHandler += CreateGroup;
            InitItems();
            groupMemberData = GroupM.GetGroupMember();

            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(),
                                               new[] { "gang_relations" },
                                               new Task(delegate(object para, object[] list) { InitCreateBtn(); }
                                                    )
                );
            // Both list hooks stay registered, and isReview decides which one redraws, so a member
            // list that arrives late cannot overwrite the request view, or the reverse.
            MsgM.RegisterDoneHook("msg_notify_group_member_list", gameObject.GetInstanceID().ToString(),
                                  (string cmd, LPCValue para) =>
                                  {
                                      if (isReview) return;
                                      groupMemberData = GroupM.GetGroupMember();
                                      UpdateMember(pageIndex);
                                  }
                );
            MsgM.RegisterDoneHook("msg_notify_group_request", gameObject.GetInstanceID().ToString(),
                                  (string cmd, LPCValue para) =>
                                  {
                                      if (!isReview) return;
                                      groupMemberData = GroupM.GetGroupRequestList();
                                      UpdateMember(pageIndex);
                                  }
                );

            MsgM.RegisterDoneHook("msg_request_updated", gameObject.GetInstanceID().ToString(), (cmd, para) =>
            {
                if (!GroupM.IsGroupOfficial()) return;
                // The Unity null check ends the handler when the component is already destroyed
                // but the hook still fires.
                if (this == null) return;
                if (gameObject.activeInHierarchy && !isReview)
                {
                    // Button 1 is the agree button while requests are shown, so a new request
                    // flashes a hint on it only when the member view is active.
                    var button = GroupUI.singleton.infoPanel.GetButton(1);
                    if (button != null && button.GetComponent<EffectHintTool>() == null)
                        EffectHintTool.Get(button).AttachEffect("EffectPrefabs/ef_ui_008_1", button.transform,
                                                                new Vector3(-162.5f, 49.5f, 0));
                }
            });

            prePage.GetComponent<CButton>().ClickHandler += PageDown;
            nextPage.GetComponent<CButton>().ClickHandler += PageUp;
        });
    }

    private void OnDestroy()
    {
        // The removal is deferred through Scheduler just like the registration, so a hook is never
        // removed before it was added.
        Scheduler.Call(() =>
        {
            MsgM.RemoveDoneHook("msg_notify_group_member_list", gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("msg_notify_group_request", gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("msg_request_updated", gameObject.GetInstanceID().ToString());
            if (ME.isInGame)
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        });
    }
    private void Start()
    {
        Scheduler.Call(() =>
        {
            InitCreateBtn();
        });
    }


    private void OnEnable()
    {
        Scheduler.Call(() =>
        {
            isReview = false;
            // Every time the panel opens it asks again for the full member list, up to the guild's
            // maximum size, and returns to the member view.
            CmdGetGroupMemberList.Go(null, 0, GroupM.GetMyGroupMaxMember());
            ShowMemberPanel();
        });
    }

    private void ShowManagerPanel()
    {
        // Marks the requests as seen, which stops ShowMemberPanel from flashing the manage button
        // again.
        GroupM.IsRequestCheck = true;
        isReview = true;
        var infoPanel = GroupUI.singleton.infoPanel;
        infoPanel.ClearButton();

        infoPanel.AddButton(GroupUI.singleton.returnBtn, (index) =>
        {
            CmdGetGroupMemberList.Go(null, 0, GroupM.GetMyGroupMaxMember());
            ShowMemberPanel();
        });

        if (GroupM.IsGroupOfficial())
        {
            infoPanel.AddButton(GroupUI.singleton.agreeBtn, (index) =>
            {
                if (GroupMemberItem.selectedItem == null || GroupMemberItem.selectedItem.data == null
                    || !GroupMemberItem.selectedItem.data.IsMapping || !GroupMemberItem.selectedItem.data.AsMapping.ContainsKey("domain_address"))
                    return;
                var domainAddress = GroupMemberItem.selectedItem.data.AsMapping["domain_address"].AsString;
                CmdAcceptGroupJoinRequest.Go(domainAddress);
                // The request is taken out of the local list at once, without waiting for the
                // server's answer, so the page updates right away.
                GroupM.DeleteRequestList(domainAddress);
                groupMemberData = GroupM.GetGroupRequestList();
                UpdateMember(pageIndex);
            });
            infoPanel.AddButton(GroupUI.singleton.refuseBtn, (index) =>
            {
                if (GroupMemberItem.selectedItem == null || GroupMemberItem.selectedItem.data == null
                    || !GroupMemberItem.selectedItem.data.IsMapping || !GroupMemberItem.selectedItem.data.AsMapping.ContainsKey("domain_address"))
                    return;
                var domainAddress = GroupMemberItem.selectedItem.data.AsMapping["domain_address"].AsString;
                CmdRefuseGroupJoinRequest.Go(domainAddress);
                GroupM.DeleteRequestList(domainAddress);
                groupMemberData = GroupM.GetGroupRequestList(); 
                UpdateMember(pageIndex);
            });
        }

        groupMemberData = GroupM.GetGroupRequestList();
        // A null list means it was never fetched (the manage button sets it to null), so it is
        // requested and the page is drawn when msg_notify_group_request arrives.
        if (groupMemberData == null)
        {
            pageIndex = 0;
            CmdGetGroupRequest.Go("from");
        }
        else
        {
            UpdateMember(0);
        }
    }

    private void ShowMemberPanel()
    {
        isReview = false;
        var infoPanel = GroupUI.singleton.infoPanel;
        infoPanel.ClearButton();
        infoPanel.AddButton(GroupUI.singleton.returnBtn, (index) =>
        {
            FullScreenUICtr.Close();
        });
        if (GroupM.IsGroupOfficial())
        {
            GameObject manageBtnObj = infoPanel.AddButton(GroupUI.singleton.manageBtn, (index) =>
            {
                // Clearing the cached list first forces ShowManagerPanel to fetch a fresh one.
                GroupM.SetGroupRequestList(null);
                ShowManagerPanel();
            });
            // The hint shows only while there are pending requests that have not yet been looked
            // at.
            if (GroupM.GetGroupRequestList() != null && GroupM.GetGroupRequestList().Count != 0 && GroupM.IsRequestCheck == false)
            {
                EffectHintTool.Get(manageBtnObj).AttachEffect("EffectPrefabs/ef_ui_008_1", manageBtnObj.transform,
                                                              new Vector3(-162.5f, 49.5f, 0));
            }

            infoPanel.AddButton(GroupUI.singleton.removeBtn, (index) =>
            {
                RemoveMember();
            });

        }
        groupMemberData = GroupM.GetGroupMember();
        if(groupMemberData != null)
            UpdateMember(0);
    }

    /// <summary>
    /// Returns without drawing while the panel is hidden, so later notifications don't build
    /// buttons on the shared panel for a view that isn't shown.
    /// </summary>
    void UpdateMember(int index)
    {
        if (!gameObject.activeInHierarchy){
            return;
        }

        ShowGroup(index);
        if (GroupMemberItem.selectedItem == null)
        {
            
            // With nothing selected the first slot is selected, even when that slot is empty.
            groupItems[0].GetComponent<GroupMemberItem>().SetSelected(true);
        }
        else
        {
            GroupMemberItem.selectedItem.SetSelected(true);
        }
    }

    void RemoveMember()
    {
        if (GroupMemberItem.selectedItem == null || string.IsNullOrEmpty(GroupMemberItem.selectedItem.rid))
            return;
        var name = GroupMemberItem.selectedItem.data.AsMapping["name"].AsString;
        var rid = GroupMemberItem.selectedItem.rid;
        // The name and rid are taken before the dialog opens, because the selection can change
        // while it is showing.
        MenuFactory.ShowBoolDialog("[b6ff83]" + L.GroupMemberPanel_1, string.Format(L.GroupMemberPanel_2, "[d9d9d9]", "[ffc75a]", name), (dialog) =>
        {
            // The member is removed only if the same member is still selected when the dialog is
            // confirmed.
            if(rid == GroupMemberItem.selectedItem.rid)
            {
                CmdRemoveGroupMember.Go(rid);
                CmdGetGroupMemberList.Go(null, 0, GroupM.GetMyGroupMaxMember());
            }
        });
    }


    /// <summary>
    /// The same button disbands the guild for the leader and leaves it for everyone else, so its
    /// label follows the gang_relations field.
    /// </summary>
    void InitCreateBtn()
    {
        if (GroupM.IsGroupLeader())
            U3DUtil.FindChild(createBtn.gameObject, "Label").GetComponent<UILabel>().text = L.GroupMemberPanel_3;
        else
            U3DUtil.FindChild(createBtn.gameObject, "Label").GetComponent<UILabel>().text = L.GroupMemberPanel_4;
    }

    void InitItems()
    {
        foreach (var item in groupItems)
            item.AddComponent<GroupMemberItem>();
    }

    public void ShowGroup(int page)
    {
        if (groupMemberData == null) {
            prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            return;
        }

        pageIndex = page;
        // Example: on page 2 (index 1) slots 0 to 3 show entries 4 to 7, and slots past the end of
        // the list are cleared.
        int startIndex = page * PAGE_SIZE;
        for (int i = 0; i < PAGE_SIZE; i++)
        {
            var index = startIndex + i;
            if (index < groupMemberData.Count)
                groupItems[i].GetComponent<GroupMemberItem>().SetData(groupMemberData[index]);
            else
                groupItems[i].GetComponent<GroupMemberItem>().SetData(null);
        }
        if (page > 0) 
        {
            prePage.GetComponent<UISprite>().spriteName = "箭头";
        }
        else {
            prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        }
        if (groupMemberData.Count > startIndex + PAGE_SIZE)
        {
            nextPage.GetComponent<UISprite>().spriteName = "箭头";
        }
        else
        {
            nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        }
        // The page count is (Count - 1) / 4 + 1, so 9 entries give 3 pages and an empty list gives
        // 1.
        pageLabel.text = string.Format(L.GroupMemberPanel_11, page + 1, (groupMemberData.Count - 1) / PAGE_SIZE + 1);
    }

    private void PageDown(GameObject sender)
    {
        if (pageIndex <= 0) return;
        ShowGroup(--pageIndex);
    }

    private void PageUp(GameObject sender)
    {
        if (groupMemberData == null) return;
        // Stops when the next page would begin past the end of the list.
        if (groupMemberData.Count <= (pageIndex + 1) * PAGE_SIZE) return;
        ShowGroup(++pageIndex);
    }

    private void CreateGroup(GameObject sender)
    {
        if (GroupM.IsGroupLeader())
        {
            MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.GroupMemberPanel_12, "[d9d9d9]", "[ffc75a]", string.Empty),
                                       (dialog) =>
                                       {
                                           CmdDismissGang.Go();
                                       });
        }
        else
        {
             MenuFactory.ShowBoolDialog("[b6ff83]" + L.GroupMemberPanel_13, string.Format(L.GroupMemberPanel_14, "[d9d9d9]", "[ffc75a]", string.Empty),
                                       (dialog) =>
                                       {
                                           CmdLeftGroup.Go();
                                       });
             
        }
    }
}
