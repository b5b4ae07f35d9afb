/*
 * Staggers child animations. After a deferred start, each child with an Animation plays for one
 * clip length, stops, waits a random 0 to 10 seconds, and then plays again once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LineageRandomPlayer : MonoBehaviour
{
	void Start()
	{
		Scheduler.Call(delegate() {
			RandomStart();
		});
	}
	
	private void RandomStart()
	{
		if(gameObject.transform.childCount <= 0) {
			return;
		}
		
		foreach(Transform trans in gameObject.transform) {
			Animation anim = trans.GetComponent<Animation>();	
			if(anim == null) {
				continue;
			}
			
			anim.playAutomatically = true;
			Coroutine.DispatchService(RandomPlay(anim), gameObject);
		}
	}
	
	IEnumerator RandomPlay(Animation anima)
	{
		yield return new WaitForMSeconds(anima.clip.length*1000);
		
		anima.Stop();
		
		float startTime = Time.time;
		float totalTime = Random.Range(0, 10.0f);
		
		while(Time.time - startTime < totalTime) {
			yield return null;
		}
		
		anima.Play();
	}
}
