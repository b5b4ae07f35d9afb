/*
 * Moves a fighter back to its original position after an attack stage. Play starts the _Play
 * coroutine, which reads the "back" animation from the action's animation sequence row, starts
 * slow motion and plays effects tagged for the "back" stage. It then restores the fighter's facing
 * and slides its parent transform toward the controller's original position. Early exits, the
 * normal finish and the completion callback all mark the state ended and call End, which snaps the
 * controller to its original position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public class BackAction : IAction
{
    public string animationName;
    /// <summary>
    /// Movement speed in thousandths of a unit per second, used only by the MoveTowards branch;
    /// 12000 becomes 12 units per second.
    /// </summary>
    private int speed = 0;

    public override string GetName()
    {
        return "back";
    }

    public static BackAction New(int speed)
    {
        BackAction act = new BackAction();
        act.speed = speed;
        return act;
    }

    public override void Play()
    {
        // With neither a source nor effects there is nothing to play, so the action ends without
        // starting the coroutine.
        if (source == null && effectIDs == null)
        {
            state = PlayState.End;
            return;
        }

        state = PlayState.Playing;
        // When the coroutine finishes, the completion callback repeats the end steps, restoring
        // slow motion and position.
        Coroutine.DispatchService(_Play(), null, () =>
        {
            state = PlayState.End;
            SlowmotionEnd();
            End();
        });
    }

    public override void Abort()
    {
        End();
        state = PlayState.End;
    }

    private IEnumerator _Play()
    {
        IRow row = ActionFactory.GetAniSequence(actionPara.AsMapping);

        if (row == null)
        {
            SlowmotionEnd();
            state = PlayState.End;
            End();
            yield break;
        }

        animationName = row.Query<string>("back");
        SlowmotionStart();

        if (source != null)
        {
            GameObject fires = BattleField.FindFighterGameObject(source.GetRid());

            if (fires == null)
            {
                SlowmotionEnd();
                state = PlayState.End;
                End();
                yield break;
            }

            // The parent transform is the one moved; the fighter object found by rid sits under
            // it.
            Transform ft = fires.transform.parent;
            AnimationPlay ap;

            if (ft == null)
            {
                SlowmotionEnd();
                state = PlayState.End;
                End();
                yield break;
            }

            if(effectIDs != null)
            {
                Coroutine.DispatchService(PlayEffect(source, target, effectIDs, "back"));
            }

            FighterController fc = FighterController.FindController(source);

            if (fc == null)
            {
                SlowmotionEnd();
                state = PlayState.End;
                End();
                yield break;
            }

            // Restore the facing saved on the controller, undoing any turn toward a target made
            // earlier in the sequence, such as the LookAt in CloseToAction.
            ft.rotation = fc.originalRotate;
            ap = fires.GetComponent<AnimationPlay>();

            if (!ap.Exist(animationName))
            {
                Debug.LogWarning(string.Format("模型{0}没有回退动作{1}", CombatUtil.GetFighterModel(source), animationName));
            }

            float aniLen = 0;

            if (ap.Exist(animationName))
            {
                aniLen = ap.GetAniLen(animationName) + 0.1f;
                ap.Play(animationName, 0f, 1f);
            }
            else
            {
                // Without the animation, speed falls back to a fixed 12 units per second for the
                // constant-speed branch.
                speed = 12000;
            }

            if (bTrail)
            {
                fires.GetComponent<TrailAniCtr>().Play();
            }
            else
            {
                fires.GetComponent<TrailAniCtr>().Hide();
            }

            ReciduShader.SetEnable(source.GetRid(), bShader);

            Vector3 targetPos = fc.originalPos;

            // A non-looping clip moves for its clip length: each frame covers deltaTime/time of
            // the remaining gap. With 1.1 s left and 0.1 s frames, the first step covers about 9
            // percent, and the frame where time is at most deltaTime reaches the target because
            // Lerp clamps to 1.
            if (!ap.IsLoop(animationName))
            {
                float time = aniLen;

                while (time > 0 && ft != null)
                {
                    ft.position = Vector3.Lerp(ft.position, targetPos, Time.deltaTime / time);
                    time -= Time.deltaTime;
                    yield return null;
                }
            }
            else
            {
                // Looping clips travel at a constant speed until the point is reached, with no
                // time limit.
                float s = speed / (float)1000;

                while (ft != null && !U3DUtil.IsSamePoint(ft.position, targetPos))
                {
                    ft.position = Vector3.MoveTowards(ft.position, targetPos, Time.deltaTime * s);
                    yield return null;
                }
            }

            // Snap to the exact target to clear any gap left by either loop.
            if (ft != null) ft.position = targetPos;
            Coroutine.DispatchService(WaitEffectEnd());

            // For key actions, hold the action open until param.effects is cleared, so the
            // sequence waits for the effects started above.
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
        End();
    }

    /// <summary>
    /// Resets the controller found by actor type and slot to its stored original position, and does
    /// nothing if that controller is gone. Calling it more than once gives the same result.
    /// </summary>
    private void End()
    {
        FighterController fc = FighterController.FindController(sourceActorType, sourceAt);

        if (fc == null)
        {
            return;
        }

        fc.transform.position = fc.originalPos;
    }
}
