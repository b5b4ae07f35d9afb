/*
 * Drives the VIP feedback activity panel. Reward tiers from CALC_FEEDBACK_ACTIVITY_REWARD each
 * need a VIP level, and GetHolidayFinished decides whether the user's VIP rank reaches a tier.
 * Tier ids are counted from 1, while items and ActivityM.GetHolidayFBBonus use 0-based indices, so
 * the selected id is reduced by one before those checks. Start fills labels and items, then
 * refreshes on charge_vip or vip_feedback_bonus field changes and on the msg_notify_activity_time
 * message. Update rewrites the remaining-time label every frame.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class HolidayFeedback : ActivityPanel {
	public UILabel label1;
	public UILabel label2;
	public UILabel label3;	
	
	public CButton chargeBtn;	
	
	private int _selectedID = 0;
	public int selectedID {
		get { return _selectedID; }
		set { 
			_selectedID = value;
			// Changing the selection re-evaluates the reward button. An id of 0 maps to index -1,
			// which GetHolidayFinished rejects, so the button is disabled.
			UpdateRewardBtn();
		}
	}

	private int rewardCount;

	void Start()
	{
		Scheduler.Call(delegate{
		  label1.text = "[ffc75a]" + L.HolidayFeedback_1;
		  label2.text = "[ffc75a]" + L.HolidayFeedback_2;
		  label3.text = "[df624d]" + L.HolidayFeedback_3;
		  
		  chargeBtn.ClickHandler += ChargeBtnURL;

		  InitReward();		  
		  InitImage();
		  UpdateItems();
		  MsgM.RegisterDoneHook("msg_notify_activity_time", "feedback", delegate(string cmd, LPCValue para)
		  {
			  // Unity's overloaded comparison makes this true once the component is destroyed, so
			  // a late message does nothing.
			  if (this == null) return;
			  UpdateHint();
			  UpdateRewardBtn();
		  });
		  ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(),
		  new string[] 
		  {
			  "vip_feedback_bonus",
			  "charge_vip"
		  },new Task(delegate(object para, object[] list)
		  {
			    UpdateRewardBtn();
			    UpdateHint();
			    UpdateItems();
		  })); 
		});
	}

	void Update()
	{
		Scheduler.Call(delegate{
			// A finish time of 0 shows the fixed text and skips the countdown.
			if (ActivityM.vipFeedbackFinishTime == 0) 
			{
				if (label2 != null) label2.text = L.HolidayFeedback_4;
				return;
			}


			System.TimeSpan time = GameUtil.GetTimeSpan(ActivityM.vipFeedbackFinishTime);	
			if(time.Days >= 1)
			{
				label2.text = string.Format ("[ffc75a]" + L.HolidayFeedback_5, time.Days, time.Hours);
			}
			else if (time.Hours >= 1)
			{
				label2.text = string.Format ("[ffc75a]" + L.HolidayFeedback_6, time.Hours, time.Minutes);
			}
			else if (time.Seconds >= 0)
			{
				label2.text = string.Format ("[ffc75a]" + L.HolidayFeedback_7, time.Minutes);
			}
			else
			{
				label2.text = L.HolidayFeedback_8;
			}
		  
		});
	}

	void OnDestroy()
	{
		Scheduler.Call(delegate{
			if (ME.isInGame)
				ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
		});	
	}
	
	protected override void InitReward()
	{
		base.InitReward ();

		// UpdateDesc sets rewardCount, which the UpdateItems loop relies on, so InitReward has to
		// run first.
		UpdateDesc ();
	}

	void UpdateDesc()
	{
		rewardCount = reward.AsArray.Count;

		int holidayNum = 0;
		
		for(int i = 0; i < rewardCount; i++)
		{			
			// Counts reached tiers for the summary label and marks claimed ones completed.
			if (GetHolidayFinished(i)) 
			{
				holidayNum ++;
				if (ActivityM.GetHolidayFBBonus(i) && items[i] != null)
				{
					items[i].SetCompleted(true);
				}
			}

			items[i].SetNum("VIP" + reward.AsArray[i].AsMapping["vip"].AsInt);
		}
		
		// Shows whole days left. When a finish time is set, Update overwrites this label with its
		// countdown on the next frame.
		label2.text = string.Format("[ffc75a]" + L.HolidayFeedback_9, GameUtil.GetTimeSpan(ActivityM.vipFeedbackFinishTime).Days);            
		label3.text = string.Format("[df624d]" + L.HolidayFeedback_10, holidayNum, rewardCount);            
	}

	void UpdateItems()
	{
		reward = GetRewardData();
		
		for(int i = 0; i < rewardCount; i++)
		{
			items[i].data = reward.AsArray[i];
			// Only tiers that are reached but not yet claimed glow.
			if (GetHolidayFinished(i) && !ActivityM.GetHolidayFBBonus(i))
			{
				EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[i].transform, new Vector3(0.5f,0.5f,0.5f));
			} 
			else
			{
				EffectHintTool.Get(items[i].gameObject).DetachEffect();
			}

			if (ActivityM.GetHolidayFBBonus(i) && items[i] != null)
			{
				items[i].SetCompleted(true);
			}
		}
		
		if (selectedItem != null && selectedItem.gameObject.activeInHierarchy)
		{
			ShowDesc(selectedItem.data);
		}

		UpdateDesc();
	}
	
	bool GetHolidayFinished(int id)
	{
		LPCValue reward = GetRewardData();

		int vipLv = VipM.GetUserVipRankLevel();
		
		// No VIP rank, or an index outside the reward list, gives false. Index 0 is reached by any
		// VIP rank above 0.
		if (vipLv == 0 || id < 0 || id >= reward.AsArray.Count) return false;
		
		if (id == 0) return true;
		
		int vip = reward.AsArray[id].AsMapping["vip"].AsInt;
		// A tier is reached at its own VIP level or when the rank is above the previous tier's
		// level. With tier levels 1, 3, 5, a rank of 4 reaches index 2, but a rank of 3 does not.
		if (vipLv >= vip) 	return true;
		else if (id > 0 && vipLv > reward.AsArray[id - 1].AsMapping["vip"].AsInt)
			return true;
		else return false;
	}
	
	protected override void UpdateRewardBtn()
	{		
		if (GetHolidayFinished(_selectedID - 1) && !ActivityM.GetHolidayFBBonus(_selectedID - 1))   EnableRewardBtn(true);    
		else EnableRewardBtn(false);
	}

	public override void UpdateHint()
	{
		UpdateMenuHint(ActivityM.HolidayRewardNum());
	}

	protected override void GetReward()
	{
		// Past the finish time, the claim is refused with a message and nothing is sent.
		if (Communicate.ServerTime > ActivityM.vipFeedbackFinishTime)
		{
			MessageM.ShowMessage(L.HolidayFeedback_11);
			return ;
		}
		if (selectedID != 0) 
			Logic.Operation.CmdFetchVipFeedback.Go(selectedID);
		NewBie.RecordNewbieOp("GetActivityReward", "HolidayFeedback");
	}
	
	protected override LPCValue GetRewardData()
	{
		return ScriptM.Formula<LPCValue>("CALC_FEEDBACK_ACTIVITY_REWARD");
	}
	
	protected override void ItemSelected(ActivityItem item)
	{
		base.ItemSelected(item);
		
		if (item == null) 
			selectedID = 0;
		else
			selectedID = item.data.AsMapping["id"].AsInt;
	}
	
	public override void Init ()
	{
		// The hint is shown until server time passes the finish time.
		if (Communicate.ServerTime <= ActivityM.vipFeedbackFinishTime)
		{
			menuHint.gameObject.SetActive(true);
		}
		else
		{
			menuHint.gameObject.SetActive(false);  
		}
	}

	void ChargeBtnURL(GameObject sender)
	{
		VipUI.Charge();
	}

}
