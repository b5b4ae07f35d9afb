/*
 * Shows battle records four per page, newest first, on group items that it turns into
 * GodRecordItem components. Records come from GodKingdomM.GodRecordData in Start and from the
 * "msg_get_god_kingdom_log" reply, whose hook replaces the list and redraws the current page.
 * Every redraw goes through ShowGroup, which fills the items and sets the arrow sprites and page
 * label. The page buttons step pageIndex within range and then redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class GodKingdomRecordPanel : MonoBehaviour {

    private const int PAGE_SIZE = 4;
    public List<GameObject> groupItems;
    public GameObject prePage;
    public GameObject nextPage;
    public UILabel pageLabel;
    private int pageIndex = 0;

    public UIGrid grid;
     
    //排序好的战斗记录LPC列表
    private LPCValue recordData;
    // Use this for initialization
	void Awake () 
    {
        Scheduler.Call(() =>
        {
            this.InitItems();
            // The hook key is this object's instance ID, so OnDestroy removes exactly this
            // registration.
            MsgM.RegisterDoneHook("msg_get_god_kingdom_log", this.gameObject.GetInstanceID().ToString(), (string cmd, LPCValue para) =>
            {
                // A reply without a mapping or without the log field keeps the old list but still
                // redraws.
                if (para != null && para.IsMapping && para.AsMapping["god_kingdom_log"] != null)
                {
                    this.recordData = para.AsMapping["god_kingdom_log"];
                }
                
                this.UpdateMember(pageIndex);
                if (grid != null)
                {
                    grid.Reposition();
                }
            });
            UpdateMember(0);

            prePage.GetComponent<CButton>().ClickHandler += this.PageDown;
            nextPage.GetComponent<CButton>().ClickHandler += this.PageUp;
        });

	}

    void Start()
    {
        Scheduler.Call(() =>
        {
            if (GodKingdomM.GodRecordData != null)
            {
                this.recordData = GodKingdomM.GodRecordData;
            }
            
            UpdateMember(0);
        });
    }
    
    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            MsgM.RemoveDoneHook("msg_get_god_kingdom_log", this.gameObject.GetInstanceID().ToString());
        });
    }
	
    /// <summary>
    /// 初始化所有记录项
    /// </summary>
	private void UpdateMember(int index)
    {
        if(!gameObject.activeInHierarchy)
            return;
        
        this.ShowGroup(index);
        
        // The selection is static and shared by every record item; with none yet, the first slot
        // is selected, otherwise the old one is marked again.
        if(GodRecordItem.selectedItem == null)
        {
            this.groupItems[0].GetComponent<GodRecordItem>().SetSelected(true);
        }
        else
        {
            GodRecordItem.selectedItem.SetSelected(true);
        }
    }
    
    private void InitItems()
    {
        foreach( GameObject ob in this.groupItems)
        {
            ob.AddComponent<GodRecordItem>();
        }
    }
    
    /// <summary>
    /// 切换page，每页显示PAGE_SIZE
    /// </summary>
    /// <param name="page"></param>
    public void ShowGroup(int page)
    {
        if(!gameObject.activeInHierarchy)
            return;
        
        if (this.recordData == null)
        {

            this.prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            this.nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            return;
        }

        this.pageIndex = page;

        int i = page * PAGE_SIZE;
        for (int index = 0; index < PAGE_SIZE; ++index)
        {
            // Slots read backwards from the array end: with 10 records, page 0 shows entries 9 to
            // 6, and page 2 shows 1 and 0 and clears the last two slots.
            int rid = this.recordData.AsArray.Count - (i + index);
            if (rid > 0)
            {
                this.groupItems[index].GetComponent<GodRecordItem>().SetData(this.recordData.AsArray[rid - 1]);
            }
            else
            {
                this.groupItems[index].GetComponent<GodRecordItem>().SetData(null);
            }
            
        }

        if (page > 0)
        {
            this.prePage.GetComponent<UISprite>().spriteName = "箭头";
        }
        else
        {
            this.prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        }

        // The next arrow lights only if records remain past this page; with 10 records, page 1
        // checks 10 > 8 and page 2 checks 10 > 12.
        if (this.recordData.AsArray.Count > i + PAGE_SIZE)
        {
            this.nextPage.GetComponent<UISprite>().spriteName = "箭头";
        }
        else
        {
            this.nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        }

        // The page count is (Count - 1) / 4 + 1, so 10 records give 3 pages and an empty list
        // gives 1.
        this.pageLabel.text = string.Format(L.GodKingdomRecordPanel_1, page + 1, (this.recordData.AsArray.Count - 1) / 4 + 1);
    }
    
    /// <summary>
    /// 上一页
    /// </summary>
    /// <param name="sender"></param>
    private void PageDown(GameObject sender)
    {
        if (this.pageIndex <= 0)
            return;

        --this.pageIndex;
        ShowGroup(this.pageIndex);
    }
    
    /// <summary>
    /// 下一页
    /// </summary>
    /// <param name="sender"></param>
    private void PageUp(GameObject sender)
    {
        // Stops when the next page would start at or beyond the record count.
        if (this.recordData == null || this.recordData.AsArray == null || this.recordData.AsArray.Count <= (this.pageIndex + 1) * PAGE_SIZE)
            return;

        ++this.pageIndex;
        ShowGroup(this.pageIndex);
    }


}
