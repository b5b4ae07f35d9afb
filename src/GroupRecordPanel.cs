/*
 * Pages through the group's log records, PAGE_SIZE at a time, on a fixed set of row objects, each
 * of which gets an AllGroupRecordItem in Awake. The log arrives as one flat array in which every
 * five consecutive values form one record. OnEnable rebuilds the info panel's return button and
 * requests the log. The msg_gang_log reply reloads groupData and redraws the current page. The
 * leader/member check decides both the main button's label and whether it dismisses or leaves the
 * group.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;
using UnityEngine;

public class GroupRecordPanel : MonoBehaviour
{
    private const int PAGE_SIZE = 4;

    public CButton createBtn;

    public List<GameObject> groupItems;
    public GameObject prePage;
    public GameObject nextPage;
    public UILabel pageLabel;
    /// <summary>
    /// Zero-based; kept between redraws so that incoming log messages redraw the page already
    /// shown.
    /// </summary>
    private int pageIndex;
    public UIGrid grid;
    /// <summary>
    /// Stays null until the first msg_gang_log reply arrives; until then ShowGroup only sets both
    /// arrows to their disabled sprite.
    /// </summary>
    private LPCArray groupData;

    private void Awake()
    {
        Scheduler.Call(() =>
        {
            createBtn.ClickHandler += CreateGroup;

            InitItems();

            // Both watches share this object's instance-id key, which is the key OnDestroy passes
            // to RemoveTriggerField.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(),
                                               new[] { "gang_relations" },
                                               new Task(delegate(object para, object[] list) { InitCreateBtn(); }
                                                    )
                 );

            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(),
                                               new[] { "msg_gang_log" },
                                               new Task(delegate(object para, object[] list) { 
                                                            UpdateMember(pageIndex); }
                                                    )
                );

            MsgM.RegisterDoneHook("msg_gang_log", gameObject.GetInstanceID().ToString(),
                                  (string cmd, LPCValue para) =>
                                  {
                                      groupData = GroupM.GetGroupRecordData();
                                      UpdateMember(pageIndex);
                                      if(grid != null)
                                         grid.Reposition();
                                  }
                );


            prePage.GetComponent<CButton>().ClickHandler += PageDown;
            nextPage.GetComponent<CButton>().ClickHandler += PageUp;
        });
    }

    private void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            MsgM.RemoveDoneHook("msg_notify_group_member_list", gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("msg_gang_log", gameObject.GetInstanceID().ToString());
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
            var infoPanel = GroupUI.singleton.infoPanel;
            infoPanel.ClearButton();
            infoPanel.AddButton(GroupUI.singleton.returnBtn, (index) =>
            {
                FullScreenUICtr.Close();
            });
            // With no previous selection the first row is selected, so the panel always shows
            // something after opening.
            if (AllGroupRecordItem.selectedItem == null)
                groupItems[0].GetComponent<AllGroupRecordItem>().SetSelected(true);
            else
                AllGroupRecordItem.selectedItem.SetSelected(true);
            // Asks for log entries starting at 0 with a count of 100; the reply arrives through
            // the msg_gang_log hook.
            CmdGetGangLog.Go(0, 100);
        });
    }


    void UpdateMember(int index)
    {
        // Updates arriving while the panel is hidden are ignored. OnEnable then requests fresh
        // data.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        ShowGroup(index);
        if (AllGroupRecordItem.selectedItem == null)
        {
            groupItems[0].GetComponent<AllGroupRecordItem>().SetSelected(true);
        }
        else
        {
            AllGroupRecordItem.selectedItem.SetSelected(true);
        }
    }

    void InitCreateBtn()
    {
        if (GroupM.IsGroupLeader())
            U3DUtil.FindChild(createBtn.gameObject, "Label").GetComponent<UILabel>().text = L.GroupRecordPanel_1;
        else
            U3DUtil.FindChild(createBtn.gameObject, "Label").GetComponent<UILabel>().text = L.GroupRecordPanel_2;
    }

    void InitItems()
    {
        foreach (var item in groupItems)
            item.AddComponent<AllGroupRecordItem>();
    }

    public void ShowGroup(int page)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        if (groupData == null)
        {
            prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            return;
        }
        pageIndex = page;
        // Record r occupies groupData[r*5] to groupData[r*5+4]. For example, page 1 shows records
        // 4 to 7, and a record is used only if it is below Count/5.
        int startIndex = page * PAGE_SIZE;
        for (int i = 0; i < PAGE_SIZE; i++)
        {
            var index = startIndex + i;
            // Rows past the last record get null data.
            if (index < groupData.Count/5)
            {
                LPCValue value = LPCValueFactory.CreateArray();
                for (int j = 0; j < 5; j++) 
                {
                     value.AsArray.Add(groupData[index*5+j]);
                }
                groupItems[i].GetComponent<AllGroupRecordItem>().SetData(value);
            }
            else
                groupItems[i].GetComponent<AllGroupRecordItem>().SetData(null);
        }
        if (page > 0)
        {
            prePage.GetComponent<UISprite>().spriteName = "箭头";
        }
        else
        {
            prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        }
        // A next page exists only if records remain beyond this page. With 9 records, page 1
        // covers 4 to 7, and 9 > 8 keeps the arrow active.
        if (groupData.Count/5 > startIndex + PAGE_SIZE)
        {
            nextPage.GetComponent<UISprite>().spriteName = "箭头";
        }
        else
        {
            nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        }
        // Total pages is (records-1)/4+1. 9 records give 3 pages. 0 records give 1, because -1/4
        // truncates to 0.
        pageLabel.text = string.Format(L.GroupRecordPanel_3, page + 1, (groupData.Count/5 - 1)/PAGE_SIZE + 1);
    }

    private void PageDown(GameObject sender)
    {
        if (pageIndex <= 0) return;
        ShowGroup(--pageIndex);
    }

    private void PageUp(GameObject sender)
    {
        if (groupData == null) return;
        // Moves forward only while more than (pageIndex+1)*PAGE_SIZE records exist, matching the
        // arrow state set in ShowGroup.
        if (groupData.Count/5 <= (pageIndex + 1)*PAGE_SIZE) return;
        ShowGroup(++pageIndex);
    }

    private void CreateGroup(GameObject sender)
    {
        // The leader is offered dismissing the group; any other member is offered leaving it.
        // Either command is sent only after the dialog is confirmed.
        if (GroupM.IsGroupLeader())
        {
            MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.GroupRecordPanel_4, "[d9d9d9]", "[ffc75a]", string.Empty),
                                       (dialog) =>
                                       {
                                           CmdDismissGang.Go();
                                       });
        }
        else
        {
            MenuFactory.ShowBoolDialog("[b6ff83]" + L.GroupRecordPanel_5, string.Format(L.GroupRecordPanel_6, "[d9d9d9]", "[ffc75a]", string.Empty),
                                       (dialog) =>
                                       {
                                           CmdLeftGroup.Go();
                                       });
        }
    }
}
