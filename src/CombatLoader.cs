/*
 * Drives the combat scene through a static instance. Start waits until fighters and the "scenario"
 * object exist, then sets loadOK. From then on, Update ticks BattleField and BuildDaemon begins
 * polling. Every 500 ms the daemon ends the combat animation once no action data is left and no
 * scene is playing. DelayBuildScene waits for the current scene to finish before starting the next
 * one.
 */
using UnityEngine;
using System.Collections;

public class CombatLoader : MonoBehaviour {
	
	public static CombatLoader instance;
	
	bool loadOK = false;

	string sound = "combat_normal";
		
	public static bool bInit
	{
		get
		{
			if(instance == null) return false;
			else return instance.loadOK;
		}
	}
	
	public float playSpeed = 1.8f;
	
	public static void DelayBuildScene()
	{
		// The coroutine is tied to the loader's GameObject.
		Coroutine.DispatchService(instance._DelayBuildScene(),instance.gameObject);
	}
	
	IEnumerator _DelayBuildScene()
	{
		while(Scene.IsScenePlaying())
		{
			yield return null;
		}

		ActionFactory.StartScene();
		Scene.StartPlay();
		// The end is checked at once here, so combat need not wait for the daemon's next tick.
		if(!ActionFactory.HasData && !Scene.IsScenePlaying())
		{
			Logic.CombatM.EndAnimation();
		}
	}
		
	
	IEnumerator BuildDaemon()
	{
		while(!loadOK) yield return null;
		
		while(true)
		{
			yield return new WaitForMSeconds(500);
			if(!ActionFactory.HasData && !Scene.IsScenePlaying())
			{
				Logic.CombatM.EndAnimation();
			}
		}
	}
	
	void Awake()
	{
		instance = this;
		// The info panel is built only once. It slides in from y=-200, and the InfoPanel prefab is
		// placed under it with a CombatFighterInfo component.
		if(this != null && GameObject.Find("fighterInfo") == null)
		{
			Transform parentT = GameObject.Find ("Model").transform;
			UIPanel fighterInfoP = NGUITools.AddChild<UIPanel>(parentT.gameObject);
			fighterInfoP.name = "fighterInfo";
			fighterInfoP.gameObject.AddComponent("MoveLine");
			MoveLine mov = fighterInfoP.GetComponent<MoveLine>();
			mov.startPos.y = -200;
			mov.speed1 = 1000;
			mov.speed2 = 1000;
			
			GameObject fighterInfoC = ResourceLoader<GameObject,DefaultParser>.RawObject("prefabs/InfoPanel");
			GameObject model = GameObjectLoader.InstantiateLayer(fighterInfoC,fighterInfoP.transform);
			model.AddComponent("CombatFighterInfo");
			model.name = "infoPanel";
			
		}
		Coroutine.DispatchService(BuildDaemon(),gameObject);
	}
	
	void OnDestroy()
	{
		// instance is cleared only if no newer loader, whose Awake may run first, has taken its
		// place.
		Scheduler.Call(
		delegate {
		if(object.ReferenceEquals(instance, this)) instance = null;
		SoundPlay.StopByType(sound, true);
		Time.timeScale = 1f;			
		});

	}
	
	void Update()
	{
		if(!loadOK)
		{
			return;
		}
		
		BattleField.Update();
		
	}
	
	IEnumerator Start()
	{	
		while(!FighterController.bInit) yield return null;

		while(GameObject.Find ("scenario") == null)
		{
			yield return null;
		}

		loadOK = true;
		
		App.log.Trace("CombatLoader.cs", "战斗场景初始化完成");
		
		// The player is in game but no longer in COMBAT status. The stage is dropped, the room is
		// re-entered, and no combat music starts.
		if(Logic.ME.isInGame &&  !Logic.ME.user.status.CheckStatus("COMBAT"))
		{
			Logic.CombatM.dbase.Delete("stage");
			Client.MsgCB.DoEnterRoom();
			yield break;
		}

		// The boss flag is checked before the arena flag. Both default to 0 when missing, which
		// keeps "combat_normal".
		if(Logic.CombatM.dbase.Query ("extra_data/boss", 0) == 1)
		{
			sound = "combat_boss";
		}
		else if(Logic.CombatM.dbase.Query("extra_data/is_arene", 0) == 1)
		{
			sound = "combat_arena";
		}

		SoundPlay.Play(SoundPlay.GetSoundFile(sound), true, true);
	}
	
}
