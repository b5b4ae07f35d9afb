/*
 * Shows the arena battle record list with a return button, an empty info text and a live
 * fail-cooldown label. Each ShowRecordPanel call rebuilds the grid from ArenaM.GetRecord.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class ArenaRecordPanel : MonoBehaviour {
	public GameObject itemPrefab;
	public Texture returnBtn;
	
	public UIGrid grid;

	public UILabel remainTimes;
	public UILabel time;
	public UILabel cooldown;
	
	private List<GameObject> recordItems = new List<GameObject>();
	
	public void ShowRecordPanel() {
		ShowRecordBtns();
		InitRecord();
		ShowRecordInfo();
		time.text = string.Empty;
		remainTimes.text = string.Format(L.ArenaRecordPanel_1, ArenaM.GetRemainTimes());
	}
	
	void InitRecord() {
		ClearRecords();
		LPCValue v = ArenaM.GetRecord();
		// A null or non-array record value yields only placeholder rows.
		if (v != null && v.IsArray) {
			for (int i = 0; i < v.AsArray.Count; ++i) {
				GameObject gridItem = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
				gridItem.SetActive(true);
				recordItems.Add(gridItem);
				gridItem.GetComponent<ArenaRecordItem>().ShowRecord(v.AsArray[i]);
			}
		}
		// Pads the list with empty rows to at least four: 2 records give 2 filled rows plus 2
		// empty ones, while 6 records give 6 rows.
		while (recordItems.Count < 4) {
			GameObject gridItem = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
			recordItems.Add(gridItem);
			gridItem.SetActive(true);
			gridItem.GetComponent<ArenaRecordItem>().ShowRecord(null);
		}
		grid.Reposition();
	}
	void Update() {
		Scheduler.Call (delegate() {
			// 天梯挑战失败冷却倒计时文本
			int second = ArenaM.GetLadderFailTime() - Communicate.ServerTime;
			if (second > 0) {
				cooldown.text = string.Format(L.ArenaRecordPanel_2, (second / 3600).ToString("D2"), (second % 3600 / 60).ToString("D2"), (second % 60).ToString("D2"));
			} else {
				cooldown.text = string.Empty;
			}
		});
	}
	
	void ClearRecords() {
		foreach(GameObject o in recordItems) {
			// Immediate destruction keeps the old rows out of the following grid.Reposition call.
			DestroyImmediate(o);
		}
		recordItems.Clear();
	}
	
	void ShowRecordBtns() {
		Arena.singleton.infoPanel.ClearButton();
		Arena.singleton.infoPanel.AddButton(returnBtn, delegate(int index) {
			Operation.CmdLeaveArena.Go();
		});
	}
	
	void ShowRecordInfo() {
		Arena.singleton.infoPanel.UpdateText(string.Empty);		
	}
}
