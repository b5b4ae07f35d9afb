/*
 * Runs the scripted opening cutscene of the newbie sequence on the instance map when the saved
 * step is below 30. Start dispatches _Play, and each stage hands off to the next as a new
 * coroutine: _Play, ShowModel, MoveCamera and then ShowMe, which also starts Damage alongside the
 * dialogue. Stages move on by polling IsPlaying or isEnd on helper components. The step field is
 * shared with Update, which renews a movement denial each frame and keeps the player model hidden
 * while step is below 20. The last stage sends step 30, starts fight 710006 and destroys this
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class NewbieStart : MonoBehaviour {

	public MoveLine up;
	public MoveLine down;
	public NGUI_Fade mask;
	public GameObject luArraw;
	public GameObject upArraw;
	public static NewbieStart singleton;
	/// <summary>
	/// Starts at 0 and is set to 10 in Start, so the player model stays hidden until ShowModel
	/// reads back step 20.
	/// </summary>
	int step = 0;

	void Awake(){
		Scheduler.Call( delegate(){
			singleton = this;
		});
	}
	
	void Start () {
		Scheduler.Call( delegate(){
			step = NewBie.Step;
			// A step of 30 or more means the cutscene has already been played; any lower saved
			// step replays it from the start.
			if( step >= 30 ){
				Destroy( this.gameObject );
				return ;
			}
            step = 10;
            ClientLogUtil.Log(108);
            Coroutine.DispatchService(_Play(), this.gameObject);
		});
	}

	void Update(){
		Scheduler.Call( delegate(){
			// Renewed each frame, so movement stays denied for as long as this component keeps
			// updating.
			TaskInstanceUserMoveController.DenyMove( 1.0f );
			if( step < 20 ){
				// Hides the player model's parent, not the model itself; ShowMe later reactivates
				// that same parent.
				GameObject me = CharModel.FindModel( Logic.ME.GetRid() );
				if( me!=null )
					me.transform.parent.gameObject.SetActive( false );
			}
		});
	}

	IEnumerator _Play(){
		// The map's children are looked up below, so nothing can start before the map is
		// initialised.
		while( !TaskInstanceMap.bInit ){
			yield return null;
		}
		U3DUtil.FindChild( TaskInstanceMap.map, "格子" ).SetActive( false );
		U3DUtil.FindChild( TaskInstanceMap.map, "格子遮罩(整体)" ).SetActive( false );
		Camera ca = U3DUtil.FindChild( TaskInstanceMap.map, "地图相机" ).camera;
		// Zooms the intro camera to orthographic size 1.6 and scales the backdrop up by the same
		// factor.
		ca.orthographicSize = 1.6f;
		Transform bg = U3DUtil.FindChild( TaskInstanceMap.map, "远景/图片").transform;
		bg.localScale *= 1.6f;

		up.Play();
		down.Play();
		while( !up.isEnd || !down.isEnd )
			yield return null;
		NewbieStart_Label labelAni = GetComponent<NewbieStart_Label>();
		labelAni.Play();
		while( labelAni.IsPlaying )
			yield return null;
		GetComponent<NewbieStart_Scale>().Play();
		
		yield return new WaitForMSeconds( 2000 );
		// Later stages move and toggle the player model's parent, so the model must exist and have
		// a parent before the bars retreat.
		while( CharModel.FindModel( Logic.ME.GetRid() ) == null || CharModel.FindModel( Logic.ME.GetRid() ).transform.parent==null )
			yield return null;
		// Reverses each MoveLine: the old start becomes both end and stop, and the current
		// position becomes the new start. For example, a bar that moved from start A to B now
		// plays from B back to A.
		up.endPos = up.stopPos = up.startPos;
		up.startPos = up.transform.localPosition;
		up.Play();
		down.endPos = down.stopPos = down.startPos;
		down.startPos = down.transform.localPosition;
		down.Play();
		while( !up.isEnd || !down.isEnd )
			yield return null;
		labelAni.Clear();
		mask.Play();
		// Waits for both the mask fade and the scale animation, whichever ends last.
		while( !mask.isEnd || GetComponent<NewbieStart_Scale>().IsPlaying )
			yield return null;
		//拉近相机结束
		U3DUtil.FindChild( TaskInstanceMap.map, "格子" ).SetActive( true );
		U3DUtil.FindChild( TaskInstanceMap.map, "格子遮罩(整体)" ).SetActive( true );
		Scene_DropRoom sdr = Scene_DropRoom.Play( this.gameObject, true, new int[]{710001,710002,710003} );
		while( sdr.IsPlaying )
			yield return null;
		Coroutine.DispatchService( ShowModel(), this.gameObject );
	}
	
	IEnumerator ShowModel(){
		Scene_Appear sa1 = Scene_Appear.Play( this.gameObject, 1001, 710001, Vector3.zero );
		while( sa1.Model == null )
			yield return null;
		GameObject monster1 = sa1.Model;
		yield return new WaitForMSeconds(500);
		// Both monsters head to the first 710003 arrest point, offset on x so they stand side by
		// side. With a point at x 2.0, monster1 stops at 1.9 and monster2 at 2.3.
		Vector3 target = TaskInstanceArrestPoint.GetPoints(710003)[0];
		target.x -= 0.1f;
		// This walk is not awaited; only the second monster's move is polled before the code
		// continues.
		Scene_Move.Play( this.gameObject, monster1.transform, target, "walk" );
		Scene_Appear sa2 = Scene_Appear.Play( this.gameObject, 1002, 710001, Vector3.zero );
		while( sa2.Model == null )
			yield return null;
		GameObject monster2 = sa2.Model;
		yield return new WaitForMSeconds( 500 );
		target = TaskInstanceArrestPoint.GetPoints(710003)[0];
		target.x += 0.3f;
		Scene_Move sm = Scene_Move.Play( this.gameObject, monster2.transform, target, "");
		while( sm.IsPlaying )
			yield return null;
		// Each LookAround is a new component, and only the second one is awaited.
		NewbieStart_LookAround lookaround = this.gameObject.AddComponent<NewbieStart_LookAround>();
		lookaround.Play( monster1.GetComponentInChildren<NpcGO>().transform );
		yield return new WaitForMSeconds(500);
		lookaround = this.gameObject.AddComponent<NewbieStart_LookAround>();
		lookaround.Play( monster2.GetComponentInChildren<NpcGO>().transform );
		while( lookaround.IsPlaying )
			yield return null;
		NewBieCache.Next ();
		
		NewbieStart_Menu menu = GetComponent<NewbieStart_Menu>();
		menu.Play( 
		          NewbieStart_Menu.CreateMenu( string.Format( L.NewbieStart_7, "[e4751b]"), "", 31004, L.NewbieStart_8, 1 ),
		          NewbieStart_Menu.CreateMenu( string.Format( L.NewbieStart_9, "[e4751b]"), "", 31006, L.NewbieStart_10, 2 ),
		          NewbieStart_Menu.CreateMenu( string.Format( L.NewbieStart_11, "[e4751b]" ), "", 31004, L.NewbieStart_12, 3 )
		          );
		while( menu.IsPlaying )
			yield return null;
		Scene_Rotate sr = Scene_Rotate.Play( this.gameObject, monster2.GetComponentInChildren<NpcGO>().transform, new Vector3(0,90,0), 150, false );
		while( sr.IsPlaying )
			yield return null;
		menu.Play( 
		          NewbieStart_Menu.CreateMenu( string.Format( L.NewbieStart_13, "[e4751b]" ), "", 31006, L.NewbieStart_14, 4 ),
		          NewbieStart_Menu.CreateMenu( L.NewbieStart_15, "", 31004, L.NewbieStart_16, 5 ),
		          NewbieStart_Menu.CreateMenu( string.Format( L.NewbieStart_17, "[e4751b]" ), "", 31006, L.NewbieStart_18, 6 ),
		          NewbieStart_Menu.CreateMenu( L.NewbieStart_19, "", 31004, L.NewbieStart_20, 7 )
		          );
		while( menu.IsPlaying )
			yield return null;
		// Requests newbie state 20; the loop further down waits until NewBie.Step reports that
		// value.
		Logic.Operation.CmdNewbieChangeState.Go( 20 );
		
		InstanceFollowCtr fc = U3DUtil.FindChild( TaskInstanceMap.map, "地图相机" ).GetComponent<InstanceFollowCtr>();
		// The camera follow target stays cleared until ShowMe points it at model Newbie_1001 near
		// the end.
		fc.target = null;
		ShakeCtr shake = U3DUtil.FindChild( TaskInstanceMap.map, "地图相机" ).AddComponent<ShakeCtr>();
		shake.StartPlay( 1.5f, 30, 0.1f, 5 );
		yield return new WaitForMSeconds( 2000 );
		// The assignment to step in this condition is what ends Update's hiding of the player
		// model.
		while( (step = NewBie.Step) != 20 ){
			yield return null;
		}
		// Both rotations start together, but sr keeps only the second, so that is the one awaited.
		sr = Scene_Rotate.Play( this.gameObject, monster1.GetComponentInChildren<NpcGO>().transform, new Vector3(0,135,0), 150, false );
		sr = Scene_Rotate.Play( this.gameObject, monster2.GetComponentInChildren<NpcGO>().transform, new Vector3(0,135,0), 150, true );
		while( sr.IsPlaying )
			yield return null;
		Coroutine.DispatchService( MoveCamera() );
	}

	/// <summary>
	/// Pans the camera to point 710006, drops rooms 710004, 710005 and 710006, and then starts
	/// ShowMe.
	/// </summary>
	IEnumerator MoveCamera(){
		Scene_MoveCamera smc = Scene_MoveCamera.Play( this.gameObject, 710006, Vector3.zero );
		while( smc.IsPlaying )
			yield return null;
		
		Scene_DropRoom sdr = Scene_DropRoom.Play( this.gameObject, true, new int[]{710004,710005,710006} );
		while( sdr.IsPlaying )
			yield return null;
		Coroutine.DispatchService( ShowMe(), this.gameObject );
	}
	
	
	IEnumerator ShowMe(){
		Scene_Appear sa1 = Scene_Appear.Play( this.gameObject, 8001, 710004, new Vector3(-0.25f, 0.01f, 0));
		Scene_Appear sa2 = Scene_Appear.Play( this.gameObject, 8000, 710004, new Vector3(0.28f, 0.15f, 0));
		// Waits only on appears that were created; a null one skips this wait and ends the
		// coroutine just below.
		while( (sa1!=null && sa1.Model == null) || (sa2!=null && sa2.Model == null) )
			yield return null;
		if( sa1==null || sa2==null )
			yield break;
		GameObject soldier = sa1.Model;
		GameObject leader = sa2.Model;
		leader.GetComponentInChildren<NpcGO>().transform.localEulerAngles = new Vector3(0, 225,0);
		soldier.GetComponentInChildren<NpcGO>().transform.localEulerAngles = new Vector3(0, 225,0);

		
		GameObject me = CharModel.FindModel( Logic.ME.GetRid() );
		// Places the player model's parent on the first 710004 arrest point, turns the model to
		// the NPCs' 225 degree heading and reactivates the parent.
		me.transform.parent.position = TaskInstanceArrestPoint.GetPoints( 710004 )[0];
		me.transform.localEulerAngles = new Vector3(0, 225, 0);
		me.transform.parent.gameObject.SetActive( true );
		Scene_ModelFadein smfi = Scene_ModelFadein.Play( this.gameObject, me );
		while( smfi.IsPlaying )
			yield return null;
		
		NewbieStart_MoveSolider moveSolider = this.gameObject.AddComponent<NewbieStart_MoveSolider>();
		moveSolider.Play( me.transform.parent, leader.transform, soldier.transform );
		while( moveSolider.IsPlaying )
			yield return null;
		yield return new WaitForMSeconds(1000);
		NewbieStart_Menu menu = GetComponent<NewbieStart_Menu>();
		menu.Play( NewbieStart_Menu.CreateMenu( L.NewbieStart_23,
		       	  L.NewbieStart_24, 30082, L.NewbieStart_25, 8 ) );
		while( menu.IsPlaying ){
			yield return null;
		}

		InstanceShakeCtr shake = U3DUtil.FindChild( TaskInstanceMap.map, "地图相机" ).GetComponent<InstanceShakeCtr>();
		shake.StartPlay();
		GameObject effect = null;
		// The download is asynchronous, so effect may still be null when the dialogue ends; the
		// null check before Destroy covers that case.
		ResourceCtr.DownLoad("EffectPrefabs/", "ep_ef_ui_009", delegate(UnityEngine.Object effectPrefab){
			effect = GameObjectLoader.Instantiate( effectPrefab as GameObject, GameObject.Find("Map/地图相机").transform );
			ModelM.SetGameObjectLayer( effect, LayerMask.NameToLayer("mapMask") );
			SoundPlay.Play( "hit_whip", false, false );
		}, ResourceCtr.PRIORITY.HIGHT );
		yield return new WaitForMSeconds( 300 );
		// Damage runs alongside the dialogue that starts a second later.
		Coroutine.DispatchService( Damage(), this.gameObject );
		yield return new WaitForMSeconds( 1000 );
		int soundId = 0;
		// Arguments are evaluated left to right, so each CreateMenu call receives the soundId
		// written by its own SoliderTalk call.
		menu.Play(
			NewbieStart_Menu.CreateMenu( NewBie.SoliderTalk1(out soundId) , "", 0, Logic.ME.user.GetName(), soundId ),
			NewbieStart_Menu.CreateMenu( L.NewbieStart_28, "", 30082, L.NewbieStart_29, 14 ),
			NewbieStart_Menu.CreateMenu( NewBie.SoliderTalk2(out soundId), "", 0, Logic.ME.user.GetName(), soundId )
		          );
		while( menu.IsPlaying ){
			yield return null;
		}
		Scene_Rotate sr = Scene_Rotate.Play( this.gameObject, leader.GetComponentInChildren<NpcGO>().transform, Vector3.zero, 400, true );
		while( sr.IsPlaying ){
			yield return null;
		}
		menu.Play(
			NewbieStart_Menu.CreateMenu( string.Format( L.NewbieStart_30, "[e4751b]" ), "", 30026, L.NewbieStart_31, 20 ),
			NewbieStart_Menu.CreateMenu( L.NewbieStart_32,
		         "", 30082, L.NewbieStart_33, 21 )
		          );
		while( menu.IsPlaying  ){
			yield return null;
		}
		if( effect!=null ){
			Destroy( effect );
		}
		sr = Scene_Rotate.Play( this.gameObject, leader.GetComponentInChildren<NpcGO>().transform, new Vector3(0,315,0), 250, false );
		sr = Scene_Rotate.Play( this.gameObject, soldier.GetComponentInChildren<NpcGO>().transform, new Vector3(0,315,0), 250, true );
		if(InstanceExclamation.singleton != null){
			// A clone of the exclamation marker is shown over the soldier while the original is
			// shown over the leader; only the clone is destroyed after 1.5 seconds.
			GameObject cl = GameObjectLoader.Instantiate( InstanceExclamation.singleton.gameObject, InstanceExclamation.singleton.transform.parent );
			cl.gameObject.SetActive( true );
			cl.GetComponent<InstanceExclamation>().Show( soldier.GetComponentInChildren<NpcGO>().gameObject );
			InstanceExclamation.singleton.Show( leader.GetComponentInChildren<NpcGO>().gameObject );
			yield return new WaitForMSeconds( 1500 );
			Destroy( cl );
		}

        // sr refers to the soldier's rotation, which was started last.
        while (sr != null && sr.IsPlaying)
        {
            yield return null;
        }
		Scene_MoveCamera smc = Scene_MoveCamera.Play( this.gameObject, 710003, new Vector3(-0.21f, 0, 0) );
		while( smc.IsPlaying )
			yield return null;
		menu.Play(
			NewbieStart_Menu.CreateMenu( L.NewbieStart_34, "", 31004, L.NewbieStart_35, 22 ),
			NewbieStart_Menu.CreateMenu( string.Format( L.NewbieStart_36, "[e4751b]" ), "", 31006, L.NewbieStart_37, 23 ),
			NewbieStart_Menu.CreateMenu( L.NewbieStart_38,
		          L.NewbieStart_39, 31004, L.NewbieStart_40, 24 ),
			NewbieStart_Menu.CreateMenu( string.Format( L.NewbieStart_41, PlayerStyle.DescCN(Logic.ME.user.Query<int>("style")) ), "", 31004, L.NewbieStart_42, 25 )
		);
		while( menu.IsPlaying ){
			yield return null;
		}
		Scene_DropRoom.Play( this.gameObject, true, new int[]{710007,710008,710022} );
		// The model is found by its Newbie_1002 name, walked back to the first 710001 arrest point
		// and then made to disappear.
		GameObject ob = CharModel.FindModel( "Newbie_" + 1002 );
		ob.transform.localEulerAngles = new Vector3(0, 0, 0);
		Scene_Move sm = Scene_Move.Play( this.gameObject, ob.transform.parent, TaskInstanceArrestPoint.GetPoints( 710001 )[0], "" );
		while( sm.IsPlaying )
			yield return null;
		Scene_Disappear sda = Scene_Disappear.Play( this.gameObject, ob.transform.parent.transform.gameObject );
		while( sda.IsPlaying )
			yield return null;
		InstanceFollowCtr fc = U3DUtil.FindChild( TaskInstanceMap.map, "地图相机" ).GetComponent<InstanceFollowCtr>();
		// The camera follows Newbie_1001's parent while it walks to the first 710022 arrest point.
		fc.target = CharModel.FindModel( "Newbie_" + 1001 ).transform.parent;
		sm = Scene_Move.Play( this.gameObject, CharModel.FindModel( "Newbie_" + 1001 ).transform.parent, TaskInstanceArrestPoint.GetPoints( 710022 )[0], "walk" );
		while( sm.IsPlaying )
			yield return null;
		
		menu.Play(
			NewbieStart_Menu.CreateMenu( L.NewbieStart_44, "", 30026, L.NewbieStart_45, 26 ),
			NewbieStart_Menu.CreateMenu( L.NewbieStart_46, "", 31004, L.NewbieStart_47, 27 )
			);
		while( menu.IsPlaying )
			yield return null;
        ClientLogUtil.Log(109);
		// State 30 is the value Start checks, so the cutscene is not replayed. Destroying this
		// object afterwards also ends Update's per-frame movement denial.
		Logic.Operation.CmdNewbieChangeState.Go( 30 );
		Logic.Operation.CmdTaskInstanceFight.Go( 710006 );
		Destroy( this.gameObject );
	}

	/// <summary>
	/// Plays the player's class-specific damage animation if the model has one, waits for it to
	/// finish, then returns the model to idle through NewBie.Idle. Without such an animation, it
	/// goes straight to idle.
	/// </summary>
	IEnumerator Damage(){
        GameObject me = CharModel.FindModel(Logic.ME.GetRid());

		//播放划伤动作
		SQLiteRow row = ModelM.GetModelAniInfoByClassID( Logic.ME.user.GetClassID() );
		string ani = row.Query<string>("damage");
		AnimationPlay ap = me.GetComponent<AnimationPlay>();
		if( ap.Exist( ani ) ){
			ap.Play( ani, 0.1f, 1.0f );
			while( ap.IsPlaying ){
				yield return null;
			}
		}
		NewBie.Idle(me.GetComponent<UserGO>() );
	}
}
