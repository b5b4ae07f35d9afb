/*
 * Drives a chat panel with a big and a small view. It passes typed text and channel choices to
 * ChatUIM and redraws from the messages ChatUIM keeps. Start wires the button handlers, input
 * submit, the new-chat event and label-click lookups, and OnDestroy unhooks the event and the
 * message hook. View size, world/alliance mode, send type and channel toggles all live in ChatUIM,
 * so Redraw only reads them. Bursts of new-chat events are merged into one delayed redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;

public class ChatUI : MonoBehaviour
{
    public GameObject big;
    public GameObject small;
    public CButton sendBtn;
    public CButton switchBtn;
    public CButton worldChatSwitchBtn;

    public UIInput input;
    public CButton worldChatBtn;
    public CButton groupchatBtn;
    public CButton sysChatBtn;
    public CButton forumBtn;

    public UIScrollTextList scrollText;
    public UIScrollTextList smallText;
    public List<string> pic = new List<string> { "聊天", "联盟" };
    public UISprite icon;
    /// <summary>
    /// Static, so every ChatUI shares it and it outlives a destroyed panel; Awake uses it to
    /// restore the switch icon from pic.
    /// </summary>
    public static int curIndex;

    private void Awake()
    {
        Scheduler.Call(delegate
        {
            if (!ChatUIM.active)
            {
                U3DUtil.FindChild(gameObject, "聊天栏").SetActive(false);
            }
            icon = worldChatSwitchBtn.gameObject.GetComponent<UISprite>();
            if (icon != null) icon.spriteName = pic[curIndex];
            forumBtn.gameObject.SetActive(ChatUIM.activeForum);
        });
    }

    void Start()
    {
        Scheduler.Call(delegate
        {
            forumBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatUIM.EnterForum();
            };

            input.text = string.Empty;

            switchBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatUIM.isBig = !ChatUIM.isBig;
                Redraw();
            };

            // Cycles curIndex through pic and picks the send type from the new index. With two
            // entries, a click from 0 gives 1 and sendType 2, and the next click gives 2, which
            // wraps to 0 and sendType 3.
            worldChatSwitchBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatUIM.isWorld = !ChatUIM.isWorld;
                curIndex += 1;
                if (curIndex >= pic.Count)
                {
                    curIndex = 0;
                }
                if (curIndex == 1)
                {
                    ChatUIM.sendType = 2;
                }
                else
                {
                    ChatUIM.sendType = 3;
                }
                if (icon != null) icon.spriteName = pic[curIndex];
            };

            sendBtn.ClickHandler += delegate(GameObject sender)
            {
                OnSend();
            };

            input.onSubmit += delegate(string text)
            {
                OnSend();
            };

            Logic.ChatRoomM.eventNewChat += OnNewChat;

            worldChatBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatTypeChange(3);

                // The button's gray look flips on each click alongside ChannelOnOff, so it keeps
                // matching the channel state that UpdateChatBtn grayed at startup.
                if (GrayCtr.IsGray(worldChatBtn.gameObject))
                {
                    GrayCtr.StopGray(worldChatBtn.gameObject);
                }
                else
                {
                    GrayCtr.StartGray(worldChatBtn.gameObject);
                }
            };

            groupchatBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatTypeChange(2);

                if (GrayCtr.IsGray(groupchatBtn.gameObject))
                {
                    GrayCtr.StopGray(groupchatBtn.gameObject);
                }
                else
                {
                    GrayCtr.StartGray(groupchatBtn.gameObject);
                }
            };

            sysChatBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatTypeChange(6);

                if (GrayCtr.IsGray(sysChatBtn.gameObject))
                {
                    GrayCtr.StopGray(sysChatBtn.gameObject);
                }
                else
                {
                    GrayCtr.StartGray(sysChatBtn.gameObject);
                }
            };

            UILabelClick click = scrollText.GetComponentInChildren<UILabelClick>();
            if (click != null)
            {
                click.onUILabekClicked += OnLabelClicked;
            }
            click = smallText.GetComponentInChildren<UILabelClick>();
            if (click != null)
            {
                click.onUILabekClicked += OnLabelClicked;
            }

            // The hook is keyed by this object's instance ID so OnDestroy removes only this
            // panel's hook. A reply clears isWaitForMsg, which keeps MsgTimeOut silent.
            MsgM.RegisterDoneHook("MSG_TAG_CONTENT", this.gameObject.GetInstanceID().ToString(), (cmd, para) => {
                isWaitForMsg = false;
                InfoDialog.ShowContentDialig(para);
            });

            UpdateChatBtn();

            Redraw();
        });
    }

    /// <summary>
    /// Set true when a tag-content request goes out and cleared by the MSG_TAG_CONTENT hook.
    /// </summary>
    bool isWaitForMsg = false;
    private void OnLabelClicked(string url)
    {
        isWaitForMsg = true;
        Logic.Operation.CmdGetTagContent.Go(url);
        // Only one timeout is queued at a time. A second click within the 5 s window gets no timer
        // of its own and is covered by the first one, so it may be given less than 5 s.
        if (!IsInvoking("MsgTimeOut"))
        {
            Invoke("MsgTimeOut", 5);
        }
    }

    private void MsgTimeOut()
    {
        if (isWaitForMsg)
        {
            MessageM.ShowMessage(L.CHAT_UI_1);
        }
    }

    void UpdateChatBtn()
    {
        // Grays the buttons of inactive channels for system (6), alliance group (2) and world (3).
        if (!ChatUIM.IsChannelActive(6))
        {
            GrayCtr.StartGray(sysChatBtn.gameObject);
        }
        if (!ChatUIM.IsChannelActive(2))
        {
            GrayCtr.StartGray(groupchatBtn.gameObject);
        }
        if (!ChatUIM.IsChannelActive(3))
        {
            GrayCtr.StartGray(worldChatBtn.gameObject);
        }
    }

    private void ChatTypeChange(int type)
    {
        ChatUIM.ChannelOnOff(type);
        Redraw();
    }

    void OnDestroy()
    {
        Logic.ChatRoomM.eventNewChat -= OnNewChat;
        MsgM.RemoveDoneHook("MSG_TAG_CONTENT", gameObject.GetInstanceID().ToString());
    }

    void Update()
    {
        Scheduler.Call(delegate
        {
            // Enter sends when the input has focus. Otherwise it focuses the input after 0.1 s
            // through DelayUpdate.
            if ((Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return)))
            {
                if (!input.selected)
                {
                    new Timer("ChatUIUpdate", 0.1f, new Task(DelayUpdate));
                }
                else
                {
                    OnSend();
                }
            }
        });
    }

    private void Redraw()
    {
        if (ChatUIM.isBig)
        {
            big.gameObject.SetActive(true);
            small.gameObject.SetActive(false);
            switchBtn.GetComponent<UISprite>().spriteName = "收缩按钮";

            List<string> chat = ChatUIM.bigMessage;
            scrollText.UpdateText(chat);
            scrollText.ShowLastText();
        }
        else
        {
            big.gameObject.SetActive(false);
            small.gameObject.SetActive(true);
            switchBtn.GetComponent<UISprite>().spriteName = "展开按钮";

            string chat = ChatUIM.smallMessage;
            // An empty or null small message clears the small list instead of keeping stale text.
            if (!string.IsNullOrEmpty(chat))
            {
                smallText.UpdateText(chat);
                smallText.ShowLastText();
            }
            else
            {
                smallText.UpdateText(string.Empty);
            }
        }
    }

    private void UpdateChat()
    {
        // With no chat history there is nothing to show, so the redraw is skipped.
        if (ChatRoomM.History.Count == 0)
        {
            return;
        }

        Redraw();
    }

    void OnNewChat(Logic.LPC.LPCValue msg)
    {
        // A nonzero timerId means a redraw is already pending, and later events are dropped. Five
        // messages arriving within 0.1 s therefore cause a single Redraw, which reads all stored
        // messages at once.
        if (timerId > 0)
        {
            return;
        }

        Timer timer = new Timer(string.Empty, 0.3f, new Task((para, list) =>
        {
            // A destroyed Unity object compares equal to null, so a timer that fires after the
            // panel is gone does nothing.
            if (this == null)
            {
                return;
            }
            timerId = 0;
            UpdateChat();
        }));
        timerId = timer.id;
    }

    long timerId = 0;
    /// <summary>
    /// Appends the cool-down text only to the list that is visible now. ChatUIM does not store it.
    /// </summary>
    void ShowCoolDownMsg(string cd)
    {
        if (ChatUIM.isBig)
        {
            scrollText.Add(cd);
            scrollText.ShowLastText();
        }
        else
        {
            smallText.Add(cd);
            smallText.ShowLastText();
        }
    }

    private void OnSend()
    {
        // The input is trimmed, and each literal backslash-n pair is removed. The box is cleared
        // before any check, so rejected or blocked text is also discarded.
        string text = input.text.Trim();
        text = text.Replace("\\n", string.Empty);
        input.text = string.Empty;
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        // A non-empty canSay is a message to show in place of sending, and the typed text is
        // dropped.
        string cd = ChatUIM.canSay;
		if (!string.IsNullOrEmpty(cd))
		{
			ShowCoolDownMsg(cd);
            return;
        }

        ChatUIM.Send(text);

        return;
    }

    private void DelayUpdate(object para, object[] list)
    {
        // Guards against the 0.1 s timer firing after the panel is destroyed.
        if (this == null)
        {
            return;
        }
        // Rechecks focus, since the input may have been selected during the delay.
        if (input.selected)
        {
            return;
        }
        
        UICamera.selectedObject = input.gameObject;
        input.selected = true;
    }
}
