/*
 * Drives the daily sign-in panel. A check button sends the sign-in command, and reward steps from
 * the CALC_SIGN_IN_REWARD formula are compared with the user's sign_in count and sign_in_bonus
 * value. A step is shown completed once sign_in reaches it, and it is claimable while it also lies
 * above sign_in_bonus. Claimable steps glow, enable the reward button and add to the menu hint
 * count. Start registers a trigger on sign_in_time, sign_in and sign_in_bonus that refreshes
 * labels, button, items and hint, and OnDestroy removes it by the same instance-id key.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class DailyCheckReward : ActivityPanel {
	
	public GameObject checkBtn;
	public UILabel label1;
	public UILabel label2;

	/// <summary>
	/// Step number of the selected item, or 0 when nothing is selected. Unlike the other panels,
	/// its setter does not refresh the reward button.
	/// </summary>
	private int _selectStep = 0;
	public int selectedStep {
		get { return _selectStep; }
		set { 
			_selectStep = value;
		}
	}
	
	void Start()
	{
		Scheduler.Call(delegate{
			InitReward();
		  InitImage();
		  InitLabel();
		  UpdateItems();
		  checkBtn.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender) 
		  {
			  //do for sign_in
			  if (IsChecked())  return;
			  // When already checked, the click does nothing. Otherwise the sign-in request goes
			  // out, and the field trigger refreshes the panel once the fields change.
			  Logic.Operation.CmdSignIn.Go();
		  };
		  ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(),
		  new string[] 
		  {
			  "sign_in_time",
			  "sign_in",
			  "sign_in_bonus"
		  },new Task(delegate(object para, object[] list)
		  {
			    InitLabel();
			    UpdateRewardBtn();
			    UpdateItems();
			    UpdateHint();
		  })); 
		});
	}
	
	void OnDestroy()
	{
		if (ME.isInGame)
			ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
	}

	void InitLabel()
	{
		if (IsChecked())
		{
			label1.text = string.Format(L.DailyCheckReward_1, "[ffc75a]");
			label2.text = string.Format(L.DailyCheckReward_2, "[ffc75a]", ME.user.QueryAttrib("sign_in"));

			checkBtn.GetComponentInChildren<UILabel>().text = L.DailyCheckReward_3;

			// Grays the button once signed in; the else branch removes the gray again.
			GrayCtr.StartGray(checkBtn);
		}
		else
		{
			label1.text = string.Format(L.DailyCheckReward_4, "[ffc75a]");
			label2.text = string.Format(L.DailyCheckReward_5, "[ffc75a]", ME.user.QueryAttrib("sign_in"));

			checkBtn.GetComponentInChildren<UILabel>().text = L.DailyCheckReward_6;

			GrayCtr.StopGray(checkBtn);
		}
	}

	bool IsChecked()
	{
		// Reaching 30 sign-ins counts as checked regardless of sign_in_time. Below that,
		// GameUtil.IsGetReward decides from sign_in_time.
		if (ME.user.QueryAttrib("sign_in") >= 30) return true;
		else return GameUtil.IsGetReward(ME.user.QueryAttrib("sign_in_time"), 5);
	}
	
	protected override LPCValue GetRewardData()
	{
		return ScriptM.Formula<LPCValue>("CALC_SIGN_IN_REWARD");
	}
	
	void UpdateItems()
	{
		int sign_in = ME.user.QueryAttrib("sign_in");
		int bonus = ME.user.QueryAttrib("sign_in_bonus");
		
		for(int i = 0; i < items.Count; i++)
		{
			int step = items[i].data.AsMapping["step"].AsInt;
			items[i].SetNum(step + L.DailyCheckReward_7);

			if (step <= sign_in)    
			{			
				items[i].SetCompleted(true);
			}
			else
			{
				items[i].SetCompleted(false);
			}


			// Claimable range is above sign_in_bonus and at most sign_in. With sign_in 7, bonus 3
			// and steps 3, 5, 7, 10, steps 5 and 7 glow, while 3, 5 and 7 are shown completed.
			if (step <= sign_in && step > bonus )
			{
				// Assigns the first claimable item directly, without ItemSelected, so selectedStep
				// is left unchanged.
				if (selectedItem == null) selectedItem = items[i];
				EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2",  items[i].transform, new Vector3(0.5f,0.5f,0.5f));
			} 
			else
			{
				EffectHintTool.Get(items[i].gameObject).DetachEffect();
			}
		}
		
		if (selectedItem != null && selectedItem.gameObject.activeInHierarchy)
		{
			ShowDesc(selectedItem.data);
		}
	}
	
	protected override void UpdateRewardBtn()
	{		
		int sign_in = ME.user.QueryAttrib("sign_in");
		int bonus = ME.user.QueryAttrib("sign_in_bonus");
		int step = 0;
		
		for(int i = 0; i < items.Count; i++)
		{
			step = items[i].data.AsMapping["step"].AsInt;
			
			// Enables the button on the first claimable step found and returns; with none found,
			// the button is disabled.
			if (step <= sign_in && step > bonus )   
			{		
				EnableRewardBtn(true);
				return;
			}
		}
		
		EnableRewardBtn(false);
	}
	
	protected override void GetReward()
	{
		int sign_in = ME.user.QueryAttrib("sign_in");
		int bonus = ME.user.QueryAttrib("sign_in_bonus");
		int step = 0;
		
		NewBie.RecordNewbieOp("GetActivityReward", "DailyCheckReward");
		
		for(int i = 0; i < items.Count; i++)
		{
			step = items[i].data.AsMapping["step"].AsInt;
			
			if (step <= sign_in && step > bonus )
			{
				return ;
			}
		}
	}
	
	public override void Init()
	{
		menuHint.gameObject.SetActive(false);    //初始不显示
	}

	public override void UpdateHint()
	{
		LPCValue reward = GetRewardData();
		int sign_in = ME.user.QueryAttrib("sign_in");
		int bonus = ME.user.QueryAttrib("sign_in_bonus");

		int step = 0;
		int hintCount = 0;

		if (NewBie.Step >= 1400)   //如果新手引导没有进行完成，则不会出现活动的红点
		{
			if (IsChecked() == false)
			{
				hintCount++;
			}

			// Counts from fresh formula data rather than from the items. With sign_in 7, bonus 3
			// and steps 3, 5, 7, 10, an unchecked user gets a count of 3: one for signing in and
			// two claimable steps.
			for(int i = 0; i < reward.AsArray.Count; i++)
			{
				step = reward.AsArray[i].AsMapping["step"].AsInt;
				
				if (step <= sign_in && step > bonus )
				{
					hintCount++;
				}
			}
		}

		UpdateMenuHint(hintCount);
	}
	
	protected override void ItemSelected(ActivityItem item)
	{
		base.ItemSelected(item);
		
		if (item == null) 
			selectedStep = 0;
		else
			selectedStep = item.data.AsMapping["step"].AsInt;
	}
	
}
