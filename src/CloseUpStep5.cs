/*
 * Fifth close-up stage: moves the close-up camera onto the targets. It starts from the
 * controller's center, or from the first source's "closeup" marker when neither a fade nor stage
 * four comes before it. With bFade it turns on this camera, moves sources and targets to the
 * close_up layer and fades the background in; otherwise it waits for stage four and then
 * delayTime. It then aims at one target's own marker, or at the shared attacker or defender marker
 * for several targets, waits for the camera and stopTime, and clears isPlaying.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Char = Logic.Char;

public class CloseUpStep5 : MonoBehaviour {
	public static CloseUpStep5 instance;
	public GameObject combatBackground;
	private bool isPlaying;


	public float 	fadeSpeed 		= 4;
	public float 	cameraScaleSpeed= 1.0f;
	
	public float 	oneSize 		= 2.0f;
	public float 	moreSize 		= 2.5f;
	
	public float	aniTime			= 0.5f;		//移动速度
	public float	delayTime		= 0.8f;		//移动停止之前间隔时间
	public float 	stopTime		= 0.3f;		//移动之后多久再执行
	
	public Vector3 	offset1 		= new Vector3(2.6f, 1.0f, -1.5f);
	public Vector3 	offset2 		= new Vector3(2.6f, 1.0f, -1.5f);

	public static bool IsEnd{
		get{
			return !instance.isPlaying;
		}
	}
	
	private void Awake()
	{
		instance = this;
	}
	
	public static void Play( string[] sources, string[] targets, bool bFade, bool hasStep4)
	{
		App.log.Trace("CloseUp", "播放特写第五阶段");
		
		instance.StartPlay(sources, targets, bFade, hasStep4);
	}

	private void StartPlay( string[] sources, string[] targets, bool bFade, bool hasStep4)
	{
		isPlaying = true;
		
		Coroutine.DispatchService( _Play(sources, targets, bFade, hasStep4), gameObject, delegate {
			isPlaying = false;
		});
	}
	

	private IEnumerator _Play( string[] sources, string[] targets, bool bFade, bool hasStep4 )
	{
		Vector3 startAt = CloseUpCameraCtl.instance.center;
		
		// Requires sources to be non-empty and its fighter object to have a parent holding a
		// "closeup" child.
		if (!bFade && !hasStep4){
			GameObject ob = BattleField.FindFighterGameObject(sources[0]);
			GameObject look_at_pos = U3DUtil.FindChild(ob.transform.parent.gameObject, "closeup");
			
			startAt = look_at_pos.transform.position;
			
			Coroutine.DispatchService(_FadeIn(targets), gameObject, null);
		}

		if( bFade ){
			GameObject background = U3DUtil.FindChild( gameObject, "background");
			
			camera.enabled = true;
			foreach( GameObject o in CombatUtil.GetFighterObList(sources) ) {
				if( o!=null ){
					ModelM.SetGameObjectLayer(o, LayerMask.NameToLayer("close_up") );
				}
			}
			
			foreach( GameObject o in CombatUtil.GetFighterObList(targets) ) {
				if( o!=null ){
					ModelM.SetGameObjectLayer(o, LayerMask.NameToLayer("close_up") );
				}
			}
			float alpha = 0;
			Color c = background.renderer.material.color;
			// At fadeSpeed 4 the alpha rises by about 4 per second, so the fade-in takes roughly
			// 0.25 s.
			while( alpha < 1.0f ){
				alpha += Time.deltaTime * fadeSpeed;
				
				background.renderer.material.color = new Color(c.r, c.g, c.b, alpha );
				
				yield return null;
			}
		}else{
			if (hasStep4 == true){
				while( !CloseUpStep4.IsEnd ){
					yield return null;
				}
			}
			
			// delayTime is in seconds and is turned into milliseconds here: 0.8 gives an 800 ms
			// pause.
			yield return new WaitForMSeconds( delayTime * 1000.0f );
		}
		
		// targets must be non-empty; any count above one takes the group marker, offset2 and
		// moreSize.
		if( targets.Length==1 ){
			GameObject ob = BattleField.FindFighterGameObject(targets[0]);
			GameObject look_at_pos = U3DUtil.FindChild(ob.transform.parent.gameObject, "closeup");

			CloseUpCameraCtl.instance.Change(startAt, look_at_pos.transform.position, look_at_pos.transform.position+offset1, oneSize, aniTime);
			
		}else{
			Property fighter=null;

			GameObject ob = BattleField.FindFighterGameObject(targets[0]);
			CharModel cm = ob.GetComponent<CharModel>();
			if (cm != null){ 
				fighter = CombatM.GetFighter(cm.rid);
			}
			
			//如果角色死亡 则跳出
			if (fighter == null){
				isPlaying = false;
				yield break;
			}
			
			GameObject center;
			// The side the first target acts for picks the group marker, so several targets share
			// one framing point.
			if( CombatM.IsActAsAttacker( fighter as Char ) ){
				center = GameObject.Find("center/attacker");
			}else{
				center = GameObject.Find("center/defenser");
			}

			GameObject look_at_pos = U3DUtil.FindChild(center, "closeup");
			
			CloseUpCameraCtl.instance.Change(startAt, look_at_pos.transform.position, look_at_pos.transform.position+offset2, moreSize, aniTime);
		}
		
		while( CloseUpCameraCtl.instance.IsPlaying ){
			yield return null;
		}
		
		// stopTime 0.3 becomes a 300 ms hold before the stage reports its end.
		yield return new WaitForMSeconds( stopTime * 1000.0f );
		
		isPlaying = false;
	}


	private IEnumerator _FadeIn( string[] targets )
	{
		float alpha = 0;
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
