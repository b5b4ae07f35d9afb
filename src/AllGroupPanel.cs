/*
 * Shows the list of all groups four per page, offers a create button and a join button, and keeps
 * both in step with the player's group state. Awake, OnDestroy, Start and OnEnable each defer
 * their work through Scheduler.Call. OnEnable requests the group list and builds the info panel
 * buttons. A "gang_relations" trigger and a "msg_notify_group_summary" done hook, both keyed by
 * this object's instance ID, refresh the button and the cached groupData. ShowGroup turns
 * pageIndex into which slice of groupData fills the item slots, and PageDown and PageUp move
 * pageIndex by one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Logic;
using Logic.LPC;
using static Logic.Operation;

public class AllGroupPanel : MonoBehaviour
{
    /// <summary>
    /// Slots per page; groupItems must hold at least this many objects, because ShowGroup indexes
    /// them from 0 to 3.
    /// </summary>
    const int PAGE_SIZE = 4;
    public CButton createBtn;
    public List<GameObject> groupItems;
    public GameObject prePage;
    public GameObject nextPage;
    public UILabel pageLabel;
    /// <summary>
    /// Zero-based page number, set by ShowGroup and stepped by PageDown and PageUp.
    /// </summary>
    private int pageIndex = 0;
    public UILabel createCostLable;
    List<LPCValue> groupData;
    void Awake()
    {
        Scheduler.Call(() =>
        {
        createBtn.ClickHandler += CreateGroup;
        InitItems();
        groupData = GroupM.GetGroupData() ;
        
        // When "gang_relations" changes, the create button is reconfigured and the list is
        // requested again; OnDestroy removes this trigger under the same key.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(),
            new string[] { "gang_relations" },
            new Task((object para, object[] list) =>
                { InitCreateBtn(); CmdGetGroupList.Go(); }
                ));

        MsgM.RegisterDoneHook("msg_notify_group_summary", gameObject.GetInstanceID().ToString(), (cmd, para) =>
        {
            // Summary messages are ignored until GroupM.isEnd is non-zero, so groupData is only
            // swapped once that flag is set.
            if (GroupM.isEnd == 0)
            {
                return;
            }
            groupData = GroupM.GetGroupData();
            UpdateGroup(pageIndex);
        });
        prePage.GetComponent<CButton>().ClickHandler += PageDown;
        nextPage.GetComponent<CButton>().ClickHandler += PageUp;

        createCostLable.text = COST.CREATE_ALLIES.ToString();
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
        MsgM.RemoveDoneHook("msg_notify_group_summary", gameObject.GetInstanceID().ToString()); 
        // The dbase trigger is only removed while ME.isInGame is true; the done hook is removed in
        // every case.
        if (ME.isInGame)
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        });
    }

    void Start()
    {
        Scheduler.Call(() =>
        {
        InitCreateBtn();
        });
    }

    void OnEnable()
    {
        Scheduler.Call(() =>
        {
        CmdGetGroupList.Go();

        var info = GroupUI.singleton.infoPanel;

        info.ClearButton();
        info.AddButton(GroupUI.singleton.returnBtn, (index) => { FullScreenUICtr.Close(); });

        // The return button is added first and the join button second, so the join button lands at
        // index 1, the index that InitCreateBtn shows or hides.
        if (!GroupM.IsInGroup())
            info.AddButton(GroupUI.singleton.joinBtn, (index) =>
            {
                if (AllGroupItem.selectedItem != null && AllGroupItem.selectedItem.groupName != string.Empty)
                    CmdRequestJoinGroup.Go(AllGroupItem.selectedItem.groupName);
            });

        UpdateGroup(0);
        });
    }
    /// <summary>
    /// A leader's button is relabelled and its cost hidden, another member's button is hidden, and
    /// a player outside a group gets the labelled button with its cost.
    /// </summary>
    void InitCreateBtn()
    {
        var info = GroupUI.singleton.infoPanel;
        if (GroupM.IsInGroup())
        {
            if (GroupM.IsGroupLeader())
            {
                U3DUtil.FindChild(createBtn.gameObject, "Label").GetComponent<UILabel>().text = L.AllGroupPanel_1;
                U3DUtil.FindChild(createBtn.gameObject, "Cost").gameObject.SetActive(false);
            }
            else
                createBtn.gameObject.SetActive(false);

            if (info.isExsitButton(1))
                info.ShowButton(1, false);
        }
        else
        {
            createBtn.gameObject.SetActive(true);
            U3DUtil.FindChild(createBtn.gameObject, "Label").GetComponent<UILabel>().text = L.AllGroupPanel_2;
            U3DUtil.FindChild(createBtn.gameObject, "Cost").gameObject.SetActive(true);

            if (info.isExsitButton(1))
                info.ShowButton(1, true);
            else
                info.AddButton(GroupUI.singleton.joinBtn, (index) =>
                {
                    if (AllGroupItem.selectedItem != null && AllGroupItem.selectedItem.groupName != string.Empty)
                        CmdRequestJoinGroup.Go(AllGroupItem.selectedItem.groupName);
                });
        }
    }

    void InitItems()
    {
        foreach (var item in groupItems)
        {
            // Every slot gets an AllGroupItem component, which ShowGroup and UpdateGroup then
            // fetch with GetComponent.
            item.AddComponent<AllGroupItem>();
        }
    }
    void UpdateGroup(Int32 index)
    {
        if (!gameObject.activeInHierarchy)
            return;
        ShowGroup(index);

        // When nothing is selected, the first slot becomes selected; otherwise the existing
        // selection is applied again after the page is redrawn.
        if (AllGroupItem.selectedItem == null)
            groupItems[0].GetComponent<AllGroupItem>().SetSelected(true);
        else
            AllGroupItem.selectedItem.SetSelected(true);
    }
    public void ShowGroup(Int32 page)
    {
        if (!gameObject.activeInHierarchy)
            return;
        // Without data, both arrows get the sprite that ShowGroup also uses when no further page
        // exists, and pageIndex is left unchanged.
        if(groupData==null)
        {
            prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            return;
        }
        this.pageIndex = page;
        var fistItemIndex = page * PAGE_SIZE;
        for (int i = 0; i < PAGE_SIZE; ++i)
        {
            var index = fistItemIndex + i;
            // Slots past the end get null. For example, with 9 groups, page 2 starts at 8, so slot
            // 0 shows group 8 and slots 1 to 3 are cleared.
            if (index < groupData.Count)
            {
                groupItems[i].GetComponent<AllGroupItem>().SetData(groupData[index]);
            }
            else
                groupItems[i].GetComponent<AllGroupItem>().SetData(null);
        }

        if (page > 0)
            prePage.GetComponent<UISprite>().spriteName = "箭头";
        else
            prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";

        // The next arrow is active only if at least one group lies beyond this page. With 9
        // groups, page 1 ends at 8 and 9 > 8, so it is active; on page 2, 9 > 12 is false.
        if (groupData.Count > fistItemIndex + PAGE_SIZE)
            nextPage.GetComponent<UISprite>().spriteName = "箭头";
        else
            nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        // The page total rounds up: 9 groups give (8)/4+1 = 3 pages, and 0 groups give 0+1 = 1,
        // since integer division truncates -1/4 to 0.
        pageLabel.text = string.Format(L.AllGroupPanel_9,(page+1),((groupData.Count-1) / 4 + 1));
    }
    void PageDown(GameObject sender)
    {
        if (pageIndex <= 0)
            return;
        ShowGroup(--pageIndex);
    }
    void PageUp(GameObject sender)
    {
        // PageUp stops when the next page would be empty. With 9 groups on page 2, 9 <= 12 is
        // true, so it returns.
        if (groupData == null || groupData.Count <= (pageIndex + 1) * PAGE_SIZE)
            return;
        ShowGroup(++pageIndex);
    
    }

    void CreateGroup(GameObject sender)
    {
        // A player who already has gang relations is asked to confirm, and CmdDismissGang is sent.
        if (GroupM.GetGangRelations() != null)
        {
            MenuFactory.ShowBoolDialog(string.Empty,string.Format(L.AllGroupPanel_10,
                "[d9d9d9]","[ffc75a]",string.Empty)
                , (dialog) =>
                {
                    CmdDismissGang.Go();
                });

        }
        else
        {
            InputDialog.ShowInputDialog(L.AllGroupPanel_11, (content) =>
            {
                if (string.IsNullOrEmpty(content))
                {
                    MessageM.ShowMessage(L.AllGroupPanel_12);
                    return;
                }
                // Names must be non-empty, at most 12 characters, and must pass the CNWorldM check
                // before CmdCreateGang and CmdGroupInfo are sent.
                if (content.Length > 12)
                {
                    MessageM.ShowMessage(L.AllGroupPanel_13);
                    return;
                }
                if(CNWorldM.IsCNWorld(content))
                {
                    App.alart.Show(L.CharCreate_5);
                    return;
                }
                CmdCreateGang.Go(content);
                CmdGroupInfo.Go();
            });
        }
    }


}
