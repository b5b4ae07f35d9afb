/*
 * Runs the portrait shop screen. The player picks a rental length of 7, 15 or 30 days, and the
 * shop pages through the matching config rows in a reused pool of PortraitItem slots. ShowShopList
 * filters and caches rows in listData, recomputes the page count, fills each slot and selects the
 * first one. Selecting a slot calls ShowInfoDesc through singleton. A trigger on
 * "user_portrait_info" refreshes the selected item and the current-portrait view after a purchase.
 * Awake builds the first list before Start calls ShowCurPortrait, which depends on the list's last
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using LPC = Logic.LPC;
using static Logic.Operation;

public class PortraitShop : MonoBehaviour
{
    public ScrollInfoPanel infoPanel;
    public GameObject sevDaysBtn;
    public GameObject fifDaysBtn;
    public GameObject thirDaysBtn;
    public UIGrid grid;
    public GameObject shopItem;
    /// <summary>
    /// The chosen rental length in days. It is static, so it is shared by every shop instance and
    /// kept between openings.
    /// </summary>
    private static int daysType = 7;
    /// <summary>
    /// A pool of slot objects that is reused across pages. Slots are created only when a page needs
    /// more than exist.
    /// </summary>
    private List<GameObject> items = new List<GameObject>();
    /// <summary>
    /// Rows for the current daysType, with the player's own portrait row appended last.
    /// </summary>
    private List<IRow> listData = new List<IRow>();

    public int pageSize = 6;
    public int curPage = 1;
    public int maxPage = 5;

    private static GameObject lastSelectOb;

    public UILabel curPorDesc;
    public UITexture curPorIcon;
    public static PortraitShop singleton;
    public UILabel label2,label3;

    public CButton leftArrow;
    public CButton rightArrow;
    public UILabel pageLabel;
    public Texture returnIcon;
    public Texture moneyIcon;
    public Texture gemIcon;



    #region mono回调函数
    /// <summary>
    /// Sets singleton first, because ShowShopList, run at the end of this block, selects an item,
    /// and that selection calls back into singleton.
    /// </summary>
    void Awake()
    {
        Scheduler.Call(() => {
            singleton = this;

            label2.text = L.PortraitShop_2;
            label3.text = L.PortraitShop_3;

            sevDaysBtn.GetComponent<CButton>().ClickHandler += SevDaysBtnClicked;
            fifDaysBtn.GetComponent<CButton>().ClickHandler += FifDaysBtnClicked;
            thirDaysBtn.GetComponent<CButton>().ClickHandler += ThirDaysBtnClicked;

            GameObject go = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject processor = GameObjectLoader.InstantiateLayer(go, transform);
            infoPanel = processor.GetComponent<ScrollInfoPanel>();

            GameObject bkgGo = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(bkgGo, transform.FindChild("Panel"));

            infoPanel.AddAttribInfo("money", moneyIcon);
            infoPanel.AddAttribInfo("gem", gemIcon);

            infoPanel.AddButton(returnIcon, (index) =>
            {
                OpenAttribUI();
            });

            //头象信息改变
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "user_portrait_info" }, new Task((para,list) =>
            {
                if (PortraitItem.selectdItem != null) //刷新当前详细信息和购买按钮
                {
                    PortraitItem.selectdItem.SetBuyBtn();
                    ShowInfoDesc(PortraitItem.selectdItem.data);
                    ShowCurPortrait();
                }          
            }));

            // Builds the first list with the 7-day filter, which also fills listData for Start.
            SevDaysBtnClicked(null);
        });
    }

    void Start()
    {
        Scheduler.Call(() => {

            ShowCurPortrait();
            // With pageSize 0, no arrows are wired.
            if (pageSize != 0)
            {
                // The pages wrap around: at maxPage, curPage is set to 0 and the pre-increment
                // shows page 1.
                rightArrow.ClickHandler += (GameObject sender) =>
                {
                    if (curPage == maxPage)
                    {
                        curPage = 0;
                    }
                    pageLabel.text = string.Format("{0}/{1}", ++curPage, maxPage);
                    ShowShopList();
                };
                leftArrow.ClickHandler += (GameObject sender) =>
                {
                    // At page 1, curPage is set to maxPage + 1 and the pre-decrement shows
                    // maxPage.
                    if (curPage == 1)
                    {
                        curPage = maxPage + 1;
                    }
                    pageLabel.text = string.Format("{0}/{1}", --curPage, maxPage);
                    ShowShopList();
                };
            }

        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() => {
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        });
    }
    #endregion

    private void ShowShopList()
    {
        IRow myPor = PortraitM.GetMyPorRow();
        // The cache is rebuilt when its first row's "time" no longer matches the chosen length.
        // For 7 days, for example, the test is against 7*24*60*60 = 604800 seconds.
        if (listData != null && listData.Count > 0 && listData[0].Query<int>("time") != daysType * 24 * 60 * 60)
        {
            listData = new List<IRow>();
        }
        //取得原始数据
        if (listData == null || listData.Count == 0)
        {
            foreach (IRow i in GameConfig_portrait.instance.Values)
            {
                if (i.Query<int>("time") == daysType * 24 * 60 * 60)
                {
                    listData.Add(i);
                }
            }
            // Appended last so ShowCurPortrait can use the final entry when the player has no
            // portrait id.
            listData.Add(myPor);
        }

        if (listData != null)
        {
            // The page count rounds up: 13 rows with pageSize 6 gives 2 full pages plus 1, so 3
            // pages.
            int count = listData.Count; 
            if (count % pageSize > 0)
            {
                maxPage = count / pageSize + 1;
            }
            else
            {
                maxPage = count / pageSize;
            }
        }

        // Switching lengths can shrink maxPage, so an out-of-range page falls back to 1.
        if (curPage > maxPage)
        {
            curPage = 1;
        }
        pageLabel.text = string.Format("{0}/{1}", curPage, maxPage);

        if (listData != null && listData.Count > 0)
        {
            for (int i = 0; i < pageSize; ++i)
            {
                // Page 2, slot 0 with pageSize 6 gives index 6. Slots past the end receive a null
                // row, and SetData hides them.
                int index = i + (curPage - 1) * pageSize;
                IRow lData = null;
                GameObject item = null;

                if (index < listData.Count)
                {
                    lData = listData[i + (curPage - 1) * pageSize];
                }

                if (items != null && items.Count > i)
                {
                    item = items[i];
                }
                else
                {
                    item = GameObjectLoader.InstantiateLayer(shopItem, grid.transform);
                }

                if (item == null)
                {
                    continue;
                }
                item.SetActive(true);

                PortraitItem clubUIItem = item.GetComponent<PortraitItem>();
                clubUIItem.SetData(lData);
                if (!items.Contains(item))
                {
                    items.Add(item);
                }
            }
        }

        // The first slot is always selected after a refresh, even if it is hidden, which updates
        // the detail panel.
        if (items != null && items.Count > 0)
        {           
            PortraitItem p = items[0].GetComponent<PortraitItem>();
            p.SetSelectd(true);
        }
        
        grid.Reposition();
    }

    public void ShowCurPortrait()
    {
        int myID = PortraitM.GetMyId();
        // With id 0, the last entry of listData is used, so the list must already be built.
        IRow data = myID == 0 ? listData[listData.Count - 1] : GameConfig_portrait.instance.FindByKey("id", myID);
        if (data == null)
        {
            return;
        }
        string iconId = data.Query<string>("icon");   
        string iconPath = string.Empty;
        if (System.Convert.ToInt32(iconId) == ME.user.QueryAttrib("style"))
        {
            iconPath = TextureLoader.GetPlayerSmallIcon(ME.user.QueryAttrib("style"));
        }
        else
        {
            iconPath = "Textures/monsterIcon/monstericon_" + iconId;
        }

        if (!string.IsNullOrEmpty(iconPath))
        {
            ResourceCtr.DownLoad(iconPath, texture =>
            {
                if (curPorIcon != null && data.Query<string>("icon") == iconId)
                {
                    curPorIcon.mainTexture = texture as Texture;
                }
            });
        }

        // When the row has no "attrib", a fixed text is shown; otherwise the property description
        // is built in the row's color.
        string color = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(data.Query<int>("color")));
        string attrib = data.Query<string>("attrib");
        if (curPorDesc != null)
        {
            if (string.IsNullOrEmpty(attrib))
            {
                curPorDesc.text = L.PortraitShop_9;
            }
            else
            {
                curPorDesc.text = PortraitM.GetPropDesc(attrib, color);
            }
        }
    }

    //设置该头象消息信息
    public void ShowInfoDesc(IRow row)
    {
        if (row == null)
        {
            return;
        }

        string infoDesc = string.Empty;
        // The "time" column is in seconds: 2592000 / 86400 gives 30 days, and 0 or less means
        // permanent.
        int porLifetime = row.Query<int>("time");
        int days = porLifetime / (24 * 60 * 60); //物品有效时间 
        string programeName = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(row.Query<int>("color")));

        infoDesc += string.Format(L.PortraitShop_4, programeName, row.Query<string>("name"));
        infoDesc += string.Format(L.PortraitShop_5, row.Query<string>("information"));

        if (days <= 0) //永久有效
        {
            infoDesc += L.PortraitShop_6;
        }
        else if (row.Query<int>("id") == PortraitM.GetMyId()) //已拥有
        {
            LPC.LPCValue porInfo = ME.user.Query("user_portrait_info");
            if (porInfo != null)
            {
                porLifetime = porInfo.AsArray[1].AsInt;
                System.TimeSpan tSpan = GameUtil.GetTimeSpan(porLifetime);
                infoDesc += string.Format(L.PortraitShop_7, tSpan.Days, tSpan.Hours, tSpan.Minutes);
            }
        }
        else
        {
            // For any other portrait, the gem price from the cost table is shown with the day
            // count.
            infoDesc += string.Format(L.PortraitShop_8, GameConfig_gem_cost_config.instance.FindByKey("id", row.Query<string>("price")).Query<int>("num"), days);
        }
        infoDesc += PortraitM.GetPropDesc(row.Query<string>("attrib"), programeName);

        infoPanel.UpdateText(infoDesc);
    }

    #region Button
    private void SevDaysBtnClicked(GameObject sender)
    {
        daysType = 7;
        SetBtnSelected(true, false, false);       
    }

    private void FifDaysBtnClicked(GameObject sender)
    {
        daysType = 15;
        SetBtnSelected(false, true, false);      
    }

    private void ThirDaysBtnClicked(GameObject sender)
    {
        daysType = 30;
        SetBtnSelected(false, false, true);     
    }

    /// <summary>
    /// Toggles each button's "Clicked" child and rebuilds the list for the new daysType. curPage is
    /// kept unless it now exceeds maxPage.
    /// </summary>
    private void SetBtnSelected(bool isSeven, bool isFifteen, bool isThirty)
    {
        U3DUtil.FindChild(sevDaysBtn, "Clicked").SetActive(isSeven);
        U3DUtil.FindChild(fifDaysBtn, "Clicked").SetActive(isFifteen);
        U3DUtil.FindChild(thirDaysBtn, "Clicked").SetActive(isThirty);

        ShowShopList();
    }
    #endregion
    /// <summary>
    /// 返回到属性界面上
    /// </summary>
    private void OpenAttribUI()
    {
        // The attribute layout is restored only when both FunctionSelect and PlayerSelector
        // singletons exist.
        FullScreenUICtr.Open("prefabs/Attribute/Attribute", prefab =>
        {
            if (FunctionSelect.singleton != null && PlayerSelector.singleton != null)
            {
                FunctionSelect.singleton.gameObject.SetActive(true);
                PlayerSelector.singleton.Show();
                FullScreenHardPoint.Attack(prefab);
            }
        });
    }
}
