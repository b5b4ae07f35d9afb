/*
 * Drives a cross-server war screen. Three menu buttons switch which of the parallel panels is
 * active, a label shows the current stage text every frame, and a scrolling info panel shows chat
 * with return and chat buttons. Awake defers setup through Scheduler.Call and restores the static
 * selectIndex, so the last chosen tab is reopened next time. It also registers a fighting-detail
 * hook and a chat event, which OnDestroy removes. The static fields selectIndex, isFighting and
 * inTeam are shared by every instance.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using System;

public class CrossWar : MonoBehaviour {
	public List<GameObject> menuBtns;
	public List<GameObject> panels;

	public GameObject crossFightingPanel;
	public bool isChat = true;
	private ScrollInfoPanel infoPanel;

	public UILabel timeLabel;
	public Texture returnTex;
	public Texture chatTex;
	static public CrossWar singleton;
	private string[] menuBtnName = {L.CrossWar_16, L.CrossWar_17, L.CrossWar_18};
	static public int selectIndex = 0;
	static public bool isFighting = false;
	static public bool inTeam = false;

	void Awake () {
		Scheduler.Call(delegate(){
			singleton = this;
			InitMenuBtn();
			var prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			var panel = GameObjectLoader.InstantiateLayer(prefab, transform);
			infoPanel = panel.GetComponent<ScrollInfoPanel>();
			infoPanel.scrollText.maxWidth = 600f;
			// Tab 0 is grayed when not in a team, so a saved index of 0 falls back to tab 1.
			if (!inTeam && selectIndex == 0) {
				selectIndex = 1;
			}
			var savedIndex = selectIndex;
			// Reset to -1 so MenuClicked neither ignores the saved tab as already selected nor
			// deactivates a previous panel.
			selectIndex = -1;
			MenuClicked(menuBtns[savedIndex]);
			if(isFighting) {
				crossFightingPanel.SetActive(true);
			}
			ClearButtons();
			MsgM.RegisterDoneHook("MSG_CROSS_FIGHTING_DETAIL", gameObject.GetInstanceID().ToString(), ShowCrossFight);
			ChatRoomM.eventNewChat += OnNewChat;
		});
	}

	void OnNewChat (Logic.LPC.LPCValue msg) {
		// New chat is shown only in chat mode while the fighting panel is hidden.
		if (isChat && !crossFightingPanel.activeInHierarchy) {
			ShowInfo(ChatUIM.chatMsg); 
		}
	}

	void Update () {
		if (timeLabel != null) {
			timeLabel.text = "[ffc75a]" + GetTimeDesc();
		}
	}

	/// <summary>
	/// Chooses text by cross stage and round stage. Prepare and rest phases append a countdown, the
	/// stage or round timeout minus server time. A finished group stage shows the weekday and hour
	/// of the stage time. Unmatched stages, or round stages other than rest and gaming, give an
	/// empty string.
	/// </summary>
	static public string GetTimeDesc () {
		switch (CrossWarM.GetCrossStage()) {
		case "group_prepare":
			return L.CrossWar_1 + GetTimeDesc (CrossWarM.GetCrossStageTime () - Communicate.ServerTime);
		case "group":
			if (!CrossWarM.IsCrossGroupFinished ()) {
				if(CrossWarM.GetRoundStage() == "rest"){
					return L.CrossWar_2 + GetTimeDesc (CrossWarM.GetFinalRoundStage ().AsMapping ["timeout"].AsInt - Communicate.ServerTime);
				} else if(CrossWarM.GetRoundStage() == "gaming"){
					return L.CrossWar_3;
				}
			} else {
				// Indexed by DayOfWeek, so the first entry is Sunday's.
				string[] week = {L.CrossWar_4, 
					L.CrossWar_5, 
					L.CrossWar_6, 
					L.CrossWar_7, 
					L.CrossWar_8, 
					L.CrossWar_9, 
					L.CrossWar_10};
				DateTime time = GameUtil.GetServerTime(CrossWarM.GetCrossStageTime());
				return string.Format(L.CrossWar_11, week[Convert.ToInt16(time.DayOfWeek)], time.ToString("HH：mm"));
			}
			break;
		case "final_prepare":
			return L.CrossWar_12 + GetTimeDesc (CrossWarM.GetCrossStageTime () - Communicate.ServerTime);
		case "final":
			if(CrossWarM.GetRoundStage() == "rest"){
				// A final-stage rest counts down only while GetFinalServer(1) is empty.
				if(CrossWarM.GetFinalServer(1).Count == 0){
					return L.CrossWar_13 + GetTimeDesc (CrossWarM.GetFinalRoundStage ().AsMapping ["timeout"].AsInt - Communicate.ServerTime);
				} else {
					return L.CrossWar_14;
				}
			} else if(CrossWarM.GetRoundStage() == "gaming"){
				return L.CrossWar_15;
			}
			break;
		default:	
			return string.Empty;
		}
		return string.Empty;
	}

	/// <summary>
	/// Formats seconds as two-digit hours, minutes and seconds. For example, 3725 gives 01：02：05,
	/// since 3725/3600 is 1, 125/60 is 2 and 125%60 is 5. Zero or negative shows all zeros.
	/// </summary>
	static private string GetTimeDesc (int t) {
		if (t <= 0) {
			return "00：00：00";
		}
		return string.Format ("{0}：{1}：{2}", (t / 3600).ToString ("D2"), (t % 3600 / 60).ToString ("D2"), (t % 3600 % 60).ToString ("D2"));
	}

	private void ShowCrossFight (string cmd,Logic.LPC.LPCValue para) {
		isFighting = true;
		crossFightingPanel.SetActive(true);
		// Rerun so the team and third tabs pick up their current gray state.
		InitMenuBtn();
	}
	void OnDestroy () {
		MsgM.RemoveDoneHook("MSG_CROSS_FIGHTING_DETAIL", gameObject.GetInstanceID().ToString());
		ChatRoomM.eventNewChat -= OnNewChat;
	}
	public ScrollInfoPanel InfoPanel {
		get {
			return infoPanel;
		}
	}

	private void InitMenuBtn () {
		foreach (var btn in menuBtns) {
			btn.GetComponent<CButton>().ClickHandler += MenuClicked;
			// The label comes from menuBtnName at the button's index, so menuBtns can hold at most
			// three buttons.
			btn.GetComponentInChildren<UILabel>().text = menuBtnName[menuBtns.IndexOf(btn)];
		}
		if (!inTeam) {
			GrayCtr.StartGray(menuBtns[0]);
		} else {
			GrayCtr.StopGray(menuBtns[0]);
		}
		if (CrossWarM.IsFinalMatch()) {
			GrayCtr.StartGray(menuBtns[2]);
		} else {
			GrayCtr.StopGray(menuBtns[2]);
		}
	}

	private void MenuClicked (GameObject sender) {
		// Clicking the active tab or a grayed tab does nothing.
		if (selectIndex == menuBtns.IndexOf(sender) || GrayCtr.IsGray(sender)) {
			return;
		}
		if (selectIndex >= 0) {
			panels[selectIndex].SetActive(false);
			U3DUtil.FindChild(menuBtns[selectIndex], "Selected").SetActive(false);
		}
		selectIndex = menuBtns.IndexOf(sender);
		U3DUtil.FindChild(menuBtns[selectIndex], "Selected").SetActive(true);
		panels[selectIndex].SetActive(true);
	}

	public void ClearButtons () {
		infoPanel.ClearButton();
		infoPanel.AddButton(returnTex, delegate (int index) {
			// Sets cross_war_panel to 1 on the user before closing the scene.
			ME.user.Set("cross_war_panel", Logic.LPC.LPCValueFactory.Create(1));
			Operation.CmdCrossCloseScene.Go();
		});
		// The chat button is added only at level 20 or above.
		if (ME.user.QueryAttrib("level") >= 20) {
			infoPanel.AddButton(chatTex, delegate(int index) {
				TypeChatDialog.ShowChatDialog (L.CHATDIALOG_1, delegate(string text, int sandType) {
					OnSend(text, sandType);
				});
				isChat = true;
				ShowInfo(ChatUIM.chatMsg); 
				infoPanel.scrollText.ShowLastText();
			});
		}
	}

	void OnSend(string text, int sandType)
	{
		text = text.Trim();
		// Removes the two-character sequence backslash-n, not real line breaks.
		text = text.Replace("\\n", string.Empty);
		if (string.IsNullOrEmpty(text))
			return;
		
		var payload = ChatUIM.canSay;
		// If canSay holds a message and sandType is not 1, that message is shown locally and
		// nothing is sent.
		if (!string.IsNullOrEmpty(payload) && sandType != 1){
			infoPanel.AddString(payload);
			return;
		}
		ChatUIM.Send(text, sandType);
	}

	/// <summary>
	/// Scrolls to the last line only in chat mode.
	/// </summary>
	public void ShowInfo (string msg) {
		infoPanel.UpdateText(msg);
		if (isChat) {
			infoPanel.scrollText.ShowLastText ();
		}
	}

	public void ShowInfo (List<string> msg) {
		infoPanel.UpdateText(msg);
		if (isChat) {
			infoPanel.scrollText.ShowLastText ();
		}
	}
}
