/*
 * Plays one root Sequence as a Unity component parented under the "scenario" object. Play either
 * finishes at once when there is no start sequence, or runs a coroutine that waits for the
 * preloaders, plays the sequence until it ends, then hands over to PlayNextScene and destroys
 * itself. The state field moves from 0 to 1 to 2 and is what IsPlaying and IsEnd report.
 */
using UnityEngine;
using System.Collections;
using Logic;
using System.Collections.Generic;

public partial class Scene : MonoBehaviour {
	/// <summary>Id of the root sequence of a joint attack, which waits for the player's input.</summary>
	public const int NEED_INPUT = 2;
	public class SceneType{
		public static int NORMAL = 0;
		public static int ATTACK = 1;
		public static int CURE = 2;
		public static int BIG = 3;
		public static int FLY_AWAY = 4;
	}
	int state = 0; //0 init, 1 playing, 2 stopped 
	
	public int sceneType = SceneType.ATTACK;
	public bool nextsceneWhenHit = false;
	public string sourceRid = string.Empty;
	public List<string> targetRids = new List<string>();
	
	Sequence _start;
	public Sequence start {
		get{ 
			return _start;
		}
		set{
			_start = value;
			// Parenting the sequence under the scene means destroying the scene object also
			// destroys the sequence object.
			_start.gameObject.transform.parent = this.gameObject.transform;
		}
	}
	
	public static Scene New() {
		GameObject go = new GameObject("scene");
		// A GameObject named "scenario" must exist, since Find returning null makes this line
		// throw.
		go.transform.parent = GameObject.Find("scenario").transform;
		return go.AddComponent<Scene>();
	}
	
	public void Play() {
		if (start == null) {
			App.log.Trace("Scene.cs", "空幕{0}，本幕播放完成", name);
			
			// An empty scene still drops its toPlayScene entry and advances the queue, so an empty
			// scene never stalls playback.
			state = 2;

			toPlayScene.Remove(this.name);

			DestroyImmediate(this.gameObject);

			PlayScene();

			return;
		}
		
		state = 1;
		Coroutine.DispatchService(_Play(start), this.gameObject, null, string.Empty);
	}
	
	public bool IsPlaying() {
		return state == 1;
	}
	
	public bool IsEnd() {
		return state == 2;
	}
	
	public override string ToString () {
		if (start != null) {
			return start.ToString();
		}
		
		return "Empty";
	}

	void OnDestroy() { 
		Scheduler.Call(delegate() {
			playingList.Remove(this);
		});
	}
	
	IEnumerator _Play(Sequence seq) {
		playingList.Add(this);
		
		int now = GameUtil.Tick;
		int timeout = 10000;
		
		// The wait for preloaders gives up after 1500 ticks and plays the sequence anyway.
		timeout = 1500;
		
		EffectPreLoader.Load();
		
		while (!EffectPreLoader.IsLoaded || !ModelPreLoader.IsLoaded) {
			if (GameUtil.Tick - now >= timeout) { break; }
			
			yield return null;
		}
		
		seq.Play();
		
		while (!seq.IsEnd()) {
			yield return null;
		}
		
		// The scene is marked ended before PlayNextScene so that scheduler checks during the
		// hand-off already see it as finished.
		playingList.Remove(this);
		
		state = 2;
		
		PlayNextScene(this);
		
		Destroy(this.gameObject);
	}
}
