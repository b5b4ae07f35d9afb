/*
 * Schedules scenes one after another through static state shared by every Scene. sceneList holds
 * waiting scenes in order; toPlayScene maps each started scene's name to the scene queued after
 * it, or null once there is none or it was already started; playingList holds scenes whose
 * coroutine is running. StartPlay begins the chain, PlayScene dequeues and plays one scene, and
 * PlayNextScene advances only when the finished scene's entry still names a successor.
 * TryPlayNextScene may start that successor early on a hit by nulling the entry, and when nothing
 * is pending, AnimationEndCtr.End and Clear reset everything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public partial class Scene : MonoBehaviour {
	static Queue<Scene>			sceneList = new Queue<Scene>(){};
	static List<Scene>			playingList = new List<Scene>(){};
	static Dictionary<string,Scene> toPlayScene = new Dictionary<string, Scene>();
	static bool bPlaying = false;
	static int index = 0;
	
	public static void AddScene(Scene scene) {
		// Names key toPlayScene and are unique until Clear resets index to 0.
		scene.name = string.Format("scene_{0}", index++);

		string firstName = null;
		// When the queue is empty, the first started scene found with a null successor adopts the
		// new scene. For example, with {scene_0: null}, AddScene(scene_1) makes it {scene_0:
		// scene_1}, so scene_0's end will play scene_1.
		if (sceneList.Count == 0 && toPlayScene.Count > 0) {
			foreach (string each in toPlayScene.Keys) {
				if (null == toPlayScene[each]) {
					firstName = each;
					break;
				}
			}
		}
		if (firstName != null) {
			toPlayScene[firstName] = scene;
		}

		sceneList.Enqueue(scene);
	}
	
	public static void Abort() {
		// 停止所有的scene，在teardown中调用
		foreach (Transform child in GameObject.Find("scenario").transform) {
			child.GetComponent<Scene>().StopCoroutine("_Play");
		}

		// Unlike Clear, Abort keeps sceneList and index as they are.
		foreach (Scene s in sceneList) {
			if (s.start != null) {
				s.start.Abort();
			}
		}
		
		toPlayScene.Clear();
		playingList.Clear();
		
		bPlaying = false;
	}
	
	public static void Clear() {
		bPlaying = false;
		toPlayScene.Clear();
		
		if (GameObject.Find("scenario") != null) {
			foreach (Transform child in GameObject.Find("scenario").transform) {
				Destroy(child.gameObject);
			}
		}
		
		sceneList.Clear();
		playingList.Clear();
        
        index = 0;
	}
	
 	public static void StartPlay() {
 		if (IsScenePlaying() || sceneList.Count == 0) {
 			return;
 		}

		bPlaying = true;
		
		PlayScene();
	}
	
	/// <summary>
	/// 播放下一幕，在Scene.Play结束的时候调用
	/// 
	/// 播放完成时，sceneList为空，toPlayScene最后一个元素为null
	/// sceneList不为空，toPlayScene相应的元素的value为sceneList的peek值
	/// </summary>
	public static void PlayNextScene(Scene currScene) {

		// A null scene comes from TryPlayNextScene and simply plays the next queued scene.
		if (currScene == null) {
			PlayScene();
			return;
		}

		// when doing too fast, currScene may not be in toPlayScene , just because currScene isn't playing yet.
		// so , add a judgment here
		if (!toPlayScene.ContainsKey (currScene.name) ||
		    null == toPlayScene [currScene.name]) {
			// A missing or null entry means the successor was already started or there is none, so
			// this scene's end only ends the whole run when nothing is left.
			toPlayScene.Remove(currScene.name);
			
			if (toPlayScene.Count == 0 && sceneList.Count == 0) {
				// End to end.
				AnimationEndCtr.End(); //调整ctr到end

				Clear();
			}
			return;
		}
		
		toPlayScene.Remove(currScene.name);
		PlayScene ();
	}

	/// <summary>
	/// 会在命中时调用，判断是否可以提前播放下一幕
	/// 条件2条，当前幕为攻击，并且者下一幕为一人攻击时调用
	/// </summary>
	/// <param name="currScene">当前场景.</param>
	public static void TryPlayNextScene(Scene currScene, Sequence currSeq) {
		// Early advance is refused for fly-away sequences, big or fly-away scenes, and normal
		// scenes that do more than execute.
		if (currSeq.flyAway) {
			return;
		}
		if (currScene.sceneType == SceneType.FLY_AWAY || currScene.sceneType == SceneType.BIG) {
			return;
		}
		if (!IsExecuteOnly(currScene) && currScene.sceneType == SceneType.NORMAL) {
			return;
		}
		
		// 当前场景不在播放幕的队列中，不再播放
		if (!toPlayScene.ContainsKey (currScene.name) ||
		    null == toPlayScene [currScene.name]) {
			return;
		}
		// firstScene is the successor. GetSpecialScene searches from it for the first scene that
		// is not execute-only.
		Scene firstScene = toPlayScene[currScene.name];
		Scene specialScene = GetSpecialScene(firstScene);
		
		if (specialScene == null) {
			return;
		}
		if (specialScene.sceneType == SceneType.BIG) {
			return;
		}
		// 下一幕会被阻挡在队列中，不再播放
		foreach (Scene scene in playingList) {
			// Any overlap between the candidate's source and a playing scene's targets, in either
			// direction, keeps it waiting.
			if (!string.IsNullOrEmpty(specialScene.sourceRid) && scene.targetRids.Contains(specialScene.sourceRid)) {
				return;
			}
			if (!string.IsNullOrEmpty(scene.sourceRid) && specialScene.targetRids.Contains(scene.sourceRid)) {
				return;
			}
		}
		
		// setNull , avoide call PlayNextScene in next scene's Play();
		toPlayScene [currScene.name] = null;
		
		PlayNextScene (null); // play next scene
	}

	public static bool IsScenePlaying() {
		if (!bPlaying || playingList.Count == 0) {
			return false;
		}
		
		foreach (Scene scene in playingList) {
			// Destroyed Unity objects compare equal to null, so they do not count as playing.
			if (scene != null) {
				return true;
			}			
		}
		return false;
	}

	private static void PlayScene()
	{
		// Counts started scenes that still have a successor to hand over to.
		int pending = 0;
		foreach (string each in toPlayScene.Keys) {
			if (null != toPlayScene[each]){
				pending++;
			}
		}
		if (pending == 0 && sceneList.Count == 0) {
			// End to end.
			AnimationEndCtr.End(); //调整ctr到end

			Clear();
			return;
		}
		
		if (sceneList.Count == 0) {
			return;
		}
		 
		Scene scene = sceneList.Dequeue();
		
		if (scene == null) {
			PlayScene();
			return;
		}

		// The successor is recorded before Play, because an empty scene calls PlayScene again from
		// inside Play.
		if (sceneList.Count > 0) {
			toPlayScene [scene.name] = sceneList.Peek ();
		} else {
			toPlayScene[scene.name] = null;
		}
		
		scene.Play();
	}

	/// <summary>
	/// 获取特殊幕，如果排序靠前的幕是具有1对1执行性质，就会获取排序靠后具有非执行性质的幕
	/// </summary>
	/// <returns>The special scene.</returns>
	/// <param name="scene">Scene.</param>
	private static Scene GetSpecialScene(Scene scene) {
		// The search works on a snapshot of the queue, starting at the given scene's position.
		List<Scene> list = new List<Scene>(sceneList.ToArray());
		for (int i = list.IndexOf(scene); i < list.Count; i++) {
			if (!IsExecuteOnly(list[i])) {
				return list[i];
			}
		}
		return null;
	}

	/// <summary>
	/// 是否只带有执行性质
	/// </summary>
	/// <returns><c>true</c>, if execute only was ised, <c>false</c> otherwise.</returns>
	/// <param name="scene">Scene.</param>
	private static bool IsExecuteOnly(Scene scene) {
		Sequence sequence = scene.start;

		if (!IsExecuteOnlySequence(sequence)) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// 判断幕序列是否是执行性质
	/// </summary>
	/// <returns><c>true</c>, if execute only sequence was ised, <c>false</c> otherwise.</returns>
	/// <param name="sequence">Sequence.</param>
	private static bool IsExecuteOnlySequence(Sequence sequence) {
		// A sequence is execute-only when neither it nor any sequence reached through next holds
		// an add, cure, damage, die, remove, revive or virtual action.
		foreach (IAction action in sequence.actions) {
			if (action is AddFighterAction || action is CureAction || action is DamageAction || action is DieAction
			    || action is RemoveFighterAction || action is ReviveAction || action is VirtualAction) {
				return false;
			}
		}
		
		foreach (Sequence child in sequence.next) {
			if (!IsExecuteOnlySequence(child)) {
				return false;
			}
		}
		return true;
	}
}
