/*
 * Moves an attacking fighter up to its target before a hit. Play starts the _Play coroutine, which
 * reads the "close_to" animation from the animation sequence row and triggers close-up step 5. It
 * plays the stage's effects on the main target and replays repeatable ones on the other targets.
 * It then turns the source toward the target and moves it to a stopping point set by both models'
 * data. End places the source three units short of the target; it runs on early exits, from Abort
 * and from the completion callback, but at the end of _Play only when the approach did not finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public class CloseToAction : IAction
{
    public string animationName;
    /// <summary>
    /// Rids of every fighter hit by this action, used to repeat stage effects on targets other than
    /// the main one.
    /// </summary>
    LPCValue targets;
    /// <summary>
    /// Approach speed in thousandths of a unit per second, used by the MoveTowards branch.
    /// </summary>
    int speed = 0;

    public override string GetName()
    {
        return "close_to";
    }

    public static CloseToAction New(LPCValue targets, int speed)
    {
        CloseToAction act = new CloseToAction();
        act.targets = targets;
        act.speed = speed;
        return act;
    }

    public override void Play()
    {
        // Without a source or effects there is nothing to play, so the action ends at once.
        if (source == null && effectIDs == null)
        {
            state = PlayState.End;
            return;
        }

        state = PlayState.Playing;
        Coroutine.DispatchService(_Play(), null, () =>
        {
            state = PlayState.End;
            SlowmotionEnd();
            End();
        });
    }

    public override void Abort()
    {
        state = PlayState.End;
        SlowmotionEnd();
        End();
    }

    private IEnumerator _Play()
    {
        bool playOk = false;
        IRow row = ActionFactory.GetAniSequence(actionPara.AsMapping);

        if (row == null)
        {
            SlowmotionEnd();
            state = PlayState.End;
            End();
            yield break;
        }

        animationName = row.Query<string>("close_to");
        SlowmotionStart();

        if (source != null && target != null)
        {
            GameObject sourceOb = BattleField.FindFighterGameObject(source.GetRid());
            GameObject targetOb = BattleField.FindFighterGameObject(target.GetRid());

            if (sourceOb == null || targetOb == null)
            {
                SlowmotionEnd();
                state = PlayState.End;
                End();
                yield break;
            }

            // Apply and start close-up step 5 once both fighter objects are known to exist.
            CloseUp5();

            Transform sourceFc = sourceOb.transform.parent;
            Transform targetFc = targetOb.transform.parent;

            if (sourceFc == null || targetFc == null)
            {
                SlowmotionEnd();
                state = PlayState.End;
                End();
                yield break;
            }

            if (effectIDs != null)
            {
                // Every effect for this stage first plays from the source to the main target.
                Coroutine.DispatchService(PlayEffect(source, target, effectIDs, "close_to"));

                foreach (IRow r in effectIDs)
                {
                    // Rows whose repeat_stage is "close_to" are replayed once per extra target,
                    // each with its own EffectParam. The main target is skipped because it already
                    // got them, and rids with no Char fighter are ignored.
                    if (r.Query<string>("repeat_stage") != "close_to") continue;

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

                        Coroutine.DispatchService(PlayEffect(source, t, l, "close_to", new EffectParam()));
                    }
                }
            }

            AnimationPlay ap = sourceOb.GetComponent<AnimationPlay>();
            float aniLen = 0;

            if (ap.Exist(animationName))
            {
                aniLen = ap.GetAniLen(animationName)+0.1f;
                ap.Play(animationName, 0.1f, 1f);
            }
            else
            {
                // Without the close_to animation, the action is marked ended and no movement
                // happens.
                state = PlayState.End;
                yield break;
            }

            if (bTrail)
            {
                sourceOb.GetComponent<TrailAniCtr>().Play();
            }
            else
            {
                sourceOb.GetComponent<TrailAniCtr>().Hide();
            }

            ReciduShader.SetEnable(source.GetRid(), bShader);
            // Model rows supply the gap data; a missing row for either fighter ends the action
            // early.
            IRow sourceData = ModelM.GetModelInfo(CombatUtil.GetFighterModel(source));
            IRow targetData = ModelM.GetModelInfo(CombatUtil.GetFighterModel(target));

            if (sourceData == null || targetData == null)
            {
                SlowmotionEnd();
                state = PlayState.End;
                End();
                yield break;
            }

            // Turn the source to face the target before moving; BackAction later restores the
            // saved rotation.
            sourceFc.LookAt(targetFc.position);
            float distance = Vector3.Distance(sourceFc.position, targetFc.position);
            // The stop point lies on the line to the target, short of it by the source model's
            // distance plus the target model's offset, both stored in thousandths. At a distance
            // of 10 with 1500 and 500, the fraction is (10 - 1.5 - 0.5) / 10 = 0.8, two units
            // before the target. If the gap exceeds the distance, Lerp clamps to 0 and the source
            // stays put.
            Vector3 targetPos = Vector3.Lerp(sourceFc.position, targetFc.position, (distance - sourceData.Query<int>("distance") / 1000f - targetData.Query<int>("offset") / 1000f) / distance);

            // A non-looping clip moves for its clip length, closing deltaTime/time of the
            // remaining gap each frame and arriving on the frame where time drops to deltaTime or
            // less.
            if (ap.Exist(animationName) && !ap.IsLoop(animationName))
            {
                float time = aniLen;

                while (time > 0 && sourceFc != null)
                {
                    sourceFc.position = Vector3.Lerp(sourceFc.position, targetPos, Time.deltaTime / time);
                    time -= Time.deltaTime;
                    yield return null;
                }
            }
            else
            {
                // Looping clips use a fixed speed with a small random spread. Random.Range on ints
                // returns -10 to 10, so a speed of 8000 gives between 7.9 and 8.1 units per
                // second.
                float s = speed / (float)1000 + UnityEngine.Random.Range(-10, 11) / 100f;
                float now = Time.time;

                // The approach gives up after 4 seconds of game time, and the line below snaps the
                // fighter to the stop point anyway.
                while (sourceFc != null && !U3DUtil.IsSamePoint(sourceFc.position, targetPos) && (Time.time - now) < 4f)
                {
                    sourceFc.position = Vector3.MoveTowards(sourceFc.position, targetPos, Time.deltaTime * s);
                    yield return null;
                }
            }

            if (sourceFc != null) sourceFc.position = targetPos;
            // Record that the source reached its stop point, so the End call at the end of _Play
            // is skipped.
            playOk = true;

            Coroutine.DispatchService(WaitEffectEnd());

            // Key actions stay open until param.effects is cleared.
            if (param.isKey)
            {
                while (param.effects != null)
                {
                    yield return null;
                }
            }
        }

        SlowmotionEnd();
        state = PlayState.End;

        // Within _Play, End runs only when the approach did not finish; the completion callback in
        // Play calls End regardless.
        if (!playOk)
        {
            End();
        }
    }

    /// <summary>
    /// Reads close-up step 5 from closeUpInfo, letting optional para values override CloseUpStep5
    /// settings before Play. closeUpInfo must hold "sources" and "targets" as string lists, and the
    /// step must hold a boxed int under "fade". A fade of 1 turns fading on, and the mere presence
    /// of "hasStep4" is passed as a flag.
    /// </summary>
    private void CloseUp5()
    {
        if (closeUpInfo != null && closeUpInfo.ContainsKey("5"))
        {
            Dictionary<string, object> step = closeUpInfo["5"] as Dictionary<string, object>;

            if (step.ContainsKey("para"))
            {
                LPCMapping p = (step["para"] as LPCValue).AsMapping;

                if (p.ContainsKey("scale"))
                {
                    CloseUpStep5.instance.cameraScaleSpeed = p["scale"].AsFloat;
                }

                if (p.ContainsKey("one"))
                {
                    CloseUpStep5.instance.oneSize = p["one"].AsFloat;
                }

                if (p.ContainsKey("more"))
                {
                    CloseUpStep5.instance.moreSize = p["more"].AsFloat;
                }

                if (p.ContainsKey("len"))
                {
                    CloseUpStep5.instance.aniTime = p["len"].AsFloat;
                }

                if (p.ContainsKey("stop"))
                {
                    CloseUpStep5.instance.stopTime = p["stop"].AsFloat;
                }

                if (p.ContainsKey("offset1"))
                {
                    // Offsets are "x,y,z" strings, split on commas into three floats, for example
                    // "0,1.5,-2".
                    string[] arr = GameUtil.Explode(p["offset1"].AsString, ",");
                    CloseUpStep5.instance.offset1 = new Vector3(Convert.ToSingle(arr[0]), Convert.ToSingle(arr[1]), Convert.ToSingle(arr[2]));
                }

                if (p.ContainsKey("offset2"))
                {
                    string[] arr = GameUtil.Explode(p["offset2"].AsString, ",");
                    CloseUpStep5.instance.offset2 = new Vector3(Convert.ToSingle(arr[0]), Convert.ToSingle(arr[1]), Convert.ToSingle(arr[2]));
                }
            }

            CloseUpStep5.Play((closeUpInfo["sources"] as List<string>).ToArray(), (closeUpInfo["targets"] as List<string>).ToArray(), (int)step["fade"] == 1, step.ContainsKey("hasStep4"));
        }
    }

    /// <summary>
    /// Places the source on the line to the target, three units short of it: at a distance of 10
    /// the fraction is 0.7. Under 3 units the fraction is negative, Lerp clamps to 0 and the source
    /// stays where it is. Nothing moves if either controller is missing.
    /// </summary>
    private void End()
    {
        FighterController sourcefc = FighterController.FindController(sourceActorType, sourceAt);
        FighterController targetfc = FighterController.FindController(targetActorType, targetAt);

        if (sourcefc == null || targetfc == null)
        {
            return;
        }

        float distance = Vector3.Distance(sourcefc.transform.position, targetfc.transform.position);
        Vector3 template = Vector3.Lerp(sourcefc.transform.position, targetfc.transform.position, (distance - 3f) / distance);

        sourcefc.transform.position = template;
    }
}
