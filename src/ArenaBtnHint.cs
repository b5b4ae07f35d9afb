using UnityEngine;
using Logic;

/// <summary>
/// Arena button hint: lit while challenges remain today; the outcome is also published through
/// the static isShow, read by TransportHint and HintM.
/// </summary>
public class ArenaBtnHint : MonoBehaviour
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
        isShow = ArenaM.GetRemainTimes() > 0;
        if (hint != null)
        {
            hint.SetActive(isShow);
        }
    }
}
