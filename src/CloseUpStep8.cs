/*
 * Eighth and final close-up stage: waits up to 4 s for stages four and seven, fades the background
 * out, returns every combat fighter to the Battlefield layer at full alpha, then resets the camera
 * controller and turns this camera off. The completion callback repeats the restore, the reset and
 * the camera shutdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class CloseUpStep8 : MonoBehaviour {
	public static CloseUpStep8 instance;
	private bool isPlaying;
	
	public float fadeSpeed = 2;
	
	
	public static bool IsEnd{
		get{
			return !instance.isPlaying;
		}
	}

	//脚本执行初始化
	private void Awake()
	{
		instance = this;
	}
	
	public static void Play( string[] sources, string[] targets )
	{
		App.log.Trace("CloseUp", "播放特写第八阶段");
		instance.StartPlay(sources, targets);
	}
	
	private void StartPlay( string[] sources, string[] targets )
	{
		isPlaying = true;
		
		Coroutine.DispatchService( _Play(sources,targets), null, delegate {
			isPlaying = false;
			End();
			CloseUpCameraCtl.instance.Reset();
			camera.enabled = false;
		});
	}
	
	private IEnumerator _Play( string[] sources, string[] targets )
	{
		bool normalPlay = false;
		GameObject background = U3DUtil.FindChild( gameObject, "background");
		
		float now = Time.time;
		
		// The 4 s cap means a stage that never ends cannot block the fade-out.
		while ( (!CloseUpStep4.IsEnd || !CloseUpStep7.IsEnd) && Time.time - now < 4.0f){
			yield return null;
		}

		if( background!=null ){
			float alpha = 1.0f;
			Color c = background.renderer.material.color;
			while( alpha > 0 && background!=null){
				alpha -= Time.deltaTime * fadeSpeed;
				
				background.renderer.material.color = new Color(c.r, c.g, c.b, alpha );
				
				yield return null;
			}
			
			if( background!=null ){
				// Alpha usually overshoots below zero, e.g. 0.02 minus 0.033 gives -0.013, so it
				// is pinned to exactly 0.
				background.renderer.material.color = new Color(c.r, c.g, c.b, 0 );
			}
			
			End();
			normalPlay = true;
		
			yield return new WaitForMSeconds( 1000 );
		}
		
		CloseUpCameraCtl.instance.Reset();
		
		if( this!=null ){
			camera.enabled = false;
		}
		
		isPlaying = false;
		
		// normalPlay records that End already ran in the background branch, so within this
		// coroutine End runs once on either path.
		if (!normalPlay){
			End();
		}
	}
	
	
	private void End()
	{
		foreach( string rid in CombatM.GetAllCombatFighters().Keys ){
			GameObject o = BattleField.FindFighterGameObject( rid );
			if( o!=null ){
				ModelM.SetGameObjectLayer(o, LayerMask.NameToLayer("Battlefield") );
				CombatUtil.SetFighterAlpha( o, 1.0f );
			}
		}
	}
}
