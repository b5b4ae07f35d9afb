/*
 * Runs the first-charge activity panel. At start a positive VIP cost switches it to the charged
 * look and sets isCharge; otherwise the charge button is hooked to open VIP charging. A trigger on
 * "charge_vip" refreshes the reward button and hint, and UpdateRewardBtn also switches to the
 * charged look if a charge arrives while the panel is open. Claiming needs a free baggage slot.
 */
using UnityEngine;
using Logic;
using static Logic.Operation;
using Logic.LPC;

public class ChargeReward : ActivityPanel
{
    public CButton chargeBtn;
    public UILabel chargeLab;
    public UILabel prompt,prompt1;
    public UILabel cost;// 显示充值金额

    /// <summary>
    /// Set only when the panel starts already charged, so UpdateRewardBtn skips the switch for a
    /// handler that was never attached.
    /// </summary>
    private bool isCharge = false;

    void Start()
    {
        Scheduler.Call(
            delegate
            {
                UpdateLabel();
                //判断用户是否已充值
                if (VipM.GetUserVipCost() > 0)
                {
                    HasChargeShow();
                    isCharge = true;
                }
                else
                {
                    // Removed again in UpdateRewardBtn once a charge is detected.
                    chargeBtn.ClickHandler += ChargeBtnURL;
                }
                InitReward();
                InitImage();
                
                ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "charge_vip" }, new Task(
                    delegate(object para, object[] list)
                    {
                        UpdateRewardBtn();
                        UpdateHint();
                    }
                    ));
                CmdQueryCyCoin.Go();
            }
       );     
    }
    void UpdateLabel()
    {
        chargeLab.text = L.ChargeReward_5;
        prompt.text = L.ChargeReward_6;
        prompt1.text = L.ChargeReward_7;
    }
    void OnDestroy()
    {
        if (ME.isInGame)
        {
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
    }
    protected override void ShowCountDown()
    {
        // The countdown is read from the "first_charge" activity entry.
        ActivityUI.singleton.ShowCountDown(ActivityM.GetCountTime("first_charge"));
    }
    protected override void UpdateRewardBtn()
    {
        // An inactive panel always disables the button, whatever the reward state.
        if (gameObject.activeInHierarchy && ActivityM.CanGetChargeReward())
        {
            EnableRewardBtn(true);
        }
        else
        {
            EnableRewardBtn(false);
        }
        //当重玩期间被充值时，界面自动修改
        if (VipM.GetUserVipCost() > 0 && !isCharge)
        {
            HasChargeShow();            
            chargeBtn.ClickHandler -= ChargeBtnURL;
        }
    }

    public override void UpdateHint()
    {
        // A missing "fc_bonus" counts as 0, so the hint shows until the bonus is recorded.
        if (ME.user.dbase.Query("charge_vip/fc_bonus", 0) == 0)
        {
            UpdateMenuHint(1);
        }
        else
        {
            UpdateMenuHint(0);
        }
    }

    protected override LPCValue  GetRewardData()
    {
        return ScriptM.Formula<LPCValue>("CALC_ACTIVITY_REWARD");
    }

    protected override void GetReward()
    {
        // An empty position means no free slot: a message is shown and no claim is sent.
        if (ME.user.baggage.GetFreePos(1) == string.Empty)
        {
            MessageM.ShowMessage(L.ChargeReward_1);
            return;
        }

        CmdFetchFirstChargeBonus.Go();
        NewBie.RecordNewbieOp("GetActivityReward", "ChargeReward");
    }

    void ChargeBtnURL(GameObject sender)
	{
        VipUI.Charge();
	}
    void HasChargeShow()
    {        
        GrayCtr.StartGray(chargeBtn.gameObject);
        chargeLab.text = L.ChargeReward_2;
        prompt1.text = L.ChargeReward_4;
        prompt.text = L.ChargeReward_3;
    }

    public  override void Init()
    {
        // Uses the same test as UpdateHint, so the initial hint matches later refreshes.
        if (ME.user.dbase.Query("charge_vip/fc_bonus", 0) == 0)
        {
            menuHint.gameObject.SetActive(true);
        }
        else
        {
           menuHint.gameObject.SetActive(false);
        }
    }
}
