/*
 * Third close-up stage: plays the CloseUpIcon animation for a style and stays busy until
 * CloseUpIcon reports its end.
 */
using UnityEngine;
using System.Collections;

public class CloseUpStep3 : MonoBehaviour {
	private static CloseUpStep3 instance;
	private bool isPlaying;

	public static bool IsEnd{
		get{
			// Reads the instance with no null check, so Awake must have run before anyone polls
			// IsEnd.
			return !instance.isPlaying;
		}
	}

	private void Awake()
	{
		instance = this;
	}

	public static void Play( int style )
	{
		App.log.Trace("CloseUp", "播放特写第三阶段");
		
		if( instance != null ){
			instance.StartPlay( style );
		}
	}

	private void StartPlay( int style )
	{
		isPlaying = true;
		
		Coroutine.DispatchService( _Play(style), gameObject, delegate {
			isPlaying = false;
		});
	}

	
	
	private IEnumerator _Play( int style )
	{
		CloseUpIcon.Play( style );
		
		while( !CloseUpIcon.IsEnd ){
			yield return null;
		}
		
		isPlaying = false;
	}
}
