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
    private GameObject lastOb;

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
            // Cleared so the next refresh after deselection recomputes the dots.
            lastOb = null;
            return;
        }
        if (lastOb != null && lastOb == this.gameObject)
        {
            return;
        }
        lastOb = this.gameObject;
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

        // Zero moor times shows the event dot, ranked after real bonus or event hints but ahead of
        // combat.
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

        // Dots are cleared only if some entry lists None; otherwise the previous state stays.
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
        if (target == null)
        {
            return;
        }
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
