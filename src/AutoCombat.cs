/*
 * Shows and hides the auto-combat indicator as a singleton: the static Show and Hide slide it in
 * or out through its MoveLine components flagged "in" or "out". Clicking it turns auto combat off,
 * stores that per user in PlayerPrefs and shows the countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AutoCombat : MonoBehaviour
{
	static AutoCombat instance;
	
	void Awake()
	{
		Scheduler.Call(delegate {
			instance=this;
			// Starts hidden when auto combat is off or the combat Type is 13.
			if (!Logic.CombatM.EnableAutoCombat || Logic.CombatM.Type==13){
				Hide();
			}
		});
	}
	void OnClick()
	{
		Logic.CombatM.EnableAutoCombat = false;
		// Stored as 0 under the same key that CombatMenuController sets to 1.
		PlayerPrefs.SetInt("auto_combat_"+Logic.ME.GetRid(),0);
		Hide();
		CountDownUI.Show();
	}
	
	public static void Show()
	{
		if (instance==null) return;
		instance.MoveIn();
	}
	
	public static void Hide()
	{
		// An inactive indicator is already hidden, so it is not animated out again.
		if (instance==null || !instance.gameObject.activeInHierarchy) return;
		instance.MoveOut();
	}
	
	void MoveOut()
	{
		Coroutine.DispatchService(_MoveOut(),gameObject);
	}
	
	IEnumerator _MoveOut()
	{
		MoveLine ml=null;
		foreach (MoveLine m in GetComponents<MoveLine>()){
			if (m.flag!="out") continue;
			ml = m;
			break;
		}
		ml.Play();
		while (!ml.isEnd){
			yield return null;
		}
		// Deactivated only after the "out" line ends, and then the combat UI is redrawn for the
		// current fighter state.
		gameObject.SetActive(false);
		CombatUI.DrawByState(FighterController.currState);
	}
	
	void MoveIn()
	{	
		gameObject.SetActive(true);
		foreach (MoveLine m in GetComponents<MoveLine>()){
			if (m.flag!="in") continue;
			m.Play();
		}
	}
}
