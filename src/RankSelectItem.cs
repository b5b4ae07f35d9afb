/*
 * Drives one entry in a selectable list. Awake finds the entry's Name, Icon and selectOb children
 * through a scheduled call. SetData fills the label from the item's desc and loads the icon
 * asynchronously. Clicking the entry selects it, and the static selectedItem keeps only one entry
 * selected at a time, so selecting one deselects the previous one. Each selection change copies
 * the entry's name into RankRewardDialog's selectName label.
 */
using UnityEngine;
using Logic.LPC;

public class RankSelectItem : MonoBehaviour
{
	UITexture icon;
	UILabel itemName;
	
	GameObject selectedOb;

	public static RankSelectItem selectedItem = null;
	public LPCValue data = null;

	void Awake()
	{
		Scheduler.Call(() =>{
				
				itemName = U3DUtil.FindChildDeep(gameObject, "Name").GetComponent<UILabel>();
				icon = U3DUtil.FindChildDeep(gameObject, "Icon").GetComponent<UITexture>();
				selectedOb = U3DUtil.FindChildDeep(gameObject, "selectOb");
			} );
	}

	void OnClick()
	{
		SetSelected(true);
	}

	public void SetSelected(bool selected)
	{
		if(selected)
		{
			if(selectedItem != null)
				selectedItem.SetSelected(false);
			SoundPlay.Play("ef_btn_001", false, false);
			selectedItem = this;
		}

		selectedOb.SetActive(selected);
		if(itemName != null)
			RankRewardDialog.singleton.selectName.text = string.Format("[ffc75a]{0}", itemName.text);
		
	}

	public void SetData(LPCValue item)
	{
		if(item == null)
			return;
		data = item;
		string icon_path = item.AsMapping["icon"].AsString;
		if(itemName != null)
			itemName.text = item.AsMapping["desc"].AsString;
		ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(icon_path),
                             (UnityEngine.Object ob) => {
                                 if (this.icon != null) {
                                     this.icon.GetComponent<UITexture>().mainTexture = ob as Texture;
                                 }
                             }, ResourceCtr.PRIORITY.NORMAL);
	}
}
