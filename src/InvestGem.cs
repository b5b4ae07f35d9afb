/*
 * Runs a three-tier gem investment activity page. The player picks a tier with one of the
 * investBtns, buys it with gems once the VIP and previous-tier conditions hold, and then claims
 * four rebate items: daily, first, second and final. Start wires the tier buttons and registers a
 * trigger on the user dbase field "gem_investment", so each change to that field refreshes hints,
 * items, labels and the buy button; OnDestroy removes the trigger under the same instance-ID key.
 * selectedStep is the zero-based tier index that all methods share, and server calls and formulas
 * receive it plus one.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class InvestGem : ActivityPanel
{
	public UILabel label1;

	public UILabel label2;

	public UILabel label3;

	public UILabel TimeLabel;

	/// <summary>
	/// One button per tier, where a button's list index becomes selectedStep; SetBtnEffect only
	/// handles indices 0 to 2.
	/// </summary>
	public List<GameObject> investBtns;

	/// <summary>
	/// Button this panel creates in slot 2 of the shared info panel, kept so that SetBuyButton can
	/// gray or ungray it later.
	/// </summary>
	private GameObject buyBtn;

	/// <summary>
	/// -1 means no tier is chosen yet; UpdateHint picks the first tier that has something to claim
	/// while it is still -1, and Start and GetRewardData fall back to 0.
	/// </summary>
	private int selectedStep = -1;

	/// <summary>
	/// Gem price of each tier, indexed by selectedStep.
	/// </summary>
	private int[] gemCost = COST.BUY_DEMON_STATUE;

	//收集数据，展示
	void Start()
	{
		Scheduler.Call(() =>
		               {
			// Defaulting to tier 0 before the refresh calls keeps later indexing of gemCost and
			// items in range.
			if(selectedStep == -1)
			{
				selectedStep = 0;
			}

			InitImage();
			SetBuyButton();
			UpdateData();
			if(investBtns != null)
			{
				for(int i = 0 ; i < investBtns.Count ; i++)
				{
					investBtns[i].GetComponent<CButton>().ClickHandler += InvestBtnClick;
				}
			}

			// The instance ID string is the key that OnDestroy uses to remove exactly this
			// registration.
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[]{"gem_investment"},
			                                         new Task(
				(cmd, para) =>
				{
					UpdateHint();
					UpdateItems();
					UpdateLabels();
					InitImage();
					UpdateRewardBtn();
					SetBuyButton();
				}	
			));
		}
		               );
	}

	/// <summary>
	/// Each time the panel is shown it refreshes for the tier that is already selected.
	/// </summary>
	public override void Show()
	{
		base.Show();
		UpdateData();
	}

	/// <summary>
	/// GetGemInvestStep counts the tiers already bought. If that count reaches selectedStep + 1,
	/// the selected tier is owned and the slot-2 button is removed; otherwise the button is added.
	/// For example, step 1 with selected 0 gives 1 &gt;= 1, so the button is removed, while
	/// selected 1 gives 1 &lt; 2, so it is added.
	/// </summary>
	private void SetBuyButton()
	{
		if(ActivityUI.singleton != null)
		{
			ScrollInfoPanel panel = ActivityUI.singleton.infoPanel;
			if(panel != null)
			{
				if(Logic.ActivityM.GetGemInvestStep() >= selectedStep + 1)
				{
					if(panel.isExsitButton(2))
					{
						panel.ClearButton(2);
					}
				}
				else
				{
					if(!panel.isExsitButton(2))
					{
						buyBtn = panel.AddButton(ActivityUI.singleton.buyBtn,
						                         new ScrollInfoPanel.ButtonClickCallBack(
							(sender) =>
							{
								BuyStatue();
							}
						)
						);
					}
				}

				if(buyBtn != null)
				{
					// The button is grayed while an earlier tier is still unbought: step 0 with
					// selected 2 is grayed, and step 1 with selected 1 is active.
					if(Logic.ActivityM.GetGemInvestStep() < selectedStep)
					{
						GrayCtr.StartGray(buyBtn);
					}
					else
					{
						GrayCtr.StopGray(buyBtn);
					}
				}
			}
		}
	}

	/// <summary>
	/// Refresh order after a tier change: reward items first, then status marks and selection, then
	/// the buy button and labels.
	/// </summary>
	private void UpdateData()
	{
		InitReward();
		UpdateItems();
		SetBuyButton();
		UpdateLabels();
	}

	/// <summary>
	/// Clicking the tier that is already selected does nothing; any other tier becomes selected and
	/// triggers a full refresh.
	/// </summary>
	private void InvestBtnClick(GameObject sender)
	{
		for(int i = 0 ; i < investBtns.Count ; i++ )
		{
			if(investBtns[i] == sender && i != selectedStep)
			{
				selectedStep = i;
				UpdateData();
			}
		}
	}

	/// <summary>
	/// Checks run in this order: the user must have some VIP spending, tier index 1 needs VIP level
	/// 3, tier index 2 needs level 5, and then a purchase happens only if the selected tier is
	/// exactly the next one and the gems suffice. For example, with step 1, selected 1 and enough
	/// gems for gemCost[1], CmdInvestGem.Go(2) is sent; if the selected tier is not the next one,
	/// nothing happens and no message is shown.
	/// </summary>
	private void BuyStatue()
	{
		if(selectedStep >= 0 && Logic.VipM.GetUserVipCost() <= 0)
		{
			MessageM.ShowMessage(L.InvestGem_16);
			return;
		}

		if(selectedStep == 1 && Logic.VipM.GetUserVipLevel() < 3)
		{
			MessageM.ShowMessage(L.InvestGem_17);
			return;
		}

		if(selectedStep == 2 && Logic.VipM.GetUserVipLevel() < 5)
		{
			MessageM.ShowMessage(L.InvestGem_18);
			return;
		}

		if(selectedStep < 3 && Logic.ActivityM.GetGemInvestStep() == selectedStep)
		{
			if(Logic.ME.user.QueryGem() < gemCost[selectedStep])
			{
				MessageM.ShowMessage(L.InvestGem_19);
				return;
			}
			Logic.Operation.CmdInvestGem.Go(selectedStep + 1);
		}

		return;
	}

	void OnDestroy()
	{
		// Removal is deferred and skipped outside the game, and it uses the same key that Start
		// registered.
		Scheduler.Call(
			() =>
			{
				if(Logic.ME.isInGame)
				{
					Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
				}
			}
		);
	}

	protected override void InitImage()
	{
		ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_invest", (ob) => {
			// The callback runs when the download completes, so it checks image before assigning
			// the texture.
			if(image == null)
			{
				return;
			}
			image.mainTexture = ob as Texture;
		}, ResourceCtr.PRIORITY.NORMAL);
	}

	protected override void ShowCountDown()
	{
		// Clears the countdown label shared by all activities and shows this activity's remaining
		// time in its own TimeLabel instead.
		ActivityUI.singleton.timeLabel.text = string.Empty;
		if(TimeLabel != null)
		{
			TimeLabel.text = (Logic.ActivityM.GetCountTime("gem_investment")).ToString();
		}
	}

	private void UpdateLabels()
	{
		int curStep = Logic.ActivityM.GetGemInvestStep();
		// First branch: nothing is bought yet, or the selected tier is beyond what is owned. It
		// shows the tier's price, and for tiers 1 and 2 label3 varies by whether the previous tier
		// is bought (curStep < selectedStep).
		if((curStep == 0 || selectedStep + 1 > curStep) && selectedStep < 3)
		{
			label1.text = string.Format(L.InvestGem_1, "[ffc75a]", gemCost[selectedStep]);
			label2.text = "[ffc75a]" + L.InvestGem_2;
			if (selectedStep == 0)
			{
				label3.text = "[df624d]" + L.InvestGem_7;
			}
			else if(selectedStep == 1)
			{
				if (curStep < 1)
				{
					label3.text = "[df624d]" + L.InvestGem_20;
				}else{
					label3.text = "[df624d]" + L.InvestGem_8;
				}
			}
			else if (selectedStep == 2)
			{
				if (curStep < 2)
				{
					label3.text = "[df624d]" + L.InvestGem_21;

				}else{
					label3.text = "[df624d]" + L.InvestGem_9;
				}
			}
		}
		else
		{				
			// Second branch: the selected tier is owned, so label3 shows a finished text, a day
			// countdown or a closing text.
			label1.text = "[ffc75a]" + L.InvestGem_5;
			label2.text = "[ffc75a]" + L.InvestGem_6;
			// Days left out of 29, clamped at 0: 10 elapsed days shows 19, and 35 elapsed days
			// shows 0, which selects the closing text.
			int time = 29 - Logic.ActivityM.GetGemInvestDays(0, selectedStep);
			time = Mathf.Max(0, time);
			if(selectedStep == 0)
			{
				// The finished text needs both a later step count and IsInvestFinished for this
				// tier.
				if(curStep >= 1 && Logic.ActivityM.IsInvestFinished(0))
				{
					label3.text = "[df624d]" + L.InvestGem_22;
				}
				else if(time > 0)
				{
					label3.text = "[df624d]" + string.Format(L.InvestGem_10, time);
				}
				else
				{
					label3.text = "[df624d]" + L.InvestGem_13;
				}
			}
			else if(selectedStep == 1)
			{
				if(curStep >= 2 && Logic.ActivityM.IsInvestFinished(1))
				{
					label3.text = "[df624d]" + L.InvestGem_23;
				}
				else if(time > 0)
				{
					label3.text = "[df624d]" + string.Format(L.InvestGem_11, time);
				}
				else
				{
					label3.text = "[df624d]" + L.InvestGem_14;
				}
			}
			else if(selectedStep == 2)
			{
				if(curStep >= 3 && Logic.ActivityM.IsInvestFinished(2))
				{
					label3.text = "[df624d]" + L.InvestGem_24;
				}
				else if(time > 0)
				{
					label3.text = "[df624d]" + string.Format(L.InvestGem_12, time);
				}
				else
				{
					label3.text = "[df624d]" + L.InvestGem_15;
				}
			}
		}
	}

	protected override void InitReward()
	{
		// When items already exist they are reused and refilled from the current reward; otherwise
		// the base class builds them. The first item is selected afterwards.
		if(items.Count > 0)
		{
			for(int i = 0 ; i < reward.AsArray.Count ; i++)
			{
				LPCValue item = reward.AsArray[i];
				ActivityItem info = null;
				if(items != null && items.Count > i && items[i] != null)
				{
					info = items[i];
				}
				else
				{
					GameObject go = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
					go.SetActive(true);
					info = go.GetComponent<ActivityItem>();
				}
				info.SetItem(item);
			}
		}
		else
		{
			base.InitReward();
		}
		ItemSelected(items[0]);
	}

	/// <summary>
	/// Assumes at least four items: 0 daily, 1 first rebate, 2 second rebate and 3 final rebate.
	/// Checks run from final down to daily, so the last assignment to selected, which is the
	/// lowest-index claimable item, wins. For example, if the daily rebate is claimed and the first
	/// rebate is unclaimed with fewer than 30 days, items[1] is selected.
	/// </summary>
	private void UpdateItems()
	{
		reward = GetRewardData();

		for(int i = 0 ; i < reward.AsArray.Count ; i++)
		{
			LPCValue item = reward.AsArray[i];
			items[i].SetItem(item);
		}

		bool showEffect = false;
		ActivityItem selected = null;
		if(Logic.ActivityM.IsCurStepInvested(selectedStep))
		{
			
			//最后返点
			if(Logic.ActivityM.IsGetFinalRebat(selectedStep))
			{
				items[3].SetCompleted(true);
				EffectHintTool.Get(items[3].gameObject).DetachEffect();
			}
			else if(Logic.ActivityM.GetGemInvestDays(0, selectedStep) >= 29)
			{
				items[3].SetCompleted(false);
				EffectHintTool.Get(items[3].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[3].transform, new Vector3(0.5f, 0.5f, 0.5f));
				selected = items[3];
				showEffect = true;
			}
			else
			{
				items[3].SetCompleted(false);
				EffectHintTool.Get(items[3].gameObject).DetachEffect();
			}

			//第二次返点
			if(Logic.ActivityM.IsGetInvestRebate(2, selectedStep))
			{
				items[2].SetCompleted(true);
				EffectHintTool.Get(items[2].gameObject).DetachEffect();
			}
			else if(Logic.ActivityM.GetGemInvestDays(2, selectedStep) < 30)
			{
				items[2].SetCompleted(false);
				EffectHintTool.Get(items[2].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[2].transform, new Vector3(0.5f, 0.5f, 0.5f));
				selected = items[2];
				showEffect = true;
			}
			else
			{
				items[2].SetCompleted(true);
				EffectHintTool.Get(items[2].gameObject).DetachEffect();
			}

			//第一次返点
			if(Logic.ActivityM.IsGetInvestRebate(1, selectedStep))
			{
				items[1].SetCompleted(true);
				EffectHintTool.Get(items[1].gameObject).DetachEffect();
			}
			else if(Logic.ActivityM.GetGemInvestDays(1, selectedStep) < 30)
			{
				items[1].SetCompleted(false);
				EffectHintTool.Get(items[1].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[1].transform, new Vector3(0.5f, 0.5f, 0.5f));
				selected = items[1];
				showEffect = true;
			}
			else
			{
				items[1].SetCompleted(true);
				EffectHintTool.Get(items[1].gameObject).DetachEffect();
			}

			//每日返点
			if(Logic.ActivityM.IsGetRabate(selectedStep))
			{
				items[0].SetCompleted(true);
				EffectHintTool.Get(items[0].gameObject).DetachEffect();
			}
			else
			{
				items[0].SetCompleted(false);
				EffectHintTool.Get(items[0].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[0].transform, new Vector3(0.5f, 0.5f, 0.5f));
				selected = items[0];
				showEffect = true;
			}
		}
		else
		{
			// For a tier that is not bought, every item is cleared and loses its glow.
			items[0].SetCompleted(false);
			items[1].SetCompleted(false);
			items[2].SetCompleted(false);
			items[3].SetCompleted(false);
			EffectHintTool.Get(items[0].gameObject).DetachEffect();
			EffectHintTool.Get(items[1].gameObject).DetachEffect();
			EffectHintTool.Get(items[2].gameObject).DetachEffect();
			EffectHintTool.Get(items[3].gameObject).DetachEffect();
		}

		if(selected == null)
		{
			ItemSelected(items[0]);
		}
		else
		{
			ItemSelected(selected);
		}

		// The description is shown only for a selected item that is visible in the hierarchy.
		if(selectedItem != null && selectedItem.gameObject.activeInHierarchy)
		{
			ShowDesc(selectedItem.data);
		}

		// The tier button glows whenever any of its items glows.
		SetBtnEffect(selectedStep, showEffect);
	}

	/// <summary>
	/// Claim enablement follows the same rules as the glow in UpdateItems: rebates 1 and 2 while
	/// days &lt;= 29, and the final rebate from day 29 on, all only for a bought tier.
	/// </summary>
	protected override void UpdateRewardBtn()
	{
		if(selectedItem == items[0])
		{
			if(Logic.ActivityM.IsCurStepInvested(selectedStep) && (!Logic.ActivityM.IsGetRabate(selectedStep)))
			{
				EnableRewardBtn(true);
			}
			else
			{
				EnableRewardBtn(false);
			}
		}
		else if(selectedItem == items[1])
		{
			if (Logic.ActivityM.IsCurStepInvested(selectedStep) && !Logic.ActivityM.IsGetInvestRebate(1, selectedStep) && Logic.ActivityM.GetGemInvestDays(1, selectedStep) <= 29)
			{
				EnableRewardBtn(true);
			}
			else
			{
				EnableRewardBtn(false);
			}
		}
		else if(selectedItem == items[2])
		{
			if (Logic.ActivityM.IsCurStepInvested(selectedStep) && !Logic.ActivityM.IsGetInvestRebate(2, selectedStep) && Logic.ActivityM.GetGemInvestDays(2, selectedStep) <= 29)
			{
				EnableRewardBtn(true);
			}
			else
			{
				EnableRewardBtn(false);
			}
		}
		else if(selectedItem == items[3])
		{
			if (Logic.ActivityM.IsCurStepInvested(selectedStep) && !Logic.ActivityM.IsGetFinalRebat(selectedStep) && Logic.ActivityM.GetGemInvestDays(0, selectedStep) >= 29)
			{
				EnableRewardBtn(true);
			}
			else
			{
				EnableRewardBtn(false);
			}
		}
	}

	/// <summary>
	/// Loops over bought tiers only (0 to step - 1) and counts up to four claimable items per tier,
	/// skipping tiers whose investment is finished. The sum drives the menu hint, and each tier
	/// button glows if its own count is above zero.
	/// </summary>
	public override void UpdateHint()
	{
		int hintShow = 0;

		for(int i = 0 ; i < Logic.ActivityM.GetGemInvestStep() ; i++)
		{
			int hint = 0;
			if(!Logic.ActivityM.IsInvestFinished(i) && !Logic.ActivityM.IsGetInvestRebate(1, i) && Logic.ActivityM.GetGemInvestDays(1, i) <= 29)//第一次可领
			{
				hint++;
			}
			if (!Logic.ActivityM.IsInvestFinished(i) && !Logic.ActivityM.IsGetInvestRebate(2, i) && Logic.ActivityM.GetGemInvestDays(2, i) <= 29)//第二次可领
			{
				hint++;
			}
			if (!Logic.ActivityM.IsInvestFinished(i) && !Logic.ActivityM.IsGetRabate(i))//每日可领
			{
				hint++;
			}
			if (!Logic.ActivityM.IsInvestFinished(i) && !Logic.ActivityM.IsGetFinalRebat(i) && Logic.ActivityM.GetGemInvestDays(0, i) >= 29)//最终返点
			{
				hint++;
			}

			hintShow += hint;

			if(selectedStep == -1 && hint > 0)
			{
				selectedStep = i;
			}

			SetBtnEffect(i, hint > 0);
		}

		UpdateMenuHint(hintShow);
	}

	private void SetBtnEffect(int index, bool isShow)
	{
		// Indices above 2 are ignored, so a fourth item or tier never reaches investBtns.
		if (investBtns == null || index > 2)
		{
			return;
		}
		
		GameObject go = investBtns[index];
		if(go != null)
		{
			if(isShow)
			{
				EffectHintTool.Get(go).AttachEffect("EffectPrefabs/ef_ui_041", go.transform);
			}
			else
			{
				EffectHintTool.Get(go).DetachEffect();
			}
		}
	}

	/// <summary>
	/// Arguments are (rebate kind, final flag, 1-based tier): daily is (0,0), first is (1,0),
	/// second is (2,0) and final is (0,1).
	/// </summary>
	protected override void GetReward()
	{
		if(selectedItem == items[0])
		{
			Logic.Operation.CmdFetchGemInvestmentDailyRebate.Go(0, 0, selectedStep + 1);
		}
		else if(selectedItem == items[1])
		{
			Logic.Operation.CmdFetchGemInvestmentDailyRebate.Go(1, 0, selectedStep + 1);
		}
		else if(selectedItem == items[2])
		{
			Logic.Operation.CmdFetchGemInvestmentDailyRebate.Go(2, 0, selectedStep + 1);
		}
		else if(selectedItem == items[3])
		{
			Logic.Operation.CmdFetchGemInvestmentDailyRebate.Go(0, 1, selectedStep + 1);
		}

		NewBie.RecordNewbieOp("GetActivityReward", "InvestGem");
	}

	protected override LPCValue GetRewardData()
	{
		if(selectedStep == -1)
		{
			selectedStep = 0;
		}
		// The reward formula is keyed by the 1-based tier number.
		return ScriptM.Formula<LPCValue>("CALC_GEM_INVEST_REWARD", selectedStep + 1);
	}

	protected override void ItemSelected(ActivityItem item)
	{
		base.ItemSelected(item);
		// Keeps the claim button in step with whichever item was just selected.
		UpdateRewardBtn();
	}

	public override void Init()
	{
		// The menu hint is hidden only when all three tiers are bought and the no-argument
		// IsInvestFinished reports true.
		if ((Logic.ActivityM.GetGemInvestStep() == 3) && ActivityM.IsInvestFinished())
		{
			menuHint.gameObject.SetActive(false);
		}
		else
		{
			menuHint.gameObject.SetActive(true);
		}
	}
}
