/*
 * Seventh close-up stage: brings the close-up camera back from the target framing to the
 * controller's stored center, position and size over aniLen. One target uses its own "closeup"
 * marker, while several targets use the attacker or defender group marker chosen by the first
 * target's side. Any missing object ends the stage at once with isPlaying cleared.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Char = Logic.Char;

public class CloseUpStep7 : MonoBehaviour {
	public static CloseUpStep7 instance;
	private bool isPlaying;
	
	public float	aniLen			= 0.4f;	//动画的时间

	public static bool IsEnd{
		get{
			return !instance.isPlaying;
		}
	}
	
	private void Awake()
	{
		instance = this;
	}
	
	public static void Play( string[] targets )
	{
		App.log.Trace("CloseUp", "播放特写第七阶段");

		if( instance != null ){
			instance.StartPlay( targets );
		}
	}
	
	private void StartPlay( string[] targets )
	{
		isPlaying = true;
		
		Coroutine.DispatchService( _Play(targets), gameObject, delegate {	//this被destroy了会导致这里不能执行 
			isPlaying = false;
		});
	}
	
	private IEnumerator _Play( string[] targets )
	{
		// The finally block clears isPlaying whenever the iterator completes, breaks out early or
		// is disposed, covering paths the callback may miss.
		try {
			GameObject ob;
			Vector3 currLookAt;
			if( targets.Length==1 ){
				if (BattleField.FindFighterGameObject(targets[0]) == null){
					isPlaying = false;
					yield break;
				}
				ob = BattleField.FindFighterGameObject(targets[0]);
				GameObject look_at_pos = U3DUtil.FindChild(ob.transform.parent.gameObject, "closeup");
				if (look_at_pos == null){
					isPlaying = false;
					yield break;
				}
				currLookAt = look_at_pos.transform.position;
			}else{
				Property fighter=null;
				ob = BattleField.FindFighterGameObject(targets[0]);
				if( ob == null){
					isPlaying = false;
					yield break;
				}
				
				// The fighter record is looked up by the rid of a UserGO or, failing that, a
				// MonsterGO; an object with neither leaves fighter null and ends the stage.
				if( ob.GetComponent<UserGO>()!=null ){
					UserGO ugo = ob.GetComponent<UserGO>();
					fighter = CombatM.GetFighter(ugo.rid);
					
				}else if( ob.GetComponent<MonsterGO>()!=null ){
					MonsterGO mgo = ob.GetComponent<MonsterGO>();
					fighter = CombatM.GetFighter(mgo.rid);
				}
				
				if (fighter == null){
					isPlaying = false;
					yield break;
				}
				
				GameObject center;
				if( CombatM.IsActAsAttacker( fighter as Char ) ){
					center = GameObject.Find("center/attacker");
				}else{
					center = GameObject.Find("center/defenser");
				}
				
				if (center == null){
					isPlaying = false;
					yield break;
				}
				
				GameObject look_at_pos = U3DUtil.FindChild(center, "closeup");
				
				if (look_at_pos == null){
					isPlaying = false;
					yield break;
				}	
					
				currLookAt = look_at_pos.transform.position;
			}
			
			// Moves from the current look point back to the controller's center and its original
			// position and size.
			CloseUpCameraCtl.instance.Change( currLookAt, CloseUpCameraCtl.instance.center, CloseUpCameraCtl.instance.orginalPos, CloseUpCameraCtl.instance.orginalSize, aniLen );
			
			while( CloseUpCameraCtl.instance.IsPlaying ){
				yield return null;
			}
			
			isPlaying = false;
		} finally {
			isPlaying = false;
		}
	}
}
