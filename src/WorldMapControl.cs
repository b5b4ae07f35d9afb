/*
 * A singleton world-map screen that owns six map panels, each tied to a tab button, and switches
 * between the panels and between pages within them. When no instance exists, Show loads the prefab
 * through FullScreenUICtr and calls itself again from the load callback. Awake and Start defer
 * InitOnWake, which wires the buttons and builds the button-to-panel table, and JumpPage, which
 * picks the first panel. Static fields such as lastIndex, lastMap, lastInstance and the task and
 * search flags carry state between openings, and the disconnect handler clears them. Hide,
 * Back2MainCity and LeaveThenEnter send room commands to leave the map, or to reach it before
 * running a callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using LPC = Logic.LPC;
using Client;

public class WorldMapControl : MonoBehaviour
{
    /// <summary>
    /// Set in InitOnWake; Show and Hide use it to tell whether the screen exists.
    /// </summary>
    public static WorldMapControl singleton = null;
    /// <summary>
    /// Set by WorldMapOpenStandalon.AutoOpen; JumpPage reads it to open the hell tab and then
    /// clears it.
    /// </summary>
    public static bool isTaskInstance = false;
    /// <summary>
    /// Set by AutoOpen for the SEARCH code; JumpPage uses it to open the moor tab, or the hell tab
    /// when moor is not enabled, then clears it.
    /// </summary>
    public static bool isSearchInstance = false;
    /// <summary>
    /// Name of an instance whose panel Show reopens through InstancePanel2; the return button and
    /// Back2MainCity clear it.
    /// </summary>
    public static string lastInstance = string.Empty;

    // 是否充值前不划算弹窗
    public bool isEnterRoom = false;
    /// <summary>
    /// Lets the pre-charge dialog appear at most once; the download callback checks it again and
    /// clears it, so two pending downloads still create one dialog.
    /// </summary>
    public static bool isChargeBefore = true;
    //是否重播世界地图音效
    public static bool isRePlaySound = true;

    public delegate void EnterFunc();

    static string _myRoomName = string.Empty;
    /// <summary>
    /// Stored lower-cased so that later comparisons ignore case; assigning null throws in the
    /// setter.
    /// </summary>
    public static string myRoomName
    {
        get { return _myRoomName; }
        set { _myRoomName = value.ToLower(); }
    }

    string _enterMapName = string.Empty;
    /// <summary>
    /// Lower-cased on assignment, like myRoomName.
    /// </summary>
    public string enterMapName
    {
        get { return _enterMapName; }
        set { _enterMapName = value.ToLower(); }
    }

    #region 暴露给脚本的变量
    public CButton btnHell = null;
    public CButton btnMain = null;
    public CButton btnMoor = null;
    public CButton btnPlanes = null;
    public CButton btnActivity = null;
    public CButton btnEtile = null;
    public CButton btnReturn = null;

    public CButton btnLeftArrow = null;
    public CButton btnRightArrow = null;

    public GameObject NodeHellParent = null;
    public GameObject NodeMainLineParent = null;
    public GameObject NodeMoorParent = null;
    public GameObject NodePlanesParent = null;
    public GameObject NodeActivityParent = null;
    public GameObject NodeEliteParent = null;
    #endregion

    #region 脚本逻辑变量
    /// <summary>
    /// Enumeration order carries meaning: GetLastMap and GetLastBtn treat the nth entry as
    /// lastIndex n. The Add order in InitOnWake (hell 0, main 1, moor 2, planes 3, activity 4,
    /// elite 5) must therefore match the indexes the tab handlers store.
    /// </summary>
    Dictionary<CButton, WorldMap> maps = new Dictionary<CButton, WorldMap>();
    public static CButton lastSelectedBtn = null;
    public static WorldMap lastMap = null;
    /// <summary>
    /// The default of 1 selects the main-line tab.
    /// </summary>
    public static int lastIndex = 1;//根据上次规则index =1
    #endregion

    #region Life Cycle
    /// <summary>
    /// Registers the disconnect reset once for the type. It clears the reopen state and every
    /// panel's remembered page, so the next session starts on page 1 of the main line.
    /// </summary>
    static WorldMapControl()
    {
        MsgM.eventDisconnect += () =>
        {
            isTaskInstance = false;
            isSearchInstance = false;
            lastInstance = string.Empty;
            // 掉线清空当前房间名称
            myRoomName = string.Empty;
            WorldMapMainLine.lastMainLinePage = 1;
            WorldMapElite.lastElitePage = 1;
            WorldMapHell.lastHellPage = 1;
            WorldMapMoor.lastMoorPage = 1;
            // 掉线退出世界地图
            lastMap = null;
            lastIndex = 1;
        };
    }
    #endregion

    /// <summary>
    /// With stopSound it really leaves: from a world-map room it sends the back-to-town command,
    /// and in a city outside the Pathing scene it goes through Back2MainCity. Otherwise it closes
    /// the full-screen UI. Without stopSound it only hides the singleton's object.
    /// </summary>
    public static void Hide(bool stopSound = false)
    {
        if (stopSound)
        {
            if (RoomM.IsWorldMap(AroundM.dbase.Query("current_room/rno", 0)))
            {
                Operation.CmdBackTown.Go();
            }
            else//回到主城
            {
                if (RoomM.IsInCity() && SceneM.currScene != "Pathing")
                    Back2MainCity();
                else
                    FullScreenUICtr.Close();
            }
        }
        else
        {
            if (singleton != null)
                singleton.gameObject.SetActive(false);
        }
    }

    public static void Show()
    {
        ME.SetModelPos(-1, Vector3.zero, Vector3.zero);
        if (singleton == null)
        {
            // Returns right after starting the load, so everything below runs only once an
            // instance exists.
            FullScreenUICtr.Open("prefabs/pathing/WorldMapUI", (prefab) =>
            {
                GameObject parent = FullScreenHardPoint.instance.gameObject;
                GameObjectLoader.Instantiate(prefab, parent.transform);
                Show();
            });
            return;
        }

        if (singleton != null)
            singleton.gameObject.SetActive(true);
        //带奖励副本进度
        LPC.LPCValue bonus = ME.user.Query("moor_bonus");
        // A non-empty moor_bonus array also shows the moor reward progress, with an empty
        // completion callback.
        if (bonus != null)
        {
            if (bonus.IsArray && bonus.AsArray.Count > 0)
                InstanceMoorProgress.ShowMoorProgress(0, () => { });
        }

        // Reopens the last instance's panel. The six festival names open only while a festival
        // activity is running, and the four weekend names open as WEEKEND. Moor instances open as
        // WILDERNESS, elite ones as Elite and all others as NORMAL.
        if (!string.IsNullOrEmpty(lastInstance))
        {
            if (lastInstance == "NationalDay" ||
                lastInstance == "ChristmasDay" ||
                lastInstance == "SpringFestival1" ||
                lastInstance == "SpringFestival2" ||
                lastInstance == "Anniversary1" ||
                lastInstance == "Anniversary2")
            {
                if (ActivityM.festivalActivityEndTime > 0 && InstanceM.isFestivalActivity())
                    InstancePanel2.Show(lastInstance, InstanceM.InstanceType.FestivalActivity);
            }
            else if (
                lastInstance == "Weekendday1" || lastInstance == "Weekendday2" ||
                lastInstance == "Weekendday3" || lastInstance == "Weekendday4"
                )
            {
                InstancePanel2.Show(lastInstance, InstanceM.InstanceType.WEEKEND);
            }
            else
            {
                if (!InstanceM.isMoorInstance(lastInstance))
                {
                    if (InstanceM.IsEliteInstance(lastInstance))
                    {
                        InstancePanel2.Show(lastInstance, InstanceM.InstanceType.Elite);
                    }
                    else
                        InstancePanel2.Show(lastInstance, InstanceM.InstanceType.NORMAL);
                }
                else
                {
                    InstancePanel2.Show(lastInstance, InstanceM.InstanceType.WILDERNESS);
                }
            }
        }

        //点券活动
        LPC.LPCValue info = InstanceM.GetInstanceScore();
        // The dialog is offered only to a user with no VIP spending whose last score record is for
        // L.Instance_ChangeTip and whose L.InstanceReport_5 value went from 0 to 1.
        if (VipM.GetUserVipCost() <= 0 && info != null
            && info.AsMapping["instance"].AsString == L.Instance_ChangeTip
            && isChargeBefore
            && info.AsMapping["old_value"].AsMapping[L.InstanceReport_5].AsInt == 0
            && info.AsMapping["new_value"].AsMapping[L.InstanceReport_5].AsInt == 1)
        {
            ResourceCtr.DownLoad("prefabs/VipChargeDialog/ChargeBefore", (prefab) =>
            {
                if (prefab == null)
                    return;
                // Without an object named Model the dialog is skipped and isChargeBefore stays
                // true, so a later Show can try again.
                GameObject parent = GameObject.Find("Model");
                if (parent == null)
                    return;
                if(!isChargeBefore)
                    return;
                isChargeBefore = false;
                GameObjectLoader.InstantiateLayer(prefab as GameObject, parent.transform);
            }, ResourceCtr.PRIORITY.HIGHT);
        }
    }

    void Awake()
    {
        // InitOnWake is queued rather than run inline; JumpPage, queued from Start, reads the maps
        // table that InitOnWake fills.
        Scheduler.Call(() =>
        {
            InitOnWake();
        });
    }

    void Start()
    {
        Scheduler.Call(() =>
        {
            JumpPage();
        });
    }

    /// <summary>
    /// Must run only once per instance, because Dictionary.Add throws when a button key is added
    /// twice.
    /// </summary>
    void InitOnWake()
    {
        singleton = this;

        //检查是否显示
        HintM.CheckHellHint();

        btnReturn.ClickHandler += new CButton.Click(OnReturnClickHandler);
        btnLeftArrow.ClickHandler += new CButton.Click(OnLeftClickHandler);
        btnRightArrow.ClickHandler += new CButton.Click(OnRightClickHandler);
        btnHell.ClickHandler += new CButton.Click(OnHellBtnClickHandler);
        btnMain.ClickHandler += new CButton.Click(OnMainBtnClickHandler);
        btnMoor.ClickHandler += new CButton.Click(OnMoorBtnClickHandler);
        btnPlanes.ClickHandler += new CButton.Click(OnPlanesClickHandler);
        btnActivity.ClickHandler += new CButton.Click(OnActivityBtnClickHandler);
        btnEtile.ClickHandler += new CButton.Click(OnEtileBtnClickHandler);
        // Swipe paging is registered only from tutorial step 2000 on; OnDestroy removes it under
        // the same key.
        if (NewBie.Step >= 2000)
            TouchCtr.Register("WorldMapControl", OnPhoneTouch);

        ///初始化所有的地图窗口
        maps.Add(btnHell, WorldMap.Get<WorldMapHell>(NodeHellParent));
        maps.Add(btnMain, WorldMap.Get<WorldMapMainLine>(NodeMainLineParent));
        maps.Add(btnMoor, WorldMap.Get<WorldMapMoor>(NodeMoorParent));
        maps.Add(btnPlanes, WorldMap.Get<WorldMapPlanes>(NodePlanesParent));
        maps.Add(btnActivity, WorldMap.Get<WorldMapActivity>(NodeActivityParent));
        maps.Add(btnEtile, WorldMap.Get<WorldMapElite>(NodeEliteParent));

        // The moor panel's search button, cost display, remaining-count label and that label's
        // background are found by child name anywhere under this screen. All of them start hidden.
        WorldMapMoor moor_ui = maps[btnMoor] as WorldMapMoor;
        moor_ui.mapItemlist = moor_ui.GetComponent<WorldMapList>();
        moor_ui.searchBtn = U3DUtil.FindChildDeep(gameObject, "搜索按钮").GetComponent<CButton>();
        moor_ui.moorCost = U3DUtil.FindChildDeep(gameObject, "搜索按钮").GetComponent<WorldMoorSearchCost>();
        moor_ui.leftSearchTimes = U3DUtil.FindChildDeep(gameObject, "剩余次数").GetComponent<UILabel>();
        moor_ui.bg = U3DUtil.FindChildDeep(gameObject, "剩余次数背景");
        moor_ui.searchBtn.gameObject.SetActive(false);
        moor_ui.moorCost.gameObject.SetActive(false);
        moor_ui.leftSearchTimes.gameObject.SetActive(false);
        moor_ui.bg.SetActive(false);

        WorldMapMainLine main_ui = maps[btnMain] as WorldMapMainLine;
        main_ui.mapItemlist = main_ui.GetComponent<WorldMapList>();
        WorldMapHell hell_ui = maps[btnHell] as WorldMapHell;
        hell_ui.mapItemlist = hell_ui.GetComponent<WorldMapList>();

        WorldMapActivity acti_ui = maps[btnActivity] as WorldMapActivity;
        acti_ui.mapItemlist = acti_ui.GetComponent<WorldMapList>();
    }

    void OnDestroy()
    {
        TouchCtr.Remove("WorldMapControl");
    }

    /// <summary>
    /// Calls func at once when already in a world-map room. Otherwise it leaves a normal instance
    /// by teleport, marking the scene as Pathing, or a task instance by the leave command. It then
    /// yields every frame until the player is in a city or a world-map room, refreshes the hell
    /// hint and calls func.
    /// </summary>
    static IEnumerator _LeaveThenEnter(EnterFunc func)
    {
        // 已经在世界地图中
        if (RoomM.IsWorldMap(AroundM.dbase.Query("current_room/rno", 0)))
        {
            func();
            yield break;
        }

        SceneM.currScene = "WorldMap";
        if (InstanceM.IsInInstance())
        {
            SceneM.currScene = "Pathing";
            Operation.CmdInstanceTeleport.Go();
        }
        else if (TaskInstanceM.IsInTaskInstance())
        {
            Operation.CmdLeaveInstance.Go(ME.dbase.Query("model_rno", 0), false);
        }
        while (!RoomM.IsInCity() && !RoomM.IsWorldMap(AroundM.dbase.Query("current_room/rno", 0))) { yield return null; }
        HintM.CheckHellHint();
        func();
    }

    void OnHellBtnClickHandler(GameObject sender)
    {
        // Each tab handler stores the tab's position in maps as lastIndex, so a later JumpPage
        // reopens the same tab.
        lastIndex = 0;
        HintM.CheckHellHint();
        HintM.CheckAbyssBonus();
        OpenMapBy(btnHell);
        if (btnActivity != null)
            btnActivity.GetComponent<ActivitySceneHint>().SetActivityBtnHint();
    }

    void OnMainBtnClickHandler(GameObject sender)
    {
        lastIndex = 1;
        OpenMapBy(btnMain);
        if (btnActivity != null)
            btnActivity.GetComponent<ActivitySceneHint>().SetActivityBtnHint();
    }

    void OnMoorBtnClickHandler(GameObject sender)
    {
        lastIndex = 2;
        OpenMapBy(btnMoor);
        if (btnActivity != null)
            btnActivity.GetComponent<ActivitySceneHint>().SetActivityBtnHint();
    }
    void OnPlanesClickHandler(GameObject sender)
    {
        // Clicking planes again while it is the stored tab does nothing.
        if (lastIndex == 3) return;
        lastIndex = 3;
        OpenMapBy(btnPlanes);
        if (btnActivity != null)
            btnActivity.GetComponent<ActivitySceneHint>().SetActivityBtnHint();
    }
    void OnActivityBtnClickHandler(GameObject sender)
    {
        lastIndex = 4;
        OpenMapBy(btnActivity);
    }
    void OnEtileBtnClickHandler(GameObject sender)
    {
        lastIndex = 5;
        OpenMapBy(btnEtile);
        if (btnActivity != null)
            btnActivity.GetComponent<ActivitySceneHint>().SetActivityBtnHint();
    }

    //快速进入副本
    public void FastEnter(int index)
    {
        // Index 1 opens the main tab, 2 the moor tab and any other value the hell tab; lastIndex
        // keeps the raw index.
        lastIndex = index;
        OpenMapBy(index == 1 ? btnMain : (index == 2 ? btnMoor : btnHell));
    }

    void OnPhoneTouch(TouchCtr.DIR dir)
    {
        // Swipes are ignored while the screen is hidden, and any direction TouchCtr does not
        // report as left is treated as right.
        if (!gameObject.activeInHierarchy)
            return;

        if (TouchCtr.IsLeft(dir))
            OnLeftClickHandler(null);
        else
            OnRightClickHandler(null);
    }

    void OnLeftClickHandler(GameObject sender)
    {
        // Left on page 1 of the main line moves to the hell tab, which precedes it. Otherwise it
        // steps back one page and stops at page 1 without refreshing the arrows.
        if (lastMap == maps[btnMain] && lastMap.CurPage == 1)
        {
            OnHellBtnClickHandler(btnHell.gameObject);
            return;
        }
        if (lastMap != null)
        {
            if (lastMap.CurPage == 1)
            {
                lastMap.CurPage = 1;
                return;
            }
            lastMap.CurPage--;
        }
        SetBtnEnable();
    }

    void OnRightClickHandler(GameObject sender)
    {
        // From the hell panel, right moves to the main line. The elite panel goes only to page 2,
        // and only when EliteOpenedPage is above 1. Other panels stop at TotalPage or at
        // lastPage(): with TotalPage 5 and lastPage() 3, page 3 is the limit.
        if (lastMap == maps[btnHell])
        {
            OnMainBtnClickHandler(btnHell.gameObject);
            return;
        }
        if (lastMap != null)
        {
            if (lastMap == maps[btnEtile])
            {
                if (InstanceM.EliteOpenedPage() > 1 && lastMap.CurPage < 2)
                {
                    lastMap.CurPage += 1;
                }
                else return;
            }
            else
            {
                if (lastMap.CurPage == lastMap.TotalPage || lastMap.lastPage() <= lastMap.CurPage) return;
                lastMap.CurPage += 1;
            }
        }
        SetBtnEnable();
    }


    void OnReturnClickHandler(GameObject sender)
    {
        // Clearing lastInstance keeps the next Show from reopening an instance panel.
        lastInstance = string.Empty;
        Hide(true);
        HintM.CheckHellHint();
    }

    void JumpPage()
    {
        // lastMap is set from lastIndex first so that OpenMapBy closes that panel before opening
        // the chosen one. The flags are cleared after use, so each one affects a single opening,
        // and tutorial step 390 forces the main line.
        lastMap = GetLastMap();
        if (isTaskInstance)
        {
            OpenMapBy(btnHell);
            isTaskInstance = false;
        }
        else if (isSearchInstance)
        {
            var moor = maps[btnMoor] as WorldMapMoor;
            if (moor.isMoorEnable()) OpenMapBy(btnMoor);
            else OpenMapBy(btnHell);
            isSearchInstance = false;
        }
        else if (NewBie.Step == 390) OpenMapBy(btnMain);
        else OpenMapBy(GetLastBtn());
    }

    /// <summary>
    /// Shows the child named Mask on the chosen button and hides it on the previously selected one.
    /// </summary>
    void SetSelectedMask(CButton curBtn)
    {
        if (lastSelectedBtn != null)
        { lastSelectedBtn.transform.FindChild("Mask").gameObject.SetActive(false); }
        curBtn.transform.FindChild("Mask").gameObject.SetActive(true);
        lastSelectedBtn = curBtn;
    }

    void OpenMapBy(CButton sender)
    {
        SetSelectedMask(sender);
        // The open panel is closed before the new one opens, even when both are the same panel.
        if (lastMap != null) lastMap.CloseMap();

        lastMap = maps[sender];
        maps[sender].OpenMap();
        SetBtnEnable();
    }

    /// <summary>
    /// Shows moor when it is enabled and planes at level 20 or above with a non-empty cross stage;
    /// activity and elite follow their managers. The grey sprite name marks a direction that cannot
    /// page. Hell greys left and lights right, since right leads to the main line. Page 1 of the
    /// main line lights left, since left leads to hell. Page 1 of elite lights right only when a
    /// second elite page is open.
    /// </summary>
    public void SetBtnEnable()
    {
        btnMoor.gameObject.SetActive((maps[btnMoor] as WorldMapMoor).isMoorEnable());
        btnPlanes.gameObject.SetActive(ME.user.QueryAttrib("level") >= 20 && CrossWarM.GetCrossStage() != string.Empty);
        btnActivity.gameObject.SetActive(ActivitySceneM.ActivitySceneEnable);
        
        btnEtile.gameObject.SetActive(InstanceM.IsEliteOpened());
        if (lastMap == maps[btnHell])
        {
            btnLeftArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2（置灰）";
            btnRightArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2";
        }
        else if (lastMap == null) return;
        else if (lastMap.TotalPage == 1)
        {
            btnLeftArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2（置灰）";
            btnRightArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2（置灰）";
        }
        else
        {
            if (lastMap.CurPage == 1)
            {
                if (lastMap == maps[btnMain]) btnLeftArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2";
                else btnLeftArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2（置灰）";

                if (lastMap.lastPage() > lastMap.CurPage) btnRightArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2";
                else btnRightArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2（置灰）";


                if (lastMap == maps[btnEtile])
                {
                    btnLeftArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2（置灰）";
                    int hard = InstanceM.EliteOpenedPage();
                    if (hard > 1)
                        btnRightArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2";
                    else
                        btnRightArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2（置灰）";
                }
            }
            else if (lastMap.CurPage == lastMap.TotalPage)
            {
                btnLeftArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2";
                btnRightArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2（置灰）";
            }
            else
            {
                btnLeftArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2";
                if (lastMap.lastPage() > lastMap.CurPage) btnRightArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2";
                else btnRightArrow.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "翻页2（置灰）";
            }
        }
    }

    /// <summary>
    /// Returns the panel at position lastIndex in enumeration order: lastIndex 2 gives the moor
    /// panel. An index outside 0 to 5 falls back to the main line.
    /// </summary>
    WorldMap GetLastMap()
    {
        int idx = 0;
        foreach (var map in maps)
        {
            if (idx == lastIndex) return map.Value;
            idx++;
        }
        return maps[btnMain];
    }

    /// <summary>
    /// Same walk as GetLastMap, returning the tab button instead of the panel.
    /// </summary>
    CButton GetLastBtn()
    {
        int idx = 0;
        foreach (var map in maps)
        {
            if (idx == lastIndex) return map.Key;
            idx++;
        }
        return btnMain;
    }

    /// <summary>
    /// From a world-map room it goes back to town. Otherwise it leaves a task instance, passing
    /// true where _LeaveThenEnter passes false, or teleports out of a normal instance. Only when
    /// already in a city does it run the enter-room callback directly.
    /// </summary>
    public static void Back2MainCity()
    {
        NewBie.RecordNewbieOp("WorldMapControl", "Back2MainCity");
        lastInstance = string.Empty;
        bool isInWorldMap = RoomM.IsWorldMap(AroundM.dbase.Query("current_room/rno", 0));
        if (isInWorldMap)
            Operation.CmdBackTown.Go();
        else
        {
            if (TaskInstanceM.IsInTaskInstance())
            {
                Operation.CmdLeaveInstance.Go(ME.dbase.Query("model_rno", 0), true);
                return;
            }
            if (InstanceM.IsInInstance())
            {
                Operation.CmdInstanceTeleport.Go();
                return;
            }
            if (RoomM.IsInCity())
                MsgCB.DoEnterRoom();
        }
    }

    public static void LeaveThenEnter(EnterFunc func)
    {
        // func runs inside the dispatched coroutine, which may be after this method returns.
        Coroutine.DispatchService(_LeaveThenEnter(func));
    }
}
