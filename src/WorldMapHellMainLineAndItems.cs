/*
 * Drives the world-map nodes for the main-line, elite and hell routes, plus the two maps that show
 * the main-line and hell pages. Each node is a WorldMapItem subclass: SetVisible decides from
 * player and activity state whether the node should appear and sets isActive, then SetName and
 * SetIcon load the label and texture. The texture loads asynchronously, and its callback is what
 * usually activates the node. If the node was flagged as newly unlocked, the callback instead adds
 * a WorldMapItemActive, which plays a one-time reveal effect and then removes itself. The map
 * classes keep their last page in statics, refresh through the base page update, and on close
 * deactivate every listed item and all route parent nodes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using LPC = Logic.LPC;
using static Logic.Operation;

/// <summary>
/// 精英关卡Item
/// </summary>
public class WorldMapEliteItem : WorldMapItem
{
	/// <summary>
	/// Icon scale captured at init; OnEnable and both press animations restore or scale relative to
	/// it.
	/// </summary>
	private Vector3 oScale;
	private bool newActive;
	private static int newIndex = -1;
	
	/// <summary>
	/// The scale must be captured before base init, because base init calls SetIcon, whose callback
	/// multiplies the icon scale by 1.4.
	/// </summary>
	protected override void initOnAwake()
	{
		oScale = icon.transform.localScale;
		base.initOnAwake();
	}
	
	/// <summary>
	/// Deactivating the object stops its coroutines, so re-enabling resets the icon in case a press
	/// animation was cut off mid-shrink.
	/// </summary>
	private void OnEnable()
	{
		icon.transform.localScale = oScale;
	}
	
	/// <summary>
	/// Clicks are ignored while entering a room or while a scene loads. Index -1 is the return
	/// node: it stops world sounds, loads the Pathing scene and clears lastInstance. Any other node
	/// records its instance, opens the elite instance panel and hides the map.
	/// </summary>
	protected	override void OnClickEventHandler(GameObject sender)
	{
		SoundPlay.Play("ef_btn_011");
		if(WorldMapControl.singleton.isEnterRoom)
			return;
		
		if(SceneM.IsLoading)
			return;
		
		App.log.Trace("WorldMapItem", "{0}被点击了。", name);
		
		if(index == -1)
		{
			SoundPlay.StopByType("world",true);
			SceneM.Instance.Load("Pathing", false, CommonLoading.New(), true);
			WorldMapControl.lastInstance = string.Empty;
		}
		else
		{
			WorldMapControl.lastInstance = instanceName;
			WorldMapControl.singleton.enterMapName = instanceName;
			InstancePanel2.Show(instanceName, InstanceM.InstanceType.Elite);
			WorldMapControl.Hide(false);
		}		
	}
	
	/// <summary>
	/// Stopping all coroutines before starting one ensures shrink and grow never run together on
	/// the icon.
	/// </summary>
	private void OnPress(bool press)
	{
		if( !enabled || icon.mainTexture == null )
			return;
		
		if( press )
		{
			StopAllCoroutines();
			StartCoroutine( Reduce() );
		}		
		else
		{
			StopAllCoroutines();
			StartCoroutine( Enlarge() );			
		}
	}
	
	/// <summary>
	/// An elite node is eligible only when the user's elite_chapter value is a mapping keyed by
	/// this instance's Chinese name. The object itself is activated later by the icon callback, not
	/// here.
	/// </summary>
	public override void SetVisible()
	{
		LPC.LPCValue value = ME.user.Query("elite_chapter");
		if(string.IsNullOrEmpty(instanceName)||value == null||!value.IsMapping||!value.AsMapping.ContainsKey(InstanceM.GetCnNameByEn(instanceName)))
		{
			this.gameObject.SetActive(false);
			isActive = false;
			return;
		}
		
		isActive = true;
		
		SetName();
		SetIcon(instanceName);
	}
	public override void SetName()
	{
		if(nameLabel!=null)
		{
			IRow row = GameConfig_instance_name.instance.FindByKey("en", instanceName);
			nameLabel.text = row.Query<string>("cn");
		}
	}
	/// <summary>
	/// Strips "Elite" from the English name so the elite node reuses the main-path icon; for
	/// example, a name "Chapter1Elite" would load WMI_Chapter1.
	/// </summary>
	public override void SetIcon (string instanceName)
	{
		string iconEnNewName = InstanceM.GetEnNameByEn(instanceName);
		iconEnNewName = iconEnNewName.Replace("Elite",string.Empty);
		
		string newIconPath = string.Format("Textures/WorldMapIcon/MainPath/WMI_{0}", iconEnNewName);
		
		ResourceCtr.DownLoad(newIconPath, 
		                     (UnityEngine.Object ob) => 
		                     {
			// The callback bails out if the node was deactivated or the elite parent was hidden
			// while the texture loaded, so a late texture cannot reveal a node on another map.
			if(!isActive||WorldMapControl.singleton==null||WorldMapControl.singleton.NodeEliteParent == null||!WorldMapControl.singleton.NodeEliteParent.activeInHierarchy)
				return;
			
			if(icon != null)
			{
				icon.mainTexture = ob as Texture;
				icon.MakePixelPerfect();
				icon.transform.localScale *= 1.4f;
				gameObject.SetActive(true);
			}
		}, ResourceCtr.PRIORITY.HIGHT);
	}
	/// <summary>
	/// Shrinks at twice the original scale per second down to 90%; for example, from 1.0 this takes
	/// about 0.05 s. The final assignment snaps away any overshoot from the last frame's step.
	/// </summary>
	private IEnumerator Reduce()
	{
		while ( icon.transform.localScale.x > 0.9f * oScale.x )
		{
			yield return null;
			icon.transform.localScale -= oScale * 2 * Time.deltaTime;
		}
		icon.transform.localScale = oScale * 0.9f;
	}
	
	/// <summary>
	/// Grows back at the same rate and snaps exactly to the original scale.
	/// </summary>
	private IEnumerator Enlarge()
	{
		while ( icon.transform.localScale.x < oScale.x )
		{
			yield return null;
			icon.transform.localScale += oScale * 2 * Time.deltaTime;
		}	
		icon.transform.localScale = oScale;		
	}	
}

public class WorldMapHell : WorldMap
{
	/// <summary>
	/// Static, so the hell page survives closing and reopening the map.
	/// </summary>
	public static int lastHellPage = 1;
	
	public override void InitOnAwake()
	{
	}
	
	public override void InitOnStart()
	{
	}
	
	public override void ClearOnDestroy()
	{
	}
	
	/// <summary>
	/// Both hooks refresh the current hell page on task-log updates. They are keyed by instance ID
	/// plus distinct suffixes so CloseMap can remove exactly these two. The `this != null` check
	/// uses Unity's destroyed-object comparison to skip a destroyed map.
	/// </summary>
	public override void OpenMap()
	{
		MsgM.RegisterDoneHook ("msg_task_log_update",  GetInstanceID().ToString() + "WorldMapMiracle", delegate(string cmd, LPC.LPCValue para) {
			if(this != null)
				UpdatePage(lastHellPage);
		});

		MsgM.RegisterDoneHook ("msg_task_log_update",  GetInstanceID().ToString() + "WorldMapFaith", delegate(string cmd, LPC.LPCValue para) {
			if(this != null)
				UpdatePage(lastHellPage);
		});
		
		gameObject.SetActive(true);
		// CurPage is set before the first UpdatePage so the base page logic starts on the
		// remembered page.
		CurPage = lastHellPage;
		mapItemlist = gameObject.GetComponent<WorldMapList>();
		UpdatePage(lastHellPage);
		
		transform.FindChild("Load").gameObject.SetActive(true);
		
		if(!EffectM.showEffect)
			return;
		
		// The effect is attached only when effects are enabled; the "Load" child is shown either
		// way.
		EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ep_ef_ui_024s1", transform);
	}
	
	/// <summary>
	/// Fetches the list lazily in case OpenMap never ran. Clearing isActive on every item makes
	/// pending icon callbacks, which check isActive, leave the items hidden.
	/// </summary>
	public override void CloseMap()
	{
		if(mapItemlist == null)
		{
			mapItemlist = gameObject.GetComponent<WorldMapList>();
		}
		
		foreach(WorldMapItem item in mapItemlist.itemList)
		{
			item.gameObject.SetActive(false);
			item.isActive = false;
		}
		
		transform.FindChild("Load").gameObject.SetActive(false);
		EffectHintTool.Get(gameObject).DetachEffect();
		MsgM.RemoveDoneHook("msg_task_log_update", GetInstanceID().ToString() + "WorldMapFaith");
		MsgM.RemoveDoneHook("msg_task_log_update", GetInstanceID().ToString() + "WorldMapMiracle");

		// All four route parents are hidden regardless of which map is closing.
		WorldMapControl.singleton.NodeHellParent.SetActive(false);
		WorldMapControl.singleton.NodeMainLineParent.SetActive(false);
		WorldMapControl.singleton.NodeMoorParent.SetActive(false);
		WorldMapControl.singleton.NodeActivityParent.SetActive(false);
	}
	
	/// <summary>
	/// Stores the page before delegating, so task-log hooks and the next OpenMap resume on it.
	/// </summary>
	protected override void UpdatePage(int page)
	{
		lastHellPage = page;
		
		base.UpdatePage(lastHellPage);
	}
}

/// <summary>
/// Hell nodes use negative indices for special entries: -1 back, -2 abyss, -3 lineage, -4 miracle,
/// -5 festival, -6 demon city. Any other index only hides the map when clicked.
/// </summary>
public class WorldMapHellItem : WorldMapItem
{
	private UILabel leftTime;
	private bool newActive;
	
	private static WorldMapControl.EnterFunc dwe;
	
	private static WorldMapControl.EnterFunc dwf;
	
	protected override void OnClickEventHandler(GameObject sender)
	{
		SoundPlay.Play("ef_btn_011");
		
		if(WorldMapControl.singleton.isEnterRoom)
			return;
		
		if(SceneM.IsLoading)
			return;
		
		App.log.Trace("WorldMapItem", "{0}被点击了。", name);
		
		// The back node returns to the main city unless the current scene is already Pathing, in
		// which case it only hides the map. It returns early, so lastInstance is left unchanged.
		if(index == -1)
		{
			if(SceneM.CurrScene != "Pathing")
			{
				WorldMapControl.Back2MainCity();
			}
			else
			{
				WorldMapControl.Hide(false);
			}
			return;
		}
		if(index == -2)
		{
			WorldMapControl.lastInstance = string.Empty;
			AbyssAdventure.Show(AbyssM.CurrLayer);
		}
		else if(index == -3)
		{
			// Leaves the map first, then enters the task instance from the callback.
			WorldMapControl.LeaveThenEnter(() =>
			{
				CmdEnterTaskInstance.Go("lineage", 0);
			});
		}
		else if(index == -4)
		{
			WorldMapControl.LeaveThenEnter(() =>
			{
				CmdEnterTaskInstance.Go("miracle", 0);
			});
		}
		else if(index == -5)
		{
			// Defaults to NationalDay when no festival type matches. Spring and Anniversary choose
			// part 1 or part 2 by progress; for example, GetAcInstanceCp returning 4 gives
			// SpringFestival1 and 5 gives SpringFestival2.
			string tempName = "NationalDay";
			
			if(ActivityM.curFestivalType == ActivityM.FestivalType.NationalDay)
			{
				tempName = "NationalDay";
			}
			else if(ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay)
			{
				tempName = "ChristmasDay";
			}
			else if(ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay)
			{
				if(InstanceM.GetAcInstanceCp() < 5)
				{
					tempName = "SpringFestival1";
				}
				else
				{
					tempName = "SpringFestival2";
				}
			}
			else if(ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
			{
				if(InstanceM.GetAnnualCp() < 5)
				{
					tempName = "Anniversary1";
				}
				else
				{
					tempName = "Anniversary2";
				}
			}
			
			InstancePanel2.Show(
				tempName,
				InstanceM.InstanceType.FestivalActivity
				);
			
			WorldMapControl.lastInstance = tempName;
		}
		else if( index == -6 )
		{
			WorldMapControl.lastInstance = string.Empty;
			DemonCity.Show(DemonCityM.MaxLayer);
		}
		else
		{
			WorldMapControl.Hide(false);
		}	
	}
	
	protected override void initOnAwake ()
	{
		base.initOnAwake ();
		
		// The hook is keyed by the GameObject's instance ID, and OnDestroy removes it with the
		// same key; activity-time notices re-run SetVisible.
		Logic.MsgM.RegisterDoneHook("msg_notify_activity_time", gameObject.GetInstanceID().ToString(),
		                            delegate(string cmd, LPC.LPCValue para)
		                            {
			SetVisible();
		});
	}
	
	void OnDestroy ()
	{
		Logic.MsgM.RemoveDoneHook("msg_notify_activity_time", gameObject.GetInstanceID().ToString());
	}
	
	/// <summary>
	/// For -2, -3 and -4, the code takes the first newMapActive entry with the matching task_type,
	/// sets newActive and removes that entry, so the unlock effect plays only once. Breaking right
	/// after Remove avoids iterating a changed list. These branches defer activation to the icon
	/// callback, while -1 and -5 activate the object directly.
	/// </summary>
	public override void SetVisible ()
	{
		int i = 0;
		LPC.LPCValue value = null;
		if(index == -1)
		{
			gameObject.SetActive(true);
		}
		else if( index == -2 )
		{
			if( Logic.AbyssM.Enable )
			{
				for(i = 0; i < Logic.InstanceM.newMapActive.Count; i++)
				{
					value = Logic.InstanceM.newMapActive[i];
					if(value != null && value.AsMapping["task_type"].AsString == "abyss")
					{
						newActive = true;
						Logic.InstanceM.newMapActive.Remove(value);
						break;
					}
				}
				
				isActive = true;
				
				SetName();
				SetIcon(instanceName);
			}
			else
			{
				isActive = false;
				gameObject.SetActive( false );
			}
		}
		else if( index == -3 )
		{
			// The task key has the form "lineage_instance@<rid>"; a null result means the player
			// has no such task, so the node stays hidden.
			Logic.LPC.LPCValue info = TaskM.GetTaskInfo(string.Format("{0}@{1}", "lineage_instance", ME.GetRid()));
			
			if( null == info )
			{
				isActive = false;
				gameObject.SetActive(false);
			}
			else
			{
				for(i = 0; i < Logic.InstanceM.newMapActive.Count; i++)
				{
					value = Logic.InstanceM.newMapActive[i];
					if(value != null && value.AsMapping["task_type"].AsString == "lineage")
					{
						newActive = true;
						Logic.InstanceM.newMapActive.Remove(value);
						break;
					}
				}
				
				isActive = true;
				
				SetName();
				SetIcon(instanceName);
			}
		}
		else if( index == -4 )
		{
			Logic.LPC.LPCValue info = TaskM.GetTaskInfo(string.Format("{0}@{1}", "miracle_instance", ME.GetRid()));
			
			if( null == info )
			{
				gameObject.SetActive(false);
				isActive = false;
			}
			else
			{
				for(i = 0; i < Logic.InstanceM.newMapActive.Count; i++)
				{
					value = Logic.InstanceM.newMapActive[i];
					if(value.AsMapping["task_type"].AsString == "miracle")
					{
						newActive = true;
						Logic.InstanceM.newMapActive.Remove(value);
						break;
					}
				}
				
				isActive = true;
				
				SetName();
				SetIcon(instanceName);
			}
		}
		else if( index == -5 )
		{
			// The festival node changes instanceName to the current festival's first part and
			// starts refreshing the countdown label once per second.
			if(InstanceM.isFestivalActivity() || InstanceM.isJigsawTime())
			{
				if(ActivityM.curFestivalType == ActivityM.FestivalType.NationalDay)
				{
					instanceName = "NationalDay";
				}
				else if(ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay)
				{
					instanceName = "ChristmasDay";
				}
				else if(ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay)
				{
					instanceName = "SpringFestival1";
				}
				else if(ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
				{
					instanceName = "Anniversary1";
				}
				gameObject.SetActive(true);
				leftTime = U3DUtil.FindChildDeep(gameObject, "时间").GetComponent<UILabel>();
				InvokeRepeating("UpdateFestivalTime", 0.0f, 1.0f);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
		else if( index == -6 )
		{
			if( Logic.DemonCityM.Enable )
			{
				// Removes any leftover reveal component at once, so the icon callback sees none
				// and activates the node.
				if(gameObject.GetComponent<WorldMapItemActive>() != null)
				{
					DestroyImmediate(gameObject.GetComponent<WorldMapItemActive>());
				}
				isActive = true;
				
				SetName();
				SetIcon(instanceName);
			}
			else
			{
				isActive = false;
				gameObject.SetActive( false );
			}
		}
	}
	
	private void UpdateFestivalTime()
	{
		if(leftTime != null)
		{
			// The remaining span is built from the festival end time minus jigsawRemainTime
			// through GetTimeSpan.
			TimeSpan timeSpan = Logic.GameUtil.GetTimeSpan(Logic.ActivityM.festivalActivityEndTime - Logic.ActivityM.jigsawRemainTime);
			// Shows days and hours at one day or more, hours and minutes at one hour or more, and
			// otherwise minutes and seconds. Only a negative span with a nonzero seconds part
			// clears the label.
			if(timeSpan.Days >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_1, timeSpan.Days, timeSpan.Hours, "[d9d9d9]");
			}
			else if(timeSpan.Hours >= 1)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_2, timeSpan.Hours, timeSpan.Minutes, "[d9d9d9]");
			}
			else if(timeSpan.Seconds >= 0)
			{
				leftTime.text = string.Format(L.WorldMapHellItem_3, timeSpan.Minutes, timeSpan.Seconds, "[d9d9d9]");
			}
			else
			{
				leftTime.text = string.Empty;
			}
		}
	}
	
	/// <summary>
	/// Hell icons come from the HellPath folder, and an empty name skips loading. In the callback,
	/// only -2, -3, -4 and -6 are activated. A newly unlocked node gets the reveal component;
	/// otherwise it is shown only if no reveal component is already handling it.
	/// </summary>
	public override void SetIcon (string instanceName)
	{
		if( string.IsNullOrEmpty( instanceName ) )
			return;
		
		string iconNameEn = InstanceM.GetEnNameByEn( instanceName );
		
		string newIconPath = string.Format( "Textures/WorldMapIcon/HellPath/WMI_{0}", iconNameEn );
		
		ResourceCtr.DownLoad( newIconPath, 
		                     (UnityEngine.Object ob) => 
		                     {
			if( icon != null )
			{
				icon.mainTexture = ob as Texture;
				icon.MakePixelPerfect();
				icon.transform.localScale *= 1.4f;
				if(index == -2 || index == -3 || index == -4 || index == -6)
				{
					if(!isActive||!WorldMapControl.singleton.NodeHellParent.activeInHierarchy)
						return;
					
					if(newActive)
					{
						newActive = false;
						gameObject.AddComponent<WorldMapItemActive>().FirstActive();
					}
					else
					{
						if(gameObject.GetComponent<WorldMapItemActive>()==null)
						{
							gameObject.SetActive(true);
						}
					}
				}
			}
		}, ResourceCtr.PRIORITY.HIGHT
		);
	}
}

/// <summary>
/// 点击出来的图标元素
/// </summary>
public class WorldMapItem : MonoBehaviour
{
	/// <summary>
	/// index selects the node kind (negative values are special), isFinish releases waitFor, and
	/// isActive records whether the node should be shown and is checked by the icon callbacks.
	/// </summary>
	public int index;
	public int page;
	public bool isFinish;
	public string instanceName;
	public bool isActive;
	
	public UITexture icon;
	public UILabel nameLabel;
	
	/// <summary>
	/// Initialization is deferred through Scheduler.Call rather than run inside Awake.
	/// </summary>
	void Awake () 
	{
		Scheduler.Call( delegate ()
		               {
			initOnAwake();
		});
	}
	
	protected virtual void initOnAwake()
	{
		
		// Reuses an existing CButton or adds one, then subscribes the overridable click handler
		// before the first name and icon load.
		CButton button = gameObject.GetComponent<CButton>();
		if (button == null)
			button = gameObject.AddComponent<CButton>();
		
		button.ClickHandler += OnClickEventHandler;
		
		isFinish = false;
		
		SetName();
		SetIcon(instanceName);
	}
	
	protected virtual void OnClickEventHandler(GameObject sender)
	{
	}
	
	public virtual void SetVisible()
	{
	}
	
	public virtual void SetName()
	{
	}
	
	public virtual void SetIcon(string instanceName)
	{
	}
	
	/// <summary>
	/// Activates the node and dispatches waitFor, which polls every frame until isFinish is set
	/// (the main-line icon callback sets it). It then attaches the effect to the parent and fades
	/// the icon.
	/// </summary>
	public void PlayEffectOnActive()
	{
		gameObject.SetActive(true);
		Coroutine.DispatchService(waitFor(),gameObject);
	}
	
	public IEnumerator waitFor()
	{
		while(!isFinish)
		{
			yield return null;
		}
		
		EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_014", transform.parent);
		
		ScaleFade.Get(icon.gameObject).StartFade();
	}
}

/// <summary>
/// A one-shot reveal component: while it is attached, the icon callbacks leave activation to it,
/// and it removes itself once its animated effect finishes.
/// </summary>
public class WorldMapItemActive : MonoBehaviour
{
	public void FirstActive()
	{
		// The effect is placed 43 units below the node at a scale of 200; with effects disabled,
		// the node is simply shown.
		Vector3 tempV = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y - 43, 0);
		if(!EffectM.showEffect)
		{
			gameObject.SetActive(true);
			return ;
		}
		Coroutine.DispatchService(ShowEffect("EffectPrefabs/ef_ui_024", tempV, new Vector3(200,200,0), gameObject), gameObject);
	}
	
	/// <summary>
	/// Waits up to 3 seconds of frame time for the asynchronous load. If nothing arrives, the node
	/// is shown with a fade and the routine ends.
	/// </summary>
	IEnumerator ShowEffect(string effectPath, Vector3 pos, Vector3 scale, GameObject gameOb)
	{
		if(gameOb == null)
			yield return null;
		
		Transform target = gameOb.transform.parent;
		GameObject effectOb = null;
		
		ResourceCtr.DownLoad(effectPath, (UnityEngine.Object ob) => 
		{
			if(ob == null || target == null || this == null)
				return;
			
			effectOb = GameObjectLoader.InstantiateLayer(ob as GameObject, target);
		}, ResourceCtr.PRIORITY.HIGHT);
		
		float time = 3;
		while(effectOb == null && time > 0 )
		{
			time -= Time.deltaTime;
			yield return null;
		}
		
		if(effectOb == null)
		{
			ShowWithFade(gameOb);
			yield break;
		}
		
		
		if( scale != Vector3.zero )
		{
			effectOb.transform.localScale = scale;
		}
		
		// A zero position means the effect sits at the origin; either way z is pushed back by 20.
		if( pos != Vector3.zero )
		{
			effectOb.transform.localPosition = new Vector3(pos.x, pos.y, pos.z - 20);
		}
		else
		{
			effectOb.transform.localPosition = new Vector3(0,0,-20);
		}
		
		
		Animation anim = (Animation) effectOb.GetComponent( typeof( Animation ) );
		
		// With an Animation, the model panel is shown for 500 ms, then the node is revealed, then
		// shown again for 1000 ms. After that the effect and this component are destroyed; without
		// an Animation, both remain.
		if( null != anim )
		{
			if(!anim.isPlaying)
			{
				anim.Play();
			}
			
			NewbieModelPanel.ShowModel(true);
			yield return new WaitForMSeconds(500);
			NewbieModelPanel.ShowModel(false);
			
			ShowWithFade(gameOb);
			
			NewbieModelPanel.ShowModel(true);
			yield return new WaitForMSeconds(1000);
			NewbieModelPanel.ShowModel(false);
			
			DestroyImmediate(effectOb);
			
			if(gameOb.GetComponent<WorldMapItemActive>()!=null)
				DestroyImmediate(gameOb.GetComponent<WorldMapItemActive>());
		}
	}
	
	
	/// <summary>
	/// Activates the node and fades in its child named "Texture", if present.
	/// </summary>
	void ShowWithFade(GameObject ob)
	{
		ob.SetActive(true);
		GameObject meshOb = U3DUtil.FindChild(ob, "Texture");
		if(meshOb!= null)
		{
			meshOb.AddComponent<ScaleFade>().StartFade();
		}
	}
}

/// <summary>
/// WorldMap中包含item的对象
/// </summary>
public class WorldMapList : MonoBehaviour 
{
	// item的实例
	public List<WorldMapItem> itemList = new List<WorldMapItem>();
}

/// <summary>
/// 主线关卡Item
/// </summary>
public class WorldMapMainItem : WorldMapItem
{
	/// <summary>
	/// Icon scale captured at init, used by OnEnable and the press animations.
	/// </summary>
	private Vector3 oScale;
	private bool newActive;
	/// <summary>
	/// Shared by all main-line nodes: the highest chapter index shown so far, -1 until the first
	/// pass.
	/// </summary>
	private static int newIndex = -1;
	
	protected override void initOnAwake()
	{
		oScale = icon.transform.localScale;
		base.initOnAwake();
	}
	
	private void OnEnable()
	{
		icon.transform.localScale = oScale;
	}
	
	protected	override void OnClickEventHandler(GameObject sender)
	{
		SoundPlay.Play("ef_btn_011");
		
		if(WorldMapControl.singleton.isEnterRoom)
			return;
		
		if(SceneM.IsLoading)
			return;
		
		App.log.Trace("WorldMapItem", "{0}被点击了。", name);
		
		if(index == -1)
		{
			SoundPlay.StopByType("world",true);
			SceneM.Instance.Load("Pathing", false, CommonLoading.New(), true);
			WorldMapControl.lastInstance = string.Empty;
		}
		else
		{
			WorldMapControl.lastInstance = instanceName;
			WorldMapControl.singleton.enterMapName = instanceName;
			InstancePanel2.Show(instanceName, InstanceM.InstanceType.NORMAL);
			WorldMapControl.Hide(false);
		}		
	}
	
	private void OnPress(bool press)
	{
		if( !enabled || icon.mainTexture == null )
			return;
		
		if( press )
		{
			StopAllCoroutines();
			StartCoroutine( Reduce() );
		}		
		else
		{
			StopAllCoroutines();
			StartCoroutine( Enlarge() );			
		}
	}
	
	public override void SetVisible()
	{
		if(string.IsNullOrEmpty(instanceName))
		{
			gameObject.SetActive(false);
			isActive = false;
			return ;
		}
		
		// The current chapter is chapter_cp, or the first chapter when that value is missing or
		// empty. Its English name's position in chapterEnList orders progress.
		string tempChapter =
			ME.user.Query("chapter_cp") == null || string.IsNullOrEmpty(ME.user.Query("chapter_cp").AsString) ?
				InstanceM.GetFirstChapterCnName() :
				ME.user.Query("chapter_cp").AsString;

		// 获取此章节的en名字
		// 将此章节的en名字在这个数组中进行查找index
		// 然后将这个index与参数index(下面的变量)进行比较
		// index越大说明玩家通关的章节越往后。
		string tempChapterEnName = InstanceM.GetEnNameByCn(tempChapter);

		int curChapterEnIndex = InstanceM.chapterEnList.IndexOf(tempChapterEnName);

		Dictionary<string, int> checkpoint = InstanceM.CheckPoints;
		string key = InstanceM.GetFirstInstanceName();
			
		bool FirstInstanceIsClear = false;
		// firstInstance has been Pass?
		if(checkpoint.ContainsKey(key))
		{
			if(checkpoint[key] != 0)
			{
				FirstInstanceIsClear = true;
			}
		}

		// The node's own instanceName is looked up directly in chapterEnList, so it must be a
		// chapter English name; -1 keeps the node hidden.
		int tempIndex = InstanceM.chapterEnList.IndexOf(instanceName);

		// && binds tighter than ||. A fresh player past the newbie steps, in chapter 0 with the
		// first instance uncleared, animates. So does the node whose chapter index now exceeds the
		// recorded newIndex. For example, with newIndex 2 and the player at index 3, the node at
		// index 3 animates and newIndex becomes 3. While newIndex is -1, the first pass only
		// records the highest index and nothing animates.
		if( curChapterEnIndex == 0 && NewBie.Step == NewBie.STEP.END && !FirstInstanceIsClear ||
			newIndex != -1 && curChapterEnIndex > newIndex && tempIndex == curChapterEnIndex)
		{
			newActive = true;
			newIndex = curChapterEnIndex;
		}

		
		if(tempIndex != -1 && tempIndex <= curChapterEnIndex)
		{
			newIndex = Mathf.Max(newIndex, tempIndex);

			isActive = true;
			
			SetName();
			SetIcon(instanceName);
		}
		else
		{
			gameObject.SetActive(false);
			isActive = false;
		}
	}
	
	public override void SetName()
	{
		if(nameLabel!=null)
		{
			IRow row = GameConfig_instance_name.instance.FindByKey("en", instanceName);
			nameLabel.text = row.Query<string>("cn");
		}
	}
	
	/// <summary>
	/// As with elite nodes, the callback aborts when the node or the main-line parent was hidden
	/// meanwhile. Setting isFinish at the end releases a waiting PlayEffectOnActive.
	/// </summary>
	public override void SetIcon (string instanceName)
	{
		string iconEnNewName = InstanceM.GetEnNameByEn( instanceName );

		string newIconPath = string.Format( "Textures/WorldMapIcon/MainPath/WMI_{0}", iconEnNewName );
		
		ResourceCtr.DownLoad( newIconPath, 
		                     (UnityEngine.Object ob) => 
		                     {
			if(!isActive||WorldMapControl.singleton==null||WorldMapControl.singleton.NodeMainLineParent == null||!WorldMapControl.singleton.NodeMainLineParent.activeInHierarchy)
				return;

			if(icon != null)
			{
				icon.mainTexture = ob as Texture;
				icon.MakePixelPerfect();
				icon.transform.localScale *= 1.4f;

				if(newActive)
				{
					newActive = false;
					gameObject.AddComponent<WorldMapItemActive>().FirstActive();
				}
				else
				{
					if(gameObject.GetComponent<WorldMapItemActive>()==null)
					{
						gameObject.SetActive(true);
					}
				}
				isFinish = true;
			}
		}, ResourceCtr.PRIORITY.HIGHT
		);
	}
	
	
	private IEnumerator Reduce()
	{
		while ( icon.transform.localScale.x > 0.9f * oScale.x )
		{
			yield return null;
			icon.transform.localScale -= oScale * 2 * Time.deltaTime;
		}
		icon.transform.localScale = oScale * 0.9f;
	}
	
	private IEnumerator Enlarge()
	{
		while ( icon.transform.localScale.x < oScale.x )
		{
			yield return null;
			icon.transform.localScale += oScale * 2 * Time.deltaTime;
		}	
		icon.transform.localScale = oScale;		
	}	
}

/// <summary>
/// The main-line map mirrors the hell map's paging and closing, without message hooks, the "Load"
/// child or effects.
/// </summary>
public class WorldMapMainLine : WorldMap
{
	public static int lastMainLinePage = 1;
	
	public override void InitOnAwake()
	{
	}
	
	public override void InitOnStart()
	{
		
	}
	
	public override void ClearOnDestroy()
	{
		
	}
	
	public override void OpenMap()
	{
		gameObject.SetActive(true);
		CurPage = lastMainLinePage;
		mapItemlist = gameObject.GetComponent<WorldMapList>();
		UpdatePage(lastMainLinePage);
	}
	
	public override void CloseMap()
	{
		if(mapItemlist == null)
		{
			mapItemlist = gameObject.GetComponent<WorldMapList>();
		}
		
		foreach(WorldMapItem item in mapItemlist.itemList)
		{
			item.gameObject.SetActive(false);
			item.isActive = false;
		}

		WorldMapControl.singleton.NodeHellParent.SetActive(false);
		WorldMapControl.singleton.NodeMainLineParent.SetActive(false);
		WorldMapControl.singleton.NodeMoorParent.SetActive(false);
		WorldMapControl.singleton.NodeActivityParent.SetActive(false);
	}
	
	protected override void UpdatePage(int page)
	{
		lastMainLinePage = page;
		
		base.UpdatePage(lastMainLinePage);
	}
}
