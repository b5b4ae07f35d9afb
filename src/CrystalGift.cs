/*
 * Drives the crystal gift activity panel. Reward tiers come from the
 * CALC_CRYSTAL_GIFT_ACTIVITY_REWARD formula, and each tier's id is counted from 1 and shown by the
 * item at index id-1. Per-tier pending bonus counts from ActivityM decide which items glow, which
 * show as completed, and whether the reward button is enabled for the selected tier. Start fills
 * the items, then refreshes them whenever the user's crystal_gift_gem or crystal_gift_bonus fields
 * change, through a trigger keyed by this object's instance id that OnDestroy removes. Claiming
 * walks the tiers in id order to select and fetch pending bonuses.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class CrystalGift : ActivityPanel {
	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	
	/// <summary>
	/// Number of reward tiers, set in InitReward. UpdateItems and GetReward loop over it, so
	/// InitReward has to run before them.
	/// </summary>
	private int rewardCount;
	
	private int _selectedID = 0;
	/// <summary>
	/// Setting the selected tier id refreshes the reward button at once; 0 means no tier is
	/// selected.
	/// </summary>
	public int selectedID {
		get { return _selectedID; }
		set { 
			_selectedID = value;
			UpdateRewardBtn();
		}
	}

	void Start()
	{
		Scheduler.Call(delegate{
		  label1.text = "[ffc75a]" + L.CrystalGift_1;
		  label2.text = "[ffc75a]" + L.CrystalGift_2;
		  label3.text = "[df624d]" + L.CrystalGift_3;

		  // InitReward runs before UpdateItems because it sets rewardCount, which bounds the
		  // UpdateItems loop.
		  InitReward();
		  InitImage();
		  UpdateItems();
		  UpdateTime();
		  ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(),
		  new string[] 
		  {
			  "crystal_gift_gem",
			  "crystal_gift_bonus"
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
		  // The cast truncates, so the countdown refresh runs on every frame whose Time.time falls
		  // in the first second of a minute, for example from 120.0 to 120.99.
		  if ((int)(Time.time % 60) == 0) UpdateTime();
		});
	}

	void UpdateTime()
	{
		System.TimeSpan time = Logic.GameUtil.GetTimeSpan(Logic.ActivityM.CrystalGiftFinishTime);
		// Picks the coarsest unit that fits: at least one day shows days and hours, at least one
		// hour shows hours and minutes, and anything less shows minutes alone.
		if(time.Days >= 1)
		{
			label2.text = string.Format ("[ffc75a]" + L.CrystalGift_4, time.Days, time.Hours);
		}
		else if (time.Hours >= 1)
		{
			label2.text = string.Format ("[ffc75a]" + L.CrystalGift_5, time.Hours, time.Minutes);
		}
		else if (time.Seconds >= 0)
		{
			label2.text = string.Format ("[ffc75a]" + L.CrystalGift_6, time.Minutes);
		}
		else
		{
			label2.text = L.CrystalGift_7;
		}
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

		rewardCount = reward.AsArray.Count;

		for(int i = 1; i <= rewardCount; i++)
		{
			if (items[i-1] != null) 
			{
				items[i-1].SetNum(items[i-1].data.AsMapping["gemNum"].AsInt);

				// A tier counts as completed only when it has no unclaimed bonus left and
				// ActivityM reports it finished for its gemNum amount.
				if (ActivityM.GetCrystalGiftBonus(i) <= 0 && ActivityM.GetCrystalGiftFinished(i, items[i-1].data.AsMapping["gemNum"].AsInt))
				{			
					items[i-1].SetCompleted(true);
				}
			}
		}
	}
	
	void UpdateItems()
	{
		reward = GetRewardData();
		
		for(int i = 0; i < rewardCount; i++)
		{
			items[i].data = reward.AsArray[i];

			if (ActivityM.GetCrystalGiftBonus(i+1) > 0)
			{
				// Tiers with an unclaimed bonus get the glow effect, and all others have it
				// removed, so a claimed tier stops glowing on refresh.
				EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[i].transform, new Vector3(0.5f,0.5f,0.5f));
			} 
			else
			{
				EffectHintTool.Get(items[i].gameObject).DetachEffect();
			}

			if (ActivityM.GetCrystalGiftBonus(i+1) <= 0 && ActivityM.GetCrystalGiftFinished(i+1, items[i].data.AsMapping["gemNum"].AsInt))
			{			
				items[i].SetCompleted(true);
			}
			else
			{
				items[i].SetCompleted(false);
			}

		}

		// Refreshes the description only when the selected item is still active in the hierarchy.
		if (selectedItem != null && selectedItem.gameObject.activeInHierarchy)
		{
			ShowDesc(selectedItem.data);
		}
	}
	
	protected override void UpdateRewardBtn()
	{
		if (ActivityM.GetCrystalGiftBonus(selectedID) > 0)
		{
			EnableRewardBtn(true);
		}
		else
		{
			EnableRewardBtn(false);
		}
	}

	public override void UpdateHint()
	{
		UpdateMenuHint(ActivityM.GetCrystalGiftNum());
	}
	
	void SingelGetReward()
	{
		if (selectedID != 0)
 		   Logic.Operation.CmdFetchCrystalGift.Go(selectedID);
		NewBie.RecordNewbieOp("GetActivityReward", "CrystalGift");
	}
	
	protected override void GetReward()
	{
		int id = 1;

		// Selects the first tier, in id order, with an unclaimed bonus; SingelGetReward then sends
		// the fetch for selectedID.
		if (ActivityM.GetCrystalGiftNum() > 0)
		{
			for(; id <= rewardCount; id++)
			{
				if (ActivityM.GetCrystalGiftBonus(id) > 0)
				{
					ItemSelected(items[id-1]);
					break;
				}
			}
		}

		SingelGetReward();
		
		// If the fetched tier had exactly one bonus left, the selection moves on to the next tier
		// with a pending bonus. For example, counts 0, 1, 2 select id 2, fetch it, then select id
		// 3.
		if (ActivityM.GetCrystalGiftBonus(id) - 1 == 0)
		{
			id ++;
			for(; id <= rewardCount; id++)
			{
				if (ActivityM.GetCrystalGiftBonus(id) > 0)
				{
					ItemSelected(items[id-1]);
					break;
				}
			}
		}

	} 
	
	protected override LPCValue GetRewardData()
	{
		return ScriptM.Formula<LPCValue>("CALC_CRYSTAL_GIFT_ACTIVITY_REWARD");
	}

	public override void Show ()
	{
		base.Show ();

		if (ActivityM.GetCrystalGiftNum() > 0)
		{
			for(int i = 1; i <= rewardCount; i++)
			{
				if (ActivityM.GetCrystalGiftBonus(i) > 0)
				{
					ItemSelected(items[i-1]);
					break;
				}
			}
		}
	}
	
	protected override void ItemSelected(ActivityItem item)
	{
		base.ItemSelected(item);

		if (item == null) 
			selectedID = 0;
		else
			selectedID = item.data.AsMapping["id"].AsInt;
	}
	
	public override void Init()
	{
		// The menu hint stays visible while server time is within the activity's start and finish
		// times, or afterwards as long as unclaimed gifts remain.
		if ((ActivityM.CrystalGiftStartTime <= Communicate.ServerTime && ActivityM.CrystalGiftFinishTime >= Communicate.ServerTime)
		    || ActivityM.GetCrystalGiftNum() > 0)
		{
			menuHint.gameObject.SetActive(true);
		}
		else
		{
			menuHint.gameObject.SetActive(false);
		}
	}

}
