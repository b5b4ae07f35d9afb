/*
 * Drives the dots of one moor item, whose instance name comes from the WorldMoorItem on the same
 * object. That component is fetched in InitOnAwake. The highest hint level from HintM is cached in
 * curStatus, and an unchanged level skips all work. The event level shows eventCounter with a
 * count label instead of a plain event dot, while bonus and combat use SetHint with its effect.
 */
using UnityEngine;
using Logic;
public class MoorItemCombatHint : BaseHint
{
    /// <summary>
    /// 战斗箭头
    /// </summary>
    public GameObject combatHint; //战斗红点
    public GameObject eventHint;  //事件红点
    public GameObject bonusHint; //试炼红点
    public GameObject eventCounter;//事件次数红点
    public UILabel label;
    public int curStatus; //当前状态

    private int petID;
    /// <summary>
    /// Stays null until the Scheduler.Call body in InitOnAwake has run, and until then UpdateHint
    /// does nothing.
    /// </summary>
    private WorldMoorItem item;

    public override void InitOnAwake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            base.InitOnAwake();
            item = GetComponent<WorldMoorItem>();
            this.ForceUnactive(this.eventHint);
            this.ForceUnactive(this.combatHint);
            this.ForceUnactive(this.eventCounter);
            this.ForceUnactive(this.bonusHint);
        }));
    }
    public override void UpdateHint()
    {
        base.UpdateHint();
        // The lookup goes through hintsOnMoor, not hintsOnMainline, even though
        // GetHighestLevelHint is the same call InstanceHint uses.
        if (item != null && !string.IsNullOrEmpty(item.instanceName) && HintM.hintsOnMoor.ContainsKey(item.instanceName))
        {
            int newStatus = HintM.GetHighestLevelHint(item.instanceName);
            if (newStatus == this.curStatus) //如果红点状态没有变化，不重刷了
            {
                return;
            }
            this.curStatus = newStatus;
            switch (newStatus)
            {
                case (int)HintM.HintList.Bonus:
                    this.ForceUnactive(this.eventHint);
                    this.ForceUnactive(this.combatHint);
                    this.ForceUnactive(this.eventCounter);
                    this.SetHint(this.bonusHint);
                    break;

                case (int)HintM.HintList.Event:
                    this.ForceUnactive(this.eventHint);
                    this.ForceUnactive(this.combatHint);
                    this.ForceUnactive(bonusHint);
                    // The count comes from HintM.hintsCounter for this instance. Without an entry,
                    // the label reads "1".
                    if (HintM.hintsCounter.ContainsKey(item.instanceName))
                    {
                        this.SetContent(this.eventCounter, HintM.hintsCounter[item.instanceName].ToString());
                    }
                    else
                    {
                        this.SetContent(this.eventCounter, "1");
                    }
                    break;

                case (int)HintM.HintList.Combat:
                    this.ForceUnactive(this.eventHint);
                    this.ForceUnactive(this.bonusHint);
                    this.ForceUnactive(this.eventCounter);
                    this.SetHint(this.combatHint);
                    break;

                // Values outside the four HintList cases leave the dots as they were, but
                // curStatus still records them.
                case (int)HintM.HintList.None:
                    this.ForceUnactive(this.eventHint);
                    this.ForceUnactive(this.combatHint);
                    this.ForceUnactive(this.eventCounter);
                    this.ForceUnactive(bonusHint);
                    break;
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
    public void SetContent(GameObject target, string content)
    {
        if (target == null)
        {
            return;
        }
        target.SetActive(true);
        // If no label was set in the inspector, the first call finds it as the "Label" child of
        // target and caches it. Later calls reuse that label whatever target is.
        if (this.label == null)
        {
            this.label = target.transform.FindChild("Label").GetComponent<UILabel>();
        }
        label.text = content;
    }

    public void ForceUnactive(GameObject target)
    {
        if (target != null)
        {
            target.SetActive(false);
        }
    }
}
