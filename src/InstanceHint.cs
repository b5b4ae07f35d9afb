/*
 * Shows at most one of three red dots for the single instance named by EnInstanceName, picked from
 * the highest hint level HintM reports for that name. InitOnAwake runs the base init and hides all
 * three dots inside Scheduler.Call. UpdateHint skips all work when the level equals the one
 * applied last time. Otherwise it turns the matching dot on and the other two off. SetHint turns a
 * dot on only once NewBie.Step reaches 1900, but it attaches the effect whenever
 * EffectM.showEffect is set.
 */
using UnityEngine;
using Logic;
/// <summary>
/// 副本模式的红点
/// </summary>
public class InstanceHint : BaseHint
{
    /// <summary>
    /// 红点
    /// </summary>
    public GameObject combatHint;
    public GameObject bonusHint;
    public GameObject eventHint;

    /// <summary>
    /// 副本英文名
    /// </summary>
    public string EnInstanceName;
    /// <summary>
    /// Last level applied by UpdateHint. It starts at 0, so a first reported level of 0 returns
    /// early and leaves the dots as InitOnAwake hid them.
    /// </summary>
    public int curStatus;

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
        // Nothing changes unless the name is set and HintM has a mainline entry under it.
        if (!string.IsNullOrEmpty(EnInstanceName) && HintM.hintsOnMainline.ContainsKey(EnInstanceName))
        {
            int newStatus = HintM.GetHighestLevelHint(EnInstanceName);
            if (newStatus == this.curStatus) //如果红点状态没有变化，不重刷了
            {
                return;
            }
            this.curStatus = newStatus;
            // 3 shows the bonus dot, 2 the event dot and 1 the combat dot, and 0 hides all three.
            // Any other value leaves the dots untouched, though curStatus still records it.
            switch (newStatus)
            {
                case 3:
                    this.ForceUnactive(this.eventHint);
                    this.ForceUnactive(this.combatHint);
                    this.SetHint(this.bonusHint);
                    break;

                case 2:
                    this.ForceUnactive(this.combatHint);
                    this.ForceUnactive(this.bonusHint);
                    this.SetHint(this.eventHint);
                    break;

                case 1:
                    this.ForceUnactive(this.eventHint);
                    this.ForceUnactive(this.bonusHint);
                    this.SetHint(this.combatHint);
                    break;

                case 0:
                    this.ForceUnactive(this.eventHint);
                    this.ForceUnactive(this.combatHint);
                    this.ForceUnactive(bonusHint);
                    break;
            }
        }
    }

    public void ForceUnactive() //强制不激活
    {
        this.ForceUnactive(combatHint);
        this.ForceUnactive(bonusHint);
        this.ForceUnactive(eventHint);
    }

    public void ForceUnactive(GameObject target)
    {
        if (target != null)
        {
            target.SetActive(false);
        }
    }

    public void SetHint(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        // Below step 1900 the dot stays in whatever state it already had.
        if (NewBie.Step >= 1900)
        {
            target.SetActive(true);
        }
        if (!EffectM.showEffect)
        {
            return;
        }
        EffectHintTool.Get(target).AttachEffect("EffectPrefabs/ef_ui_012", target.transform, new Vector3(5, -3, -20), new Vector3(100, 100, 100));
    }

}
