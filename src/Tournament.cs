/*
 * Builds the tournament lobby screen. Awake instantiates a background and a ScrollInfoPanel. It
 * wires the panel's return, jigsaw and reward buttons and the join, auto sign-up and pray buttons,
 * then fills the view through InitLabel, InitBtn and InitReward. The same three refresh calls run
 * again whenever the server reports an activity-time change for the tournament task, and each of
 * them reads current state from Logic.TournamentM. Reward entries become ActivityItem children of
 * the grid, and picking one shows its description in the info panel. OpenTournament is the static
 * entry that opens this screen full-screen.
 */
using UnityEngine;

public class Tournament : MonoBehaviour {

	public UILabel title;
	public UILabel label1;
	public UILabel label2;
	public GameObject joinBtn;
	public GameObject preBtn;
	public GameObject prayBtn;

	public UIGrid grid;
	public GameObject itemPrefab;

	public Texture returnBtn;
	public Texture rewardBtn;
	public Texture jigsawBtn;

	public Texture gemIcon;
	public Texture darkCrestIcon;

	private ScrollInfoPanel infoPanel;

	/// <summary>
	/// The reward entry that is currently highlighted. ItemSelected clears its highlight before
	/// replacing it, and it is null when no entry is shown.
	/// </summary>
	private ActivityItem selectedItem = null;

	/// <summary>
	/// ActivityItem instances built by InitReward, in grid order. InitReward hides and releases the
	/// old ones and clears the list before building new ones.
	/// </summary>
	public System.Collections.Generic.List<ActivityItem> items = new System.Collections.Generic.List<ActivityItem>();

	void Awake ()
	{

		GameObject prefab = ResourceLoader.RawObject("prefabs/Background");
		GameObjectLoader.InstantiateLayer(prefab, transform.FindChild("Panel"));


		GameObject prefabInfo = ResourceLoader.RawObject("prefabs/InfoPanel"); 
		GameObject infoP = GameObjectLoader.InstantiateLayer(prefabInfo, transform.FindChild("Panel"));

		infoPanel = infoP.GetComponent<ScrollInfoPanel>();
		infoPanel.AddAttribInfo("heraldry", darkCrestIcon);
		infoPanel.AddAttribInfo("gem", gemIcon);
		// While the user holds TOURNAMENT status, returning sends a server command with 0 instead
		// of closing the full-screen UI directly.
		infoPanel.AddButton(returnBtn, (int index) => {

			if(Logic.ME.user.status.CheckStatus("TOURNAMENT"))
			{
				Logic.Operation.CmdChangeTournamentFocusStatus.Go(0);
			}
			else{
				FullScreenUICtr.Close();
			}

		});
		infoPanel.AddButton(jigsawBtn, (int index) => {

			JigsawActivityDialog.Show(JigsawActivityType.Tournament);
		});
		infoPanel.AddButton(rewardBtn, (int index) => {
			
			Logic.Operation.CmdFetchTournamentBonus.Go();
			
		});

		joinBtn.GetComponent<CButton>().ClickHandler += new CButton.Click(JoinBtnClicked);

		// Auto sign-up ignores clicks while grayed. Otherwise it asks for confirmation with the
		// COST.AUTO_SIGH_UP gem price, then checks the local gem count before sending
		// CmdApplyTournament with 1.
		preBtn.GetComponent<CButton>().ClickHandler += (GameObject sender) => {
			if (!GrayCtr.IsGray(preBtn))
			{
				int cost = COST.AUTO_SIGH_UP;
				MenuFactory.ShowBoolDialog (string.Format (L.Tournament_15, cost), string.Empty, delegate (GameObject dialog) {
					if(cost <= Logic.ME.user.QueryAttrib ("gem"))
					{
						Logic.Operation.CmdApplyTournament.Go(1);
					}
					else{
						App.alart.Show(L.Tournament_14);
					}
				});
			}
		};

		prayBtn.GetComponent<CButton>().ClickHandler += (GameObject sender) => {
			if (!GrayCtr.IsGray(prayBtn))
			{
				// The pray price comes from a script formula called with 5, and only its gem entry
				// is read. The gem check runs after the dialog is confirmed, and Tournament_14 is
				// shown when gems are short.
				Logic.LPC.LPCValue value_cost = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_TOURNAMENT_PRAY_COST", 5);
				int cost = value_cost.AsMapping["gem"].AsInt;
				MenuFactory.ShowBoolDialog (string.Format (L.Tournament_16, cost), string.Empty, delegate (GameObject dialog) {
					if (cost <= Logic.ME.user.QueryAttrib ("gem")) {
						Logic.Operation.CmdBuySpesialTournamentStatus.Go (0, 1);
					} else {
						App.alart.Show (L.Tournament_14);
					}
				});
			}
		};


		InitLabel ();
		InitBtn ();
		InitReward();

		// The hook is keyed by this object's instance ID so OnDestroy can remove this
		// registration. Messages for other task names are ignored.
		Logic.MsgM.RegisterDoneHook("msg_notify_activity_time", gameObject.GetInstanceID().ToString(), ( cmd, para) =>{
			if(para.AsMapping["task_name"].AsString == "tournament")
			{
				InitReward();
				InitLabel();
				InitBtn();
			}
		});

	}

	void OnDestroy ()
	{
		Logic.MsgM.RemoveDoneHook("msg_notify_activity_time", gameObject.GetInstanceID().ToString());
	}


	/// <summary>
	/// Picks the two status lines from the finished flag, the applied flags and the step. A
	/// finished tournament shows Tournament_1 and 2. An applied user sees 4 and 6 up to step 0,
	/// then 7 and 8. An unapplied user sees 3 for a negative step, 5 and 6 at step 0, and 7 and 12
	/// after that.
	/// </summary>
	void InitLabel()
	{
		if(Logic.TournamentM.IsFinished())
		{
			label1.text = L.Tournament_1;
			label2.text = "[df624d]"+ L.Tournament_2;
		}
		else{

			int step = Logic.TournamentM.GetStep();

			if(Logic.TournamentM.IsAplly() || Logic.TournamentM.IsAutoAplly())
			{
				if(step <= 0)
				{
					label1.text = L.Tournament_4;
					// Without a dynamic font, ASCII colons are swapped for full-width ones before
					// display.
					if (!App.dynamicFont) {
						label2.text = "[df624d]" + L.Tournament_6.Replace (':', '：');
					} else {
						label2.text = "[df624d]"+ L.Tournament_6;
					}
				}
				else{
					label1.text = L.Tournament_7;
					label2.text = "[df624d]"+ L.Tournament_8;
				}
			}
			else{
				if(step < 0)
				{
					if (!App.dynamicFont) {
						label1.text = L.Tournament_3.Replace (':', '：');
					} else {
						label1.text = L.Tournament_3;
					}
					label2.text = string.Empty;
				}
				else if(step == 0)
				{
					label1.text = L.Tournament_5;
					if (!App.dynamicFont) {
						label2.text = "[df624d]" + L.Tournament_6.Replace (':', '：');
					} else {
						label2.text = "[df624d]"+ L.Tournament_6;
					}
				}
				else{
					label1.text = L.Tournament_7;
					label2.text = "[df624d]"+ L.Tournament_12;
				}
			}
		}

		title.text = string.Format("{0} {1}", L.Tournament_13, Logic.TournamentM.GetTournamentType());
	}

	/// <summary>
	/// When finished, hides the join, pray and pre buttons and shows panel button 2 with an
	/// attached effect only while a reward can be collected. Otherwise it shows the three buttons,
	/// hides button 2 and sets the join label and gray state. Pray and pre graying depend only on
	/// CanAutoPray and CanAutoPre, in either state.
	/// </summary>
	void InitBtn()
	{
		if(Logic.TournamentM.IsFinished())
		{
			joinBtn.SetActive(false);
			prayBtn.SetActive(false);
			preBtn.SetActive(false);
			if(Logic.TournamentM.CanGetReward() && infoPanel.isExsitButton(2))
			{
				infoPanel.GetButton(2).SetActive(true);

				EffectHintTool.Get(infoPanel.GetButton(2)).AttachEffect("EffectPrefabs/ef_ui_008_1", infoPanel.GetButton(2).transform, new Vector3(-162.5f,49.5f, 0));
			}
			else{
				infoPanel.GetButton(2).SetActive(false);
			}
		}
		else{
			joinBtn.SetActive(true);
			prayBtn.SetActive(true);
			preBtn.SetActive(true);
			infoPanel.GetButton(2).SetActive(false);

			// Join is live for an unapplied user at step 0 or later or inside the time window,
			// labelled Tournament_9. It is also live for an applied user once the step is
			// positive, labelled Tournament_10. Every other case is grayed with Tournament_11.
			if((Logic.TournamentM.GetStep() >= 0 || Logic.TournamentM.GetIsInTime()) && !Logic.TournamentM.IsAplly())
			{
				GrayCtr.StopGray(joinBtn);
				joinBtn.GetComponentInChildren<UILabel>().text = L.Tournament_9;
			}
			else if(Logic.TournamentM.GetStep() > 0 && Logic.TournamentM.IsAplly())
			{
				GrayCtr.StopGray(joinBtn);
				joinBtn.GetComponentInChildren<UILabel>().text = L.Tournament_10;
			}
			else{
				GrayCtr.StartGray(joinBtn);
				joinBtn.GetComponentInChildren<UILabel>().text = L.Tournament_11;
			}
		}

		if(Logic.TournamentM.CanAutoPray())
		{
			GrayCtr.StopGray(prayBtn);
		}
		else{
			GrayCtr.StartGray(prayBtn);
		}

		if(Logic.TournamentM.CanAutoPre())
		{
			GrayCtr.StopGray(preBtn);
		}
		else{
			GrayCtr.StartGray(preBtn);
		}
	}

	void JoinBtnClicked (GameObject sender)
	{

		// This mirrors the InitBtn conditions. A click in any
		// other state does nothing.
		if((Logic.TournamentM.GetStep() >= 0 || Logic.TournamentM.GetIsInTime()) && !Logic.TournamentM.IsAplly())
		{
			// The stored tournament message log is cleared before applying, so TournamentFight,
			// which loads that log when it opens, starts from an empty log.
			Logic.TournamentM.tournamentMsg.Clear();
			Logic.Operation.CmdApplyTournament.Go(0);
		}
		else if(Logic.TournamentM.GetStep() > 0 && Logic.TournamentM.IsAplly())
		{
			// Already applied and past step 0: sends focus status 1, where the return buttons send
			// 0.
			Logic.Operation.CmdChangeTournamentFocusStatus.Go(1);
		}

	}

	/// <summary>
	/// Rebuilds the grid. A finished tournament lists CALC_TOURNAMENT_REWARD and a running one
	/// lists CALC_TOURNAMENT_DESC. Each array element becomes one ActivityItem subscribed to
	/// ItemSelected, and the first is then selected, so with three entries item 0 is highlighted
	/// and its desc shown.
	/// </summary>
	void InitReward()
	{
		foreach(ActivityItem item in items)
		{
			if(item != null)
			{
				item.gameObject.SetActive(false);
				DestroyObject(item);
			}
		}
		items.Clear();

		Logic.LPC.LPCValue rewards;
		if(Logic.TournamentM.IsFinished())
		{
			rewards = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_TOURNAMENT_REWARD");
		}
		else{
			rewards = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_TOURNAMENT_DESC");
		}

		// A null or non-array result leaves the grid empty and returns before any selection is
		// made.
		if(rewards == null || !rewards.IsArray)
			return;

		for(int i = 0; i < rewards.AsArray.Count; i++)
		{
			Logic.LPC.LPCValue value = rewards.AsArray[i];
			GameObject itemObj = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
			itemObj.SetActive(true);
			ActivityItem newItem = itemObj.GetComponent<ActivityItem>();
			newItem.SetItem(value);
			newItem.itemSelected += ItemSelected;
			items.Add(newItem);
		}
		// Reposition lays out the new children. Selecting null when the array was empty clears the
		// info text.
		grid.Reposition();
		ItemSelected (items.Count > 0 ? items [0] : null);
	}

	/// <summary>
	/// Moves the highlight. The old item is unselected first, then the new one is selected and its
	/// desc string is shown.
	/// </summary>
	void ItemSelected(ActivityItem item)
	{
		if (selectedItem != null) {
			selectedItem.SetSelected (false);
		}
		selectedItem = item;
		if (item != null) {
			selectedItem.SetSelected (true);
			ShowDesc(item.data);
		}else{
			infoPanel.UpdateText(string.Empty);
		}
	}

	protected void ShowDesc(Logic.LPC.LPCValue data)
	{
		infoPanel.UpdateText(data.AsMapping["desc"].AsString);
	}

	/// <summary>
	/// Opens the prefab through FullScreenUICtr. The callback does nothing if a TournamentUI child
	/// already exists under the root object found by name, so repeated calls do not stack copies.
	/// Otherwise it instantiates the prefab under FullScreenHardPoint.
	/// </summary>
	public static void OpenTournament ()
	{
		FullScreenUICtr.Open ("prefabs/Tournament/TournamentUI", delegate(GameObject prefab) {



			GameObject pixel = GameObject.Find ("新界面");
			if (U3DUtil.FindChild (pixel, "TournamentUI") != null) {
				return;
			}

			pixel = FullScreenHardPoint .instance.gameObject;

			GameObjectLoader.InstantiateLayer (prefab, pixel.transform);
		});

	}
}
