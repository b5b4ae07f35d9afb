/*
 * Plays the arrival of one or more fighters, each identified by a rid string, in the battle view.
 * Play runs _Play as a coroutine, with state 1 while it runs and 2 once it finishes or is aborted.
 * _Play looks up each fighter and its FighterController. If the first fighter has an enter_effect,
 * it loads that effect, attaches a copy to every controller and waits for the copies. It then adds
 * each fighter, sets its animation and status, and for defenders adds or removes the entry
 * effects. Combine adds more rids, so a single action can bring in several fighters.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Logic;
using LPC = Logic.LPC;

public class AddFighterAction : IAction
{
    /// <summary>
    /// Holds the rids in the order they are added: the first comes from New and later ones from
    /// Combine. GetName reads element 0, so the list must not be empty.
    /// </summary>
    List<string> datas = new List<string>();

    public override string GetName()
    {
        // For example, rids "a" and "b" give "add_fighter:a、b".
        string data = datas[0];
        for (int index = 1; index < datas.Count; index++)
            data += "、" + datas[index];

        return "add_fighter:" + data;
    }

    public static AddFighterAction New(string rid)
    {
        AddFighterAction action = new AddFighterAction();
        action.datas.Add(rid);
        return action;
    }

    public void Combine(ActionNode enterNode)
    {
        datas.Add(enterNode.target);
    }

    public override void Play()
    {
        // The completion callback sets state to 2 when the coroutine ends.
        state = 1;
        Coroutine.DispatchService(_Play(), null,
            delegate { state = 2; },
            string.Empty);
    }

    IEnumerator _Play()
    {
        List<Logic.Char> fighterList = new List<Logic.Char>();
        List<FighterController> fcList = new List<FighterController>();
        foreach (string rid in datas)
        {
            Logic.Char fighter = CombatM.GetFighter(rid) as Logic.Char;
            // If any rid has no fighter or no controller, the whole action ends and no fighter is
            // added, including those already found.
            if (fighter == null)
            {
                state = 2;
                yield break;
            }

            FighterController fc = FighterController.FindController(fighter);
            if (fc == null)
            {
                state = 2;
                yield break;
            }

            fighterList.Add(fighter);
            fcList.Add(fc);
        }

        // Only the first fighter's effect settings are used, and they apply to every fighter in
        // this action.
        if (fighterList[0].Query("enter_effect") != null)
        {
            foreach (FighterController fc in fcList)
                fc.gameObject.SetActive(true);

            string enter_effect = fighterList[0].Query("enter_effect").AsString;
            // When no animation name is configured, the effect name is used as the animation name.
            string effect_animate = (fighterList[0].Query("enter_effect_animation") != null) ?
                fighterList[0].Query("enter_effect_animation").AsString : enter_effect;

            bool faild = false;
            GameObject effect_ob = null;
            // The two callbacks arrive later, so the loop below polls faild and effect_ob instead
            // of waiting on the download call.
            ResourceCtr.DownLoad("EffectPrefabs/" + enter_effect,
                delegate(UnityEngine.Object eob)
                {
                    if (!PhoneTool.CheckPlayEffect(eob as GameObject))
                    {
                        faild = true;
                        return;
                    }
                    effect_ob = eob as GameObject;
                },
                delegate(UnityEngine.Object eob)
                {
                    faild = true;
                },
                ResourceCtr.PRIORITY.HIGHT, 0);

            // This waits up to 15 seconds; if neither callback has fired by then, effect_ob stays
            // null and the entry effect is skipped.
            float time = Time.time;
            while (Time.time - time < 15)
            {
                if (faild || effect_ob != null)
                    break;

                yield return null;
            }

            if (effect_ob != null)
            {
                List<EffectAniEvent> eList = new List<EffectAniEvent>();
                foreach (FighterController fc in fcList)
                {
                    // The effect is placed under the "shouc" child and named "enter_effect", which
                    // is the path removed later for some defenders.
                    GameObject effect = GameObjectLoader.Instantiate(
                        effect_ob, U3DUtil.FindChild(fc.gameObject, "shouc").transform);
                    effect.name = "enter_effect";
                    effect.animation.Play(effect_animate);
                    effect.AddComponent<ActionEffectCtl>();
                    ActionEffectCtl aec = effect.GetComponent<ActionEffectCtl>();
                    aec.Play();

                    eList.Add(effect.GetComponent<EffectAniEvent>());
                }
                
                time = Time.time;
                // The wait ends after 15 seconds, or once any effect is null, has raised its
                // summon event or is inactive. Clearing the list makes the next pass break.
                while (Time.time - time < 15)
                {
                    if (eList.Count < 1)
                        break;

                    bool modified = false;
                    for (int index = 0; index < eList.Count; index++)
                    {
                        EffectAniEvent e = eList[index];
                        if (e == null || e.IsSummonEventRaised() || !e.gameObject.activeInHierarchy)
                        {
                            eList[index] = null;
                            modified = true;
                        }
                    }
                    if (modified) eList.Clear();
                    yield return null;
                }
            }
        }

        // The three lists line up by index, because every rid was resolved in order before this
        // point.
        for (int index = 0; index < datas.Count; index++)
        {
            string rid = datas[index];
            FighterController fc = fcList[index];
            Logic.Char fighter = fighterList[index];

            if (fc == null || fighter == null)
                break;

            fc.AddFighter(fighter);
            // This waits up to 30 seconds for the fighter's battle-field object; if it never
            // appears, the setup is skipped and the next fighter is handled.
            float now = Time.time;
            while (true)
            {

                GameObject ob = BattleField.FindFighterGameObject(rid);
                if (ob == null && Time.time - now < 30)
                {
                    yield return null;
                    continue;
                }

                if (ob != null && fighter != null)
                {
                    if (fighter.status.CheckStatus("DIED"))
                    {
                        fighter.dbase.Set("action/die", 1);
                        CombatStatusM.DieAni(fighter, null);
                    }
                    else
                        CombatStatusM.IdleAni(fighter, null, 0);

                    CombatStatusM.Refresh(fighter);

                    FlyAwayCtr.StopFly(fighter);

                    if (CombatM.IsDefenser(fighter))
                    {
                        // Here break only leaves the wait loop, so in combat types 13 and 23 the
                        // defender keeps whatever effects it has and the next fighter is still
                        // processed.
                        if (CombatM.Type == 13 ||
                            CombatM.Type == 23)
                            break;

                        LPC.LPCValue v = fighter.Query("recruit_type");
                        // A defender gets the fighter effect if its recruit_type is present and is
                        // neither WILD_PET nor FORBID_TYPE, or if it has SPECIAL_PET status.
                        // Otherwise its enter and recruit effect objects are destroyed.
                        if ((v != null &&
                            v.AsInt != AliasM.GetInt("WILD_PET") &&
                            v.AsInt != AliasM.GetInt("FORBID_TYPE")) ||
                            fighter.status.CheckStatus("SPECIAL_PET"))
                        {
                            fc.AddFighterEffect();
                        }
                        else
                        {
                            GameObject o = U3DUtil.FindChild(fc.gameObject, "shouc/enter_effect");
                            if (o != null)
                                GameObject.Destroy(o);
                            o = U3DUtil.FindChild(fc.gameObject, "shouc/recruit_effect");
                            if (o != null)
                                GameObject.Destroy(o);
                        }
                    }
                }

                break;
			}
        }

        state = 2;
    }

    /// <summary>
    /// This only marks the action as ended; it does not stop the coroutine here.
    /// </summary>
    public override void Abort()
    {
        state = 2;
    }
}
