/*
 * Shows the round count plus the loss count from the score table through a NumJumper. For example,
 * 5 rounds and 2 losses display 7.
 */
using UnityEngine;
using Logic;

/// <summary>
/// viewType=11
/// 回合数
/// </summary>
public class InstanceBattleRound : MonoBehaviour {
	public UILabel label;
	void Start () {
		Scheduler.Call (delegate() {
			
			Dbase dbase = InstanceM.GetScore ();
			int round = dbase.Query ("score_table/round", 0);
			int lose = dbase.Query("score_table/lose",0);
			round=round+lose;
			
			NumJumper jumper = GetComponent<NumJumper> ();
			if(jumper)
				jumper.Jump (round);
		});		
	}
}
