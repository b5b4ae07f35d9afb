/*
 * Guides the battle report and raffle screens for steps 1100 to 1200. Start exits for steps above
 * 1200. At step 1200 with LOTTERY set, it finishes the gamble and goes back to the main city;
 * otherwise it starts _Play. _Play waits for step 1100 and records 1101, then arrows the report's
 * confirm button if that button appears before the raffle UI. It records 1102 once the raffle UI
 * exists and arrows the raffle button. Clicking that button sends 1200 and runs Step1200, which
 * arrows an info panel button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using static Logic.Operation;

public class NewbieStep1100 : MonoBehaviour {

    int step = 0;

    void Start()
    {
        Scheduler.Call(delegate()
        {
            step = NewBie.Step;
            if (step > 1200)
            {
                DestroyObject(this);
                return;
            }

            // At 1200 with LOTTERY set, the component is kept after finishing. At 1200 without
            // LOTTERY, it is removed.
            if (step == 1200 && ME.user.status.CheckStatus("LOTTERY"))
            {
                CmdGambleFinish.Do();
                WorldMapControl.Back2MainCity();
                return;
            }

            if (step == 1200)
            {
                DestroyObject(this);
                return;
            }

            Coroutine.DispatchService(_Play(), gameObject);
        });
    }

    IEnumerator _Play()
    {
        while ((step = NewBie.Step) < 1100)
        {
            yield return null;
        }

        CmdNewbieChangeState.Go(1101);

        GameObject go = GameObject.Find("/新界面/全屏界面挂载点/InstanceReport/BottomRight/确认");
        // The loop stops when the confirm button is found or the raffle UI already exists. In the
        // second case the confirm arrow is skipped.
        while (go == null && InstanceRaffleUI.instance == null)
        {
            go = GameObject.Find("/新界面/全屏界面挂载点/InstanceReport/BottomRight/确认");
            yield return null;
        }

        if (go != null)
        {
            NewbieModelPanel.ShowModel(true);
            yield return new WaitForMSeconds(2000);
            NewbieModelPanel.ShowModel(false);

            NewbieArrow.SetNewArrow(go, new Vector3(0, 0, -100), false);
        }

        while (InstanceRaffleUI.instance == null)
        {
            yield return null;
        }

        CmdNewbieChangeState.Go(1102);

        go = GameObject.Find("/新界面/全屏界面挂载点/InstanceRaffle/InstanceRaffleUI/TopLeft/抽奖按钮");
        while (go == null)
        {
            go = GameObject.Find("/新界面/全屏界面挂载点/InstanceRaffle/InstanceRaffleUI/TopLeft/抽奖按钮");
            yield return null;
        }

        // The arrow waits until the button's x scale is above 0.5.
        while (go.transform.localScale.x <= 0.5f)
        {
            yield return null;
        }

        NewbieModelPanel.ShowModel(true);
        yield return new WaitForMSeconds(1000);
        NewbieModelPanel.ShowModel(false);

        NewbieArrow.SetNewArrow(go, new Vector3(375, -45, -100), true, delegate(GameObject sender)
            {
                CmdNewbieChangeState.Go(1200);
                Coroutine.DispatchService(Step1200(), gameObject);
            });

    }

    IEnumerator Step1200()
    {
        NewbieModelPanel.ShowModel(true);

        yield return new WaitForMSeconds(2500);

        NewbieModelPanel.ShowModel(false);


        // If a scene load is in progress after the 2500 wait, no arrow is placed.
        if (SceneM.IsLoading)
        {
            yield break;
        }

        GameObject go = GameObject.Find("/新界面/全屏界面挂载点/InstanceRaffle/InstanceRaffleUI/InfoPanel(Clone)/Panel/按钮(右->左)/0");
        // The search gives up if the raffle UI goes away. In that case go stays null and no arrow
        // is set.
        while (go == null && InstanceRaffleUI.instance != null)
        {
            go = GameObject.Find("/新界面/全屏界面挂载点/InstanceRaffle/InstanceRaffleUI/InfoPanel(Clone)/Panel/按钮(右->左)/0");
            yield return null;
        }

        Debug.Log("step == 1100 - 4");
        if (go != null)
        {
            NewbieArrow.SetNewArrow(go, new Vector3(-105, 0, -100), false);
        }
    }
}
