/*
 * Points a guide arrow at a monster during newbie boss steps and removes it once combat begins.
 * Awake picks the step's monster name, offset, scale and arrow direction, then runs ShowBossArrow
 * as a coroutine dispatched with this object. ShowBossArrow polls the scene until the monster
 * model exists and gives up if that model is already playing its die animation. Otherwise it
 * downloads the guide prefab, parents it to the monster and stores it in guide. Update destroys
 * that guide as soon as the user is in game with the COMBAT status.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class NewbieBoss : MonoBehaviour {
	
	GameObject guide;
	GameObject monster;
	
	void Awake(){
		Scheduler.Call( delegate(){
			// Steps other than these seven values show no arrow.
			switch( NewBie.Step ){
			default: break;
			case 1100: Coroutine.DispatchService( ShowBossArrow( L.NewbieBoss_1, new Vector3( -7.5f, -4.5f, 0 ), new Vector3(0.018f,0.018f,0.018f), GuideUI.DIRS.LeftUP ), this.gameObject ); break;
			case 1300: Coroutine.DispatchService( ShowBossArrow( L.NewbieBoss_2, new Vector3( -1f, 0, 0 ), new Vector3(0.018f,0.018f,0.018f), GuideUI.DIRS.RightDown ), this.gameObject ); break;
			case 1400: Coroutine.DispatchService( ShowBossArrow( L.NewbieBoss_3, new Vector3( -1f, 0, 0 ), new Vector3(0.018f,0.018f,0.018f), GuideUI.DIRS.RightDown ), this.gameObject ); break;
			case 1500: Coroutine.DispatchService( ShowBossArrow( L.NewbieBoss_4, new Vector3( -1f, -3f, 0 ), new Vector3(0.018f,0.018f,0.018f), GuideUI.DIRS.RightUp ), this.gameObject ); break;
			case 1600: Coroutine.DispatchService( ShowBossArrow( L.NewbieBoss_5, new Vector3( -1f, 0, 0 ), new Vector3(0.018f,0.018f,0.018f), GuideUI.DIRS.RightDown ), this.gameObject ); break;
			case 1700: Coroutine.DispatchService( ShowBossArrow( L.NewbieBoss_6, new Vector3( -6.5f, -4.5f, 0 ), new Vector3(0.018f,0.018f,0.018f), GuideUI.DIRS.LeftUP ), this.gameObject ); break;
			case 1800: Coroutine.DispatchService( ShowBossArrow( L.NewbieBoss_7, new Vector3( -7.2f, -3.2f, 0 ), new Vector3(0.018f,0.018f,0.018f), GuideUI.DIRS.LeftUP ), this.gameObject ); break;
			}
		});
	}

	void Update () {
		Scheduler.Call( delegate(){
			if( guide!=null && Logic.ME.isInGame && Logic.ME.user.status.CheckStatus("COMBAT") ){
				DestroyObject( guide );
			}
		});
	}
	
	IEnumerator ShowBossArrow( string name, Vector3 pos, Vector3 scale, GuideUI.DIRS dir ){
		string path = "/模型/怪物模型/" + name;
		GameObject go = GameObject.Find( path );
		// The first lookup happens before the half-second wait; after that the model is searched
		// for again once per second until found.
		yield return new WaitForMSeconds( 500 );
		while( go==null ){
			go = GameObject.Find( path );
			yield return new WaitForMSeconds( 1000 );
		}
		AnimationPlay ani = go.GetComponentInChildren<AnimationPlay>();
		if( ani!=null && ani.IsPlayingAni("die") ){
			yield break;
		}
		ResourceCtr.DownLoad( "prefabs/MainMenu/ui_Guide1", delegate(UnityEngine.Object prefab){
			// The download finishes later, so this component or the monster may have been
			// destroyed by then.
			if( this==null || go==null )
				return ;
			guide = GameObjectLoader.Instantiate( prefab as GameObject, go.transform );
			guide.transform.localPosition = pos;
			guide.transform.localScale = scale;
			guide.transform.Rotate( 30, 180, 0 );
			guide.GetComponent<GuideUI>().Dir = dir;
		}, ResourceCtr.PRIORITY.HIGHT, 300 );			
	}
	
}
