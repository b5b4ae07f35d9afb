/*
 * Reads the loss count from the score table after a scheduled call and passes it to a NumJumper on
 * this object, if there is one.
 */
using UnityEngine;
using Logic;
/// <summary>
/// viewType=9
/// 战斗失败
/// </summary>
public class FailedTimes : MonoBehaviour {
	
	public UILabel label;
	int times = 0;
	void Start () {
		Scheduler.Call (delegate() {
			Dbase dbase = InstanceM.GetScore ();
			
			times = dbase.Query ("score_table/lose", 0);
			NumJumper jumper = GetComponent<NumJumper> ();
			if(jumper)
				jumper.Jump (times);
		
		});		
	}
}
