/*
 * Plays a named combat stage animation for the source fighter, with the stage name doubling as the
 * column read from the animation sequence row. Around the animation it drives the close-up camera
 * steps tied to stages: steps 1 to 4 and the miracle close-up for "prepare", step 6 for
 * "attack_start", and step 7 and the miracle exit for "attack_hit". It also plays the stage's
 * effects, replaying repeatable ones on extra targets. It waits for the animation, and for key
 * actions the effects, before ending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public class CommonAction : IAction
{
    public string animationName;
    string actionName;
    /// <summary>
    /// Rids of every affected fighter, used to replay stage effects on targets other than the main
    /// one.
    /// </summary>
    LPCValue targets;

    public override string GetName()
    {
        return actionName;
    }

    public static CommonAction New(LPCValue targets, string actionName)
    {
        CommonAction act = new CommonAction();
        act.actionName = actionName;
        act.targets = targets;
        return act;
    }

    public override void Play()
    {
        // Only the source is required; without it the action ends immediately.
        if (source == null)
        {
            state = PlayState.End;
            return;
        }

        state = PlayState.Playing;
        // When the coroutine finishes, slow motion is ended and the state is set to ended again.
        Coroutine.DispatchService(_Play(), null, () =>
        {
            SlowmotionEnd();
            state = PlayState.End;
        });
    }

    public override void Abort()
    {
        // Abort only marks the state ended; it does not stop close-ups or end slow motion itself.
        state = PlayState.End;
    }

    private IEnumerator _Play()
    {
        IRow row = ActionFactory.GetAniSequence(actionPara.AsMapping);
        // source is non-null here because Play returns early without it.
        GameObject fires = BattleField.FindFighterGameObject(source.GetRid());

        if (fires == null || row == null)
        {
            SlowmotionEnd();
            state = PlayState.End;
            yield break;
        }

        // The stage name is the column read, so a "prepare" action plays the row's "prepare"
        // animation.
        animationName = row.Query<string>(actionName);
        AnimationPlay ap = fires.GetComponent<AnimationPlay>();
        SlowmotionStart();

        if (actionName == "prepare")
        {

            // Close-up step 1 takes optional fade, scale, size, len and offset overrides, and the
            // coroutine waits for it to end before anything else plays.
            if (closeUpInfo != null && closeUpInfo.ContainsKey("1"))
            {
                Dictionary<string, object> step = closeUpInfo["1"] as Dictionary<string, object>;

                if (step.ContainsKey("para"))
                {
                    LPCMapping p = (step["para"] as LPCValue).AsMapping;

                    if (p.ContainsKey("fade"))
                    {
                        CloseUpStep1.instance.fadeSpeed = p["fade"].AsFloat;
                        CloseUpStep1.instance.fighterFadeSpeed = p["fade"].AsFloat;
                    }

                    if (p.ContainsKey("scale"))
                    {
                        CloseUpStep1.instance.cameraScaleSpeed = p["scale"].AsFloat;
                    }

                    if (p.ContainsKey("size"))
                    {
                        CloseUpStep1.instance.targetSize = p["size"].AsFloat;
                    }

                    if (p.ContainsKey("len"))
                    {
                        CloseUpStep1.instance.aniLen = p["len"].AsFloat;
                    }

                    if (p.ContainsKey("offset"))
                    {
                        string[] arr = GameUtil.Explode(p["offset"].AsString, ",");
                        CloseUpStep1.instance.offset = new Vector3(Convert.ToSingle(arr[0]), Convert.ToSingle(arr[1]), Convert.ToSingle(arr[2]));
                    }
                }

                CloseUpStep1.Play((closeUpInfo["sources"] as List<string>).ToArray(), (closeUpInfo["targets"] as List<string>).ToArray());

                while (!CloseUpStep1.IsEnd)
                {
                    yield return null;
                }
            }

            if (closeUpInfo != null && closeUpInfo.ContainsKey("2"))
            {
                Dictionary<string, object> step = closeUpInfo["2"] as Dictionary<string, object>;

                // Step 2 needs a string "name" and a boxed float "len"; it is started without
                // waiting.
                CloseUpStep2.Play(step["name"] as string, (float)step["len"]);
            }
        }

        // The miracle close-up plays only at normal combat speed, when CombatSpeedup.curr is 1,
        // and the coroutine waits while it is pending.
        if (actionName == "prepare"
            && miracleCloseUpInfo != null
            && CombatSpeedup.curr == 1)
        {
            MiracleCloseUpStepIn.Play(miracleCloseUpInfo);

            while(MiracleCloseUpStepIn.IsPending)
            {
                yield return null;
            }
        }

        // A dead source plays no animation, but its effects below still play.
        if (!source.status.CheckCombatStatus("DIED"))
        {
            if (ap.Exist(animationName))
            {
                ap.Play(animationName, 0f, 1f);

                if (bTrail)
                {
                    fires.GetComponent<TrailAniCtr>().Play();

                }
                else
                {
                    fires.GetComponent<TrailAniCtr>().Hide();
                }

                ReciduShader.SetEnable(source.GetRid(), bShader);
            }
            else
            {
                Debug.LogWarning(string.Format("本阶段({0}没有动作({1})，无法播放", actionName, animationName));
            }
        }

        if (effectIDs != null)
        {
            // Every stage effect goes to the main target. Rows whose repeat_stage matches this
            // stage are also replayed once per other target, each with a fresh EffectParam.
            Coroutine.DispatchService(PlayEffect(source, target, effectIDs, actionName));

            foreach (IRow r in effectIDs)
            {
                if (r.Query<string>("repeat_stage") != actionName) continue;

                foreach (LPCValue item in targets.AsArray.Values)
                {
                    Logic.Char t = CombatM.GetFighter(item.AsString) as Logic.Char;

                    if (t == null) continue;

                    if (t == target)
                    {
                        continue;
                    }

                    List<IRow> l = new List<IRow>();
                    l.Add(r);

                    Coroutine.DispatchService(PlayEffect(source, t, l, actionName, new EffectParam()));
                }
            }
        }

        // Non-key actions wait for the animation to finish, measured from now; key actions skip
        // this and wait on their effects instead.
        if (!source.status.CheckCombatStatus("DIED") && ap.Exist(animationName) && !param.isKey)
        {
            float now = Time.time;

            while (!U3DUtil.IsAniEnd(fires, animationName, now, 1f))
            {
                yield return null;
            }
        }

        Coroutine.DispatchService(WaitEffectEnd());

        // Key actions stay open until param.effects is cleared.
        if (param.isKey)
        {
            while (param.effects != null)
            {
                yield return null;
            }
        }

        if (actionName == "prepare")
        {
            // After the prepare animation, step 3 runs and is waited on; step 4 then starts with
            // only the first source and is not awaited.
            if (closeUpInfo != null && closeUpInfo.ContainsKey("3"))
            {
                CloseUpStep3.Play(source.GetClassID());

                while (!CloseUpStep3.IsEnd)
                {
                    yield return null;
                }
            }

            if (closeUpInfo != null && closeUpInfo.ContainsKey("4"))
            {
                Dictionary<string, object> step = closeUpInfo["4"] as Dictionary<string, object>;

                if (step.ContainsKey("para"))
                {
                    LPCMapping p = (step["para"] as LPCValue).AsMapping;

                    if (p.ContainsKey("len"))
                    {
                        CloseUpStep4.instance.aniTime = p["len"].AsFloat;
                    }
                }

                CloseUpStep4.Play((closeUpInfo["sources"] as List<string>)[0], (closeUpInfo["targets"] as List<string>).ToArray());
            }
        }

        // Step 6 runs at the start of an attack and blocks until it ends.
        if (actionName == "attack_start" && closeUpInfo != null && closeUpInfo.ContainsKey("6"))
        {
            CloseUpStep6.Play(source.GetClassID());

            while (!CloseUpStep6.IsEnd)
            {
                yield return null;
            }
        }

        // Step 7 covers all targets on the hit, with an optional len override, and is not awaited.
        if (actionName == "attack_hit" && closeUpInfo != null && closeUpInfo.ContainsKey("7"))
        {
            Dictionary<string, object> step = closeUpInfo["7"] as Dictionary<string, object>;

            if (step.ContainsKey("para"))
            {
                LPCMapping p = (step["para"] as LPCValue).AsMapping;

                if (p.ContainsKey("len"))
                {
                    CloseUpStep7.instance.aniLen = p["len"].AsFloat;
                }
            }

            CloseUpStep7.Play((closeUpInfo["targets"] as List<string>).ToArray());
        }

        // On the hit, the miracle close-up is closed and awaited; this checks only
        // miracleCloseUpInfo, not combat speed.
        if (actionName == "attack_hit" && miracleCloseUpInfo != null)
        {
            MiracleCloseUpStepOut.Play();

            while (!MiracleCloseUpStepOut.IsEnd)
            {
                yield return null;
            }
        }

        SlowmotionEnd();
        state = PlayState.End;
    }
}
