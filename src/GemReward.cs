/*
 * Drives the daily charge reward panel, with a charge button that opens the VIP charge UI.
 * ActivityM.GetDailyChargeBonus gives a state that sets every item alike: 0 leaves them plain, 1
 * makes them glow and enables the reward button, and 2 marks them completed. A trigger on
 * charge_vip, daily_charge and daily_charge_bonus refreshes the button, hint and items, and
 * OnDestroy removes it by the instance-id key.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class GemReward : ActivityPanel {
	public CButton chargeBtn;
	public UILabel title2;
		
	void Start()
	{
		Scheduler.Call(delegate{
		  chargeBtn.ClickHandler += ChargeBtnURL;

		  InitReward();
		  InitImage();
		  UpdateItems();
		  ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(),
		  new string[] 
		  {
			  "charge_vip",
			  "daily_charge",
			  "daily_charge_bonus"
		  },new Task(delegate(object para, object[] list)
		  {
			    UpdateRewardBtn();
			    UpdateHint();
			    UpdateItems();
		  })); 
		});
	}
	
	void OnDestroy()
	{
		if (ME.isInGame)
			ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
	}

	protected override void ShowCountDown ()
	{
		// The countdown is taken from the daily_charge timer.
		ActivityUI.singleton.ShowCountDown(ActivityM.GetCountTime("daily_charge"));
	}

	protected override void UpdateRewardBtn ()
	{
		if (ActivityM.GetDailyChargeBonus() == 1)   EnableRewardBtn(true);
		else EnableRewardBtn(false);
	}

	public override void UpdateHint()
	{
		UpdateMenuHint(ActivityM.GetDailyChargeBonusNum());
	}

	void UpdateItems()
	{
		int bonus = ActivityM.GetDailyChargeBonus();

		for(int i = 0; i < items.Count; i++)
		{
			// Evaluates the reward formula again for each item and assigns entry i to item i.
			items[i].data = GetRewardData().AsArray[i];


			if (bonus == 0)
			{
				EffectHintTool.Get(items[i].gameObject).DetachEffect();
				items[i].SetCompleted(false);
			}
			else if (bonus == 1)
			{
				EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2",  items[i].transform, new Vector3(0.5f,0.5f,0.5f));
				items[i].SetCompleted(false);
			}
			else if (bonus == 2)
			{
				EffectHintTool.Get(items[i].gameObject).DetachEffect();
				items[i].SetCompleted(true);
			}
		}
		
		if (selectedItem != null && selectedItem.gameObject.activeInHierarchy)
		{
			ShowDesc(selectedItem.data);
		}
	}

	void ChargeBtnURL(GameObject sender)
	{
		VipUI.Charge();
	}
	
	protected override void GetReward()
	{
		LPCValue bonus = ME.user.Query("daily_charge_bonus");
		int step = 1;
		if (bonus != null && bonus.IsArray)
		{
			// The next step to fetch is one past the number of entries already in
			// daily_charge_bonus. Two entries fetch step 3, and a missing or non-array value
			// fetches step 1.
			step = bonus.AsArray.Count +1;
		}
		Operation.CmdFetchDailyChargeBonus.Go(step);

		NewBie.RecordNewbieOp("GetActivityReward", "GemReward");
	}

	protected override LPCValue GetRewardData ()
	{
		return ScriptM.Formula<LPCValue>("CALC_DAILY_CHARGE_REWARD");
	}

	public override void Init()
	{
		// The hint shows while the state is 0 or 1, and hides at 2.
		if (ActivityM.GetDailyChargeBonus() <= 1)
		{
			menuHint.gameObject.SetActive(true);
		}
		else
		{
			menuHint.gameObject.SetActive(false);    
		}
	}
}
