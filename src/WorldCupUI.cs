/*
 * Drives the world cup activity screen. Awake, deferred through Scheduler.Call, builds the info
 * panel and background, sets up its buttons, requests world cup info and fills the reward grid. A
 * hook on MSG_WORLD_CUP_BONUS_INFO rebuilds the buttons and grid when bonus data arrives, and
 * OnDestroy removes it with the same instance-ID key. Update refreshes both titles every frame
 * from WorldCupM.endTime and the server time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic.LPC;
using Logic;

public class WorldCupUI : MonoBehaviour
{
	public UILabel title1;
	public UILabel title2;
	public GameObject joinBtn;
	public Texture returnBtn;
	public Texture jigsawBtn;
	public Texture rewardBtn;
	public UIGrid grid;
	public GameObject itemPrefab;
	ScrollInfoPanel infoPanel = null;
	public List<ActivityItem> items = new List<ActivityItem>();
	public static WorldCupUI singleton;
	ActivityItem selectedItem = null;
	
	void Awake()
	{
		singleton = this;
		Scheduler.Call(delegate()
		{
			var panelOb = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			var ob = GameObjectLoader.InstantiateLayer(panelOb, transform.FindChild("Panel"));
			infoPanel = ob.GetComponent<ScrollInfoPanel>();
			
			var bgPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
			var bgOb = GameObjectLoader.InstantiateLayer(bgPrefab, transform.FindChild("Panel"));

			infoPanel.ClearButton();
			infoPanel.AddButton(returnBtn, OnReturnClick);
			infoPanel.AddButton(jigsawBtn, delegate(int index)
			{
				JigsawActivityDialog.Show(JigsawActivityType.WorldCup);
			});
			// The reward button is added only while a reward can be taken; GetButton(2) is then
			// activated and given a highlight effect.
			if(WorldCupM.CanGetReward())
			{
				infoPanel.AddButton(rewardBtn, delegate(int index)
				{
					Operation.CmdGetWorldCupBonus.Go();
				});
				
				infoPanel.GetButton(2).SetActive(true);
				EffectHintTool.Get(infoPanel.GetButton(2)).AttachEffect("EffectPrefabs/ef_ui_008_1", infoPanel.GetButton(2).transform, new Vector3(-162.5f, 49.5f));
			}

			Operation.CmdGetWorldCupInfo.Go();

			// Joining is wired only before endTime; after that the button is grayed and gets no
			// click handler.
			if (WorldCupM.endTime > Communicate.ServerTime)
			{
				joinBtn.GetComponent<CButton>().ClickHandler += OnJoinClick;
			}
			else 
			{
				GrayCtr.StartGray(joinBtn);
			}

			InitReward();

            U3DUtil.FindChildDeep(gameObject, "TopLeft/Label").GetComponent<UILabel>().text = L.WorldCup_13;
            U3DUtil.FindChildDeep(gameObject, "TopRight/Button/Label").GetComponent<UILabel>().text = L.WorldCup_14;
			
			// Keyed by this object's instance ID, which OnDestroy must pass to remove the same
			// hook.
			MsgM.RegisterDoneHook("MSG_WORLD_CUP_BONUS_INFO", gameObject.GetInstanceID().ToString(), delegate(string cmd, Logic.LPC.LPCValue para) 
	{
				infoPanel.ClearButton();
				infoPanel.AddButton(returnBtn, OnReturnClick);
				infoPanel.AddButton(jigsawBtn, delegate(int index)
				                    {
					JigsawActivityDialog.Show(JigsawActivityType.WorldCup);
				});
				if(WorldCupM.CanGetReward())
				{
					infoPanel.AddButton(rewardBtn, delegate(int index)
					                    {
						Operation.CmdGetWorldCupBonus.Go();
					});
					
					infoPanel.GetButton(2).SetActive(true);
					EffectHintTool.Get(infoPanel.GetButton(2)).AttachEffect("EffectPrefabs/ef_ui_008_1", infoPanel.GetButton(2).transform, new Vector3(-162.5f, 49.5f));
				}
				
				InitReward();
			});
		});
	}
	
	void Update()
	{
		ShowTitle();
	}
	
	void OnDestroy()
	{
		MsgM.RemoveDoneHook("MSG_WORLD_CUP_BONUS_INFO", gameObject.GetInstanceID().ToString());
	}
	
	public static void Show()
	{
		WorldMapControl.Hide();
		ResourceCtr.DownLoad("prefabs/WorldCup/ui_WorldCupUI", FullScreenHardPoint.instance.gameObject, ResourceCtr.PRIORITY.HIGHT);
	}
	
	void ShowTitle()
	{
		// After endTime, title2 counts down to endTime plus 3*24*3600. It shows days and hours
		// while a day or more remains, hours and minutes at two or more hours, then minutes alone
		// while above five. With 1h30m left, only the 30 minutes field is shown. Below that it
		// shows a fixed text until WorldCupM.IsClose(), then nothing.
		if(WorldCupM.endTime < Communicate.ServerTime)
		{
			title1.text = "[ffc75a]" + L.WorldCup_9;
			TimeSpan gap = GameUtil.GetTimeSpan(WorldCupM.endTime + 3 * 24 * 3600);
			if(gap.Days > 0)
			{
                title2.text = "[df624d]" + string.Format(L.WorldCup_10, gap.Days, gap.Hours);
			}
			else if(gap.Hours > 1)
			{
                title2.text = "[df624d]" + string.Format(L.WorldCup_11, gap.Hours, gap.Minutes);
			}
			else if(gap.Minutes > 5)
			{
                title2.text = "[df624d]" + string.Format(L.WorldCup_12, gap.Minutes);
			}
			else if (!WorldCupM.IsClose())
			{
                title2.text = "[df624d]" + L.WorldCup_15;
			}
			else 
			{
				title2.text = string.Empty;
			}
		}
		else
		{
            // Before endTime, the second line tells whether a reward can be taken.
            title1.text = "[ffc75a]" + L.WorldCup_7;
			if(WorldCupM.CanGetReward())
			{
                title2.text = "[df624d]" + L.WorldCup_5;
			}
			else
			{
                title2.text = "[df624d]" + L.WorldCup_8;
			}
		}
	}
	
	void OnReturnClick(int index)
	{
		WorldMapControl.Show();
		Destroy(gameObject);
	}
	
	void OnJoinClick(GameObject ob)
	{
		WorldCupFightUI.Show();
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Deactivates earlier items and destroys their ActivityItem components. When a reward can be
	/// taken, it adds two items with the money and chip amounts from bonus_info. Otherwise it adds
	/// four info items from the CALC_WORLD_CUP_INFO formula with arguments 1 to 4. The first new
	/// item is selected so the panel shows its text.
	/// </summary>
	void InitReward()
	{
		foreach(var item in items)
		{
			if(item != null)
			{
				item.gameObject.SetActive(false);
				DestroyObject(item);
			}
		}
		if(WorldCupM.CanGetReward())
		{
			var item = new string[2]{"money", "dark_chip"};
			var desc = new string[2]{string.Format(L.WorldCup_2, WorldCupM.worldCupBounsData.AsMapping["bonus_info"].AsMapping["money"].AsString),
				string.Format(L.WorldCup_3, WorldCupM.worldCupBounsData.AsMapping["bonus_info"].AsMapping["world_cup_chip"].AsString)};

			for(int i = 0; i < 2; i++)
			{
				var data = LPCValueFactory.CreateMapping();
				data.AsMapping.Add("icon", LPCValueFactory.Create(item[i]));
				data.AsMapping.Add("desc", LPCValueFactory.Create(desc[i]));
				GameObject ob = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
				ob.SetActive(true);
				ActivityItem comp = ob.GetComponent<ActivityItem>();
				comp.SetItem(data);
				comp.itemSelected += ItemSelected;
				items.Add(comp);
				if(i == 0)
				{
					// IndexOf(comp) finds the item just added, so this selects comp itself.
					ItemSelected(items[items.IndexOf(comp)]);
				}

				EffectHintTool.Get(items[items.IndexOf(comp)].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", ob.transform, new Vector3(0.5f, 0.5f, 0.5f));
			}
		}
		else 
		{
			for(int i = 0; i <= 3; i++)
			{
				LPCValue data = ScriptM.Formula<LPCValue>("CALC_WORLD_CUP_INFO", i + 1);
				if(i == 0)
				{
					// The first info text gets the hours of count_time and stop_bet_time as its
					// two format arguments.
					string desc = string.Format(data.AsMapping["desc"].AsString, 
							WorldCupM.count_time.ToString("HH"), WorldCupM.stop_bet_time.ToString("HH"));
					data.AsMapping["desc"] = LPCValueFactory.Create(desc);
				}
				GameObject ob = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
				ob.SetActive(true);
				ActivityItem comp = ob.GetComponent<ActivityItem>();
				comp.SetItem(data);
				comp.itemSelected += ItemSelected;
				items.Add(comp);
				if(i == 0)
				{
					ItemSelected(items[items.Count - 1]);
				}
			}
		}
		grid.Reposition();
	}
	
	/// <summary>
	/// Keeps one item selected at a time and shows its desc field in the info panel; null clears
	/// the panel text.
	/// </summary>
	void ItemSelected(ActivityItem item)
	{
		if(selectedItem != null)
		{
			selectedItem.SetSelected(false);
		}
		selectedItem = item;
		if(item != null)
		{
			selectedItem.SetSelected(true);
			infoPanel.UpdateText(item.data.AsMapping["desc"].AsString);
		}
		else 
		{
			infoPanel.UpdateText(string.Empty);
		}
	}
}
