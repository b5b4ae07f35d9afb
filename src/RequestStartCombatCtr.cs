/*
 * Restarts action and scene playback every frame until nothing plays and no action data remains,
 * or until GameUtil.Tick advances more than 10000. It then sends CMD_START_RESPONSE with empty
 * packed arguments and destroys itself, without first waiting for CombatLoader.bInit.
 */
using Logic;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RequestStartCombatCtr : MonoBehaviour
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
		int now = GameUtil.Tick;
		while (true)
		{
			yield return null;
			if (GameUtil.Tick - now > 10000)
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
		Communicate.Send2GS("CMD_START_RESPONSE", new object[]
		{
			Operation.PackArgs(new object[0])
		});
		GameObject.Destroy(base.gameObject);
		yield break;
	}
}
