/*
 * Opening the elite map restores the last page from a static field, runs the elite new-chapter
 * check and shows eliteMask when it is set. Closing hides all items and the mask and deactivates
 * five parent nodes, including the elite one.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class WorldMapElite : WorldMap
{
	public static int lastElitePage = 1;

	public GameObject eliteMask;

	#region override methods
	public override void InitOnAwake()
	{
	}
	
	public override void InitOnStart()
	{
	}
	
	public override void ClearOnDestroy()
	{
	}
	
	public override void OpenMap()
	{
		gameObject.SetActive(true);
		HintM.CheckEliteNewChapter(null,null);
		if(eliteMask != null)
		{
			eliteMask.SetActive(true);
		}
		// Set before mapItemlist is fetched, so the explicit UpdatePage below is what reliably
		// draws the page.
		CurPage = lastElitePage;
		
		mapItemlist = gameObject.GetComponent<WorldMapList>();
		
		UpdatePage(lastElitePage);
	}
	
	public override void CloseMap()
	{
		if(mapItemlist == null)
		{
			mapItemlist = gameObject.GetComponent<WorldMapList>();
		}
		foreach(WorldMapItem item in mapItemlist.itemList)
		{
			item.gameObject.SetActive(false);
			item.isActive = false;
		}
		
		if(eliteMask != null)
		{
			eliteMask.SetActive(false);	
		}
		
		WorldMapControl.singleton.NodeHellParent.SetActive(false);
		WorldMapControl.singleton.NodeMainLineParent.SetActive(false);
		WorldMapControl.singleton.NodeMoorParent.SetActive(false);
		WorldMapControl.singleton.NodeActivityParent.SetActive(false);
		WorldMapControl.singleton.NodeEliteParent.SetActive(false);
	}
	#endregion
	
	protected override void UpdatePage(int page)
	{
		// Storing the page here lets the next OpenMap return to it.
		lastElitePage = page;
		base.UpdatePage(lastElitePage);
	}
}
