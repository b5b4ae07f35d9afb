/*
 * Drives the in-fight tournament screen. Awake sets the singleton and disables the object unless
 * the user holds TOURNAMENT status and the tournament is fighting. Start then builds the labels,
 * the fighter slots, the buttons and a ScrollInfoPanel with return, chat and pray buttons. Server
 * hooks refresh costs, labels and fighters on activity-time changes, append tournament and chat
 * messages to the panel's scroll text, and open the top list. Update recomputes the round
 * countdown each frame from TournamentM's step, round and next-round time against the server
 * clock.
 */
using UnityEngine;

using Logic;
using Logic.LPC;

public class TournamentFight : MonoBehaviour {

	/// <summary>
	/// Number of fighter entries. InitPlayers creates two slots per entry, so six TournamentPlayer
	/// objects in all.
	/// </summary>
	private const int PLAYER_NUM = 3;

	/// <summary>
	/// Pray limit. Once the user's pray count reaches it, SetPrayCost hides the pray button.
	/// </summary>
	private const int PRAY_COUNT = 5;

	private const int BURST_COUNT = 3;

	/// <summary>
	/// Total rounds; Update counts rounds down from it. With GetRound() at 3, an odd step displays
	/// 25 - 3 + 1 = 23.
	/// </summary>
	private const int TOTOL_ROUND = 25;

	public UILabel titleLabel;
	public UILabel roundLabel;
	public UILabel fightLabel1;
	public UILabel fightLabel2;
	public UILabel leftTimeLabel;

	public GameObject fightBtn;
	public GameObject reportBtn;

	public GameObject topPanel;

	public Texture prayBtn;
	public Texture returnBtn;
	public Texture charBtn;

	public Texture moneyIcon;
	public Texture gemIcon;

	public GameObject player1;
	public GameObject player2;

	private System.Collections.Generic.List<TournamentPlayer> players = new System.Collections.Generic.List<TournamentPlayer>() ;

	/// <summary>
	/// Pray count seen at the last UpdateLabels call. It is -1 until the first call, so opening the
	/// screen plays no effect.
	/// </summary>
	private int prayCount = -1;

	/// <summary>
	/// Effect instance under fightLabel1. It is created on the first pray change and its animation
	/// is replayed on later changes.
	/// </summary>
	private GameObject prayEffect;

	public static TournamentFight singleton;

	/// <summary>
	/// Set while an odd step still has time left. Update reads it to decide whether an even step's
	/// countdown should be shown.
	/// </summary>
	bool timeZero = false;
	
	void Awake()
	{

		// tournamentTop is reset so the report button queries the server again instead of reusing
		// a stored list.
		singleton = this;

		TournamentM.tournamentTop = null;
		
		// When the check fails the object is deactivated, and Unity does not run Start on an
		// inactive object, so nothing in Start is built.
		if(!Logic.ME.user.status.CheckStatus("TOURNAMENT") || !Logic.TournamentM.IsFighting())
		{
			gameObject.SetActive(false);
			return;
		}
		
	}

	private ScrollInfoPanel infoPanel;






	// Use this for initialization
	void Start () {

		// These run before infoPanel exists. SetPrayCost, which uses the panel, is called only
		// after the buttons are added.
		UpdateLabels();
		InitPlayers();
		InitButtons();


		GameObject prefab = ResourceLoader.RawObject("prefabs/Background");
		GameObjectLoader.InstantiateLayer(prefab, transform.FindChild("Panel"));


		GameObject prefabInfo = ResourceLoader.RawObject("prefabs/InfoPanel"); 
		GameObject infoP = GameObjectLoader.InstantiateLayer(prefabInfo, transform.FindChild("Panel"));
		
		infoPanel = infoP.GetComponent<ScrollInfoPanel>();

		// Buttons are added in the order return, chat, pray, so if the panel numbers them from
		// zero the pray button is the index 2 used by SetPrayCost.
		infoPanel.AddButton(returnBtn, (int index) => {

				Logic.Operation.CmdChangeTournamentFocusStatus.Go(0);
			});

		infoPanel.AddButton(charBtn, (int index) => {

			// Chat input is trimmed and dropped if empty. It is blocked with ChatUIM.canSay's
			// message shown locally, filtered by BanWordM, and sent with type 3, one of the two
			// types the msg_channel hook accepts.
			ChatDialog.ShowChatDialog(string.Empty, (string content) => {

				content = content.Trim();
				if(string.IsNullOrEmpty(content))
					return;

                string errorMsg = ChatUIM.canSay;
                if (!string.IsNullOrEmpty(errorMsg))
                {
					infoPanel.AddString(errorMsg);
                    return;
                }
					
				content = Logic.BanWordM.GenHarmoniousWord(content);

				ChatUIM.Send (content, 3);
			});
		});



		infoPanel.AddButton(prayBtn, (int index) => {

			// The cost depends on the current pray count, and money takes precedence over gem. The
			// dialog shows remaining prays as 5 minus that count, so after two prays it reads 3.
			Logic.LPC.LPCValue value_cost = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_TOURNAMENT_PRAY_COST", Logic.TournamentM.GetUserPrayCount());

			string costType = string.Empty;
			int cost = 0;
			if(value_cost.AsMapping.ContainsKey("money"))
			{
				costType = L.TournamentFight_1;
				cost = value_cost.AsMapping["money"].AsInt;
			}
			else if(value_cost.AsMapping.ContainsKey("gem")) {
				costType = L.TournamentFight_2;
				cost = value_cost.AsMapping["gem"].AsInt;
			}
			if (!App.dynamicFont) {
				MenuFactory.ShowBoolDialog (string.Format (L.TournamentFight_3.Replace (':', '：'), "[b6ff83]", 5 - Logic.TournamentM.GetUserPrayCount ()), string.Format (L.TournamentFight_4, cost, costType), delegate(GameObject dialog) {
					Logic.Operation.CmdBuySpesialTournamentStatus.Go (0, 0);
				});
			} else {
				MenuFactory.ShowBoolDialog (string.Format (L.TournamentFight_3, "[b6ff83]", 5 - Logic.TournamentM.GetUserPrayCount ()), string.Format (L.TournamentFight_4, cost, costType), delegate(GameObject dialog) {
					Logic.Operation.CmdBuySpesialTournamentStatus.Go (0, 0);
				});
			}
		});
		
		SetPrayCost();

		infoPanel.AddAttribInfo("money", moneyIcon);
		infoPanel.AddAttribInfo("gem", gemIcon);

		// All four hooks use this object's instance ID as key, so OnDestroy removes only these
		// registrations.
		Logic.MsgM.RegisterDoneHook("msg_notify_activity_time", gameObject.GetInstanceID().ToString(), ( cmd, para) =>{
			if(para.AsMapping["task_name"].AsString == "tournament")
			{
				SetPrayCost();
				UpdateLabels();
				UpdatePlayers();
			}
		});


		Logic.MsgM.RegisterDoneHook("msg_notify_tournament_msg", gameObject.GetInstanceID().ToString(), ( cmd, para) =>{

			string msg = "[d9d9d9]"+ L.TournamentFight_18 +para.AsMapping["msg"].AsString;

			infoPanel.AddString(msg);

		});

		Logic.MsgM.RegisterDoneHook("msg_channel", gameObject.GetInstanceID().ToString(), ( cmd, para) =>{
			
			// Only types 3 and 7 with a non-empty message are kept. Each one is stored in
			// TournamentM and appended as converted chat text.
			if((para.AsMapping["type"].AsInt != 3 && para.AsMapping["type"].AsInt != 7) || string.IsNullOrEmpty(para.AsMapping["message"].AsString))
				return;

			TournamentM.AddCharMsg(para);
			
			infoPanel.AddString(ChatUIM.ConvertMessage(para));
			
		});

		Logic.MsgM.RegisterDoneHook("msg_notify_tournament_top", gameObject.GetInstanceID().ToString(), ( cmd, para) =>{

			topPanel.SetActive(true);
			topPanel.GetComponent<TournamentTop>().SetData(para);

		});

		// The stored message log is loaded into the panel on open and scrolled to its end.
		infoPanel.scrollText.maxWidth = 600;



		infoPanel.UpdateText(Logic.TournamentM.tournamentMsg);

		infoPanel.scrollText.ShowLastText();

	}

	void OnDestroy ()
	{
		Logic.MsgM.RemoveDoneHook("msg_notify_activity_time", gameObject.GetInstanceID().ToString());
		Logic.MsgM.RemoveDoneHook("msg_notify_tournament_msg", gameObject.GetInstanceID().ToString());
		Logic.MsgM.RemoveDoneHook("msg_notify_tournament_top", gameObject.GetInstanceID().ToString());
		Logic.MsgM.RemoveDoneHook("msg_channel", gameObject.GetInstanceID().ToString());
	}

	// Update is called once per frame
	void Update () {
	
		// Step 0 or below shows TournamentFight_5 with no countdown.
		if(Logic.TournamentM.GetStep() <= 0)
		{
			roundLabel.text = string.Format(L.TournamentFight_5);
		}
		else if(Logic.TournamentM.GetStep() % 2 == 1 && Logic.TournamentM.GetNextRoundTime() - Communicate.ServerTime > 0)
		{
			// An odd step with time left shows a countdown to the next round for round 25 -
			// GetRound() + 1 and sets timeZero.
			timeZero = true;
			System.TimeSpan remainTime = new System.TimeSpan (0, 0, Logic.TournamentM.GetNextRoundTime() - Communicate.ServerTime);
			if (!App.dynamicFont) {
				roundLabel.text = string.Format (L.TournamentFight_6.Replace (':', '：'), TOTOL_ROUND - Logic.TournamentM.GetRound() + 1, remainTime.Minutes.ToString ("D2"), remainTime.Seconds.ToString ("D2"));
			} else {
				roundLabel.text = string.Format (L.TournamentFight_6, TOTOL_ROUND - Logic.TournamentM.GetRound() + 1, remainTime.Minutes.ToString ("D2"), remainTime.Seconds.ToString ("D2"));
			}
		}
		else
		{
			// An even step with time left clears timeZero. After that step's time passes, timeZero
			// stays false, so the countdown goes on from the negative remainder.
			if (Logic.TournamentM.GetStep () % 2 == 0 && Logic.TournamentM.GetNextRoundTime () - Communicate.ServerTime > 0) {
				timeZero = false;
			}

			System.TimeSpan remainTime = new System.TimeSpan (0, 0, Logic.TournamentM.GetNextRoundTime() - Communicate.ServerTime);
			if (Logic.TournamentM.GetStep () % 2 == 0 && !timeZero) {
				// Adds 250000000 ticks, which is 25 seconds. With 5 seconds left the label shows
				// 00:30, and 5 seconds past the round time it shows 00:20. The round number here
				// is 25 - GetRound(), without the +1.
				remainTime = new System.TimeSpan (remainTime.Ticks + 0250000000);
				if (!App.dynamicFont) {
					roundLabel.text = string.Format (L.TournamentFight_6.Replace (':', '：'), TOTOL_ROUND - Logic.TournamentM.GetRound (), remainTime.Minutes.ToString ("D2"), remainTime.Seconds.ToString ("D2"));
				} else {
					roundLabel.text = string.Format (L.TournamentFight_6, TOTOL_ROUND - Logic.TournamentM.GetRound (), remainTime.Minutes.ToString ("D2"), remainTime.Seconds.ToString ("D2"));
				}
			} else {
				// Any other case, such as an odd step whose time has run out, shows only the round
				// number with TournamentFight_7.
				if (!App.dynamicFont) {
					roundLabel.text = string.Format (L.TournamentFight_7.Replace (':', '：'), TOTOL_ROUND - Logic.TournamentM.GetRound () + 1);
				} else {
					roundLabel.text = string.Format (L.TournamentFight_7, TOTOL_ROUND - Logic.TournamentM.GetRound () + 1);
				}
			}
		}
	}

	/// <summary>
	/// Plays or creates the pray effect only when the pray count differs from the last call, then
	/// records the count. The labels show 20 per pray, so two prays give 40, then 30 while bursting
	/// or else 0, and bursts left as 3 minus those used.
	/// </summary>
	void UpdateLabels()
	{
		if(prayCount != -1 && prayCount != TournamentM.GetUserPrayCount())
		{
			ResourceCtr.DownLoad ("EffectPrefabs/ep_ef_ui_013_qid", (Object ob) => {

				// The download completes in a callback, which stops if this component has been
				// destroyed meanwhile.
				if(this == null)
					return;

				if (prayEffect != null) {
					prayEffect.GetComponent<Animation> ().Play ();
				} else {
					prayEffect = GameObjectLoader.InstantiateLayer (ob as GameObject, fightLabel1.transform);
				}
			}, ResourceCtr.PRIORITY.HIGHT, 300);
		}

		prayCount = TournamentM.GetUserPrayCount();

		fightLabel1.text = string.Format(L.TournamentFight_9,  20 * TournamentM.GetUserPrayCount());
		fightLabel2.text = string.Format("[ffc75a]" + L.TournamentFight_10, TournamentM.IsBurst()?30:0);
		leftTimeLabel.text = string.Format("[8e8e8e]" + L.TournamentFight_11, 3 - TournamentM.GetUserBurstCount());
		titleLabel.text = string.Format("{0} {1}", L.Tournament_13, Logic.TournamentM.GetTournamentType());
	}

	/// <summary>
	/// Grays the fight button while bursting. It then hides pray button 2 at the pray limit, or
	/// else shows the next pray cost, money before gem, and clears the cost when the formula gives
	/// neither.
	/// </summary>
	void SetPrayCost()
	{

		if(TournamentM.IsBurst())
		{
			GrayCtr.StartGray(fightBtn);
		}
		else{
			GrayCtr.StopGray(fightBtn);
		}


		if(TournamentM.GetUserPrayCount() >= PRAY_COUNT)
		{
			infoPanel.ShowButton(2, false);
		}
		else{
			Logic.LPC.LPCValue value_cost = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_TOURNAMENT_PRAY_COST", TournamentM.GetUserPrayCount());

			if(value_cost.AsMapping.ContainsKey("money"))
			{
				infoPanel.SetButtonCost(2, value_cost.AsMapping["money"].AsInt, moneyIcon);
			}
			else if(value_cost.AsMapping.ContainsKey("gem")) {
				infoPanel.SetButtonCost(2, value_cost.AsMapping["gem"].AsInt, gemIcon);
			}
			else{
				infoPanel.ClearButtonCost(2);
			}
		}

	}

	void InitButtons()
	{

		fightBtn.GetComponent<CButton>().ClickHandler += (GameObject sender) => {

			// A click during a burst is ignored. Otherwise, confirming sends
			// CmdBuySpesialTournamentStatus with 1, 0, where the pray button sends 0, 0.
			if(TournamentM.IsBurst())
				return;
			
			if (!App.dynamicFont) {
				MenuFactory.ShowBoolDialog (string.Format (L.TournamentFight_13.Replace (':', '：'), "[b6ff83]", 3 - Logic.TournamentM.GetUserBurstCount ()), L.TournamentFight_14, delegate(GameObject dialog) {
					Logic.Operation.CmdBuySpesialTournamentStatus.Go (1, 0);
				});
			} else {
				MenuFactory.ShowBoolDialog (string.Format (L.TournamentFight_13, "[b6ff83]", 3 - Logic.TournamentM.GetUserBurstCount ()), L.TournamentFight_14, delegate(GameObject dialog) {
					Logic.Operation.CmdBuySpesialTournamentStatus.Go (1, 0);
				});
			}
		};

		reportBtn.GetComponent<CButton>().ClickHandler += (GameObject sender) =>{

			// Without a stored top list, a query is sent. Its reply reaches the
			// msg_notify_tournament_top hook, which opens the panel.
			if(TournamentM.tournamentTop == null)
			{
				Logic.Operation.CmdQueryTournamentTop.Go();
			}
			else{
				topPanel.SetActive(true);
				topPanel.GetComponent<TournamentTop>().SetData(TournamentM.tournamentTop);
			}
		};

	}


	/// <summary>
	/// Clones player1 and player2 once per fighter entry and fills them from elements 0 and 1 of
	/// that entry; missing entries or elements give SetData(null). Slots are added alternately, so
	/// players[2i] and players[2i+1] belong to entry i, the layout UpdatePlayers relies on.
	/// </summary>
	void InitPlayers()
	{
		LPCValue value = TournamentM.GetTournamentFighters();

		// With no fighter data no slots are made, and a later UpdatePlayers call will try again.
		if(value == null)
		{
			return;
		}

		for(int i = 0; i < PLAYER_NUM; ++i)
		{
			LPCValue para = null;
			if(value.AsArray.Count > i)
			{
				para = value.AsArray[i];
			}

			GameObject playerObj = GameObjectLoader.InstantiateLayer(player1, player1.transform.parent);
			playerObj.SetActive(true);
			TournamentPlayer player = playerObj.AddComponent<TournamentPlayer>();
			if(para != null && para.IsArray && para.AsArray.Count > 0)
			{
				player.SetData(para.AsArray[0]);
			}
			else
			{
				player.SetData(null);
			}
			players.Add(player);
			
			playerObj = GameObjectLoader.InstantiateLayer(player2, player2.transform.parent);
			playerObj.SetActive(true);
			player = playerObj.AddComponent<TournamentPlayer>();
			if(para != null && para.IsArray && para.AsArray.Count > 1)
			{
				player.SetData(para.AsArray[1]);
			}
			else
			{
				player.SetData(null);
			}
			players.Add(player);
		}
		
		player1.transform.parent.GetComponent<UIGrid>().Reposition();
		player2.transform.parent.GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// This reuses the 2 * PLAYER_NUM objects that InitPlayers created. If the list is still empty,
	/// it calls InitPlayers to create them.
	/// </summary>
	public void UpdatePlayers()
	{
		LPCValue value = TournamentM.GetTournamentFighters();
		
		if(value == null)
		{
			return;
		}

		if(players.Count == 0)
		{
			InitPlayers();
			return;
		}
		
		// Works over the interleaved list, so entry 1 fills players[2] and players[3]. An entry
		// beyond the array's length clears both of its slots.
		for(int i = 0; i < PLAYER_NUM; ++i)
		{
			LPCValue para = null;
			if(value.AsArray.Count > i)
			{
				para = value.AsArray[i];
			}
			
			TournamentPlayer player = players[i * 2];
			if(para != null && para.IsArray && para.AsArray.Count > 0)
			{
				player.SetData(para.AsArray[0]);
			}
			else
			{
				player.SetData(null);
			}
			player = players[i * 2 + 1];
			if(para != null && para.IsArray && para.AsArray.Count > 1)
			{
				player.SetData(para.AsArray[1]);
			}
			else
			{
				player.SetData(null);
			}
		}
	}
}
