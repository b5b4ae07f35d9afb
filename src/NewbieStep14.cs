/*
 * Runs the tutorial steps 140 to 190 on a task instance map. From Awake it defers through
 * Scheduler, publishes itself in the static instance, and removes itself if the step is out of
 * range. It then starts _Play unless the user is in combat. _Play waits for the map and the player
 * model, replays drop-room effects for stages already passed, and dispatches the stage coroutine
 * for the current step. Step14, Step15, Step16 and Step17 chain into one another, and the movement
 * stages share the arrived flag with WaitMoveTarget.
 */
using UnityEngine;
using System.Collections;

public class NewbieStep14 : MonoBehaviour
{
    int step;
    /// <summary>
    /// WaitMoveTarget resets this flag to false and later sets it to true, and each movement stage
    /// polls it after dispatching that coroutine.
    /// </summary>
    bool arrived;
    /// <summary>
    /// This stays null until the Scheduler delegate runs, and it is assigned before the range
    /// check.
    /// </summary>
    public static NewbieStep14 instance;

    void Awake()
    {
        Scheduler.Call((Scheduler.SafeCallFunc)delegate
        {
            instance = this;
            step = NewBie.Step;
            // The range is inclusive, so for example 139 or 191 removes the component.
            if (step < 140 || step > 190)
            {
                Destroy(this);
                return;
            }
            // During combat the delegate returns without starting _Play and without destroying the
            // component.
            if (Logic.ME.user.status.CheckStatus("COMBAT")) // 如果正在战斗，稍等...
                return;
            Coroutine.DispatchService(_Play(), gameObject);
        });
    }

    /// <summary>
    /// Plays one dialogue page built from the player's style description, the colour tag and
    /// NewBie.FirstLineage(); this method is not called from within this class.
    /// </summary>
    public void LineageClue()
    {
        NewbieStart_Menu menu = gameObject.AddComponent<NewbieStart_Menu>();

        menu.Play(
            NewbieStart_Menu.CreateMenu(
                string.Format(L.NewbieStep14_1,
                        Logic.PlayerStyle.DescCN(Logic.ME.user.Query<int>("style")), "[e4751b]",
                        NewBie.FirstLineage()),
                string.Empty, (int)HALF_SCENE.HALF_URSA,
                L.NewbieStep14_2, 0)
        );
    }

    IEnumerator _Play()
    {
        while (!TaskInstanceMap.bInit
               || CharModel.FindModel(Logic.ME.GetRid()) == null)
            yield return null;

        // Replays the effects of earlier stages with false; for example, step 170 plays 710018 and
        // 710019 but not 710020, because 170 > 170 is false.
        if (step > 140)
            Scene_DropRoom.Play(gameObject, false, 710018);
        if (step >= 160)
            Scene_DropRoom.Play(gameObject, false, 710019);
        if (step > 170)
        {
            Scene_DropRoom.Play(gameObject, false, 710020);
            Scene_DropRoom.Play(gameObject, false, 710021);
        }

        TaskInstanceUserMoveController.DenyMove(0);

        // In-range values that match no branch, such as 190 or 155, start no stage.
        if (step == 140)
        {
            Coroutine.DispatchService(Step14(true), gameObject);
        }
        else if (step == 150 || step == 151)
        {
            Coroutine.DispatchService(Step15(true), gameObject);
            // The stage runs concurrently, and its arrow appears 500 ms after it is dispatched.
            yield return new WaitForMSeconds(500);
            Scene_Arraw.Play(710018, true, 6);
        }
        else if (step == 160)
        {
            Coroutine.DispatchService(Step16(true), gameObject);
            yield return new WaitForMSeconds(500);
            Scene_Arraw.Play(710019, true, 7);
        }
        else if (step == 170)
        {
            Coroutine.DispatchService(Step17(true), gameObject);
            yield return new WaitForMSeconds(500);
            Scene_Arraw.Play(710019, true, 7);
        }
        else if (step == 180)
        {
            Scene_Arraw.Play(710020, false, 7);
        }
    }

    IEnumerator Step14(bool login)
    {
        Coroutine.DispatchService(WaitMoveTarget(710017), gameObject);
        while (!arrived) yield return null;

        Logic.Operation.CmdNewbieChangeState.Go(150);
        while (NewBie.Step != 150 && NewBie.Step != 151) yield return null;
        step = NewBie.Step;

        Scene_DropRoom.Play(gameObject, true, 710018);
        yield return new WaitForMSeconds(500);
        Scene_Arraw.Play(710018, true, 6);

        Coroutine.DispatchService(Step15(false), gameObject);
    }

    IEnumerator Step15(bool login)
    {
        Coroutine.DispatchService(WaitMoveTarget(710018), gameObject);
        while (!arrived) yield return null;

        // 151 is sent without waiting for confirmation, while the later 160 request is waited on.
        Logic.Operation.CmdNewbieChangeState.Go(151);

        // Movement is limited while the drop effect plays and is restored to DenyMove(0) after the
        // reward display closes.
        TaskInstanceUserMoveController.DenyMove(500);
        Scene_DropRoom.Play(gameObject, true, 710019);
        yield return new WaitForMSeconds(500);
        Scene_Arraw.Play(710019, true, 7);

        Logic.Operation.CmdNewbieChangeState.Go(160);
        while ((step = NewBie.Step) != 160) yield return null;
        yield return new WaitForMSeconds(100);
        while (InstanceReward.IsShowing) yield return null;

        TaskInstanceUserMoveController.DenyMove(0);

        Coroutine.DispatchService(Step16(false), gameObject);
    }

    IEnumerator Step16(bool login)
    {
        // This stage involves no movement and only advances the state to 170.
        Logic.Operation.CmdNewbieChangeState.Go(170);
        while ((step = NewBie.Step) != 170) yield return null;

        Coroutine.DispatchService(Step17(false), gameObject);
    }

    IEnumerator Step17(bool login)
    {
        Coroutine.DispatchService(WaitMoveTarget(710019), gameObject);
        while (!arrived) yield return null;

        Scene_Arraw.End(710019);

        // Step17 ends the chain; once 710021 has played, the state stays at 180.
        Logic.Operation.CmdNewbieChangeState.Go(180);
        while ((step = NewBie.Step) != 180) yield return null;

        Scene_DropRoom.Play(gameObject, true, 710020);
        yield return new WaitForMSeconds(500);
        Scene_Arraw.Play(710020, false, 7);

        Scene_DropRoom.Play(gameObject, true, 710021);
        yield return new WaitForMSeconds(500);
    }

    /// <summary>
    /// Polls every 200 ms until the map reports the target number and the player's ModelMoveCtr is
    /// not moving, then ends that arrow and sets arrived.
    /// </summary>
    IEnumerator WaitMoveTarget(int rno)
    {
        arrived = false;
        GameObject me = CharModel.FindModel(Logic.ME.GetRid());
        ModelMoveCtr move = me.transform.parent.GetComponent<ModelMoveCtr>();
        while (true)
        {
            if (TaskInstanceMap.GetModelRno() == rno
               && !move.isMoving)
            {
                Scene_Arraw.End(rno);
                arrived = true;
                break;
            }
            yield return new WaitForMSeconds(200);
        }
    }
}
