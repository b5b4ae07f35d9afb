/*
 * A persistent loading spinner reached through the static singleton. Show activates it and
 * dispatches a coroutine that turns two gears in opposite directions at speed degrees per second.
 * Hide only deactivates it.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class SimpleLoading : MonoBehaviour {
	public Transform gear1;

	public Transform gear2;
	public static SimpleLoading singleton;
	public float speed = 50f;
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
		// Hidden right away, so it appears only after Show is called.
		Hide();
		singleton = this;
	}
	
	public void Show() {		
		gameObject.SetActive(true);
		Coroutine.DispatchService(Play(), gameObject, null, string.Empty);
	}
	
	public void Hide() {
		gameObject.SetActive(false);
	}
	
	IEnumerator Play() {
		while (true)
		{			
			// gear1 turns forward and gear2 backward by the same amount each frame.
			gear1.localEulerAngles = new Vector3(0, 0, gear1.localEulerAngles.z + Time.deltaTime * speed);
			gear2.localEulerAngles = new Vector3(0, 0, gear2.localEulerAngles.z - Time.deltaTime * speed);
			yield return null;
		}
	}
}
