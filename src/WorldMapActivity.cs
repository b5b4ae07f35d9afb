/*
 * Opening the activity map activates it and shows the last viewed page, which is held in a static
 * field so it persists across instances. Closing hides every item, detaches the highlight effect
 * and deactivates four parent nodes on the map control.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class WorldMapActivity : WorldMap
{
	public static int lastActivityPage = 1;
	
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
		// CurPage is set before mapItemlist is fetched, so its refresh can find a null list and
		// return early. The explicit UpdatePage after fetching makes sure the page is drawn.
		CurPage = lastActivityPage;

		mapItemlist = gameObject.GetComponent<WorldMapList>();
		
		UpdatePage(lastActivityPage);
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
		
		// 关闭强调特效
		EffectHintTool.Get(gameObject).DetachEffect();
		
		WorldMapControl.singleton.NodeHellParent.SetActive(false);
		WorldMapControl.singleton.NodeMainLineParent.SetActive(false);
		WorldMapControl.singleton.NodeMoorParent.SetActive(false);
		WorldMapControl.singleton.NodeActivityParent.SetActive(false);
	}
	
	#endregion
	
	protected override void UpdatePage(int page)
	{
		// Recording the page here keeps the static value in step with every page change.
		lastActivityPage = page;
		base.UpdatePage(lastActivityPage);
	}
}
