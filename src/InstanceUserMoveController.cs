/*
 * Drives the player's avatar on an instance map. MoveTo checks CheckMove, finds a room path, hands
 * it to the parent ModelMoveCtr and shows a marker effect. The stop event registered in Start then
 * either enters the destination room or offers to exit. StartFight and EndFight wrap map combat
 * with attack and death animations, and DenyMove blocks ordinary moves until a stored time. The
 * static instance is set only inside Start's scheduled call, so the static entry points return
 * early until then, while LeaveMoorInstance retries after one second.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;


public class InstanceUserMoveController : MonoBehaviour {

	int dstRno = 0;                                  //目的地的roomnum	
	Vector3 dst = Vector3.zero;	                     //目的地的坐标	
	List<Vector3> path         = new List<Vector3>();//副本中的副本行走路线	
	bool isMove2Exit           = false;		        //移动到副本出口	
	static GameObject moveEffectPrefab = null;       //移动特效预设	
	/// <summary>
	/// Moves without bCombat are refused while Time.time is below this value; 0 allows them.
	/// </summary>
	static float canMoveTime   = 0f;   //不允许移动的时间	
	public static InstanceUserMoveController instance = null;
	
	void Start () {		
		Scheduler.Call(delegate() {
			// The marker prefab loads asynchronously; until it arrives, ShowEffect does nothing.
			ResourceCtr.DownLoad("EffectPrefabs/ef_instance_move", (ob) => moveEffectPrefab = ob as GameObject, null, ResourceCtr.PRIORITY.NORMAL, true, 300);
			
			//停止移动的回调，触发显示副本地图
			transform.parent.GetComponent<ModelMoveCtr>().eventStop += delegate(LogicPos pt) {
				// Reaching the exit opens the exit dialog only when NewBie.Step is at least 2000;
				// otherwise the client enters the destination room. An open destination marked
				// is_boss also sends the prepare-boss command.
				if(isMove2Exit && NewBie.Step >= 2000){
					ExitInstance ();
					isMove2Exit = false;
				}else{
					Operation.CmdEnterRoom.Go (string.Format("instance({0})", dstRno));
				}
					
				Dbase data = InstanceM.GetVisibleData (dstRno);
				if(data!=null && data.Query("is_boss",0)==1 && InstanceM.IsOpen(dstRno)){
					Operation.CmdPrepareFightBoss.Go ();
				}
				
			};
			
			// Combat start cancels the current walk through OnCombat; OnDestroy removes this
			// handler.
			CombatM.eventAction += OnCombat;
			instance = this;		
		});		
	}
	
	void OnDestroy() {
		CombatM.eventAction -= OnCombat;
	}
	
	/// <summary>	/// 禁止移动一段时间的接口，canMoveTime记录结束时的时刻	/// <param name="time"
	/// </summary>
	public static void DenyMove(float time) {
		// DenyMove(30) at Time.time 10 blocks ordinary moves until 40; a later call replaces the
		// end time rather than extending it.
		canMoveTime = Time.time+time;
	}
	

	/// <summary>	/// 开始与前方怪物战斗的接口	/// <returns>如果没触发战斗返回false</returns>	/// </summary>
	public static bool StartFight() {
		try {
			if (!InstanceM.IsInInstance())	return false;
			if (instance == null)	return false;
			
			// Only an open destination room with a monster triggers a fight.
			InstanceRoom dstRoom = InstanceMap.FindRoom (instance.dstRno);
			if(dstRoom == null || dstRoom.status != InstanceRoom.RoomStatus.OPEN || dstRoom.monsterNpc == null)	return false;
			
			GameObject monster = dstRoom.monsterNpc;
			
			//出副本之前停止移动避免退出到副本地图
			instance.CancelWalk ();
			
			// Saves the room number, position and rotation so that EndFight can put the model back
			// where the fight began.
			Transform trans = CharModel.FindModel (ME.GetRid ()).transform.parent;
			ME.SetModelPos (dstRoom.rno, trans.position, trans.GetComponentInChildren<CharModel>().transform.localEulerAngles);
			
			Coroutine.DispatchService (instance._StartFight (monster));
			return true;
		}catch{
			return false;
		}
	}
	
	/// <summary>	/// 播放胜利动画的rno参数会被判为不知道从哪进入战斗的情形而播放ME自身的跟随动画。SetModelPos是为了在战斗中EndGame的时候不会看见主角动	/// 战斗失败不应播放胜利动画	/// </summary>
	public static void EndFight() {
		if (instance == null || SceneM.PreScene != "Combat")	return;
			
			// 战斗 之后 跟随动画位置不对
			int rno 		= 0;
			Vector3 position = Vector3.zero;
			Vector3 localEuler = Vector3.zero;
			
			// When no saved position is available, nothing is restored and no animation plays.
			if(!ME.GetModelPos (ref rno, ref position, ref localEuler))
				return; 
		
			//战斗失败不应播放胜利动画
			if(InstanceM.IsInInstance ()){
				InstanceRoom room = InstanceMap.FindRoom(rno);
				if(room == null){
					Debug.LogWarning("副本房间不存在，无法播放胜利动画:"+rno);
					return ;
				} else if(room.status!=InstanceRoom.RoomStatus.ARRIVE){
					App.log.Trace("InstanceUserMoveController","战斗失败，无须播放胜利动画");
					return ;
				} 
			}

			
			
			// Moves stay blocked for 30 seconds while the death animation runs; _EndFight shortens
			// this to 1 second when done.
			DenyMove(30f);
			GameObject userOb 	= CharModel.FindModel (ME.GetRid ());
			userOb.transform.parent.position 	= position;
			userOb.transform.localEulerAngles 	= localEuler;
			ME.SetModelPos (-1, Vector3.zero, Vector3.zero);
			
			Coroutine.DispatchService (instance._EndFight (rno), instance.gameObject);		
	}
	
	/// <summary>	/// 判断输入的目的地是否合法，即判断玩家有没有在移动,以及时间是否在噪子里,被噪子阻挡假设在1秒之内	/// </summary>
	/// <returns><c>true</c>, if move was checked, <c>false</c> otherwise.</returns>
	/// <param name="bCombat">If set to <c>true</c> b combat.</param>
	public static bool CheckMove(bool bCombat) {
		if (!ME.isInGame || instance ==null)		return false;
		if (ME.user.status.CheckStatus ("COMBAT") || ME.user.status.CheckStatus ("LOTTERY"))	return false;
		// Within one second of InstanceMap.time, and until canMoveTime passes, only combat moves
		// get through.
		if (Time.time - InstanceMap.time < 1f && !bCombat) 	return false;
		if (!bCombat && Time.time < canMoveTime)   				return false;
		return true;
	}
	
	/// <summary>	/// 如果玩家没在移动,并且不是在副本地图不停留，则将玩家移动到指定房间的指定位置	/// </summary>
	/// <param name="rno">目的地</param>
	/// <param name="pos">可能的一个站位</param>
	/// <param name="bCombat">锁住移动的时候也可以被打断的地图移动，即战斗</param>
	public static void MoveTo(int rno, Vector3 pos, bool bCombat) {
		if (!CheckMove(bCombat) || instance == null) return;
		pos = InstanceAnchorPoint.GetNearestPoint(pos, InstanceArrestPoint.GetPoints (rno)); //发送过来的位置应为站位，不然寻路不成功

	
		int curRno = InstanceMap.GetModelRno ();
		List<int> list = new List<int>();
		// Crossing rooms takes a room path from the pathing search; within one room, the list
		// holds just that room.
		if (curRno != rno) {
			list = InstancePathing.FindPath (curRno, rno);
			if (list == null) {
				return;
			} 

			
		} else {
			list.Add (rno);
		}
		
		Dictionary<Vector3, int> roomPos;
		List<Vector3> path = InstancePathing.FindPath (list, pos, curRno, out roomPos);

		// The move counts as heading for the exit when the room's isExist flag is set and the
		// target is its first stand point; the stop handler reads this flag.
		instance.isMove2Exit = InstanceMap.FindRoom(rno).isExist && InstanceArrestPoint.GetPoints(rno)[0] == pos;
		instance.dst = pos;
		instance.dstRno = rno;
		
		if (instance.transform.parent != null)
			instance.transform.parent.GetComponent<ModelMoveCtr>().InstanceMove(path, pos, roomPos);//发送出去的路径
		
		Coroutine.DispatchService(instance.ShowEffect(pos),instance.gameObject);
	}	
	
	/// <summary>	/// 取消本次移动，主要是战斗中移动会被打断	/// </summary>
	public void CancelWalk() {
		if (path != null) 	path.Clear();
		transform.parent.GetComponent<ModelMoveCtr>().StopMove();
		if(isMove2Exit) {
			isMove2Exit = false;
		}
	}
	
	/// <summary>	/// 在 点pos 显示一个移动特效，特效消失的条件是：玩家停止移动了&time >1s
	/// </summary>
	/// <returns>The effect.</returns>
	/// <param name="pos">Position.</param>
	System.Collections.IEnumerator ShowEffect(Vector3 pos) {
		if (moveEffectPrefab == null)	yield break;
		

		
		GameObject instanceMoveEffect = Instantiate (moveEffectPrefab, pos, transform.rotation) as GameObject;
		instanceMoveEffect.transform.localEulerAngles = new Vector3(30f, 0f, 0f);
		instanceMoveEffect.transform.localScale = new Vector3(0.267f,0.267f,0.267f);//仿照副本模型的缩放
		float now = Time.time;
		// The marker stays while the avatar moves and no newer MoveTo has changed dst.
		while (transform.parent.GetComponent<ModelMoveCtr>().isMoving && pos == dst) 
			yield return null;
	
		// The marker lasts at least one second in total: after 0.4 seconds of movement it waits
		// another 600 milliseconds.
		if (Time.time - now < 1f)
			yield return new WaitForMSeconds (1000f * (1 - Time.time + now));
		
		if (instanceMoveEffect != null)
			Destroy (instanceMoveEffect);
	}
	
	/// <summary>	/// 播放副本战斗的语句，并更新锁定的时间	/// <param name="monster">怪物</param>
	/// </summary>
	System.Collections.IEnumerator _StartFight(GameObject monster) {
		try {
			GameObject userOb = CharModel.FindModel (ME.GetRid ());
			
			if(InstanceExclamation.singleton != null)
				InstanceExclamation.singleton.Show (monster);

			StateSwitchCtr ss			= userOb.GetComponent<StateSwitchCtr>();
			ss.ChangeState("attack");
			AnimationPlay  userAni		= userOb.GetComponent<AnimationPlay>();
			AnimationPlay  monsterAni		= monster.GetComponentInChildren<AnimationPlay>();
			
			if(monsterAni != null && monsterAni.Exist("map_attack")) {  //模型不包含"map_attack"时会报错
				 monster.GetComponentInChildren<AnimationPlay>().Play("map_attack", 0.1f, 1f);
			}

			// Waits for both attack animations and the exclamation, but leaves once GameUtil.Tick
			// has advanced more than 2000 past the start.
			int tick = GameUtil.Tick;
			while (userAni.IsPlayingAni ("map_attack") || monsterAni.IsPlayingAni ("map_attack") || !InstanceExclamation.singleton.isFinished) {
				yield return null;
				if (userAni == null || monsterAni == null || GameUtil.Tick - tick > 2000) break; //安全退出
			}
		} finally {
			// The finally block runs even when the wait ends early or throws, so the move lock is
			// lifted and room entry still follows.
			canMoveTime = 0f;
			Client.MsgCB.DoEnterRoom();
		}
		
	}
	
	/// <summary>	/// 播放从副本出来后的胜利动画 	/// <param name="rno">副本地图上的最后一个房间</param>
	/// </summary>
	System.Collections.IEnumerator _EndFight(int rno){
		DenyMove(30f);
		Dbase data = InstanceM.GetVisibleData (rno);
		if (data != null) {
			GameObject monster = null;
			string modelName = ModelM.GetModelByClassID (data.Query("class_id", 0));
			
			PhoneTool.LoadModel (modelName, (ResourceCtr.DownLoadHook)delegate(UnityEngine.Object prefab){
				// The load callback can arrive after this controller is destroyed; in that case no
				// monster is created.
				if(this==null)	return;

				monster = NpcGO.Create(data, GameObject.Find("模型/怪物模型").transform,prefab as GameObject, -1).gameObject;
				ModelM.SetGameObjectLayer(monster,LayerMask.NameToLayer("Player"));
				Destroy (monster.GetComponent<InstanceNpcEnterAni>());
			});

			try{
				yield return new WaitForMSeconds(100);//下面一句会判断monster==null,所以必须等待resourcectrl加载

				float now = Time.time;
				while((SceneM.IsLoading || monster==null) && Time.time - now < 30){//加载场景，强制等待100。然后判断monster!=null，挂死:最多30S
					yield return null;
				}
				yield return null;//怪物模型加载默认Idle动画会一直死循环。需要等待一帧屏蔽它

				AnimationPlay ap = monster != null ? monster.GetComponent<AnimationPlay>() : null;
				if (ap != null && ap.Play("die", 0.1f, 1f)) {
					now = Time.time;
					while (ap.IsPlaying && (Time.time - now)< 2.5f) {//强制播放2.5s
						yield return null;
					}
				}
			}finally{//清理自己长出来的怪
				if (monster != null) {
					Destroy(monster.transform.parent.gameObject);
				}
			}

		
		}
		
		
		// After the animation the lock drops to one second. The combat-flagged move then walks
		// back to the room's first stand point, which passes CheckMove despite that lock.
		DenyMove (1f);
		MoveTo (rno, InstanceArrestPoint.GetPoints (rno) [0], true);
	}
	
	/// <summary>
	/// 退出副本时弹出对话框的处理
	/// </summary>
	void ExitInstance() {
		MenuFactory.ShowBoolDialog (string.Empty,string.Format(L.InstanceUserMoveController_1,InstanceM.GetNameCN(WorldMapControl.myRoomName)), delegate(GameObject dialog) {
			GetExitMenu();
		}, delegate(GameObject dialog) {
			ReturnRoom();
		});
	}

	void GetExitMenu() {
		ME.dbase.Set("world_map", 1);
		// Sets world_map to 1, then requests the exit menu for the exit room of the current room.
		Operation.CmdGetExitMenu.Do(InstanceM.GetExitRoom (AroundM.dbase.Query("current_room/rno", 0)), 0);
	}
	void ReturnRoom() {
		int rno = AroundM.dbase.Query("current_room/rno", 0);
		dst = InstanceArrestPoint.GetPoints (rno)[0];
		MoveTo (rno, dst, false);
	}
	
	//战斗的委托
	void OnCombat(string action, object para) {
		// Only the "start" action cancels walking; the null check covers a destroyed controller
		// that is still subscribed.
		if (action != "start" || this == null)	return;
		CancelWalk ();
	}	


	public static void LeaveMoorInstance() {
		if (!InstanceM.IsInInstance()) {
			return;
		}

		
		if(instance == null){
			// While the controller is not yet set up, the call schedules itself again after one
			// second.
			new Timer(string.Empty, 1f, new Task (delegate(object para, object[] list) { LeaveMoorInstance () ;}));
			return;
		}
		Coroutine.DispatchService(instance.WaitLeaveMoorInstance(),instance.gameObject);
	}
	
	System.Collections.IEnumerator WaitLeaveMoorInstance() {
		if(InstanceM.IsInInstance()){
			// world_map is set to 4 only when still in an instance; the leave command is sent 3000
			// milliseconds later either way.
			Logic.ME.dbase.Set ("world_map", 4);
		}

		yield return new WaitForMSeconds(3000);
		Operation.CmdLeaveInstance.Go (0, false);
	}

	
}
