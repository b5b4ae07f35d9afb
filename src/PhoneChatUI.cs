/*
 * Shows the latest chat text in a small box and opens the full chat from the big button. A click
 * on a label link asks the server for tag content, and the reply is shown in a dialog through a
 * done hook keyed by this object's instance id. New-chat events are batched through a 0.2-second
 * timer, so a burst causes one redraw.
 */
using Logic;
using Logic.LPC;
using UnityEngine;

public class PhoneChatUI : MonoBehaviour
{
    public UIScrollTextList smallText;
    public CButton bigBtn;
    private bool isWaitForMsg;
    long timerId;

    void Awake()
    {
        Scheduler.Call(()=> {
                       if (!ChatUIM.active)
                       {
                           U3DUtil.FindChild(gameObject, "聊天栏").SetActive(false);
                       }

                       ChatRoomM.eventNewChat += OnNewChat;

                       bigBtn.ClickHandler += delegate(GameObject sender)
                                                  {
                           PhoneFullChatUI.Open();
                       };

                       UILabelClick ltc = smallText.GetComponentInChildren<UILabelClick>();
		        
                       if(ltc != null)
                           ltc.onUILabekClicked += OnLabelClicked;

                       // OnDestroy removes this hook with the same instance-id key.
                       MsgM.RegisterDoneHook("MSG_TAG_CONTENT", gameObject.GetInstanceID().ToString(), delegate(string cmd,LPCValue para)
                                                 {							
					                               isWaitForMsg = false;
					                               InfoDialog.ShowContentDialig(para);
				                               });
                   });
    }

    void Start()
    {
        Scheduler.Call(()=> {
                       Redraw();
                   });
    }

    void OnDestroy()
    {
        ChatRoomM.eventNewChat -= OnNewChat;
        MsgM.RemoveDoneHook("MSG_TAG_CONTENT", gameObject.GetInstanceID().ToString());
    }

    void OnLabelClicked(string url)
    {
        isWaitForMsg = true;
        Logic.Operation.CmdGetTagContent.Go(url);
    
        // Only one timeout is pending at a time; after 5 seconds the message appears only if no
        // reply has cleared isWaitForMsg.
        if(!IsInvoking("MsgTimeOut"))
		    Invoke("MsgTimeOut", 5);
    }

    void MsgTimeOut()
    {
        if(isWaitForMsg)
           MessageM.ShowMessage(L.CHAT_UI_1);
    }

    void Redraw()
    {
        string smallMessage = ChatUIM.smallMessage;
        if (!string.IsNullOrEmpty(smallMessage))
        {
            smallText.UpdateText(smallMessage);
            smallText.ShowLastText();
        }
    }

    void OnNewChat(LPCValue msg)
    {
        // Further chats are ignored while a timer is pending. Ten messages within 0.2 seconds give
        // one redraw, which still shows all of them because Redraw reads the current text.
        if(timerId > 0)
            return;

        Timer timer = new Timer("", 0.2f, new Task(delegate(object para, object[] list)
        {
            timerId = 0;
            // Unity's null comparison catches a component destroyed before the timer fires.
            if( this !=null && smallText != null)
                Redraw();
        }));
        timerId = timer.id;
    }
}
