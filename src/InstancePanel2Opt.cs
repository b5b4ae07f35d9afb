/*
 * Drives one treasure-chapter slot on the instance panel: it greys or lights a background, shows
 * collected pieces in slots and adds a glow once enough rounds are counted. Start subscribes to
 * the reward dialog's static confirm event and wires the button, and OnDestroy removes that
 * subscription. After a confirmed reward containing a key chip, the slot held in curInstanceIndex
 * flies from fromPos to toPos, then two delayed Invoke callbacks chain the arrival effect and the
 * restored glow. Every threshold check calls GetTreatureCount, which reads InstancePanel2.instance
 * afresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InstancePanel2Opt : MonoBehaviour {
	public int treasureCount = 7;
	public int curIndex;	
	public bool isActive;
	private string instanceCnName;
	private Vector3 fromPos;
	private Vector3 toPos;
	public UISprite[] treasureSlots;
	public UISprite mask;	
	public UILabel label;
	/// <summary>
	/// Slot index of the pending key-chip flight; it stays -1 until
	/// OnReceiveTreatureKeyEventHandler copies the panel's selection, and the confirm handler
	/// ignores values outside treasureSlots.
	/// </summary>
	private int curInstanceIndex = -1;
	public GameObject bg;
	public CButton btn;
	public GameObject curTreasure;
	public GameObject enterBtn;
	public GameObject returnBtn;

	// Use this for initialization
	void Start () {
		// Removed again in OnDestroy; otherwise the static event would keep calling into a
		// destroyed component.
		RewardDialog.confirmBtnClicked +=
		new RewardDialog.OnConfirmHandler (OnConfirmEventHandler);

		// Each click clears the shared info panel's buttons before adding back and treasure
		// buttons, so handlers from a previously clicked slot do not remain.
		btn.ClickHandler += delegate(GameObject sender) {
			UpdateDesc();
			InstancePanel2.instance.Selected = -1;
			InstancePanel2.instance.info.ClearButton();
			returnBtn = InstancePanel2.instance.info.AddButton(InstancePanel2.instance.btBack,
			                                  delegate(int index) {
				WorldMapControl.lastInstance = string.Empty;
				if (InstancePanel2.instance != null) Destroy(InstancePanel2.instance.gameObject);
			    WorldMapControl.isRePlaySound = false;
				WorldMapControl.Show();
			});
			enterBtn = InstancePanel2.instance.info.AddButton(InstancePanel2.instance.btTreasure,
			                                  delegate(int index) {
				if (GetTreatureCount() >= treasureCount)
				{
					WorldMapControl.LeaveThenEnter(
						delegate {
							// The chapter number is one-based: a name at position 2 in
							// chapterCnList is sent as 3.
							Logic.Operation.CmdEnterTaskInstance.Go("treasure", Logic.InstanceM.chapterCnList.IndexOf(instanceCnName)+1);
					});
				}
			});
			var fx = BtnEffectHint.Get(enterBtn.transform.FindChild("icon").gameObject);
			if(fx.isPlaying)
			{
				fx.Stop();
			}
			if (GetTreatureCount() >= treasureCount) {
				isActive = true;
				GrayCtr.StopGray(bg);
				mask.gameObject.SetActive(true);
			}
			// The glow goes on the entry button only while active and not in the finished list;
			// otherwise any attached effect is removed.
			if (isActive && !Logic.InstanceM.finishedTreatureChapterNames.Contains(InstancePanel2.instance.instanceName)) {
				EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1",
				                                       enterBtn.transform,
				                                       new Vector3(-162.5f, 49.5f, 0f));
			} else {
				EffectHintTool.Get(gameObject).DetachEffect();
			}
			InstancePanel2.instance.info.EnableButton(1, isActive, false);
		};

		bg.SetActive(true);
		if (GetTreatureCount() >= treasureCount)
		{
			isActive = true;
			GrayCtr.StopGray(bg);
		}
		
	}

	void OnDestroy() {
		RewardDialog.confirmBtnClicked -=
		new RewardDialog.OnConfirmHandler (OnConfirmEventHandler);
	}
	
	/// <summary>
	/// cn must appear in chapterCnList, since its position indexes chapterEnList directly. Each
	/// treasures value is a slot index: {0, 3} shows slots 0 and 3 and sets curIndex to 2.
	/// </summary>
	public void Init(string cn,int[] treasures) {
		instanceCnName = cn;
		int index = Logic.InstanceM.chapterCnList.IndexOf(instanceCnName);
		IRow row = GameConfig_treasure_instance.instance.FindItemByChapterName(Logic.InstanceM.chapterEnList[index]);
		string name = string.Empty;
		if (row != null) {
			name = row.Query<string>("treasure_name");
		}

		label.text = string.Format(L.InstancePanel2Opt_1, 
		                           name, 
		                           curIndex, 
		                           treasureCount);

		if (treasures == null || treasures.Length == 0) {
			GrayCtr.StartGray(bg);
			return;
		}

		curIndex = treasures.Length;
		label.text = string.Format(L.InstancePanel2Opt_2, name, curIndex, treasureCount);

		for (int i = 0; i < treasures.Length; ++i) {
			treasureSlots[treasures[i]].gameObject.SetActive(true);
		}

		// Only a full, unfinished chapter lights up; anything else clears isActive and re-greys
		// the background.
		if (treasures.Length >= treasureCount &&
		    !Logic.InstanceM.finishedTreatureChapterNames.Contains(InstancePanel2.instance.instanceName)) {
			isActive = true;
			if (isActive) {
				EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1",
				                                       transform.parent,
				                                       transform.localPosition,
				                                       new Vector3(2f, 2f, 2f));

			} else {
				EffectHintTool.Get(gameObject).DetachEffect();
			}
			GrayCtr.StopGray(bg);
		} else {
			isActive = false;
			GrayCtr.StartGray(bg);
		}
	}

	/// <summary>
	/// The mask stays on when the last hit was the back or enter button, so pressing them keeps
	/// this slot highlighted.
	/// </summary>
	void OnSelect(bool isSelected) {
		bool onOwnBtn = UICamera.lastHit.collider != null &&
		    (UICamera.lastHit.collider.gameObject.transform.parent.gameObject == returnBtn ||
		     UICamera.lastHit.collider.gameObject.transform.parent.gameObject == enterBtn);
		if (onOwnBtn) {
			mask.gameObject.SetActive(true);
		} else {
			mask.gameObject.SetActive (isSelected);
		}

		if (GetTreatureCount() >= treasureCount) {
			if (onOwnBtn
			    || Logic.InstanceM.finishedTreatureChapterNames.Contains(InstancePanel2.instance.instanceName)) {
				return;
			}

			if (GetTreatureCount() >= treasureCount) {
				isActive = true;
				EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1",
				                                       transform.parent,
				                                       transform.localPosition,
				                                       new Vector3(2f, 2f, 2f));
				
			} else {
				EffectHintTool.Get(gameObject).DetachEffect();
			}
		}
	}
	
	/// <summary>
	/// The start point is kept in this transform's local space, and the end point is the chosen
	/// slot's own local position.
	/// </summary>
	void OnReceiveTreatureKeyEventHandler(Vector3 pos) {
		curInstanceIndex = InstancePanel2.instance.Selected;
		fromPos = transform.InverseTransformPoint(pos);
		toPos = treasureSlots[curInstanceIndex].transform.localPosition;
	}
	
	/// <summary>
	/// Runs on every reward dialog confirmation; only bonus data containing a treasure key chip
	/// plus a valid pending slot starts the flight.
	/// </summary>
	void OnConfirmEventHandler(GameObject sender) {
		RewardDialog dlg = sender.GetComponent<RewardDialog>();
		if (dlg.bonusValue == null) {
			return;
		}

		if (!dlg.ContainReward("treasurekey_chip")) {
			return;
		}

		int index = curInstanceIndex;
		if (treasureSlots.Length <= index || index < 0) {
			return;
		}

		treasureSlots[index].transform.localPosition = fromPos;
		treasureSlots[index].gameObject.SetActive(true);
		curTreasure = treasureSlots[index].gameObject;
		
		EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ep_ef_ui_021a",
		                                       curTreasure.transform.parent,
		                                       curTreasure.transform.localPosition);
		SoundPlay.Play("ef_btn_treasure", false, false);

		float distance = (toPos - fromPos).magnitude;
		
		// Half the distance divided by 185, capped at 1.5 s: a distance of 370 gives 1.0 s, while
		// 740 gives 2.0 s and is clamped to 1.5 s.
		float moveTime = distance * 0.5f / 185f;
		moveTime = moveTime > 1.5f ? 1.5f : moveTime;

		GameObject go = treasureSlots[index].gameObject;
		iTween.MoveTo(go, iTween.Hash(
			"position", toPos,
			"islocal", true,
			"easeType", iTween.EaseType.easeInOutQuint,
			"time", moveTime
			));
		// Fires after the tween's own duration, so the arrival effect appears as the piece lands;
		// curTreasure must still point at this slot then.
		Invoke("OnTreasureMoveFinishedEventHandler", moveTime);

		int indexNew = Logic.InstanceM.chapterCnList.IndexOf(instanceCnName);
		IRow row = GameConfig_treasure_instance.instance.FindItemByChapterName(Logic.InstanceM.chapterEnList[indexNew]);
		string name = string.Empty;
		if (row != null) {
			name = row.Query<string>("treasure_name");
		}
		label.text = string.Format(L.InstancePanel2Opt_3, 
		                           name, 
		                           GetTreatureCount(), treasureCount);
		UpdateDesc();
		if (GetTreatureCount() >= treasureCount) {
			GrayCtr.StopGray(bg);
			if (isActive) {
				EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1",
				                                       transform.parent,
				                                       transform.localPosition,
				                                       new Vector3(2f, 2f, 2f));
				
			} else {
				EffectHintTool.Get(gameObject).DetachEffect();
			}
		}
	}
	
	public void OnTreasureMoveFinishedEventHandler() {
		EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ep_ef_ui_021b",
		                                       curTreasure.transform.parent,
		                                       new Vector3(13f, -7f, -20f));
		Invoke("AfterTreasureMoveFinishedEventHandler", 2f);
	}

	public void AfterTreasureMoveFinishedEventHandler() {
		if (GetTreatureCount() >= treasureCount &&
		    !Logic.InstanceM.finishedTreatureChapterNames.Contains(InstancePanel2.instance.instanceName)) {
			GrayCtr.StopGray(bg);

			if (GetTreatureCount() >= treasureCount) {
				EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1",
				                                       transform.parent,
				                                       transform.localPosition,
				                                       new Vector3(2f, 2f, 2f));
				
			} else {
				EffectHintTool.Get(gameObject).DetachEffect();
			}
		}

	}

	public void OnTreasureMoveUpdatedEventHandler(Vector3 pos) {
		EffectHintTool.Get(gameObject).effectOb.transform.localPosition = pos;
	}

	/// <summary>
	/// Counts rounds of the panel's current data passing CheckStatus with this key and 2; nothing
	/// is cached, so it follows the latest round state.
	/// </summary>
	int GetTreatureCount() {
		int rounds = 0;
		for (int i = 0; i < InstancePanel2.instance.data.rounds.Count; ++i) {
			if (InstancePanel2.instance.data.rounds[i].CheckStatus(L.InstancePanel2Opt_4, 2)) {
				rounds ++;
			}
		}
		return rounds;
	}

	/// <summary>
	/// Sends two lines to the info panel: the configured description (empty without a config row)
	/// and the count line with the colour code as second argument.
	/// </summary>
	void UpdateDesc() {
		string desc;
		int index = Logic.InstanceM.chapterCnList.IndexOf(instanceCnName);
		IRow row = GameConfig_treasure_instance.instance.FindItemByChapterName(Logic.InstanceM.chapterEnList[index]);
		desc = string.Empty;
		if (row != null) {
			desc = row.Query<string>("desc");
		}
		List<string> list = new List<string>();
		list.Add(desc);
		list.Add(string.Format(L.InstancePanel2Opt_5, GetTreatureCount(), "[ffc75a]"));
		InstancePanel2.instance.info.UpdateText(list);
	}
}
