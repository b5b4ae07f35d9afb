/*
 * Runs a sign-in reward screen with two modes: a one-time new-server track and a monthly track.
 * Each mode covers days 1 to 30, shown ten at a time. The current mode, day count and page live in
 * shared fields, and each Set* helper reads them to redraw one part of the screen. Awake builds
 * the info panel and background. Start registers database triggers and click handlers, then calls
 * ShowFrame. OnDestroy removes the same triggers and handlers. A separate strip shows the
 * online-reward countdown from OnlineRewardManager.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class RegisterRewardUI : MonoBehaviour
{
	public static int STATE_NEWSERVER = 0;
	public static int STATE_MONTH = 1;
	public List<RegisterRewardItem> itemList;
	public List<UISprite> inlineList;
	public List<UISprite> outline1List;
	public List<UISprite> outline2List;
	public UISprite background;
	public Texture moneyIcon;
	public Texture gemIcon;
	public Texture returnIcon;
	public GameObject nextReward;
	public UITexture nextRewardIcon;
	public UILabel nextRewardLabel1;
	public UILabel nextRewardLabel2;
	public GameObject onlineReward;
	public CButton onlineRewardBtn;
	public UILabel onlineRewardLabel;
	public CButton prevPageBtn;
	public CButton nextPageBtn;
	public GameObject newServer;
	public CButton newServerBtn;
	public GameObject month;
	public CButton monthBtn;
	public UILabel newServerTitle;
	public UILabel monthTitle;
	public UILabel onlineRewardTitle;

	/// <summary>
	/// Created inside the Awake callback; OnItemClick writes item descriptions into it.
	/// </summary>
	private ScrollInfoPanel infoPanel;
	private LPCValue bonusInfo;
	private Vector3 originalScale;
	/// <summary>
	/// Either STATE_NEWSERVER or STATE_MONTH. It decides which attribute fills signTime, which
	/// sprites SetBackground uses and which command a claim sends.
	/// </summary>
	private int state;
	private int signTime;
	/// <summary>
	/// First day index on the current page. It is always 1, 11 or 21, because SetBeginIndex and the
	/// page buttons only ever move it in steps of 10 between those ends.
	/// </summary>
	private int beginIndex = 1;
	private bool canSignIn;

	void Awake()
	{
		// Adds money and gem readouts and a return button to the info panel, then places the
		// background under the same "Panel" child.
		Scheduler.Call(delegate () {
			// 注册infoPanel
			var rawFile = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			var layerObj = GameObjectLoader.InstantiateLayer(rawFile, transform.FindChild("Panel"));
			infoPanel = layerObj.GetComponent<ScrollInfoPanel>();
			infoPanel.AddAttribInfo("money", moneyIcon);
			infoPanel.AddAttribInfo("gem", gemIcon);
			infoPanel.AddButton(returnIcon, OnReturnClick);

			// 注册背景图片
			var resBg = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
			var layerBg = GameObjectLoader.InstantiateLayer(resBg, transform.FindChild("Panel"));
		});
	}

	// Use this for initialization
	void Start ()
	{
		// Trigger keys are prefixed with this object's instance ID so each open copy of the screen
		// has its own entries; OnDestroy removes exactly these keys.
		Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "can_sign_in", new string[]{"can_sign_in"}, new Task(delegate(object para, object[] list) {
			CanSignInChange();
		}));
		Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "sign_in", new string[]{"sign_in"}, new Task(delegate(object para, object[] list) {
			SignInChange();
		}));
		Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "m_sign_in", new string[]{"m_sign_in"}, new Task(delegate(object para, object[] list) {
			MonthSignInChange();
		}));

		prevPageBtn.ClickHandler += OnPrevPageClick;
		nextPageBtn.ClickHandler += OnNextPageClick;
		newServerBtn.ClickHandler += OnNewServerClick;
		monthBtn.ClickHandler += OnMounthClick;
		onlineRewardBtn.ClickHandler += OnOnlineRewardClick;
		OnlineRewardManager.stateChange += OnlineRewardStateChange;
		OnlineRewardManager.timeChange += OnlineRewardTimeChange;
		// Assumes itemList holds at least 10 entries, one per slot on a page.
		for (var i = 0; i < 10; i++)
			itemList[i].GetComponent<CButton>().ClickHandler += OnItemClick;

		ShowFrame();
	}

	void OnDestroy()
	{
		Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "can_sign_in");
		Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "sign_in");
		Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "m_sign_in");
		OnlineRewardManager.stateChange -= OnlineRewardStateChange;
		OnlineRewardManager.timeChange -= OnlineRewardTimeChange;

		// Removes the hint effects that SetCanSignIn attached to the mode buttons.
		EffectHintTool.Get(newServer).DetachEffect();
		EffectHintTool.Get(month).DetachEffect();
	}

	void ShowFrame()
	{
		newServerTitle.text = L.Register_12;
		monthTitle.text = L.Register_13;
		onlineRewardTitle.text = L.Register_14;

		// Bit 1 of can_sign_in clear means the new-server reward can still be claimed, so that
		// mode opens first. Otherwise the monthly mode opens, and at 30 new-server days its button
		// is hidden and the month button is centred.
		if ((Logic.ME.user.QueryAttrib("can_sign_in") & 1) == 0)
			ShowNewServerFrame();
		else
		{
			if (Logic.ME.user.QueryAttrib("sign_in") == 30)
			{
				newServer.SetActive(false);
				month.transform.localPosition = new Vector3(0f, 0f, 0f);
			}
			ShowMonthFrame();
		}
		// Syncs the online-reward strip right away instead of waiting for the manager's next
		// event.
		OnlineRewardStateChange();
		OnlineRewardTimeChange();
	}

	void ShowNewServerFrame()
	{
		state = STATE_NEWSERVER;
		signTime = Logic.ME.user.QueryAttrib("sign_in");
		// The bonus info read here is not used anywhere else in this file.
		bonusInfo = Logic.ME.user.Query<LPCValue>("sign_in_bonus");

		// Only the new-server mode shows the next-big-reward preview; ShowMonthFrame hides it.
		nextReward.SetActive(true);
		SetNextReward();
		// SetBeginIndex must run before SetPageBtn and SetRewardItem, which both read beginIndex,
		// and SetCanSignIn before SetRewardItem, which reads canSignIn.
		SetBeginIndex();
		SetCanSignIn();
		SetPageBtn();
		SetBackground();
		SetRewardItem();
	}

	void ShowMonthFrame()
	{
		state = STATE_MONTH;
		signTime = Logic.ME.user.QueryAttrib("m_sign_in");
		bonusInfo = Logic.ME.user.Query<LPCValue>("m_sign_in_bonus");

		nextReward.SetActive(false);
		SetBeginIndex();
		SetCanSignIn();
		SetPageBtn();
		SetBackground();
		SetRewardItem();
	}

	/// <summary>
	/// Fills the ten slots for days beginIndex to beginIndex+9, using the formula's first array
	/// entry for each day. Example: signTime 12 and beginIndex 11 give checked days 11–12, a
	/// pulsing day 13 if canSignIn, and grey days 14–20.
	/// </summary>
	void SetRewardItem()
	{
		for (var i = 0; i < 10; i++)
		{
			var item = itemList[i];
			var index = beginIndex + i;
			item.Reset();
			item.SetItem(ScriptM.Formula<LPCValue>("CALC_REGISTER_REWARD_INFO", new object[]{state, index}).AsArray[0], index);
			if (index <= signTime)
				item.ShowCheck();
			else if (index == signTime + 1 && canSignIn)
				item.StartBackgroundScale();
			else
				item.ShowGray();
		}
	}

	void SetBackground()
	{
		if (state == STATE_NEWSERVER)
		{
			foreach (var sp in inlineList)
				sp.spriteName = "内框2";
			foreach (var sp in outline1List)
				sp.spriteName = "外框线2";
			foreach (var sp in outline2List)
				sp.spriteName = "外框线竖2";
			background.spriteName = "透明界面底2";
		}
		else
		{
			foreach (var sp in inlineList)
				sp.spriteName = "内框1";
			foreach (var sp in outline1List)
				sp.spriteName = "外框线1";
			foreach (var sp in outline2List)
				sp.spriteName = "外框线竖1";
			background.spriteName = "透明界面底";
		}
	}

	/// <summary>
	/// Opens the page that holds the next unclaimed day. For example, signTime 10 means day 11 is
	/// next, so the page starts at 11.
	/// </summary>
	void SetBeginIndex()
	{
		if (signTime < 10)
			beginIndex = 1;
		else if (signTime < 20)
			beginIndex = 11;
		else
			beginIndex = 21;
	}

	void SetCanSignIn()
	{
		// Detaches both effects first so that repeated calls never stack a second effect on a
		// button.
		EffectHintTool.Get(newServer).DetachEffect();
		EffectHintTool.Get(month).DetachEffect();
		// Bit 1 of can_sign_in governs the new-server mode and bit 2 the monthly mode; a clear bit
		// means a claim is open. The hint effects follow both bits whichever mode is showing.
		canSignIn = (state == STATE_NEWSERVER ? (Logic.ME.user.QueryAttrib("can_sign_in") & 1) == 0 : (Logic.ME.user.QueryAttrib("can_sign_in") & 2) == 0);
		if ((Logic.ME.user.QueryAttrib("can_sign_in") & 2) == 0)
			EffectHintTool.Get(month).AttachEffect("EffectPrefabs/ep_ef_ui_008_1", month.transform, new Vector3(0f, 0f, -10f), new Vector3(1f, 1f, 1f));
		if ((Logic.ME.user.QueryAttrib("can_sign_in") & 1) == 0)
			EffectHintTool.Get(newServer).AttachEffect("EffectPrefabs/ep_ef_ui_008_1", newServer.transform, new Vector3(0f, 0f, -10f), new Vector3(1f, 1f, 1f));
	}

	/// <summary>
	/// Greys the arrow that cannot move any further: the previous arrow on the first page and the
	/// next arrow on the last.
	/// </summary>
	void SetPageBtn()
	{
		if (beginIndex == 1)
		{
			prevPageBtn.gameObject.GetComponent<UISprite>().spriteName = "箭头（置灰）";
			nextPageBtn.gameObject.GetComponent<UISprite>().spriteName = "箭头";
		}
		else if (beginIndex == 21)
		{
			prevPageBtn.gameObject.GetComponent<UISprite>().spriteName = "箭头";
			nextPageBtn.gameObject.GetComponent<UISprite>().spriteName = "箭头（置灰）";
		}
		else
		{
			prevPageBtn.gameObject.GetComponent<UISprite>().spriteName = "箭头";
			nextPageBtn.gameObject.GetComponent<UISprite>().spriteName = "箭头";
		}
	}

	/// <summary>
	/// Picks the preview for the next milestone from signTime: below 7, below 12, below 22, or
	/// later. Labels are set at once; the texture and transform are applied only when the download
	/// callback runs.
	/// </summary>
	void SetNextReward()
	{
		string path = string.Empty;
		Vector3 pos = new Vector3();
		Quaternion rotation = Quaternion.identity;
		Vector3 scale = new Vector3();
		if (signTime < 7)
		{
			path = "Textures/monsterHalfIcon/monsterhalficon_31026";
			nextRewardLabel1.text = L.Register_2;
			nextRewardLabel2.text = L.Register_3;
			pos = new Vector3(115f, -10f, 5f);
			scale = new Vector3(135f, 140f, 0f);
		}
		else if (signTime < 12)
		{
			path = "Textures/miracle/baal";
			nextRewardLabel1.text = L.Register_4;
			nextRewardLabel2.text = L.Register_5;
			pos = new Vector3(115f, 0f, 0f);
			scale = new Vector3(200f, 100f, 0f);
		}
		else if (signTime < 22)
		{
			path = "Textures/miracle/mastema";
			nextRewardLabel1.text = L.Register_6;
			nextRewardLabel2.text = L.Register_7;
			pos = new Vector3(110f, -10f, 5f);
			scale = new Vector3(260f, 130f, 0f);
		}
		else
		{
			path = "Textures/monsterHalfIcon/monsterhalficon_30021";
			nextRewardLabel1.text = L.Register_8;
			nextRewardLabel2.text = L.Register_9;
			pos = new Vector3(45f, -17f, 0f);
			// Only this branch sets a rotation; the other branches keep the identity rotation.
			rotation = new Quaternion(0f, 180f, 0f, 0f);
			scale = new Vector3(140f, 150f, 1f);
		}

		ResourceCtr.DownLoad(path, delegate(Object ob) {
			nextRewardIcon.mainTexture = ob as Texture;
			nextRewardIcon.transform.localPosition = pos;
			nextRewardIcon.transform.localRotation = rotation;
			nextRewardIcon.transform.localScale = scale;
		});
	}

	/// <summary>
	/// Refreshes the main menu's activity hint before closing, so that it reflects claims made
	/// here.
	/// </summary>
	void OnReturnClick(int index)
	{
		if (MainMenu.instance != null)
		{
			var item = MainMenu.instance.registerBtn.GetComponent<MainMenuItem>();
			item.UpdateActivityHint();
		}
		Destroy(gameObject);
	}

	void OnItemClick(GameObject sender)
	{
		var it = sender.GetComponent<RegisterRewardItem>();
		infoPanel.UpdateText(it.Desc);
		// Only the slot for the day after signTime can be claimed, and only while canSignIn. A
		// click on any other slot just shows its description and plays a sound.
		if (it.Index == signTime + 1 && canSignIn)
		{
			// An empty string from GetFreePos means there is no free slot. Items check position
			// type 1 and pets type 2, and the claim stops before any command is sent.
			if (it.Type == "item" && Logic.ME.user.baggage.GetFreePos(1) == string.Empty)
			{
				MessageM.ShowMessage(L.Register_10);
				SoundPlay.PlayAgain("ef_btn_011");
				return;
			}

			if (it.Type == "pet" && Logic.ME.user.baggage.GetFreePos(2) == string.Empty)
			{
				MessageM.ShowMessage(L.Register_11);
				SoundPlay.PlayAgain("ef_btn_011");
				return;
			}
			// The check animation starts here. The trigger handlers that follow only update
			// signTime and do not redraw the slots.
			it.StartCheckMove();
			if (state == STATE_NEWSERVER)
				Logic.Operation.CmdDoSignInBonus.Go("newbie");
			else
				Logic.Operation.CmdDoSignInBonus.Go("per_month");
		}
		else
		{
			SoundPlay.PlayAgain("ef_btn_011");
		}
	}

	void OnPrevPageClick(GameObject sender)
	{
		// Paging stays within 1–21; SetBeginIndex is not used here, so the page can move away from
		// the next unclaimed day.
		if (beginIndex == 1)
			return;
		
		beginIndex -= 10;
		SetRewardItem();
		SetPageBtn();
		SoundPlay.PlayAgain("ef_btn_002");
	}

	void OnNextPageClick(GameObject sender)
	{
		if (beginIndex == 21)
			return;
		
		beginIndex += 10;
		SetRewardItem();
		SetPageBtn();
		SoundPlay.PlayAgain("ef_btn_002");
	}

	void OnOnlineRewardClick(GameObject sender)
	{
		OnlineRewardDialog.ShowFrame(null);
	}

	void OnNewServerClick(GameObject sender)
	{
		ShowNewServerFrame();
	}

	void OnMounthClick(GameObject sender)
	{
		ShowMonthFrame();
	}
	
	void CanSignInChange()
	{
		SetCanSignIn();
	}

	/// <summary>
	/// Ignored while the monthly mode is showing, so a new-server update cannot overwrite the
	/// monthly signTime. The preview is refreshed because its milestone depends on signTime.
	/// </summary>
	void SignInChange()
	{
		if (state != STATE_NEWSERVER)
			return;
		signTime = Logic.ME.user.QueryAttrib("sign_in");
		
		SetNextReward();
		SoundPlay.PlayAgain("ef_btn_029");
	}

	void MonthSignInChange()
	{
		if (state != STATE_MONTH)
			return;
		signTime = Logic.ME.user.QueryAttrib("m_sign_in");

		SoundPlay.PlayAgain("ef_btn_029");
	}

	void OnlineRewardStateChange()
	{
		onlineReward.SetActive(OnlineRewardManager.isShow);
	}

	/// <summary>
	/// remainTime is in seconds. For example, 3725 is shown as 01：02：05.
	/// </summary>
	void OnlineRewardTimeChange()
	{
		var remainTime = OnlineRewardManager.remainTime;
		// Returns early once the ready text is showing, so the ping-pong tween is not restarted
		// and originalScale is not overwritten with a scale taken mid-tween.
		if (remainTime <= 0)
		{
			if (onlineRewardLabel.text == L.Register_1)
				return;
		}
		if (remainTime > 0)
		{
			onlineRewardLabel.text = string.Format("{0}：{1}：{2}", (remainTime / 60 / 60).ToString("D2"), (remainTime % (60 * 60) / 60).ToString("D2"), (remainTime % 60).ToString("D2"));
			// A non-zero originalScale marks a running tween. It restores the saved scale and
			// stops the tween when a new countdown starts.
			if (originalScale != Vector3.zero)
			{
				onlineRewardBtn.transform.localScale = originalScale;
				originalScale = Vector3.zero;
				iTween.Stop(onlineRewardBtn.gameObject);
			}
		}
		else
		{
			onlineRewardLabel.text = L.Register_1;
			originalScale = onlineRewardBtn.transform.localScale;
			iTween.ScaleTo(onlineRewardBtn.gameObject, iTween.Hash("scale", new Vector3(85f, 61f, 1f), "time", 0.5f, "loopType", "pingPong", "easeType", iTween.EaseType.easeInExpo));
		}
	}
}
