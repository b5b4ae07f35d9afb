/*
 * Keeps a label showing the user's money. A trigger on the money field, keyed by this object's
 * instance id, refreshes the label on each change, and OnDestroy removes the trigger under the
 * same key.
 */
using UnityEngine;
using Logic;

public class MoneyShower : MonoBehaviour
{
    public UILabel countOb;
    int money;

    void Start()
    {
        Scheduler.Call(() =>
        {
            if (ME.user != null)
            {
                ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "money" }, new Task(onMoneyChanged));
                RefreshMoney();
            }
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            if (ME.user != null)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
        });
    }
        
    void onMoneyChanged(object para, params object[] args)
    {
        RefreshMoney();
    }

    void RefreshMoney()
    {
        // Assumes ME.user is set; Start calls it only inside its guard.
        money = ME.user.Query("money", true).AsInt;
        // The color tag is written in front of the number on every refresh.
        countOb.text = "[ffc75a]" + money;
    }
}
