/*
 * Outside the city, plays an NPC entrance after 0.5 seconds. If both cast and idle clips exist, it
 * plays cast and waits until it nearly ends. It then crossfades to the stand clip named in the
 * model's info row.
 */
using System.Collections;
using System.Collections.Generic;
using Logic;
using UnityEngine;

public class InstanceNpcEnterAni : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		Scheduler.Call(delegate() {
			if (! Logic.RoomM.IsInCity())
			{
				Coroutine.DispatchService(ShowEnterAction(), gameObject);
			}
		});
	}
	
	IEnumerator ShowEnterAction()
	{
		yield return new WaitForMSeconds(500);
		
		Animation ani = GetComponentInChildren<Animation>();
		if (ani == null)
		{
			yield break;
		}

		if (ani["cast"] != null 
			&& ani["idle"] != null)
		{
            GetComponentInChildren<AnimationPlay>().Play("cast", 0.1f, 1);
			// Waits the clip length minus the 0.1 s crossfade, for example 1400 ms for a 1.5 s
			// clip.
			yield return new WaitForMSeconds(1000 * (ani["cast"].length - 0.1f));
		}
		
		CharModel m = GetComponent<CharModel>();
		IRow modelInfo = ModelM.GetModelInfo(m.modelID);
		if (modelInfo == null)
			yield break;
		
		string aniName = modelInfo.Query<string>("stand");
		if (ani.GetClip(aniName) != null)
		{
			ani.CrossFade(aniName, 0.1f);
		}
	}
}
