/*
 * Chooses one red dot for the moor button from HintM.hintsOnMoor. Bonus comes first, then event,
 * then event again when the user's "moor_times" is 0, then combat, and a None entry hides all. If
 * this button is the one WorldMapControl last selected, all dots are hidden. The class keeps no
 * cached status, so every UpdateHint rescans all lists.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class MoorEventHint : BaseHint
{
    /// <summary>
    /// 红点
    /// </summary>
    public GameObject eventHint;
    public GameObject combatHint;
    public GameObject bonusHint;

    public override void InitOnAwake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            base.InitOnAwake();
            this.ForceUnactive(eventHint);
            this.ForceUnactive(combatHint);
            this.ForceUnactive(bonusHint);
        }));
    }
    public override void UpdateHint()
    {
        base.UpdateHint();
        if (WorldMapControl.lastSelectedBtn != null && WorldMapControl.lastSelectedBtn.gameObject == this.gameObject)
        {
            this.ForceUnactive(eventHint);
            this.ForceUnactive(combatHint);
            this.ForceUnactive(bonusHint);
            return;
        }
        // Each priority scans every moor instance's list before a lower one is tried.
        foreach (List<int> list in HintM.hintsOnMoor.Values)
        {
            if (list.Contains((int)HintM.HintList.Bonus))
            {
                this.ForceUnactive(this.eventHint);
                this.ForceUnactive(this.combatHint);
                this.SetHint(this.bonusHint);
                return;
            }
        }

        foreach (List<int> list in HintM.hintsOnMoor.Values)
        {
            if (list.Contains((int)HintM.HintList.Event))
            {
                this.ForceUnactive(this.bonusHint);
                this.ForceUnactive(this.combatHint);
                this.SetHint(this.eventHint);
                return;
            }
        }

        // A "moor_times" of 0 shows the event dot even when no list holds Event. It still ranks
        // below any Bonus or Event entry and above Combat.
        if (ME.user.Query<int>("moor_times") == 0)
        {
            this.ForceUnactive(this.bonusHint);
            this.ForceUnactive(this.combatHint);
            this.SetHint(this.eventHint);
            return;
        }


        foreach (List<int> list in HintM.hintsOnMoor.Values)
        {
            if (list.Contains((int)HintM.HintList.Combat))
            {
                this.ForceUnactive(this.bonusHint);
                this.ForceUnactive(this.eventHint);
                this.SetHint(this.combatHint);
                return;
            }
        }

        // When no list holds any of these values, the dots keep their current state.
        foreach  (List<int> list in HintM.hintsOnMoor.Values)
        {
            if (list.Contains((int)HintM.HintList.None))
            {
                this.ForceUnactive(this.eventHint);
                this.ForceUnactive(this.combatHint);
                this.ForceUnactive(this.bonusHint);
                return;
            }
        }
    }

    public void SetHint(GameObject target)
    {
        // A dot already on keeps its effect, so the repeated refresh does not restart it.
        if (target == null || target.activeSelf)
        {
            return;
        }
        // Only reached for an inactive dot, so the effect is attached once per activation.
        target.SetActive(true);
        if (!EffectM.showEffect)
        {
            return;
        }
        EffectHintTool.Get(target).AttachEffect("EffectPrefabs/ef_ui_012s", target.transform, new Vector3(2.5f, -1.5f, -20), new Vector3(100, 100, 100));
    }

    public void ForceUnactive(GameObject target)
    {
        if (target != null)
        {
            target.SetActive(false);
        }
    }
}
