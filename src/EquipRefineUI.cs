/*
 * Drives the refine page. It builds five rows once, shows the equipment icon and quality frame,
 * and gives each row its state from the item's refine_level. Row i (0-based) stands for level i +
 * 1: levels up to refine_level are refined, the next one is refinable with a cost, and the rest
 * are locked. A trigger on blacksmith_degree, registered in Start on BlackSmithUI's equipment,
 * re-renders the rows and plays an effect while the page is active. OnDestroy removes the trigger.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;

public class EquipRefineUI : MonoBehaviour 
{
	/// <summary>
	/// Row count; UpdateEquip indexes items by level up to this bound.
	/// </summary>
	const int MAX_REFINE_NUM = 5;

	List<EquipRefineItem> items = new List<EquipRefineItem>();

	[HideInInspector]
	public string rid;

	public GameObject equipItem;
	public UIGrid grid;
	public GameObject itemPrefab;

	void Awake()
	{
		Scheduler.Call(() => { InitEquip(); });
	}

	void Start()
	{
		Scheduler.Call(() => 
		{ 
			SetEquip(BlackSmithUI.singleton.rid);

			// The key includes the instance ID so OnDestroy can remove exactly this trigger.
			BlackSmithUI.singleton.GetEquipProp().dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "blacksmith_degree",
			new string[] { "blacksmith_degree" }, new Task(delegate(object cmd, object[] para)
        	{ 
				// While hidden, changes are skipped; OnEnable refreshes the rows instead.
				if(gameObject.activeInHierarchy)
				{
					UpdateEquip();
					Coroutine.DispatchService(BlackSmithUI.singleton.EffEquip(equipItem), gameObject, null);
					BlackSmithUI.singleton.SetDegree(equipItem);
				}
			}));
		});
	}

	void OnEnable()
	{
		BlackSmithUI.singleton.buyBtn.SetActive(false);
		BlackSmithUI.singleton.tagSprite.SetActive(true);
		// 清除其他按钮
		BlackSmithUI.singleton.ClearButtons();
		BlackSmithUI.singleton.SetDegree(equipItem);
		UpdateEquip();
	}

	void OnDestroy()
	{
		Scheduler.Call(() => 
		{
			Property item = Rid.FindObjectByRid(rid);
			// If no item is found under rid, no trigger is removed.
			if (item == null) return;

			item.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "blacksmith_degree");
		});
	}

	// ninit
	void InitEquip()
	{
		for(int i=0; i<MAX_REFINE_NUM; i++)
		{
			GameObject g = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
			g.SetActive(true);

			EquipRefineItem item = g.AddComponent<EquipRefineItem>();
			items.Add(item);
		}
	}

	public void SetEquip(string rid)
	{
		this.rid = rid;
		
		var icon = U3DUtil.FindChildDeep(equipItem, "Icon").GetComponent<UITexture>();
		var qualitySprite = U3DUtil.FindChildDeep(equipItem, "Color").GetComponent<UISprite>();
		
		/// 装备图标
		ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(BlackSmithUI.singleton.GetEquipProp().GetClassID()), (UnityEngine.Object ob) =>
         {             
				// 替换icon
				if (icon == null) 
				{
					// Guards against the icon having been destroyed before the download callback
					// runs.
					return;
				}
				icon.mainTexture = ob as Texture;
		 });
		
		// Blue, gold, yellow and green select a frame sprite; any other color hides the frame.
		int color = BlackSmithUI.singleton.GetEquipProp().Query<int>("color");

		// 图标颜色
		switch (color)
		{
			case (int)EQUIP_COLOR.BLUE:
				qualitySprite.gameObject.SetActive(true);
				qualitySprite.spriteName = "图标（蓝）";
				break;
			case (int)EQUIP_COLOR.GOLD:
				qualitySprite.gameObject.SetActive(true);
				qualitySprite.spriteName = "图标（暗金）";
				break;
			case (int)EQUIP_COLOR.YELLOW:
				qualitySprite.gameObject.SetActive(true);
				qualitySprite.spriteName = "图标（黄）";
				break;
			case (int)EQUIP_COLOR.GREEN:
				qualitySprite.gameObject.SetActive(true);
				qualitySprite.spriteName = "图标（绿）";
				break;
			default:
				qualitySprite.gameObject.SetActive(false);
				break;
		}
		
		UpdateEquip();
	}

	// 不刷新名称和装备
	void UpdateEquip()
	{
		Property item = BlackSmithUI.singleton.GetEquipProp();
		if(item == null) return;

		// 之前 强化文本
		int currentRefineLevel = item.QueryAttrib("refine_level");
		// Example: refine_level 2 makes rows 0 and 1 refined (levels 1 and 2), row 2 refinable
		// with a cost (level 3), and rows 3 and 4 locked.
		for(int i=0; i<currentRefineLevel; i++)
		{
			EquipRefineItem refineItem = items[i];
			refineItem.SetData(rid, i + 1, true, false);
		}

		for(int i=currentRefineLevel; i<MAX_REFINE_NUM; i++)
		{
			EquipRefineItem refineItem = items[i];

			// 可以强化
			if(i == currentRefineLevel)
			{
				refineItem.SetData(rid, i + 1, false, true);
			}
			// 不能强化
			else
			{
				refineItem.SetData(rid, i + 1, false, false);
			}
		}

		BlackSmithUI.singleton.ShowInfo("equip");
	}
}
