/*
 * Runs the exploration ("moor") page of the world map. On awake it registers user-data triggers
 * for moor_cp, moor_bonus and moor_times, and it removes them on destroy. A search click is
 * throttled, checks for bag space, searches left and cost, then sends CmdMoorExplore and shows a
 * 10-unit progress bar. The triggers and the progress callback share InstanceM.curMoorBonusType.
 * The first caller with a given value only records it, and the second caller does the refresh and
 * resets it to -1. The last viewed page is kept in a static field, so it carries over between
 * openings.
 */
using UnityEngine;
using Logic;
using System;
using System.Collections.Generic;

public class WorldMapMoor : WorldMap {

    public int moorTimes;
    public int maxTimes;
    private bool isSearching = false;
    public CButton searchBtn;
    public UILabel leftSearchTimes;

    public WorldMoorSearchCost moorCost;

    public GameObject bg;
    private int ti;

	public override void InitOnAwake(){
		base.InitOnAwake ();
        // Keys are prefixed with this object's instance id so that each instance has its own
        // triggers, and ClearOnDestroy removes the same three keys.
        Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "moor_cp", new string[] { "moor_cp" }, new Task(ShowMoor));
        Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "moor_bonus", new string[] { "moor_bonus" }, new Task(ShowSelectRewards));
        Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "moor_times", new string[] { "moor_times" }, new Task(OnMoorTimesChangeEventHandler));
	}

	public override void InitOnStart (){
	}

    public override void ClearOnDestroy()
    {
        base.ClearOnDestroy();
        Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "moor_cp");
		Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "moor_bonus");
        Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "moor_times");
    }

    private void OnMoorSearchEventHander(GameObject sender)
    {
		// Ignores clicks that come within 2000 ticks of the last accepted one, so with ti at 10000
		// and Tick at 11500 the click is dropped.
		if ( GameUtil.Tick - ti < 2000 )
		{
			return;
		}
		ti = GameUtil.Tick;
		// A search needs at least one free baggage slot, and an empty string from GetFreePos means
		// there is none.
		if (ME.user.baggage.GetFreePos(1) == string.Empty)
        {
            MessageM.ShowMessage(L.WorldMapMoor_1);
            return;
        }
        if (isSearching)
            return;
        moorTimes = ME.user.dbase.Query("moor_times", 0);
        // The limit is 5 plus the improvement bonus, so a bonus of 2 with 3 searches used shows 4
        // left.
        maxTimes = 5 + ME.user.dbase.Query("improvement/wilderness_exploration_times", 0);
        leftSearchTimes.text = string.Format(L.WorldMapMoor_2,
        maxTimes - moorTimes, "[ffc75a]");

        if (moorTimes < maxTimes)
        {
			if ( !moorCost.CheckCost(null, null) )
			{
				// Clearing ti after a failed cost check keeps the throttle from blocking the next
				// click.
				ti = 0;
				return;
			}
            // Stays true until the progress callback or UpdateMoorInfo clears it, which blocks
            // overlapping searches.
            isSearching = true;
			Operation.CmdMoorExplore.Go();
			int delayTime = 10;
            InstanceMoorProgress.ShowMoorProgress(delayTime,
                delegate()
                {
					isSearching = false;
                    // The refresh runs only if a field trigger has already stored a matching type,
                    // and ShowMoor or ShowSelectRewards then see it, reset it to -1 and redraw.
                    if (InstanceM.curMoorBonusType == 1)
                    {
                        ShowMoor(null, null);
                    }
                    else if (InstanceM.curMoorBonusType == 3)
                    {
                        ShowSelectRewards(null, null);
                    }
                    moorCost.UpdateCost(null, null);
                });
        }
        else
        {
			// With no searches left, the button is hidden instead of searching.
			searchBtn.gameObject.SetActive(false);
        }
    }

	private void OnMoorTimesChangeEventHandler(object para, object[] list)
	{
		// A change in the count resets the throttle, so the next click is accepted at once.
		ti = 0;
        if (!EffectM.showEffect)
            return;

        // The hint effect is attached only while no searches have been used and the button is
        // visible, and it is removed otherwise.
        if (ME.user.dbase.Query("moor_times", 0) == 0
            && searchBtn.gameObject.activeInHierarchy)
        {
            EffectHintTool.Get(searchBtn.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1",
                searchBtn.transform.parent, searchBtn.transform.localPosition);
        }
        else
        {
            EffectHintTool.Get(searchBtn.gameObject).DetachEffect();
        }
    }

	/// <summary>
	/// This is static so the page survives closing and reopening, and UpdatePage overwrites it on
	/// every page change.
	/// </summary>
	public static int lastMoorPage = 1;
    public override void OpenMap()
    {
        gameObject.SetActive(true);
        
        CurPage = lastMoorPage;

        bg.gameObject.SetActive(true);        
        leftSearchTimes.gameObject.SetActive(true);
        searchBtn.gameObject.SetActive(true);
        moorCost.gameObject.SetActive(true);

        if (ME.user.dbase.Query("moor_times", 0) == 0
            && searchBtn.gameObject.activeInHierarchy
            && EffectM.showEffect)
        {
            EffectHintTool.Get(searchBtn.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1",
                searchBtn.transform.parent, searchBtn.transform.localPosition);
        }
   
        UpdateMoorInfo();

		InstanceM.GetActiveMoorInstanceList();
		if ( searchBtn != null )
		{
			// This subscription is paired with the removal in CloseMap.
			searchBtn.ClickHandler += OnMoorSearchEventHander;
		}

		UpdatePage(lastMoorPage);
    }

    public override void CloseMap()
    {
        if (searchBtn != null)
        {
	        searchBtn.ClickHandler -= OnMoorSearchEventHander;
        }
        searchBtn.gameObject.SetActive(false);
        leftSearchTimes.gameObject.SetActive(false);
        moorCost.gameObject.SetActive(false);

        bg.gameObject.SetActive(false);

        EffectHintTool.Get(searchBtn.gameObject).DetachEffect();

        foreach (WorldMapItem item in mapItemlist.itemList)
        {
            item.gameObject.SetActive(false);
        }

	    WorldMapControl.singleton.NodeHellParent.SetActive(false);
        WorldMapControl.singleton.NodeMainLineParent.SetActive(false);
        WorldMapControl.singleton.NodeMoorParent.SetActive(false);
    }

    public override bool IsAllActive(int page)
    {
		// Returns true when any item tagged with page number page+1 is open, so with page 1 it
		// checks items on page 2; pages at or past TotalPage give false.
		if (page >= TotalPage)
			return false;

        page += 1;
        var tempList = mapItemlist.itemList.FindAll((WorldMapItem c) => { return c.page == page; });
        foreach (var item in tempList)
        {
            if (InstanceM.OpenMoorList.Contains(item.index))
                return true;
        }
        return false;
    }
	
	public override int lastPage(){
		
		// Gives the highest page that holds an open moor item, or -1 when none are open.
		int page = -1;
		var list = new List<WorldMapItem>();
		foreach (int lineNodeIndex in InstanceM.OpenMoorList)
        {
			int moor = lineNodeIndex;
			list.AddRange(mapItemlist.itemList.FindAll( (WorldMapItem c) => {return c.index == moor;	} ));
		}
		foreach (var item in list)
        {	
			page = item.page > page ? item.page : page;
		}
		return page;
	}
	protected override void UpdatePage(int page)
	{
        lastMoorPage = page;
		
		base.UpdatePage( lastMoorPage );
	}
    public bool isMoorEnable()
    {
        var cp = InstanceM.CheckPoints;
        var index = L.WorldMapMoor_3;
        // The moor is enabled only when the checkpoint exists and its value is neither 0 nor 2.
        if (!cp.ContainsKey(index) || cp[index] == 2 || cp[index] == 0)
            return false;
        return true;
    }

    private void ShowMoor(object para, object[] list)
    {
        if (InstanceM.curMoorBonusType != 1)
        {
              InstanceM.curMoorBonusType = 1;
              return;              
        }
        InstanceM.curMoorBonusType = -1;

		// Unity's overloaded equality makes a destroyed component compare equal to null, which
		// guards against late trigger calls.
		if ( this == null )
		{
			return;
		}
        UpdateMoorInfo();

        if (mapItemlist == null && gameObject != null)
        {
            mapItemlist = gameObject.GetComponent<WorldMapList>();
        }

        if (mapItemlist == null)
        {
            return;
        }

		// For each newly opened item, the view jumps to its page (if several match, the last one
		// wins) and the item is shown with its effect.
		List<int> OpenMoorList = InstanceM.GetNewMoorInstanceList();
        for (int i = 0; i < mapItemlist.itemList.Count; i++)
        {
            if (OpenMoorList.Contains(mapItemlist.itemList[i].index))
            {
				if ( mapItemlist.itemList[i].page != CurPage )
				{
					CurPage = mapItemlist.itemList[i].page;
				}
                mapItemlist.itemList[i].gameObject.SetActive(true);
                mapItemlist.itemList[i].PlayEffectOnActive();
            }
        }

        OpenMoorList = InstanceM.GetActiveMoorInstanceList();
        for (int i = 0; i < mapItemlist.itemList.Count; i++)
        {
			// Items on other pages are hidden, and items on the current page are refreshed only
			// while this object is active.
			if ( CurPage != mapItemlist.itemList[i].page )
			{
				mapItemlist.itemList [i].gameObject.SetActive (false);
				continue;
			}
            if (gameObject.activeInHierarchy)
                mapItemlist.itemList[i].SetVisible();
        }

        WorldMapControl.singleton.SetBtnEnable();
        HintM.CheckMoorFinish(null, null);
    }

    /// <summary>
    /// 特殊奖励
    /// </summary>
    private void ShowSelectRewards(object para, object[] list)
    {
        // This uses the same two-caller handshake as ShowMoor, with type 3 for special rewards.
        if (InstanceM.curMoorBonusType != 3)
        {
            InstanceM.curMoorBonusType = 3;
            return;
        }
        InstanceM.curMoorBonusType = -1;
        UpdateMoorInfo();
    }

    private void UpdateMoorInfo()
    {
        // Recomputes the count left from user data and also ends any pending search state.
        isSearching = false;
        moorTimes = ME.user.dbase.Query("moor_times", 0);
        maxTimes = 5 + ME.user.dbase.Query("improvement/wilderness_exploration_times", 0);
        leftSearchTimes.text = string.Format(L.WorldMapMoor_4,
            maxTimes - moorTimes, "[ffc75a]");

        if (moorTimes >= maxTimes)
        {
			searchBtn.gameObject.SetActive(false);
        }
    }
}
