using UnityEngine;

/// <summary>
/// Base of the social screen's paged panels (friends, search, requests): FriendUI calls
/// InitOnAwake and switches the panels with OpenPanel/ClosePanel; the page arrows step CurPage,
/// and setting CurPage redraws the list through RefreshItemList.
/// </summary>
public class FriendBaseControl : MonoBehaviour
{
    public UIGrid grid;
    public GameObject itemPrefab;
    public GameObject prevArrow;
    public GameObject nextArrow;

    public int curPage = 0;
    public int PageSize = 1;
    public int TotalNum = 0;
    public int TotalPage = 0;

    /// <summary>
    /// Setting the page redraws it.
    /// </summary>
    public int CurPage
    {
        get { return curPage; }
        set
        {
            curPage = value;
            RefreshItemList(curPage);
        }
    }

    void Start()
    {
        InitOnStart();
    }

    void OnDestroy()
    {
        ClearOnDestroy();
    }

    public virtual void InitOnAwake()
    {
        if (prevArrow != null)
        {
            U3DUtil.Get<CButton>(prevArrow).ClickHandler += delegate(GameObject sender)
            {
                if (curPage > 1)
                {
                    CurPage = curPage - 1;
                }
            };
        }
        if (nextArrow != null)
        {
            U3DUtil.Get<CButton>(nextArrow).ClickHandler += delegate(GameObject sender)
            {
                if (curPage < TotalPage)
                {
                    CurPage = curPage + 1;
                }
            };
        }
    }

    public virtual void InitOnStart()
    {
    }

    public virtual void ClearOnDestroy()
    {
    }

    public virtual void OpenPanel()
    {
        gameObject.SetActive(true);
        RefreshItemList(curPage);
    }

    public virtual void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Counts the pages (rounded up) and sets the arrows for the given page.
    /// </summary>
    protected virtual void RefreshItemList(int page)
    {
        TotalPage = PageSize <= 0 ? 0 : (TotalNum + PageSize - 1) / PageSize;
        InitArrow();
    }

    public void UpdatePage(int page)
    {
        RefreshItemList(page);
    }

    /// <summary>
    /// Entries on the given page (1-based): PageSize on full pages, the rest on the last, 0 past it.
    /// </summary>
    public int GetFriendNumOnPage(int page)
    {
        if (page <= 0)
        {
            return 0;
        }
        int count = TotalNum - (page - 1) * PageSize;
        return Mathf.Clamp(count, 0, PageSize);
    }

    public void InitArrow()
    {
        if (prevArrow != null)
        {
            prevArrow.SetActive(curPage > 1);
        }
        if (nextArrow != null)
        {
            nextArrow.SetActive(curPage < TotalPage);
        }
    }
}
