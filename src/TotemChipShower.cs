/*
 * Keeps a label showing the user's totem chips. A trigger on "totem_chip", keyed by this object's
 * instance id, refreshes the label on each change, and OnDestroy removes the trigger under the
 * same key.
 */
using UnityEngine;
using Logic;

public class TotemChipShower : MonoBehaviour
{
    public UILabel countOb;
    int totemchip;

    void Start()
    {
        Scheduler.Call(() =>
        {
            if (ME.user != null)
            {
                ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "totem_chip" }, new Task(onTotemChipChanged));
                RefreshTotemChip();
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

    void onTotemChipChanged(object para, params object[] args)
    {
        RefreshTotemChip();
    }

    void RefreshTotemChip()
    {
        // Reads ME.user directly; Start registers the trigger and refreshes only when the user is
        // set.
        totemchip = ME.user.Query("totem_chip", true).AsInt;
        countOb.text = "[ffc75a]" + totemchip;
    }
}
