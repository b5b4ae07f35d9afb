/*
 * Shows the full-screen chat window: a static Open call loads the prefab under the full-screen
 * hard point, and Awake then fits the layout to the screen, wires the channel, type, send and
 * close buttons and subscribes to new-chat events. Every visible change goes through Redraw, which
 * greys inactive channel buttons, picks the send channel from ChatUIM.isWorld and repaints the
 * whole ChatUIM.bigMessage history. ChatUIM.isBig is set while the window lives and cleared on
 * close or destroy. Bursts of incoming messages are merged into one redraw by a 0.3-second timer
 * whose id is kept in timerId.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class PhoneFullChatUI : MonoBehaviour
{
    public CButton closeBtn;
    public CButton switchBtn;
    public CButton sysBtn;
    public CButton worldBtn;
    public CButton groupBtn;
    public CButton forumBtn;
    public CButton sendBtn;
    public CButton typeBtn;
    public UIInput input;
    public UIScrollTextList content;
    public Transform background;
    public Transform contentBg;
    public Transform inputBg1;
    public Transform inputBg2;
    public Transform scrollBg;
    public Transform btnBg;
    /// <summary>
    /// Id of the pending coalescing redraw timer; zero means no redraw is queued.
    /// </summary>
    long timerId = 0;    

    public static void Open()
    {
        // The callback places the loaded prefab under FullScreenHardPoint, and its Awake then does
        // all setup.
        FullScreenUICtr.Open(
            "prefabs/MainMenu/ui_FullChatUI",
             delegate(GameObject prefab)
             {
                 GameObject parent = FullScreenHardPoint.instance.gameObject;
                 GameObjectLoader.Instantiate(prefab, parent.transform);
             }
        );
    }

    void Awake()
    {
        Scheduler.Call(delegate()
        {
            // Layout is fitted first, so the button positions it sets are in place before handlers
            // and visibility are applied.
            AutoFix();

            forumBtn.gameObject.SetActive(ChatUIM.activeForum);
            forumBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatUIM.EnterForum();
            };

    
            // Each channel button toggles its own channel number (world 3, system 6, group 2) in
            // ChatUIM and then redraws so the grey state follows.
            worldBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatTypeChange(3);
            };
            sysBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatTypeChange(6);
            };
            groupBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatTypeChange(2);
            };
            // Flips between the two send channels; Redraw turns isWorld into sendType 3 or 2 and
            // swaps the sprite.
            typeBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatUIM.isWorld = !ChatUIM.isWorld;
                Redraw();
            };
            closeBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatUIM.isBig = false;
                FullScreenUICtr.Close();
            };
            // Behaves exactly like closeBtn: both leave the big-chat mode and close the
            // full-screen UI.
            switchBtn.ClickHandler += delegate(GameObject sender)
            {
                ChatUIM.isBig = false;
                FullScreenUICtr.Close();
            };
            UILabelClick label = content.GetComponentInChildren<UILabelClick>();
            // The label clicker is optional; when present, clicked link text is forwarded to
            // OnLabelClicked.
            if(label != null)
            {
                label.onUILabekClicked += OnLabelClicked;
            }

            sendBtn.ClickHandler += delegate(GameObject sender)
            {
                OnSend();
            };
            input.label.text = L.PhoneFullChatUI_1;
            input.onSubmit += delegate(string text)
            {
                OnSend();
            };

            // Subscribed after all widgets are wired so OnNewChat can safely call Redraw;
            // OnDestroy removes it again.
            ChatRoomM.eventNewChat += OnNewChat;
            ChatUIM.isBig = true;
            Redraw();


        });
    }

    void OnDestroy()
    {
        ChatUIM.isBig = false;
        // The event is reached through the type, so without this removal it would keep calling
        // OnNewChat on a destroyed window.
        ChatRoomM.eventNewChat -= OnNewChat;
    }

    void Update()
    {
        Scheduler.Call(delegate()
        {
            // Enter with the input unfocused focuses it 0.1 s later through DelayUpdate; Enter
            // while it is focused sends the text.
            if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
            {
                if(input.selected == false)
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

    void OnLabelClicked(string url)
    {
        // Hands the clicked tag url to the server command that fetches its content.
        Logic.Operation.CmdGetTagContent.Go(url);
    }

    void Redraw()
    {        
        UpdateChatBtn();

        if (ChatUIM.isWorld)
        {
            typeBtn.GetComponent<UISprite>().spriteName = "世界频道";
            ChatUIM.sendType = 3;
        }
        else
        {
            typeBtn.GetComponent<UISprite>().spriteName = "联盟频道";
            ChatUIM.sendType = 2;
        }

        // The full history is pushed each time rather than appended, then the view scrolls to the
        // newest line.
        content.UpdateText(ChatUIM.bigMessage);
        content.ShowLastText();
    }

    void OnNewChat(LPCValue msg)
    {
        // While a redraw is pending, further messages are ignored; they are picked up when the
        // queued Redraw rebuilds from bigMessage.
        if (timerId > 0)
            return;
        Timer timer = new Timer(string.Empty, 0.3f, new Task(delegate(object para, object[] list)
        {
            timerId = 0;
            // The timer can fire after the window is destroyed, so the Unity null check guards
            // Redraw.
            if(this != null && content != null)
            {
                Redraw();
            }
        }));
        timerId = timer.id;
    }

    void ChatTypeChange(int type)
    {
        ChatUIM.ChannelOnOff(type);
        Redraw();
    }

    void OnSend()
    {
        string txt = input.text.Trim();
        if (string.IsNullOrEmpty(txt))
            return;
        // The box is cleared before the canSay check, so a blocked message is dropped and only the
        // error text is shown locally.
        input.text = string.Empty;
        // A non-empty canSay string means sending is refused and holds the text to show instead.
        string error = ChatUIM.canSay;
        if (!string.IsNullOrEmpty(error))
        {
            content.Add(error);
            content.ShowLastText();
            return;
        }
        ChatUIM.Send(txt);
    }

    void UpdateChatBtn()
    {
        // The same rule applies to channels 6, 2 and 3: inactive means greyed, active means
        // normal.
        if (!ChatUIM.IsChannelActive(6))
        {
            GrayCtr.StartGray(sysBtn.gameObject);
        }
        else
        {
            GrayCtr.StopGray(sysBtn.gameObject);
        }
        if (!ChatUIM.IsChannelActive(2))
        {
            GrayCtr.StartGray(groupBtn.gameObject);
        }
        else
        {
            GrayCtr.StopGray(groupBtn.gameObject);
        }

        if (!ChatUIM.IsChannelActive(3))
        {
            GrayCtr.StartGray(worldBtn.gameObject);
        }
        else
        {
            GrayCtr.StopGray(worldBtn.gameObject);
        }
    }

    void DelayUpdate(object para, object[] list)
    {
        // Skips when the window is gone or the input already took focus during the delay.
        if (this == null || input.selected == true)
            return;
        UICamera.selectedObject = input.gameObject;
        input.selected = true;
    }

    /// <summary>
    /// Stretches the layout from a 1.5 aspect-ratio base. Wider screens scale widths by ratio/1.5:
    /// at 1920x1080 the factor is about 1.185, so the background becomes about 1139.8 wide, the
    /// content area about 1054.8 by 390, and the channel buttons are spaced about 199 apart instead
    /// of 168. Narrower screens scale heights by 1.5*height/width: at 1024x768 the factor is 1.125,
    /// giving a background height of 722 and a content height of 438.75.
    /// </summary>
    void AutoFix()
    {
        float width = Screen.width;
        float height = Screen.height;
        if (width / height >= 1.5f)
        {
            float len = (width / height / 1.5f) * 960 + 2;
            background.localScale = new Vector3(len, background.localScale.y, background.localScale.z);
            len = (width / height / 1.5f) * 890;
            contentBg.localScale = new Vector3(len, 390, contentBg.localScale.z);
            btnBg.localScale = new Vector3((width / height / 1.5f) * 730, btnBg.localScale.y, btnBg.localScale.z);
            len = (width / height / 1.5f) * 960 - 10 - inputBg1.localPosition.x;
            inputBg1.localScale = new Vector3(len, inputBg1.localScale.y, inputBg1.localScale.z);
            len = (width / height / 1.5f) * 960 - 80 - inputBg2.localPosition.x;
            inputBg2.localScale = new Vector3(len, inputBg2.localScale.y, inputBg2.localScale.z);
            float delta = 168f;
            delta = (width / height / 1.5f) * delta;
            sysBtn.transform.localPosition = new Vector3(worldBtn.transform.localPosition.x + delta, sysBtn.transform.localPosition.y, sysBtn.transform.localPosition.z);
            groupBtn.transform.localPosition = new Vector3(worldBtn.transform.localPosition.x + delta * 2, groupBtn.transform.localPosition.y, groupBtn.transform.localPosition.z);
            forumBtn.transform.localPosition = new Vector3(worldBtn.transform.localPosition.x + delta * 3, forumBtn.transform.localPosition.y, forumBtn.transform.localPosition.z);
        }
        else
        {
            float len = 640.0f * ((height / width) * 1.5f) + 2;
            background.localScale = new Vector3(background.localScale.x, len, background.localScale.z);
            len = (height / width) * 1.5f * 390;
            contentBg.localScale = new Vector3(contentBg.localScale.x, len, contentBg.localScale.z);
            scrollBg.localScale = new Vector3(scrollBg.localScale.x, len, scrollBg.localScale.z);
        }
        // Text height is kept 60 below the content background, for example 330 in the wide case.
        content.maxHeight = contentBg.localScale.y - 60;
    }
}
