/*
 * Step-out counterpart with no animation: _Play clears isPlaying at once and yields one frame, so
 * IsEnd turns true almost immediately and also reads true before the deferred registration.
 */
using UnityEngine;
using System.Collections;

public class MiracleCloseUpStepOut : MonoBehaviour {
	public static MiracleCloseUpStepOut instance;
	private bool isPlaying;
	
	public static bool IsEnd{
		get{
			return instance==null || !instance.isPlaying;
		}
	}
	void Awake()
	{
		Scheduler.Call(delegate() {
			instance = this;
		});
	}
	public static void Play()
	{
		if( instance != null ){
			instance.StartPlay();
		}
	}
	
	private void StartPlay()
	{
		isPlaying = true;

		Coroutine.DispatchService( _Play(),  gameObject, delegate {
			isPlaying = false;
		} );
	}
	
	private IEnumerator _Play()
	{

		isPlaying = false;
		yield return null;
	}
}
