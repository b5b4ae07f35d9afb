/*
 * Runs the combat menu panel with the auto-combat button. The panel hides itself after setup, and
 * Show plays its "show" MoveLines. Pressing the button stores auto combat as on for the user,
 * plays the "hide" lines, waits for them, then shows the AutoCombat indicator, enables and starts
 * auto combat and hides the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CombatMenuController : MonoBehaviour
{
	static CombatMenuController instance;
    // Use this for initialization
	void Awake()
	{
		Scheduler.Call(delegate {
			instance=this;
			U3DUtil.FindChild(gameObject,"Panel/自动战斗按钮").GetComponent<CButton>().ClickHandler += delegate(GameObject sender) {
				PlayerPrefs.SetInt("auto_combat_"+Logic.ME.GetRid(),1);
				Coroutine.DispatchService(ReservePlay(),gameObject);
			};
			gameObject.SetActive(false);
		});
	}

	public static void Show()
	{
		// Does nothing while auto combat is already on.
		if (Logic.CombatM.EnableAutoCombat || instance==null) return;
		instance.gameObject.SetActive(true);
		Coroutine.DispatchService(instance._Play(),instance.gameObject);
	}
	
	public static void Hide()
	{
		if (instance!=null){
			instance.gameObject.SetActive(false);
		}
	}
	
	IEnumerator _Play()
	{
		foreach (MoveLine m in U3DUtil.GetComponentsInChildren<MoveLine>(gameObject)){
			if (m.flag!="show") continue;
			m.Play ();
		}
		yield return null;
	}
	
	IEnumerator ReservePlay()
	{
		foreach (MoveLine m in U3DUtil.GetComponentsInChildren<MoveLine>(gameObject)){
			if (m.flag!="hide") continue;
			m.Play ();
		}
		// All "hide" lines were started together, so waiting on each in turn ends when the slowest
		// one is done.
		foreach (MoveLine m in U3DUtil.GetComponentsInChildren<MoveLine>(gameObject)){
			if (m.flag!="hide") continue;
			while(!m.isEnd){
				yield return null;
			}
		}
		// The indicator is shown and the flag is set before DoAutoCombat is called.
		AutoCombat.Show();
		Logic.CombatM.EnableAutoCombat=true;
		Logic.CombatM.DoAutoCombat();
		Hide();
	}
}
