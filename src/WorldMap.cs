/*
 * Provides a base for a paged world map whose items each carry a page number. Setting CurPage to a
 * new value shows that page's items through their own SetVisible and deactivates all others.
 * Unity's Awake, Start and OnDestroy each hand a virtual hook to Scheduler.Call, and subclasses
 * override the hooks along with open and close.
 */
using UnityEngine;
using Logic;

public class WorldMap : MonoBehaviour
{
	// 总页数
	private int totalPage;
	public WorldMapList mapItemlist;
	private int curPage = 1;
	
	/// <summary>
	/// Gives the highest item page and is never below 1, even with no list or items; for example,
	/// pages 1, 3 and 2 give 3.
	/// </summary>
	public int TotalPage
	{
		get
		{
			int max = 1;
			if(mapItemlist != null)
			{
				foreach(WorldMapItem item in mapItemlist.itemList)
				{
					if(item.page > max)
					{
						max = item.page;
					}
				}
			}
			return max;
		}
	}
	
	// 当前显示页
	public int CurPage
	{
		get
		{
			return curPage;
		}
		set
		{
			// Assigning the current value skips the refresh, so callers that need a redraw call
			// UpdatePage directly.
			if (curPage != value)
			{
				curPage = value;
				UpdatePage(curPage);
			}
		}
	}
	
	void Awake () 
	{
		Scheduler.Call(delegate(){
			InitOnAwake();
		});
	}
	
	void Start()
	{
		Scheduler.Call(delegate() 
		{
			InitOnStart();
		});
	}
	
	void OnDestroy()
	{
		Scheduler.Call(delegate(){
			ClearOnDestroy();
		});
	}

	#region override methods
	
	// 地图初次加载初始化
	public virtual void InitOnAwake()
	{
	}
	
	public virtual void InitOnStart()
	{
	}
	
	public virtual void ClearOnDestroy()
	{
	}

	// 打开地图
	public virtual void OpenMap()
	{
	}
	
	// 关闭地图
	public virtual void CloseMap()
	{
	}
	
	// 某页的item是否全部处于显示状态
	public virtual bool IsAllActive(int page)
	{
		// A page with no items counts as all active.
		System.Collections.Generic.List<WorldMapItem> list = mapItemlist.itemList.FindAll(delegate(WorldMapItem c) {
			return c.page == page;
		});
		foreach(WorldMapItem item in list)
		{
			if(!item.isActive)
				return false;
		}
		return true;
	}
	
	// 当前进度的上一页
	public virtual int lastPage()
	{
		// Uses the stored chapter progress, or the first chapter when none is stored. It returns
		// -1 if the name is empty, missing from the Chinese list, or matched by no item. Otherwise
		// it returns the page of the first item named by the English entry at the same index.
		string newChapter = ME.user.Query("chapter_cp") == null || string.IsNullOrEmpty(ME.user.Query("chapter_cp").AsString)?Logic.InstanceM.GetFirstChapterCnName():ME.user.Query("chapter_cp").AsString;
		if(string.IsNullOrEmpty(newChapter))
		{
			return -1;
		}
		int chapterIndex = Logic.InstanceM.chapterCnList.IndexOf(newChapter);
		if(chapterIndex < 0)
			return -1;
		newChapter = Logic.InstanceM.chapterEnList[chapterIndex];
		System.Collections.Generic.List<WorldMapItem> list = mapItemlist.itemList.FindAll(delegate(WorldMapItem c) {
			return c.instanceName == newChapter;
		});
		
		if(list == null || list.Count == 0)
		{
			return -1;
		}
		
		return list[0].page;
	}
	#endregion
	
	// 更新指定页的activeItem
	protected virtual void UpdatePage(int page)
	{
		if(mapItemlist == null)
			return;
		
		System.Collections.Generic.List<WorldMapItem> list = mapItemlist.itemList.FindAll(delegate(WorldMapItem c) {
			return c.page == page;
		});
		
		foreach(WorldMapItem item in mapItemlist.itemList)
		{
			if(list.Contains(item))
			{
				item.SetVisible();
			}
			else
			{
				item.gameObject.SetActive(false);
				item.isActive = false;
			}
		}
	}
	
	/// <summary>
	/// Returns the existing component, adding one only when absent.
	/// </summary>
	public static T Get<T>(GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
        return comp;
    }
	
}
