/*
 * Picks one red dot for a world-map button from the hint lists of all mainline instances. Bonus
 * comes first, then event, then combat, and a None entry clears every dot. If this button is the
 * one WorldMapControl last selected, every dot is hidden and lastOb is cleared. lastOb works as a
 * one-shot guard. After the first full evaluation it equals this gameObject, so later UpdateHint
 * calls return early until ForceUnactive() clears it again.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;
public class MainLineHint : BaseHint
{
    public GameObject combatHint;
    public GameObject bonusHint;
    public GameObject eventHint;

    public WorldMapList target;
    /// <summary>
    /// Set to this gameObject once a scan has run, and reset to null only by ForceUnactive().
    /// </summary>
    private GameObject lastOb;

    public override void InitOnAwake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            base.InitOnAwake();
            this.ForceUnactive();
        }));
    }
    public override void UpdateHint()
    {
        base.UpdateHint();
        if (WorldMapControl.lastSelectedBtn != null && WorldMapControl.lastSelectedBtn.gameObject == gameObject)
        {
            this.ForceUnactive();
            return;
        }

        // Hints are not re-evaluated while the guard is set, even if HintM's lists have changed
        // since.
        if (lastOb != null && lastOb == this.gameObject)
        {
            return;
        }
        lastOb = this.gameObject;
        // Each priority scans every instance's list before the next priority is tried. With lists
        // {Combat} and {Event}, the event dot wins because no list holds Bonus.
        foreach (List<int> list in HintM.hintsOnMainline.Values)
        {
            if (list.Contains((int)HintM.HintList.Bonus))
            {
                this.ForceUnactive(this.eventHint);
                this.ForceUnactive(this.combatHint);
                this.SetHint(this.bonusHint);
                return;
            }
        }

        foreach (List<int> list in HintM.hintsOnMainline.Values)
        {
            if (list.Contains((int)HintM.HintList.Event))
            {
                this.ForceUnactive(this.bonusHint);
                this.ForceUnactive(this.combatHint);
                this.SetHint(this.eventHint);
                return;
            }
        }

        foreach (List<int> list in HintM.hintsOnMainline.Values)
        {
            if (list.Contains((int)HintM.HintList.Combat))
            {
                this.ForceUnactive(this.bonusHint);
                this.ForceUnactive(this.eventHint);
                this.SetHint(this.combatHint);
                return;
            }
        }

        // If no list holds any of the four values, the dots keep their current state.
        foreach (List<int> list in HintM.hintsOnMainline.Values)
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

    public void ForceUnactive(GameObject target)
    {
        if (target != null)
        {
            target.SetActive(false);
        }
    }
    public void ForceUnactive()
    {
        this.ForceUnactive(this.combatHint);
        this.ForceUnactive(this.bonusHint);
        this.ForceUnactive(this.eventHint);
        // Clearing lastOb lets the next UpdateHint run a full scan.
        this.lastOb = null;
    }

    public void SetHint(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        target.SetActive(true);
        if (!EffectM.showEffect)
        {
            return;
        }
        // Uses a smaller effect and offset than InstanceHint's SetHint. Unlike that method, it has
        // no NewBie step check.
        EffectHintTool.Get(target).AttachEffect("EffectPrefabs/ef_ui_012s", target.transform, new Vector3(2.5f, -1.5f, -20), new Vector3(100, 100, 100));
    }
}
