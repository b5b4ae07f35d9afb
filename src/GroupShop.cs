/*
 * Guild shop screen that pages through a fixed set of item slots. Awake defers its work: it sets
 * the static singleton and builds the background and an info panel showing gang_money with a
 * return button. It then creates pageSize slots from shopItem and subscribes to gang_stall
 * changes. Start fills the level and page labels and wires arrow paging only when maxPage is above
 * 1. ShowShopList maps the current page onto the slots by shop index. GroupShopItem reaches
 * infoPanel through the singleton.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class GroupShop : MonoBehaviour {
	public int imageID = -1;
	public ScrollInfoPanel infoPanel;
	public UIGrid grid;
	public UITexture image;
	public GameObject shopItem;
	public UILabel groupLevel;
	public static GroupShop singleton;
	List<GameObject> items = new List<GameObject>();
	public CButton leftArrow;
	public CButton rightArrow;
	public UILabel pageLabel;
	//返回按钮texture
	public Texture returnIcon;
	public Texture moneyIcon;
	//每页显示数目
	public int pageSize = 6;
	//当前页
	public int curPage = 1;
	//总页数
	public int maxPage = 1;

	void Awake() {
		Scheduler.Call(delegate() {
			singleton = this;

			GameObject background = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
			GameObjectLoader.InstantiateLayer(background, transform);

			//注册addbyid字段类型的回调
			ME.user.dbase.RegisterTriggerField(GetInstanceID().ToString(), new string[1] {"gang_stall"}, new Task(delegate(object para, object[] list) {
				ShowShopList();
				List<string> desc = new List<string>();
				if (!string.IsNullOrEmpty(GroupM.GetShopItemIcon(GroupShopItem.selectdItem.index))) {
					desc = GroupM.GetShopItemDesc(GroupShopItem.selectdItem.index);
				}
				singleton.infoPanel.UpdateText(desc);
			}));

			// The null check covers the case where the screen is destroyed before the download
			// finishes.
			ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + imageID.ToString(), delegate(UnityEngine.Object ob) {
				if (image == null)
					return;
				image.mainTexture = ob as Texture;
			});

			GameObject panelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			GameObject panel = GameObjectLoader.InstantiateLayer(panelPrefab, transform);
			infoPanel = panel.GetComponent<ScrollInfoPanel>();
			infoPanel.AddAttribInfo("gang_money", moneyIcon);
			
			infoPanel.AddButton(returnIcon, delegate(int index) {
				Operation.CmdGroupInfo.Go();
				GameObject.Destroy(gameObject);
			});
		
			// Slots are created once and their count stays at pageSize. The index set here is the
			// slot position, and ShowShopList later overwrites it with a shop index.
			for (int i = 0; i < pageSize; i++) {
				GameObject gridItem = GameObjectLoader.InstantiateLayer(shopItem, grid.transform);
				gridItem.SetActive(true);
				GroupShopItem item = gridItem.GetComponent<GroupShopItem>();
				item.index = i;
				items.Add(gridItem);
			}

			PureItems();
		});
	}
	
	void Start() {
		Scheduler.Call(delegate() {
			groupLevel.text = string.Format(L.GroupShop_1, GroupM.GetGroupLevel().ToString());
			pageLabel.text = string.Format("{0}/{1}", curPage, maxPage);
			ShowShopList();

			// Both arrows wrap around. With maxPage 3, right from page 3 sets curPage to 0 and the
			// pre-increment yields 1. Left from page 1 sets curPage to 4 and the pre-decrement
			// yields 3.
			if (pageSize != 0 && maxPage > 1) {
				rightArrow.ClickHandler += delegate(UnityEngine.GameObject sender) {
					if (curPage == maxPage) {
						curPage = 0;
					}
					pageLabel.text = string.Format("{0}/{1}", ++curPage, maxPage);
					ShowShopList();
				};
				
				leftArrow.ClickHandler += delegate(UnityEngine.GameObject sender) {
					if (curPage == 1) {
						curPage = maxPage + 1;
					}
					pageLabel.text = string.Format("{0}/{1}", --curPage, maxPage);
					ShowShopList();
				};
			}

		});
	}

	void OnDestroy() {
		ME.user.dbase.RemoveTriggerField(GetInstanceID().ToString());
	}

	private void ShowShopList() {
		PureItems();
		pageLabel.text = string.Format("{0}/{1}", curPage, maxPage);
		GroupShopItem item = null;

		int index = 0;
		// Page p covers shop indices (p-1)*pageSize up to p*pageSize-1, filling slots 0 onward.
		// With pageSize 6, page 2 maps indices 6..11 onto slots 0..5. Entries with no icon, or
		// with a total of 0 or less, stay empty.
		for (int i = (curPage - 1) * pageSize; i < curPage * pageSize; i++) {
			item = items[index].GetComponent<GroupShopItem>();
			if (string.IsNullOrEmpty(GroupM.GetShopItemIcon(i)) || GroupM.GetShopItemTotal(i) <= 0) {
				item.SetEmpty(true);
				index++;
				continue;
			}
			item.index = i;
			item.SetData();
			index++;
		}
		
		// Repositioning runs after slot visibility changes so the grid layout follows.
		grid.Reposition();
	}

	private void PureItems() {
		foreach (GameObject gridItem in items) {
			GroupShopItem item = gridItem.GetComponent<GroupShopItem>();
			item.SetEmpty(true);
		}
	}
}
