/*
 * Fourth close-up stage: glides the close-up camera from the source fighter's "closeup" marker
 * back to the controller's stored center, position and size over aniTime, while a second coroutine
 * keeps the target fighters at full alpha. isPlaying turns false when the camera stops, when the
 * source has no object or parent, or in the completion callback; IsEnd also reads true when no
 * instance exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CloseUpStep4 : MonoBehaviour {
	public static CloseUpStep4 instance;
	private bool isPlaying;


	public float 	aniTime 	= 1.0f;
	

	public static bool IsEnd{
		get{
			return instance==null || !instance.isPlaying;
		}
	}

	private void Awake()
	{
		instance = this;
	}

	public static void Play( string source, string[] targets )
	{
		App.log.Trace("CloseUp", "播放特写第四阶段");

		instance.StartPlay(source, targets);
	}

	private void StartPlay( string source, string[] targets )
	{
		// Unity's overloaded equality treats a destroyed component as null, so a destroyed
		// instance starts nothing.
		if( this == null ){
			return;
		}

		isPlaying = true;

		Coroutine.DispatchService( _Play(source), gameObject, delegate {
			isPlaying = false;
		} );

		Coroutine.DispatchService(_FadeIn(targets), gameObject, null);
	}
	
	private IEnumerator _Play( string source )
	{
		GameObject ob = BattleField.FindFighterGameObject(source);
		if (ob == null || ob.transform.parent == null){
			isPlaying = false;
			yield break;
		}

		GameObject look_at_pos = U3DUtil.FindChild(ob.transform.parent.gameObject, "closeup");
		CloseUpCameraCtl.instance.Change(look_at_pos.transform.position, CloseUpCameraCtl.instance.center, CloseUpCameraCtl.instance.orginalPos, CloseUpCameraCtl.instance.orginalSize, aniTime);

		while( CloseUpCameraCtl.instance!=null && CloseUpCameraCtl.instance.IsPlaying ){
			yield return null;
		}
		
		isPlaying = false;
	}

	private IEnumerator _FadeIn( string[] targets )
	{
		float alpha = 0;
		// The counter only times the loop: at 8 per second it ends after about 1/8 s (around 8
		// frames at 60 fps), and on each frame every found target gets alpha 1.
		while( alpha < 1.0f ){
			alpha += Time.deltaTime * 8.0f;
			
			foreach( GameObject o in CombatUtil.GetFighterObList(targets) ) {
				if( o != null ){
					CombatUtil.SetFighterAlpha( o, 1.0f );
				}
			}
			
			yield return null;
		}
	}
}
