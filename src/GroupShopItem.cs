/*
 * One slot in the guild shop grid, bound to the shop index that GroupShop assigns. Clicking it
 * makes it the static selectdItem, so only one slot is highlighted at a time, and shows its
 * description in GroupShop.singleton.infoPanel. The buy button goes through the same click path
 * first, then checks stock and gang_money, and asks for confirmation before sending the purchase.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;

public class GroupShopItem : MonoBehaviour {
	public UITexture icon;
	public CButton buyBtn;
	public UILabel money;
	public UISprite image;
	public GameObject itemOb;
	public int index;
	public UISprite emptyIcon;
	public UILabel nameLabel;
	public Texture emptyTex;
	public GameObject selecetOb;
	public static GroupShopItem selectdItem;
	
	void Awake() {
		Scheduler.Call(delegate() {
			// The icon's starting texture is kept as a placeholder, which SetData restores before
			// each new download.
			emptyTex = icon.mainTexture;
			selecetOb.SetActive(false);
			buyBtn.ClickHandler += BuyItem;
		});
	}

	public void SetSelectd(bool selected) {
		selecetOb.SetActive(selected);
	}

	void OnClick() {
		List<string> desc = new List<string>();
		// An empty slot, one whose itemOb is inactive, shows an empty description.
		if (itemOb != null && itemOb.activeSelf) {
			desc = GroupM.GetShopItemDesc(index);
		}
		GroupShop.singleton.infoPanel.UpdateText(desc);

		if (selectdItem != null) {
			selectdItem.SetSelectd(false);
		}
		selectdItem = this;
		SetSelectd(true);
	}
	
	//购买帮派商店道具
	private void BuyItem(GameObject sender) {
		OnClick();
		// The item counts as sold out once its purchased count reaches the total. Each failed
		// check shows an alert and stops before the dialog opens.
		if (GroupM.GetShopItemCount(index) >= GroupM.GetShopItemTotal(index)) {
			App.alart.Show(L.GroupShopItem_1);
            return;
        }
		if (GroupM.GetShopItemPrice(index) > ME.user.QueryAttrib("gang_money")) {
			App.alart.Show(L.GroupShopItem_2);
            return;
        }
		MenuFactory.ShowBoolDialog(string.Empty, GroupM.GetShopDialogDesc(index), delegate(GameObject dialog) {
			// The config row is looked up by this slot's shop index when the player confirms. If
			// no row is found, nothing is sent.
			IRow r = GameConfig_gang_stall.FindById(index);
			if (r == null)
				return ;
			Operation.CmdGroupShop.Go(r.Query<string>("property"));
		});
	}

	public void SetData() {
		SetEmpty(false);
		icon.mainTexture = emptyTex;
		//显示物品icon
		string iconID = GroupM.GetShopItemIcon(index);
		ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(iconID), delegate(UnityEngine.Object texture) {
			if (icon != null) {
				icon.mainTexture = texture as Texture;
			}
		});

		nameLabel.color = ColorHex.GetColor(0xFFC75A);
		nameLabel.text = GroupM.GetShopItemName(index);
		money.text = GroupM.GetShopItemPrice(index).ToString();
	}

	public void SetEmpty(bool empty) {
		// SetEmpty switches between showing the content and showing the empty icon, and grays the
		// background while empty.
		itemOb.SetActive(!empty);
		image.color = empty ? Color.gray : Color.white;
		emptyIcon.gameObject.SetActive(empty);
		
	}
}
