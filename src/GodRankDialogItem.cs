/*
 * Radio-style choice: the static `selectedItem` holds one entry, and selecting another deselects
 * the previous one and plays a click sound.
 */
using UnityEngine;

public class GodRankDialogItem : MonoBehaviour 
{
	public int index;
	public GameObject selectedOb;
	public static GodRankDialogItem selectedItem;

	void OnClick()
	{
		Seleted(true);
	}

	public void Seleted(bool isSelect)
	{
		if(isSelect)
		{
			if(selectedItem != null && selectedItem != this)
			{
				selectedItem.Seleted(false);
			}
			SoundPlay.Play("ef_btn_001");
			selectedItem = this;
		}
		selectedOb.SetActive(isSelect);
	}
}
