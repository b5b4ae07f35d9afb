/*
 * Runs one stretch of the newbie tutorial for steps 1000 to 1399, starting from a deferred
 * Scheduler call that checks the step and two checkpoint flags in Logic.InstanceM.CheckPoints
 * before choosing where to resume. _Play shows the opening dialogue and animates a button into
 * place, then hands off to Step1310, which guides the player through the miracle panel and in turn
 * hands off to Step1400, which leads through the world map and instance panel until state 1400 is
 * sent. Each stage requests a new state with CmdNewbieChangeState and then polls NewBie.Step until
 * it matches. UI targets are found by polling GameObject.Find on fixed hierarchy paths once per
 * frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class NewbieStep1300 : MonoBehaviour
{
    /// <summary>
    /// Holds the last NewBie.Step value read; Start uses it to choose the entry coroutine, and the
    /// wait loops overwrite it.
    /// </summary>
    int step;
    void Start()
    {
        // All checks run inside the deferred delegate, not when Start itself executes.
        Scheduler.Call(delegate
        {
            step = NewBie.Step;
            // Out of range means no work; for example, step 999 or 1400 removes the component at
            // once.
            if (step < 1000 || step >= 1400)
            {
                DestroyObject(this);
                return;
            }
            Dictionary<string, int> DChkPt = Logic.InstanceM.CheckPoints;
            string st = L.NewbieStep1300_1;
            // The first checkpoint must exist and equal 1; a missing key or any other value ends
            // the tutorial here.
            if (!(DChkPt.ContainsKey(st) && DChkPt[st] == 1))
            {
                DestroyObject(this);
                return;
            }
            st = L.NewbieStep1300_2;
            // If the second checkpoint is already 1, the tutorial jumps straight to state 1400
            // instead of replaying any stage.
            if (DChkPt.ContainsKey(st) && DChkPt[st] == 1)
            {
                Logic.Operation.CmdNewbieChangeState.Go(1400);
                DestroyObject(this);
                return;
            }
            // 1300 and 1301 replay the whole sequence and 1310 and 1311 resume at Step1310; any
            // other in-range value, such as 1000 or 1320, goes to Step1400.
            if (step == 1300 || step == 1301)
                Coroutine.DispatchService(_Play(), gameObject);
            else if (step == 1310 || step == 1311)
                Coroutine.DispatchService(Step1310(), gameObject);
            else
                Coroutine.DispatchService(Step1400(), gameObject);
        });
    }

    IEnumerator _Play()
    {
        // Blocks until the step is 1300 or 1301; Start only dispatches here for those values.
        while (NewBie.Step != 1300 && NewBie.Step != 1301)
            yield return null;

        while (SceneM.CurrScene != "Pathing")
            yield return null;

        step = NewBie.Step;
        // The state moves to 1301 before the dialogue, so a restart from this point enters _Play
        // again.
        Logic.Operation.CmdNewbieChangeState.Go(1301);
        NewBieCache.Next();

        NewbieStart_Menu menu = gameObject.AddComponent<NewbieStart_Menu>();

        // There are five pages, alternating between a HALF_URSA speaker and the player's name; the
        // first, third and fifth pages format localized text with the player's style description
        // and the colour tag.
        menu.Play(
            NewbieStart_Menu.CreateMenu(
                string.Format(L.NewbieStep1300_3, Logic.PlayerStyle.DescCN(Logic.ME.user.Query<int>("style")), "[e4751b]"),
                string.Empty, (int)HALF_SCENE.HALF_URSA, L.NewbieStep1300_4, 0),
            NewbieStart_Menu.CreateMenu(
                NewBie.MiracleTalk1(),
                string.Empty, 0, Logic.ME.user.GetName(), 0),
            NewbieStart_Menu.CreateMenu(
                string.Format(L.NewbieStep1300_5, "[e4751b]"),
                string.Empty, (int)HALF_SCENE.HALF_URSA, L.NewbieStep1300_6, 0),
            NewbieStart_Menu.CreateMenu(
                NewBie.MiracleTalk2(),
                string.Empty, 0, Logic.ME.user.GetName(), 0),
            NewbieStart_Menu.CreateMenu(
                string.Format(L.NewbieStep1300_7, Logic.PlayerStyle.DescCN(Logic.ME.user.Query<int>("style")), "[e4751b]"),
                string.Empty, (int)HALF_SCENE.HALF_URSA, L.NewbieStep1300_8, 0)
        );
        while (menu.IsPlaying)
            yield return null;

        NewbieModelPanel.ShowModel(true);
        // Requests 1310 and then waits, refreshing the step field each frame, until NewBie.Step
        // reports it.
        Logic.Operation.CmdNewbieChangeState.Go(1310);
        while ((step = NewBie.Step) != 1310)
        {
            yield return null;
        }

        NewbieModelPanel.ShowModel(false);

        GameObject go;
        // Polls every frame with no timeout until the object exists at this absolute path.
        while ((go = GameObject.Find("/新界面/主界面")) == null)
        {
            yield return null;
        }
        NewbieModelPanel.ShowModel(true);

        //======================= 第1步骤完成 ==========================

        go = U3DUtil.FindChildDeep(go, "神迹按钮");
        // yield return on StartCoroutine makes this stage wait until the button animation has
        // finished.
        yield return StartCoroutine(ShowNewFunc(go));

        //======================= 第2步骤完成 ==========================

        NewbieModelPanel.ShowModel(false);
        NewbieModelPanel.ShowModel(true);
        yield return new WaitForMSeconds(2000);

        //======================= 第3步骤完成 ==========================

        NewbieModelPanel.ShowModel(false);

        // Step1310 starts as a separate dispatched coroutine, and _Play ends here.
        Coroutine.DispatchService(Step1310(), gameObject);
    }

    /// <summary>
    /// Does nothing for a null button. Otherwise it disables the button's collider, moves the
    /// button to local (-480, 320, 0) and tweens it back to its original spot over 1 s after a 1 s
    /// delay, then re-enables the collider.
    /// </summary>
    IEnumerator ShowNewFunc(GameObject newFuncBtn)
    {
        if (newFuncBtn != null)
        {
            MainMenu.Reset(true);
            newFuncBtn.AddComponent<UIPanel>();
            BoxCollider menuItem = newFuncBtn.GetComponent<BoxCollider>();
            if (menuItem != null)
            {
                menuItem.enabled = false;
            }
            newFuncBtn.SetActive(true);
            Vector3 destPos = newFuncBtn.transform.localPosition;
            newFuncBtn.transform.localPosition = new Vector3(-480, 320, 0);
            EffectHintTool.Get(newFuncBtn).Play();
            iTween.MoveTo(newFuncBtn, iTween.Hash("position", destPos, "islocal", true, "easeType", iTween.EaseType.easeOutQuad, "time", 1f, "delay", 1f));
            // Vector3.Equals compares components exactly, so the loop ends only when the tween
            // sets the position exactly to destPos.
            while (!Equals(newFuncBtn.transform.localPosition, destPos))
            {
                yield return null;
            }
            if (menuItem != null)
                menuItem.enabled = true;
        }
    }

    /// <summary>
    /// Points at the miracle button and waits for MiracleUI2.instance before sending 1311. It then
    /// highlights the first avatar and stays until faith level 1 is reached, sends 1320, and
    /// finally hands off to Step1400.
    /// </summary>
    IEnumerator Step1310()
    {
        NewbieModelPanel.ShowModel(true);
        yield return new WaitForMSeconds(1000);
        NewbieModelPanel.ShowModel(false);

        GameObject go = GameObject.Find("/新界面/主界面/Panel/DownButtons/神迹");
        // Repeats the Find each frame until the object exists and is active in the hierarchy; the
        // same pattern recurs below.
        while (go == null || !go.activeInHierarchy)
        {
            go = GameObject.Find("/新界面/主界面/Panel/DownButtons/神迹");
            yield return null;
        }
        NewbieArrow.SetNewArrow(go, new Vector3(-125, -10, -100), false);

        // A non-null MiracleUI2.instance is treated as the panel being open.
        while (MiracleUI2.instance == null)
            yield return null;

        Logic.Operation.CmdNewbieChangeState.Go(1311);

        NewbieModelPanel.ShowModel(true);
        go = GameObject.Find("/新界面/全屏界面挂载点/ui_Miracle2(Clone)/内容/8个头像/1");
        while (go == null || !go.activeInHierarchy)
        {
            go = GameObject.Find("/新界面/全屏界面挂载点/ui_Miracle2(Clone)/内容/8个头像/1");
            yield return null;
        }
        NewbieModel.ShowModel(go);

        go = GameObject.Find("/新界面/全屏界面挂载点/ui_Miracle2(Clone)/内容/半身像");
        // The half-body object is optional; when it is absent, the 100 ms wait and its highlight
        // are skipped.
        if (go != null)
        {
            yield return new WaitForMSeconds(100);
            NewbieModel.ShowModel(go);
        }

        NewbieModelPanel.ShowModel(false);

        Debug.Log("step == 1300 - 6");

        // While GetFaithLv(1) stays below 1, the button is found again and the arrow is set again
        // on each frame.
        while (MiracleM.GetFaithLv(1) < 1)
        {
            go = GameObject.Find("/新界面/全屏界面挂载点/ui_Miracle2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/1");
            while (go == null || !go.activeInHierarchy)
            {
                go = GameObject.Find("/新界面/全屏界面挂载点/ui_Miracle2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/1");
                yield return null;
            }
            NewbieArrow.SetNewArrow(go, new Vector3(-105, 0, -100), false);
            yield return null;
        }

        go = GameObject.Find("/新界面/全屏界面挂载点/ui_Miracle2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/1");
        while (go == null || !go.activeInHierarchy)
        {
            go = GameObject.Find("/新界面/全屏界面挂载点/ui_Miracle2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/1");
            yield return null;
        }
        NewbieArrow.HideNewArrow(go);
        NewbieModelPanel.ShowModel(true);
        yield return new WaitForMSeconds(1000);
        NewbieModelPanel.ShowModel(false);
        Logic.Operation.CmdNewbieChangeState.Go(1320);

        NewbieModelPanel.ShowModel(true);
        yield return new WaitForMSeconds(500);
        NewbieModelPanel.ShowModel(false);

        // Waits until the 1320 request sent above is reflected in NewBie.Step.
        while ((step = NewBie.Step) != 1320)
        {
            yield return null;
        }

        go = GameObject.Find("/新界面/全屏界面挂载点/ui_Miracle2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/0");
        // The loop ends when button 0 appears or when MiracleUI2.instance becomes null, whichever
        // happens first.
        while (go == null && MiracleUI2.instance != null)
        {
            go = GameObject.Find("/新界面/全屏界面挂载点/ui_Miracle2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/0");
            yield return null;
        }

        if (go == null) // 若神迹被关就不再有后面的步骤了
            Coroutine.DispatchService(Step1400(), gameObject);
        else
            NewbieArrow.SetNewArrow(go, new Vector3(-105, 0, -100), false, delegate(GameObject sender)
            {
                Coroutine.DispatchService(Step1400(), gameObject);
            });
    }

    /// <summary>
    /// Plays one dialogue page, then guides the player to the world map, a map entry and the
    /// instance panel. After that it walks through instance entries 1 and 2 and sends 1400 either
    /// when the panel closes early or when the last arrowed button is clicked.
    /// </summary>
    IEnumerator Step1400()
    {
        // 进入世界地图
        Debug.Log("step == 1300 - 11");
        NewbieModelPanel.ShowModel(true);
        yield return new WaitForMSeconds(500);
        NewbieModelPanel.ShowModel(false);

        //======================= 新手对话6 ==========================

        NewbieStart_Menu menu = gameObject.AddComponent<NewbieStart_Menu>();

        menu.Play(
            NewbieStart_Menu.CreateMenu(
                string.Format(L.NewbieStep1300_20, Logic.PlayerStyle.DescCN(Logic.ME.user.Query<int>("style")), "[e4751b]"),
                string.Empty, (int)HALF_SCENE.HALF_URSA, L.NewbieStep1300_21, 0)
        );
        while (menu.IsPlaying)
            yield return null;

        //======================= 第1步骤完成 ==========================

        Debug.Log("step == 1300 - 12");
        GameObject go = GameObject.Find("/新界面/主界面/Panel/WorldMap/世界地图");
        while (go == null || !go.activeInHierarchy)
        {
            go = GameObject.Find("/新界面/主界面/Panel/WorldMap/世界地图");
            yield return null;
        }
        NewbieArrow.SetNewArrow(go, new Vector3(45, -30, -100), false);

        Debug.Log("step == 1300 - 13");
        // lastIndex is set before the map opens, and the loop then waits for
        // WorldMapControl.singleton to exist.
        WorldMapControl.lastIndex = 1;
        while (WorldMapControl.singleton == null)
        {
            yield return null;
        }

        NewbieModelPanel.ShowModel(true);
        yield return new WaitForMSeconds(300);
        NewbieModelPanel.ShowModel(false);

        //======================= 第2步骤完成 ==========================

        go = GameObject.Find("亚马逊峡谷");
        while (go == null || !go.activeInHierarchy)
        {
            go = GameObject.Find("亚马逊峡谷");
            yield return null;
        }

        Debug.Log("step == 1300 - 14");
        // This is the only arrow here set with true as its last argument.
        NewbieArrow.SetNewArrow(go, new Vector3(400, -33, -100), true);

        // As with the world map, the index is set before InstancePanel2.instance exists.
        InstancePanel2.lastIndex = 1;
        while (InstancePanel2.instance == null)
        {
            yield return null;
        }

        NewbieModelPanel.ShowModel(true);
        yield return new WaitForMSeconds(300);
        NewbieModelPanel.ShowModel(false);

        Debug.Log("step == 1300 - 15");
        GameObject instance = GameObject.Find("/新界面/全屏界面挂载点/ui_InstancePanel2(Clone)/Content/Panel/instances/1");
        while (instance == null || !instance.activeInHierarchy)
        {
            instance = GameObject.Find("/新界面/全屏界面挂载点/ui_InstancePanel2(Clone)/Content/Panel/instances/1");
            yield return null;
        }
        NewbieModel.ShowModel(instance);

        Debug.Log("step == 1300 - 16");
        go = GameObject.Find("/新界面/全屏界面挂载点/ui_InstancePanel2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/2");
        // Checks every 500 ms while button 2 exists and adds an arrow only if the button has no
        // NewbieArrow yet; the loop ends when the button disappears.
        while (go != null)
        {
            if (go.GetComponent<NewbieArrow>() == null)
            {
                NewbieArrow.SetNewArrow(go, new Vector3(-105, 0, -100), false);
            }
            yield return new WaitForMSeconds(500);
            go = GameObject.Find("/新界面/全屏界面挂载点/ui_InstancePanel2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/2");
        }
        NewbieModel.HideModel(instance);
        // If the panel closed, the tutorial ends immediately with state 1400.
        if (InstancePanel2.instance == null)
        {
            // 结束新手引导
            Logic.Operation.CmdNewbieChangeState.Go(1400);
            yield break;
        }
        InstancePanel2.instance.Selected = 2;
        // One frame passes after the selection changes before instance entry 2 is looked up.
        yield return null;

        Debug.Log("step == 1300 - 17");
        instance = GameObject.Find("/新界面/全屏界面挂载点/ui_InstancePanel2(Clone)/Content/Panel/instances/2");
        if (instance != null)
        {
            NewbieModel.ShowModel(instance);
        }

        Debug.Log("step == 1300 - 18");
        go = GameObject.Find("/新界面/全屏界面挂载点/ui_InstancePanel2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/1");
        // Unlike the other waits, this one checks only that the object exists, not that it is
        // active.
        while (go == null)
        {
            go = GameObject.Find("/新界面/全屏界面挂载点/ui_InstancePanel2(Clone)/InfoPanel(Clone)/Panel/按钮(右->左)/1");
            yield return null;
        }

        Debug.Log("step == 1300 - 19");
        // The tutorial finishes only through this callback, which removes the highlight if one was
        // shown and sends 1400.
        NewbieArrow.SetNewArrow(go, new Vector3(-105, 0, -100), false, delegate(GameObject sender)
        {
            if (instance != null)
                NewbieModel.HideModel(instance);

            // 结束新手引导
            Logic.Operation.CmdNewbieChangeState.Go(1400);
        });
    }
}
