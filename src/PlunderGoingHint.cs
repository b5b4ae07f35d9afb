/*
 * Shows the hint object with an effect when a named plunder task exists but has no recorded
 * fights, unless a PlunderBtnHint on the same object already reports its condition met. The check
 * runs once after Awake and again on each msg_task_log_update message, through a hook keyed by
 * instance ID so OnDestroy can remove it.
 */
using UnityEngine;

public class PlunderGoingHint : MonoBehaviour {

    public GameObject hint;

    public string plunderName;

    public bool isShow = false;

    private void Awake ()
	{
		Scheduler.Call (() => {
			CheckPlunder ();
		});
    }

    private void Start()
    {
		Scheduler.Call (() => {
	        Logic.MsgM.RegisterDoneHook("msg_task_log_update", this.GetInstanceID().ToString() + "PlunderGoingHint", (cmd, para) =>
	            {
	                // The hook can outlive the component, and Unity's null check skips destroyed
	                // instances.
	                if (this != null)
	                {
	                    this.CheckPlunder();
	                }
	            }
	        );
		});
    }

    private void OnDestroy()
    {
        Logic.MsgM.RemoveDoneHook("msg_task_log_update", this.GetInstanceID().ToString() + "PlunderGoingHint");
    }

    private void CheckPlunder ()
    {
        PlunderBtnHint plunderHint = this.gameObject.GetComponent<PlunderBtnHint>();
        if (plunderHint != null && plunderHint.isConditionOk())
        {
            hint.SetActive(false);
            return;
        }

        if (isConditionOk())
        {
            isShow = true;
            hint.SetActive(true);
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
        // For plunderName "abc" the lookup key is "abc_instance@" followed by the player's rid; a
        // "fighted" entry that is not an array or is empty counts as not yet fought.
        Logic.LPC.LPCValue task = Logic.TaskM.GetTaskInfo(string.Format("{0}{1}@{2}", plunderName, "_instance", Logic.ME.GetRid()));
        if (task != null)
        {
            if(!task.AsMapping["fighted"].IsArray || task.AsMapping["fighted"].AsArray.Count == 0)
            {
                return true;
            }
        }
        return false;
    }
}
