/*
 * Runs the friend panel: it pages the sorted friend list into a grid of FriendItem rows, adds four
 * action buttons to FriendUI.descPanel, and shows and caches one-to-one chat. Server replies
 * arrive through the MsgM done hooks set in InitOnAwake, and changes to the user's gift_info and
 * gift_list fields redraw the list and re-toggle buttons 3 and 4. A row click raises FriendItem's
 * static event, which OnClickEventHandler answers by setting button states, clearing that friend's
 * unread flag and redrawing its history from FriendM.chatCache. OpenPanel subscribes to that event
 * and ClosePanel unsubscribes, so the two must run in pairs.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public class FriendControl : FriendBaseControl
{
    public Texture GetIcon;
    public Texture FeedBackIcon;
    public Texture InputIcon;
    public Texture DeleteIcon;
    public LPCValue friendList = null;
    public delegate void OnNewChatHandler(bool isNew);
    public event OnNewChatHandler OnNewChatEventHandler;
    /// <summary>
    /// Words checked by GenHarmoniousWord in list order; the constructor fills it once.
    /// </summary>
    private List<string> forbitString;
    public FriendControl()
        : base()
    {
        List<string> lst = new List<string>();
        lst.Add(L.FriendControl_1);
        lst.Add(L.FriendControl_2);
        lst.Add("GM");
        lst.Add(L.FriendControl_3);
        lst.Add("钓鱼岛");
        lst.Add("尖阁列岛");
        forbitString = lst;
    }

    public override void InitOnAwake()
    {
        base.InitOnAwake();
        // Both hooks use the key FriendControl, which ClearOnDestroy passes to RemoveDoneHook to
        // drop them.
        MsgM.RegisterDoneHook("MSG_FRIEND_NOTIFY_LIST", "FriendControl", OnMsgFriendNotifyEventHandler);
        MsgM.RegisterDoneHook("MSG_FRIEND_CHAT", "FriendControl", OnMsgChatEventHandler);
        // The trigger key is the instance id plus info, so each instance has its own key, and
        // ClearOnDestroy removes it with the same string. On a gift_info change the list is
        // redrawn and button 3 is enabled by the same rule OnClickEventHandler uses: the user has
        // no feedback yet and the selected friend is not in the feedback list.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID() + "info", new string[] { "gift_info" }, new Task((para, list) =>
        {
            UpdateFriendList(curPage);
            if (FriendItem.lastItem != null && !string.IsNullOrEmpty(FriendItem.lastItem.rid))
            {
                if (!FriendM.GetHasFeedBack() && !FriendM.GetHasInFeedBackList(FriendItem.lastItem.rid))
                {
                    FriendUI.descPanel.EnableButton(3, true, false);
                }
                else
                {
                    FriendUI.descPanel.EnableButton(3, false, false);
                }
            }
        }));
        // On a gift_list change the list is redrawn and button 4 is shown only while the selected
        // friend is in the gift list.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID() + "list", new string[] { "gift_list" }, new Task((para, list) =>
        {
            UpdateFriendList(curPage);
            if (FriendItem.lastItem != null && !string.IsNullOrEmpty(FriendItem.lastItem.rid))
            {
                if (FriendM.GetHasInGiftList(FriendItem.lastItem.rid))
                {
                    FriendUI.descPanel.ShowButton(4, true);
                }
                else
                {
                    FriendUI.descPanel.ShowButton(4, false);
                }
            }
        }));
    }

    public override void InitOnStart()
    {
        base.InitOnStart();
    }

    public override void ClearOnDestroy()
    {
        base.ClearOnDestroy();
        MsgM.RemoveDoneHook("MSG_FRIEND_NOTIFY_LIST", "FriendControl");
        MsgM.RemoveDoneHook("MSG_FRIEND_CHAT", "FriendControl");
        // The trigger fields are removed only while ME.isInGame is true; otherwise that step is
        // skipped.
        if (ME.isInGame)
        {
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID() + "info");
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID() + "list");
        }

    }

    void Update()
    {
        // Return sends a message to the selected friend, but only while no chat dialog is already
        // active.
        Scheduler.Call(() =>
        {
            //发言
            if (Input.GetKeyDown(KeyCode.Return) && FriendItem.lastItem != null && !ChatDialog.isActive)
            {
                OnInputMsgEventHandler(2);
            }
        });
    }

    public override void OpenPanel()
    {
        // With 6 rows per page, page p shows sorted friends (p-1)*6 through (p-1)*6+5.
        PageSize = 6;
        gameObject.SetActive(true);
        //描述框添加功能
        FriendUI.descPanel.AddButton(DeleteIcon, OnDeleteEventHandler);
        FriendUI.descPanel.AddButton(InputIcon, OnInputMsgEventHandler);
        FriendUI.descPanel.AddButton(FeedBackIcon, OnFeedBackEventHandler);
        FriendUI.descPanel.AddButton(GetIcon, OnGetkEventHandler);
        // Buttons start disabled and hidden until a friend is clicked; OnClickEventHandler turns
        // them on.
        FriendUI.descPanel.EnableButton(1, false);
        FriendUI.descPanel.EnableButton(2, false);
        FriendUI.descPanel.EnableButton(3, false);
        FriendUI.descPanel.ShowButton(4, false);
        // The event is static on FriendItem. A second OpenPanel without ClosePanel between them
        // would add this handler twice and run it twice per click.
        FriendItem.OnClickEventHandler += OnClickEventHandler;
        // The reply comes back through the MSG_FRIEND_NOTIFY_LIST hook, which draws the grid.
        Operation.CmdFriendGetList.Do();
    }

    public override void ClosePanel()
    {
        base.ClosePanel();
        // Clearing the static selection stops the Return key and the button handlers from acting
        // on a friend after the panel closes.
        FriendItem.lastItem = null;
        FriendUI.descPanel.Clear();
        // Clears buttons 4, 3, 2 and 1, the four added in OpenPanel.
        for (int i = 4; i > 0; i--)
        {
            FriendUI.descPanel.ClearButton(i);
        }
        FriendItem.OnClickEventHandler -= OnClickEventHandler;
    }

    protected override void RefreshItemList(int page)
    {
        base.RefreshItemList(page);
        UpdateFriendList(page);
    }

    private void OnInputMsgEventHandler(int index)
    {
        // Redraws the selected friend's cached history first, so the new message is appended below
        // it.
        OnClickEventHandler(FriendItem.lastItem);
        ChatDialog.ShowChatDialog(L.FriendControl_4, (content) =>
        {
            if (string.IsNullOrEmpty(content))
            {
                MessageM.ShowMessage(L.FriendControl_5);
                return;
            }
            // Only players with privilege 0 or lower get their text filtered.
            content = GenHarmoniousWord(content);
            FriendUI.descPanel.scrollText.maxWidth = 600;
            // A 14-digit local timestamp; the same string is shown through GetHMS now and stored
            // under time, so later redraws show the same time.
            string now = string.Format("{0:yyyyMMddHHmmss}", System.DateTime.Now);
            List<string> messageLines = new List<string> { string.Format("{2}{0} {1}", ME.user.GetName(), FriendUI.GetHMS(now), "[b6ff83]") };
            string[] lines = content.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                // Each content line is indented by seven spaces and placed between the own-message
                // color tag and the gray tag.
                messageLines.Add(string.Format("       {0}{2}{1}", "[b6ff83]", "[d9d9d9]", lines[i]));
            }
            FriendUI.descPanel.AddString(messageLines);
            if (FriendItem.lastItem != null && !string.IsNullOrEmpty(FriendItem.lastItem.rid))
            {
                // The message goes to the server only when the selected row has a rid.
                Operation.CmdFriendSendMessage.Do(FriendItem.lastItem.rid, content);
            }
            // A queue is created on first use for each friend rid.
            if (!FriendM.chatCache.ContainsKey(FriendItem.lastItem.rid))
            {
                FriendM.chatCache.Add(FriendItem.lastItem.rid, new Queue<LPCValue>());
            }
            LPCValue v = LPCValueFactory.CreateMapping();
            v.AsMapping.Add("from", LPCValueFactory.Create(ME.user.GetName()));
            v.AsMapping.Add("stanza", LPCValueFactory.Create(content));
            v.AsMapping.Add("time", LPCValueFactory.Create(now));
            // Storing the sender's own rid lets redraws pick the own-message color for this entry.
            v.AsMapping.Add("rid", LPCValueFactory.Create(ME.user.GetRid()));
            // With 50 entries stored, the oldest is dropped before the new one is added, so this
            // path keeps the queue at 50.
            if (FriendM.chatCache[FriendItem.lastItem.rid].Count >= 50)
                FriendM.chatCache[FriendItem.lastItem.rid].Dequeue();
            FriendM.chatCache[FriendItem.lastItem.rid].Enqueue(v);
        });
    }

    private void OnFeedBackEventHandler(int index)
    {
        // If the user has already given feedback, only an alert is shown and the dialog prefab is
        // not loaded.
        if (FriendM.GetHasFeedBack())
        {
            App.alart.Show(L.FriendControl_7);
            return;
        }
        ResourceCtr.DownLoad("prefabs/FriendUI/FriendFeedBackUI", delegate(Object prefab)
        {
            // The dialog's parent is looked up by object name in the scene when the prefab
            // finishes loading.
            GameObject go = GameObject.Find("新界面");
            GameObjectLoader.InstantiateLayer(prefab as GameObject, go.transform);
        }, ResourceCtr.PRIORITY.HIGHT);
    }

    private void OnGetkEventHandler(int index)
    {
        // With a gift already held, only an alert is shown; otherwise a request goes out for the
        // selected friend.
        if (FriendM.GetHasGift())
        {
            App.alart.Show(L.FriendControl_9);
            return;
        }
        if (FriendItem.lastItem != null && !string.IsNullOrEmpty(FriendItem.lastItem.rid))
        {
            Operation.CmdFriendFeedBack.Go(FriendItem.lastItem.rid);
        }
    }

    private void OnDeleteEventHandler(int index)
    {
        // The localized template receives the friend's name, a highlight color tag and the gray
        // tag.
        string prompt = string.Format(L.FriendControl_10, FriendItem.lastItem.itemValue.AsMapping["name"].AsString, "[ffc75a]", "[d9d9d9]"); ;
        MenuFactory.ShowBoolDialog(prompt, "", delegate(GameObject dialog)
        {
            // After confirmation: request removal, hide the row at once, clear the panel and ask
            // for a fresh list, whose reply redraws the grid. The buttons are reset because no
            // friend is shown anymore.
            Operation.CmdFriendRemove.Do(FriendItem.lastItem.rid);
            FriendItem.lastItem.gameObject.SetActive(false);
            FriendUI.descPanel.Clear();
            Operation.CmdFriendGetList.Do();
            FriendUI.descPanel.EnableButton(1, false);
            FriendUI.descPanel.EnableButton(2, false);
            FriendUI.descPanel.EnableButton(3, false);
            FriendUI.descPanel.ShowButton(4, false);
        });
    }

    private void OnClickEventHandler(FriendItem sender)
    {
        FriendUI.descPanel.EnableButton(1, true);
        FriendUI.descPanel.EnableButton(2, true);
        // Button 3 is enabled only when the user has not yet given feedback and this friend is not
        // in the feedback list.
        if (!FriendM.GetHasFeedBack() && !FriendM.GetHasInFeedBackList(sender.rid))
        {
            FriendUI.descPanel.EnableButton(3, true);
        }
        else
        {
            FriendUI.descPanel.EnableButton(3, false);
        }
        if (FriendM.GetHasInGiftList(sender.rid))
        {
            FriendUI.descPanel.ShowButton(4, true);
        }
        else
        {
            FriendUI.descPanel.ShowButton(4, false);
        }
        // Clicking a friend marks that friend's chat as read.
        if (FriendM.newChatCahe.ContainsKey(sender.rid) && FriendM.newChatCahe[sender.rid])
        {
            FriendM.newChatCahe[sender.rid] = false;
        }
        // Listeners get false only once no friend has unread chat left.
        if (!FriendM.hasNewChat() && OnNewChatEventHandler != null)
        {
            OnNewChatEventHandler(false);
        }
        FriendUI.descPanel.Clear();
        if (FriendM.chatCache.ContainsKey(sender.rid))
        {
            Queue<LPCValue> values = FriendM.chatCache[sender.rid];
            string color = string.Empty;
            foreach (LPCValue v in values)
            {
                // Entries sent by this user get the green tag, others the orange one, matching the
                // colors used when sending.
                if (v.AsMapping["rid"].AsString == ME.user.GetRid())
                {
                    color = "[b6ff83]";
                }
                else
                {
                    color = "[ffc75a]";
                }
                List<string> messageLines = new List<string> { string.Format("{2}{0} {1}", v.AsMapping["from"].AsString, FriendUI.GetHMS(v.AsMapping["time"].AsString), color) };
                string[] lines = v.AsMapping["stanza"].AsString.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    messageLines.Add(string.Format("       {0}{2}{1}", color, "[d9d9d9]", lines[i]));
                }
                FriendUI.descPanel.AddString(messageLines);
            }
        }
    }

    private void OnMsgFriendNotifyEventHandler(string cmd, LPCValue para)
    {
        // Unity's overloaded equality makes this==null true once the component is destroyed, so a
        // late reply is ignored.
        if (this==null || !gameObject.activeInHierarchy)
        {
            return;
        }
        // Without friend_detail the count drops to 0 and friendList keeps its previous value.
        if (para == null || para.AsMapping["friend_detail"].AsArray == null)
        {
            TotalNum = 0;
        }
        else
        {
            friendList = para.AsMapping["friend_detail"];
            TotalNum = friendList.AsArray.Count;
            // Each new list resets the shown page to the first.
            curPage = 1;
        }
        base.OpenPanel();
        // If CurPage has no friends and is not 0, step back one page before drawing.
        if (GetFriendNumOnPage(CurPage) == 0 && CurPage != 0)
        {
            CurPage--;
        }
        UpdateFriendList(curPage);
    }

    private void OnMsgChatEventHandler(string cmd, LPCValue para)
    {
        // When the panel is not active, listeners are told that new chat arrived.
        if (OnNewChatEventHandler != null && !gameObject.activeInHierarchy)
        {
            OnNewChatEventHandler(true);
        }
        if (gameObject == null || !gameObject.activeInHierarchy)
        {
            return;
        }
        if (para == null || para.AsMapping["chat_list"].AsArray == null)
        {
            return;
        }
        FriendItem[] items = grid.GetComponentsInChildren<FriendItem>();
        foreach (FriendItem item in items)
        {
            if (FriendM.newChatCahe.ContainsKey(item.rid))
            {
                if (FriendItem.lastItem == null || item.rid != FriendItem.lastItem.rid)
                {
                    if (FriendM.newChatCahe[item.rid])
                    {
                        item.SetHint(true);
                    }
                }
                item.SetHint(false);
            }
        }
        // With no friend selected, the row hints are set but no history is redrawn.
        if (FriendItem.lastItem == null)
            return;
        FriendUI.descPanel.Clear();
        FriendUI.descPanel.scrollText.maxWidth = 600;
        if (FriendM.chatCache.ContainsKey(FriendItem.lastItem.rid))
        {
            Queue<LPCValue> values = FriendM.chatCache[FriendItem.lastItem.rid];
            string color = string.Empty;
            foreach (LPCValue v in values)
            {
                if (v.AsMapping["rid"].AsString == ME.user.GetRid())
                {
                    color = "[b6ff83]";
                }
                else
                {
                    color = "[ffc75a]";
                }
                List<string> messageLines = new List<string> { string.Format("{2}{0} {1}", v.AsMapping["from"].AsString, FriendUI.GetHMS(v.AsMapping["time"].AsString), color) };
                string[] lines = v.AsMapping["stanza"].AsString.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    messageLines.Add(string.Format("       {0}{2}{1}", color, "[d9d9d9]", lines[i]));
                }
                FriendUI.descPanel.AddString(messageLines);
            }
        }
    }

    /// <summary>
    /// Builds the same header and indented lines as the chat redraws, and prefixes the sender with
    /// 【GM】 when privilege is above 0.
    /// </summary>
    private List<string> ChatContent(int privilege, string from, string time, string content, string color)
    {
        List<string> messageLines = new List<string>();
        if (privilege <= 0)
        {
            messageLines.Add(string.Format("{2}{0} {1}", from, FriendUI.GetHMS(time), color));
        }
        else
        {
            messageLines.Add(string.Format("{2}{0} {1}", "【GM】" + from, FriendUI.GetHMS(time), color));
        }
        string[] lines = content.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            messageLines.Add(string.Format("       {0}{2}{1}", color, "[d9d9d9]", lines[i]));
        }
        return messageLines;
    }

    private void UpdateFriendList(int page)
    {
        // Page 0 means there is nothing to draw.
        if (page == 0)
            return;
        FriendItem item = null;
        FriendItem[] items = grid.GetComponentsInChildren<FriendItem>(true);
        List<LPCValue> values = FriendM.getSortedFriendContent();
        for (int i = 0; i < items.Length; i++)
        {
            // Rows are looked up by child name "0", "1" and so on, so grid children must be named
            // by their index; a missing child is skipped.
            Transform t = grid.transform.FindChild(i.ToString());
            if (t == null)
                continue;
            item = t.GetComponent<FriendItem>();
            item.Reset();
            // Example: page 2 with PageSize 6 maps row 0 to sorted friend 6 and row 5 to friend
            // 11; rows past the list end are hidden.
            int index = i + ((page - 1) * PageSize);
            if (index < values.Count)
            {
                item.gameObject.SetActive(true);
                item.Init(values[index]);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    private string GenHarmoniousWord(string content)
    {
        if (ME.user.GetPrivilege() <= 0)
        {
            foreach (string word in forbitString)
            {
                if (content.Contains(word))
                {
                    // Only the first listed word found in the text is passed to the cleaner, and
                    // its result is returned without checking the remaining words.
                    return BanWordM.CleanBySingleBanWord(content, word);
                }
            }
        }
        return content;
    }
}
