/*
 * Shows a mid-autumn activity whose state comes from GetMidAutumnStatus. Status 0 keeps the buy
 * button live and runs a countdown, status 1 enables claiming, and any nonzero status grays the
 * buy button. Start registers a done hook on the activity-status message under a fixed name that
 * OnDestroy removes, so each status message refreshes the hint and claim button. Buying checks
 * gems and asks for confirmation; claiming needs a free baggage slot.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class MidAutumnActivity : ActivityPanel
{
	public GameObject buyBtn;
	public UILabel prompt;

	/// <summary>
	/// Server-time end of the purchase window, set only while status is 0. HasChargeShow zeroes it
	/// so that Update stops rewriting the prompt.
	/// </summary>
	private int endTime;

	//初始化数据，展示
	void Start()
	{
		Scheduler.Call(() =>
		               {
			InitReward();
			InitImage();
			buyBtn.GetComponent<CButton>().ClickHandler += BuyBtnClicked;
			if(ActivityM.GetMidAutumnStatus() == 0)
			{
				endTime = ActivityM.GetMidAutumnEndTime();
			}

			MsgM.RegisterDoneHook("msg_notify_activity_status", "MidAutumnActivity", (cmd, para) =>
			                      {
				UpdateHint();
				UpdateRewardBtn();
			}
			);
		}
		               );
	}

	void OnDestroy()
	{
		MsgM.RemoveDoneHook("msg_notify_activity_status", "MidAutumnActivity");
	}

	private void BuyBtnClicked(GameObject sender)
	{
		if(Logic.ME.user.QueryGem() < COST.MID_AUTUMN_FESTIVAL_DAY)
		{
			MessageM.ShowMessage(L.MidAutumnActivity_1);
			return;
		}

		MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.MidAutumnActivity_2, COST.MID_AUTUMN_FESTIVAL_DAY), (go) =>
		                           {
			Logic.Operation.CmdFetchMidautumnBonus.Go((int)Logic.Operation.CmdFetchMidautumnBonus.Type.Buy);
		}
		                           );
	}

	void Update()
	{
		// Once server time passes endTime, or endTime is 0, the prompt keeps its last text.
		if(endTime > Communicate.ServerTime)
		{
			System.TimeSpan timeSpan = GameUtil.GetTimeSpan(endTime);
			prompt.text = string.Format(L.MidAutumnActivity_3, "[ffc75a]", timeSpan.Days, timeSpan.Hours);
		}
	}

	protected override void UpdateRewardBtn()
	{
		if(ActivityM.GetMidAutumnStatus() == 1)
		{
			EnableRewardBtn(true);
		}
		else
		{
			EnableRewardBtn(false);
		}

		if(ActivityM.GetMidAutumnStatus() != 0)
		{
			HasChargeShow();
			buyBtn.GetComponentInChildren<UILabel>().text = L.MidAutumnActivity_4;
			// Unsubscribing stops further purchases. Repeated runs of this method are harmless
			// because removing a handler that is absent leaves the delegate unchanged.
			buyBtn.GetComponent<CButton>().ClickHandler -= BuyBtnClicked;
			GrayCtr.StartGray(buyBtn);
		}
	}

	public override void UpdateHint()
	{
		// Every status from 0 up counts, so the hint also shows while the activity is only
		// purchasable.
		if(ActivityM.GetMidAutumnStatus() >= 0)//有奖励可领
		{
			UpdateMenuHint(1);
		}
		else
		{
			UpdateMenuHint(0);
		}
	}

	private void HasChargeShow()
	{
		endTime = 0;
		prompt.text = "[ffc75a]" + L.MidAutumnActivity_5;
	}

	protected override LPCValue GetRewardData()
	{
		return ScriptM.Formula<LPCValue>("CALC_MOON_ACTIVITY_REWARD");
	}

	protected override void GetReward()
	{
		// An empty string from GetFreePos(1) means there is no free bag slot.
		if(Logic.ME.user.baggage.GetFreePos(1) == string.Empty)
		{
			MessageM.ShowMessage(L.MidAutumnActivity_6);
			return;
		}

		Logic.Operation.CmdFetchMidautumnBonus.Go((int)Logic.Operation.CmdFetchMidautumnBonus.Type.Reward);
		NewBie.RecordNewbieOp("GetActivityReward", "MidAutumn");
	}

	public override void Init()
	{
		if(ActivityM.GetMidAutumnStatus() >= 0)
		{
			menuHint.gameObject.SetActive(true);
		}
		else
		{
			menuHint.gameObject.SetActive(false);
		}
	}
}
