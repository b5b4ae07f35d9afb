using UnityEngine;
using Logic;

/// <summary>
/// Daily task button hint: lit while a daily task is completed or an activity tier is reached and
/// its bonus is not fetched yet; the outcome is also published through the static isShow, which
/// Player reads for its own badge.
/// </summary>
public class DailyTaskBtnHint : MonoBehaviour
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
        isShow = HasBonus();
        if (hint != null)
        {
            hint.SetActive(isShow);
        }
    }

    public static bool HasBonus()
    {
        foreach (IRow row in DailyTaskM.GetAllDailyTask())
        {
            int id = row.Query<int>("id");
            if (DailyTaskM.IsTaskCompleted(id) && !DailyTaskM.IsTaskBonusFetched(id))
            {
                return true;
            }
        }
        foreach (IRow row in DailyTaskM.GetAllActivity())
        {
            int id = row.Query<int>("id");
            if (DailyTaskM.IsActivityEnough(id) && !DailyTaskM.IsActivityBonusFetched(id))
            {
                return true;
            }
        }
        return false;
    }
}
