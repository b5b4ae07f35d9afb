/*
 * Builds and runs the daily task screen: a grid of task entries, a row of activity milestones, and
 * a shared info panel with return, reward and go-to buttons. Awake creates the panel, background
 * and title and subscribes to the user's daily_task and daily_activity fields; Start fills the
 * grid and the activity slots. SetTaskSelected and SetActivitySelected each clear the other's
 * highlight and update the panel text and reward button. rewardType decides whether the reward
 * button fetches a task or an activity bonus. The static GoToTarget sends a task id to the screen,
 * arena or instance where that task can be done.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Logic;
using Logic.LPC;

public class DailyTaskUI : MonoBehaviour {
	/// <summary>
	/// Set in Awake; the static navigation helpers use it to close or destroy this screen.
	/// </summary>
	public static DailyTaskUI singleton;
	public ScrollInfoPanel infoPanel;
	public CommonTitle dailyTaskTitle;
	public Texture titleTex;
	public Texture returnTex;
	public Texture rewardTex;
	public Texture goToTargetIcon;
	public UILabel typeName;
	public UILabel typeComplete;
	/// <summary>
	/// Reward button returned by AddButton, kept so the hint effect can be attached to and detached
	/// from it.
	/// </summary>
	private GameObject rewardBtn;
	public GameObject taskItemOb;
	public UIGrid grid;
	public UIScrollBar scrollBar;
	public List<DailyTaskDetailItem> activityList;
	private List<DailyTaskGroupItem> taskList = new List<DailyTaskGroupItem>();
	/// <summary>
	/// Ids of the highlighted task and activity, 0 meaning none; OnRewardClick sends whichever one
	/// rewardType points to.
	/// </summary>
	public int selectedTask;
	public int selectedActivity;
	public int rewardType;  //0：无 1：任务 2：活跃度

	private void Awake() {
		Scheduler.Call(delegate() {
			singleton = this;

			//InfoPanel
			GameObject infoPanelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			GameObject infoPanelOb = GameObjectLoader.InstantiateLayer(infoPanelPrefab, transform.FindChild("Panel"));
			infoPanel = infoPanelOb.GetComponent<ScrollInfoPanel>();

			GameObject backGround = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
			GameObjectLoader.InstantiateLayer(backGround, transform.FindChild("Panel"));
			//Btn return
			infoPanel.AddButton(returnTex, new ScrollInfoPanel.ButtonClickCallBack( delegate(int index) {
				FullScreenUICtr.Close();
			}));

			//Reward Btn
			rewardBtn = infoPanel.AddButton(rewardTex, new ScrollInfoPanel.ButtonClickCallBack(OnRewardClick));

			//Goto Target Btn
			infoPanel.AddButton(goToTargetIcon, new ScrollInfoPanel.ButtonClickCallBack( delegate(int index) {
				GoToTarget(selectedTask);
			}));


			//Title
			GameObject title = (GameObject)ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Title");
			GameObject titleOb = GameObjectLoader.InstantiateLayer(title, transform.FindChild("Panel"));
			dailyTaskTitle = titleOb.GetComponent<CommonTitle>();
			dailyTaskTitle.icon.mainTexture = titleTex;
			dailyTaskTitle.title.text = L.DailyTaskUI_1;
			dailyTaskTitle.clue.text = L.DailyTaskUI_2;

			// Keyed by the instance ID that OnDestroy removes; any change to either field
			// refreshes activity states and task visibility.
			ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "daily_task", "daily_activity" }, new Task(delegate(object para, object[] list) {
				UpdateActivity(null, null);
				UpdateTask(null, null);
			}));
		});
	}

	void OnDestroy() {
		Scheduler.Call(delegate() {
			if (ME.isInGame) {
				ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
			}
		});
	}

	// Use this for initialization
	void Start() {
		Scheduler.Call(delegate() {
			// InitTask builds the task grid and selects its first visible entry before
			// InitActivity fills the activity slots.
			InitTask();
			InitActivity();
		});
	}


	private void InitActivity() {
		List<IRow> list = DailyTaskM.GetAllActivity();
		for (int i = 0; i < activityList.Count; i++) {
			DailyTaskDetailItem item = activityList[i];
			// Slots beyond the available activities get null data.
			if (i < list.Count) {
				item.SetData(list[i]);
			}
			else {
				item.SetData(null);
			}
		}
		UpdateActivity(null, null);
		if (rewardType == 0) {
			activityList[0].SetSelected(true);
		}
	}

	private void UpdateActivity(object para, object[] list){
		foreach (DailyTaskDetailItem item in activityList) {
			// Stops at the first slot with id 0, treating it and every later slot as unused.
			if (item.id == 0) {
				break;
			}
			// Fetched milestones are marked completed without the hint effect, while reached but
			// unfetched ones get the scaled hint effect.
			if (DailyTaskM.IsActivityBonusFetched(item.id)) {
				EffectHintTool.Get(item.gameObject).DetachEffect();
				item.SetCompleted(true);
			}

			if (DailyTaskM.IsActivityEnough(item.id) && !DailyTaskM.IsActivityBonusFetched(item.id)) {
				EffectHintTool.Get(item.gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", item.gameObject.transform, new Vector3(0.5f, 0.5f, 0.5f));
			}
		}
		typeName.text = L.DAILY_TASK_ACTIVITY + DailyTaskM.GetDailyActivity();

		// In activity reward mode with an activity selected, the selection moves to the first
		// milestone still claimable; if none is left, the previous one is reselected at slot
		// selectedActivity - 1, which treats activity ids as slot positions counted from 1.
		if (rewardType == 2 && selectedActivity != 0) {
			bool foundClaimable = false;
			foreach (DailyTaskDetailItem item in activityList) {
				if (item.id != 0 && DailyTaskM.IsActivityEnough(item.id) && !DailyTaskM.IsActivityBonusFetched(item.id)) {
					item.SetSelected(true);
					foundClaimable = true;
					break;
				}
			}

			if (!foundClaimable) {
				activityList[selectedActivity - 1].SetSelected(true);
			}
		}
	}

	public void SetActivitySelected(int id) {
		selectedActivity = id;
		CheckActivityRewardBtn(id);

		List<string> description = new List<string>();
		// Reward text comes from the CALC_DAILY_TASK_ACTIVITY formula, given the id, the level and
		// the reached and fetched flags.
		int level = ME.user.Query<int>("level");
		bool completed = DailyTaskM.IsActivityEnough(id);
		bool fetched = DailyTaskM.IsActivityBonusFetched(id);
		string reward = ScriptM.Formula<string>("CALC_DAILY_TASK_ACTIVITY", new object[] { id, level, completed, fetched });
		description.Add(reward);
		infoPanel.UpdateText(description);

		//clear task group select
		foreach (DailyTaskGroupItem item in taskList) {
			if (item.taskID == selectedTask) {
				item.selectedOb.SetActive(false);
			}
		}

		// The go-to button is hidden while an activity is shown; ControlGoToBtn shows it again for
		// a task.
		if (infoPanel.isExsitButton(2)) {
			infoPanel.ShowButton(2, false);
		}
	}

	public void CheckActivityRewardBtn(int activityId) {
		// Reward is enabled, with the hint effect, only when the milestone is reached and its
		// bonus is not yet fetched.
		if (DailyTaskM.IsActivityEnough(activityId) && !DailyTaskM.IsActivityBonusFetched(activityId)) {
			infoPanel.EnableButton(1, true, false);
			EffectHintTool.Get(rewardBtn).AttachEffect("EffectPrefabs/ef_ui_008_1", rewardBtn.transform, new Vector3(-162.5f, 49.5f, 0)); 
		}
		else {
			infoPanel.EnableButton(1, false, false);
			EffectHintTool.Get(rewardBtn).DetachEffect();
		}
	}

	private void InitTask() {
		int finishCount = 0;
		// Completed tasks are listed first.
		List<IRow> list = sortTask(DailyTaskM.GetAllDailyTask());
		bool selected = false;
		int activeCount = 0;
		foreach (IRow row in list) {
			GameObject newItem = GameObjectLoader.InstantiateLayer(taskItemOb, grid.transform);
			// An item is made for every task, but only tasks that are active, shown and not yet
			// fetched are visible; activeCount also counts fetched ones, and the first visible
			// task is selected.
			bool isActive = DailyTaskM.IsTaskActive(row.Query<int>("id"));
			bool isShow = DailyTaskM.CheckTaskShow(row.Query<int>("id"));
			if (isActive && isShow) {
				activeCount++;
			}
			bool isFetched = DailyTaskM.IsTaskBonusFetched(row.Query<int>("id"));
			newItem.SetActive(isActive && isShow && !isFetched);
			DailyTaskGroupItem item = newItem.GetComponent<DailyTaskGroupItem>();
			item.SetData(row);
			if (item.complete) {
				finishCount++;
			}
			taskList.Add(item);
			if (!selected && isActive && isShow && !isFetched) {
				item.SetSelected(true);
				selected = true;
			}
		}
		grid.Reposition();
		// Title shows finished tasks against active shown tasks, for example 3 of 8.
		dailyTaskTitle.title.text = string.Format(L.DailyTaskUI_3, finishCount, activeCount);
	}

	private List<IRow> sortTask(List<IRow> raws) {
		List<IRow> newList = new List<IRow>();
		List<IRow> fetchList = new List<IRow>();
		List<IRow> otherList = new List<IRow>();
		// A stable split: completed tasks keep their relative order ahead of the rest.
		foreach (IRow row in raws) {
			if (DailyTaskM.IsTaskCompleted(row.Query<int>("id"))) {
				fetchList.Add(row);
			}
			else {
				otherList.Add(row);
			}
		}
		newList.AddRange(fetchList);
		newList.AddRange(otherList);
		return newList;
	}

	private void UpdateTask(object para, object[] list) {
		foreach (DailyTaskGroupItem item in taskList) {
			bool isActive = DailyTaskM.IsTaskActive(item.taskID);
			bool isShow = DailyTaskM.CheckTaskShow(item.taskID);
			bool isFetched = DailyTaskM.IsTaskBonusFetched(item.taskID);
			// Fetched tasks are always hidden; the others are visible only when active and shown.
			if (isFetched) {
				item.gameObject.SetActive(false);
			} else {
				item.gameObject.SetActive(isActive && isShow);
			}
			item.SetComplete();
		}
		grid.Reposition();

		// In task reward mode with a task selected, the selection moves to that task if it is
		// still visible, else to the next visible one after it in list order, then to the first
		// visible task anywhere, and last to the first activity slot when no task is visible.
		if (rewardType == 1 && selectedTask != 0) {
			bool foundSelected = false;
			bool clickElementSucceed = false;
			foreach(DailyTaskGroupItem item in taskList) {
				if(!foundSelected && item.taskID == selectedTask) {
					foundSelected = true;
				}
				if(foundSelected && item.gameObject.activeInHierarchy) {
					item.SetSelected(true);
					clickElementSucceed = true;
					break;
				}
			}
			if (!clickElementSucceed) {
				foreach(DailyTaskGroupItem item in taskList) {
					if(item.gameObject.activeInHierarchy) {
						item.SetSelected(true);
						clickElementSucceed = true;
						break;
					}
				}
			}
			if (!clickElementSucceed) {
				activityList[0].SetSelected(true);
			}	
		}
	}

	public void SetTaskSelected(int taskID) {
		selectedTask = taskID;
		CheckTaskRewardBtn(taskID);
		ShowTaskInfo(taskID);
		//Clear activity select
		foreach (DailyTaskDetailItem item in activityList) {
			if (item.id == selectedActivity) {
				item.selectedOb.SetActive(false);
			}
		}
	}

	public void CheckTaskRewardBtn(int taskId) {
		// Id 0 means no task, so the reward button is disabled and its effect removed.
		if (taskId == 0) {
			infoPanel.EnableButton(1, false, false);
			EffectHintTool.Get(rewardBtn).DetachEffect();
			return;
		}
		if (DailyTaskM.IsTaskCompleted(taskId) && !DailyTaskM.IsTaskBonusFetched(taskId)) {
			infoPanel.EnableButton(1, true, false);
			EffectHintTool.Get(rewardBtn).AttachEffect("EffectPrefabs/ef_ui_008_1", rewardBtn.transform, new Vector3(-162.5f, 49.5f, 0));
		}
		else {
			infoPanel.EnableButton(1, false, false);
			EffectHintTool.Get(rewardBtn).DetachEffect();
		}
	}

	private void ShowTaskInfo(int taskID) {
		if (taskID==0) {
			ControlGoToBtn();
			infoPanel.UpdateText(new List<string>());
			return;
		}
		IRow row = DailyTaskM.GetTaskByID(taskID);
		List<string> description = new List<string>();
		int complete = DailyTaskM.GetTaskCompletedNum(taskID);
		int request = row.Query<int>("request");
		// The task's desc is a format string filled with the completed and requested counts, for
		// example 2 and 5.
		description.Add(string.Format(row.Query<string>("desc"), complete, request));
		bool isCompleted = DailyTaskM.IsTaskCompleted(taskID);
		bool isFetched = DailyTaskM.IsTaskBonusFetched(taskID);
		description.Add(ScriptM.Formula<string>("CALC_DAILY_TASK_BONUS",  new object[] {
			taskID, Logic.ME.user.Query<int>("level"), isCompleted, isFetched }));
		description.Add(row.Query<string>("item_desc"));
		ControlGoToBtn();
		infoPanel.UpdateText(description);
		if(scrollBar.scrollValue == 1) {scrollBar.onChange(scrollBar);}
	}

	private void ControlGoToBtn() {
		bool isActvie = true;
		// Task 21 also requires the friend menu entry to be active.
		if (21 == selectedTask) {
			isActvie = MainMenu.CheckActive("friend");
		}
		// The go-to button is enabled only for a selected task that is not yet completed.
		if (infoPanel.isExsitButton(2)) {
			infoPanel.ShowButton(2, true);
			infoPanel.EnableButton(2, selectedTask > 0 && !DailyTaskM.IsTaskCompleted(selectedTask) && isActvie, false);
		}
	}

	public static void GoToTarget(int taskId) {
		// Nothing happens for no task or for a task already completed.
		if (taskId == 0 || DailyTaskM.IsTaskCompleted(taskId)) return;
		// Tasks 16 to 19 start the arena, 23 and 25 enter the miracle instance, 24 and 26 the
		// lineage instance; every other task opens a prefab named in DailyTaskM.TaskNames, with a
		// fixed path for task 3 and the group screen for tasks 20 and 27 when their conditions
		// fail.
		if (taskId >= 16 && taskId <= 19) {
			OpenAernaUI(taskId);
		}
		else if (taskId == 23 || taskId == 25) {
			OpenTaskInstance(true);
		}
		else if (taskId == 24 || taskId == 26) {
			OpenTaskInstance(false);
		}
		else {
			if (!DailyTaskM.TaskNames.ContainsKey(taskId)) {
				return;
			}
			string path = String.Format("prefabs/{0}", DailyTaskM.TaskNames[taskId]);
			if (taskId == 3) path = "prefabs/Evocation/EvocationUI";
			if (taskId == 20 && !GroupM.IsInGroup()) path = String.Format("prefabs/{0}", "Group/Group");

			if (taskId == 27 && !(GroupM.IsInGroup() && HumanInvade.isInTime)) path = String.Format("prefabs/{0}", "Group/Group");

			if (taskId == 34) ActivityUI.quickSelectMenu = "GemReward"; // 去逛1次商城

			// In the open callback, Destroy on singleton removes the DailyTaskUI component, not
			// its GameObject, before the target prefab is instantiated under the full-screen hard
			// point; OpenTaskUI then does the setup for that task.
			FullScreenUICtr.Open(path, delegate(GameObject prefab) {
				GameObject FullScreenHardPointOb = FullScreenHardPoint.instance.gameObject;
				if (null != singleton) {
					Destroy(singleton);
				}
				GameObject ob = GameObjectLoader.InstantiateLayer(prefab, FullScreenHardPointOb.transform);
				OpenTaskUI(taskId, path, ob);
			});
		}
	}

	//FastEnter gotoTask UI
	private static void OpenTaskUI(int taskId, string path, GameObject ob) {
		WorldMapControl worldMapControl = WorldMapControl.singleton;
		// Instance shortcuts apply only while a world map exists: tasks 4 and 5 enter the
		// Indemnity colony type, 29 to 31 the Arpg type, 12 the chapter of the user's mainline_cp,
		// and 6 the TalentTree wilderness.
		if (worldMapControl != null) {
			//Open Task Instance		
			if (taskId == 4 || taskId == 5) {
				worldMapControl.FastEnter((int)ColonyM.ColonyTypes.Indemnity);
			}
			else if (taskId == 29 || taskId == 30 || taskId == 31) {
				worldMapControl.FastEnter((int)ColonyM.ColonyTypes.Arpg);
			}
			else if (taskId == 12) {
				LPCValue mainlineCp = Logic.ME.user.Query("mainline_cp");
				if (mainlineCp != null) {
					string CPS = InstanceM.GetChapterByInstanceName(mainlineCp.AsString);
					WorldMapControl.lastInstance = CPS;
					worldMapControl.enterMapName = CPS; //show details detail panel
					InstancePanel2.Show(CPS, InstanceM.InstanceType.NORMAL);
				}
			}
			else if (taskId == 6) {//Open Wilderness Instance
				WorldMapControl.lastInstance = "TalentTree";
				worldMapControl.enterMapName = "TalentTree"; //show details detail panel
				InstancePanel2.Show("TalentTree", InstanceM.InstanceType.WILDERNESS);
			}
		}

		// Tasks 11 and 13 show the player selector and record the opened panel and its path in
		// FunctionSelect.
		if (taskId == 11 || taskId == 13) {
			if (ob != null && null != PlayerSelector.singleton) {
				PlayerSelector.singleton.Show();
				FunctionSelect.CurrPanel = ob;
				FunctionSelect.selectedPath = path;
			}
		}
	}

	private static void OpenAernaUI(int taskId) {
		// Arena page index: 1 for tasks 16 and 17, 2 for 18, and 0 for 19.
		if (taskId == 16 || taskId == 17) {
			Arena.selectedIndex = 1; //show scene back page index
		}
		else if (taskId == 18) {
			Arena.selectedIndex = 2;
		}
		else {
			Arena.selectedIndex = 0;
		}

		Operation.CmdStartArena.Go();
		if (singleton != null) {
			Destroy(singleton.gameObject);
		}
	}

	private static void OpenTaskInstance(bool isMirce) {
		// Room number defaults to 0 when current_room/rno is absent.
		int room_no = AroundM.dbase.Query("current_room/rno", 0);
		IRow room_info = RoomM.GetRoomInfo(room_no);
		if (isMirce) {
			// Already inside a task instance, this screen is closed first; if the current room's
			// dbase already has a miracle key, a message is shown and no re-entry happens.
			if (SceneM.CurrScene == "TaskInstance") {
				if (null != singleton) {
					singleton.gameObject.SetActive(false);
					Destroy(singleton.gameObject);
				}
				if (null != room_info && LPCRestoreString.RestoreFromString(room_info.Query<string>("dbase")).AsMapping.ContainsKey("miracle")) {
					MessageM.ShowMessage(L.DailyTaskUI_8);
					return;
				}
			}
			WorldMapControl.LeaveThenEnter(delegate {
				Operation.CmdEnterTaskInstance.Go("miracle", 0);
			});
		}
		else {
			if (SceneM.CurrScene == "TaskInstance") {
				if (null != singleton) {
					singleton.gameObject.SetActive(false);
					Destroy(singleton.gameObject);
				}
				// Same check for the lineage instance, keyed on xuetong.
				if (null != room_info && LPCRestoreString.RestoreFromString(room_info.Query<string>("dbase")).AsMapping.ContainsKey("xuetong")) {
					MessageM.ShowMessage(L.DailyTaskUI_9);
					return;
				}
			}
			// Leaves the current map, then sends the enter command from the callback.
			WorldMapControl.LeaveThenEnter(delegate {
				Operation.CmdEnterTaskInstance.Go("lineage", 0);
			});
			if (null != singleton) {
				Destroy(singleton);
			}
		}
		if (null != singleton) {
			Destroy(singleton.gameObject);
		}
	}

	private void OnRewardClick(int index) {
		// rewardType 1 fetches the selected task's bonus and 2 the selected activity's; 0 sends
		// nothing.
		if (rewardType == 1) {
			Operation.CmdFetchDailyTaskBonus.Go("task", selectedTask);
		}
		else if (rewardType == 2) {
			Operation.CmdFetchDailyTaskBonus.Go("activity", selectedActivity);
		}
	}
}
