/*
 * Drives the request tab, paging the incoming friend requests held in FriendM.requestCache into
 * RecordItem slots. The player accepts or refuses the selected request with two description-panel
 * buttons. A msg_friend_request hook updates the count, refreshes the open panel and raises
 * OnNewRecordEventHandler, which FriendUI uses to flag the record tab. When an agree or reject
 * reply arrives with result 1, DeleteRecord removes the selected request from the cache and steps
 * back a page if the current one is now empty.
 */
using UnityEngine;
using System.Collections.Generic;

using Logic;
using Logic.LPC;
using static Logic.Operation;

public class RecordControl : FriendBaseControl
{
    public Texture passIcon;
    public Texture refuseIcon;

    public LPCValue requestList;

    public delegate void OnNewChatHandler(bool isNew);
    /// <summary>
    /// FriendUI subscribes to show or clear the hint on its record button; true means a request
    /// arrived, false that the list was viewed.
    /// </summary>
    public event OnNewChatHandler OnNewRecordEventHandler;

    public override void InitOnAwake()
    {
        base.InitOnAwake();
        MsgM.RegisterDoneHook("MSG_FRIEND_OPERATE_DONE", "RecordControl.cs", delegate(string cmd, LPCValue para)
        {
            if (this == null || !gameObject.activeInHierarchy)
            {
                return;
            }

            // Agree and reject with result 1 both remove the selected request from the list.
            if (para != null && para.AsMapping["result"].AsInt == 1)
            {
                if (para.AsMapping["oper"].AsString == "agree")
                {
                    DeleteRecord();
                }
                if (para.AsMapping["oper"].AsString == "reject")
                {
                    DeleteRecord();
                }

            }
        });


        MsgM.RegisterDoneHook("msg_friend_request", "RecordControl.cs", delegate(string cmd, LPCValue para)
        {
            if(this == null || !gameObject.activeInHierarchy)
            {
                return;
            }
            // The first request arriving with no page shown moves to page 1; base.OpenPanel
            // refreshes only when this object is itself active and does not re-add the panel
            // buttons.
            TotalNum = FriendM.requestCache.Count;
            if (TotalNum != 0 && curPage == 0)
            {
                curPage = 1;
            }
            if (gameObject.activeSelf)
            {
                base.OpenPanel();
            }
            if (OnNewRecordEventHandler != null)
                OnNewRecordEventHandler(true);
        });

    }

    public override void InitOnStart()
    {
        base.InitOnStart();
    }

    public override void ClearOnDestroy()
    {
        base.ClearOnDestroy();
        MsgM.RemoveDoneHook("MSG_FRIEND_OPERATE_DONE", "RecordControl.cs");
        MsgM.RemoveDoneHook("msg_friend_request", "RecordControl.cs");
    }
    public override void OpenPanel()
    {
        PageSize = 4;

        // PageSize, TotalNum and curPage are set before base.OpenPanel is called.
        TotalNum = FriendM.requestCache.Count;
        if (TotalNum != 0)
        {
            curPage = 1;
        }

        base.OpenPanel();
        // Both buttons start disabled and are enabled when an item with a rid is clicked;
        // ClosePanel clears them and drops the click subscription.
        FriendUI.descPanel.AddButton(refuseIcon, OnRefuseReqEventHandler);
        FriendUI.descPanel.AddButton(passIcon, OnPassReqEventHandler);
        FriendUI.descPanel.EnableButton(1, false);
        FriendUI.descPanel.EnableButton(2, false);
        RecordItem.OnClickEventHandler += OnClickEventHandler;

    }

    public override void ClosePanel()
    {
        base.ClosePanel();
        if (RecordItem.lastItem != null)
        {
            RecordItem.lastItem.SetSelectedMask(false);
            RecordItem.lastItem = null;
        }
        FriendUI.descPanel.ClearButton(2);
        FriendUI.descPanel.ClearButton(1);
        FriendUI.descPanel.Clear();
        RecordItem.OnClickEventHandler -= OnClickEventHandler;
    }

    protected override void RefreshItemList(int page)
    {

        // Rounds up, e.g. 9 requests with PageSize 4 give 9 / 4 + 1 = 3 pages, 8 give 2 and 0 give
        // 0.
        if (TotalNum % PageSize != 0)
        {
            TotalPage = TotalNum / PageSize + 1;
        }
        else
        {
            TotalPage = TotalNum / PageSize;
        }

        // Slots are created once, PageSize of them named by index, while the grid is disabled; it
        // is then re-enabled and told to sort and reposition.
        grid.GetComponent<UIGrid>().enabled = false; 

        int count = grid.transform.childCount;
        if (count == 0)
        {
            for (int i = 0; i < PageSize; ++i)
            {
                GameObject mailItem = GameObjectLoader.InstantiateLayer(itemPrefab.gameObject, grid.transform);
                mailItem.name = i.ToString();
                mailItem.GetComponent<RecordItem>().Reset();
            }
        }
        grid.GetComponent<UIGrid>().enabled = true;
        grid.sorted = true;
        grid.repositionNow = true;

        UpdateRecordList(page);
        InitArrow();
    }

    public void OnPassReqEventHandler(int index)
    {
        if (RecordItem.lastItem != null && !string.IsNullOrEmpty(RecordItem.lastItem.rid))
        {
            // Accepting is blocked at the friend limit; refusing has no such check.
            if (FriendM.getTotalFriends() >= FriendM.MAX_FRIEND_NUM)
            {
                App.alart.Show(L.RecordControl_1);
                return;
            }
            CmdFriendRequestAgree.Do(RecordItem.lastItem.rid);
        }

    }

    public void OnRefuseReqEventHandler(int index)
    {
        CmdFriendReject.Do(RecordItem.lastItem.rid);
    }

    private void DeleteRecord()
    {
        LPCValue target = null;
        foreach (LPCValue v in FriendM.requestCache)
        {
            // An empty selected rid ends the search with no match, so nothing is removed.
            if (string.IsNullOrEmpty(RecordItem.lastItem.rid))
            {
                break;
            }
            if (v.AsMapping["rid"].AsString == RecordItem.lastItem.rid)
            {
                target = v;
            }
        }

        if (target != null)
        {
            RecordItem.lastItem.Reset();
            FriendUI.descPanel.Clear();
            FriendM.requestCache.Remove(target);
            TotalNum = FriendM.requestCache.Count;
        }

        // If GetFriendNumOnPage reports an empty page, step back one page, e.g. removing the only
        // request on page 2 of 5 leaves 4 and returns to page 1; otherwise the current page is
        // redrawn.
        if (GetFriendNumOnPage(CurPage) == 0 && CurPage != 0)
        {
            CurPage--;
        }
        else
        {
            UpdatePage(CurPage);
        }
    }

    private void OnClickEventHandler(RecordItem sender)
    {

        // The new-record flag is cleared only while someone is subscribed to the event.
        if(OnNewRecordEventHandler != null)
            {
                OnNewRecordEventHandler(false);
                FriendM.hasNewRecord = false;
            }
		if (!string.IsNullOrEmpty(RecordItem.lastItem.rid))
		{
			FriendUI.descPanel.EnableButton(1, true);
			FriendUI.descPanel.EnableButton(2, true);
   		 }
	}

    private void UpdateRecordList(int page)
    {
        if (page == 0)
            return;

        RecordItem individualItem = null;
        // Without the true argument only active slots are returned; slots are matched by index
        // name, and entries past the cache end stay reset.
        RecordItem[] items = grid.GetComponentsInChildren<RecordItem>();
        for (int i = 0; i < items.Length; ++i)
        {
            Transform tempTransform = grid.transform.FindChild(i.ToString());
            if (tempTransform == null)
            {
                continue;
            }
            individualItem = tempTransform.GetComponent<RecordItem>();
            individualItem.Reset();

            // Same slot-to-entry mapping as in QueryControl, e.g. page 3 slot 0 gives index 8.
            int finger = i + (page - 1) * PageSize;
            if (finger < FriendM.requestCache.Count)
            {
                individualItem.SetContent(FriendM.requestCache[finger]);
            } else
                individualItem.Reset();

        }
    }


}
