using UnityEngine;
using Logic;

/// <summary>
/// Alchemy (enchant) button hint: lit while a free money or gem purchase of enchant material is
/// available, that is while its free time has been reached (as EnchantMatUI counts it).
/// </summary>
public class EnchantBtnHint : MonoBehaviour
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
        isShow = BlackSmithUIM.GetMoneyFreeGamble() || BlackSmithUIM.GetGemFreeGamble();
        if (hint != null)
        {
            hint.SetActive(isShow);
        }
    }
}
