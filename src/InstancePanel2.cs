/*
 * Drives the full-screen instance panel. Static Show either loads the panel prefab and then calls
 * itself again, or passes the name and type to Init. Init rebuilds InstancePanel_Data, places one
 * item per round on a Grid, picks a selected round and calls Redraw. Awake and Start run their
 * setup through Scheduler.Call: Awake builds the background, info panel and title and registers
 * dbase triggers under GetInstanceID, which OnDestroy removes with the same key. Start then adds
 * the option block that matches instanceType: wilderness function buttons, the Normal treasure
 * option, festival jigsaw buttons or weekend bonus boxes. The static curPage is shared by Init,
 * the page arrows and the weekend box ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using static Logic.Operation;

// <summary>
// 副本界面
// </summary>
public class InstancePanel2:MonoBehaviour
{
    /// <summary>
    /// Set inside Awake's scheduled delegate. Show uses it to choose between loading the prefab and
    /// calling Init, Hide destroys its object, the dbase trigger callbacks check it before
    /// redrawing, and GetAllTreature reads its data.
    /// </summary>
    public static InstancePanel2 instance;

    /// <summary>
    /// Inspector textures. iconMoney and iconVigor are handed to info.AddAttribInfo in Start, the
    /// three title icons are chosen by SetVigor, btBack goes to AddCloseButton and btOpen to the
    /// weekend open button.
    /// </summary>
    public Texture iconMoney;
    public Texture iconGem;
    public Texture iconTitle;
    public Texture iconSpringTitle;
    public Texture iconAnniversaryTitle;
    public Texture iconVigor;
    public Texture iconNationalChip;
    public Texture iconChristmasChip;
    public Texture iconSpringChip;
    public Texture btBack;
    public Texture btEnter;
    public Texture btContinue;
    public Texture btMopup;
    public Texture btBonus;
    public Texture btTreasure;
    public Texture btOpen;
    
    public List<Texture> btBonusList;
    public List<Texture> tagList = new List<Texture>();


    /// <summary>
    /// Template for one round item. Awake deactivates it, so Init has to activate every clone it
    /// makes from it.
    /// </summary>
    public GameObject panelPrefab;
    /// <summary>
    /// Parent of the round items. Init looks up children by their index string, and the Selected
    /// setter compares each child's name with selectedIndex.ToString() to decide which one is
    /// highlighted.
    /// </summary>
    public GameObject itemParent;

    /// <summary>
    /// Page arrows, wired to OnPageUp and OnPageDown in Awake. Redraw decides whether they are
    /// visible.
    /// </summary>
    public CButton lArraw;
    public CButton rArraw;
    /// <summary>
    /// Static, so it keeps its value after the panel is destroyed. Init overwrites it only for the
    /// fixed festival and weekend names. OnPageUp keeps it at 0 or above, and OnPageDown caps it at
    /// 1 for festivals and 3 for weekends. WeekendBtnEvent multiplies it into the box id.
    /// </summary>
    public static int curPage = 0;

    // 副本入口界面按钮
    public Grid optGrid;
    /// <summary>
    /// Cloned once for each wilderness function found by AddMoorOpition, parented under optGrid.
    /// </summary>
    public GameObject optPrefab;
    public InstancePanel2Opt treasureOpt;
    public InstancePanel2Opt1 festivalOpt;   // 活动界面按钮
    public InstancePanel2Opt4 weekendOpt;   // 周末界面按钮
    

    /// <summary>
    /// Rebuilt on every Init. SetVigor returns early while it is still null, which covers a vigor
    /// trigger that fires before the first Init.
    /// </summary>
    public InstancePanel_Data data;
    public string instanceName;
    /// <summary>
    /// Set by Init. Start, the Selected setter, the back button and both page handlers all branch
    /// on it.
    /// </summary>
    public Logic.InstanceM.InstanceType instanceType;
    public GameObject forbidden_panel;

    /// <summary>
    /// Written once a second by UpdateJigsawTime while the repeating invoke started in
    /// AddNationalDayOption is running.
    /// </summary>
    public UILabel lblJigsawTime;

    

    
    /// <summary>
    /// Stays -1 until Init selects a round. Redraw assigns it back to itself through Selected, so
    /// the item highlights are re-applied.
    /// </summary>
    private int selectedIndex = -1;
    /// <summary>
    /// Global weekend box id, computed as curPage * InstancePanel2Opt4.btnCount + button index (1
    /// to 3). SetBonusBoxLight(0) resets it to -1, and SelectBonusBox only acts when it is above 0.
    /// </summary>
    private int selectedBoxId;
    
    /// <summary>
    /// Grid on itemParent. Init fetches and reconfigures it every time, and the item loops index
    /// its children.
    /// </summary>
    public Grid grid;
    //界面标题
    [HideInInspector]
    public ScrollInfoPanel info;
    [HideInInspector]
    public CommonTitle title;

    /// <summary>
    /// Static, -1 means no match. Init sets it to the round whose CN name equals the teleport
    /// status name, applies it and then resets it to -1. For Elite it is neither applied nor reset.
    /// </summary>
    public static int lastIndex = -1;   // 记录最后一个完成的副本

    /// <summary>
    /// Entry point used by other screens. An empty name does nothing. A finished wilderness
    /// instance may open its function UI instead of this panel. Otherwise the panel is loaded or
    /// reused.
    /// </summary>
    public static void Show(string instanceName, Logic.InstanceM.InstanceType type)
    {
        if (string.IsNullOrEmpty(instanceName))
            return;
        
        Logic.ME.SetModelPos(-1, Vector3.zero, Vector3.zero);   // 屏蔽寻路按钮   

        // AutoOpenMoor returns true only when it has opened another UI. In that case the panel is
        // not shown and WorldMapControl.lastInstance is cleared.
        if (type == Logic.InstanceM.InstanceType.WILDERNESS && AutoOpenMoor(instanceName))
        {
            WorldMapControl.lastInstance = string.Empty;
            return;
        }

        if (instance == null)
        {
            // Async load under FullScreenHardPoint. The nested Show call takes the Init branch
            // only if Awake's delegate has already set instance by then.
            FullScreenUICtr.Open("prefabs/pathing/InstancePanel2", (prefab) =>
            {
                GameObject ui = FullScreenHardPoint.instance.gameObject;
                GameObjectLoader.Instantiate(prefab, ui.transform);

                // 显示UI
                InstancePanel2.Show(instanceName, type);
            });

        }
        else
        {
            if (instance != null)
                instance.Init(instanceName, type);
        }
    }

    /// <summary>
    /// 自动回到已经打进的荒野副本
    /// </summary>
    /// <param name="instanceName"></param>
    /// <returns></returns>
    static bool AutoOpenMoor(string instanceName)
    {
        // Unfinished moors never auto-open. For finished ones the ids are checked in a fixed
        // order: pet hero, jigsaw, enhance, exchange, extract, fruit, grab, then evaluate. The
        // first id above 0 opens its UI and returns true. For example, a moor with both a hero id
        // and a fruit id opens only RecruitedHeroUI. The method returns false when every id is 0.
        if (!Logic.InstanceM.IsMoorInstanceFinished(instanceName))
            return false;

        if (Logic.InstanceM.GetMoorPetHeroID(instanceName) > 0)
        {
            RecruitedHeroUI.Show(Logic.InstanceM.GetMoorPetHeroID(instanceName), true);
            return true;
        }

        if (Logic.InstanceM.GetMoorRigsawID(instanceName) > 0)
        {
            FullScreenUICtr.Open("prefabs/Jigsaw/Jigsaw", (prefab) =>
            {
                GameObject ui = FullScreenHardPoint.instance.gameObject;
                GameObject jigsaw = GameObjectLoader.Instantiate(prefab, ui.transform);
                // The jigsaw id is read again inside the load callback, so it is looked up at the
                // moment the prefab has finished loading.
                jigsaw.GetComponent<JigsawUI>().InitGrid(Logic.InstanceM.GetMoorRigsawID(instanceName));
            });
            return true;
        }

        if (Logic.InstanceM.GetMoorEnhanceID(instanceName) > 0)
        {
            MoorOpen("prefabs/PetStore/PetSacrificeUI");  // 练宠场所
            return true;
        }

        if (Logic.InstanceM.GetMoorExchangeID(instanceName) > 0)
        {
            MoorOpen("prefabs/SkillBookUI/SkillBookUI");  
            return true;
        }

        if (Logic.InstanceM.GetMoorExtractID(instanceName) > 0)
        {
            MoorOpen("prefabs/SkillBookUI/SkillBookUI");  
            return true;
        }

        if (Logic.InstanceM.GetMoorFruitID(instanceName) > 0)
        {
            MoorOpen("prefabs/TalentFarm/TalentFarm");  
            return true;
        }

        if (Logic.InstanceM.GetMoorGrabID(instanceName) > 0)
        {
            MoorOpen("prefabs/DevilBlood/DevilBlood");  // 摘取血魔
            return true;
        }
        //宠物技能评估
        if (Logic.InstanceM.GetPetEvaluateID(instanceName) > 0)
        {
            MoorOpen("prefabs/PetStore/PetEvaluation");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Destroying the object triggers OnDestroy, which removes the dbase triggers. The static
    /// instance field is not reset here. Later instance != null checks depend on Unity's overloaded
    /// equality, which reports a destroyed object as null.
    /// </summary>
    public static void Hide()
    {
        if (instance != null)
            GameObject.Destroy(instance.gameObject);
    }
    
    /// <summary>
    /// Assigning a value highlights the matching item and clears the highlight on all the others.
    /// Every child of itemParent must carry InstancePanel_Item, and treasureOpt must be assigned
    /// whenever a child matches, because its mask is hidden then.
    /// </summary>
    public int Selected
    {
        get { return selectedIndex; }
        set
        {
            selectedIndex = value;
            // For weekends, a new round selection also clears the bonus box highlight, and through
            // SetBonusBoxLight(0) it resets selectedBoxId to -1.
            if (instanceType == Logic.InstanceM.InstanceType.WEEKEND)
            {
                SetBonusBoxLight(0);
            }
            
            
            foreach (Transform child in itemParent.transform)
            {
                if (child.name != selectedIndex.ToString())
                {
                    child.GetComponent<InstancePanel_Item>().Select = false;
                }
                else
                {
                    child.GetComponent<InstancePanel_Item>().Select = true;
                    treasureOpt.mask.gameObject.SetActive(false);
                }
            }
            
            

        }
    }

    private void Awake()
    {
        // All setup runs inside Scheduler.Call. info must be assigned before AddCloseButton runs,
        // because that method clears and then fills info's buttons. The trigger registrations come
        // after the title exists, so SetVigor has something to write into.
        Scheduler.Call(
        delegate
        {
            instance = this;

            // 添加背景
            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject(@"prefabs/Background");
            GameObjectLoader.InstantiateLayer(prefab, transform);

            // 添加信息面板
            prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject gameObj = GameObjectLoader.InstantiateLayer(prefab, transform);
            info = gameObj.GetComponent<ScrollInfoPanel>();
            AddCloseButton();
            info.scrollText.maxWidth = 760;

            // 添加标题栏
            prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Title");
            gameObj = GameObjectLoader.InstantiateLayer(prefab, transform);
            title = gameObj.GetComponent<CommonTitle>();

            // Both registrations use the same key, the object's instance id as a string. OnDestroy
            // removes them in one call. Bonus and mop-up fields trigger a full Redraw, while vigor
            // only refreshes the title.
            Logic.ME.user.dbase.RegisterTriggerField(GetInstanceID().ToString(),
                new[] { "ins_bonus", "mop_up_times", "ins_mop_up" },
                new Task((para, list) =>
                {
                    // The callbacks capture this object. The check on the static instance skips
                    // the redraw once the panel has been destroyed.
                    if (instance != null)
                        Redraw();
                }));

            Logic.ME.user.dbase.RegisterTriggerField(GetInstanceID().ToString(),
                new[] { "vigor" },
                new Task((para, list) =>
                {
                    if (instance != null)
                        SetVigor();
                }));

            panelPrefab.SetActive(false);
            lArraw.ClickHandler += (sender) => { OnPageUp(); };
            rArraw.ClickHandler += (sender) => { OnPageDown(); };

        });


    }

    void Start()
    {
        // Exactly one option builder runs, chosen by instanceType. Elite and any other type get
        // none. It reads instanceType as it stands when the scheduled delegate runs, so whatever
        // Init has set by then decides the buttons.
        Scheduler.Call(
        delegate
        {
            // 添加副本活动按钮
            if(instanceType == Logic.InstanceM.InstanceType.WILDERNESS)
            {
                AddMoorOpition();
            }
            else if(instanceType == InstanceM.InstanceType.Normal)
            {
                AddInstanceOption();
            }
            else if(instanceType == Logic.InstanceM.InstanceType.FestivalActivity) 
            {
                AddNationalDayOption();
            }
            else if(instanceType == Logic.InstanceM.InstanceType.WEEKEND)
            {
                AddWeekendOption();
            }

            // Attribute icons on the info panel. The "gem" entry is given iconVigor.
            info.AddAttribInfo("money", iconMoney);
            info.AddAttribInfo("gem", iconVigor);
            // 添加节日活动碎片图标
            if(Logic.InstanceM.isFestivalActivity() && instanceType == Logic.InstanceM.InstanceType.FestivalActivity)
            {
                if(Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.NationalDay)
                {
                    info.AddAttribInfo("ac_ins_chip", iconNationalChip);
                }
                else if(Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.ChristmasDay)
                {
                    info.AddAttribInfo("ac_ins_chip", iconChristmasChip);
                }
                else if(Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.SpringDay)
                {
                    info.AddAttribInfo("ac_ins_chip", iconSpringChip);
                }
                else if (Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.Anniversary)
                {
                    info.AddAttribInfo("ac_ins_chip", iconSpringChip);
                }
            }
            else if(Logic.ActivitySceneM.weekendEnable && instanceType == InstanceM.InstanceType.WEEKEND && Logic.ActivitySceneM.curASType == Logic.ActivityM.ActivitySceneType.Arena)
            {
                info.AddAttribInfo("weekend_chip", iconSpringChip);
            }
        });

        
 
    }  
    
    void OnDestroy()
    {
        // Removes both trigger registrations made in Awake under the shared instance-id key. The
        // removal is deferred through Scheduler like the registration.
        Scheduler.Call(
        delegate
        {
            Logic.ME.user.dbase.RemoveTriggerField(GetInstanceID().ToString());
        });
    }

    void Init(string instance, Logic.InstanceM.InstanceType type)
    {
        // Any other name leaves curPage unchanged. For example, Init("Weekendday3") sets curPage
        // to 2, and the next page-up reloads "Weekendday2" with curPage 1.
        instanceName = instance;        
        // These names fix the page they open on, so the page arrows and the weekend chest ids
        // (curPage based) match the stage shown.
        if(instance == "SpringFestival1" || instance == "Anniversary1" || instance == "Weekendday1")
            curPage = 0;
        else if(instance == "SpringFestival2")
            curPage = 1;
        else if(instance == "Anniversary2")
            curPage = 1;
        else if (instance == "Weekendday2")
            curPage = 1;
        else if (instance == "Weekendday3")
            curPage = 2;
        else if (instance == "Weekendday4")
            curPage = 3;

        instanceType = type;

        // The data object is replaced rather than updated, so rounds and the CN name always come
        // from the new name and type.
        data = new InstancePanel_Data(instance, type);

        // 遍历副本节点,如果不够则创建
        for (int i = 0; i < data.RoundCount; ++i)
        {
            // Existing nodes are reused by index name, and only missing ones are cloned from
            // panelPrefab. Nodes beyond RoundCount are not touched here.
            Transform node = itemParent.transform.FindChild(i.ToString());
            if (node == null)
            {
                node = GameObjectLoader.InstantiateLayer(panelPrefab, itemParent.transform).transform;
            }
            GameObject itemObj = node.gameObject;
            // Needed because the template, and therefore its clones, is inactive.
            itemObj.SetActive(true);
        }

        // 副本层数使用grid布局
        if(type == Logic.InstanceM.InstanceType.WILDERNESS)
            itemParent.transform.localPosition = new Vector3(-74f, -256, 0);
        else if (type == InstanceM.InstanceType.Normal)
        {
            // Normal also shrinks the row to 0.96. Types not listed here, such as Elite, are
            // placed at x = 0.
            itemParent.transform.localPosition = new Vector3(-74f, -275, 0);
            itemParent.transform.localScale = new Vector3(0.96f, 0.96f, 1);
        }
        else if (type == InstanceM.InstanceType.FestivalActivity)
            itemParent.transform.localPosition = new Vector3(-150, -256, 0);
        else if(type == Logic.InstanceM.InstanceType.WEEKEND)
            itemParent.transform.localPosition = new Vector3(-150, -256, 0);
        else
            itemParent.transform.localPosition = new Vector3(0, -256, 0);

        // Each cell is 104 wide and 256 high, and the total width scales with the round count. For
        // example, 6 rounds give W = 624. Reposition then arranges the children before the loop
        // below indexes them.
        this.grid = Grid.Get(itemParent);
        this.grid.H = this.grid.cellHigh = 256;
        this.grid.cellWidth = 104;
        this.grid.W = this.grid.cellWidth * data.RoundCount;
        this.grid.appandDir = Grid.Dir.XMidAxis;
        this.grid.Reposition();

        //父物体的grid
        for (int i = 0; i < data.RoundCount; ++i)
        {
            // Round i is bound to the grid's i-th child, so the item order follows Reposition's
            // child order.
            GameObject itemObj = grid.children[i].gameObject;
            InstancePanel_Item item = itemObj.GetComponent<InstancePanel_Item>();
            item.Init(instance, i);

            // 读取上次已经完成的副本ID
            string instancename = string.Empty;
            // Reads the name in the INSTANCE_TELEPORT status and compares it with the CN name of
            // "<instance>_<i>", for example "Weekendday2_0". The last round that matches becomes
            // lastIndex.
            var o = Logic.StatusM.QueryCondition(Logic.ME.user, "INSTANCE_TELEPORT");
            if (o != null)
            {
                instancename = o.AsMapping["name"].AsString;
            }
            if (!string.IsNullOrEmpty(instancename) && instancename.Equals(Logic.InstanceM.GetNameCN(string.Format("{0}_{1}", instance, i))))
            {
                lastIndex = i;
            }
        }    

        // 有上次完成的副本时，自动切换到对应的副本界面
        if(lastIndex >= 0 && instanceType != InstanceM.InstanceType.Elite)
        {
            Selected = lastIndex;
            lastIndex = -1;
        }
        // 没有的话，自动切换到最后一个可进入的副本界面
        else 
        {
            
            // Fallback: scans from the last grid child backwards and selects the first round with
            // EnterEnable. If no round can be entered, the selection keeps its earlier value,
            // which is -1 on a fresh panel.
            int lastint = grid.children.Count - 1;
            for(int i = lastint; i >= 0; --i)
            {
                InstancePanel_Item item = grid.children[i].GetComponent<InstancePanel_Item>();
                if (item.data.EnterEnable)
                {
                    Selected=item.data.index;
                    break;
                }
            }
        }

        // Redraw runs after the selection is made, because it re-assigns Selected itself. The
        // weekend option's shine is refreshed last.
        Redraw();
        if (weekendOpt != null)
        {
            weekendOpt.SetBtnShine();
        }
    }

    void Redraw()
    {
        // Order: title text, then round data, then the selection highlight re-applied to the
        // updated items, then the pass markers, the wilderness option row and the arrows.
        SetVigor();
        data.UpdateRounds();
        Selected = Selected;
        

        // 副本通关则显示
        foreach (InstancePass pass in U3DUtil.GetComponentsInChildren<InstancePass>(this.gameObject))
        {
            pass.Redraw();
        }            

        // 荒野刷新
        if (data.type != InstanceM.InstanceType.WILDERNESS)
        {
            optGrid.gameObject.SetActive(false);
        }
        else
        {
            optGrid.gameObject.SetActive(true);
        }

        // 是否显示箭头
        if (data.type == InstanceM.InstanceType.Normal || 
            data.type == InstanceM.InstanceType.Elite ||
            data.type == InstanceM.InstanceType.WILDERNESS || 
            (data.type == InstanceM.InstanceType.FestivalActivity && Logic.ActivityM.curFestivalType != Logic.ActivityM.FestivalType.Anniversary && Logic.ActivityM.curFestivalType != Logic.ActivityM.FestivalType.SpringDay) ||
            (data.type == InstanceM.InstanceType.WEEKEND && Logic.ActivitySceneM.curASType != Logic.ActivityM.ActivitySceneType.Arena))
        {
            lArraw.gameObject.SetActive(false);
            rArraw.gameObject.SetActive(false);
        }
        else if(data.type == InstanceM.InstanceType.FestivalActivity)
        {
            // Two-page festivals: the left arrow needs at least 5 on GetAnnualCp and page 1, the
            // right arrow at least 5 and page 0. For example, with a value of 4 neither arrow
            // shows.
            int ac = Logic.InstanceM.GetAnnualCp();
            lArraw.gameObject.SetActive(ac >= 5 && curPage == 1);
			rArraw.gameObject.SetActive(ac >= 5 && curPage == 0);
        }
        else if (data.type == InstanceM.InstanceType.WEEKEND)
        {
            // For weekend Arena, the left arrow needs at least 5 on GetWeekendCp and a page other
            // than 0. The right arrow shows on any page except 3, and OnPageDown applies the
            // progress limit when it is clicked.
            int ac = Logic.ActivitySceneM.GetWeekendCp();
            lArraw.gameObject.SetActive(ac >= 5 && curPage != 0);
			rArraw.gameObject.SetActive(curPage != 3);
        }
    }

    void SetVigor()
    {
        // The vigor trigger can fire before Init has built data.
        if (data == null)
            return;

        string vigor = Logic.ME.user.QueryAttrib("vigor").ToString();
        string mvigor = Logic.ME.user.QueryAttrib("max_vigor").ToString();
        // The title text is data.CnName followed by the current and maximum vigor formatted
        // through the L.InstancePanel2_3 template. The icon depends on the festival type, and
        // iconTitle is the default.
        string v = string.Format(L.InstancePanel2_3, vigor, mvigor);

        

        if (data.type == InstanceM.InstanceType.FestivalActivity && Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.SpringDay)
        {
            title.SetTitle(iconSpringTitle, data.CnName + v, string.Empty);
        }
        else if(data.type == InstanceM.InstanceType.FestivalActivity && Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.Anniversary)
        {
            title.SetTitle(iconAnniversaryTitle, data.CnName + v, string.Empty);
        }
        else
        {
            title.SetTitle(iconTitle, data.CnName + v, string.Empty);
        }
    }

    public void AddCloseButton()
    {
        //添加取消按钮
        info.ClearButton();
		info.AddButton(btBack, (int index) => { 
            WorldMapControl.lastInstance = string.Empty;  // 避免第二次进入自动响应到当前副本
            // Elite sets WorldMapControl.lastIndex to 5, weekend and festival set it to 4, and
            // other types leave it as it was. The world map is then shown with isRePlaySound
            // false.
            if (instanceType == InstanceM.InstanceType.Elite)
                WorldMapControl.lastIndex = 5;
            else if(instanceType == InstanceM.InstanceType.WEEKEND || instanceType == Logic.InstanceM.InstanceType.FestivalActivity)
                WorldMapControl.lastIndex = 4;  // 活动按钮的index

            Hide(); 
            WorldMapControl.isRePlaySound = false;
            WorldMapControl.Show();
            NewBie.RecordNewbieOp("InstancePanel", "Back2WorldMapControl");
        });
    }

    void OnPageUp()
    {
        // Page 0 is the floor.
        if (curPage == 0)
            return;

        --curPage;

        // For festivals, only SpringDay and Anniversary reload their "...1" instance. Other
        // festival types only decrement curPage.
        if(instanceType == Logic.InstanceM.InstanceType.FestivalActivity)
        {
            if(Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.SpringDay) 
            {
                Init("SpringFestival1", Logic.InstanceM.InstanceType.FestivalActivity);
            }
            else if (Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.Anniversary)
            {
                Init("Anniversary1", Logic.InstanceM.InstanceType.FestivalActivity);
            }
        }
        else if(instanceType == Logic.InstanceM.InstanceType.WEEKEND)
        {
            // The weekend instance name is built from the new page. For example, curPage 2 becomes
            // 1 and loads "Weekendday2", and Init keeps curPage at 1 for that name. The box
            // highlight is then cleared and the option icons refreshed.
            Init("Weekendday" + (curPage + 1).ToString(), Logic.InstanceM.InstanceType.WEEKEND);
            SetBonusBoxLight(0);
            if (weekendOpt != null)
            {
                weekendOpt.SetBtnIcon();
            }
        }
    }

    void OnPageDown()
    {
        if (instanceType == Logic.InstanceM.InstanceType.FestivalActivity)
        {
            // Festivals have two pages, so page 1 is the last.
            if (curPage == 1) 
                return;

            ++curPage;
            // The festival's second page is SpringFestival2 for the spring festival, otherwise
            // Anniversary2.
            if (Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.SpringDay)
                Init("SpringFestival2", Logic.InstanceM.InstanceType.FestivalActivity);
            else
                Init("Anniversary2", Logic.InstanceM.InstanceType.FestivalActivity);
        }
        else if (instanceType == Logic.InstanceM.InstanceType.WEEKEND)
        {
            // Weekends stop at page 3, which is "Weekendday4".
            if (curPage == 3)
                return;

            // The next page is allowed only when weekendCp <= current progress + 1. From page 0
            // weekendCp is 6, which needs a progress of at least 5. From page 1 it is 11, which
            // needs at least 10.
            int weekendCp = (curPage + 1) * 5 + 1;
            int currentWeekendCp = Logic.ActivitySceneM.GetWeekendCp();
            
            // 限制副本的进入
            if(weekendCp > currentWeekendCp + 1) 
            {
                // The warning appears only if weekendInstanceCn has an entry for the current name.
                // Otherwise the click is ignored silently.
                if(Logic.ActivitySceneM.weekendInstanceCn.ContainsKey(instanceName))
                    MessageM.ShowMessage(string.Format(L.InstancePanel2_25, Logic.ActivitySceneM.weekendInstanceCn[instanceName].ToString()));
                return;
            }            
            
            ++curPage;
            Init("Weekendday" + (curPage + 1).ToString(), Logic.InstanceM.InstanceType.WEEKEND);
            SetBonusBoxLight(0);
            if (weekendOpt != null)
            {
                weekendOpt.SetBtnIcon();
            }
        }
    }

    /// <summary>
    /// 为荒野创建功能按钮
    /// </summary>
    void AddMoorOpition()
    {
        // A CN name must exist in the instance_name config for the "en" key, or nothing is built.
        // Each id above 0 adds one button from optPrefab with its icon. Its click handler checks
        // isFinishMoor when pressed and shows an alert with the CN name if the moor is not
        // finished. A failed instantiation logs a warning and returns, which skips the later
        // buttons and the graying at the end.
        if (instanceType != InstanceM.InstanceType.WILDERNESS)
            return;

        GameObject button = null;

        int npcid = Logic.InstanceM.GetMoorPetHeroID(instanceName);
        IRow cnrow = GameConfig_instance_name.instance.FindByKey("en", instanceName);
        if (cnrow == null)
        {
            Debug.LogWarning("获取副本" + instanceName +"名称信息失败");
            return;
        }
        string cn = cnrow.Query<string>("cn");

        // Reposition is called after every check, whether or not a button was added, so the grid
        // always reflects the buttons created so far.
        if (npcid == 0)
            optGrid.Reposition();
        else
        {
            button = GameObjectLoader.InstantiateLayer(optPrefab, optGrid.transform);
            if (button == null)
            {
                UnityEngine.Debug.LogWarning("创建荒野功能按钮失败");
                return;
            }
            button.SetActive(true);
            button.GetComponent<WorldMoorFunc>().SetIcon("pet");

            button.GetComponent<CButton>().ClickHandler += (sender) =>
            {
                if (!InstanceM.isFinishMoor(instanceName))
                {
                    App.alart.Show(string.Format(L.InstancePanel2_4, cn));
                    return;
                }
                if (instanceType == Logic.InstanceM.InstanceType.WILDERNESS)
                    RecruitedHeroUI.Show(Logic.InstanceM.GetMoorPetHeroID(instanceName), true);  // 若为野外挑战，则进入英雄降服界面
            };

            optGrid.Reposition();
        }


        int rigsawid = Logic.InstanceM.GetMoorRigsawID(instanceName);
        if (rigsawid == 0)
            optGrid.Reposition();
        else
        {
            button = GameObjectLoader.InstantiateLayer(optPrefab, optGrid.transform);
            if (button == null)
            {
                UnityEngine.Debug.LogWarning("创建荒野功能按钮失败");
                return;
            }
            button.SetActive(true);
            button.GetComponent<WorldMoorFunc>().SetIcon("jigsaw");

            button.GetComponent<CButton>().ClickHandler += (sender) =>
            {
                if (!InstanceM.isFinishMoor(instanceName))
                {
                    App.alart.Show(string.Format(L.InstancePanel2_5, cn));
                    return;
                }
                FullScreenUICtr.Open("prefabs/Jigsaw/Jigsaw", (prefab) =>
                {
                    GameObject ui = FullScreenHardPoint.instance.gameObject;
                    GameObject objInn = GameObjectLoader.Instantiate(prefab, ui.transform);
                    objInn.GetComponent<JigsawUI>().InitGrid(Logic.InstanceM.GetMoorRigsawID(instanceName));
                });
            };

            optGrid.Reposition();
        }

        int enhanceID = Logic.InstanceM.GetMoorEnhanceID(instanceName);
        if (enhanceID == 0)
            optGrid.Reposition();
        else
        {
            button = GameObjectLoader.InstantiateLayer(optPrefab, optGrid.transform);
            if (button == null)
            {
                UnityEngine.Debug.LogWarning("创建荒野功能按钮失败");
                return;
            }
            button.SetActive(true);
            button.GetComponent<WorldMoorFunc>().SetIcon("enhance");

            button.GetComponent<CButton>().ClickHandler += (sender) =>
            {
                if (!InstanceM.isFinishMoor(instanceName))
                {
                    App.alart.Show(string.Format(L.InstancePanel2_6, cn));
                    return;
                }
                MoorOpen("prefabs/PetStore/PetSacrificeUI");  // 练宠场所
            };

            optGrid.Reposition();
        }

        int exchangeID = Logic.InstanceM.GetMoorExchangeID(instanceName);
        if (exchangeID == 0)
            optGrid.Reposition();
        else
        {
            button = GameObjectLoader.InstantiateLayer(optPrefab, optGrid.transform);
            if (button == null)
            {
                UnityEngine.Debug.LogWarning("创建荒野功能按钮失败");
                return;
            }
            button.SetActive(true);
            button.GetComponent<WorldMoorFunc>().SetIcon("exchange");

            button.GetComponent<CButton>().ClickHandler += (sender) =>
            {
                if (!InstanceM.isFinishMoor(instanceName))
                {
                    App.alart.Show(string.Format(L.InstancePanel2_7, cn));
                    return;
                }
                MoorOpen("prefabs/SkillBookUI/SkillBookUI");  // 残页互斥领悟
            };

            optGrid.Reposition();
        }

        int extractID = Logic.InstanceM.GetMoorExtractID(instanceName);
        if (extractID == 0)
            optGrid.Reposition();
        else
        {
            button = GameObjectLoader.InstantiateLayer(optPrefab, optGrid.transform);
            if (button == null)
            {
                UnityEngine.Debug.LogWarning("创建荒野功能按钮失败");
                return;
            }
            button.SetActive(true);
            button.GetComponent<WorldMoorFunc>().SetIcon("extract");

            button.GetComponent<CButton>().ClickHandler += (sender) =>
            {
                if (!InstanceM.isFinishMoor(instanceName))
                {
                    App.alart.Show(string.Format(L.InstancePanel2_8, cn));
                    return;
                }
                MoorOpen("prefabs/SkillBookUI/SkillBookUI");  // 残页抽取互斥
            };

            optGrid.Reposition();
        }

        int fruitID = Logic.InstanceM.GetMoorFruitID(instanceName);
        if (fruitID == 0)
            optGrid.Reposition();
        else
        {
            button = GameObjectLoader.InstantiateLayer(optPrefab, optGrid.transform);
            if (button == null)
            {
                UnityEngine.Debug.LogWarning("创建荒野功能按钮失败");
                return;
            }
            button.SetActive(true);
            button.GetComponent<WorldMoorFunc>().SetIcon("fruit");

            button.GetComponent<CButton>().ClickHandler += (sender) =>
            {
                if (!InstanceM.isFinishMoor(instanceName))
                {
                    App.alart.Show(string.Format(L.InstancePanel2_9, cn));
                    return;
                }
                MoorOpen("prefabs/TalentFarm/TalentFarm");  // 采摘灵性果实
            };

            optGrid.Reposition();
        }

        int grabID = Logic.InstanceM.GetMoorGrabID(instanceName);
        if (grabID == 0)
            optGrid.Reposition();
        else
        {
            button = GameObjectLoader.InstantiateLayer(optPrefab, optGrid.transform);
            if (button == null)
            {
                UnityEngine.Debug.LogWarning("创建荒野功能按钮失败");
                return;
            }
            button.SetActive(true);
            button.GetComponent<WorldMoorFunc>().SetIcon("grab");

            button.GetComponent<CButton>().ClickHandler += (sender) =>
            {
                if (!InstanceM.isFinishMoor(instanceName))
                {
                    App.alart.Show(string.Format(L.InstancePanel2_10, cn));
                    return;
                }
                MoorOpen("prefabs/DevilBlood/DevilBlood");  // 摘取血魔
            };

            optGrid.Reposition();
        }

        //宠物技能评估
        int evaluateID = InstanceM.GetPetEvaluateID(instanceName);
        if (evaluateID == 0)
            optGrid.Reposition();
        else
        {
            button = GameObjectLoader.InstantiateLayer(optPrefab, optGrid.transform);
            if (button == null)
            {
                UnityEngine.Debug.LogWarning("创建荒野功能按钮失败");
                return;
            }
            button.SetActive(true);
            button.GetComponent<WorldMoorFunc>().SetIcon("evaluate");

            button.GetComponent<CButton>().ClickHandler += (sender) =>
            {
                if (!InstanceM.isFinishMoor(instanceName))
                {
                    App.alart.Show(string.Format(L.InstancePanel2_10, cn));
                    return;
                }
                MoorOpen("prefabs/PetStore/PetEvaluation");//宠物技能评估
            };

            optGrid.Reposition();
        }

        // When the moor is not finished, every button is grayed after they have all been created.
        // The handlers still refuse with an alert when clicked.
        if (!InstanceM.isFinishMoor(instanceName))
        {
            optGrid.Reposition();
            foreach (Transform t in optGrid.children)
            {
                GrayCtr.StartGray(t.gameObject);
            }    
        }
        
    }

    /// <summary>
    /// 为副本创建功能按钮
    /// </summary>
    void AddInstanceOption()
    {
        // Only Normal shows the treasure option. data is null if the scheduled Start delegate runs
        // before Init, and in that case the option is shown without being initialised.
        if (instanceType == InstanceM.InstanceType.Normal)
        {
            treasureOpt.gameObject.SetActive(true);

            if (data != null)
            {
                // Collects the round indices whose CheckStatus(L.InstancePanel2_11, 2) is true and
                // passes them with the CN name to treasureOpt.
                List<int> findRounds = new List<int>();
                for (int i = 0; i < data.rounds.Count; i++)
                {
                    if (data.rounds[i].CheckStatus(L.InstancePanel2_11, 2))
                    {
                        findRounds.Add(data.rounds[i].index);
                    }
                }

                treasureOpt.Init(data.CnName, findRounds.ToArray());
            }
        }
    }

    /// <summary>
    /// 为节日创建功能按钮
    /// </summary>
    void AddNationalDayOption()
    {
        if (instanceType != InstanceM.InstanceType.FestivalActivity)
            return;
        
        if (festivalOpt == null)
            return;

        festivalOpt.gameObject.SetActive(true);
        // The suit ids default to {60, 64, 66}, Christmas uses {30, 31, 32}, and SpringDay and
        // Anniversary take their arrays from JigsawM. The fourth label and button are used only
        // for those last two, which read suitID[3].
        int[] suitID = new int[] { 60, 64, 66 };
        if (Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.ChristmasDay)
        {
            suitID = new int[] { 30, 31, 32 };
        }
        if (Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.SpringDay)
        {
            suitID = Logic.JigsawM.springSuitID;
        }
        if (Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.Anniversary)
        {
            suitID = Logic.JigsawM.annualSuitID;
        }

        if (festivalOpt.lblProgress1 != null)
            festivalOpt.lblProgress1.text = string.Format(L.InstancePanel2_13, Logic.JigsawM.GetJigsawProgress(suitID[0]));
        if (festivalOpt.lblProgress2 != null)
            festivalOpt.lblProgress2.text = string.Format(L.InstancePanel2_13, Logic.JigsawM.GetJigsawProgress(suitID[1]));
        if (festivalOpt.lblProgress3 != null)
            festivalOpt.lblProgress3.text = string.Format(L.InstancePanel2_13, Logic.JigsawM.GetJigsawProgress(suitID[2]));
        if (Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.SpringDay
	     || Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.Anniversary)
        {
            if (festivalOpt.lblProgress4 != null)
                festivalOpt.lblProgress4.text = string.Format(L.InstancePanel2_13, Logic.JigsawM.GetJigsawProgress(suitID[3]));
        }

        // 添加点击碎片拼图处理
        if (festivalOpt.btn1 != null)
        {
            // Each button gets a click effect and a BoxCollider so it can receive clicks. The
            // handler captures suitID after the festival switch above, so it opens the jigsaw for
            // the final id.
            U3DUtil.Get<ButtonClickEffect>(festivalOpt.btn1.gameObject);
            festivalOpt.btn1.gameObject.AddComponent<BoxCollider>();
            U3DUtil.Get<CButton>(festivalOpt.btn1.gameObject).ClickHandler += (sender) =>
            {
                OpenNationalJigsaw(suitID[0]);
            };
        }

        if (festivalOpt.btn2 != null)
        {
            U3DUtil.Get<ButtonClickEffect>(festivalOpt.btn2.gameObject);
            festivalOpt.btn2.gameObject.AddComponent<BoxCollider>();
            U3DUtil.Get<CButton>(festivalOpt.btn2.gameObject).ClickHandler += (sender) =>
            {
                OpenNationalJigsaw(suitID[1]);
            };
        }

        if (festivalOpt.btn3 != null)
        {
            U3DUtil.Get<ButtonClickEffect>(festivalOpt.btn3.gameObject);
            festivalOpt.btn3.gameObject.AddComponent<BoxCollider>();
            U3DUtil.Get<CButton>(festivalOpt.btn3.gameObject).ClickHandler += (sender) =>
            {
                OpenNationalJigsaw(suitID[2]);
            };
        }

        if (Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.SpringDay
         || Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.Anniversary)
        {
            if (festivalOpt.btn4 != null)
            {
                U3DUtil.Get<ButtonClickEffect>(festivalOpt.btn4.gameObject);
                festivalOpt.btn4.gameObject.AddComponent<BoxCollider>();
                U3DUtil.Get<CButton>(festivalOpt.btn4.gameObject).ClickHandler += (sender) =>
                {
                    OpenNationalJigsaw(suitID[3]);
                };
            }
        }

        // The countdown starts only outside the festival activity and while isJigsawTime is true.
        // It updates once a second, starting immediately.
        if(!InstanceM.isFestivalActivity())
        {
            if(InstanceM.isJigsawTime()) 
            {
                base.InvokeRepeating("UpdateJigsawTime", 0.0f, 1.0f);
            }
        }
    }

    /// <summary>
    /// Each of the three box buttons gets a collider and calls WeekendBtnEvent with its position 1
    /// to 3. Button 2's collider is sized 0.8 by 0.8.
    /// </summary>
    void AddWeekendOption()
    {
        if (weekendOpt == null)
            return;

        weekendOpt.gameObject.SetActive(true);
        if (weekendOpt.btn1 != null)
        {
            weekendOpt.btn1.gameObject.AddComponent<BoxCollider>();
            U3DUtil.Get<CButton>(weekendOpt.btn1.gameObject).ClickHandler += (sender) =>
            {
                WeekendBtnEvent(1);
            };
        }

        if (weekendOpt.btn2 != null)
        {
            weekendOpt.btn2.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 1);
            U3DUtil.Get<CButton>(weekendOpt.btn2.gameObject).ClickHandler += (sender) =>
            {
                WeekendBtnEvent(2);
            };
        }

        if (weekendOpt.btn3 != null)
        {
            weekendOpt.btn3.gameObject.AddComponent<BoxCollider>();
            U3DUtil.Get<CButton>(weekendOpt.btn3.gameObject).ClickHandler += (sender) =>
            {
                WeekendBtnEvent(3);
            };
        }
    }

    void WeekendBtnEvent(int indexId)
    {
        SetBonusBoxLight(indexId);
        // Converts the button position on the current page into a global box id. For example, if
        // btnCount is 3, page 2 and button 1 give id 7.
        selectedBoxId = curPage * InstancePanel2Opt4.btnCount + indexId;

        SetBonusBoxDesc(selectedBoxId);
        AddCloseButton();
        // The open button is rebuilt on every press, after the back button. Its callback reads
        // selectedBoxId when it is clicked, not the id computed here.
        var go = info.AddButton(btOpen, (int index) =>
        {
            OpenBonusBox(selectedBoxId);
        });
        // The button is only grayed, not disabled. OpenBonusBox repeats the CanGetBonusBox check
        // itself.
        if(Logic.ActivitySceneM.CanGetBonusBox(selectedBoxId)) 
        {
            GrayCtr.StopGray(go);
        } 
        else 
        {
            GrayCtr.StartGray(go);
        }
    }

    /// <summary>
    /// 重新选中当前的箱子
    /// </summary>
    public void SelectBonusBox()
    {
        // Turns the stored global id back into a button position for the current page, for example
        // 7 - 2 * 3 = 1. It does nothing when no box is selected, including after the reset to -1.
        if (selectedBoxId > 0)
        {
            WeekendBtnEvent(selectedBoxId - curPage * InstancePanel2Opt4.btnCount);
        }
        
    }

    void SetBonusBoxLight(int index)
    {
        // All three buttons must exist. Index 0 un-highlights all of them, and 1 to 3 highlights
        // one.
        if (weekendOpt == null || weekendOpt.btn1 == null || weekendOpt.btn2 == null || weekendOpt.btn3 == null)
            return;

        // Two size pairs: normalSize/selectedSize for the default textures,
        // otherNormalSize/otherSelectedSize for any other texture.
        Vector3 normalSize = new Vector3(105, 93, 1f);
        Vector3 selectedSize = new Vector3(115, 102, 1f);
        Vector3 otherNormalSize = new Vector3(125, 106, 1f);
        Vector3 otherSelectedSize = new Vector3(137, 117, 1f);
        // A button whose mainTexture is null keeps its current scale. A texture named "Weekend_n"
        // uses the smaller size pair, and any other texture uses the larger pair.
        if (weekendOpt.btn1.mainTexture != null)
        {
            if (weekendOpt.btn1.mainTexture.name == "Weekend_1")
            {
                weekendOpt.btn1.transform.localScale = index == 1 ? selectedSize : normalSize;
            }
            else
            {
                weekendOpt.btn1.transform.localScale = index == 1 ? otherSelectedSize : otherNormalSize;
            }
        }
        if(weekendOpt.btn2.mainTexture != null)
        {
            if (weekendOpt.btn2.mainTexture.name == "Weekend_2")
            {
                weekendOpt.btn2.transform.localScale = index == 2 ? selectedSize : normalSize;
            }
            else
            {
                weekendOpt.btn2.transform.localScale = index == 2 ? otherSelectedSize : otherNormalSize;
            }
        }
        if(weekendOpt.btn3.mainTexture != null)
        {
            if (weekendOpt.btn3.mainTexture.name == "Weekend_3")
            {
                weekendOpt.btn3.transform.localScale = index == 3 ? selectedSize : normalSize;
            }
            else
            {
                weekendOpt.btn3.transform.localScale = index == 3 ? otherSelectedSize : otherNormalSize;
            }
        }


        // On the selected button, timeSpace is set to waitShineTimeSpan, and on the others to
        // shineTimeSpan. Buttons without TextureScaleFade are skipped.
        if (weekendOpt.btn1.GetComponent<TextureScaleFade>() != null)
        {
            weekendOpt.btn1.GetComponent<TextureScaleFade>().timeSpace = index == 1 ? InstancePanel2Opt4.waitShineTimeSpan : InstancePanel2Opt4.shineTimeSpan;
        }
        if (weekendOpt.btn2.GetComponent<TextureScaleFade>() != null)
        {
            weekendOpt.btn2.GetComponent<TextureScaleFade>().timeSpace = index == 2 ? InstancePanel2Opt4.waitShineTimeSpan : InstancePanel2Opt4.shineTimeSpan;
        }
        if (weekendOpt.btn3.GetComponent<TextureScaleFade>() != null)
        {
            weekendOpt.btn3.GetComponent<TextureScaleFade>().timeSpace = index == 3 ? InstancePanel2Opt4.waitShineTimeSpan : InstancePanel2Opt4.shineTimeSpan;
        }

        // The selected button becomes fully opaque, and the others return to
        // InstancePanel2Opt4.initAlpha.
        weekendOpt.btn1.alpha = index == 1 ? 1f : InstancePanel2Opt4.initAlpha;
        weekendOpt.btn2.alpha = index == 2 ? 1f : InstancePanel2Opt4.initAlpha;
        weekendOpt.btn3.alpha = index == 3 ? 1f : InstancePanel2Opt4.initAlpha;

        // Clearing the highlight also drops the selection, so SelectBonusBox and a later open
        // click no longer point at the old box.
        if (index == 0)
            selectedBoxId = -1;
    }

    void SetBonusBoxDesc(int boxId)
    {
        // The description text comes from the CALC_WEEKEND_BONUS_BOX_DESC script formula. It
        // receives the box id, whether the box can be opened and whether its bonus has already
        // been taken.
        string str = ScriptM.Formula<string>("CALC_WEEKEND_BONUS_BOX_DESC",
            new object[] {
                boxId,
                Logic.ActivitySceneM.CanOpenBonusBox(boxId),
                Logic.ActivitySceneM.HasGetWeekendBonus(boxId) });
        
        info.UpdateText(str);
    }

    /// <summary>
    /// 打开周末奖励宝箱
    /// </summary>
    /// <param name="id"></param>
    void OpenBonusBox(int id)
    {
        // Does nothing unless the box can be taken. With enough weekend chips the request is sent
        // directly. Otherwise the shortfall is priced in gems: for example, a cost of 10 with 6
        // held leaves 4 short, and at a rate of 5 that is 20 gems.
        if(Logic.ActivitySceneM.CanGetBonusBox(id)) 
        {
            int costChip = Logic.ActivitySceneM.GetBonusBoxCost(id);
            int curChip = Logic.ME.user.QueryAttrib("weekend_chip");
            if(costChip > curChip) // 碎片不够
            {
                int notEnoughChip = costChip - curChip;
                int gemCost = notEnoughChip * Logic.ActivitySceneM.GetBonusBoxGemRate(id);
                MenuFactory.ShowBoolDialog(string.Empty,
                    string.Format(L.InstancePanel2_24, notEnoughChip, gemCost),
                    (index) =>
                    {
                        // Gems are checked when the dialog is confirmed. If there are too few, the
                        // recharge dialog opens and no request is sent.
                        if (gemCost > Logic.ME.user.QueryGem()) // 钻石不够则弹出充值界面
                        {
                            MenuFactory.ShowRechargeDialog();
                            return;
                        }
                        CmdGetActivityBoxBonus.Go("weekend", id);
                    });
            }
            else
            {
                CmdGetActivityBoxBonus.Go("weekend", id);
            }
        }
    }

    /// <summary>
    /// 每一秒更新一次拼图活动的时间
    /// </summary>
    private void UpdateJigsawTime()
    {
        if(lblJigsawTime != null)
        {
            // The time left until festivalActivityEndTime picks the format. At least one day shows
            // days and hours, at least one hour shows hours and minutes, otherwise minutes and
            // seconds. A negative seconds part clears the label.
            TimeSpan ts = Logic.GameUtil.GetTimeSpan(Logic.ActivityM.festivalActivityEndTime);
            if(ts.Days >= 1)
            {
                lblJigsawTime.text = string.Format(L.InstancePanel2_21, ts.Days, ts.Hours, "[d9d9d9]");
            }
            else if(ts.Hours >= 1)
            {
                lblJigsawTime.text = string.Format(L.InstancePanel2_22, ts.Hours, ts.Minutes, "[d9d9d9]");
            }
            else if(ts.Seconds >= 0)
            {
                lblJigsawTime.text = string.Format(L.InstancePanel2_23, ts.Minutes, ts.Seconds, "[d9d9d9]");
            }
            else
            {
                lblJigsawTime.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// 分页打开拼图界面
    /// </summary>
    void OpenNationalJigsaw(int suitID)
    {
        // Loads the jigsaw prefab under FullScreenHardPoint and initialises its grid with the suit
        // id given by the festival button.
        FullScreenUICtr.Open("prefabs/Jigsaw/Jigsaw", (prefab) =>
        {
            GameObject ui = FullScreenHardPoint.instance.gameObject;
            GameObject objInn = GameObjectLoader.Instantiate(prefab, ui.transform);
            objInn.GetComponent<JigsawUI>().InitGrid(suitID);
        });
    }

    /// <summary>
    /// 进入荒野者功能UI
    /// </summary>
    /// <param name="path"></param>
    static void MoorOpen(string path)
    {
        // Shared by AutoOpenMoor and the wilderness button handlers. It loads the prefab at the
        // given path and instantiates it under FullScreenHardPoint.
        FullScreenUICtr.Open(path, (prefab) =>
            {
                GameObject ui = FullScreenHardPoint.instance.gameObject;
                GameObjectLoader.InstantiateLayer(prefab, ui.transform);
            });
    }

    /// <summary>
    /// Returns true only if every round passes CheckStatus(L.InstancePanel2Opt_4, 2), and true when
    /// there are no rounds. It reads the rounds through the static instance, not through this
    /// object.
    /// </summary>
    public bool GetAllTreature()
    {
        for (int i = 0; i < InstancePanel2.instance.data.rounds.Count; i++)
        {
            if (!InstancePanel2.instance.data.rounds[i].CheckStatus(L.InstancePanel2Opt_4, 2))
            {
                return false;
            }
        }

        return true;
    }
}
