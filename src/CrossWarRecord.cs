/*
 * Shows the shared cross-war record list in pages of four, newest first, with arrow buttons whose
 * sprites show whether paging is possible. Setup in Awake is deferred through Scheduler and reads
 * CrossWarM.crossRecord. It registers two message hooks keyed by this object's instance ID, so
 * OnDestroy can remove exactly those hooks. Each hook reloads the records and redraws the current
 * page. Enabling the panel switches CrossWar into chat mode and shows the chat messages.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class CrossWarRecord : MonoBehaviour
{

    private const int PAGE_SIZE = 4;
    public List<GameObject> recordItems;
    public GameObject prePage;
    public GameObject nextPage;
    public UILabel pageLabel;
    public UILabel titleLabel;
    int pageIndex;
    public UIGrid grid;
    private LPCArray recordData;

    void Awake()
    {
        Scheduler.Call(() =>
        {
            titleLabel.text = L.CrossWarRecord_1;
            InitItems();
            recordData = CrossWarM.crossRecord;
            UpdateMember(pageIndex);
            MsgM.RegisterDoneHook("MSG_CROSS_GROUP_RECORD", gameObject.GetInstanceID().ToString(), (cmd, para) =>
            {
                recordData = CrossWarM.crossRecord;
                UpdateMember(pageIndex);
                if (grid != null)
                {
                    grid.Reposition();
                }
            });
            MsgM.RegisterDoneHook("MSG_CROSS_GROUP_WIN_LOSE", gameObject.GetInstanceID().ToString(), (cmd, para) =>
            {
                // The pushed win/lose result is applied to the shared records only while this
                // panel still holds the same array instance as CrossWarM.crossRecord; either way
                // the panel then reloads from CrossWarM.
                if (recordData == CrossWarM.crossRecord)
                {
                    CrossWarM.RefreshCrossRecord(para);
                }
                recordData = CrossWarM.crossRecord;
                UpdateMember(pageIndex);
                if (grid != null)
                {
                    grid.Reposition();
                }
            });
            prePage.GetComponent<CButton>().ClickHandler += PageDown;
            nextPage.GetComponent<CButton>().ClickHandler += PageUp;
        });
    }
    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            MsgM.RemoveDoneHook("MSG_CROSS_GROUP_RECORD", gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("MSG_CROSS_GROUP_WIN_LOSE", gameObject.GetInstanceID().ToString());
        });
    }
    void OnEnable()
    {
        if (CrossWar.singleton == null) return;
        CrossWar.singleton.ClearButtons();
        CrossWar.singleton.isChat = true;
        CrossWar.singleton.ShowInfo(ChatUIM.chatMsg);
    }
    void UpdateMember(int index)
    {
        // A hidden panel skips redrawing, so the shown page is only refreshed by a later call made
        // while it is active.
        if (!gameObject.activeInHierarchy) return;
        ShowGroup(index);
    }
    void InitItems()
    {
        foreach (var item in recordItems)
        {
            item.AddComponent<CrossWarRecordItem>();
        }
    }

    public void ShowGroup(int page)
    {
        if (!gameObject.activeInHierarchy) return;
        // Without records both arrows get the disabled sprite, and the items keep their previous
        // contents.
        if (recordData == null)
        {
            prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            return;
        }
        pageIndex = page;
        int start = page * PAGE_SIZE;
        for (int i = 0; i < PAGE_SIZE; ++i)
        {
            // Counts back from the end so page 0 shows the newest: with 10 records, page 0 shows
            // entries 9 to 6 and page 2 shows 1 and 0, leaving two items blank.
            int index = recordData.Count - (start + i);
            if (index > 0)
            {
                recordItems[i].GetComponent<CrossWarRecordItem>().SetData(recordData[index - 1]);
            }
            else
            {
                recordItems[i].GetComponent<CrossWarRecordItem>().SetData(null);
            }
        }
        if (page > 0)
        {
            prePage.GetComponent<UISprite>().spriteName = "箭头";
        }
        else
        {
            prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        }
        if (recordData.Count > start + PAGE_SIZE)
        {
            nextPage.GetComponent<UISprite>().spriteName = "箭头";
        }
        else
        {
            nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        }
        // The page total is (Count - 1) / 4 + 1, so 10 records give 3 pages and 8 records give 2.
        pageLabel.text = string.Format(L.GroupRecordPanel_3, page + 1, (recordData.Count - 1) / PAGE_SIZE + 1);
    }
    void PageDown(GameObject sender)
    {
        if (pageIndex <= 0) return;
        ShowGroup(--pageIndex);
    }
    void PageUp(GameObject sender)
    {
        // Stops when the next page would start at or beyond Count, which is the same rule that
        // lights the next arrow.
        if (recordData == null || recordData.Count <= (pageIndex + 1) * PAGE_SIZE) return;
        ShowGroup(++pageIndex);
    }
}
