/*
 * Drives a two-button menu: one button teleports the player out through an instance exit, and the
 * other leaves to a world map or instance panel chosen by where the player currently is. Awake
 * subscribes to status updates and to the task-instance move-finish event, wires both buttons and
 * draws once; OnDestroy removes both subscriptions. Redraw decides whether the teleport button
 * shows, fills its label from the INSTANCE_TELEPORT status and stores instanceKey, which
 * OnTeleport later reads. When a move finishes, PassClue and PassDemonClue wait briefly, then
 * either call OnWorld at once or show a completion dialog whose destruction calls OnWorld.
 */
using UnityEngine;
using System.Collections;
using Logic;
using static Logic.Operation;
using Logic.LPC;
using System;


public class DoorMenu : MonoBehaviour
{
	public CButton door, worldBig;
	public UILabel instanceName;
    /// <summary>
    /// Set only by Redraw, to the part before the first underscore of a matching config value; it
    /// is reset to empty only when a status mapping exists, and OnTeleport compares it against the
    /// weekend keys.
    /// </summary>
    string instanceKey;
    /// <summary>
    /// Shown by OnTeleport when a teleport starts, hidden again on every Redraw and two seconds
    /// after the teleport command is sent.
    /// </summary>
    public GameObject zheZhao;

	private void Awake()
	{
        // The subscriptions made in this delegate are the ones OnDestroy removes, so any new
        // subscription here needs a matching removal there.
        Scheduler.Call(new Scheduler.SafeCallFunc(delegate
		{

		StatusM.eventStatusUpdated += new StatusM.StatusUpdatedHook(HandleStatusMeventStatusUpdated);
		TaskInstanceUserMoveController.OnMoveFinishEvent += DoAbyssReturnEventHandler;
		door.ClickHandler += delegate(GameObject sender)
		{
			OnTeleport();
		};
		worldBig.ClickHandler += delegate(GameObject sender)
		{
			OnWorld();
		};
		
		Redraw();

        // The menu is hidden only after it has been wired and drawn, so its handlers stay attached
        // while it is inactive.
        if (NewBie.Step < 380)
        {
            gameObject.SetActive(false);
        }
        }));
	}

	/// <summary>
	/// Both coroutines start on every move finish; each decides for itself whether to act, from its
	/// own manager's flags and the shared TaskInstanceM.bonusOnFinish.
	/// </summary>
	void DoAbyssReturnEventHandler()
	{
		Coroutine.DispatchService(PassClue(), gameObject);
		Coroutine.DispatchService(PassDemonClue (), gameObject);
	}

	/// <summary>
	/// Waits until TaskInstanceMap reports it is initialised, then continues only when the model
	/// rno is 610006: it sets newbie state 430, plays a one-entry guide menu and starts PassClue
	/// once that menu stops playing.
	/// </summary>
	IEnumerator NewBie1710()
	{
		while (!TaskInstanceMap.bInit)
			yield return null;
		int rno = TaskInstanceMap.GetModelRno();
		if (rno != 610006)
			yield break;
		CmdNewbieChangeState.Go(430);
		NewbieStart_Menu start = gameObject.AddComponent<NewbieStart_Menu>();
		start.Play(new LPCValue[1]{NewbieStart_Menu.CreateMenu(string.Format(L.DoorMenu_1), "", 31004, L.DoorMenu_2)});
		while (start.IsPlaying)
			yield return null;
		Coroutine.DispatchService(PassClue(), gameObject);
	}

	/// <summary>
	/// Checks run in a fixed order: a pending task-instance bonus wins first, then firstPass, then
	/// a valid bonus mapping. If canReturn is false and there is no task-instance bonus, nothing
	/// happens at all.
	/// </summary>
	IEnumerator PassClue()
	{
		yield return new WaitForMSeconds(800f);
        if (!AbyssM.canReturn && TaskInstanceM.bonusOnFinish == null)
			yield break;
        if (TaskInstanceM.bonusOnFinish != null)
        {
            // With a dialog already open, leaving waits until that dialog is destroyed.
            if (MessageDialog.instance != null)
            {
                MessageDialog.instance.OnDestroyEvent = delegate
                {
                    OnWorld();
                };
            }
            else
            {
                OnWorld();
            }
            yield break;
        }
        if (!AbyssM.firstPass)
        {
            OnWorld();
            yield break;
        }
        if (AbyssM.bonusOnFinish == null || !AbyssM.bonusOnFinish.IsMapping)
        {
            OnWorld();
            yield break;
        }
		// If extra_info is missing or not a mapping, the coroutine ends without calling OnWorld.
		LPCValue info = AbyssM.bonusOnFinish.AsMapping["extra_info"];
		if (info != null && info.IsMapping && info.AsMapping != null)
		{
			int petID = info.AsMapping["pet"].AsInt;
			// With pet id 0 the message takes only the step name; any other id adds the colour
			// code from the pet's recruit type and the recruit name from its class id.
			if (petID == 0)
			{
				App.alart.Show(string.Format(L.DoorMenu_3, AbyssM.GetInstanceInfo(AbyssM.CurrStep).Query<string>("name")));
				// Polls each frame until a dialog instance exists, and only then hooks OnWorld to
				// its destruction.
				while (MessageDialog.instance == null)
				{
					yield return null;
				}
				MessageDialog.instance.OnDestroyEvent += OnWorld;
			}
			else
			{
				int color = PetRecruitM.GetPetRecruitType(petID);
				string colorCode = ColorLPC.GetNGUIColor(color);
				string petName = PetRecruitM.GetPetRecruitName(PetRecruitM.GetClassID(petID));
				App.alart.Show(string.Format(L.DoorMenu_4, AbyssM.GetInstanceInfo(AbyssM.CurrStep).Query<string>("name"), colorCode, petName));
				while (MessageDialog.instance == null)
				{
					yield return null;
				}
				MessageDialog.instance.OnDestroyEvent += OnWorld;
			}
			yield break;
		}
	}

	/// <summary>
	/// Follows the same order as PassClue for DemonCityM, naming the round by round_name; unlike
	/// PassClue, a non-zero pet id shows no dialog and OnWorld is not called.
	/// </summary>
	IEnumerator PassDemonClue()
	{
		yield return new WaitForMSeconds(800f);
		if (!DemonCityM.canReturn && TaskInstanceM.bonusOnFinish == null)
			yield break;

		if (TaskInstanceM.bonusOnFinish != null)
		{
			if (MessageDialog.instance != null)
			{
				MessageDialog.instance.OnDestroyEvent = delegate{OnWorld();};
			}
			else
			{
				OnWorld();
			}
			yield break;
		}
				
		if (!DemonCityM.firstPass)
		{
			OnWorld();
			yield break;
		}
		
		if (DemonCityM.bonusOnFinish == null || !DemonCityM.bonusOnFinish.IsMapping)
		{
			OnWorld();
			yield break;
		}

		LPCValue info = DemonCityM.bonusOnFinish.AsMapping["extra_info"];
		if (info != null && info.IsMapping && info.AsMapping != null)
		{
			int petID = info.AsMapping["pet"].AsInt;
			if (petID == 0)
			{
				App.alart.Show(string.Format(L.DoorMenu_8, DemonCityM.GetInstanceInfo(DemonCityM.CurrStep).Query<string>("round_name")));
				while (MessageDialog.instance == null)
				{
					yield return null;
				}
				MessageDialog.instance.OnDestroyEvent += OnWorld;
			}
			yield break;
		}
	}


	/// <summary>
	/// Both handlers sit on static events, so without removing them the events would keep calling
	/// into a destroyed menu.
	/// </summary>
	void OnDestroy()
	{
		StatusM.eventStatusUpdated -= HandleStatusMeventStatusUpdated;
		TaskInstanceUserMoveController.OnMoveFinishEvent -= DoAbyssReturnEventHandler;
	}
	
	/// <summary>
	/// Only status changes of the local user trigger a redraw; updates for any other Property are
	/// ignored.
	/// </summary>
	void HandleStatusMeventStatusUpdated (Property who)
	{
		if (who == ME.user)
		{
			Redraw();
		}
	}
	
	private void Redraw()
	{
        // && binds tighter than ||, so the door shows when the user has the INSTANCE_TELEPORT
        // status while in a city, or whenever the player is in an instance regardless of status.
        door.gameObject.SetActive(ME.user.status.CheckStatus("INSTANCE_TELEPORT") && RoomM.IsInCity ()  || InstanceM.IsInInstance ()); 

		
        zheZhao.SetActive(false);
        // activeInHierarchy also depends on the parents, so a door that is active itself but sits
        // under an inactive parent leaves the label unchanged.
        if (door.gameObject.activeInHierarchy)
        {
            if (InstanceM.IsInInstance())
            {
                instanceName.text = "[b6ff83]" + L.DoorMenu_5;
            }
            else
            {
                LPCValue mapData = StatusM.QueryCondition(ME.user, "INSTANCE_TELEPORT");
                if (null != mapData)
                {
                    string mapName = mapData.AsMapping["name"].AsString;
                    instanceKey = string.Empty;
                    string instanceTitle = string.Empty;
                    // Takes the first row whose instance equals the status map name. Example: a
                    // game_mode 5 row with instance_en "Weekendday2_a" gives the key
                    // "Weekendday2"; other modes take the worldmap value before its first
                    // underscore.
                    foreach (IRow row in GameConfig_rno2instance.instance.Values)
                    {
                        if (row.Query<string>("instance") == mapName)
                        {
                            if (row.Query<int>("game_mode") == 5)
                            {
                                // instanceKey is kept in a field because OnTeleport reads it to check the
                                // weekend-activity gate.
                                instanceKey = row.Query<string>("instance_en").Split('_')[0];
                            }
                            else
                            {
                                instanceKey = row.Query<string>("worldmap").Split('_')[0];
                            }
                            instanceTitle = row.Query<string>("title");
                            break;
                        }
                    }
                    // When no row matched, instanceKey stays empty and the label keeps its
                    // previous text.
                    if (instanceKey != string.Empty)
                    {

                        IRow rowData = GameConfig_instance_name.instance.FindByKey("en", instanceKey);
                        // The label shows the name found by the key on its first line and the row
                        // title on its second.
                        instanceName.text = "[b6ff83]" + rowData.Query<string>("cn") + "\n[d9d9d9]" + instanceTitle;
                    }
                }
                else
                {
                    instanceName.text = string.Empty;
                }
            }
        }
	}

	/// <summary>
	/// Chooses where the world button leads. Newbie steps 1710 and 1750 can block leaving a task
	/// instance or send the player back to the main city; otherwise both clue bonuses are cleared
	/// and the destination follows from the instance kind and the room's dbase keys.
	/// </summary>
	void OnWorld()
	{
		// At these steps, a task instance with AbyssM.MaxStep of 1 or less plays a guide menu
		// instead of leaving and records the blocked click.
		if (NewBie.Step == 1710 || NewBie.Step == 1750)
		{
			if (TaskInstanceM.IsInTaskInstance() && AbyssM.MaxStep <= 1)
			{
				NewbieStart_Menu start = gameObject.AddComponent<NewbieStart_Menu>();
	            start.Play(new LPCValue[1] { NewbieStart_Menu.CreateMenu(string.Format(L.DoorMenu_6, PlayerStyle.DescCN(ME.user.Query<int>("style")), "[e4751b]"), "", 31004, L.DoorMenu_7) });
				
				NewBie.RecordNewbieOp("ClickBigWorldMap", "被阻止从试炼里出来");
				return;
			}
		}
				
		NewBie.RecordNewbieOp("ClickBigWorldMap", "rno=" + AroundM.dbase.Query("current_room/rno", 0));
		// Same steps, but with MaxStep above 1 and outside the Pathing scene, the player goes back
		// to the main city and no panel opens.
		if (NewBie.Step == 1710 || NewBie.Step == 1750)
		{
			if (AbyssM.MaxStep > 1 && SceneM.currScene != "Pathing")
			{
				WorldMapControl.Back2MainCity ();
				return;
			}
		}

		// Cleared on every path past this point, so a later PassClue or PassDemonClue that passes
		// firstPass finds no bonus mapping and goes straight to OnWorld.
		AbyssM.bonusOnFinish = null;
		DemonCityM.bonusOnFinish = null;

		if (InstanceM.IsInInstance())
		{
			if (TaskInstanceM.IsInMoorInstance())
			{
               
				if (string.IsNullOrEmpty(WorldMapControl.lastInstance))
				{
					WorldMapControl.Show();
				}
				else {
					// Festival keys reopen their panel only while a festival end time is set and
					// the festival activity is running, else the world map shows; weekend keys
					// always reopen the weekend panel, and any other key opens the wilderness
					// panel with isSearchInstance set.
					if(WorldMapControl.lastInstance == "NationalDay" ||  WorldMapControl.lastInstance == "ChristmasDay" || WorldMapControl.lastInstance == "SpringFestival1" || WorldMapControl.lastInstance == "SpringFestival2" || WorldMapControl.lastInstance == "Anniversary1" || WorldMapControl.lastInstance == "Anniversary2")
					{
						if(ActivityM.festivalActivityEndTime == 0 || !InstanceM.isFestivalActivity()) {
							WorldMapControl.Show();
						}else {
							InstancePanel2.Show(WorldMapControl.lastInstance, InstanceM.InstanceType.FestivalActivity);
						}
					}
					else if(WorldMapControl.lastInstance == "Weekendday1" || WorldMapControl.lastInstance == "Weekendday2" || WorldMapControl.lastInstance == "Weekendday3" || WorldMapControl.lastInstance == "Weekendday4")
					{
					InstancePanel2.Show(WorldMapControl.lastInstance, InstanceM.InstanceType.WEEKEND);
					}
					else
					{
						WorldMapControl.isSearchInstance = true;
						InstancePanel2.Show(WorldMapControl.lastInstance, InstanceM.InstanceType.WILDERNESS);
					}
				}

			}
			else if (InstanceM.IsInEliteInstance() ) 
			{
				if (string.IsNullOrEmpty(WorldMapControl.lastInstance))
				{
					WorldMapControl.Show();
				}
				else {
					InstancePanel2.Show(WorldMapControl.lastInstance, InstanceM.InstanceType.Elite);
				}
			}
			else
			{
				WorldMapControl.Show();
			}
		}
		else if(TaskInstanceM.IsInTaskInstance())
		{
			TaskInstanceM.bonusOnFinish = null;

			// The room dbase string is parsed again for each test; the first key found among
			// abyss, devil, miracle or xuetong, and treasure picks the destination, and a room
			// with none of them opens nothing.
			int rno = AroundM.dbase.Query ("current_room/rno").AsInt;
			IRow row = RoomM.GetRoomInfo ( rno);
			if (row != null && LPCRestoreString.RestoreFromString (row.Query<string> ("dbase")).AsMapping.ContainsKey ("abyss")) {//试炼之塔

				// At newbie steps 420 and 430 the abyss panel stays closed.
				if(NewBie.Step != 420 && NewBie.Step != 430 )
				{
				WorldMapControl.isTaskInstance = true;
				AbyssAdventure.Show(AbyssM.CurrLayer);
				}

			} else if (row != null && LPCRestoreString.RestoreFromString (row.Query<string> ("dbase")).AsMapping.ContainsKey ("devil")) {
				//  魔界
				WorldMapControl.isTaskInstance = true;
				DemonCity.Show (DemonCityM.MaxLayer);
				ME.user.Delete ("devil");
			} else if (row != null && (LPCRestoreString.RestoreFromString (row.Query<string> ("dbase")).AsMapping.ContainsKey ("miracle") || LPCRestoreString.RestoreFromString (row.Query<string> ("dbase")).AsMapping.ContainsKey ("xuetong") )) {
				//  血统的试炼
				WorldMapControl.isTaskInstance = true;
				WorldMapControl.Show ();
			}  else if (row != null && LPCRestoreString.RestoreFromString (row.Query<string> ("dbase")).AsMapping.ContainsKey ("treasure")) {
                
				// The flag is deleted after use, so the next exit from a treasure room opens the
				// world map unless TaskM still reports a devil treasure.
				if( ME.user.Query("treasure_devil") is LPCValue ||  TaskM.IsDevilTreasure())//魔界寻宝(图层不通)
				{
                    ME.user.Delete("treasure_devil");
                    WorldMapControl.isTaskInstance = true;
					DemonCity.Show (DemonCityM.MaxLayer);
				}else
				{
					WorldMapControl.Show ();
				}

			}
		}
		else
		{
			WorldMapControl.Show ();
		}

		// Runs after navigation, storing the model rno in ME.dbase only while still in a task
		// instance.
		if(TaskInstanceM.IsInTaskInstance())
		{
			
			ME.dbase.Set("model_rno", TaskInstanceMap.GetModelRno ()) ;

		}
	}

	void OnTeleport()
	{
        // Only in the Pathing scene does a weekend instanceKey require
        // ActivitySceneM.weekendEnable; when it is off a message shows and no teleport starts.
        if (SceneM.currScene == "Pathing")
        {
            if (instanceKey == "Weekendday1" || instanceKey == "Weekendday2" || instanceKey == "Weekendday3" || instanceKey == "Weekendday4")
            {
                if (!ActivitySceneM.weekendEnable)
                {
                    MessageM.ShowMessage(L.WorldActivityItem_1);
                    return;
                }
            }
        }
        zheZhao.SetActive(true);
		NewBie.RecordNewbieOp("ClickDoor", "rno=" + AroundM.dbase.Query("current_room/rno", 0));
        Coroutine.DispatchService(_Teleport(), gameObject);
	}
    IEnumerator _Teleport()
    {
        // Without a player model that has a parent, the command is sent at once with no fade, and
        // zheZhao stays shown until the next Redraw.
        if (CharModel.FindModel(ME.GetRid()) == null || CharModel.FindModel(ME.GetRid()).transform == null || CharModel.FindModel(ME.GetRid()).transform.parent == null)
        {
            CmdInstanceTeleport.Go();
            yield break;
        }
        float alpha = 1.0f;
        GameObject ob = CharModel.FindModel(ME.GetRid()).transform.parent.gameObject;
        // Alpha drops by 0.8 per second, so the fade from 1 to 0 takes about 1.25 seconds, roughly
        // 75 frames at 60 fps; it stops early if the model's parent is destroyed.
        while (alpha > 0.0f && ob != null)
        {
            alpha -= 0.8f * Time.deltaTime;
            CombatUtil.SetFighterAlpha(ob, alpha);
            yield return null;
        }
        ME.SetModelPos(-1, Vector3.zero, Vector3.zero);
        CmdInstanceTeleport.Go();
        yield return new WaitForMSeconds(2000f);
        if (zheZhao != null)
        {
            zheZhao.SetActive(false);
        }
    }
}
