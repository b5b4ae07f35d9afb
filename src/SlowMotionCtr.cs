/*
 * Slow motion is marked by a GameObject named SlowMotion carrying this component. Enabling creates
 * it and sets Time.timeScale to speed times CombatSpeedup.curr; for example, speed 0.5 with a
 * factor of 2 gives 1. Disabling destroys it and restores the scale to 1 times that factor.
 */
using UnityEngine;
using System.Collections;

public class SlowMotionCtr : MonoBehaviour {
	/// <summary>
	/// Returns false and changes nothing when enabling while already on, or disabling while off.
	/// </summary>
	public static bool SetEnable(bool enable, float speed){

		GameObject ob = GameObject.Find ("SlowMotion");
		if (enable) {
			if( ob != null)	{
				App.log.Trace("SlowMotionCtr", "已经处于慢镜头了，不能重复设置");
				return false;
			}

			ob = new GameObject ("SlowMotion");
			ob.AddComponent<SlowMotionCtr>();

            Time.timeScale = speed * CombatSpeedup.curr;
			return true;
		} else {
			if(ob == null){
				return false;
			}
			GameObject.DestroyImmediate(ob);
            Time.timeScale = 1 * CombatSpeedup.curr;
			return true;
		}
		
	}
	
	/// <summary>
	/// Enables first, then has the new object disable itself after time seconds.
	/// </summary>
	public static void PlayAndDelayDestruct(float speed, float time){
		if (!SetEnable (true, speed)) {
			return;
		}
        GameObject.Find("SlowMotion").GetComponent<SlowMotionCtr>().DelayDestruct(time);
	}
	
	private void DelayDestruct(float time){
		Coroutine.DispatchService (_Destruct (time), gameObject);
	}
	
	private IEnumerator _Destruct(float time){
		// WaitForMSeconds takes milliseconds, hence time * 1000.
		yield return new WaitForMSeconds (time * 1000);
		
		SetEnable (false, 0);
	}
}
