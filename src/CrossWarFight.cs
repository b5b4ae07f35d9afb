/*
 * Runs the cross-server war spectator panel. It shows the group title, the round name, a countdown
 * to the next fight and both sides' formations, with a scrollable chat panel embedded. Awake,
 * inside Scheduler.Call, builds the chat panel, adds the exit and chat buttons and subscribes to
 * new chat. Start loads the players and registers a MSG_CROSS_FIGHTING_DETAIL hook that refreshes
 * the labels and teams. OnDestroy removes both subscriptions. The shared CrossWar.singleton.isChat
 * flag decides whether incoming chat is written into this panel.
 */
using UnityEngine;
using System.Collections;
using Logic;
using LPC = Logic.LPC;
using System.Collections.Generic;

public class CrossWarFight : MonoBehaviour 
{
	public UILabel title;
	public UILabel time;
	public UILabel round;

	public CrossWarFightTeam team1;
	public CrossWarFightTeam team2;

	public ScrollInfoPanel infoPanel;

	/// <summary>
	/// Server-time value of the next fight. It is refreshed on enable, in Start and on each detail
	/// message, except while the user is in combat.
	/// </summary>
	int nextTime;

	/// <summary>
	/// Indexed by CrossWarM.GetFightingRound(); indices 4 and 5 show the same label.
	/// </summary>
	string[] roundName = new string[] 
	{ 
		L.CrossWarFight_3, L.CrossWarFight_4,  L.CrossWarFight_5,  L.CrossWarFight_6,  L.CrossWarFight_7,  L.CrossWarFight_7,
	};

	public static CrossWarFight singleton;
	void Awake()
	{
		Scheduler.Call(() =>
		{
			// Assigned only when the Scheduler.Call callback runs, not directly in Awake.
			singleton = this;

			GameObject panel = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");

			GameObject g = GameObjectLoader.InstantiateLayer(panel, transform);
			infoPanel = g.GetComponent<ScrollInfoPanel>();
			infoPanel.scrollText.maxWidth = 600;

			// 退出观看
			infoPanel.AddButton(CrossWar.singleton.returnTex, (int index) =>
			{
				// Leaves spectating on the server, hides this panel and hands chat display back to
				// the CrossWar view.
				Operation.CmdCrossCancleLookOn.Go();
                gameObject.SetActive(false);

				CrossWar.singleton.isChat = true;
				CrossWar.singleton.ShowInfo(ChatUIM.chatMsg);
			});

			// 侠客20才能聊天
			if(ME.user.QueryAttrib("level") >= 20)
			{
				infoPanel.AddButton(CrossWar.singleton.chatTex, (int index) => 
				{
					// Sent text goes through OnSend. The panel is refreshed with the existing
					// history as soon as the dialog opens, not after sending.
					TypeChatDialog.ShowChatDialog(L.CHATDIALOG_1, delegate(string text, int sandType)
					{
						OnSend(text, sandType);
					});
					
					CrossWar.singleton.isChat = true;
					infoPanel.UpdateText(ChatUIM.chatMsg);
					infoPanel.scrollText.ShowLastText();
				});
            }

			InitLabel();

			// Paired with the unsubscribe in OnDestroy.
			ChatRoomM.eventNewChat += OnNewChat;
		});
	}

	void OnNewChat(LPC.LPCValue msg)
	{
		// New chat is pushed only while chat mode is on and the panel is active in the hierarchy;
		// otherwise the history is shown later by OnEnable or the chat button.
		if (CrossWar.singleton.isChat 
        	&& gameObject.activeInHierarchy)
        {
			infoPanel.UpdateText(ChatUIM.chatMsg);
			infoPanel.scrollText.ShowLastText();
        }
	}

	void OnSend(string text, int sandType)
	{        
        text = text.Trim();
        // Removes the two-character sequence backslash-n, so "a\\nb" becomes "ab". Text that is
        // empty after trimming and removal is dropped.
        text = text.Replace("\\n", string.Empty);
		if (string.IsNullOrEmpty(text)) return;
            
        string canSay = ChatUIM.canSay;
        // A non-empty canSay blocks sending and is shown in the panel instead; the WEB type is
        // sent regardless.
        if (!string.IsNullOrEmpty(canSay) && sandType != (int)CHAT_SHOW_TYPE.WEB)
        {
            infoPanel.AddString(canSay);
        }
        else
        {
            ChatUIM.Send(text, sandType);
        }
	}

	void Start()
	{
		Scheduler.Call(() =>
		{
			nextTime = CrossWarM.GetNextFightingTime();

			InitPlayers();

			// The key is the instance ID, so each instance adds and removes only its own hook.
			MsgM.RegisterDoneHook("MSG_CROSS_FIGHTING_DETAIL", gameObject.GetInstanceID().ToString(),
			(string cmd, LPC.LPCValue para) => 
			{
				// While in combat the countdown keeps its old target.
				if(!ME.user.status.CheckStatus("COMBAT"))
				{
					nextTime = CrossWarM.GetNextFightingTime();
				}

				InitLabel();
				InitPlayers();
			});
		});
	}

	void OnEnable()
	{
		nextTime = CrossWarM.GetNextFightingTime();
		CrossWar.singleton.isChat = true;
		infoPanel.UpdateText(ChatUIM.chatMsg);
		infoPanel.scrollText.ShowLastText();
	}

	void OnDestroy()
	{
		MsgM.RemoveDoneHook("MSG_CROSS_FIGHTING_DETAIL", gameObject.GetInstanceID().ToString());
		ChatRoomM.eventNewChat -= OnNewChat;
    }

	IEnumerator ClosePanel()
	{
		yield return new WaitForSeconds(5);

		CrossWar.isFighting = false;
		gameObject.SetActive(false);
	}

	void Update()
	{

		// Example: nextTime 1000 and ServerTime 875 give second 125, shown as "02" and "05". The
		// rest stage overrides the countdown whatever second is.
		int second = nextTime - Communicate.ServerTime;
		if(CrossWarM.GetRoundStage() == "rest")
		{
			time.text = L.CrossWarFight_9;
		}
		else if(second <= 0)
		{
			time.text = string.Format(L.CrossWarFight_1);
		}
		else
		{
			time.text = string.Format(L.CrossWarFight_2, (second / 60).ToString("D2"), (second % 60).ToString("D2"));
		}
	}

	void InitLabel()
	{
		title.text = string.Format(L.CrossWarFight_8, CrossWarM.GetGroupName());

		int index = CrossWarM.GetFightingRound();
		round.text = roundName[index];
	}

	void InitPlayers()
	{
		LPC.LPCValue data = CrossWarM.GetCrossFightingDetail();
		// With no detail data the teams keep whatever they showed before.
		if (data == null) return;

		// 翻转
		if(CrossWarM.IsReverseFormation())
		{
			// In reversed formation side 2 is drawn in the team1 slot and side 1 in team2.
			team1.SetData(2, data.AsMapping["dist2"].AsString, data.AsMapping["formation2"]);
			team2.SetData(1, data.AsMapping["dist1"].AsString, data.AsMapping["formation1"]);
		}
		else
		{
			team1.SetData(1, data.AsMapping["dist1"].AsString, data.AsMapping["formation1"]);
			team2.SetData(2, data.AsMapping["dist2"].AsString, data.AsMapping["formation2"]);
		}
	}
}
