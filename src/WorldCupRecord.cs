/*
 * Match-result list with up to four rows per page. In the group stage, each of eight pages shows
 * one group letter's finished matches from WorldCupM.worldCupRecord, read as a mapping keyed by
 * letter. In the knockout stage the same field is read as a flat array, paged four at a time.
 * Awake defers setup through Scheduler.Call, sizes the page count, renders the first page and
 * hooks up the arrow buttons.
 */
using UnityEngine;
using System;
using Logic;
using System.Collections.Generic;

public class WorldCupRecord : MonoBehaviour
{
    const int MAX_ROW = 4;
    public List<GameObject> recordItems;
    public GameObject prePage;
    public GameObject nextPage;
    public UILabel pageLabel;
    public UILabel titleLabel;
    int pageIndex = 0;
    int pageSize = 8;
    public UIGrid grid;

    Logic.LPC.LPCArray recordData;

    void Awake()
    {
        Scheduler.Call(() =>
        {
            InitItems();

            if(WorldCupM.worldCupType == WorldCupType.IsGroup)
            {
                titleLabel.text = string.Format(L.WorldCupRecord_2, "A");
                pageSize = 8;
            }
            else
            {
                titleLabel.text = L.WorldCupRecord_1;

                if(WorldCupM.worldCupRecord == null)
                {
                    pageSize = 0;
                }
                else
                {
                    // The knockout page count rounds up: 9 records give ceil(9 / 4) = 3 pages, and
                    // an empty or missing list still gets one page.
                    pageSize = (int)Math.Ceiling(WorldCupM.worldCupRecord.AsArray.Count / (double)MAX_ROW);
                }
                if(pageSize == 0)
                {
                    pageSize = 1;
                }
            }

            ShowRecord();

            prePage.GetComponent<CButton>().ClickHandler += this.PageDown;
            nextPage.GetComponent<CButton>().ClickHandler += this.PageUp;
        });
    }

    void InitItems()
    {
        foreach(GameObject i in recordItems)
        {
            i.AddComponent<WorldCupRecordItem>();
        }
    }

    public void ShowRecord()
    {
		if (!gameObject.activeInHierarchy)
		{
			return;
		}

		// The arrow sprites switch to the grayed variant at the first and last page.
		if(pageIndex > 0)
        {
            prePage.GetComponent<UISprite>().spriteName = "箭头";
        }
        else
        {
            prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        }

        if(pageIndex < pageSize - 1)
        {
            nextPage.GetComponent<UISprite>().spriteName = "箭头";
        }
        else
        {
            nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
        }

        pageLabel.text = string.Format(L.WorldCupRecord_3, pageIndex + 1, pageSize);

        if (WorldCupM.worldCupType == WorldCupType.IsGroup)
        {
            ShowGroupRecord();
        }
        else
        {
            ShowFinalsRecord();
        }
    }

    public void ShowGroupRecord()
    {
        string 字母 = ((char)(65 + pageIndex)).ToString();
        titleLabel.text = string.Format(L.WorldCupRecord_2, 字母);

        // Matches are copied into a new array, so unfinished ones can be removed without changing
        // the array in WorldCupM.worldCupRecord.
        recordData = Logic.LPC.LPCValueFactory.CreateArray().AsArray;
        if (WorldCupM.worldCupRecord.AsMapping.ContainsKey(字母))
        {
            foreach (var v in WorldCupM.worldCupRecord.AsMapping[字母].AsArray.Values)
            {
                recordData.Add(v);
            }
        }

        // 去掉未结束的比赛
        for(int j = 0; j < recordData.Count; ++j)
        {
            if(recordData[j].AsMapping["is_over"].AsInt == 0)
            {
                recordData.RemoveAt(j);
                // Stepping j back rechecks the element that shifted into the removed slot; without
                // it, the second of two adjacent unfinished matches would be skipped.
                --j;
            }
        }

        // Only the first four finished matches are shown, since a group page has no further
        // paging.
        for (int i = 0; i < 4; ++i )
        {
            if(i < recordData.Count)
            {
                recordItems[i].GetComponent<WorldCupRecordItem>().SetData(recordData[i]);
            }
            else
            {
                recordItems[i].GetComponent<WorldCupRecordItem>().SetData(null);
            }
        }
    }

    public void ShowFinalsRecord()
    {
        titleLabel.text = L.WorldCupRecord_1;

        for (int i = 0; i < MAX_ROW; ++i)
        {
            // Row i on page p shows record i + 4p, so page 2, row 1 shows record 9.
            int index = i + pageIndex * MAX_ROW;
            if(WorldCupM.worldCupRecord != null && index < WorldCupM.worldCupRecord.AsArray.Count)
            {
                recordItems[i].GetComponent<WorldCupRecordItem>().SetData(WorldCupM.worldCupRecord.AsArray[index]);
            }
            else
            {
                recordItems[i].GetComponent<WorldCupRecordItem>().SetData(null);
            }
        }
    }

    void PageDown(GameObject sender)
    {
        if(pageIndex <= 0)
        {
            return;
        }

        --pageIndex;
        ShowRecord();
    }

    void PageUp(GameObject sender)
    {
        if(pageIndex >= pageSize - 1)
        {
            return;
        }

        ++pageIndex;
        ShowRecord();

    }
}
