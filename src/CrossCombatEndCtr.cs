/*
 * In the combat scene, restarts action and scene playback every frame until nothing plays and no
 * action data remains, or until GameUtil.Tick advances more than 80000. It then calls CombatM.End
 * and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using Logic;
using UnityEngine;

public class CrossCombatEndCtr : MonoBehaviour
{
	private void Start()
	{
		Scheduler.Call(delegate
		{
			if (SceneM.currScene != "Combat")
			{
				return;
			}
			ActionFactory.StartScene();
			global::Scene.StartPlay();
			Coroutine.DispatchService(this.WaitEnd(), base.gameObject, null, string.Empty);
		});
	}

	private IEnumerator WaitEnd()
	{
		int now = GameUtil.Tick;
		while (true)
		{
			yield return null;
			if (GameUtil.Tick - now > 80000)
			{
				break;
			}
			if (!global::Scene.IsScenePlaying() && !ActionFactory.HasData)
			{
				break;
			}
			ActionFactory.StartScene();
			global::Scene.StartPlay();
		}
		CombatM.End();
		GameObject.Destroy(base.gameObject);
		yield break;
	}
}
