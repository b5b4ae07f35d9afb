/*
 * Picks which of four bubble objects a map button shows, by hint priority from HintM. Awake hides
 * all of them and each UpdateHint call redraws. Before tutorial step 430 everything stays hidden.
 * During a festival or jigsaw period, buttons other than the five listed names show only the
 * festival bubble. An empty HintName scans every list in HintM.hintsOnHell, while a named button
 * asks HintM for its highest level and caches it in curStatus to skip repeated redraws.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class HellHint : BaseHint
{
    public GameObject combatHint;
    public GameObject bonusHint;
    public GameObject eventHint;
    public GameObject festivalHint;
    public string HintName;

    /// <summary>
    /// Last level drawn by a named button; int.MinValue marks a festival draw so the next named
    /// check always redraws.
    /// </summary>
    int curStatus;

    public override void InitOnAwake()
    {
        base.InitOnAwake();

        ForceUnactive();
    }

    public override void UpdateHint()
    {
        base.UpdateHint();

        if (NewBie.Step < 430)
        {
            ForceUnactive();
            return;
        }
        if (InstanceM.isFestivalActivity() || InstanceM.isJigsawTime())
        {
            // An empty HintName also fails all five comparisons, so an unnamed button shows the
            // festival bubble during this period too.
            if (HintName != "Lineage" && HintName != "Miracle" && HintName != "Hell" && HintName != "DemonCity" && HintName != "Abyss")
            {
                ForceUnactive(eventHint);
                ForceUnactive(combatHint);
                ForceUnactive(bonusHint);
                SetHint(festivalHint);
                curStatus = int.MinValue;
                // If this button is the last one selected on the world map, every bubble,
                // including the festival one, is hidden again.
                if (WorldMapControl.lastSelectedBtn != null && WorldMapControl.lastSelectedBtn.gameObject == gameObject)
                {
                    ForceUnactive(eventHint);
                    ForceUnactive(combatHint);
                    ForceUnactive(bonusHint);
                    ForceUnactive(festivalHint);
                }
                return;
            }
        }
        if (string.IsNullOrEmpty(HintName))
        {
            // The selected unnamed button hides every bubble except the festival one and stops.
            if (WorldMapControl.lastSelectedBtn != null && WorldMapControl.lastSelectedBtn.gameObject == this.gameObject)
            {
                ForceUnactive(eventHint);
                ForceUnactive(combatHint);
                ForceUnactive(bonusHint);
                return;
            }

            ForceUnactive(festivalHint);

            // Four separate scans give a fixed priority over all lists: BONUS, then LOG, then
            // FIGHT, then NOTIFY. Example: one list holding FIGHT and another holding BONUS shows
            // the bonus bubble. If no level matches, the bubbles are left as they were.
            foreach (List<int> level in HintM.hintsOnHell.Values)
            {
                if (level.Contains((int)HintM.LEVEL.BONUS))
                {
                    ForceUnactive(eventHint);
                    ForceUnactive(combatHint);
                    SetHint(bonusHint);
                    return;
                }
            }
            foreach (List<int> level in HintM.hintsOnHell.Values)
            {
                if (level.Contains((int)HintM.LEVEL.LOG))
                {
                    SetHint(eventHint);
                    ForceUnactive(combatHint);
                    ForceUnactive(bonusHint);
                    return;
                }
            }
            foreach (List<int> level in HintM.hintsOnHell.Values)
            {
                if (level.Contains((int)HintM.LEVEL.FIGHT))
                {
                    ForceUnactive(eventHint);
                    ForceUnactive(bonusHint);
                    SetHint(combatHint);
                    return;
                }
            }
            foreach (List<int> level in HintM.hintsOnHell.Values)
            {
                if (level.Contains((int)HintM.LEVEL.NOTIFY))
                {
                    ForceUnactive(eventHint);
                    ForceUnactive(combatHint);
                    ForceUnactive(bonusHint);
                    return;
                }
            }
        }
        else
        {
            int level = HintM.GetHighestLevelHint(HintName);
            // An unchanged level returns without touching the bubbles; a level outside the four
            // known ones updates curStatus and hides only the festival bubble.
            if (level == curStatus)
            {
                return;
            }

            curStatus = level;
            ForceUnactive(festivalHint);

            if (level == (int)HintM.LEVEL.BONUS)
            {
                ForceUnactive(eventHint);
                ForceUnactive(combatHint);
                SetHint(bonusHint);
            }
            else if (level == (int)HintM.LEVEL.LOG)
            {
                ForceUnactive(combatHint);
                ForceUnactive(bonusHint);
                SetHint(eventHint);
            }
            else if (level == (int)HintM.LEVEL.FIGHT)
            {
                ForceUnactive(eventHint);
                ForceUnactive(bonusHint);
                if (HintName == "DemonCity" && DemonCityM.GetRemindTimes() < 1)
                {   //如果剩余进入次数低于设定次数 则不显示魔都气泡
                    ForceUnactive(combatHint);
                }
                else
                {
                    SetHint(combatHint);
                }
            }
            else if (level == (int)HintM.LEVEL.NOTIFY)
            {
                ForceUnactive(eventHint);
                ForceUnactive(combatHint);
                ForceUnactive(bonusHint);
            }
        }
    }


    public void ForceUnactive()
    {
        ForceUnactive(combatHint);
        ForceUnactive(bonusHint);
        ForceUnactive(eventHint);
        ForceUnactive(festivalHint);
    }
    public void ForceUnactive(GameObject target)
    {
        if (null != target)
        {

            target.SetActive(false);
        }
    }

    public void SetHint(GameObject target)
    {
        if (null == target)
        {
            return;
        }

        target.SetActive(true);

        if (!EffectM.showEffect)
            return;

        // The effect is attached once per bubble: unnamed buttons use ef_ui_012s with a smaller
        // offset, and named ones use ef_ui_012.
        if (null == target.GetComponent<EffectHintTool>())
        {
            if (string.IsNullOrEmpty(HintName))
            {
                EffectHintTool.Get(target).AttachEffect("EffectPrefabs/ef_ui_012s", target.transform, new Vector3(2.5f, -1.5f, -20), new Vector3(100f, 100f, 100f));
            }
            else
            {
                EffectHintTool.Get(target).AttachEffect("EffectPrefabs/ef_ui_012", target.transform, new Vector3(5f, -3f, -20), new Vector3(100f, 100f, 100f));
            }
        }
    }
}
