/*
 * Offers four rank names with a countdown. The player marks one GodRankDialogItem, and confirming
 * passes that name to `GodKingdomUI.singleton.SetGodRank`. Start preselects `firstSelect` and
 * starts the countdown, which closes the dialog when it runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class GodRankDialog : MonoBehaviour 
{
	public UILabel tipOb;
	public CButton confirmButton;
	public List<UILabel> names;
	private List<string> godRanks;
	public GameObject firstSelect;

	public GodRankDialog()
	{
	}
	
	void Awake() 
	{
		Scheduler.Call(delegate
		{
		});
	}

	void Start() 
	{
		Scheduler.Call(delegate
		{
			confirmButton.ClickHandler += new CButton.Click(ConfirmClickHandler);
			Coroutine.DispatchService(ShowTip(), gameObject);
			if(firstSelect != null)
			{
				GodRankDialogItem item = firstSelect.GetComponent<GodRankDialogItem>();
				if(item != null)
				{
					GodRankDialogItem.selectedItem = item;
					GodRankDialogItem.selectedItem.Seleted(true);
				}
			}
		});
	}

	/// <summary>
	/// Ranks are stored even when invalid, but labels are filled only for exactly four, appended to
	/// each label's existing text.
	/// </summary>
	public void ShowNames(List<string> ranks)
	{
		godRanks = ranks;
		if(ranks == null || ranks.Count != 4)
		{
			return;
		}
		{
			for(int i = 0; i < 4; i ++)
			{
				if(names[i] != null)
				{
					names[i].text += ranks[i];
				}
			}
		}
	}
	
	/// <summary>
	/// The selected item's index picks the rank, and the dialog closes whether or not a rank was
	/// applied.
	/// </summary>
	void ConfirmClickHandler(GameObject button) 
	{
		if(GodKingdomUI.singleton != null && godRanks != null 
			&& GodRankDialogItem.selectedItem != null && godRanks[GodRankDialogItem.selectedItem.index] != null)
		{
			GodKingdomUI.singleton.SetGodRank(godRanks[GodRankDialogItem.selectedItem.index]);
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// Counts from 60 down to 0 inclusive (61 label updates with a 1000 wait between) and then
	/// closes the dialog.
	/// </summary>
	private IEnumerator ShowTip()
	{
		int time = 60;
		while(time >= 0)
		{
			tipOb.text = string.Format(L.GodRankDialog_1, time);
			time--;
			yield return new WaitForMSeconds(1000);
		}
		Destroy(gameObject);
	}
}
