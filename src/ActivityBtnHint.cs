/*
 * Shows a badge on a button with the number of event rewards that are active or can be claimed.
 * Awake defers its setup through Scheduler.Call: it runs one first count, then subscribes to
 * changes in user dbase fields and to message done-hooks, and each of these reruns CheckActivity.
 * OnDestroy removes the same eight done-hooks. It removes the field trigger only while
 * Logic.ME.isInGame is true. CheckActivity adds up what each event contributes, then sets the
 * static isShow flag and toggles hint and hintNum to match.
 */
using UnityEngine;

public class ActivityBtnHint : MonoBehaviour {

	public GameObject hint;
	public UILabel hintNum;
	/// <summary>
	/// This flag is static, so every instance shares it and whichever CheckActivity ran last sets
	/// it. It is true exactly when a badge is displayed.
	/// </summary>
	public static bool isShow = false;

	void Awake() {
		Scheduler.Call(delegate() {
			CheckActivity();
			// The trigger key is this GameObject's instance ID as a string, so OnDestroy can
			// remove exactly this registration. A change to any of the listed fields triggers a
			// full recount.
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[]{"new_char_bonus", "fetch_new_char_bonus_time", "new_char_bonus_step", "charge_vip", "crystal_gift_gem", "crystal_gift_bonus", "gem_return_num", "qq_inv_num", "qq_inv_bonus", "mobile_auth", "sign_in", "sign_in_bonus", "daily_charge", "daily_charge_bonus", "vip_feedback_bonus", "abyss_firstkill_bonus", "gem_investment", "wanted_finish", "wanted_bonus", "login_bonus", "wr_bonus", "cost_top_bonus", "user_shop_point_bonus"}, new Task(delegate(object para, object[] list) {
				CheckActivity();
			}));
			// Every hook is registered under the owner name "ActivityBtnHint". The RemoveDoneHook
			// calls in OnDestroy must use the same command and owner strings.
			Logic.MsgM.RegisterDoneHook("msg_notify_gem_compensate_info", "ActivityBtnHint", delegate(string cmd, Logic.LPC.LPCValue para) {
				CheckActivity();
			});
			Logic.MsgM.RegisterDoneHook("MSG_NOTIFY_ALL_USER_COMPENSATE_INFO", "ActivityBtnHint", delegate(string cmd, Logic.LPC.LPCValue para) {
				CheckActivity();
			});
			Logic.MsgM.RegisterDoneHook("MSG_NOTIFY_USER_COMPENSATE_INFO", "ActivityBtnHint", delegate(string cmd, Logic.LPC.LPCValue para) {
				CheckActivity();
			});
			Logic.MsgM.RegisterDoneHook("msg_notify_activity_status", "ActivityBtnHint", delegate(string cmd, Logic.LPC.LPCValue para) {
				CheckActivity();
			});
			Logic.MsgM.RegisterDoneHook("msg_notify_activity_time", "ActivityBtnHint", delegate(string cmd, Logic.LPC.LPCValue para) {
				CheckActivity();
			});
			Logic.MsgM.RegisterDoneHook("msg_update_abyss_firstkill_info", "ActivityBtnHint", delegate(string cmd, Logic.LPC.LPCValue para) {
				CheckActivity();
			});
			Logic.MsgM.RegisterDoneHook("msg_op_activity_time", "ActivityBtnHint", delegate(string cmd, Logic.LPC.LPCValue para) {
				CheckActivity();
			});
			Logic.MsgM.RegisterDoneHook("msg_notify_shop_point_activity_info", "ActivityBtnHint", delegate(string cmd, Logic.LPC.LPCValue para) {
				CheckActivity();
			});
		});
	}

	void OnDestroy() {
		Scheduler.Call(delegate() {
			// Only the field trigger removal depends on isInGame. The done-hooks below are removed
			// unconditionally.
			if (Logic.ME.isInGame) {
				Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
			}
			Logic.MsgM.RemoveDoneHook("msg_notify_gem_compensate_info", "ActivityBtnHint");
			Logic.MsgM.RemoveDoneHook("msg_notify_activity_status", "ActivityBtnHint");
			Logic.MsgM.RemoveDoneHook("msg_notify_activity_time", "ActivityBtnHint");
			Logic.MsgM.RemoveDoneHook("msg_update_abyss_firstkill_info", "ActivityBtnHint");
			Logic.MsgM.RemoveDoneHook("MSG_NOTIFY_ALL_USER_COMPENSATE_INFO", "ActivityBtnHint");
			Logic.MsgM.RemoveDoneHook("MSG_NOTIFY_USER_COMPENSATE_INFO", "ActivityBtnHint");
			Logic.MsgM.RemoveDoneHook("msg_notify_shop_point_activity_info", "ActivityBtnHint");
			Logic.MsgM.RemoveDoneHook("msg_op_activity_time", "ActivityBtnHint");
		});
	}

	private void CheckActivity() {
		// Each block adds 1 for a single flag, or adds a count of rewards. For example,
		// charge_vip/fc_bonus reads 0 when it is missing or unclaimed, which adds 1. In the rebate
		// test, && binds tighter than ||. So rebate counts either when the time is inside the
		// start to end window, or when the event has started and its bonus is not yet taken.
		int hintNumber = 0;
		//功能开放补偿奖励
		if (Logic.ME.user.dbase.Query<int>("charge_vip/fc_bonus", 0) == 0)
			hintNumber++;
		//返利活动
		if (Logic.Communicate.ServerTime >= Logic.ActivityM.GetRebateActivityStartTime() && Logic.Communicate.ServerTime <= Logic.ActivityM.GetRebateActivityEndTime() || Logic.Communicate.ServerTime >= Logic.ActivityM.GetRebateActivityStartTime() && !Logic.ActivityM.GetRebateActivityBonus())
			hintNumber++;
		//水晶请吃饭
		if ((Logic.Communicate.ServerTime >= Logic.ActivityM.CrystalGiftStartTime && Logic.Communicate.ServerTime <= Logic.ActivityM.CrystalGiftFinishTime) || Logic.ActivityM.GetCrystalGiftNum() > 0)
			hintNumber += Logic.ActivityM.GetCrystalGiftNum();
		//实名验证
		if (Logic.ME.user.QueryAttrib("mobile_auth") == 1 && NewBie.Step >= 1400)
			hintNumber++;
		//榜上有名活动
		if (Logic.Communicate.ServerTime <= Logic.ActivityM.wantedFinishTime)
			hintNumber += Logic.ActivityM.WantedRewardNum();
		//宝石补偿
		hintNumber += Logic.ActivityM.GetCompensationReward() > 0 ? 1 : 0;
		//系统补偿
		hintNumber += Logic.ActivityM.GetSysCompensationReward() > 0 ? 1 : 0;
		//中秋活动
		if (Logic.ActivityM.GetMidAutumnStatus() >= 0)
			hintNumber++;
		//情人节
		if ((Logic.ActivityM.GetValentineEndTime() > Logic.Communicate.ServerTime && Logic.ActivityM.GetValentineStatus() >= 0) || (Logic.ActivityM.GetValentineEndTime() < Logic.Communicate.ServerTime && Logic.ActivityM.GetValentineStatus() == 1))
			hintNumber++;
		//每日合服一次性充值
		if (Logic.ActivityM.GetDailyChargeBonusNum() > 0)
			hintNumber += Logic.ActivityM.GetDailyChargeBonusNum();
		//vip返利
		if (Logic.Communicate.ServerTime <= Logic.ActivityM.vipFeedbackFinishTime)
			hintNumber += Logic.ActivityM.HolidayRewardNum();
		//深渊试炼
		hintNumber += Logic.ActivityM.GetMyAbyssBonusNum();
		//宝石投资
		for (int day = 0; day < Logic.ActivityM.GetGemInvestStep(); day++) {
			// Each gem investment step whose day index is below GetGemInvestStep can add up to
			// four hints, and none if IsInvestFinished(day) is true. Those four are: the type 1
			// and type 2 rebates while unclaimed with 29 or fewer days, the IsGetRabate rebate
			// while unclaimed, and the final rebate once type 0 days reach 29. For example, two
			// unfinished, unclaimed steps at 10 days each add 3 each, 6 in total.
			if (!Logic.ActivityM.IsInvestFinished(day) && !Logic.ActivityM.IsGetInvestRebate(1, day) && Logic.ActivityM.GetGemInvestDays(1, day) <= 29)
				hintNumber++;
			if (!Logic.ActivityM.IsInvestFinished(day) && !Logic.ActivityM.IsGetInvestRebate(2, day) && Logic.ActivityM.GetGemInvestDays(2, day) <= 29)
				hintNumber++;
			if (!Logic.ActivityM.IsInvestFinished(day) && !Logic.ActivityM.IsGetRabate(day))
				hintNumber++;
			if (!Logic.ActivityM.IsInvestFinished(day) && !Logic.ActivityM.IsGetFinalRebat(day) && Logic.ActivityM.GetGemInvestDays(0, day) >= 29)
				hintNumber++;
		}
		//明日有奖
		if (Logic.ActivityM.HaveMorrowReward())
			hintNumber++;

        //积分活动
        if (Logic.ActivityM.IsCreditActivityEnable() || Logic.ActivityM.GetCreditRewardCount() > 0)
        {
            // The credit count is added when the activity is enabled or when rewards remain. A
            // disabled activity with no rewards adds 0.
            hintNumber += Logic.ActivityM.GetCreditRewardCount();
        }
        //周充值返利活动
        if (Logic.ActivityM.GetWeekRebateCount() > 0)
        {
            hintNumber += Logic.ActivityM.GetWeekRebateCount();
        }
        
        //排行榜奖励
        if (Logic.ActivityM.GetRankRewardCount() > 0)
        {
            hintNumber += Logic.ActivityM.GetRankRewardCount();
        }

        //累计充值统计活动
        if (Logic.ActivityM.GetRechargeRewardCanBonus())
        {
            hintNumber++;
        }

        // The comment prompt counts while comment_flag is 0 or 1, and a missing flag reads as 0.
        if (Logic.ActivityM.commentEnable && Logic.ME.user.dbase.Query<int>("comment_flag", 0) <= 1)
            hintNumber++;

        hintNumber += Logic.ActivityM.GetOpActivityHintNum();
        // A total of zero hides the badge and clears the shared flag.
        if (hintNumber == 0) {
			isShow = false;
			hint.SetActive(false);
		}
		else {
			isShow = true;
			//最大显示99个
			hintNumber = Mathf.Min(hintNumber, 99);
			// The 99 cap only affects the text shown, so a total of 130 displays as "99".
			hint.SetActive(true);
			hintNum.text = hintNumber.ToString();
		}
	}
}
