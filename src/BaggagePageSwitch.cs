/*
 * Pages through the bag 12 slots at a time. The deferred setup in Awake computes the page count
 * and wires both buttons. Each button moves page with wrap-around, updates the label and redraws
 * the bag container.
 */
using UnityEngine;
using Logic;

public class BaggagePageSwitch:MonoBehaviour
{
    public CButton pageUp;
    public CButton pageDown;
    public UILabel pageIndex;

    public int page;

    public BaggageContainerUI baggage;  //背包容器

    /// <summary>
    /// Overwritten during setup from the bag's slot count.
    /// </summary>
    public int MAX_PAGE = 3;
    void Awake()
    {
        Scheduler.Call(delegate()
        {
            //初始化页面数

            InitMaxPage();

            pageUp.ClickHandler += delegate(GameObject sender)
            {
                PageUp();
            };

            pageDown.ClickHandler += delegate(GameObject sender) 
            { 
                PageDown(); 
            };
        });
    }

    /// <summary>
    /// 根据当前可用格子数，计算最大页数
    /// 页数 = ceil（格子数/12）
    /// </summary>
    void InitMaxPage()
    {
        int size = ME.user.baggage.GetPageSize(1);   //当前可用格子
        // For example, 30 slots give ceil(2.5), which is 3 pages.
        MAX_PAGE = Mathf.CeilToInt(size / 12.0f);

        // page is zero-based, so the label shows it plus one.
        pageIndex.text = string.Format("{0}/{1}", page + 1, MAX_PAGE);
    }

    void PageUp()
    {
        page++;
        // Moving past the last page wraps to the first. PageDown wraps the other way, so with 3
        // pages, page 0 goes to 2.
        if (page >= MAX_PAGE)
        {
            page = 0;
        }
        pageIndex.text = string.Format("{0}/{1}", page + 1, MAX_PAGE);
        baggage.Redraw();
    }

    void PageDown()
    {
        page--;
        if (page < 0)
        {
            page = MAX_PAGE - 1;
        }
        pageIndex.text = string.Format("{0}/{1}", page + 1, MAX_PAGE);
        baggage.Redraw();
    }
}
