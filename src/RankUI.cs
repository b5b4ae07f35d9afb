/*
 * Drives a leaderboard screen with tabs for ladder, level and pet rankings, shown five records per
 * page. Awake builds the info panel and background, wires the page arrows and registers two
 * server-reply hooks keyed by this object's instance ID, which OnDestroy removes. A tab click in
 * ShowRankData either shows records cached in RankM or clears that cache and sends CmdGetTop. The
 * MSG_TOP reply then flows through UpdateData into recordData and ShowRecords. Clicking a row
 * sends CmdGetTopTargetInfo, and a valid reply opens the RankAttribute screen after the tab and
 * page are saved in the static curPos, which the next InitMenu reads to reopen the same view.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class RankUI : MonoBehaviour
{
    private const int PAGE_SIZE = 5;

    /// <summary>
    /// Static, so it outlives this screen: element 0 holds the record type string and element 1 the
    /// page index as a boxed int. ShowRankAttribute fills it, and InitMenu reads it and then
    /// replaces it with an empty array.
    /// </summary>
    static object[] curPos = new object[2];
    private void Awake()
    {
        Scheduler.Call(() =>
        {
            singleton = this;
            GameObject infoPanelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            // The info panel and the background are both instantiated under the child named Panel.
            GameObject infopanelInstance = GameObjectLoader.InstantiateLayer(infoPanelPrefab, gameObject.transform.FindChild("Panel"));
            this.infoPanel = infopanelInstance.GetComponent<ScrollInfoPanel>();
            this.infoPanel.AddAttribInfo("money", this.moneyIcon);
            this.infoPanel.AddAttribInfo("gem", this.gemIcon);
            // The return button shows FunctionSelect again if one exists, then destroys this whole
            // screen, which runs OnDestroy and removes the hooks.
            this.infoPanel.AddButton(this.returnBtn,
                delegate(int index)
                {
                    if (null != FunctionSelect.singleton)
                    {
                        FunctionSelect.singleton.Show();
                    }

                    Object.Destroy(gameObject);
                });

            GameObject groundPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(groundPrefab, gameObject.transform.FindChild("Panel"));

            // prePage is wired to PageDown, which lowers the page index, and nextPage to PageUp,
            // which raises it.
            prePage.GetComponent<CButton>().ClickHandler += this.PageDown;
            nextPage.GetComponent<CButton>().ClickHandler += this.PageUp;

            // Both hooks use the instance ID string as their key, so OnDestroy can remove exactly
            // these two registrations.
            MsgM.RegisterDoneHook("MSG_TOP", gameObject.GetInstanceID().ToString(),
                delegate (string cmd, LPCValue para)
                {
                    UpdateData(para);
                });

                MsgM.RegisterDoneHook("MSG_NOTIFY_TOP_TARGET_INFO", gameObject.GetInstanceID().ToString(),
                delegate(string cmd, LPCValue para)
                {
                    // A reply without a mapping that holds target_info with a rid is dropped
                    // without any message.
                    if (para == null || !para.IsMapping ||
                        para.AsMapping["target_info"] == null ||
                        !para.AsMapping["target_info"].IsMapping ||
                        para.AsMapping["target_info"].AsMapping["rid"] == null)
                    {
                        return;
                    }

                    // A target with a missing or empty formation array gets a message instead of
                    // the attribute screen.
                    if (para.AsMapping["target_info"].AsMapping["formation"] == null ||
                        para.AsMapping["target_info"].AsMapping["formation"].AsArray.Count == 0)
                    {
                        MessageM.ShowMessage(L.RankUI_18);
                        return;
                    }

                    ShowRankAttribute(para);
                    // Resetting ti lifts the row-click throttle in SetRecordSelected once the
                    // details have been shown.
                    ti = 0;
                });
        });
    }

    // Use this for initialization
    void Start()
    {
        Scheduler.Call(() =>
        {
            InitMenu();
        });
    }

    private void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            MsgM.RemoveDoneHook("MSG_TOP", gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("MSG_NOTIFY_TOP_TARGET_INFO", gameObject.GetInstanceID().ToString());
        });
    }


    public List<GameObject> menus;
    public List<GameObject> groupItems;

    public GameObject prePage;
    public GameObject nextPage;
    public UILabel pageLabel;
    public UILabel rankInfo;

    private int pageIndex = 0;

    private LPCArray recordData;
    private string recordType;

    public static RankUI singleton;
    public ScrollInfoPanel infoPanel;
    /// <summary>
    /// Tick of the last accepted row click. SetRecordSelected ignores clicks less than 5000 ticks
    /// after it.
    /// </summary>
    int ti = 0;
    public Texture returnBtn;
    public Texture moneyIcon;
    public Texture gemIcon;

    /// <summary>
    /// Index into menus of the active tab. It starts at -1, so the first ShowRankData call is never
    /// skipped.
    /// </summary>
    private int selectedIndex = -1; 

    /// <summary>
    /// Tab captions are applied by position, so menus can hold at most four entries.
    /// </summary>
    private string[] labels = new string[] { L.RankUI_14, L.RankUI_15, L.RankUI_16, L.RankUI_17 };

    private void InitMenu()
    {
        for (int i = 0; i < menus.Count; ++i)
        {
            GameObject menu = menus[i];

            GameObject label = U3DUtil.FindChild(menu, "Label");
            if (label != null && label.GetComponent<UILabel>() != null)
            {
                label.GetComponent<UILabel>().text = labels[i];
            }

            // The fourth tab is grayed and loses its collider so it cannot be clicked, and it gets
            // no ShowRankData handler.
            if (i == 3)
            {
                GrayCtr.StartGray(menu);
                if (menus[i].GetComponent<BoxCollider>() != null)
                {
                    GameObject.DestroyImmediate(menus[i].GetComponent<BoxCollider>());
                }
            }
            else
            {
                menus[i].GetComponent<CButton>().ClickHandler += this.ShowRankData;
            }
        }

        for (int i = 0; i < groupItems.Count; ++i)
        {
            // Each row receives a new CButton that routes clicks to SetRecordSelected.
            groupItems[i].AddComponent<CButton>().ClickHandler += this.SetRecordSelected;
        }
        //判断是否为转单位置
        if (curPos != null && curPos[0] != null)
        {
            if (curPos[1] != null)
            {
                // The saved page is set before the tab opens, so ShowRankData shows cached records
                // on that page.
                pageIndex = (int)curPos[1];
            }
            switch (curPos[0].ToString())
            {
                case "ladder":
                    ShowRankData(menus[0]);
                    break;
                case "level":
                    ShowRankData(menus[1]);
                    break;
                case "pet":
                    ShowRankData(menus[2]);
                    break;
            }
            // Replacing curPos means the saved view is restored only once. Later openings fall to
            // the ladder tab.
            curPos = new object[2];
        }
        else
        {
            ShowRankData(menus[0]);
        }

        ShowMyRankInfo();
    }

    private void ShowRankData(GameObject sender)
    {
        // Clicking the tab that is already active does nothing, so no second request is sent.
        if (selectedIndex == menus.IndexOf(sender))
        {
            return;
        }

        selectedIndex = menus.IndexOf(sender);

        SetMenuSelected(sender);

        switch (selectedIndex)
        {
            case 0:
                recordType = "ladder";
                // The server is asked again when RankM flags this tab for refresh or holds no data
                // for it. Nulling the cache first lets UpdateData fill it from the MSG_TOP reply.
                // Otherwise the cached list is shown at the current pageIndex, which switching
                // tabs does not reset.
                if ((RankM.autoRefresh[0]) || RankM.ladderRankData == null || RankM.ladderRankData.Count == 0)
                {
                    RankM.ladderRankData = null;
                    Operation.CmdGetTop.Go("ladder");
                }
                else
                {
                    recordData = RankM.ladderRankData;
                    ShowRecords(pageIndex);
                }
                infoPanel.UpdateText(L.RankUI_19);
                break;
            case 1:
                recordType = "level";
                // Same refresh-or-cache choice as the ladder tab, using RankM's level list and
                // refresh flag 1.
                if ((RankM.autoRefresh[1]) || RankM.levelRankData == null || RankM.levelRankData.Count == 0)
                {
                    RankM.levelRankData = null;
                    Operation.CmdGetTop.Go("level");
                }
                else
                {
                    recordData = RankM.levelRankData;
                    ShowRecords(pageIndex);
                }
                infoPanel.UpdateText(L.RankUI_19);
                break;
            case 2:
                recordType = "pet";
                // Same refresh-or-cache choice, using the pet list and refresh flag 2.
                if ((RankM.autoRefresh[2]) || RankM.petRankData == null || RankM.petRankData.Count == 0)
                {
                    RankM.petRankData = null;
                    Operation.CmdGetTop.Go("pet");
                }
                else
                {
                    recordData = RankM.petRankData;
                    ShowRecords(pageIndex);
                }
                // The pet tab sets a different info-panel text from the other two tabs.
                infoPanel.UpdateText(L.RankUI_20);
                break;
            default:
                break;
        }
    }

    private void SetMenuSelected(GameObject menu)
    {
        // The fourth tab never changes the highlight.
        if (selectedIndex == 3)
        {
            return;
        }

        // Afterwards only the given menu's SelectOb child is active. Menus without that child are
        // left alone.
        foreach (GameObject item in menus)
        {
            if (item != null)
            {
                GameObject select = U3DUtil.FindChild(item, "SelectOb");
                if (select != null)
                {
                    if (item == menu)
                    {
                        select.SetActive(true);
                    }
                    else
                    {
                        select.SetActive(false);
                    }
                }
            }
        }
    }

    private void SetRecordSelected(GameObject sender)
    {
        if (null == groupItems)
        {
            return;
        }

        for (int j=0;j< groupItems.Count;++j)
        {
	        GameObject item = groupItems[j];
            if (item == null)
                continue;

            GameObject select = U3DUtil.FindChild(item, "SelectOb");
            if (null == select)
                continue;

            if (item == sender)
            {
                LPCValue lpcSel = null;
                // Rows map to records by page: slot j on page p is record p * 5 + j, so slot 3 on
                // page 2 is record 13. Slots past the end have no record, and a click on them is
                // ignored.
                if (recordData != null && pageIndex * 5 + j < recordData.Count)
                {
                    lpcSel = recordData[pageIndex*5+j];
                }
                if (null == lpcSel)
                {
                    return;
                }
                // Throttle: a click within 5000 ticks of the last accepted one is dropped. For
                // example, with ti at 10000 and Tick at 14000 the gap is 4000, so nothing is sent.
                if (GameUtil.Tick - ti < 5000)
                {
                    return;
                }
                ti = GameUtil.Tick;
                ShowSelectInfo(recordType, lpcSel);
                // Element 1 of the record is sent as a string together with the record type. The
                // reply arrives through the MSG_NOTIFY_TOP_TARGET_INFO hook registered in Awake.
                Operation.CmdGetTopTargetInfo.Go(lpcSel.AsArray[1].AsString, recordType);
            }
            else
            {
                // The SelectOb of every other row is switched off.
                select.SetActive(false);
            }   
        }
    }

    private void ShowSelectInfo(string style, LPCValue data)
    {

        string str = string.Empty;

        if (data != null)
        {
            string rankStr = string.Empty;
            string nameStr = string.Empty;

            switch (style)
            {
                case "ladder":
                    if (data.AsArray[0] != null)
                    {
                        rankStr = data.AsArray[0].AsInt.ToString();
                    }

                    if (data.AsArray[2] != null)
                    {
                        nameStr = string.Format("{0}{1}", "[ffc75a]", data.AsArray[2].AsString);
                    }

                    int per = 0;

                    int count = data.AsArray[7].AsInt;
                    int win = data.AsArray[6].AsInt;
                    if (count != 0)
                    {
                        per = (win * 100 / count);
                    }

                    str += string.Format("{0}{1}（{2}）", "[ffc75a]", nameStr, Logic.PlayerStyle.DescCN(data.AsArray[3].AsInt));
                    str += string.Format(L.RankUI_7, "[d9d9d9]", data.AsArray[4].AsInt, rankStr,
                                         per,
                                         data.AsArray[5].AsInt);
                    break;
                case "level":
                    if (data.AsArray[0] != null)
                    {
                        rankStr = data.AsArray[0].AsInt.ToString();
                    }

                    if (data.AsArray[2] != null)
                    {
                        nameStr = string.Format("{0}{1}", "[ffc75a]", data.AsArray[2].AsString);
                    }

                    str += string.Format("{0}{1}（{2}）", "[ffc75a]", nameStr, Logic.PlayerStyle.DescCN(data.AsArray[3].AsInt));

                    str += string.Format(L.RankUI_8, "[d9d9d9]", data.AsArray[4].AsInt, rankStr,
                        data.AsArray[6].AsInt,
                        data.AsArray[5].AsInt);

                    break;
                case "pet":
                    if (data.AsArray[0] != null)
                    {
                        rankStr = data.AsArray[0].AsInt.ToString();
                    }

                    if (data.AsArray[8] != null)
                    {
                        int petClassID = data.AsArray[8].AsInt;
                        IRow petRow = GameConfig_monster.instance.FindByKey("class_id", petClassID);
                        if (petRow != null)
                        {
                            nameStr = string.Format("{0}{2}{1}", "[ffc75a]", petRow.Query<string>("name"), ColorLPC.GetNGUIColor(data.AsArray[7].AsInt));
                            string styleStr = MonsterStyle.GetStyleCN(petRow.Query<int>("style"));
                            str += string.Format("{0}（{1}）", nameStr, styleStr);
                            str += string.Format(L.RankUI_9, "[d9d9d9]", data.AsArray[4].AsInt,
                                rankStr,
                                data.AsArray[2].AsString,
                                data.AsArray[6].AsInt);

                        }
                    }
                    break;
            }
        }
    }

    private void ShowRankAttribute(LPCValue data)
    {

        FullScreenUICtr.Open("prefabs/Rank/RankAttribute",
          delegate(GameObject prefab)
          {
              // The screen is attached only when both the FunctionSelect and PlayerSelector
              // singletons exist. FunctionSelect is hidden while it shows.
              if (null != FunctionSelect.singleton && null != PlayerSelector.singleton)
              {
                  FunctionSelect.singleton.Hide();

                  GameObject go = FullScreenHardPoint.Attack(prefab);
                  if (go != null && go.GetComponent<RankAttributeUI>() != null)
                  {
                      RankAttributeUI attributeUI = go.GetComponent<RankAttributeUI>();
                      if (attributeUI != null)
                      {
                          attributeUI.Init(data);
                          // Saving the tab and page here lets the next RankUI reopen the same view
                          // through InitMenu.
                          curPos[0] = recordType;
                          curPos[1] = pageIndex;
                      }
                  }
              }
          });

    }

    /// <summary>
    /// Switches off every row's SelectOb. ShowRecords calls this at its end, so no highlight
    /// carries over to another page.
    /// </summary>
    private void ClearSelect()
    {
        for(int i=0;i<groupItems.Count;++i)
        {
            GameObject item = groupItems[i];
            if (item == null)
            {
                continue;
            }

            GameObject select = U3DUtil.FindChild(item, "SelectOb");
            if (select != null)
            {
                select.SetActive(false);
            }
        }
    }

    void UpdateData(LPCValue para)
    {
        // RankM stores the reply first. This method then points recordData at the list for the
        // active tab and shows page 0. An unknown recordType leaves recordData unchanged.
        RankM.UpdateData(para);

        switch (recordType)
        {
            case "ladder":
                recordData = RankM.ladderRankData;
                break;
            case "level":
                recordData = RankM.levelRankData;
                break;
            case "pet":
                recordData = RankM.petRankData;
                break;
            default:
                break;
        }
        ShowRecords(0);
    }

    void PageDown(GameObject sender)
    {
        // At page 0 there is no lower page to show.
        if (pageIndex <= 0)
            return;
        ShowRecords(--pageIndex);
    }

    void PageUp(GameObject sender)
    {
        // Moves on only if records exist past the current page. With pageIndex 1 and 10 records,
        // the test 10 <= 10 blocks the move; with 11 records, page 2 opens.
        if (recordData == null || recordData.Count <= (pageIndex + 1) * 5)
            return;
        ShowRecords(++pageIndex);
    }

    private void ShowMyRankInfo()
    {
        if (rankInfo != null)
        {
            // A rank of zero or below shows the L.RankUI_2 text instead of a number.
            string rankLadder = RankM.myLadderRank > 0 ? ("   " + RankM.myLadderRank.ToString()) : L.RankUI_2;
            string rankLevel = RankM.myLevelRank > 0 ? ("   " + RankM.myLevelRank.ToString()) : L.RankUI_2;

            rankInfo.text = string.Format(L.RankUI_3, rankLadder, rankLevel, "[ffc75a]", "[d9d9d9]");
        }
    }

    public void ShowRecords(int page)
    {
        // With no data, both arrows get the same sprite name, and the rows, page label and
        // pageIndex keep their current values.
        if (recordData == null)
        {
            if (prePage != null && prePage.GetComponent<UISprite>() != null)
            {
                prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            }

            if (nextPage != null && nextPage.GetComponent<UISprite>() != null)
            {
                nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            }

            return;
        }
        pageIndex = page;
        int start = page * 5;

        // Always fills five rows, so groupItems needs at least five entries. Rows past the end, or
        // rows whose record is null, are cleared by passing null to SetItemInfo.
        for (int i = 0; i < 5; ++i)
        {
            int count = start + i;

            if (count >= recordData.Count || recordData[count] == null)
            {
                SetItemInfo(groupItems[i], null);
            }
            else
            {
                SetItemInfo(groupItems[i], recordData[count]);
            }
        }


        if (prePage != null && prePage.GetComponent<UISprite>() != null)
        {
            if (page > 0)
            {
                prePage.GetComponent<UISprite>().spriteName = "箭头";
            }
            else
            {
                prePage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            }
        }

        if (nextPage != null && nextPage.GetComponent<UISprite>() != null)
        {
            // nextPage changes sprite only when records exist beyond this page, which matches the
            // test in PageUp.
            if (recordData.Count > start + 5)
            {
                nextPage.GetComponent<UISprite>().spriteName = "箭头";
            }
            else
            {
                nextPage.GetComponent<UISprite>().spriteName = "箭头（置灰）";
            }
        }

        // The page count is (Count - 1) / 5 + 1 with integer division. 12 records give 3 pages and
        // 5 records give 1. An empty list also gives 1, because -1 / 5 truncates to 0.
        pageLabel.text = string.Format(L.GroupRecordPanel_3, page + 1, (recordData.Count - 1) / 5 + 1);

        ClearSelect();
    }

    private void SetItemInfo(GameObject item, LPCValue data)
    {
        if (item == null)
            return;

        GameObject icon = U3DUtil.FindChild(item, "Icon");
        if (icon != null)
        {
            // The Icon child is hidden for empty rows. SetIcon then returns early, so no texture
            // is loaded for them.
            icon.SetActive(data != null);
        }

        string rank = string.Empty;
        string name = string.Empty;
        string desc = string.Empty;

        desc = GetLable(out rank, out name, data);
        // Ladder and level descriptions get an eight-space indent; pet descriptions do not.
        if (recordType != "pet")
        {
            desc = "        " + desc;
        }


        SetLable(item, "Icon/Rank", rank);
        SetLable(item, "Name", name);
        SetLable(item, "Desc", desc);

        SetIcon(item, data);
    }

    private void SetLable(GameObject ob, string type, string content)
    {
        GameObject label = U3DUtil.FindChild(ob, type);
        if (label != null && label.GetComponent<UILabel>() != null)
        {
            label.GetComponent<UILabel>().text = content;
        }
    }

    private void SetIcon(GameObject item, LPCValue data)
    {
        if (data == null || !data.IsArray || string.IsNullOrEmpty(recordType))
            return;

        GameObject texNormal = U3DUtil.FindChild(item, "Icon/Icon");

        if (texNormal != null && texNormal.GetComponent<UITexture>() != null)
        {
            UITexture icon = texNormal.GetComponent<UITexture>();

            string tex = string.Empty;

            // Pet rows take their icon from the monster class ID at element 8. Other rows start
            // from the small player icon for element 3.
            if (recordType.Equals("pet") && data.AsArray[8] != null)
            {
                tex = TextureLoader.GetMonsterIconbyClassId(data.AsArray[8].AsInt);
            }
            else if (data.AsArray[3] != null)
            {
                tex = TextureLoader.GetPlayerSmallIcon(data.AsArray[3].AsInt);

                // A ladder record of exactly nine elements with a positive int at element 8 uses
                // that portrait instead. Otherwise, an eight-element record with a positive int at
                // element 7 uses that one. All other records keep the small icon.
                if (recordType.Equals("ladder") && data.AsArray.Count == 9 && data.AsArray[8] != null && data.AsArray[8].IsInt && data.AsArray[8].AsInt > 0)
                {
                    tex = TextureLoader.GetPlayerPortraitIcon(data.AsArray[8].AsInt);
                }
                else if (data.AsArray.Count == 8 && data.AsArray[7] != null && data.AsArray[7].IsInt && data.AsArray[7].AsInt > 0)
                {
                    tex = TextureLoader.GetPlayerPortraitIcon(data.AsArray[7].AsInt);
                }
            }


            // The texture arrives through a callback. The null check covers a texture component
            // destroyed before the download ends.
            ResourceCtr.DownLoad(tex,
                delegate(Object ob)
                {
                    if (icon != null)
                        icon.mainTexture = ob as Texture;
                },
                ResourceCtr.PRIORITY.NORMAL, 0);
        }
    }

    /// <summary>
    /// Returns the description line and outputs the rank and name text for one record, according to
    /// recordType. Null, non-array or unknown-type data yields three empty strings. So does a pet
    /// record whose element 8 is missing or has no row in GameConfig_monster.
    /// </summary>
    private string GetLable(out string rank, out string name, LPCValue data)
    {
        rank = string.Empty;
        name = string.Empty;

        if (data != null && data.IsArray)
        {
            if (recordType == "ladder")
            {
                if (data.AsArray[0] != null)
                {
                    rank = data.AsArray[0].AsInt.ToString();
                }

                if (data.AsArray[2] != null)
                {
                    name = string.Format(L.PropertyDescM_78, "[ffc75a]", data.AsArray[2].AsString);
                }

                int per = 0;

                int count = data.AsArray[7].AsInt;
                int win = data.AsArray[6].AsInt;
                if (count != 0)
                {
                    // The win percentage rounds down: 7 wins out of 20 gives 700 / 20 = 35. A
                    // count of zero leaves it at 0.
                    per = (win * 100 / count);
                }

                // The arguments are the style name from element 3, element 4, the percentage and
                // element 5, followed by three NGUI color tags used by the format.
                return string.Format(L.RankUI_4, Logic.PlayerStyle.DescCN(data.AsArray[3].AsInt), data.AsArray[4].AsInt, per,
                    data.AsArray[5].AsInt,
                    "[b6ff83]", "[df624d]", "[d9d9d9]");
            }
            else if (recordType == "level")
            {
                if (data.AsArray[0] != null)
                {
                    rank = data.AsArray[0].AsInt.ToString();
                }

                if (data.AsArray[2] != null)
                {
                    // A level row's name is the color tag followed by element 2 inside the bracket
                    // characters.
                    name = string.Format("{0}【{1}】", "[ffc75a]", data.AsArray[2].AsString);
                }

                return string.Format(L.RankUI_5, Logic.PlayerStyle.DescCN(data.AsArray[3].AsInt), data.AsArray[4].AsInt,
                                    data.AsArray[6].AsInt,
                                    data.AsArray[5].AsInt,
                                    "[b6ff83]", "[df624d]", "[d9d9d9]");
            }
            else if (recordType == "pet")
            {
                if (data.AsArray[0] != null)
                {
                    rank = data.AsArray[0].AsInt.ToString();
                }

                if (data.AsArray[8] != null)
                {
                    int petClassID = data.AsArray[8].AsInt;
                    IRow petRow = GameConfig_monster.instance.FindByKey("class_id", petClassID);
                    if (petRow != null)
                    {
                        // A pet row's name combines the config row's name with the color tag
                        // derived from element 7.
                        name = string.Format("{0}{2}【{1}】", "[ffc75a]",
                            petRow.Query<string>("name"),
                            ColorLPC.GetNGUIColor(data.AsArray[7].AsInt));

                        string styleStr = MonsterStyle.GetStyleCN(petRow.Query<int>("style"));
                        return string.Format(L.RankUI_6, "[b6ff83]", styleStr,
                                                        data.AsArray[4].AsInt,
                                                        data.AsArray[2].AsString,
                                                        data.AsArray[6].AsInt,
                                                        "[df624d]", "[d9d9d9]");

                    }
                }
            }
        }
        return string.Empty;
    }
}
