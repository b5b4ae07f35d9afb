/*
 * Drives the arena ladder screen. It fills the LadderPlayerIcon slots from ArenaM's ladder
 * targets, puts return, fight and reward buttons on the shared Arena info panel, and writes the
 * current-rank and last-rank bonus text there. Hooks set in Awake and removed in OnDestroy refresh
 * the screen on target notifications and on changes to ladder_bonus_time. Update keeps the
 * cooldown label current. A challenge passes a press throttle, a reward check, an optional paid
 * cooldown clear and a short re-entry lock before the fight command is sent.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class ArenaLadderPanel : MonoBehaviour {

	// Player List Dynamic UI
	public List<LadderPlayerIcon> players;
	
	public UILabel remainTimes;
	public UILabel time;
	public UILabel cooldown;
	
	public Texture returnBtn;
	public Texture fightBtn;
	public Texture rewardBtn;
	
	private GameObject rewardBtnOb;
	
	/// <summary>
	/// Re-entry lock for LadderFight; a Logic.Timer clears it after the fight request.
	/// </summary>
	private bool coolDown = false;
	/// <summary>
	/// GameUtil.Tick of the last accepted challenge press; 0 lets the next press through, and both
	/// SetRewardBtnEnable and cancelling the cooldown dialog reset it.
	/// </summary>
	private int ti;
	
	void Awake() {
		// OnDestroy undoes both registrations with the same keys; the trigger key is the
		// GameObject's instance id, so each panel instance registers separately.
		Scheduler.Call (delegate() {
			MsgM.RegisterDoneHook("msg_notify_ladder_targets", "ArenaLadderPanel",
			delegate(string cmd, LPCValue para) {
				InitPlayers();
			});
			ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), 
				new string[] {"ladder_bonus_time"}, new Task(SetRewardBtnEnable));	
		});
	}
	
	void OnDestroy() {
		Scheduler.Call (delegate() {
			MsgM.RemoveDoneHook("msg_notify_ladder_targets", "ArenaLadderPanel");
			if (ME.isInGame) {
				ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
			}
		});
	}
	
	/// <summary>
	/// Drops any selection left from an earlier visit, so the fight button needs a fresh pick
	/// before ArenaLadderChallenge will act.
	/// </summary>
	public void ShowArenaLadderPanel() {
		ShowArenaLadderBtns();
		
		InitPlayers();
		
		if (LadderPlayerIcon.selectedIcon != null) {
			LadderPlayerIcon.selectedIcon.SetSelected(false);
			LadderPlayerIcon.selectedIcon = null;
		}
		ShowArenaLadderInfo();
		remainTimes.text = string.Format(L.ArenaLadderPanel_1, ArenaM.GetRemainTimes());
	}
	
	void Update() {
		Scheduler.Call (delegate() {
			time.text = L.ArenaLadderPanel_2 + "  " + GameUtil.GetTimeSpanToHour(20).ToString().Replace(":", L.ArenaLadderPanel_3);
			// Remaining fail cooldown in seconds, shown as hours, minutes and seconds: 3725 gives
			// 01, 02, 05. At zero or below, the label is blanked.
			int second = ArenaM.GetLadderFailTime() - Communicate.ServerTime;
			if (second > 0) {
				cooldown.text = string.Format(L.ArenaLadderPanel_4, (second / 3600).ToString("D2"), (second % 3600 / 60).ToString("D2"), (second % 60).ToString("D2"));
			} else {
				cooldown.text = string.Empty;
			}
		});
	}

	void ShowArenaLadderBtns() {
		Arena.singleton.infoPanel.ClearButton();
		
		Arena.singleton.infoPanel.AddButton (returnBtn, delegate(int index) {
			Operation.CmdLeaveArena.Go();
		});	
		Arena.singleton.infoPanel.AddButton (fightBtn, delegate(int index) {
			ArenaLadderChallenge();
		});
		rewardBtnOb = Arena.singleton.infoPanel.AddButton (rewardBtn, delegate(int index) {
			GetArenaLadderReward();
		});
		
		// rewardBtnOb must already be assigned here, because SetRewardBtnEnable attaches and
		// detaches its effect on that object.
		SetRewardBtnEnable(null, null);
	}
	
	/// <summary>
	/// Button index 2 is the reward button, the third one added. When IsGetReward returns true, the
	/// button is disabled and its effect detached; otherwise it is enabled with the effect.
	/// Resetting ti also clears the challenge throttle.
	/// </summary>
	void SetRewardBtnEnable(object para, object[] list) {
		ti = 0;
		if (GameUtil.IsGetReward(ArenaM.GetLadderRewardTime(), 20)) {
			Arena.singleton.infoPanel.EnableButton(2, false, false);			
			EffectHintTool.Get(rewardBtnOb).DetachEffect();
		} else {
			Arena.singleton.infoPanel.EnableButton(2, true, false);			
			EffectHintTool.Get(rewardBtnOb).AttachEffect("EffectPrefabs/ef_ui_008_1", rewardBtnOb.transform, new Vector3(-162.5f, 49.5f, 0));
		}
		
		ShowArenaLadderInfo();
	}
	
	/// <summary>
	/// Inserts the player's own slot among the targets by rank. Example with 4 slots, target ranks
	/// 5, 8, 12 and own rank 10: slots 0 and 1 get ranks 5 and 8, slot 2 gets the player's rid, and
	/// slot 3 gets rank 12.
	/// </summary>
	void InitPlayers() {
		LPCArray targetArray = ArenaM.GetLadderTarget();
		bool matchSelf = true;
		LPCValue info = null;
		
		for (int j = 0; j < players.Count; ++j) {
			if (j >= targetArray.Count) {
				info = null;
			} else {
				info = targetArray[j];
			}
			
			if (matchSelf) {
				// A missing target also counts as the point to place self, so with fewer targets
				// than slots, self lands right after the last target.
				if (info == null || (j < targetArray.Count && targetArray[j].AsMapping["rank"].AsInt > ME.user.Query<int>("ladder_rank") )) {
					matchSelf = false;
					players[j].Rid = ME.GetRid();
				}
			}
			if (matchSelf) {
				players[j].setData(info);
			} else if (j < players.Count - 1) {
				players[j + 1].setData(info);
			}
		}
	}
	
	/// <summary>
	/// Builds two blocks separated by an empty line: current rank with its daily money and
	/// reputation formulas, then the same for last_ladder_rank, with a grey note while the ladder
	/// reward is not yet fetched.
	/// </summary>
	void ShowArenaLadderInfo() {
		int rank = ME.user.QueryAttrib("ladder_rank");
		
		int money_bonus = ScriptM.Formula<int>("CALC_LADDER_DAILY_MONEY_BOUNS", rank);
		int reputation_bonus = ScriptM.Formula<int>("CALC_LADDER_DAILY_REP_BOUNS", rank);
		List<string> list = new List<string>();
		list.Add(L.ArenaLadderPanel_5);
        list.Add(L.ArenaLadderPanel_6);
        list.Add(string.Format(L.ArenaLadderPanel_7, "[ffc75a]", rank));
        list.Add(string.Format(L.ArenaLadderPanel_8, "[ffc75a]", money_bonus, reputation_bonus));
		list.Add(string.Empty);
		
		rank = ME.user.QueryAttrib("last_ladder_rank");
		money_bonus = ScriptM.Formula<int>("CALC_LADDER_DAILY_MONEY_BOUNS", rank);
		reputation_bonus = ScriptM.Formula<int>("CALC_LADDER_DAILY_REP_BOUNS", rank);
		string s = string.Empty;
		if (!ArenaM.IsGetArenaLadderReward()) {
			s = "[8e8e8e]" + L.ArenaLadderPanel_9;
		}
		list.Add("[d9d9d9]" + L.ArenaLadderPanel_10);
		list.Add(string.Format(L.ArenaLadderPanel_11, "[ffc75a]", rank));
		list.Add(string.Format(L.ArenaLadderPanel_12, "[ffc75a]", money_bonus, reputation_bonus, s));
		Arena.singleton.infoPanel.UpdateText(list);
	}
	
	void ArenaLadderChallenge() {
		// Ignores presses within 5000 Tick units of the last accepted one; ti is set before the
		// later checks, so a press rejected for no selection still starts the throttle.
		if (GameUtil.Tick - ti < 5000) {
			return;
		}
		ti = GameUtil.Tick;
		if (LadderPlayerIcon.selectedIcon == null) {
			return;
		}
		if (!ArenaM.IsGetArenaLadderReward()) {
			MessageM.ShowMessage(L.ArenaLadderPanel_13);
			return;
		}
		// While the fail cooldown runs, the fight needs a confirmed, paid clear. If gem is under
		// 20, the recharge dialog opens instead.
		if (ArenaM.GetLadderFailTime() - Communicate.ServerTime > 0) {
			int coolDownTimeCost = COST.CHANLLENGT_CLEAR_TIME_CD;
			MenuFactory.ShowBoolDialog(string.Format(L.ArenaLadderPanel_14, coolDownTimeCost.ToString()),
				L.ArenaLadderPanel_15, delegate(GameObject dialog) {
					if (ME.user.QueryAttrib("gem") < 20) {
						MenuFactory.ShowRechargeDialog();
					} else {
						LadderFight();
					}
				}, delegate(GameObject dialog) {
					// Cancelling lifts the throttle so the player can press again at once.
					ti = 0;
				});
		} else {
			LadderFight();
		}
	}
	
	void LadderFight() {
		if (coolDown) {
			return;
		}
		coolDown = true;
		
		// The this != null check stops the callback from writing to a panel that Unity has already
		// destroyed.
		new Logic.Timer("ArenaLadderCoolDown", 3, new Task (delegate(System.Object para, System.Object[] list) {
			if (this != null) {
				coolDown = false;
			}
		}));
		
		Arena.singleton.CheckFightTime(delegate() {
			Operation.CmdLadderFight.Go(LadderPlayerIcon.selectedIcon.Rid);
		});
	}
	
	void GetArenaLadderReward() {
		Operation.CmdFetchLadderBonus.Go();
	}
}
