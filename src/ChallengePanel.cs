using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// Runs the arena challenge screen. It sets return, refresh and fight buttons on the shared Arena
/// info panel and lists three tiers of status text built from the ChallengePlayers entries. A
/// trigger on the arena field refreshes the entries and the text. Fighting is gated by a press
/// throttle and a timed lock, and the request is sent only for a live selected target.
/// </summary>
public class ChallengePanel : MonoBehaviour {
	public List<ChallengePlayers> playerList;
	
	public Texture returnBtn;
	public Texture refreshBtn;
	public Texture fightBtn;
	
	public UILabel challengeTimes;
	public UILabel time;
	
	private bool coolDown = false;
	private int ti;
	void Awake() {
		Scheduler.Call (delegate() {
			challengeTimes.text = string.Empty;
			time.text = string.Empty;
			// The key adds an "arena" suffix to the instance id; OnDestroy removes the trigger
			// with the same key.
			ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "arena",
				new string[] {"arena"}, new Task(OnTargetsChanged));
		});
	}
	
	void OnTargetsChanged(object para, object[] list) {
		foreach(ChallengePlayers p in playerList) {
			p.UpdateDate();
		}
		// Info text is redrawn only when no icon is selected, so a shown selection is left alone.
		if (ChallengePlayerIcon.selectedIcon == null) {
			ShowChallengeInfo();
		}
	}
	
	void OnDestroy() {
		Scheduler.Call (delegate() {
			if (ME.isInGame) {
				ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "arena");
			}
		});
	}
	public void ShowChallengePanel() {				
		ShowChallengeBtns();
		if (ChallengePlayerIcon.selectedIcon != null) {
			ChallengePlayerIcon.selectedIcon.SetSelected(false);
			ChallengePlayerIcon.selectedIcon = null;
		}
		ShowChallengeInfo();
	}
	
	void ShowChallengeInfo() {
		List<string> list = new List<string>();
		list.Add(L.ChallengePanel_1);
		string greyColor = string.Empty, closedNote = string.Empty;
		// Needs at least three entries, read from index 2 down to 0. A tier's text is greyed
		// unless killAll is set, and gets a closed note unless opened is set.
		if (!playerList[2].killAll) {
			greyColor = "[8e8e8e]";
		}
		if (!playerList[2].opened) {
			closedNote = L.ChallengePanel_2;
		}
		list.Add(string.Format(L.ChallengePanel_3, "[d9d9d9]", greyColor, closedNote));
		
		greyColor = string.Empty;
		closedNote = string.Empty;
		if (!playerList[1].killAll) {
			greyColor = "[8e8e8e]";
		}
		if (!playerList[1].opened) {
			closedNote = L.ChallengePanel_4;
		}
		list.Add(string.Format(L.ChallengePanel_5, "[46bfb8]", greyColor, closedNote));
		
		greyColor = string.Empty;
		closedNote = string.Empty;
		if (!playerList[0].killAll) {
			greyColor = "[8e8e8e]";
		}
		if (!playerList[0].opened) {
			closedNote = L.ChallengePanel_6;
		}
		list.Add(string.Format(L.ChallengePanel_7, "[ffc75a]", greyColor, closedNote));
		
		Arena.singleton.infoPanel.UpdateText(list);
	}
	
	void ShowChallengeBtns() {
		Arena.singleton.infoPanel.ClearButton();
		Arena.singleton.infoPanel.AddButton (returnBtn, delegate(int index) {
			Operation.CmdLeaveArena.Go();
		});
		int refreshCost = COST.CHEST_REFRESH;
		Arena.singleton.infoPanel.AddButton (refreshBtn, delegate(int index) {
			// On confirm, the selection is dropped before the gem check. If gem is under 20, the
			// recharge dialog opens and nothing is sent; otherwise the text is cleared and a
			// refresh is requested.
			MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.ChallengePanel_8, refreshCost.ToString()), delegate(GameObject dialog) {
				if (ChallengePlayerIcon.selectedIcon != null) {
					ChallengePlayerIcon.selectedIcon.SetSelected(false);		
				}
				
				if (ME.user.QueryAttrib("gem") < 20) {
					MenuFactory.ShowRechargeDialog();
					return;
				}
			
				Arena.singleton.infoPanel.UpdateText(string.Empty);
				Operation.CmdArenaRefreshTarget.Go();
			});
		});
		Arena.singleton.infoPanel.AddButton (fightBtn, delegate(int index) {
			ArenaChallenge();
		});
		// The fight button, index 2, starts disabled.
		Arena.singleton.infoPanel.EnableButton(2, false, false);
	}
	
	void ArenaChallenge() {
		// Both the throttle and the coolDown lock must pass. The timer resets both ti and
		// coolDown, so the next press works once it fires.
		if (GameUtil.Tick - ti < 5000) {
			return;
		}
		ti = GameUtil.Tick;
		if (coolDown) {
			return;
		}
		coolDown = true;
		
		new Logic.Timer("ArenaChallengeCoolDown", 3, new Task (delegate(System.Object para, System.Object[] list) {
			ti = 0;
			if (this != null) {
				coolDown = false;
			}
		}));
		
		ChallengePlayerIcon icon = ChallengePlayerIcon.selectedIcon;
		// No request is sent without a selection, for a killed target, or for an empty rid; the
		// throttle and lock still apply.
		if (icon != null && !icon.IsKilled && icon.rid != string.Empty) {
			Operation.CmdArenaChallenge.Go(icon.rid);
		}
	}
}
