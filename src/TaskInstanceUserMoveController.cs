/*
 * Drives the player's walk between rooms of a task instance map and the scripted steps around a
 * fight. MoveTo checks the move, finds a room path and a point path, records the target on the one
 * registered instance, and hands the path to the parent's ModelMoveCtr. When that controller
 * raises its stop event, the handler set up in Start either leaves the instance or starts the
 * target room's fight. StartFight plays the approach animations before combat; EndFight, after
 * returning from the Combat scene, restores the saved position, plays the monster's death and
 * walks on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TaskInstanceUserMoveController : MonoBehaviour {
	/// <summary>
	/// ShowEffect compares its own target with this to tell when a newer MoveTo has replaced it.
	/// </summary>
	private Vector3 dst = Vector3.zero;
	private int dstRno = 0;
	/// <summary>
	/// Set by MoveTo when the target is the first arrest point of a room with isExist; the stop
	/// handler then leaves the instance instead of fighting.
	/// </summary>
	private bool isMove2Exit = false;
	private List<Vector3> path = new List<Vector3>();
	private static GameObject moveEffectPrefab = null;

	public delegate void OnMoveFinishHandler();
	public static event OnMoveFinishHandler OnMoveFinishEvent;

	public static TaskInstanceUserMoveController instance = null;

	private void Start() {
		// Setup is deferred, so instance stays null until this runs and CheckMove and StartFight
		// return false meanwhile.
		Scheduler.Call(delegate() {
			ResourceCtr.DownLoad("EffectPrefabs/ef_instance_move", delegate(Object ob) {
				moveEffectPrefab = ob as GameObject;
			}, null, ResourceCtr.PRIORITY.NORMAL, true, 300);

			transform.parent.GetComponent<ModelMoveCtr>().eventStop += delegate(LogicPos pt) {
				// The handler is not removed in OnDestroy, so it can still fire after this
				// component is destroyed.
				if(this==null) return;
				if(isMove2Exit) {
					if(NewBie.Step>2000) {
						if(Logic.ME.dbase.Query("world_map",0)!=5) Logic.ME.dbase.Set("world_map",1);
						Logic.Operation.CmdLeaveInstance.Go(0, false);
					}
					isMove2Exit = false;
				} else {
					// Arriving in a room whose visible data has fighted 0 starts that room's
					// fight.
					if(Logic.TaskInstanceM.GetVisibleData(dstRno)!=null && Logic.TaskInstanceM.GetVisibleData(dstRno).Query("fighted",0)==0)
						Logic.Operation.CmdTaskInstanceFight.Go(dstRno);
					if(OnMoveFinishEvent!=null) OnMoveFinishEvent();
				}
			};
			Logic.CombatM.eventAction += OnCombat;

			instance = this;
		});
	}

	private void OnDestroy() {
		Logic.CombatM.eventAction -= OnCombat;
	}

	/// <summary>
	/// For example, DenyMove(3) at time 10 refuses non-combat moves until 13; combat moves ignore
	/// it, and _StartFight resets it to 0.
	/// </summary>
	public static void DenyMove(float time) {
		canMoveTime = Time.time+time;
	}
	private static float canMoveTime = 0f;
	public static bool CheckMove(bool bCombat) {
		if(instance==null) return false;
		if(Logic.ME.user.status.CheckStatus("COMBAT")) return false;
		// Non-combat moves are also refused within one second of InstanceMap.time.
		if(Time.time-InstanceMap.time<1.0f && !bCombat) return false;
		if(!bCombat && Time.time<canMoveTime) return false;
		return true;
	}

	public static bool StartFight() {
		// Any exception while preparing makes this return false instead of propagating.
		try {
			if(!Logic.TaskInstanceM.IsInTaskInstance()) return false;
			if(instance==null) return false;
			TaskInstanceRoom r = TaskInstanceMap.FindRoom(instance.dstRno);
			if(r==null || r.monsterNpc==null) return false;
			GameObject monster = r.monsterNpc;
			
			instance.CancelWalk();
			Transform usertp = CharModel.FindModel(Logic.ME.GetRid()).transform.parent;
			// Saves the room, position and model rotation so EndFight can put the model back after
			// combat.
			Logic.ME.SetModelPos(r.rno, usertp.position, usertp.GetComponentInChildren<CharModel>().transform.localEulerAngles);
			Coroutine.DispatchService(instance._StartFight(monster),instance.gameObject);
			
			return true;
		} catch {
			return false;
		}
	}
	
	public static void EndFight() {
		if(instance==null || SceneM.PreScene!="Combat" || !Logic.TaskInstanceM.IsInTaskInstance()) return;
		
		int rno = 0;
		Vector3 pos = Vector3.zero, euler = Vector3.zero;
		// Returns if nothing was saved; the reset below to rno -1 means the position is restored
		// only once.
		if(!Logic.ME.GetModelPos(ref rno, ref pos, ref euler)) return;
		TaskInstanceRoom r = TaskInstanceMap.FindRoom(rno);
		if(r==null) {
			Debug.LogWarning("副本房间不存在，无法播放胜利动画:"+rno);
			return;
		}
		if(rno==710020) return; //x グの副本特殊处理
		
		GameObject model = CharModel.FindModel(Logic.ME.GetRid());
		model.transform.parent.position = pos;
		model.transform.localEulerAngles = euler;
		Logic.ME.SetModelPos(-1, Vector3.zero, Vector3.zero);

		Coroutine.DispatchService(instance._EndFight(rno),instance.gameObject);
	}

	public static void MoveTo(int rno, Vector3 pos, bool bCombat) {
		if(!CheckMove(bCombat)) return;

		// Snaps the requested point to the nearest arrest point of the target room.
		pos = TaskInstanceAnchorPoint.GetNearestPoint(pos, TaskInstanceArrestPoint.GetPoints(rno));
		int chrno = TaskInstanceMap.GetModelRno();

		// An unfought current room blocks leaving: its fight starts instead of the move.
		if(Logic.TaskInstanceM.GetVisibleData(chrno)!=null && Logic.TaskInstanceM.GetVisibleData(chrno).Query("fighted",0)==0) {
			Logic.Operation.CmdTaskInstanceFight.Go(chrno);
			return;
		}
		List<int> rnos = new List<int>();
		if(chrno!=rno) {
			// A null room path means the target is unreachable, so the move is dropped.
			rnos = TaskInstancePathing.FindPath(chrno, rno);
			if(rnos==null) return;
		} else {
			if(Logic.TaskInstanceM.GetVisibleData(rno)!=null && Logic.TaskInstanceM.GetVisibleData(rno).Query("fighted",0)==0) {
				Logic.Operation.CmdTaskInstanceFight.Go(rno);
				return;
			}
			rnos.Add(rno);
		}

		Dictionary<Vector3, int> stAries;
		List<Vector3> path = TaskInstancePathing.FindPath(rnos, pos, chrno, out stAries);
		
		instance.isMove2Exit = TaskInstanceMap.FindRoom(rno).isExist && TaskInstanceArrestPoint.GetPoints(rno)[0]==pos;
		instance.dst = pos;
		instance.dstRno = rno;
		instance.transform.parent.GetComponent<ModelMoveCtr>().InstanceMove(path, pos, stAries);
		// Coroutines can't run on an inactive object, so the marker is skipped then.
		if(instance.gameObject.activeInHierarchy)
			Coroutine.DispatchService(instance.ShowEffect(pos),instance.gameObject);
	}
	
	public void CancelWalk() {
		if(path!=null) path.Clear();
		transform.parent.GetComponent<ModelMoveCtr>().StopMove();
		if(isMove2Exit) isMove2Exit=false;
	}
	
	private IEnumerator ShowEffect(Vector3 pos) {
		if(moveEffectPrefab==null) yield break;
		GameObject instanceMoveEffect = Instantiate(moveEffectPrefab, pos, transform.rotation) as GameObject;
		instanceMoveEffect.transform.localEulerAngles = new Vector3(30f, 0f, 0f);
		instanceMoveEffect.transform.localScale = new Vector3(0.267f, 0.267f, 0.267f);
		float now = Time.time;
		while(transform.parent.GetComponent<ModelMoveCtr>().isMoving && pos==dst) yield return null;
		if(Time.time-now < 1.0f) yield return new WaitForMSeconds((1.0f-Time.time+now)*1000);
		if(instanceMoveEffect!=null)
			Destroy(instanceMoveEffect);
	}
	
	private IEnumerator _StartFight(GameObject monster) {
		// The finally block resets canMoveTime and enters the room even when the wait loop breaks
		// early or an exception is thrown.
		try {
			GameObject userOb = CharModel.FindModel(Logic.ME.GetRid());
			if(InstanceExclamation.singleton!=null)
				InstanceExclamation.singleton.Show(monster);
			StateSwitchCtr ss = userOb.GetComponent<StateSwitchCtr>();
			ss.ChangeState("attack");
			
			AnimationPlay userAni = userOb.GetComponent<AnimationPlay>();
			AnimationPlay monsterAni = monster.GetComponentInChildren<AnimationPlay>();
			if(monsterAni.Exist("map_attack")) monsterAni.Play("map_attack",0,1f);
			while(userAni.IsPlayingAni("map_attack") || monsterAni.IsPlayingAni("map_attack") || !InstanceExclamation.singleton.isFinished) {
				yield return null;
				if(userAni==null || monsterAni==null) break;
			}
		} finally {
			canMoveTime = 0f;
			Client.MsgCB.DoEnterRoom();
		}
	}
	
	private IEnumerator _EndFight(int rno) {
		Logic.Dbase dbase = Logic.TaskInstanceM.GetVisibleData(rno);
		// A monster that is still unfought gets no death animation and no follow-up walk.
		if(dbase!=null && dbase.Query("fighted",0)==0) yield break;
		DenyMove(3);
		if(dbase!=null) {
			GameObject monster = null;
			string modelName = ModelM.GetModelByClassID(dbase.Query("class_id",0));
			// The model loads asynchronously; the callback fills the captured monster, which the
			// loop below polls for up to 30 seconds.
			PhoneTool.LoadModel(modelName, delegate(Object prefab) {
				if(this==null || GameObject.Find("模型/怪物模型")==null) return;
				monster = NpcGO.Create(dbase, GameObject.Find("模型/怪物模型").transform, prefab as GameObject, -1).gameObject;
				ModelM.SetGameObjectLayer(monster, LayerMask.NameToLayer("Player"));
				Destroy(monster.GetComponent<InstanceNpcEnterAni>());
			});
			try {
				yield return new WaitForMSeconds(100);
				float now = Time.time;
				while((SceneM.IsLoading || monster==null) && Time.time-now<30f) yield return null;
				yield return null;
				if(monster!=null) {
					AnimationPlay ani = monster.GetComponent<AnimationPlay>();
					if(ani.Play("die",0,1f)) {
						now = Time.time;
						while(ani.IsPlayingAni("die") && Time.time-now<2.5f) yield return null;
					}
				}
			} finally {
				// Removes the parent of the temporary monster created for the death animation,
				// whether or not it finished.
				if(monster!=null)
					Destroy(monster.transform.parent.gameObject);
			}
		}
        // Walks on with bCombat true so the DenyMove(3) set above doesn't block this move.
        if (TaskInstanceArrestPoint.GetPoints(rno)!=null)
        	MoveTo(rno, TaskInstanceArrestPoint.GetPoints(rno)[0], true);
	}
	private void OnCombat(string action, object para) {
		// Starting combat stops any walk in progress.
		if(action!="start" || this==null) return;
		CancelWalk();
	}
}
