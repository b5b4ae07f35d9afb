/*
 * Drives the step-1000 stage of the newbie guide. A scheduled check of NewBie.Step decides the
 * outcome: the component removes itself, moves the step forward, or starts the guide coroutines.
 * _Play waits for the Pathing scene and step 1000, then hands off to Step1000. Step1000 points
 * arrows at the world map, a named map entry and a button on the instance panel, in that order.
 * Clicking the last arrow requests step 1100. The step field is refreshed from NewBie.Step inside
 * the wait loops, and the branches test that field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using static Logic.Operation;

public class NewbieStep1000 : MonoBehaviour {

    int step = 0;

    void Start()
    {
        // The checks run inside a Scheduler.Call delegate, and each early exit removes this
        // component with DestroyObject.
        Scheduler.Call(delegate()
        {
            step = NewBie.Step;

            // Step 1200 or higher means this stage is over.
            if (step >= 1200)
            {
                DestroyObject(this);
                return;
            }

            //如果已经领取过奖励 且已经完成过1100步骤 则详细如下步骤
            if (InstanceM.CheckPoints.ContainsKey(L.NewbieStep1000_1) && InstanceM.CheckPoints[L.NewbieStep1000_1] == 1)
            {
                // With LOTTERY set and step exactly 1000, the step goes to 1100. Without LOTTERY,
                // any step from 1100 to 1199 goes to 1200. Example: step 1150 without LOTTERY
                // sends 1200, while step 1000 without LOTTERY sends nothing and the component is
                // destroyed.
                if (ME.user.status.CheckStatus("LOTTERY") && step == 1000)
                {
                    CmdNewbieChangeState.Go(1100);
                }
                else if (!ME.user.status.CheckStatus("LOTTERY") && step >= 1100 && step < 1200)
                {
                    CmdNewbieChangeState.Go(1200);
                }
                DestroyObject(this);
                return;
            }

            Coroutine.DispatchService(_Play(), gameObject);
        });
    }

    IEnumerator _Play()
    {
        Debug.Log("step == 1000 - 0");
        // The assignment in the condition re-reads the step every frame. The loop ends only when
        // Pathing is the current scene and the step is at least 1000. If the step is already past
        // 1000, no guide starts.
        while (SceneM.CurrScene != "Pathing" || (step = NewBie.Step) < 1000)
        {
            yield return null;
        }

        if (step == 1000)
        {
            Coroutine.DispatchService(Step1000(), gameObject);
        }
    }

    IEnumerator Step1000()
    {
        Debug.Log("step == 1000 - 1");
        GameObject go = GameObject.Find("/新界面/主界面/Panel/WorldMap/世界地图");
        // This polls by path every frame because the node may not exist yet or may still be
        // inactive.
        while (go == null || !go.activeInHierarchy)
        {
            go = GameObject.Find("/新界面/主界面/Panel/WorldMap/世界地图");
            yield return null;
        }

        NewbieArrow.SetNewArrow(go, new Vector3(45, -30, -10), false);

        // lastIndex is set to 1 before waiting for the world map controller to exist. The model
        // panel is shown for WaitForMSeconds(2000) only after that.
        WorldMapControl.lastIndex = 1;
        while (WorldMapControl.singleton == null)
        {
            yield return null;
        }

        NewbieModelPanel.ShowModel(true);
        yield return new WaitForMSeconds(2000);
        NewbieModelPanel.ShowModel(false);

        Debug.Log("step == 1000 - 2");
        go = GameObject.Find("亚马逊峡谷");
        while (go == null || !go.activeInHierarchy)
        {
            go = GameObject.Find("亚马逊峡谷");
            yield return null;
        }

        NewbieArrow.SetNewArrow(go, new Vector3(400, -33, -100), true);

        Debug.Log("step == 1000 - 3");
        // The same pattern follows: set InstancePanel2.lastIndex to 0, wait for the panel
        // instance, and flash the model panel.
        InstancePanel2.lastIndex = 0;
        while (InstancePanel2.instance == null)
        {
            yield return null;
        }

        NewbieModelPanel.ShowModel(true);
        yield return new WaitForMSeconds(300);
        NewbieModelPanel.ShowModel(false);

        Debug.Log("step == 1000 - 4");
        go = GameObject.Find("/新界面/全屏界面挂载点/ui_InstancePanel2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/1");
        while (go == null || !go.activeInHierarchy)
        {
            go = GameObject.Find("/新界面/全屏界面挂载点/ui_InstancePanel2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/1");
            yield return null;
        }

        Debug.Log("step == 1000 - 5");
        // The instance entry is looked up once, with no waiting. If it is absent, no model is
        // shown or hidden, but the arrow still appears.
        GameObject instance = GameObject.Find("/新界面/全屏界面挂载点/ui_InstancePanel2(Clone)/Content/Panel/instances/0");
        if (instance != null)
        {
            NewbieModel.ShowModel(instance);
        }
        // The click callback hides the model on the instance entry and requests step 1100, the
        // step NewbieStep1100 waits for.
        NewbieArrow.SetNewArrow(go, new Vector3(-105, 0, -100), false, delegate(GameObject sender)
        {
            if (instance != null)
            {
                NewbieModel.HideModel(instance);
            }

            CmdNewbieChangeState.Go(1100);
        });
    }
}
