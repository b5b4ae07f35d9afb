/*
 * Waits for CombatLoader.bInit, then restarts playback every 100 ms while the scene plays or
 * action data remains, for at most 4000 ticks. It waits another 100 ms, sends CMD_END_RESPONSE
 * with empty packed arguments, and destroys itself.
 */
using Logic;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReqeustEndCombatCtr : MonoBehaviour
{
	private void Start()
	{
		Scheduler.Call(delegate
		{
			ActionFactory.StartScene();
			global::Scene.StartPlay();
			Coroutine.DispatchService(this.WaitEnd(), base.gameObject, null, string.Empty);
		});
	}

	private IEnumerator WaitEnd()
	{
		do
		{
			yield return null;
		}
		while (!CombatLoader.bInit);
		int ti = GameUtil.Tick;
		while (global::Scene.IsScenePlaying() || ActionFactory.HasData)
		{
			if (GameUtil.Tick - ti > 4000)
			{
				break;
			}
			yield return new WaitForMSeconds(100f);
			ActionFactory.StartScene();
			global::Scene.StartPlay();
		}
		yield return new WaitForMSeconds(100f);
		Communicate.Send2GS("CMD_END_RESPONSE", new object[]
		{
			Operation.PackArgs(new object[0])
		});
		GameObject.Destroy(base.gameObject);
		yield break;
	}
}
