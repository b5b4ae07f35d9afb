/*
 * Drives one main-menu entry whose behaviour depends on the itemName string. It shows or hides the
 * entry, moves the "日常"/"VIP"/"系统"/"好友" entries into fixed slots, and toggles the tip sprite that
 * marks a claimable reward. Awake fills the slot table and registers data-change triggers on the
 * user dbase, which call back into UpdateData, VipChange and OnOnlineRewardState; OnDestroy
 * removes them under the same keys. The "Register" entry also works out the next online bonus into
 * static OnlineRewardManager fields and ticks a countdown label every 0.1 seconds.
 * UpdateActivityHint is the shared end point that sets visibility and the tip.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class MainMenuItem : UnityEngine.MonoBehaviour
{
    public string itemName;
    public UISprite tip;
    public CButton menuBtn;
    private UILabel onlineRewardLabel;

    /// <summary>
    /// Local slot positions keyed by entry name. When the daily feature is off, an entry takes the
    /// slot of its left neighbour so the bar has no gap.
    /// </summary>
    private Dictionary<string, UnityEngine.Vector3> pos = new Dictionary<string, UnityEngine.Vector3>();

    private void Awake()
    {
        Scheduler.Call(() =>
                       {
                           menuBtn = GetComponent<CButton>();
                           pos.Add("日常", new UnityEngine.Vector3(504f, -47f, 0));
                           pos.Add("VIP", new UnityEngine.Vector3(607f, -47f, 0));
                           pos.Add("系统", new UnityEngine.Vector3(710f, -47f, 0));
                           pos.Add("好友", new UnityEngine.Vector3(815f, -47f, 0));

                           // The key includes the instance id so each entry owns its trigger;
                           // OnDestroy must remove it with the same string.
                           Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID() + "level",
                                                                    new[] {"level", "seven_days_bonus_data", "gem_investment" },
                                                                    new Task(UpdateData));


                           Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID() + "charge_vip", new[] { "charge_vip" }, new Task((para, list) =>
                           {
                               this.VipChange();
                           }));

                           if (itemName == "Register")
                           {
                               // Unlike the other two triggers, this key is a fixed string not
                               // tied to the instance id; OnDestroy removes it by the same
                               // literal.
                               Logic.ME.user.dbase.RegisterTriggerField("OnlineRewardManager", new[] {
						"online_bonus"}, new Task((para, list) =>
                                                          {
                                                              this.OnOnlineRewardState();
                                                          }));
                               {
                                   OnOnlineRewardState();
                                   InvokeRepeating("UpdateOnlineRewardTime", 0, 0.1f);
                                   onlineRewardLabel = U3DUtil.FindChild(gameObject, "Label").GetComponent<UILabel>();
                               }
                           }
                           // Runs once now so layout and visibility are correct before any tracked
                           // field changes.
                           UpdateData(null, null);
                       }
            );
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
                       {
                           if (Logic.ME.isInGame)
                           {
                               // TriggerField OnPropChange回调的释放不是立即的，可能下一帧执行，调用延后
                               // 解决mixundo突然进mainmenu销毁的问题
                               Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID() + "level");
                               Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID() + "charge_vip");

                               if (itemName == "Register")
                               {
                                   Logic.ME.user.dbase.RemoveTriggerField("OnlineRewardManager");
                                   CancelInvoke("UpdateOnlineRewardTime");
                               }
                           }
                       });
    }

    public void StartShow(bool downMenu = false)
    {
        gameObject.SetActive(true);
    }

    System.Collections.IEnumerator _Show(bool downMenu)
    {
        GetComponent <NGUI_Fade>().Play();
        MoveLine ml = GetComponent <MoveLine>();
        // The entry slides into the place it already holds: end and stop are the current spot, and
        // start is 100 to the left and 300 below, or 300 above when downMenu is true.
        ml.endPos = ml.stopPos = transform.localPosition;
        if (downMenu == false)
        {
            ml.startPos = ml.endPos+new UnityEngine.Vector3(-100f, -300f, 0);
        }
        else
        {
            ml.startPos = ml.endPos+ new UnityEngine.Vector3(-100f, 300f, 0);
        }
        ml.Play();
        yield break;
    }

    void OnClick()
    {
        // Re-reads activity state on click so the entry and its tip reflect what the player just
        // did.
        if(itemName =="ChargeReward" || itemName =="InvestGem" || itemName == "MorrowLogin" || itemName == "SevenDaysTask")
        {
            UpdateActivityHint();
        }
    }

    public void UpdateData(object para, object[] list)
    {
        // pos is filled at the start of the Awake callback; before that, the slot lookups below
        // would throw KeyNotFoundException, so the update is skipped.
        if (pos.Count == 0)
        {
            return;
        }

        switch (itemName)
        {
            case "QQVip":
                gameObject.SetActive(false);
                break;
            case "日常":
                gameObject.SetActive(MainMenu.CheckActive("daily") && Player.expand);
                break;
            case "VIP":
                // Example: with daily off, VIP moves to the "日常" slot at x 504 instead of 607,
                // "系统" moves to 607 and "好友" to 710, each one slot left.
                if (!MainMenu.CheckActive("daily"))
                {
                    gameObject.transform.localPosition = pos["日常"];
                }
                else
                {
                    gameObject.transform.localPosition = pos["VIP"];
                }
                break;
            case "系统":
                if (!MainMenu.CheckActive("daily"))
                {
                    gameObject.transform.localPosition = pos["VIP"];
                }
                else
                {
                    gameObject.transform.localPosition = pos["系统"];
                }
                break;
            case "好友":
                // Visibility follows the friend feature, while position still follows the daily
                // feature.
                gameObject.SetActive(MainMenu.CheckActive("friend") && Player.expand);

                if (!MainMenu.CheckActive("daily"))
                {
                    gameObject.transform.localPosition = pos["系统"];
                }
                else
                {
                    gameObject.transform.localPosition = pos["好友"];
                }
                break;
            case "ChargeReward":
            case "InvestGem":
            case "MorrowLogin":
            case "SevenDaysTask":
                UpdateActivityHint();
                break;
            case "Register":
                UpdateActivityHint();
                break;
            default:
                break;
        }
    }

    void VipChange()
    {
        // A VIP charge can change the charge reward status that decides these two entries'
        // visibility, so the grid is repositioned to close or open the gap.
        if(itemName == "ChargeReward" || itemName == "InvestGem")
        {
            UpdateActivityHint();
            MainMenu.instance.grid.Reposition();
        }
    }
    
    void OnOnlineRewardState()
    {
        LPCValue lpc = ME.user.Query("online_bonus");

        if (lpc == null)
            return;

        // The row after the stored id (id + 1) gives the wait time and reward of the next online
        // bonus; with no such row, isShow is cleared.
        IRow row = GameConfig_online_bonus.instance.FindByKey("id", lpc.AsMapping["id"].AsInt + 1);
        if (row != null)
        {
            OnlineRewardManager.isShow = true;
            // Example: start_time 1000 and a row time of 300 give onlineRewardTime 1300; at server
            // time 1200, remainTime is 100.
            OnlineRewardManager.onlineRewardTime = lpc.AsMapping["start_time"].AsInt + row.Query<int>("time");
            OnlineRewardManager.remainTime = OnlineRewardManager.onlineRewardTime - Communicate.ServerTime;
            OnlineRewardManager.onlineRewardInfo = LPCRestoreString.RestoreFromString(row.Query<string>("bonus_arg"));
        }
        else
        {
            OnlineRewardManager.isShow = false;
        }

        OnlineRewardManager.SendStateChangeEvent();
    }

    void UpdateOnlineRewardTime()
    {
        // Idle state: the countdown has reached zero and the label is already cleared, so there is
        // nothing to draw.
        if (OnlineRewardManager.onlineRewardTime <= 0 && onlineRewardLabel.text == string.Empty)
        {
            return;
        }

        int remainTime = OnlineRewardManager.onlineRewardTime - Communicate.ServerTime;
        if (remainTime > 0)
        {
            // Minutes and seconds, two digits each, joined by a full-width colon; remainTime 125
            // gives "02：05".
            onlineRewardLabel.text = string.Format("{0}：{1}", (remainTime % 3600 / 60).ToString("D2"),
                remainTime % 60 < 10 ? "0" + remainTime % 60 : ((remainTime % 60) % 60).ToString());
        }
        else
        {
            // Zero makes later ticks stop at the idle check. The hint refresh can light the
            // Register tip, since CanGetReward counts time 0 with isShow as claimable.
            OnlineRewardManager.onlineRewardTime = 0;
            UpdateActivityHint();
            onlineRewardLabel.text = string.Empty;
        }
       
        OnlineRewardManager.remainTime = remainTime;
        OnlineRewardManager.SendTimeChangeEvent();
    }

    public void UpdateActivityHint()
    {
        if (itemName == "InvestGem")
        {
            // InvestGem is hidden once step 3 and the investment are both finished, and whenever
            // the charge reward status is true. ChargeReward uses that status the opposite way, so
            // at most one of the two is shown.
            gameObject.SetActive((ActivityM.GetGemInvestStep() != 3 || !ActivityM.IsInvestFinished()) && !ActivityM.GetChargeRewardStatus());
        }
        else if (itemName == "MorrowLogin")
        {                 
	        gameObject.SetActive(false);
        }
        else if (itemName == "ChargeReward")
        {
            gameObject.SetActive(ActivityM.GetChargeRewardStatus());
        }
        else if (itemName == "SevenDaysTask")
        {
            gameObject.SetActive(!ActivityM.IsSevenDaysTaskFinish());
        }
        // 今日 5 点时间戳
        int currentTime = Communicate.ServerTime - GameUtil.GetTodayTime(5);

        // Only an active entry updates its tip; a hidden entry keeps its previous tip state.
        if (gameObject.activeInHierarchy)
        {          
            tip.gameObject.SetActive(CanGetReward(itemName));   
        }
    }

    bool CanGetReward(string activityName)
    {
        // Claimable at step 0. Otherwise each stage below the current step is checked, and the
        // result is true if an unfinished stage has an unclaimed lucky or proportion rebate with
        // at most 29 days, an unclaimed plain rebate, or an unclaimed final rebate with at least
        // 29 days.
        if (activityName == "InvestGem")
        {
            if(ActivityM.GetGemInvestStep() == 0)
            {
                return true;
            }

            // 是否完成过任何阶段的投资
            for (int i = 0; i < ActivityM.GetGemInvestStep(); i++)
            {
                // 幸运回赠
                if (!ActivityM.IsInvestFinished(i) && !ActivityM.IsGetInvestRebate(ActivityM.RebateType.luckyRebate, i) && ActivityM.GetGemInvestDays(ActivityM.RebateType.luckyRebate, i) <= 29)
                {
                    return true;
                }
                else if(!ActivityM.IsInvestFinished(i) && !ActivityM.IsGetInvestRebate(ActivityM.RebateType.investProportionRebate, i) && ActivityM.GetGemInvestDays(ActivityM.RebateType.investProportionRebate, i) <= 29)
                {
                    return true;
                }
                else if(!ActivityM.IsInvestFinished(i) && !ActivityM.IsGetRabate(i))
                {
                    return true;
                }
                // 终极回赠
                else if(!ActivityM.IsInvestFinished(i) && !ActivityM.IsGetFinalRebat(i) && ActivityM.GetGemInvestDays(ActivityM.RebateType.investFinalRebate, i) >= 29)
                {
                    return true;
                }
            }

        }
        else if (activityName == "MorrowLogin")
        {
            return ActivityM.HaveMorrowReward();
        }
        else if (activityName == "ChargeReward")
        {
            return ActivityM.CanGetChargeReward();
        }
        else if (activityName == "SevenDaysTask")
        {
            // The status is used as a one-based day; status 3 checks index 2, and the tip shows
            // when that day's task is done but its bonus not taken.
            int step = ActivityM.GetSevenDaysStatus();
            bool gotBonus = ActivityM.HasGetSevenDaysBounus(step - 1);
            bool finishTask = ActivityM.IsTheDayTaskFinish(step - 1);
            return finishTask && !gotBonus;
        }
        else if (activityName == "Register")
        {
            // Bits 1 and 2 of can_sign_in are tested separately, and a clear bit means claimable.
            // Example: 3 leaves only the online bonus test, while 1 returns true.
            return (OnlineRewardManager.onlineRewardTime <= 0 && OnlineRewardManager.isShow) ||
                (ME.user.QueryAttrib("can_sign_in") & 1) == 0 ||
                (ME.user.QueryAttrib("can_sign_in") & 2) == 0;
        }
        return false;
    }
}
