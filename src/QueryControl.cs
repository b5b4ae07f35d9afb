/*
 * Drives the search tab, listing nearby strangers or a single search result in pages of four
 * FriendQueryItem slots and sending a friend request for the selected one. InitOnAwake registers
 * hooks for the nearby-list and search replies. These hooks store the reply in result and set
 * TotalNum and CurPage, and RefreshItemList then fills the slots from result. OpenPanel and
 * ClosePanel add and remove subscriptions in pairs. Update watches the input field to toggle the
 * query button and re-requests nearby strangers when the field is cleared.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using static Logic.Operation;

public class QueryControl : FriendBaseControl
{
    public Texture addIcon;
    public UIInput intputDialog;
    public CButton btnQuery;


    /// <summary>
    /// Whether the query button is in its active look, so Update changes it only when the input
    /// switches between empty and non-empty.
    /// </summary>
    private bool isQueryActive = false;

    /// <summary>
    /// Holds either an array of nearby players or a single search mapping; RefreshItemList handles
    /// both shapes.
    /// </summary>
    public LPCValue result;


    public override void InitOnAwake()
    {
        base.InitOnAwake();
        btnQuery.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = L.FriendUI_7;
        intputDialog.maxChars = 20;

        MsgM.RegisterDoneHook("MSG_FRIEND_NEARBY_INFO", "QueryControl.cs", delegate(string cmd, LPCValue para)
        {
            // Replies are ignored once the component is destroyed or while its panel is hidden.
            if (this == null || !gameObject.activeInHierarchy)
            {
                return;
            }

            if (para == null || para.AsMapping["nearby_list"] == null)
            {
                return;
            }

            result = para.AsMapping["nearby_list"];
            TotalNum =result.AsArray.Count;
            if (TotalNum == 0)
            {
                HideItems();
                FriendUI.descPanel.EnableButton(1, false);
            }
            else
            {
                // Setting CurPage presumably refreshes the list; an empty result hides the old
                // entries and disables the add button.
                CurPage = 1;
            }
            
        });

        MsgM.RegisterDoneHook("msg_friend_search_info","QueryControl.cs",delegate(string cmd, LPCValue para)
        {
            if (this == null || !gameObject.activeInHierarchy)
            {
                return;
            }

            // A missing detail clears result and the list and disables the add button; a found
            // player becomes a one-entry list shown in the first slot.
            if (para == null || para.AsMapping["detail"] == null)
            {
                TotalNum = 0;
                HideItems();
                FriendUI.descPanel.EnableButton(1, false);
                result = null;
            }
            else
            {
                TotalNum = 1;
                result = para.AsMapping["detail"];
                CurPage = 1;
            }
        });

    }
    public override void InitOnStart()
    {
        base.InitOnStart();
    
    }

    public override void ClearOnDestroy()
    {
        base.ClearOnDestroy();
        MsgM.RemoveDoneHook("MSG_FRIEND_NEARBY_INFO", "QueryControl.cs");
        MsgM.RemoveDoneHook("msg_friend_search_info", "QueryControl.cs");
    }

    void Update()
    {
        Scheduler.Call(delegate()
        {

            // Runs every frame, and the flag makes each branch act only on the frame the input
            // changes; clearing the input greys the button and requests nearby strangers again,
            // restoring the default list.
            if (intputDialog.text == string.Empty)
            {
                if (isQueryActive)
                {
                    btnQuery.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = L.FriendUI_7;
                    GrayCtr.StartGray(btnQuery.gameObject);

                    isQueryActive = false;
                    CmdFriendGetNearbyStranger.Do();
                }
            }
            else
            {
                if (!isQueryActive)
                {
                    GrayCtr.StopGray(btnQuery.gameObject);
                    btnQuery.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = string.Format("{0}{1}", "[b6ff83]", L.FriendUI_7);
                    isQueryActive = true;
                }
            }

        });

    }

    public override void OpenPanel()
    {
        base.OpenPanel();
        PageSize = 4;

        // Only on non-mobile platforms does the input take focus when the tab opens.
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
        {
            intputDialog.selected = true;
            if (intputDialog.text == string.Empty)
            {
                intputDialog.text = string.Empty;
            }
        }

        // Each subscription added here is removed in ClosePanel; without that pairing, reopening
        // the tab would add handlers again and they would run more than once per click.
        FriendUI.descPanel.AddButton(addIcon, OnAddFriendEventHandler);
        btnQuery.ClickHandler += OnQueryEventHandler;

        if (intputDialog.text == string.Empty)
        {
            GrayCtr.StartGray(btnQuery.gameObject);
            isQueryActive = false;
        }
        // The add button stays disabled until an item is clicked.
        FriendUI.descPanel.EnableButton(1, false);
        FriendQueryItem.OnClickEventHandler += OnClickEventHandler;
        CmdFriendGetNearbyStranger.Do();
    }


    public override void ClosePanel()
    {
        base.ClosePanel();
        // Clearing the shared selection keeps the add handler from using an item from an earlier
        // opening.
        FriendQueryItem.lastItem = null;

        FriendUI.descPanel.ClearButton(1);
        btnQuery.ClickHandler -= OnQueryEventHandler;
        FriendUI.descPanel.Clear();

        FriendQueryItem.OnClickEventHandler -= OnClickEventHandler;

    }

    protected override void RefreshItemList(int page)
    {
        base.RefreshItemList(page);
       
        // Page 0 means no page is selected, and a null result means there is nothing to show.
        if (result == null || page == 0)
            return;

        FriendQueryItem individualItem = null;
        FriendQueryItem[] items = grid.GetComponentsInChildren<FriendQueryItem>(true);
        for (int i = 0; i < items.Length; ++i)
        {
            // Slots are found by child name, which is their index.
            Transform tempTransform = grid.transform.FindChild(i.ToString());
            if (tempTransform == null)
            {
                continue;
            }
            individualItem = tempTransform.GetComponent<FriendQueryItem>();
            individualItem.Reset();

            // Index into result for this slot, e.g. page 2, PageSize 4, slot 1 gives 1 + 4 = 5;
            // slots past the end are hidden.
            int finger = i + (page - 1) * PageSize;
            if (this.result.IsArray)
            {  
               
                if (finger < this.result.AsArray.Count)
                {
                    items[i].gameObject.SetActive(true);
                    items[i].Init(this.result.AsArray[finger]);
                }
                else
                {
                    items[i].gameObject.SetActive(false);
                }

            }
			else if (this.result.IsMapping)
			{
				// A search result is one mapping, shown only in the first slot.
				if (i == 0)
				{
					items[i].gameObject.SetActive(true);
					items[i].Init (this.result);
				}
				else
				{
					items[i].gameObject.SetActive(false);
				}
			}
        }

    }

    public void OnAddFriendEventHandler(int index)
    {

        // Needs a selected item with a rid; otherwise an alert is shown and no request is sent.
        if (FriendQueryItem.lastItem == null || string.IsNullOrEmpty(FriendQueryItem.lastItem.rid))
        {
            App.alart.Show(L.FriendUI_8);
            return;
        }
        CmdFriendSendRequest.Do(FriendQueryItem.lastItem.rid);
    }

    private void OnQueryEventHandler(GameObject sender)
    {

        // An empty input sends no search.
        if (intputDialog.text == string.Empty)
        {
            return;
        }

        CmdFriendSearchTarget.Do(intputDialog.text);

    }

    private void OnClickEventHandler(FriendQueryItem sender)
    {
        FriendUI.descPanel.EnableButton(1, true);
    }

    private void HideItems()
    {
        // The true argument includes inactive items, so every slot is hidden.
        FriendQueryItem[] items = grid.GetComponentsInChildren<FriendQueryItem>(true);
        for (int i = 0; i < items.Length; ++i)
        {
            items[i].gameObject.SetActive(false);
        }
    }

}
