using UnityEngine;
using Logic;

/// <summary>
/// The bank (currency exchange) screen, prefabs/Bank/BankUI: gems for money, as many times a day as
/// the VIP rank allows (CALC_BANK_EXCHANGE_VIPNUM, counted in daily_bank_exchange); the price and
/// the yield of the next exchange come from CALC_BANK_EXCHANGE_COST and CALC_BANK_EXCHANGE_GET. With
/// no exchange left the button is grey. UIManager reactivates the open one through instance instead
/// of loading it again.
/// </summary>
public class Bank : MonoBehaviour
{
    public static Bank instance;

    public UILabel costLabel;
    public UILabel getLabel;
    public UILabel timesLabel;
    public CButton exchangeBtn;
    public CButton closeBtn;

    void Awake()
    {
        instance = this;
        Scheduler.Call(delegate
        {
            closeBtn.ClickHandler += delegate(GameObject sender)
            {
                FullScreenUICtr.Close();
            };
            exchangeBtn.ClickHandler += Exchange;
            ME.user.dbase.RegisterTriggerField("Bank", new string[] { "daily_bank_exchange", "charge_vip", "level" },
                new Task(delegate(object para, object[] list)
                {
                    Show();
                }));
            Show();
        });
    }

    int Times
    {
        get { return ME.user.Query<int>("daily_bank_exchange"); }
    }

    void Show()
    {
        int left = ScriptM.Formula<int>("CALC_BANK_EXCHANGE_VIPNUM", VipM.GetUserVipRankLevel()) - Times;
        costLabel.text = ScriptM.Formula<int>("CALC_BANK_EXCHANGE_COST", Times + 1).ToString();
        getLabel.text = ScriptM.Formula<int>("CALC_BANK_EXCHANGE_GET", Times + 1, ME.user.Query<int>("level")).ToString();
        timesLabel.text = left.ToString();
        if (left > 0)
        {
            GrayCtr.StopGray(exchangeBtn.gameObject);
        }
        else
        {
            GrayCtr.StartGray(exchangeBtn.gameObject);
        }
    }

    void Exchange(GameObject sender)
    {
        if (ME.user.QueryGem() < ScriptM.Formula<int>("CALC_BANK_EXCHANGE_COST", Times + 1))
        {
            MenuFactory.ShowRechargeDialog();
            return;
        }
        Operation.CmdBankExchange.Go(1);
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
        if (ME.isInGame)
        {
            ME.user.dbase.RemoveTriggerField("Bank");
        }
    }
}
