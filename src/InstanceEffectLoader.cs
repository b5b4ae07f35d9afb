/*
 * At Start, through Scheduler, shows the effects of the InstanceEffectEditor required on the same
 * object, only on high-end devices with effects turned on.
 */
using UnityEngine;
using Logic;

[RequireComponent(typeof(InstanceEffectEditor))]
public class InstanceEffectLoader : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            if (PhoneTool.IsHigh && Logic.GameSetting.showEffect)
            {
                GetComponent<InstanceEffectEditor>().Show();
            }
        }
        ));
	}
}
