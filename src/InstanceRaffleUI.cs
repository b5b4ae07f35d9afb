/*
 * Runs the raffle screen shown after an instance, where each spin of a loop circle awards one
 * reward. The first pick is free, later picks cost money and then gems, and an optional auto mode
 * spins and sells items by itself. Clicking raffle sends CmdGambleChoose; the
 * "MSG_GAMBLE_OPERATE_RESULT" hook starts loopCirle.Loop, and OnLoopFinish places the reward in
 * tempSlots and applies the sell settings. OnLoopFinish then sets preDone, either at once or after
 * WaitForSell sees the sale confirmed through "MSG_PROPERTY_VANISHED". The isLoopFinish, preDone,
 * shouldWaitSell and sellDone flags pace the auto coroutine against these server replies, and
 * every pick count is read from the gamble list's bonus_info.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using System;

public class InstanceRaffleUI : MonoBehaviour 
{
	/// <summary>
	/// Assigned inside Awake's scheduled callback, not directly in Awake.
	/// </summary>
	public static InstanceRaffleUI instance;
	
	public GameObject mopReward;
	public LoopCirle loopCirle;
	public InstanceTempSlots tempSlots;
	public InstanceMopBonus bonus;
	public GameObject raffle;
	public CButton settingBtn;
	public CButton raffleBtn;
	public UILabel raffleBtnLabel;
	public UILabel raffleTimes;
	public UILabel raffleVipInfo;
	public UILabel raffleCost;
	public UISprite raffleCostType;
	public UILabel freeIcon;
	public GameObject waiting;

	public Texture moneyIcon;
	public Texture gemIcon;
	public Texture vigorIcon;
	public Texture returnIcon;
	public Texture sellIcon;
	public Texture mopIcon;

	private ScrollInfoPanel infoPanel;
	
	private GameObject returnBtn;
	private GameObject sellBtn;
	private GameObject mopBtn;
	
	/// <summary>
	/// Set false by OnRaffleClick and true again in OnLoopFinish; while false, raffle, sell,
	/// return, mop and settings all refuse to act.
	/// </summary>
	private bool isLoopFinish = true;
	private bool isWaitUpdata;
	private int selectedIndex = -1;
	/// <summary>
	/// Captured in Start before the first SetCost call, because the gem layout is placed 15 units
	/// left of this base position.
	/// </summary>
	private Vector3 raffleCostTypePos;
	private int raffleTotalTime;
	public string curRid = string.Empty;
	public string lastSellRid = string.Empty;
	/// <summary>
	/// While true, SetCost, GetCost and canContinue use the formula cost for the auto setting
	/// instead of the per-pick cost_info, and the raffle button's click handler is detached.
	/// </summary>
	bool  isAutoRuning = false;
	/// <summary>
	/// Sent with every CmdGambleChoose; it starts at 0, which equals MoneyMode, until DoGameble
	/// picks a mode.
	/// </summary>
	private int GambleMode;
	private const int MoneyMode = 0;
	private const int GemMode = 1;
	
	/// <summary>
	/// Refreshed from InstanceM by canContinue and by the non-auto branch of SetCost; GetCost reads
	/// it without refreshing.
	/// </summary>
	private LPCValue gambleCost;
	
	void Awake()
	{
		Scheduler.Call(delegate{
			instance = this;
			// Each hook is keyed by the file name, and OnDestroy removes it with the same key.
			MsgM.RegisterDoneHook("MSG_GAMBLE_OPERATE_RESULT","InstanceRaffleUI.cs", OnResultComing);
			MsgM.RegisterDoneHook("MSG_PROPERTY_VANISHED", "InstanceRaffleUI.cs", OnSellDone);
			MsgM.RegisterDoneHook("MSG_GAMBLE_LIST", "InstanceRaffleUI.cs", OnListUpdate);
			
			GameObject infoPanelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			GameObject go = GameObjectLoader.InstantiateLayer(infoPanelPrefab, transform);
			infoPanel = go.GetComponent<ScrollInfoPanel>();
			
			infoPanel.AddAttribInfo("money", moneyIcon);
			infoPanel.AddAttribInfo("gem",gemIcon);
			infoPanel.AddAttribInfo("vigor",vigorIcon);
				
			// Buttons are added in the order return, mop (only when InstanceM.isMop), sell;
			// UpdateMopupCost addresses button index 1 and runs only when mopBtn exists.
			returnBtn = infoPanel.AddButton(returnIcon, OnReturnClick);
			
			if(InstanceM.isMop){
				mopBtn = infoPanel.AddButton(mopIcon, OnMopClick);
			}
			
			sellBtn = infoPanel.AddButton(sellIcon, OnSellClick);
			// The sell button stays hidden until OnLoopFinish lands on an equipment item.
			sellBtn.SetActive(false);
			
			settingBtn.ClickHandler += OnSettingClick;
			raffleBtn.ClickHandler += OnRaffleClick;
			
			loopCirle.textDesc = infoPanel.scrollText;
			loopCirle.OnLoopFinishEventHandler += OnLoopFinish;
		});
	}
	
	void Start () 
	{
		Scheduler.Call(delegate{
				// The waiting overlay shows while the gamble list is still empty; _Waiting polls
				// the server until that changes.
				SetWaiting(InstanceM.GetGambleList().AsMapping.Count == 0);
				UpdateRaffleTip();
				UpdateRaffleTotalTime();
				UpdateRaffleTime();
				UpdateMopupCost();
				mopReward.SetActive(InstanceM.isMop);
				
				raffleBtnLabel.text = L.InstanceRaffleUI_12;
				raffleCostTypePos = raffleCostType.transform.localPosition;
				SetCost();	
		
				// raffleTotalTime has to be computed above before the temp slots are locked with
				// it.
				tempSlots.LockChildSlot(raffleTotalTime);
				DoGameble();
		});
	}
	
	void OnDestroy()
	{
		Scheduler.Call(delegate{
			// Hooks are removed and the gamble list reset only while the user is in game; an empty
			// mapping makes GetHasSelectedTimes return 0 for the next screen.
			if(ME.isInGame){
				MsgM.RemoveDoneHook("MSG_GAMBLE_OPERATE_RESULT","InstanceRaffleUI.cs");
				MsgM.RemoveDoneHook("MSG_PROPERTY_VANISHED","InstanceRaffleUI.cs");
				MsgM.RemoveDoneHook("MSG_GAMBLE_LIST","InstanceRaffleUI.cs");
				InstanceM.SetGambleList(LPCValueFactory.CreateMapping());
			}
			if(NewBie.Step >= 2000){
				SoundPlay.Stop();	
			}
			SoundPlay.Play(SoundPlay.GetSoundFile("pathing"), true, true);
		});
	}
	
	/// <summary>
	/// Re-runs the Start sequence and also resets the circle, bonus and temp slots; this clears the
	/// flag that OnConfirmMop set.
	/// </summary>
	public void UpdataShow()
	{
		isWaitUpdata = false;
		
		loopCirle.Show();
		bonus.Show();
		tempSlots.Clear();	
		UpdateRaffleTip();
		UpdateRaffleTotalTime();
		UpdateRaffleTime();		
		UpdateMopupCost();
		
		raffleBtnLabel.text = L.InstanceRaffleUI_12;
		
		SetCost();
		DoGameble();	
	}
	
	private void UpdateRaffleTotalTime()
	{
		// For example, instance_gamble 1 gives 3 picks; before newbie step 390 only 1 pick is
		// allowed.
		raffleTotalTime = 2 + ME.user.QueryAttrib("instance_gamble");
		if(NewBie.Step < 390){
			raffleTotalTime = 1;
		}
	}
	
	private void  UpdateRaffleTime()
	{
		int hasSelectedTimes = GetHasSelectedTimes();
		// Shows the remaining picks; with 3 total and 1 selected, the label gets 2.
		raffleTimes.text = string.Format(L.InstanceRaffleUI_10,raffleTotalTime - hasSelectedTimes);
	}
	
	private void UpdateRaffleTip()
	{
		// Shows the next VIP level that unlocks more: level 0 shows 1, levels 1–2 show 3, 3–4 show
		// 5, 5–6 show 7, level 7 shows 8, and level 8 or higher shows nothing.
		int vipLv = VipM.GetUserVipRankLevel();
		
		if(vipLv < 1){
			raffleVipInfo.text = string.Format(L.InstanceRaffleUI_18, 1);
		}	
		else if(vipLv < 3){
			raffleVipInfo.text = string.Format(L.InstanceRaffleUI_18, 3);
		}
		else if(vipLv < 5){
			raffleVipInfo.text = string.Format(L.InstanceRaffleUI_18, 5);
		}
		else if(vipLv < 7){
			raffleVipInfo.text = string.Format(L.InstanceRaffleUI_18, 7);
		}
		else if(vipLv < 8){
			raffleVipInfo.text = string.Format(L.InstanceRaffleUI_18, 8);
		}
		else{
			raffleVipInfo.text = string.Empty;		
		}
		 
	}
	
	private void UpdateMopupCost()
	{
		if(mopBtn == null)
			return ;
		
		bool enableMop = false;	
		
		// Mop-up is enabled when mop data allows it and uses remain, or on festival and weekend
		// instances that still have mop-up times today.
		if(InstanceM.mopData.MopupEnable && InstanceM.mopData.MopupRemain > 0){
			enableMop = true;
		} 
		else if( ((InstancePanel2.instance.instanceType == InstanceM.InstanceType.FestivalActivity)
			|| ((InstancePanel2.instance.instanceType == InstanceM.InstanceType.WEEKEND)))
			&& InstanceM.TodayAcMopUpTimes() > 0 ){
			enableMop = true;
		}else {
			enableMop = false;
		}
		
		if(enableMop){
			infoPanel.EnableButton(1, true);
			LPCArray cost = InstanceM.mopData.MopupCost;
			
			// MopupCost holds a type and an amount; any type other than "money" is shown with the
			// gem icon.
			if(cost[0].AsString == "money"){
				infoPanel.SetButtonCost(1, cost[1].AsInt, moneyIcon);
			}else{
				infoPanel.SetButtonCost(1, cost[1].AsInt, gemIcon);
			}
		}else{
			infoPanel.EnableButton(1, false);	
		}
	}
	
	private void DoGameble()
	{
		// Auto play only starts before the first pick of this gamble.
		if(GetHasSelectedTimes() != 0){
		    return ;
		}	
		// A negative setting index means no auto setting is chosen.
		int autoSettingIndex = InstanceRaffleSetting.GetCurGambleSetting();
		if(autoSettingIndex < 0){
			return ;
		}
		// Set before canContinue so that its auto affordability branch runs; e.g. with 3 picks
		// left and setting index 4, auto does not start.
		isAutoRuning = true;
		
		if(!canContinue() || (raffleTotalTime - GetHasSelectedTimes()) < autoSettingIndex) {
			isAutoRuning = false;
			return ;
		}
		
		// Setting indexes up to 3 choose money mode and higher ones choose gem mode.
		if(autoSettingIndex <= 3){
			GambleMode = MoneyMode;
		}else{
			GambleMode = GemMode;
		}
		
		DoGamebleBySetting(autoSettingIndex);
		
	}
	
	/// <summary>
	/// Index 0 and index 1 each sell the current item when its color code matches; higher indexes
	/// start that many auto spins. OnLoopFinish reuses this with each sell setting.
	/// </summary>
	private void DoGamebleBySetting(int autoSettingIndex)
	{
		if(autoSettingIndex == 0){
			OnAutoSellWEquip();
		}
		if(autoSettingIndex == 1){
			OnAutoSellBEquip();
		}
		if(autoSettingIndex > 1){
			OnGambleCount(autoSettingIndex);
		}
	}
		
	private void OnAutoSellWEquip()
	{
		Property prop = Rid.FindObjectByRid(curRid);
		if(PropertyM.IsItem(prop) && PropertyM.IsEquipment(prop))
		{
			int color = prop.Query("color").AsInt;
			string colorText = ColorLPC.GetNGUIColor(color);
			if(colorText.Equals("[d9d9d9]")){
				OnDoSell();
			}
		}
	}

	private void OnAutoSellBEquip()
	{
		Property prop = Rid.FindObjectByRid(curRid);
		if(PropertyM.IsItem(prop) && PropertyM.IsEquipment(prop))
		{
			int color = prop.Query("color").AsInt;
			string colorText = ColorLPC.GetNGUIColor(color);
			if(colorText.Equals("[46bfb8]")){
				OnDoSell();
			}
		}
	}
	
	private void OnDoSell()
	{
		// Selling is ignored while the circle is still spinning.
		if(!isLoopFinish){
			return ;
		}
		// Reads the sell price through lastSlot, so nothing is done unless lastSlot and its rid
		// point to an existing property.
		if(InstanceRaffleSlot.lastSlot == null || Rid.FindObjectByRid(InstanceRaffleSlot.lastSlot.rid) == null){
			return ;
		}
		int classID = Rid.FindObjectByRid(InstanceRaffleSlot.lastSlot.rid).GetClassID();
		
		Dbase baseData;
		baseData = PropertyM.QueryItemBase(classID);
		// Sell price falls back to 0 when the item base has no "sell_price/money".
		int sellPriceMoney = baseData.Query("sell_price/money",0);
		// This local mapping hides the Texture field of the same name; it is the money-and-amount
		// value that each sold slot displays instead of the item.
		LPCValue moneyIcon = LPCValueFactory.CreateMapping();
		moneyIcon.AsMapping.Add("attrib",LPCValueFactory.Create("money"));
		moneyIcon.AsMapping.Add("amount",LPCValueFactory.Create(sellPriceMoney));
		if(InstanceRaffleSlot.lastSlot != null && !string.IsNullOrEmpty(InstanceRaffleSlot.lastSlot.rid)) {
			string rid = InstanceRaffleSlot.lastSlot.rid;
			lastSellRid = rid;
			Operation.CmdSellProperty.Go(rid,1);
			// Tells OnLoopFinish to hold preDone until OnSellDone confirms this rid.
			shouldWaitSell = true;
			sellDone = false;
			//reset circle
			if(InstanceRaffleSlot.lastSlot !=loopCirle.seletedItem && loopCirle.seletedItem.v == InstanceRaffleSlot.lastSlot.v){			
				loopCirle.seletedItem.SetIcon(moneyIcon);
				loopCirle.seletedItem.rid = string.Empty;
			}
			//reset selected tempSlots slot.
			foreach(InstanceRaffleSlot slot in tempSlots.tempSlots){
				// Every temp slot holding an equal value becomes a money icon and loses its rid,
				// so it can no longer be sold.
				if(slot.v != null && slot.v.Equals(InstanceRaffleSlot.lastSlot.v)){
					slot.SetIcon(moneyIcon);
					slot.rid = string.Empty;
					InstanceRaffleSlot.lastSlot.SetIcon(moneyIcon);
					InstanceRaffleSlot.lastSlot.rid = string.Empty;
				}
			}
			//reset last slot
			InstanceRaffleSlot.lastSlot.SetIcon(moneyIcon);
			InstanceRaffleSlot.lastSlot.count.text = sellPriceMoney.ToString();
		}
		loopCirle.textDesc.UpdateText(InstanceRaffleSlot.lastSlot.GetDesc());
		sellBtn.SetActive(false);
	}
	
	public void SetSellBtnEnable(bool enable)
	{
		sellBtn.SetActive(enable);
	}
	
	public void SetInfoPanelText(List<string> info){
		infoPanel.UpdateText(info);
	}
	
	/// <summary>
	/// Handshake between OnDoSell, OnSellDone and WaitForSell; shouldWaitSell is cleared when
	/// WaitForSell starts.
	/// </summary>
	public bool shouldWaitSell = false;
	public bool sellDone = false;
	
	private void OnSellDone(string cmd, LPCValue para)
	{
		LPCMapping dict = para.AsMapping;
		// Only the vanish of the rid sold last counts as the sale being done.
		if(this.lastSellRid == dict["rid"].AsString)
			sellDone = true;
	}
	
	private void OnGambleCount(int count)
	{
		isAutoRuning = true;
		// Manual clicks are unhooked so they cannot interleave with auto spins; the handler is
		// restored at the end or on timeout.
		raffleBtn.ClickHandler -= OnRaffleClick;
		SetCost();
		Coroutine.DispatchService(_OnGambleCount(count), gameObject, null, string.Empty);
	}
	
	IEnumerator _OnGambleCount(int count)
	{
		yield return new WaitForMSeconds(1000);
		int done = 0;
		// The pick budget is read once; e.g. count 4 with 3 picks left runs 3 spins.
		int times = raffleTotalTime - GetHasSelectedTimes();
		while(done < Mathf.Min(count, times) && times != 0)
		{
			while(!isLoopFinish){
				yield return null;
			}
			OnRaffleClick(null);
			int waitTime = GameUtil.Tick;
			// Each spin waits for preDone, and auto mode gives up once more than 10000 Tick units
			// have passed since the click.
			while(!preDone){
				if(GameUtil.Tick - waitTime > 10000){
					isAutoRuning = false;
					SetCost();
					raffleBtn.ClickHandler += OnRaffleClick;
					yield break;
				}
				yield return null;
			}
			done++;
		}
		// The cost display and button are restored only after the last spin's loop has finished.
		while(!isLoopFinish){
			yield return null;
		}
		isAutoRuning = false;
		SetCost();
		raffleBtn.ClickHandler +=OnRaffleClick;
	}
	
	private bool canContinue()
	{
		gambleCost = InstanceM.GetGambleCost();
	
		int raffleRemain = raffleTotalTime - GetHasSelectedTimes();
		// With no picks left or no cost data, an alert is shown and the cost and raffle button are
		// hidden.
		if(raffleRemain == 0 || gambleCost == null) {
			App.alart.Show(L.InstanceRaffleUI_2);
			raffleCost.text = string.Empty;		
			raffleCostType.gameObject.SetActive(false);
			raffle.gameObject.SetActive(false);
			return false;	
		}
		// A pick needs one free container position.
		string freePos = ContainerM.GetFreePos(ME.user,1);	
		if(string.IsNullOrEmpty(freePos)){
			App.alart.Show(L.InstanceRaffleUI_3);
			return false;
		}
		
		
		// Auto mode only checks funds, without an alert: a cost tag equal to L.InstanceRaffleUI_4
		// is compared with money and any other tag with gems.
		if(isAutoRuning){
			int money = ME.user.QueryAttrib("money");
			int gem =  ME.user.QueryGem();
			LPCValue cost = GetCost();
			if(cost.AsMapping["tag"].AsString == L.InstanceRaffleUI_4){
				int costMoney = cost.AsMapping["cost"].AsInt;
				if(costMoney > money){
					return false;
				}
			}else{
				int costGem = cost.AsMapping["cost"].AsInt;
				if(costGem > gem){
					return false;	
				}
			}
			return true;
		}
		
		// Manual picks: pick 0 is free, picks 1–2 (or any pick in gappMode) use
		// cost_info[time].money, and from pick 3 on use cost_info[time].gem; e.g. time 2 reads
		// cost_info[2].money.
		int time = GetHasSelectedTimes();
		if(time == 0){
			if(!isAutoRuning){
				raffleCost.text = string.Empty;		
				raffleCostType.gameObject.SetActive(false);
				freeIcon.gameObject.SetActive(true);	
			}
		}else if(OptionM.gappMode || (time >= 1 && time <= 2)){ 
			raffleCostType.gameObject.SetActive(true);
			freeIcon.gameObject.SetActive(false);
			int cost = gambleCost.AsMapping["cost_info"].AsArray[time].AsMapping["money"].AsInt;
			if(cost > ME.user.Query<int>("money")){
				App.alart.Show(L.InstanceRaffleUI_5);
				return false;
			}
		}else if(time >= 3){
			raffleCostType.gameObject.SetActive(true);
			freeIcon.gameObject.SetActive(false);
			int cost = gambleCost.AsMapping["cost_info"].AsArray[time].AsMapping["gem"].AsInt;
			if(cost > ME.user.QueryGem()){
				App.alart.Show(L.InstanceRaffleUI_6);
				return false;
			}	
		}
		
		return true;
	}
	
	/// <summary>
	/// Counts bonus_info entries whose "selected" is 1; an empty gamble list counts as 0.
	/// </summary>
	private int GetHasSelectedTimes()
	{
		if(InstanceM.GetGambleList().AsMapping.Count == 0) {
			return 0;
		}
		
		LPCArray bonusInfo = InstanceM.GetGambleList().AsMapping["bonus_info"].AsArray;
		int hasSelected = 0;
		for(int i = 0;i < bonusInfo.Count;i++) {
			
			if(bonusInfo[i].AsMapping["selected"] != null && 
				bonusInfo[i].AsMapping["selected"].AsInt == 1){
					hasSelected++;
			}
		}
		
		return hasSelected;
	}
	
	private void OnCircleSlectedEventHandler(InstanceRaffleSlot slot)
	{
		// Passes the slot's value and rid on to the temp slots.
		tempSlots.PutItemInSlots(slot.v, slot.rid);		
	}
	
	private void SetCost()
	{
		int hasSelected = GetHasSelectedTimes();
		// During auto play the formula cost for the setting index is shown while hasSelected has
		// not passed that index.
		if(isAutoRuning){
			int autoSettingIndex = InstanceRaffleSetting.GetCurGambleSetting();
			if(hasSelected <= autoSettingIndex){
				LPCValue cost = ScriptM.Formula<LPCValue>("CALC_INSTANCE_GAMBEL_COST",autoSettingIndex);
				if(cost != null){
					int costM = cost.AsMapping["cost"].AsInt;
					string tag = cost.AsMapping["tag"].AsString;
					
					freeIcon.gameObject.SetActive(false);
					raffleCostType.gameObject.SetActive(true);
					// The gem sprite is used only outside gappMode and when the formula tag equals
					// L.InstanceRaffleUI_9.
					if(!OptionM.gappMode && tag == L.InstanceRaffleUI_9){
						raffleCostType.spriteName = "蓝钻";
						raffleCostType.transform.localPosition = new Vector3(raffleCostTypePos.x - 15, raffleCostTypePos.y, raffleCostTypePos.z);
					}else {
						raffleCostType.spriteName = "smallGoldenMoney";
						raffleCostType.transform.localPosition = raffleCostTypePos;
					}
					raffleCost.text = costM.ToString();
				}
			}
			return ;
		}
		
		gambleCost = InstanceM.GetGambleCost();
			
		LPCValue costInfo = null;
		if(gambleCost != null && gambleCost.AsMapping["cost_info"] != null){
			costInfo = gambleCost.AsMapping["cost_info"];
		}
			
		// The cost tiers match canContinue; once hasSelected reaches the length of cost_info, the
		// raffle button is hidden.
		if(costInfo != null && costInfo.IsArray && hasSelected < costInfo.AsArray.Count){
			raffle.gameObject.SetActive(true);		
			int cost;
			if(hasSelected == 0) {
				// These are Unity object checks, so destroyed widgets are skipped.
				if(freeIcon && raffleCostType && raffleCost){
					freeIcon.gameObject.SetActive(true);
					raffleCostType.gameObject.SetActive(false);
					raffleCost.text = string.Empty;
				}
			}
			else if(((hasSelected > 0 && (OptionM.gappMode || hasSelected < 3))))
			{
				cost = gambleCost.AsMapping["cost_info"].AsArray[hasSelected].AsMapping["money"].AsInt;
				freeIcon.gameObject.SetActive(false);
				raffleCostType.gameObject.SetActive(true);
				raffleCostType.spriteName = "smallGoldenMoney";
				raffleCostType.transform.localPosition = raffleCostTypePos;
				raffleCost.text = cost.ToString();
			}
			else if(hasSelected >= 3){
				cost = gambleCost.AsMapping["cost_info"].AsArray[hasSelected].AsMapping["gem"].AsInt;
				raffleCostType.spriteName = "蓝钻";
				raffleCostType.transform.localPosition =  new Vector3(raffleCostTypePos.x - 15 ,raffleCostTypePos.y,raffleCostTypePos.z);
				raffleCostType.MakePixelPerfect();
				raffleCost.text = cost.ToString();
			}
		}else {
			if(freeIcon && raffleCostType && raffleCost){
				if(hasSelected == 0){
					freeIcon.gameObject.SetActive(true);
				}else{
					freeIcon.gameObject.SetActive(false);				
				}
				raffleCostType.gameObject.SetActive(false);
				raffle.gameObject.SetActive(false);	
				raffleCost.text = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Returns the formula cost in auto mode, cost_info[hasSelected] otherwise, and null in auto
	/// mode once the picks pass the setting index.
	/// </summary>
	private LPCValue GetCost()
	{
		int hasSelected = GetHasSelectedTimes();
		if(isAutoRuning){
			int autoSettingIndex = InstanceRaffleSetting.GetCurGambleSetting();
			if(GetHasSelectedTimes() <= autoSettingIndex){
				return ScriptM.Formula<LPCValue>("CALC_INSTANCE_GAMBEL_COST",autoSettingIndex);
			}
		} else {
			return gambleCost.AsMapping["cost_info"].AsArray[hasSelected];
		}
		
		return null;
		
	}
	
	public void SetWaiting(bool wait)
	{
		// Acts only on a change, so a second call with true does not start a second polling
		// coroutine.
		if(waiting.activeSelf != wait){
			waiting.SetActive(wait);	
			if(wait){
				Coroutine.DispatchService(_Waiting(), gameObject, null, string.Empty);
			}
		}
	}
	
	IEnumerator _Waiting()
	{
		int count = 0;
		while(waiting != null && waiting.activeSelf)
		{
			// Every tenth pass, one pass per 300-unit wait, re-queries the gamble info.
			if(count % 10 == 0)
				Operation.CmdQueryGambleInfo.Go();
			
			UILabel lable = waiting.GetComponentInChildren<UILabel>();
			// Grows the suffix one character per pass and wraps; with a 3-character suffix,
			// lengths cycle 0,1,2,3,0.
			lable.text = L.InstanceRaffleUI_15 + L.InstanceRaffleUI_16.Substring(0,(count++)% (L.InstanceRaffleUI_16.Length + 1));
			yield return new WaitForMSeconds(300);
		}
	}

	private void OnListUpdate(string cmd, LPCValue para)
	{
		UpdateRaffleTime();
	}
	
	private void OnResultComing(string cmd, LPCValue para)
	{	
		// A "finish" result whose oper_info is 0 is ignored.
		if(para.AsMapping["oper"].AsString == "finish" &&
			para.AsMapping["oper_info"].AsInt == 0){	//clean the gamble
			return ;
		}
		UpdateRaffleTime();
		raffleBtnLabel.text = L.InstanceRaffleUI_7;
		if(para == null || !para.IsMapping) return ;
		
		// For example, oper_info 4 gives selectedIndex 5 and a circle count of 15, or 5 when
		// mopping.
		selectedIndex = para.AsMapping["oper_info"].AsInt + 1;
			
		loopCirle.totalCount = InstanceM.isMop ? selectedIndex : selectedIndex + 10;
		loopCirle.Loop();
	}
	
	private void OnLoopFinish()
	{
		raffleCostType.gameObject.SetActive(true);
		freeIcon.gameObject.SetActive(false);
		
		int hasSelected = GetHasSelectedTimes();
		raffleTimes.text = string.Format(L.InstanceRaffleUI_10, raffleTotalTime - hasSelected);
		if(hasSelected >= raffleTotalTime){
			raffleCost.text = string.Empty;		
			raffleCostType.gameObject.SetActive(false);
			raffle.gameObject.SetActive(false);		
		}else{
			SetCost();
		}
		
		// The sell button appears only when the selected item's class_id is equipment.
		LPCValue classId = loopCirle.seletedItem != null ? loopCirle.seletedItem.v.AsMapping["class_id"] : null;
		if(classId != null){
			if(PropertyM.IsEquipment(classId.AsInt)){
				sellBtn.SetActive(true);
			}else{
				sellBtn.SetActive(false);
			}
		}else{
			sellBtn.SetActive(false);
		}
		
		tempSlots.PutItemInSlots(loopCirle.seletedItem.v, curRid);		
		loopCirle.seletedItem.mask.gameObject.SetActive(true);
		
		// Must be true before the sell settings run, because OnDoSell returns while the loop is
		// unfinished.
		isLoopFinish = true;
		
		List<int> autoSetList = InstanceRaffleSetting.GetCurSellSetting();
		foreach(int i in autoSetList)
		{
			DoGamebleBySetting(i);
		}
		
		//sell after auto settings.
		if(shouldWaitSell){
			// If a sell was sent, preDone waits for confirmation; otherwise the next auto spin may
			// start at once.
			Coroutine.DispatchService(WaitForSell(), gameObject, null, string.Empty);
		}else{
			preDone = true;
		}
		
	}
	
	public bool preDone = false;
	
	IEnumerator WaitForSell(){
		shouldWaitSell = false;
		int waitTime = GameUtil.Tick;
		while(!sellDone){
			// On timeout an alert is shown and preDone stays false, so a running auto sequence
			// also times out.
			if(GameUtil.Tick - waitTime > 10000){
				App.alart.Show(L.InstanceRaffleUI_17);
				yield break;
			}
			yield return null;
		}
		preDone = true;
	}
	
	private void OnReturnClick(int index)
	{
		if(!isLoopFinish)
			return ;
		
		// Asks for confirmation only when no pick has been made yet.
		if(GetHasSelectedTimes() == 0){
			MenuFactory.ShowBoolDialog(L.InstanceRaffleUI_8,string.Empty,delegate(GameObject dialog){
				ConfirmReturn();
			});
		}else {
			ConfirmReturn();
		}
	}
	
	private void ConfirmReturn()
	{		
 		Operation.CmdGambleFinish.Do();
		// Early newbie steps return to the main city; otherwise the world map is shown unless in
		// the newbie scene or it opens on its own.
		if(NewBie.Step <= 1900){	
			WorldMapControl.Back2MainCity();
		}
		else if(SceneM.currScene != "Newbie" && !WorldMapOpenStandalon.AutoOpen()){
			WorldMapControl.Show();
		}
	}
	
	private void OnSellClick(int index)
	{
		Property prop = Rid.FindObjectByRid(InstanceRaffleSlot.lastSlot.rid);

		// Proceeds only when lastSlot's rid resolves to a property whose class_id matches the slot
		// value.
		if(prop == null || InstanceRaffleSlot.lastSlot.v == null || 
			InstanceRaffleSlot.lastSlot.v.AsMapping["class_id"] == null ||
			InstanceRaffleSlot.lastSlot.v.AsMapping["class_id"].AsInt != prop.GetClassID()){
			return ;
		}

		if(!PropertyM.IsItem(prop))
			return ;
		
		Item prop_ = prop as Item;
	
		int color = prop_.Query("color").AsInt;
		string colorText = ColorLPC.GetNGUIColor(color);		
		
		
		NewBie.RecordNewbieOp("Gamble","DoSell");
	
		// These two color codes sell at once; any other color asks first, with a message built
		// from its color and name.
		if(colorText.Equals("[46bfb8]")
			|| colorText.Equals("[d9d9d9]")
			){
 				OnDoSell();	
		}
		else{
			string text = string.Format(L.InstanceRaffleUI_1,
				colorText,prop.GetName(),"[d9d9d9]");
			
			MenuFactory.ShowBoolDialog(text,
				string.Empty,
				delegate(GameObject dialog){ 								 
					OnDoSell();
				}
			);
		}
	}
	
	private void OnSettingClick(GameObject go)
	{
		if(InstanceRaffleSlot.lastSlot != null){
			// The hint effect is detached even when the click is then refused.
			EffectHintTool.Get(InstanceRaffleSlot.lastSlot.gameObject).DetachEffect();
		}
		if(isAutoRuning || !isLoopFinish || transform == null) return;
		Transform parent = transform.parent;
		
		// An existing settings object is reused by name instead of being downloaded again.
		Transform settingGO = parent.FindChild("InstanceRaffleSettingUI");
		
		if(settingGO != null){
			gameObject.SetActive(false);
			settingGO.gameObject.SetActive(true);
			return ;
		}
		
		ResourceCtr.DownLoad("prefabs/instance/InstanceRaffleSetting", delegate(UnityEngine.Object prefab){
			
			// The download is asynchronous, so the callback stops if this object or its parent is
			// gone or a setting already exists.
			if(prefab == null || this == null || transform == null  || transform.parent == null || InstanceRaffleSetting.setting != null)
				return ;
			
			GameObject settingPrefab = prefab as GameObject;
			GameObject setings = GameObjectLoader.Instantiate(settingPrefab,transform.parent);	
			gameObject.SetActive(false);
			setings.SetActive(true);
			
			setings.name = "InstanceRaffleSettingUI";
			setings.GetComponent<InstanceRaffleSetting>().CreateSettingContents();
			
		},ResourceCtr.PRIORITY.HIGHT);
		
		NewBie.RecordNewbieOp("Gamble","OpenSetting");
		
	}
	
	private void OnRaffleClick(GameObject go)
	{
		if(!canContinue() || !isLoopFinish)
			return ;
		// Clears the previous result before sending the choice; preDone false makes the auto loop
		// wait for this spin.
		loopCirle.seletedItem.mask.gameObject.SetActive(false);
		loopCirle.seletedItem.v = null;
		loopCirle.seletedItem.rid = string.Empty;
		curRid = string.Empty;
		Operation.CmdGambleChoose.Do(GambleMode);
		isLoopFinish = false;
		preDone = false;

		NewBie.RecordNewbieOp("Gamble","GamebleMode=" + GambleMode.ToString());
		
	}
	
	private void OnMopClick(int index)
	{
		if(!isLoopFinish)
			return ;
		
		LPCArray cost = InstanceM.mopData.MopupCost;
		int needVigor =  InstanceM.mopData.Vigor;
		int myVigor = ME.user.QueryAttrib("vigor");
		// Checks vigor first, then cost: too little money shows an alert, too few gems opens
		// recharge.
		if(needVigor > myVigor) {
			App.alart.Show("[d9d9d9]" + L.InstancePanel_Item_34
				+ "[b6ff83]" + L.InstancePanel_Item_35);
			return ;
		}
		
		if(cost[0].AsString == "money"){
			if(cost[1].AsInt > ME.user.QueryAttrib("money")){
				App.alart.Show(L.InstancePanel_Item_36);
				return ;
			}
		}else if(cost[0].AsString == "gem"){
			if(ME.user.QueryGem() < cost[1].AsInt){
				MenuFactory.ShowRechargeDialog();
				return ;
			}
		}  
		
		// Below VIP 3, reaching exactly 3 elite fights blocks mop-up; from VIP 3 up, 3 or more
		// fights blocks it when cons[1] is 0, and otherwise asks to pay cons[0] and cons[1] before
		// going on.
		if(InstancePanel2.instance.instanceType == InstanceM.InstanceType.Elite){

            int vipLv = VipM.GetUserVipRankLevel();
            int times = ME.user.QueryAttrib("elite_fight_times");

            LPCValue cons = ScriptM.Formula<LPCValue>("CALC_ENTER_INSTANCE_COST", vipLv, times);
            
            if(vipLv < 3)
            {
                if ((3 - times) == 0)
                {
                    MessageM.ShowMessage(L.InstancePanel_Item_54);
                    return;
                }
            }
			else if((3 - times) <= 0){
				
				if(cons.AsArray[1].AsInt == 0){
					MessageM.ShowMessage(L.InstancePanel_Item_55);
					return ;
				}
				
				MenuFactory.ShowBoolDialog(string.Empty, 
					string.Format(L.InstancePanel_Item_56, cons.AsArray[0].AsInt, cons.AsArray[1].AsInt),
					OnShowMopConfirm
				);
				return ;
			}
		}
		
		OnShowMopConfirm(null);
	}
	
	private void OnShowMopConfirm(GameObject dialog)
	{
		// Warns first when the raffle has not been used yet.
		if(GetHasSelectedTimes() == 0) {
			MenuFactory.ShowBoolDialog(L.InstanceRaffleUI_19, 
				string.Empty, 
				OnConfirmMop);
		}else {
			OnConfirmMop(null);	
		}
	}
	
	private void OnConfirmMop(GameObject dialog)
	{		
		// Stays true until UpdataShow runs; the gamble is finished before the mop-up command is
		// sent.
		isWaitUpdata = true;
		Operation.CmdGambleFinish.Do();
		if(InstancePanel2.instance.instanceType == InstanceM.InstanceType.FestivalActivity 
		|| InstancePanel2.instance.instanceType == InstanceM.InstanceType.WEEKEND){
			Operation.CmdActivityInstanceMopUp.Go(InstanceM.mopData.Cn());
		}else{
			Operation.CmdInstanceMopUp.Go(InstanceM.mopData.Cn());
		}
		SoundPlay.Stop();
		SoundPlay.Play("instance_bonus", false, false);
	}
	
	public bool IsWaitUpdata {
		get {
			return isWaitUpdata;
		}
	}
}
