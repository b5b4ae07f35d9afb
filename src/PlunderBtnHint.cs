/*
 * Shows a hint for one plunder target. The target's task info, keyed by plunderName + "_instance@"
 * + the user's rid, must hold a "plunder" value of 0. The check runs in Awake and again on every
 * "msg_task_log_update", through a hook registered in Start and removed in OnDestroy under the
 * same key. isConditionOk applies the same test without touching the UI.
 */
using UnityEngine;
using Logic.LPC;

public class PlunderBtnHint : MonoBehaviour
{
    public GameObject hint;
    public string plunderName;
    public bool isShow = false;

    private void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            CheckPlunder();
        }));
    }

    private void Start()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            Logic.MsgM.RegisterDoneHook("msg_task_log_update", GetInstanceID() + "PlunderBtnHint", delegate(string cmd, LPCValue para)
            {
                // The hook can fire after Unity has destroyed the component but before the removal
                // inside OnDestroy's Scheduler.Call has run.
                if (this != null)
                {
                    CheckPlunder();
                }
            });
        }));
    }

    private void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            Logic.MsgM.RemoveDoneHook("msg_task_log_update", GetInstanceID() + "PlunderBtnHint");
        }));
    }

    public void CheckPlunder()
    {
        LPCValue ret = Logic.TaskM.GetTaskInfo(plunderName + "_instance@" + Logic.ME.GetRid());
        // Missing task info, or a non-zero "plunder" value, hides the hint.
        if (ret != null && ret.AsMapping["plunder"].AsInt == 0)
        {
            isShow = true;
            hint.SetActive(true);
            // Plays the effect on the hint object itself rather than through AttachEffect.
            EffectHintTool.Get(hint).Play("EffectPrefabs/ef_ui_012");
        }
        else
        {
            isShow = false;
            hint.SetActive(false);
        }
    }

    public bool isConditionOk()
    {
        LPCValue ret = Logic.TaskM.GetTaskInfo(plunderName + "_instance@" + Logic.ME.GetRid());
        if (ret != null && ret.AsMapping["plunder"].AsInt == 0)
        {
            return true;
        }
        return false;
    }

    public void ForceUnactive()
    {
        hint.SetActive(false);
    }
}
