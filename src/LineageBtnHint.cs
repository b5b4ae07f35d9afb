/*
 * Lights a button's hint when the user's lineage points cover the cost of some lineage level on a
 * fighting pet. lineagePoint and isShow are static, so all instances share them, and a disconnect
 * resets both. Awake runs a full check when lineagePoint is still -1, and otherwise only replays a
 * hint that is already shown. It then registers a trigger on the user's "lineage_point" field that
 * reruns the check. A click clears the hint. CheckLineage can show the hint but never hides it.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;
using Logic.LPC;

public class LineageBtnHint : MonoBehaviour
{
    public static bool isShow = false;
    public GameObject hint;

    /// <summary>
    /// -1 means no balance has been read since load or disconnect. It stays -1 while CheckLineage
    /// returns early, for example while LineageUI is open, so the next Awake checks again.
    /// </summary>
    static int lineagePoint = -1;

    static LineageBtnHint()
    {
        MsgM.eventDisconnect += delegate {
            lineagePoint = -1;
            isShow = false;
        };
    }

    private void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            if (lineagePoint == -1)
            {
                LineagePointChange(null, null);
            }
            else if (isShow)
            {
                ShowEffect();
            }
            // The key joins the instance id with the field name, so each button owns its own
            // trigger and OnDestroy removes exactly that key.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "lineage_point", new string[] { "lineage_point" }, new Task(LineagePointChange));
        }));
    }

    public void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "lineage_point");
            }
        }));
    }

    private void OnClick()
    {
        if (isShow)
        {
            isShow = false;
            hint.SetActive(false);
            EffectHintTool.Get(gameObject).DetachEffect();
        }
    }

    private void LineagePointChange(object para, object[] list)
    {
        CheckLineage();
    }

    private void CheckLineage()
    {
        if (LineageUI.singleton != null)
        {
            return;
        }
        if (NewBie.Step < 1610)
        {
            return;
        }

        // The balance is cached in the static field, so later Awakes replay isShow instead of
        // reading it again.
        lineagePoint = ME.user.Query<int>("lineage_point");

        List<string> FightPets = PetM.GetFightPets();
        // Empty rids mark unused fight slots and are skipped.
        foreach (string rid in FightPets)
        {
            if (rid == string.Empty)
            {
                continue;
            }

            Property prop = Rid.FindObjectByRid(rid) as Property;
            LPCValue lineage = prop.Query("lineage");

            if (lineage == null || lineage.IsMapping == false || lineage.AsMapping.Count == 0)
            {
                continue;
            }

            foreach (int id in lineage.AsMapping.Keys)
            {
                int level = lineage.AsMapping[id].AsInt;

                // Levels below LineageM.START_LEVEL are never costed.
                if (level < LineageM.START_LEVEL)
                {
                    continue;
                }
                else
                {
                    int cost = LineageM.GetLineageNumCost(id, level);

                    // The first lineage whose cost fits shows the hint and ends the scan. On an
                    // inactive button nothing is shown, and the scan goes on without result.
                    if (lineagePoint >= cost && gameObject.activeInHierarchy)
                    {
                        ShowEffect();
                        return;
                    }
                }
            }
        }
    }

    private void ShowEffect()
    {
        isShow = true;
        hint.SetActive(true);
        if (!EffectM.showEffect)
        {
            return;
        }
        // The effect is placed under the button's parent at the button's local position, so it
        // sits on the button without being its child.
        EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", transform.parent, transform.localPosition);
    }

}
