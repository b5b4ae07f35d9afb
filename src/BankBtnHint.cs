using UnityEngine;
using Logic;

/// <summary>
/// Bank button hint: lit while bank exchanges remain today (CALC_BANK_EXCHANGE_VIPNUM gives the
/// daily number for the VIP rank); the outcome is also published through the static isShow, read
/// by TransportHint and HintM.
/// </summary>
public class BankBtnHint : MonoBehaviour
{
    public static bool isShow = false;

    private GameObject hint;

    void Awake()
    {
        Scheduler.Call
        (
            delegate()
            {
                hint = U3DUtil.FindChild(this.gameObject, "Hint");
                CheckShow();
                InvokeRepeating("CheckShow", 1f, 1f);
            }
        );
    }

    void CheckShow()
    {
        if (!ME.isInGame)
        {
            return;
        }
        int maxTimes = ScriptM.Formula<int>("CALC_BANK_EXCHANGE_VIPNUM", VipM.GetUserVipRankLevel());
        isShow = ME.user.Query<int>("daily_bank_exchange") < maxTimes;
        if (hint != null)
        {
            hint.SetActive(isShow);
        }
    }
}
