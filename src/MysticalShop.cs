/*
 * Drives a paged shop screen with five views: attribute list, special items, sell-back items, VIP
 * items and activity items. All five are drawn into one pool of pageSize slot objects built in
 * Awake. Awake loads the panels, wires the tab buttons, and registers server message hooks and
 * user field triggers under this object's instance ID; OnDestroy removes them by the same key.
 * Each Show method sets shopType, empties the slots, works out maxPage and fills the slots for
 * curPage. The page arrows and the hooks read shopType to redraw whichever view is current.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;
using UnityEngine;

public class MysticalShop : MonoBehaviour
{
	public int imageID = -1;
	public ScrollInfoPanel infoPanel = null;
	public CButton itemBtn = null;
	public CButton propBtn = null;
	public CButton backBtn = null;
	public CButton vipBtn = null;
	public CButton activityBtn = null;
	public UIGrid grid = null;
	public UITexture image = null;
	public GameObject shopItem = null;
	/// <summary>
	/// Static, so the highlighted tab overlay is shared by all instances; SetSelectedOb hides it
	/// before showing the next one.
	/// </summary>
	private static GameObject lastSelectOb = null;
	/// <summary>
	/// Set inside Awake's scheduled callback; MysticalTitle reads shopType through it every frame.
	/// </summary>
	public static MysticalShop singleton = null;
	public CButton leftArrow;
	public CButton rightArrow;
	public UILabel pageLabel;

	public Texture returnIcon = null;
	public Texture chargeIcon = null;
	public Texture moneyIcon = null;
	public Texture gemIcon = null;
	public Texture shopGemIcon = null;

	private List<GameObject> items = new List<GameObject>();

	/// <summary>
	/// Current view, one of "attrib", "Special", "back", "vipShop" or "activity"; the arrow
	/// handlers and hooks compare against these exact strings.
	/// </summary>
	public string shopType = "attrib";
	public int pageSize = 6;
	/// <summary>
	/// Page number starting at 1; each view computes its first absolute slot index as (curPage - 1)
	/// * pageSize.
	/// </summary>
	public int curPage = 1;
	public int maxPage = 5;

	/// <summary>
	/// Used by the activity view, where entry i holds how many activity items were consumed through
	/// page i + 1, so the next page knows where to resume.
	/// </summary>
	private List<int> pageData = new List<int>();
	/// <summary>
	/// Stays -1 until ShowVipShop runs in this instance. UpdateVipShopBtn only attaches the hint
	/// while it is negative, and OnDestroy only records the seen VIP level once it is not.
	/// </summary>
	private int oldVipLevel = -1;

	void Awake()
	{
		Scheduler.Call(delegate
		{
			MysticalShop.singleton = this;

			// The texture path is built from imageID; the callback does nothing when the image
			// widget is null.
			ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + this.imageID, delegate(UnityEngine.Object ob)
			{
				if (this.image == null)
					return;

				this.image.mainTexture = ob as Texture;
			}, ResourceCtr.PRIORITY.NORMAL, 0);

			GameObject go = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			GameObject sp = GameObjectLoader.InstantiateLayer(go, this.transform);
			this.infoPanel = sp.GetComponent<ScrollInfoPanel>();

			GameObject info = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
			GameObjectLoader.InstantiateLayer(info, this.transform.FindChild("Panel"));

			this.infoPanel.AddAttribInfo("money", this.moneyIcon);
			this.infoPanel.AddAttribInfo("gem", this.gemIcon);
			this.infoPanel.AddAttribInfo("shop_gem", this.shopGemIcon);
			// Both button callbacks ignore the index: the first closes the full-screen UI, the
			// second opens VIP charging.
			this.infoPanel.AddButton(this.returnIcon, delegate(int index)
			{
				FullScreenUICtr.Close();
			});
			this.infoPanel.AddButton(this.chargeIcon, delegate(int index)
			{
				VipUI.Charge();
			});

			// Tab clicks reset to page 1 and move the highlight before drawing, so a page number
			// left over from another view is not reused.
			this.itemBtn.ClickHandler += delegate(GameObject sender)
			{
				curPage = 1;
				SetSelectedOb(sender);
				ShowItemShop();
			};
			this.propBtn.ClickHandler += delegate(GameObject sender)
			{
				curPage = 1;
				SetSelectedOb(sender);
				ShowPropShop();
			};
			this.backBtn.ClickHandler += delegate(GameObject sender)
			{
				curPage = 1;
				SetSelectedOb(sender);
				ShowBackShop();
			};
			this.vipBtn.ClickHandler += delegate(GameObject sender)
			{
				// Below VIP rank 3 the click only opens a recharge dialog, leaving the current
				// view, page and highlight unchanged.
				if (VipM.GetUserVipRankLevel() <= 2)
				{
					MenuFactory.ShowRechargeDialog(L.MenuFactory_2);
				} 
				else
				{
					this.pageData.Clear();
					curPage = 1;
					SetSelectedOb(sender);
					ShowVipShop();
				}
			};
			this.activityBtn.ClickHandler += delegate(GameObject sender)
			{
				this.pageData.Clear();
				curPage = 1;
				SetSelectedOb(sender);
				ShowActivityShop();
			};

			// Hooks and triggers are keyed by this object's instance ID string, which OnDestroy
			// passes back to remove them.
			MsgM.RegisterDoneHook("msg_notify_shop_list", this.gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para)
			{
				if (shopType.Equals("attrib"))
					ShowShopList(para);
			});

			MsgM.RegisterDoneHook("msg_notify_can_buy_vigor", this.gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para)
			{
				if (shopType.Equals("attrib"))
					ShowPropShop();
			});

			// Redraws the attribute view when buy_vigor_times changes, but only while it shows
			// page 1.
			ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), 
				new string[] { "buy_vigor_times" }, new Task(delegate(object para, object[] list)
			{
				if (shopType.Equals("attrib") && curPage == 1)
					ShowPropShop();							
			}));

			MsgM.RegisterDoneHook("msg_notify_shop_refreshed", this.gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para)
			{
				UpdateData();
			});

			ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), 
				new string[] { "vip_shop_num" }, new Task(delegate(object para, object[] list)
			{
				if (shopType == "vipShop")
				{
					// The current VIP level is stored as seen before redrawing, which affects
					// which items ShowVipShop marks new.
					MysticalShopHint.oldVipLevel = VipM.GetUserVipLevel();
					ShowVipShop();
				}
			}));

			ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), 
				new string[] { "charge_vip" }, new Task(delegate(object para, object[] list)
			{
				// The VIP item list is rebuilt first, so both the redraw and the button hint
				// reflect the new charge level.
				MysticalShopM.SetVipShopItemID();
				if (shopType == "vipShop")
					ShowVipShop();
				else
					UpdateVipShopBtn();

			}));

			MsgM.RegisterDoneHook("msg_notify_activity_shop", this.gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para)
			{
				// Keeps the static activity name current for MysticalTitle's countdown before the
				// button is updated.
				MysticalTitle.curActivityName = MysticalShopM.GetCurActivityName();
				UpdateActivityBtn();
				if (shopType == "activity")
					ShowActivityShop();
			});

			MsgM.RegisterDoneHook("msg_notify_onsell_activity_shop_items", this.gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para)
			{
				if (shopType == "activity")
					ShowActivityShop();
			});

			ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), 
				new string[] { "shop_limit_forever", "shop_limit_activity" }, new Task(delegate(object para, object[] list)
			{
				if (shopType == "activity")
					ShowActivityShop();
			}));

			ME.user.baggage.eventCarryChange += BaggageChanged;

			UpdateActivityBtn();
			UpdateVipShopBtn();

			// Builds the fixed pool of pageSize slots once; each slot's index starts as its
			// position, and ShowShopList later overwrites it.
			for (int i=0; i<pageSize; i++)
			{
				GameObject item = GameObjectLoader.InstantiateLayer(shopItem, grid.transform);
				if (item == null)
					continue;

				item.SetActive(true);
				MysticalItem ms = item.GetComponent<MysticalItem>();
				ms.index = i;
				items.Add(item);
			}

			PureItems();
			// The initial highlight is the "遮罩" child under "按钮/属性按钮"; it is the first overlay
			// SetSelectedOb hides.
			MysticalShop.lastSelectOb = U3DUtil.FindChildDeep(this.gameObject, "按钮/属性按钮");
			MysticalShop.lastSelectOb = U3DUtil.FindChild(MysticalShop.lastSelectOb, "遮罩");
		});
	}

	/// <summary>
	/// Turns off the previous tab's overlay and turns on the "遮罩" child of sender.
	/// </summary>
	void SetSelectedOb(GameObject sender)
	{
		if (MysticalShop.lastSelectOb != null)
		{
			MysticalShop.lastSelectOb.SetActive(false);
		}
		MysticalShop.lastSelectOb = U3DUtil.FindChild(sender, "遮罩");
		MysticalShop.lastSelectOb.SetActive(true);
	}

	void Start()
	{
		Scheduler.Call(delegate
		{
			// Requests the goods and attrib lists; the attrib answer is drawn through the
			// msg_notify_shop_list hook.
			UpdateData();
			pageLabel.text = string.Format("{0}/{1}", curPage, maxPage);
			if (pageSize != 0)
			{
				rightArrow.ClickHandler += delegate(GameObject sender)
				{
					if (curPage >= maxPage)
					{
						// Wraps past the last page: with maxPage 5, a click on page 5 sets 0 and
						// the pre-increment shows 1.
						curPage = 0;
					}
					pageLabel.text = string.Format("{0}/{1}", ++curPage, maxPage);
					if (shopType.Equals("attrib"))
					{
						ShowPropShop();
					}
					else if (shopType.Equals("back"))
					{
						ShowBackShop();
					}
					else if (shopType == "Special")
					{
						ShowItemShop();
					}
					else if (shopType == "vipShop")
					{
						ShowVipShop();
					}
					else if (shopType == "activity")
					{
						ShowActivityShop();
					}
				};

				leftArrow.ClickHandler += delegate(GameObject sender)
				{
					if (curPage <= 1)
					{
						// Wraps below the first page: on page 1 curPage becomes maxPage + 1 and
						// the pre-decrement shows maxPage.
						curPage = maxPage + 1;
					}
					pageLabel.text = string.Format("{0}/{1}", --curPage, maxPage);
					if (shopType.Equals("attrib"))
					{
						ShowPropShop();
					}
					else if (shopType.Equals("back"))
					{
						ShowBackShop();
					}
					else if (shopType == "Special")
					{
						ShowItemShop();
					}
					else if (shopType == "vipShop")
					{
						ShowVipShop();
					}
					else if (shopType == "activity")
					{
						ShowActivityShop();
					}
				};
			}
		});
	}

	void UpdateActivityBtn()
	{
		if (MysticalShopM.GetActivityEnable())
		{
			// Requests the on-sale items each time the activity is enabled; the reply arrives
			// through the msg_notify_onsell_activity_shop_items hook.
			CmdGetOnsellActivityShopItems.Go();
			activityBtn.gameObject.SetActive(true);
			// The hint is attached only until the activity view has been opened, and the component
			// check keeps it from being attached twice.
			if (!MysticalShopHint.activityIsShow && activityBtn.gameObject.GetComponent<EffectHintTool>() == null)
			{
				EffectHintTool.Get(activityBtn.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", activityBtn.transform);
			}
		}
		else
		{
			if (activityBtn.gameObject.GetComponent<EffectHintTool>() != null)
			{
				activityBtn.gameObject.GetComponent<EffectHintTool>().DetachEffect();
			}
			activityBtn.gameObject.SetActive(false);
		}
	}

	void UpdateVipShopBtn()
	{
		// The hint shows for VIP rank 3 or above when a new VIP item is flagged or the VIP level
		// has risen above the last level recorded as seen.
		if (VipM.GetUserVipRankLevel() >= 3 && 
		    (MysticalShopM.newVipShopItem || MysticalShopHint.oldVipLevel < VipM.GetUserVipLevel()))
		{
			if (oldVipLevel < 0 && vipBtn.gameObject.GetComponent<EffectHintTool>() == null)
			{
				EffectHintTool.Get(vipBtn.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", vipBtn.transform);
			}
		}
		else
		{
			if (vipBtn.gameObject.GetComponent<EffectHintTool>() != null)
			{
				vipBtn.gameObject.GetComponent<EffectHintTool>().DetachEffect();
			}
		}
	}

	void UpdateData()
	{
		CmdFetchShopList.Go("goods");
		CmdFetchShopList.Go("attrib");
	}
	
	void OnDestroy()
	{
		Scheduler.Call(delegate
		{
			MsgM.RemoveDoneHook("msg_notify_shop_refreshed", this.gameObject.GetInstanceID().ToString());
			MsgM.RemoveDoneHook("msg_notify_shop_list", this.gameObject.GetInstanceID().ToString());
			MsgM.RemoveDoneHook("msg_notify_activity_shop", this.gameObject.GetInstanceID().ToString());
			MsgM.RemoveDoneHook("msg_notify_onsell_activity_shop_items", this.gameObject.GetInstanceID().ToString());
			MsgM.RemoveDoneHook("msg_notify_can_buy_vigor", this.gameObject.GetInstanceID().ToString());

			MysticalShopM.RemoveNewFlag();
			MysticalShopM.RemoveVipShopItemID();

			// Only when the VIP shop was shown here is the current level stored as seen and the
			// new-item flag cleared, which keeps the button hint off on the next open.
			if (oldVipLevel >= 0)
			{
				MysticalShopHint.oldVipLevel = VipM.GetUserVipLevel();
				MysticalShopM.newVipShopItem = false;
			}
			if (ME.isInGame)
			{
				ME.user.baggage.eventCarryChange -= BaggageChanged;
				ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
			}
		});
	}

	void BaggageChanged(string[] pos)
	{
		// Carry changes redraw only the sell-back view, whose contents come from the baggage.
		if (shopType == "back")
		{
			ShowBackShop();
		}
	}


	public void ShowActivityShop()
	{
		shopType = "activity";
		PureItems();

		MysticalShopHint.activityIsShow = true;

		if (activityBtn.gameObject.GetComponent<EffectHintTool>() != null)
		{
			activityBtn.gameObject.GetComponent<EffectHintTool>().DetachEffect();
		}
		
		List<LPCValue> activity = MysticalShopM.GetActivityItems();
		// Gives at least one page even with no items; for example 7 items at pageSize 6 gives 2
		// pages.
		maxPage =  Mathf.Max(Mathf.CeilToInt(activity.Count * 1.0f / pageSize), 1);

		// Pads pageData with zeros so every page up to maxPage has an entry.
		for (int i = pageData.Count; i < maxPage; i++)
		{
			pageData.Insert(i, 0);
		}

		int itemCount = 0;
		// Leaves itemCount as pageData[curPage - 2], the count consumed through the previous page,
		// or 0 on page 1.
		for (int i = 0; i < curPage - 1; i++)
		{
			itemCount = pageData[i];
		}


		MysticalItem slot = null;
		for (int i=0; i<pageSize; i++)
		{
			slot = items[i].GetComponent<MysticalItem>();
			int index = (curPage - 1) * pageSize + i;
			// Each item's pos field is its 1-based absolute slot, so a slot stays empty until the
			// next item's position is reached. With pageSize 6 and items at pos 1 and 4: slot 0
			// takes the first item, slots 1 and 2 stay empty, slot 3 takes the second, slots 4 and
			// 5 are empty, and pageData[0] becomes 2.
			if (itemCount >= activity.Count || 
			    activity[itemCount].AsMapping["pos"].AsInt - 1 > index)
			{
				slot.SetEmpty(true);
			}
			else
			{
				slot.SetActivityData(activity[itemCount]);
				itemCount++;
			}
		}

		pageData[curPage - 1] = itemCount;
		
		pageLabel.text = string.Format("{0}/{1}", curPage, maxPage);
		grid.Reposition();
	}

	public void ShowItemShop()
	{
		shopType = "Special";
		PureItems();
		Dictionary<string, Property> dic = ME.user.baggage.GetPageCarry(143);
		List<string> itemKeys = new List<string>();
		List<Property> sortedItems = GetItems();
		// Maps the sorted Property list back to baggage keys, giving itemKeys in display order.
		foreach (Property item in sortedItems)
		{
			foreach (string key in dic.Keys)
			{
				if (dic[key] == item)
				{
					itemKeys.Add(key);
					break;
				}
			}
		}

		MysticalItem slot = null;
		int i = 0;

		// Slot i shows absolute index (curPage - 1) * pageSize + i; indices past the item count
		// get empty slots with the new marker cleared.
		for (int index = (curPage - 1) * pageSize; index < curPage * pageSize; ++index)
		{
			if (index >= dic.Count)
			{
				slot = items[i].GetComponent<MysticalItem>();
				slot.SetEmpty(true);
				if (slot.newTex != null)
				{
					slot.SetNew(false);
				}
				i++;
			}
			else
			{
				items[i].GetComponent<MysticalItem>().SetData(itemKeys[index]);
				slot = items[i].GetComponent<MysticalItem>();
				if (slot != null && slot.newTex != null)
				{
					slot.SetNew(false);
				}
				i++;
			}
			
		}

		if (itemKeys != null && itemKeys.Count > 0)
		{
			// For example 13 items at pageSize 6 gives 3 pages.
			maxPage = Mathf.CeilToInt(itemKeys.Count/(pageSize*1.0f));
		}
		else
		{
			maxPage = 1;
		}		
		// When the item count has shrunk below the current page, the view is drawn again on the
		// last page; the rest of this call then rewrites the label with the clamped values.
		if (curPage > maxPage)
		{
			curPage = maxPage;
			ShowItemShop();
		}
		pageLabel.text = string.Format("{0}/{1}", curPage, maxPage);
		grid.Reposition();
	}

	public void ShowPropShop()
	{
		shopType = "attrib";

		// Uses the cached attrib list when present; otherwise it requests the list, and the
		// msg_notify_shop_list hook draws the answer.
		if (MysticalShopM.GetAttribList() == null)
			CmdFetchShopList.Go(shopType);
		else
			ShowShopList(MysticalShopM.GetAttribList());
	}

	void ShowShopList(LPCValue info)
	{
		PureItems();

		// Fixed entries come first; the server items in info are appended only when info's type
		// matches the current view.
		LPCArray shopList = MysticalShopM.GetFixedShopList().AsArray;
		int newCount = 0;
		if (info.AsMapping["type"].AsString == shopType)
		{
			shopList.Append(info.AsMapping["item_info"].AsArray);
			newCount = info.AsMapping["new_flag"].AsInt;
		}

		// An empty list gives 0 pages here.
		maxPage = Mathf.CeilToInt(shopList.Count * 1.0f / pageSize);
		pageLabel.text = string.Format("{0}/{1}", curPage, maxPage);
		MysticalItem slot = null;
		int i = 0;
		for (int index = (curPage - 1) * pageSize; index < curPage * pageSize; ++index)
		{
			if (index >= shopList.Count)
			{
				slot = items[i].GetComponent<MysticalItem>();
				slot.SetEmpty(true);
				i++;
			}
			else
			{
				LPCValue attr = shopList[index];
				slot = items[i].GetComponent<MysticalItem>();
				slot.SetData(attr);
				// Fixed entries get negative indices and the appended server items count from 0;
				// with 2 fixed entries, index 3 becomes 1.
				slot.index = index - MysticalShopM.GetFixedShopList().AsArray.Count;
				i++;
				// Entries whose combined index is below new_flag are marked new.
				if (index < newCount)
				{
					slot.SetNew(true);
				}
				else
				{
					slot.SetNew(false);
				}
			}
		}

		grid.Reposition();
	}

	List<Property> GetItems()
	{
		List<Property> attach = new List<Property>(ME.user.baggage.GetPageCarry(143).Values);
		// Sorts by ksort descending, then class ID descending, so higher values come first.
		attach.Sort(delegate(Property x, Property y)
		{
			int xSort = x.Query<int>("ksort");
			int ySort = y.Query<int>("ksort");
			if (xSort < ySort)
			{
				return 1;
			}
						
			if (xSort > ySort)
			{
				return -1;
			}
						
			int xName = x.GetClassID();
			int yName = y.GetClassID();
			if (xName < yName)
			{
				return 1;
			}
			
			if (xName > yName)
			{
				return -1;
			}
			return 0;
		});
		return attach;
	}

	void ClearItems()
	{
		// Destroys every slot object immediately, then empties both the pool list and the info
		// panel.
		for (int i=0; i<items.Count; i++)
		{
			DestroyImmediate(items[i]);
		}
		items.Clear();

		infoPanel.Clear();
	}

	void PureItems()
	{
		// Resets each slot to empty and calls SetPriceOb, so a view only has to fill the slots it
		// uses.
		for (int i = 0; i < items.Count; i++)
		{
			MysticalItem mi = items[i].GetComponent<MysticalItem>();
			mi.SetEmpty(true);
			mi.SetPriceOb();
		}
	}

	public void ShowBackShop()
	{
		shopType = "back";
		PureItems();
		Dictionary<string, Property> dic = ME.user.baggage.GetPageCarry(ContainerConfig.POS_SELL_GROUP);
		List<string> itemKeys = new List<string>();
		List<string> untimedKeys = new List<string>();
		Dictionary<LPCValue, string> keyBySellTime = new Dictionary<LPCValue, string>();
		LPCValue time = LPCValueFactory.CreateArray();
		foreach (string key in dic.Keys)
		{
			LPCValue t = dic[key].dbase.Query("sell_time");
			if (t != null)
			{
				keyBySellTime.Add(t, key);
				time.AsArray.Add(t);
			}
			else
			{
				untimedKeys.Add(key);
			}
		}
		if (time != null && time.AsArray.Count > 0)
		{
			List<LPCValue> sortArray = new List<LPCValue>();
			// Items with a sell_time are sorted newest first. keyBySellTime is keyed by the time value, so
			// two items with an equal sell_time would collide in Add.
			sortArray = GameUtil.SortLPCArray(time.AsArray, delegate(LPCValue x, LPCValue y)
			{
				if (x.AsInt > y.AsInt)
				{
					return - 1;
				}
				
				if (x.AsInt < y.AsInt)
				{
					return 1;
				}
				
				return 0;
			});
			
			foreach (LPCValue value in sortArray)
			{
				itemKeys.Add(keyBySellTime[value]);
			}
		}

		// Items without a sell_time follow the sorted ones, in dictionary key order.
		if (untimedKeys != null && untimedKeys.Count > 0)
		{
			itemKeys.AddRange(untimedKeys);
		}

		MysticalItem slot = null;
		int i = 0;
		for (int index = (curPage - 1) * pageSize; index < curPage * pageSize; ++index)
		{
			if (index >= dic.Count)
			{
				slot = items[i].GetComponent<MysticalItem>();
				slot.SetEmpty(true);
				if (slot.newTex != null)
				{
					slot.SetNew(false);
				}
				i++;
			}
			else
			{
				items[i].GetComponent<MysticalItem>().SetData(itemKeys[index]);
				slot = items[i].GetComponent<MysticalItem>();
				if (slot != null && slot.newTex != null)
				{
					slot.SetNew(false);
				}
				i++;
			}
		}

		if (itemKeys != null && itemKeys.Count > 0)
		{
			// maxPage is the rounded-up page count capped at 5; for example 13 items at pageSize 6
			// give 13 / 6 + 1 = 3.
			int count = itemKeys.Count;
			if (count % pageSize > 0)
			{
				maxPage = count / pageSize + 1;
			}
			else
			{
				maxPage = count / pageSize;
			}
			if (maxPage > 5)
			{
				maxPage = 5;
			}
		}
		else
		{
			maxPage = 1;
		}
		// Same clamp and redraw as the item view.
		if (curPage > maxPage)
		{
			curPage = maxPage;
			ShowBackShop();
		}
		pageLabel.text = string.Format("{0}/{1}", curPage, maxPage);
		grid.Reposition();
	}

	void ShowVipShop()
	{
		Scheduler.Call(delegate
		{
			if (vipBtn.gameObject.GetComponent<EffectHintTool>() != null)
			{
				vipBtn.gameObject.GetComponent<EffectHintTool>().DetachEffect();
			}

			shopType = "vipShop";
			PureItems();
			// This local list of VIP item IDs hides the items field, so slots are reached through
			// this.items.
			List<int> items = MysticalShopM.GetVipShopItemID();
			maxPage = Mathf.Max(Mathf.CeilToInt(items.Count * 1.0f / pageSize), 1);

			// Copying the last seen level also stops UpdateVipShopBtn from attaching the hint in
			// this instance.
			oldVipLevel = MysticalShopHint.oldVipLevel;

			MysticalItem slot = null;
			for (int i = 0; i < pageSize; i++)
			{
				slot = this.items[i].GetComponent<MysticalItem>();
				int index = (curPage - 1) * pageSize + i ;
				//给物品赋值
				if (index >= items.Count || MysticalShopM.GetVipShopItemRow(items[index]) == null )
				{
					slot.SetEmpty(true);
				}
				else
				{
					slot.SetVipShopData(items[index]);
				}

				// An item is new when it needs a VIP level above the last seen level, or when the
				// new flag is set and the item is cleared daily and has zero buys.
				if (index < items.Count &&
				    (oldVipLevel < MysticalShopM.GetVipShopItemNeedVip(items[index]) ||
				    (MysticalShopM.newVipShopItem &&
					MysticalShopM.GetVipShopItemDailyClear(items[index]) &&
					MysticalShopM.GetVipShopBuyNum(items[index]) == 0)))
				{
					slot.SetNew(true);
				}
				else
				{
					slot.SetNew(false);
				}
			}

			// The label shows the rank of the first item on the page instead of a page number,
			// which an empty page shows.
			if ((curPage - 1) * pageSize < items.Count)
				pageLabel.text = string.Format(L.MysticalItem_4, VipM.GetRankByLevel(MysticalShopM.GetVipShopItemNeedVip(items[(curPage - 1) * pageSize])));
			else
				pageLabel.text = string.Format("{0}/{1}", curPage, maxPage);

			grid.Reposition();
		});
	}
}
