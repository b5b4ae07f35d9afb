/*
 * Drives a one-time paid activity panel whose state comes from ActivityM's status value and end
 * time, compared against Communicate.ServerTime. Status 0 shows a countdown and lets the player
 * buy. Status 1 enables the reward claim. Any nonzero status greys out the buy button. Buying
 * needs the activity still running, enough gems and a confirmed dialog, and then sends
 * CmdFetchValentineBonus with 0. GetReward sends it with 1. A hook on the activity-time message
 * refreshes the hint and the reward button whenever that message completes.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class ValentineActivity : ActivityPanel
{
    public GameObject buyBtn;
    public UILabel prompt;
    
    /// <summary>
    /// Read from ActivityM on every access, so every check below follows the current end time.
    /// </summary>
    private int endTime { get { return ActivityM.GetValentineEndTime(); } }
    
    void Start()
    {
        Scheduler.Call(() => {
            InitReward();
            InitImage();
            buyBtn.GetComponent<CButton>().ClickHandler += BuyBtnClicked;
            // The key "valentineActivity" must match the one removed in OnDestroy, or the hook
            // stays registered.
            MsgM.RegisterDoneHook("msg_notify_activity_time", "valentineActivity",
            (cmd, para) =>
            {
                UpdateHint();
                UpdateRewardBtn();
            });
        });
    }

    void OnDestroy()
    {
        MsgM.RemoveDoneHook("msg_notify_activity_time", "valentineActivity");
    }

    void BuyBtnClicked(GameObject sender)
    {
        // Once the activity has ended, the click only shows a message and no dialog opens.
        if (endTime < Communicate.ServerTime)
        {
            MessageM.ShowMessage(string.Format(L.ValentineActivity_10, "[d9d9d9]"));
        }
        else
        {
            // Without enough gems the dialog offers charging through VipUI instead, and the return
            // skips the purchase dialog.
            if (ME.user.QueryGem() < COST.VALENTINE_DAY)
            {
                MenuFactory.ShowBoolDialog(string.Empty, L.ValentineActivity_11, (dialog) =>
                {
                    VipUI.Charge();
                });
                return ;
            }
            MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.ValentineActivity_2, COST.VALENTINE_DAY), (dialog) =>
            {
                // Argument 0 is the purchase request; GetReward sends 1 for the claim.
                Operation.CmdFetchValentineBonus.Go(0);
            });
        }
        
    }

    void Update()
    {
        // Runs every frame and picks the largest fitting unit. For example, 2 days 3 hours left
        // shows ValentineActivity_3 with 2 and 3, and 0 days 3 hours 20 minutes shows
        // ValentineActivity_8 with 3 and 20.
        if (endTime > Communicate.ServerTime)
        {
            int status = ActivityM.GetValentineStatus();
            if (status == 0)
            {
                System.TimeSpan span = GameUtil.GetTimeSpan(endTime);
                if (span.Days >= 1)
                {
                    prompt.text = string.Format(L.ValentineActivity_3, "[ffc75a]", span.Days, span.Hours);
                }
                else if (span.Hours >= 1)
                {
                    prompt.text = string.Format(L.ValentineActivity_8, "[ffc75a]", span.Hours, span.Minutes);
                }
                else if (span.Seconds >= 0)
                {
                    prompt.text = string.Format(L.ValentineActivity_9, "[ffc75a]", span.Minutes, span.Seconds);
                }
                
            }
            else
            {
                // Any nonzero status shows the same text as HasChargeShow.
                prompt.text = "[ffc75a]" + L.ValentineActivity_5;
            }
        }
        else
        {
            prompt.text = string.Format(L.ValentineActivity_10, "[ffc75a]");
        }
        
    }

    protected override void UpdateRewardBtn()
    {
        // Only status 1 enables the claim button.
        if (ActivityM.GetValentineStatus() == 1)
        {
            EnableRewardBtn(true);
        }
        else
        {
            EnableRewardBtn(false);
        }
        if (ActivityM.GetValentineStatus() != 0)
        {
            HasChargeShow();
            buyBtn.GetComponentInChildren<UILabel>().text = L.ValentineActivity_4;
            // Once status is nonzero the buy handler is detached and the button is greyed.
            buyBtn.GetComponent<CButton>().ClickHandler -= BuyBtnClicked;
            GrayCtr.StartGray(buyBtn);
        }
        else
        {
            buyBtn.GetComponentInChildren<UILabel>().text = L.ValentineActivity_7;
        }
    }
    public override void UpdateHint()
    {
        // Negative status clears the hint; zero or positive shows 1.
        if (ActivityM.GetValentineStatus() >= 0)
        {
            UpdateMenuHint(1);
        }
        else
            UpdateMenuHint(0);
    }

    void HasChargeShow()
    {
        prompt.text = "[ffc75a]" + L.ValentineActivity_5;
    }

    protected override LPCValue GetRewardData()
    {
        return ScriptM.Formula<LPCValue>("CALC_VALENTINE_ACTIVITY_REWARD");
    }

    protected override void GetReward()
    {
        // An empty free-slot result means the bag is full, so the claim is blocked.
        if (ME.user.baggage.GetFreePos(1) == string.Empty)
        {
            MessageM.ShowMessage(L.ValentineActivity_6);
            return;
        }
        Operation.CmdFetchValentineBonus.Go(1);
        NewBie.RecordNewbieOp("GetActivityReward", "Valentine");
    }


    public override void Init()
    {
		// The hint shows while the activity runs with status 0 or higher, or after it ends if
		// status is 1 and the reward is still claimable.
		if((ActivityM.GetValentineEndTime() >= Communicate.ServerTime && ActivityM.GetValentineStatus() >= 0) || (ActivityM.GetValentineEndTime() < Communicate.ServerTime && ActivityM.GetValentineStatus() == 1) )
        {
            menuHint.gameObject.SetActive(true);
        }
        else
        {
            menuHint.gameObject.SetActive(false);
        }
    }
}
