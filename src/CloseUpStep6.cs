/*
 * Sixth close-up stage, the same icon playback as stage three: plays CloseUpIcon for a style and
 * stays busy until CloseUpIcon ends; Play requires Awake to have registered the instance.
 */
using UnityEngine;
using System.Collections;

public class CloseUpStep6 : MonoBehaviour {
	private static CloseUpStep6 instance;
	private bool isPlaying;


	public static bool IsEnd{
		get{
			return !instance.isPlaying;
		}
	}

	private void Awake()
	{
		instance = this;
	}

	public static void Play( int style )
	{
		App.log.Trace("CloseUp", "播放特写第六阶段");
		
		instance.StartPlay(style);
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
