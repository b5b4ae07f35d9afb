/*
 * Walks the player through map rooms 710011, 710015, 710016 and 710017 for guide steps 100 to 130.
 * It runs only while NewBie.Step is between 70 and 190 and COMBAT is not set. _Play waits for the
 * map, the player model and step 100, replays the drops of rooms already passed, then resumes at
 * the stage matching the current step. Step10, Step11 and Step12 chain into each other. Each waits
 * for arrival through WaitMoveTarget and the shared arrived flag, requests the next step, waits
 * until NewBie.Step shows it, then plays the next room's drop and arrow.
 */
using UnityEngine;
using System.Collections;
using Logic;
using static Logic.Operation;

/// <summary>
/// 强化引导 - 第1步 - 第1条
/// </summary>
public class NewbieStep11 : MonoBehaviour {

    int step = 0;
    bool arrived = false;

    /// <summary>
    /// Set to the component in the scheduled callback before the step range check runs.
    /// </summary>
    public static NewbieStep11 instance;

    void Awake()
    {
        Scheduler.Call(delegate()
        {
            instance = this;

            step = NewBie.Step;
            // Outside 70 to 190 this guide does not apply, so for example step 60 or 200 destroys
            // the component. Under COMBAT the component stays but starts nothing.
            if (step < 70 || step > 190)
            {
                Destroy(this);
                return;
            }

            if (ME.user.status.CheckStatus("COMBAT"))
            {
                return;
            }

            Coroutine.DispatchService(_Play(), gameObject);
        });

    }

    /// <summary>
    /// 装备detail里的"提示"按钮呼出
    /// </summary>
    public void EquipClue()
    {
        // Formats L.NewbieStep11_1 with a colour tag and NewBie.EquipName(), builds a menu from it
        // with 31004 and L.NewbieStep11_2, and plays that menu on a newly added NewbieStart_Menu.
        NewbieStart_Menu menu = gameObject.AddComponent<NewbieStart_Menu>();
        menu.Play(NewbieStart_Menu.CreateMenu(string.Format(L.NewbieStep11_1,
				"[46bfb8]", 
				NewBie.EquipName()), "", 31004, L.NewbieStep11_2));
    }

    IEnumerator _Play()
    {
        // The player model must exist because WaitMoveTarget reads the ModelMoveCtr on that
        // model's parent.
        while (!TaskInstanceMap.bInit || CharModel.FindModel(ME.GetRid()) == null || (step = NewBie.Step) < 100)
        {
            yield return null;
        }

        Coroutine.DispatchService(WaitMoveTarget(710011), gameObject);
        if (!arrived)
        {
            yield return null;
        }

        TaskInstanceUserMoveController.DenyMove(0);

        // Rooms already passed replay their drop with false as the second argument, whereas the
        // stage coroutines pass true. Example: step 120 replays 710015 and 710016.
        if (step > 100)
        {
            Scene_DropRoom.Play(gameObject, false, 710015);
        }
        if (step > 110)
        {
            Scene_DropRoom.Play(gameObject, false, 710016);
        }
        if (step > 120)
        {
            Scene_DropRoom.Play(gameObject, false, 710017);
        }

        // Only one stage resumes. Step 130 just shows the final arrow again, and a value such as
        // 140 starts nothing more.
        if (step == 100)
        {
            Coroutine.DispatchService(Step10(true), gameObject);
        }
        if (step == 110)
        {
            Coroutine.DispatchService(Step11(true), gameObject);

            yield return new WaitForMSeconds(500);
            Scene_Arraw.Play(710015, true, 7);
        }
        else if (step == 120)
        {
            Coroutine.DispatchService(Step12(true), gameObject);

            yield return new WaitForMSeconds(500);
            Scene_Arraw.Play(710016, true, 6);
        }
        else if (step == 130)
        {
            Scene_Arraw.Play(710017, false, 6);
        }
    }

    IEnumerator Step10(bool login)
    {
        Coroutine.DispatchService(WaitMoveTarget(710011), gameObject);

        while (!arrived)
        {
            yield return null;
        }

        // DenyMove(500) blocks movement while the step changes and the drop plays. DenyMove(0)
        // releases it after any InstanceReward display has closed.
        TaskInstanceUserMoveController.DenyMove(500);

        CmdNewbieChangeState.Go(110);

        // The drop and arrow wait until NewBie.Step actually reads 110, not just until the request
        // is sent.
        while ((step = NewBie.Step) != 110)
        {
            yield return null;
        }


        Scene_DropRoom.Play(gameObject, true, 710015);

        yield return new WaitForMSeconds(500);
        Scene_Arraw.Play(710015, true, 7);

        yield return new WaitForMSeconds(1000);
        while (InstanceReward.IsShowing)
        {
            yield return null;
        }

        TaskInstanceUserMoveController.DenyMove(0);

        Coroutine.DispatchService(Step11(false), gameObject);
    }

    IEnumerator Step11(bool login)
    {
        Coroutine.DispatchService(WaitMoveTarget(710015), gameObject);

        while (!arrived)
        {
            yield return null;
        }

        TaskInstanceUserMoveController.DenyMove(500);

        CmdNewbieChangeState.Go(120);

        while ((step = NewBie.Step) != 120)
        {
            yield return null;
        }

        Scene_DropRoom.Play(gameObject, true, 710016);

        yield return new WaitForMSeconds(500);
        Scene_Arraw.Play(710016, true, 6);

        yield return new WaitForMSeconds(1000);
        while (InstanceReward.IsShowing)
        {
            yield return null;
        }

        TaskInstanceUserMoveController.DenyMove(0);

        Coroutine.DispatchService(Step12(false), gameObject);
    }

    IEnumerator Step12(bool login)
    {
        // This last stage neither blocks movement nor starts another coroutine.
        Coroutine.DispatchService(WaitMoveTarget(710016), gameObject);

        while (!arrived)
        {
            yield return null;
        }

        Scene_Arraw.End(710016);

        CmdNewbieChangeState.Go(130);

        while ((step = NewBie.Step) != 130)
        {
            yield return null;
        }

        Scene_DropRoom.Play(gameObject, true, 710017);

        yield return new WaitForMSeconds(500);
        Scene_Arraw.Play(710017, false, 6);
    }

    IEnumerator WaitMoveTarget(int rno)
    {
        // The shared flag is cleared first, so a waiting caller only sees arrival at this rno.
        // Arrival means the model's current room equals rno and the mover has stopped. The check
        // repeats every WaitForMSeconds(200).
        arrived = false;
        GameObject me = CharModel.FindModel(ME.GetRid());
        ModelMoveCtr move = me.transform.parent.GetComponent<ModelMoveCtr>();
        while (true)
        {
            if (TaskInstanceMap.GetModelRno() == rno && move.isMoving == false)
            {
                Scene_Arraw.End(rno);
                arrived = true;
                break;
            }

            yield return new WaitForMSeconds(200);
        }
    }
}
