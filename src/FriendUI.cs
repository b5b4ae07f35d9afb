/*
 * Hosts the friend screen, where three tab buttons are each mapped to a FriendBaseControl panel
 * and a shared description panel receives text and buttons from those panels. Awake builds the
 * background and description panel, links buttons to panels and runs each panel's InitOnAwake. It
 * also registers message hooks that show alerts, flash the record button and update the friend and
 * feedback counters; OnDestroy removes them under the same keys. OpenBy switches tabs by closing
 * the previous panel and opening the new one, and Start's JumpPanel picks the first tab from the
 * static lastSelectedBtn. Static helpers reformat fixed-width time strings for display.
 */
using UnityEngine;
using System.Collections.Generic;

using Logic;
using static Logic.Operation;
using Logic.LPC;

public class FriendUI : MonoBehaviour
{
    /// <summary>
    /// 按钮资源
    /// </summary>
    public CButton  btnFriend;
    public CButton btnQuery;
    public CButton btnRecord;
    public CButton AppRequest;
    /// <summary>
    /// 容器
    /// </summary>
    public GameObject friendPanel;
    public GameObject queryPanel;
    public GameObject recordPanel;

    public Texture returnIcon; 

    public UILabel friendCounter;
    public UILabel feedBackCount;
    public UILabel uidLable;

    /// <summary>
    /// Static so the panel controls and FriendQueryItem can write to it; assigned in Awake.
    /// </summary>
    public static ScrollInfoPanel descPanel;

    /// <summary>
    /// Maps each tab button's GameObject to its panel's control; OpenBy uses it to close the old
    /// tab and open the new one.
    /// </summary>
    private Dictionary<GameObject, FriendBaseControl> table = new Dictionary<GameObject, FriendBaseControl>();
    /// <summary>
    /// Static, so it outlives this component; JumpPanel falls back to the friend tab only when it
    /// is null.
    /// </summary>
    public static GameObject lastSelectedBtn;

    private void Awake()
    {
        Scheduler.Call(delegate()
        {
            GameObject go = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(go, transform.FindChild("Panel"));

            friendPanel.gameObject.SetActive(false);
            queryPanel.gameObject.SetActive(false);
            recordPanel.gameObject.SetActive(false);

            // Get returns the panel's existing control or adds one, so the same instance is used
            // here, for InitOnAwake and by later lookups.
            table.Add(btnFriend.gameObject, Get<FriendBaseControl>(friendPanel));
            table.Add(btnQuery.gameObject, Get<FriendBaseControl>(queryPanel));
            table.Add(btnRecord.gameObject, Get<FriendBaseControl>(recordPanel));

			Get<FriendBaseControl>(friendPanel).InitOnAwake();
			Get<FriendBaseControl>(queryPanel).InitOnAwake();
			Get<FriendBaseControl>(recordPanel).InitOnAwake();

			btnFriend.ClickHandler += OnBtnFriendClickHandler;
	        btnQuery.ClickHandler += OnBtnQueryClickHandler;
	        btnRecord.ClickHandler += OnBtnRecordClickHandler;


        (Get<FriendBaseControl>(friendPanel) as FriendControl).OnNewChatEventHandler += OnHasNewChatCommint;
        (Get<FriendBaseControl>(recordPanel) as RecordControl).OnNewRecordEventHandler += OnHasNewRecordEventHander;

        GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        GameObject infoPanel = GameObjectLoader.InstantiateLayer(prefab, transform);
        // The return button is added here, before any tab adds its own buttons to the shared
        // panel.
        descPanel = infoPanel.GetComponent<ScrollInfoPanel>();
        descPanel.scrollText.maxWidth = 600;
        descPanel.AddButton(returnIcon, OnBtnReturnClickHandler);

        // Pending chats or requests recorded in FriendM are flagged on the tab buttons as the
        // screen is built.
        if (FriendM.hasNewChat())
            EffectHintTool.Get(btnFriend.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", btnFriend.transform.parent, btnFriend.transform.localPosition);
        
        if (FriendM.HasNewRecord())
            EffectHintTool.Get(btnRecord.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", btnRecord.transform.parent, btnRecord.transform.localPosition);

        AppRequest.gameObject.SetActive(false);
        });

        // The key joins the instance id and file name so it is distinct per instance; OnDestroy
        // removes it with the same key.
        MsgM.RegisterDoneHook("MSG_FRIEND_OPERATE_DONE", gameObject.GetInstanceID().ToString()+"FriendUI.cs", delegate(string cmd, LPCValue para) 
        {
            // Results 0 and 1 pick different alerts for reject and remove; with result 1 any other
            // oper shows a generic alert, while result 0 with another oper shows nothing.
            if (para != null && para.AsMapping["result"].AsInt == 0)
            {
                if (para.AsMapping["oper"].AsString == "reject")
                {
                    App.alart.Show(L.FriendUI_1);
                }
                else if(para.AsMapping["oper"].AsString == "remove")
                {
                    App.alart.Show(L.FriendUI_2);
                }
            }
			if (para != null && para.AsMapping["result"].AsInt == 1)
			{
				
				if (para.AsMapping["oper"].AsString == "reject")
				{
					App.alart.Show(L.FriendUI_3);
				}
				else if(para.AsMapping["oper"].AsString == "remove")
				{
					App.alart.Show(L.FriendUI_4);
				}
				else
				{
					App.alart.Show(L.FriendUI_5);

				}
			}


        });

        // Registered under a plain key, unlike the other hooks, and removed in OnDestroy with that
        // same key.
        MsgM.RegisterDoneHook("MSG_FRIEND_REQUSET","FriendUI.cs", delegate(string cmd, LPCValue para) 
        {
            EffectHintTool.Get(btnRecord.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", btnRecord.transform.parent, btnRecord.transform.localPosition);
        });

		MsgM.RegisterDoneHook("MSG_FRIEND_NOTIFY_LIST", gameObject.GetInstanceID().ToString()+"FriendUI.cs", delegate(string cmd, LPCValue para)
        {
            friendCounter.text =  string.Format(L.FriendUI_6, "[ffc75a]", FriendM.getTotalFriends(),FriendM.MAX_FRIEND_NUM);
        });

        // Refreshes the feedback counter whenever the user's gift_info field changes; Start sets
        // its first value.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString()+"gift_info", new string[] { "gift_info" }, new Task(delegate(object para, object[] list)
        {
            feedBackCount.text = string.Format(L.FriendUI_9, "[ffc75a]",FriendM.GetHasFeedBackCount());
        }));
    }

    void Start()
    {
        Scheduler.Call(delegate()
        {
            JumpPanel();

            feedBackCount.text = string.Format(L.FriendUI_9, "[ffc75a]", FriendM.GetHasFeedBackCount());
            uidLable.text =string.Empty;
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            // Cleanup runs only while ME.isInGame; otherwise the hooks, trigger field and event
            // subscriptions are left registered.
            if (ME.isInGame)
            {
                MsgM.RemoveDoneHook("MSG_FRIEND_OPERATE_DONE", gameObject.GetInstanceID().ToString()+"FriendUI.cs");
                MsgM.RemoveDoneHook("MSG_FRIEND_NOTIFY_LIST", gameObject.GetInstanceID().ToString()+"FriendUI.cs");
                MsgM.RemoveDoneHook("MSG_FRIEND_REQUSET", "FriendUI.cs");

                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString()+"gift_info");

                (Get<FriendBaseControl>(friendPanel) as FriendControl).OnNewChatEventHandler -= OnHasNewChatCommint;
                (Get<FriendBaseControl>(recordPanel) as RecordControl).OnNewRecordEventHandler -= OnHasNewRecordEventHander;
            }
        });
    }
    /// <summary>
    /// Handles FriendControl's new-chat event: true attaches the hint effect to the friend button
    /// and false detaches it; the null check covers a destroyed button.
    /// </summary>
    void OnHasNewChatCommint(bool isNew)
    {
        if (btnFriend == null)
        {
            return;
        }
        if (isNew)
        {
            EffectHintTool.Get(btnFriend.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", btnFriend.transform.parent, btnFriend.transform.localPosition);

        }
        else
        {
            EffectHintTool.Get(btnFriend.gameObject).DetachEffect();

        }
    }

    /// <summary>
    /// Same pattern for RecordControl's new-record event on the record button.
    /// </summary>
    void OnHasNewRecordEventHander(bool isNew)
    {

        if (btnRecord == null)
        {
            return;
        }


        if (isNew)
        {
            EffectHintTool.Get(btnRecord.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", btnRecord.transform.parent, btnRecord.transform.localPosition);
        }
        else
        {
            EffectHintTool.Get(btnRecord.gameObject).DetachEffect();
        }
    }


    public static void Show()
    {
        FullScreenUICtr.Open("prefabs/pathing/FriendUI", delegate(GameObject prefab)
        {
            GameObject panel = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.Instantiate(prefab, panel.transform);
        });

    }

    /// <summary>
    /// Reselecting the current tab does nothing; otherwise the previous tab's mask is cleared and
    /// its panel closed before the new tab is marked and opened.
    /// </summary>
    private void OpenBy(GameObject btn)
    {
        if (btn == lastSelectedBtn)
        {
            return;
        }
        if (lastSelectedBtn != null)
        {
            SetBtnMask(lastSelectedBtn, false);
            if (table.ContainsKey(lastSelectedBtn))
            {
                table[lastSelectedBtn].ClosePanel();
            }
        }

        lastSelectedBtn = btn;
        SetBtnMask(btn, true);
        if (table.ContainsKey(btn.gameObject))
        {
            table[btn].OpenPanel();
        }
    }
    private void SetBtnMask(GameObject btn, bool isShow)
    {
        // Each tab button needs a child named Mask that marks the selected tab.
        GameObject mask = U3DUtil.FindChild(btn, "Mask");
        mask.gameObject.SetActive(isShow);
    }
    private void JumpPanel()
    {
        if (lastSelectedBtn != null)
        {
            OpenBy(lastSelectedBtn);
        }
        else
        {
            OpenBy(btnFriend.gameObject);

        }
    }
    /// <summary>
    /// Opening the friend tab clears its hint effect.
    /// </summary>
    private void OnBtnFriendClickHandler(GameObject sender)
    {
        EffectHintTool.Get(btnFriend.gameObject).DetachEffect();
        OpenBy(sender);
    }
    private void OnBtnQueryClickHandler(GameObject sender)
    {

        OpenBy(sender);
    }
    /// <summary>
    /// Opening the record tab clears its hint effect and the FriendM.hasNewRecord flag.
    /// </summary>
    private void OnBtnRecordClickHandler(GameObject sender)
    {
        EffectHintTool.Get(btnRecord.gameObject).DetachEffect();
        FriendM.hasNewRecord = false;
        OpenBy(sender);
    }
    private void OnBtnReturnClickHandler(int index)
    {
		FullScreenUICtr.Close();
    }

    /// <summary>
    /// Returns null for a null GameObject; otherwise returns the existing component, adding one if
    /// none is present, so repeated calls give the same instance.
    /// </summary>
    public static T Get<T>(GameObject go) where T : Component
    {
        T t = null;
        if (go == null)
        {
            return t;
        }

        t = go.GetComponent<T>();
        if (t == null)
        {
            t = go.AddComponent<T>();
        }
        return t;
    }

    /// <summary>
    /// Needs at least 14 characters, otherwise it returns empty. It takes characters 8 to 13 and
    /// inserts colons, e.g. "12345678901234" gives "901234", then "90:12:34".
    /// </summary>
    public static string GetHMS(string time)
    {
        if (time.Length < 14)
        {
            return string.Empty;
        }

        string retVal = time.Substring(8, 6);
        retVal = retVal.Insert(2, ":");
        retVal = retVal.Insert(5, ":");
        return retVal;

    }

    /// <summary>
    /// Takes characters 4 to 7 with a dash in the middle, e.g. "12345678901234" gives "56-78".
    /// </summary>
    public static string GetMD(string time)
    {
        if (time.Length < 14)
        {
            return string.Empty;
        }
        string retVal = time.Substring(4, 4);

        retVal = retVal.Insert(2, "-");

        return retVal;

    }

    /// <summary>
    /// Uses the first 12 characters, and each insert index counts earlier inserts, e.g.
    /// "12345678901234" becomes "1234-56-78  90:12", with two spaces before the last part.
    /// </summary>
    public static string GetDate(string time)
    {
        if (time.Length < 14)
        {
            return string.Empty;
        }

		string retVal = time.Substring(0, 12);
		retVal = retVal.Insert(4, "-");
        retVal = retVal.Insert(7, "-");
        retVal = retVal.Insert(10, "  ");
        retVal = retVal.Insert(14, ":");

        return retVal;
    }

}
