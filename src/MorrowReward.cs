/*
 * Pages through login-bonus rewards one day at a time, with selectedStep as the day shown. Its
 * setter updates the day label and the arrow sprites. Arrow clicks and changes to the
 * "login_bonus" dbase field go through SwithRewards, which reloads that day's rewards, completion
 * marks, claim button, labels and selection. OnDestroy removes the trigger by the same instance-ID
 * key that Start registered.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class MorrowReward : ActivityPanel
{
	public GameObject leftArrow;
	public GameObject rightArrow;

	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	public UILabel dayNum;

	/// <summary>
	/// Days are 1-based; 0 means no day is chosen yet, and UpdateHint replaces 0 with the next
	/// unclaimed day.
	/// </summary>
	private int _selectStep = 0;
	public int selectedStep
	{
		get{
			return _selectStep;
		}
		// Every assignment refreshes the day label and arrows, even when the value is unchanged.
		set{
			_selectStep = value;
			if(dayNum != null)
			{
				dayNum.text = value.ToString();
			}
			SetArrowStatus(value);
		}
	}

	//收集数据，展示
	void Start()
	{
		Scheduler.Call(() =>
		               {
			InitReward();
			InitImage();
			InitLabel();
			UpdateItems();

			leftArrow.GetComponentInChildren<CButton>().ClickHandler += (sender) =>
			{
				// The left arrow stops at day 1 and the right arrow stops at MorrowRewardMaxTimes.
				if(selectedStep == 1)
				{
					return;
				}
				selectedStep--;
				SwithRewards();
			};

			rightArrow.GetComponentInChildren<CButton>().ClickHandler += (sender) =>
			{
				if(selectedStep == ActivityM.MorrowRewardMaxTimes)
				{
					return;
				}
				selectedStep++;
				SwithRewards();
			};

			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[]{"login_bonus"},
			                                         new Task(
				(para, list) =>
				{
					int curStep = ActivityM.MorrowFinishTimes();
					// Follows a claim forward: with 3 days finished and day 3 in view, the view
					// moves to day 4, while viewing day 2 stays put. The view never advances past
					// 7.
					if(selectedStep == curStep && selectedStep < 7)
					{
						selectedStep++;
					}
					UpdateHint();
					SwithRewards();
				}	
			));
		}
		               );
	}

	/// <summary>
	/// Each arrow switches to its alternate sprite at its own bound: the left at day 1 and the
	/// right at the last day.
	/// </summary>
	private void SetArrowStatus(int step)
	{
		UISprite lSprite = leftArrow.GetComponent<UISprite>();
		if(lSprite != null)
		{
			lSprite.spriteName = (step == 1) ? "翻页2（置灰）" : "翻页2";
		}

		UISprite rSprite = rightArrow.GetComponent<UISprite>();
		if(rSprite != null)
		{
			rSprite.spriteName = (step == ActivityM.MorrowRewardMaxTimes) ? "翻页2（置灰）" : "翻页2";
		}
	}

	private void SwithRewards()
	{
		InitReward();
		UpdateItems();
		UpdateRewardBtn();
		InitLabel();
		// Selecting the first item last makes the description and claim button match the new day.
		ItemSelected(items[0]);
	}

	/// <summary>
	/// Unlike the base version, it creates missing item objects, subscribes them to ItemSelected
	/// and adds them to items, so later page switches reuse them. A null or non-array reward leaves
	/// the items untouched.
	/// </summary>
	protected override void InitReward()
	{
		reward = GetRewardData();
		if(reward == null || !reward.IsArray)
		{
			return;
		}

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
				info = go.GetComponent<ActivityItem> ();
				info.itemSelected += ItemSelected;
				items.Add(info);
			}
			info.SetItem(item);
		}
		grid.Reposition();
	}

	void OnDestroy()
	{
		if(Logic.ME.isInGame)
		{
			Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
		}
	}

	/// <summary>
	/// Label choice: a claimable day first, then days up to the finished count, then future days,
	/// where the next day differs from later ones. With 3 days finished, day 4 uses MorrowReward_10
	/// and day 6 uses MorrowReward_9.
	/// </summary>
	private void InitLabel()
	{
		int curStep = ActivityM.MorrowFinishTimes();
		label1.text = string.Format(L.MorrowReward_1, "[ffc75a]");
		if(ActivityM.EnableMorrowReward(selectedStep))
		{
			label2.text = string.Format(L.MorrowReward_2, "[ffc75a]", ME.user.QueryAttrib("sign_in"));
			label3.text = string.Format(L.MorrowReward_3, "[df624d]");
		}
		else if(selectedStep <= curStep)
		{
			label2.text = string.Format(L.MorrowReward_5, "[ffc75a]");
			label3.text = string.Format(L.MorrowReward_6, "[df624d]", selectedStep);
		}
		else if(selectedStep > curStep)
		{
			label2.text = string.Format(L.MorrowReward_8, "[ffc75a]");
			if(selectedStep == curStep + 1)
			{
				label3.text = string.Format(L.MorrowReward_10, "[df624d]", selectedStep);
			}
			else
			{
				label3.text = string.Format(L.MorrowReward_9, "[df624d]", selectedStep);
			}
		}
	}

	protected override LPCValue GetRewardData()
	{
		return ScriptM.Formula<LPCValue>("CALC_MORROW_REWARD", selectedStep);
	}

	/// <summary>
	/// All items share the day's status: all are completed if the day is claimed, and all glow if
	/// it is claimable. The first item becomes selected only when nothing is selected.
	/// </summary>
	private void UpdateItems()
	{
		for(int i = 0 ; i < items.Count ; i++)
		{
			if(ActivityM.IsGetMorrowReward(selectedStep))
			{
				items[i].SetCompleted(true);
			}
			else
			{
				items[i].SetCompleted(false);
			}

			if(ActivityM.EnableMorrowReward(selectedStep))
			{
				if(selectedItem == null)
				{
					selectedItem = items[i];
				}
				EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[i].transform, new Vector3(0.5f, 0.5f, 0.5f));
			}
			else
			{
				EffectHintTool.Get(items[i].gameObject).DetachEffect();
			}
		}

		if(selectedItem != null && selectedItem.gameObject.activeInHierarchy)
		{
			ShowDesc(selectedItem.data);
		}
	}

	protected override void UpdateRewardBtn()
	{
		EnableRewardBtn(ActivityM.EnableMorrowReward(selectedStep));
	}

	protected override void GetReward()
	{
		if(ActivityM.EnableMorrowReward(selectedStep))
		{
			// The command carries no day, so the claim applies to whichever day the server
			// considers current.
			Logic.Operation.CmdGetLoginBonus.Go();
		}
	}

	public override void Init()
	{
		menuHint.gameObject.SetActive(false);
	}

	public override void UpdateHint()
	{
		if(selectedStep == 0)
		{
			// With 2 days finished, the view starts on day 3.
			selectedStep = ActivityM.MorrowFinishTimes() + 1;
		}

		if(ActivityM.HaveMorrowReward())
		{
			UpdateMenuHint(1);
		}
		else
		{
			UpdateMenuHint(0);
		}
	}

	protected override void ItemSelected(ActivityItem item)
	{
		base.ItemSelected(item);
		if(item == null)
		{
			// A null selection resets the day to 0 through the setter, so the next UpdateHint
			// moves it to the next unclaimed day.
			selectedStep = 0;
		}
	}
}
