/*
 * Runs a two-panel soul screen built on PetStore: a gather panel that sends white-soul draws paid
 * in money and blue-soul draws paid in gems, and a convert panel that exchanges white souls for
 * blue and blue for gold. Awake loads two effect prefabs, wires the buttons and registers
 * user-data triggers and a message hook, so labels refresh whenever sp, bsp, gsp, daily_sp,
 * bsp_free or chargeVip change. Start builds the info panel, page bar and counts, then opens the
 * gather panel. Every draw request passes checkCanGo, and the result dialog can repeat the same
 * request. ClearOnDestroy removes the trigger key and the hook name that Awake registered.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EvocationNew : PetStore
{
    public GameObject panelGather;
    public UISprite WSPSprite;
    public UISprite BSPSprite;
    public CButton btnWSP;
    public CButton btnBSP;
    public UILabel lblWGDesc;
    public Texture iconWGMoney;
    public UILabel lblWGCost;
    public UISprite iconWGTip;
    public UILabel lblBGDesc;
    public Texture iconBGMoney;
    public UILabel lblBGCost;
    public UISprite iconBGTip;
     
    

    public GameObject panelConvert;
    public UILabel lblWSP;
    public UILabel lblBSP;
    public UILabel lblGSP;
    public CButton btnW2B1;
    public CButton btnW2B10;
    public CButton btnB2G1;
    public CButton btnB2G10;
    public GameObject[] ballEffPos;

    public Texture sacrificeIcon;

    public Texture iconGem;
    public Texture iconMoney;
    public Texture iconReturn;
    public Texture iconChange;

    /// <summary>
    /// Money price of one white-soul draw. MONEY_BUY_10 is nine times this (9 × 180000 = 1620000),
    /// so a batch of ten costs as much as nine singles.
    /// </summary>
    static int MONEY_BUY_1 = 180000;
    static int MONEY_BUY_10 = 1620000;
    /// <summary>
    /// Gem prices for blue-soul draws, read from COST. The dialogs, cost labels, checkCanGo and
    /// ShowResults all use these same two values.
    /// </summary>
    static int GEM_BUY_1 = COST.NEW_VER_BLUE_SOUL_1_VELLANO;
    static int GEM_BUY_10 = COST.NEW_VER_BLUE_SOUL_10_VELLANO;

    /// <summary>
    /// Slot 0 holds the sphere placed under the gather anchors and slot 1 the burst played on
    /// conversion. Both are filled by asynchronous downloads, so they stay null until the callbacks
    /// run.
    /// </summary>
    GameObject[] ballEffs = new GameObject[2];

    /// <summary>
    /// Setup runs through Scheduler.Call. The click handlers and triggers are attached here, and
    /// Start relies on them already being in place.
    /// </summary>
    protected override void InitOnAwake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(delegate()
        {
            // Publishes this screen through the base class's static singleton.
            PetStore.singleton = this;
            // Both downloads are skipped once the sphere slot is filled.
            if (ballEffs[0] == null)
            {
                ResourceCtr.DownLoad("EffectPrefabs/SoulSphere", delegate(Object o)
                {
                    // A download may finish after this component has been destroyed. Unity's
                    // overloaded == makes a destroyed object compare equal to null, so the result
                    // is dropped instead of being stored on a dead object.
                    if (this == null)
                    {
                        return;
                    }
                    ballEffs[0] = o as GameObject;
                }, ResourceCtr.PRIORITY.NORMAL);


                ResourceCtr.DownLoad("EffectPrefabs/white/SP_ToSuper", delegate(Object o)
                {
                    if (this == null)
                    {
                        return;
                    }
                    ballEffs[1] = o as GameObject;
                }, ResourceCtr.PRIORITY.NORMAL);
            }

            //上翻页
            pageUp.ClickHandler += delegate(GameObject sender)
            {
                pageNum++;
                // Paging wraps at the end, e.g. with MAX_PAGE 3, page 2 + 1 gives 3, which resets
                // to 0.
                if (pageNum >= MAX_PAGE)
                {
                    pageNum = 0;
                }
                ShowPets(pageNum);
            };

            //下翻页
            pageDown.ClickHandler += delegate(GameObject sender)
            {
                pageNum--;
                // Paging wraps at the start, e.g. page 0 − 1 gives −1, which becomes MAX_PAGE − 1.
                if (pageNum < 0)
                {
                    pageNum = MAX_PAGE - 1;
                }
                ShowPets(pageNum);
            };

            //白进白神
            btnWSP.ClickHandler += HandleWspGather;
            //黑进蓝神
            btnBSP.ClickHandler += HandleBspGather;
            //白换蓝1次
            btnW2B1.ClickHandler += HandleW2B1;
            //白换蓝10次
            btnW2B10.ClickHandler += HandleW2B10;
            //蓝换金1次
            btnB2G1.ClickHandler += HandleB2G1;
            //蓝换金10次
            btnB2G10.ClickHandler += HandleB2G10;
        

            //显示灵魂石数量
            Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(),
                new string[] { "sp", "bsp", "gsp" },
                new Task(UpdateSp));

            // Registered under the same instance-ID key as the soul-count trigger, so the single
            // removal in ClearOnDestroy drops both. A change to any of these fields re-runs
            // updateGatherInfo, which refreshes the free-draw labels, the costs and the grey state
            // of the blue button.
            Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(),
               new string[] { "chargeVip", "daily_sp", "bsp_free" },
               new Task(updateGatherInfo));

            //注册请魂结果回来
            Logic.MsgM.RegisterDoneHook("msg_evocation_info_new", "EvocationNew",
                delegate(string cmd, Logic.LPC.LPCValue para)
                {
                    // Runs when the server's evocation result message is done. ShowResults reads
                    // the result from Logic.EvocationM.evocationNew.
                    ShowResults(); 
                });
        }));
    }

    /// <summary>
    /// Order matters. The info panel must exist before the buttons, the tip text and ShowGatherInfo
    /// use it, and the soul labels are filled before the pages are shown.
    /// </summary>
    protected override void InitOnStart()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(delegate()
        {
            //初始化宠物信息面板
            GameObject objTemp = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            // The info panel is instantiated as a sibling of the gather panel, under the same
            // parent.
            GameObject objPanel = GameObjectLoader.InstantiateLayer(objTemp, panelGather.transform.parent);
            infoPanel = objPanel.GetComponent<ScrollInfoPanel>();

            //计算宠物的翻页数;
            InitMaxPage();

            //初始化宠物头像栏
            InitPets();

            //初始化自己的灵魂石
            UpdateSp(null, null);

            //显示翻页;
            ShowPets(pageNum);

            infoPanel.AddAttribInfo("gem", iconGem);
            infoPanel.AddAttribInfo("money", iconMoney);
            // Only Return and Convert are added at first. Selecting a pet rebuilds the list
            // through ShowButtons, which adds refine and sacrifice.
            infoPanel.AddButton(iconReturn, new ScrollInfoPanel.ButtonClickCallBack(HandleReturn));
            infoPanel.AddButton(iconChange, new ScrollInfoPanel.ButtonClickCallBack(HandleConvert));


            //隐藏转换面板
            if (panelConvert != null)
                panelConvert.SetActive(false);

            //显示请魂界面
            if (panelGather != null)
                panelGather.SetActive(true);

            //显示正确的信息
            ShowGatherInfo();

            // Fills the cost and free-draw labels once at start, before any trigger has fired.
            updateGatherInfo(null, null);
        }));
    }

    /// <summary>
    /// Stores the selected pet first, because the refine and sacrifice buttons built next act on
    /// it.
    /// </summary>
    public override void PlayerSelected(string rid)
    {
        selectedRid = rid;
        ShowButtons();
        ShowPetInfo(rid);
    }

    //显示按钮
    protected override void ShowButtons()
    {
        // The list is cleared first so that repeated selections do not pile up duplicate buttons.
        infoPanel.ClearButton();
        infoPanel.AddButton(iconReturn, new ScrollInfoPanel.ButtonClickCallBack(HandleReturn));
        infoPanel.AddButton(iconChange, new ScrollInfoPanel.ButtonClickCallBack(HandleConvert));
        infoPanel.AddButton(refineBtn, delegate(int index)
        {
            PetRefine();
        });

        infoPanel.AddButton(sacrificeIcon, delegate(int index)
        {
            OpenPetSacrifice();
        });
    }

    void OpenPetSacrifice()
    {
        // This screen is destroyed before the sacrifice UI opens. The open callback uses only the
        // prefab and the hard point, not members of this object.
        GameObject.DestroyImmediate(gameObject);
        string path = "prefabs/PetStore/PetSacrificeUI";
        FullScreenUICtr.Open(path, delegate(GameObject prefab)
        {
            var parent = FullScreenHardPoint.instance.gameObject;
            GameObject sacrificeObject = GameObjectLoader.InstantiateLayer(prefab, parent.transform);
            var sec = sacrificeObject.GetComponent<PetSacrificeUI>();
            sec.startFrom = 1;
        });
    }


	void Update ()
    {
        // Runs every frame. While the free blue draw is still locked, it rewrites the countdown
        // label.
        Scheduler.Call(new Scheduler.SafeCallFunc(delegate()
        {
            int freeTime = Logic.ME.user.Query<int>("bsp_free");
            // bsp_free holds a server time, and the free draw unlocks once server time passes it.
            bool hasFreeTime = Logic.Communicate.ServerTime > freeTime;
            if (!hasFreeTime)
                UpdateTime();
        }));
    }

    void UpdateTime()
    {
        // Hours are shown as a running total, e.g. a span of 1 day 5 hours displays 29 hours.
        System.TimeSpan timeSpan = Logic.GameUtil.get72HourTimeSpan(Logic.ME.user.Query<int>("bsp_free"));
        // Without a dynamic font, the _191 text is used and ASCII colons are replaced with
        // full-width ones; otherwise the _19 text is used unchanged.
        if (!App.dynamicFont)
        {
            this.lblBGDesc.text = string.Format("[8e8e8e]" + L.Evocation_New_191, timeSpan.Days * 24 + timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds).Replace(':', '：');
        }
        else
        {
            this.lblBGDesc.text = string.Format("[8e8e8e]" + L.Evocation_New_19, timeSpan.Days * 24 + timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
        }
    }

    /// <summary>
    /// 返回按钮的处理函数
    /// </summary>
    /// <param name="index"></param>
    void HandleReturn(int index)
    {
        //如果转换中的按钮处于显示状态,隐藏之,显示请魂按钮,再显示请魂相关信息
        if (panelConvert.activeInHierarchy)
        {
            //隐藏转换按钮
            if (panelConvert != null)
                panelConvert.SetActive(false);

            //显示请魂界面
            if (panelGather != null)
                panelGather.SetActive(true);
            // Going back rebuilds the gather tips, anchors and buttons that the convert view hid.
            // When the gather view is already showing, Return closes the full-screen UI instead.
            ShowGatherInfo();
        }
        else
            FullScreenUICtr.Close();
    }

    /// <summary>
    /// 显示现有的SP值
    /// </summary>
    protected override void UpdateSp(object para, object[] list)
    {
        // The gather labels are only written while their panel is active. The convert labels go
        // through ShowConvertSp, which animates them.
        if (panelGather.activeInHierarchy)
        {
            this.spLabel.text = "[d9d9d9]" + Logic.ME.user.QueryAttrib("sp").ToString();
            this.bspLabel.text = "[46bfb8]" + Logic.ME.user.QueryAttrib("bsp").ToString();
            this.gspLabel.text = "[ffc75a]" + Logic.ME.user.QueryAttrib("gsp").ToString();
        }
        if (panelConvert.activeInHierarchy)
            ShowConvertSp();
    }

    #region 请魂处理函数
    /// <summary>
    /// 白请白神
    /// </summary>
    /// <param name="sender"></param>
    void HandleWspGather(GameObject sender)
    {
        int chargeTimes = Logic.ME.user.Query<int>("daily_sp");
        // A daily_sp count of 0 means today's first single draw is free, so no price appears on
        // the single button.
        bool firstFree = chargeTimes < 1;
        Logic.LPC.LPCValue tips = Logic.LPC.LPCValueFactory.CreateMapping();
        tips.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(L.Evocation_New_01));
        string strTemp = "[d9d9d9]" + L.Evocation_New_02;
        strTemp += ("[e4751b]" + L.Evocation_New_03);
        tips.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(strTemp));
        tips.AsMapping.Add("enableBtn1", Logic.LPC.LPCValueFactory.Create(1));
        tips.AsMapping.Add("lblBtn1", Logic.LPC.LPCValueFactory.Create(L.Evocation_New_04));
        if (!firstFree)
            tips.AsMapping.Add("lblMoney1", Logic.LPC.LPCValueFactory.Create(MONEY_BUY_1.ToString()));
        tips.AsMapping.Add("enableBtn2", Logic.LPC.LPCValueFactory.Create(1));
        tips.AsMapping.Add("lblBtn2", Logic.LPC.LPCValueFactory.Create(L.Evocation_New_05));
        tips.AsMapping.Add("lblMoney2", Logic.LPC.LPCValueFactory.Create(MONEY_BUY_10.ToString()));

        tips.AsMapping.Add("iconMoney1", Logic.LPC.LPCValueFactory.Create("money"));
        tips.AsMapping.Add("iconMoney2", Logic.LPC.LPCValueFactory.Create("money"));
        tips.AsMapping.Add("iconBox", Logic.LPC.LPCValueFactory.Create("白魂球"));
        tips.AsMapping.Add("iconLight", Logic.LPC.LPCValueFactory.Create("光效2"));

        //请一次
        OptionDialog.ShowDialog(tips, delegate()
        {
            // Money and bag space are checked again when the button is clicked, because they may
            // have changed since the dialog opened. Argument 0 asks for one draw and 1 for ten.
            if (checkCanGo(1, false))
            {
                Logic.Operation.CmdDoEvocationNew.Go("sp", 0);
                SoundPlay.PlayAgain("ef_btn_010");
            }
        },
        //请十次
        delegate()
        {
            if (checkCanGo(1, true))
            {
                Logic.Operation.CmdDoEvocationNew.Go("sp", 1);
                SoundPlay.PlayAgain("ef_btn_010");
            }
        }, null);
    }
    //黑请蓝神
    void HandleBspGather(GameObject sender)
    {
        // updateGatherInfo greys this button for users without VIP, and clicks on it are then
        // ignored.
        if (GrayCtr.IsGray(btnBSP.gameObject))
        {
            return;
        }

        int freeTime = Logic.ME.user.Query<int>("bsp_free");
        bool hasFreeTime = Logic.Communicate.ServerTime > freeTime;
        Logic.LPC.LPCValue tips = Logic.LPC.LPCValueFactory.CreateMapping();
        tips.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(L.Evocation_New_07));
        string strTemp = "[d9d9d9]" + L.Evocation_New_08;
        strTemp += ("[e4751b]" + L.Evocation_New_09);
        tips.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(strTemp));
        tips.AsMapping.Add("enableBtn1", Logic.LPC.LPCValueFactory.Create(1));
        tips.AsMapping.Add("lblBtn1", Logic.LPC.LPCValueFactory.Create(L.Evocation_New_10));
        // No gem price is shown on the single button while the timed free draw is available.
        if (!hasFreeTime)
            tips.AsMapping.Add("lblMoney1", Logic.LPC.LPCValueFactory.Create(GEM_BUY_1.ToString()));
        tips.AsMapping.Add("enableBtn2", Logic.LPC.LPCValueFactory.Create(1));
        tips.AsMapping.Add("lblBtn2", Logic.LPC.LPCValueFactory.Create(L.Evocation_New_11));
        tips.AsMapping.Add("lblMoney2", Logic.LPC.LPCValueFactory.Create(GEM_BUY_10.ToString()));

        tips.AsMapping.Add("iconMoney1", Logic.LPC.LPCValueFactory.Create("gem"));
        tips.AsMapping.Add("iconMoney2", Logic.LPC.LPCValueFactory.Create("gem"));
        tips.AsMapping.Add("iconBox", Logic.LPC.LPCValueFactory.Create("蓝魂球"));
        tips.AsMapping.Add("iconLight", Logic.LPC.LPCValueFactory.Create("光效2"));
        OptionDialog.ShowDialog(tips, delegate()
        {
            if (checkCanGo(2, false))
                Logic.Operation.CmdDoEvocationNew.Go("bsp", 0);
        },
        delegate()
        {
            if (checkCanGo(2, true))
                Logic.Operation.CmdDoEvocationNew.Go("bsp", 1);
        }, null);
    }

    /// <summary>
    /// Shared gate for draw requests, including repeats from the result dialog. Type 1 is the money
    /// draw and type 2 the gem draw; any other type only gets the bag check.
    /// </summary>
    public static bool checkCanGo(int type, bool batch)
    {
        // Bag page 2 must keep at least two free slots, e.g. with a page size of 100, holding 99
        // items is refused and 98 is allowed.
        int maxSpace = Logic.ME.user.baggage.GetPageSize(2) - 1;
        if (Logic.ME.user.baggage.GetPageCarry(2).Count >= maxSpace)
        {
            MessageM.ShowMessage(L.Evocation_New_00);
            return false;
        }
        int chargeTimes = Logic.ME.user.Query<int>("daily_sp");
        bool firstFree = chargeTimes < 1;
        int freeTime = Logic.ME.user.Query<int>("bsp_free");
        bool hasFreeTime = Logic.Communicate.ServerTime > freeTime;
        if (type == 1)
        {
            int cost = 0;
            // A single white draw costs 0 while it is today's first free draw. A batch always
            // costs the full MONEY_BUY_10.
            if (!batch)
            {
                if (!firstFree)
                    cost = MONEY_BUY_1;
            }
            else
                cost = MONEY_BUY_10;
            if (Logic.ME.user.QueryAttrib("money") < cost)
            {
                MessageM.ShowMessage(L.Evocation_New_M);
                return false;
            }
        }
        if (type == 2)
        {
            int cost = 0;
            if (!batch)
            {
                if (!hasFreeTime)
                    cost = GEM_BUY_1;
            }
            else
                cost = GEM_BUY_10;

            // Too few gems opens the recharge dialog instead of showing a message.
            if (Logic.ME.user.QueryGem() < cost)
            {
                MenuFactory.ShowRechargeDialog();
                return false;
            }
        }
        return true;
    }

    void ShowResults()
    {
        // Returns quietly when there is no result, when it is not a mapping, or when the mapping
        // is empty.
        if (Logic.EvocationM.evocationNew == null || !Logic.EvocationM.evocationNew.IsMapping ||
            Logic.EvocationM.evocationNew.AsMapping.Count == 0)
            return;

        string evoType = Logic.EvocationM.evocationNew.AsMapping["attrib"].AsString;
        int batch = Logic.EvocationM.evocationNew.AsMapping["fast_mode"].AsInt;
        Logic.LPC.LPCValue result = Logic.EvocationM.evocationNew.AsMapping["evocation_info"];
        bool ten = (batch == 1);
        int type = 1;
        // Any attrib other than sp or bsp falls back to type 1.
        if (evoType == "sp") type = 1;
        else if (evoType == "bsp") type = 2;
        int cost = 0;
        // The cost is picked from type and batch alone, e.g. bsp with fast_mode 1 gives
        // GEM_BUY_10.
        if (type == 1 && batch == 0) cost = MONEY_BUY_1;
        if (type == 1 && batch == 1) cost = MONEY_BUY_10;
        if (type == 2 && batch == 0) cost = GEM_BUY_1;
        if (type == 2 && batch == 1) cost = GEM_BUY_10;

        // The dialog's callback repeats the same attrib and batch, after checking again with
        // checkCanGo.
        AnimationRewardDialog.ShowFrame(type, result, cost, delegate()
        {
            if (checkCanGo(type, ten))
            {
                Logic.Operation.CmdDoEvocationNew.Go(evoType, batch);
            }
        });
    }

    public void updateGatherInfo(object para, object[] list)
    {
        int chargeTimes = Logic.ME.user.Query<int>("daily_sp");
        bool firstFree = chargeTimes < 1;

        int freeTime = Logic.ME.user.Query<int>("bsp_free");
        bool hasFreeTime = Logic.Communicate.ServerTime > freeTime;
        int vipLevel = Logic.VipM.GetUserVipRankLevel();
        bool hasVip = vipLevel > 0;

        // After the first white draw of the day, the label shows the money price; before it, the
        // label shows the free text.
        if (!firstFree)
        {
            this.lblWGDesc.text = "[8e8e8e]" + L.Evocation_New_20;
            this.lblWGCost.text = MONEY_BUY_1.ToString();
            this.iconWGTip.spriteName = L.Evocation_New_21;
        }
        else
        {
            this.lblWGDesc.text = L.Evocation_New_22;
            this.lblWGCost.text = L.Evocation_New_23;
            this.iconWGTip.spriteName = L.Evocation_New_21;
        }


        // VIP rank 0 greys the blue button and shows the locked text.
        if (!hasVip )
        {
            GrayCtr.StartGray(btnBSP.gameObject);
            this.lblBGDesc.text = "[8e8e8e]" + L.Evocation_New_24;
            this.lblBGCost.text = L.Evocation_New_23;
            this.iconBGTip.spriteName = L.Evocation_New_25;
        }
        else
        {
            GrayCtr.StopGray(btnBSP.gameObject);
            // A VIP user who is still waiting sees the countdown and the gem price, and the free
            // text once the wait has passed.
            if (!hasFreeTime)
            {
                UpdateTime();
                this.lblBGCost.text = GEM_BUY_1.ToString();
                this.iconBGTip.spriteName = L.Evocation_New_26;
            }
            else
            {
                this.lblBGDesc.text = L.Evocation_New_27;
                this.lblBGCost.text = L.Evocation_New_23;
                this.iconBGTip.spriteName = L.Evocation_New_25;
            }
        }
    }

    //显示背包持有平原币
    void ShowBagMoney(GameObject objTemp)
    {
        int iBagMoney = Logic.ME.user.QueryAttrib("money");
        int iBagGem = Logic.ME.user.QueryGem();
        int iBagBindGem = Logic.ME.user.QueryGem();
        string strColor = "[ffc75a]";

        // The labels are matched by name anywhere under objTemp, so the panel's prefab must use
        // these exact names.
        UILabel[] labels = U3DUtil.GetComponentsInChildren<UILabel>(objTemp);
        foreach (UILabel label in labels)
        {
            if (label.name == "Lab_BagMoney")
            {
                label.text = strColor + iBagMoney;
            }
            else if (label.name == "Lab_BagGem")
            {
                label.text = strColor + iBagGem;
            }
            else if (label.name == "Lab_BagBindGem")
            {
                label.text = strColor + iBagBindGem;
            }
        }
    }

    //显示请魂相关信息
    void ShowGatherInfo()
    {
        //初始化请魂面板
        if (infoPanel != null)
        {
            //获取每日灵魂石请魂次数
            int chargeTimes = Logic.ME.user.Query<int>("daily_sp");
            bool firstFree = chargeTimes < 1;

            //检测是否有魔神机会  
            int freeTime = Logic.ME.user.Query<int>("bsp_free");
            bool hasFreeTime = Logic.Communicate.ServerTime > freeTime;
            int vipLevel = Logic.VipM.GetUserVipRankLevel();
            bool hasVip = vipLevel > 0;

            // The tip lines come from the script formula CALC_EVOCATION_NEW, which is given the
            // VIP, first-free and free-time flags in that order.
            List<string> tips = ScriptM.Formula<List<string>>("CALC_EVOCATION_NEW", hasVip, firstFree, hasFreeTime);

            if (infoPanel != null)
            {
                infoPanel.UpdateText(tips);
                ShowBagMoney(infoPanel.gameObject);
            }

            // The convert counts are refreshed here as well, so they already match when the user
            // switches panels.
            ShowConvertSp();

            //转换两个特效发射位置
            for (int i = 0; i < 2; ++i)
            {
                // The effect anchors are shown only when the convert panel is hidden, and a sphere is
                // created under each anchor that has no Animation, so one is not stacked every
                // time this runs.
                if (!panelConvert.activeInHierarchy)
                    ballEffPos[i].SetActive(true);

                if (ballEffPos[i].GetComponentInChildren<Animation>() == null)
                    GameObjectLoader.InstantiateLayer(ballEffs[0], ballEffPos[i].transform);
            }



            // Shows again the info-panel buttons 1 to 3 that ShowConversionInfo hid, checking each
            // one exists first.
            if (infoPanel.isExsitButton(1))
                infoPanel.ShowButton(1, true);
            if (infoPanel.isExsitButton(2))
                infoPanel.ShowButton(2, true);
            if (infoPanel.isExsitButton(3))
                infoPanel.ShowButton(3, true);
        }
    }

    #endregion

    #region  转换处理
    /// <summary>
    /// 处理转换按钮
    /// </summary>
    void HandleConvert(int index)
    {
        //隐藏请魂界面;
        if (panelGather != null)
            panelGather.SetActive(false);

        //显示转换界面
        if (panelConvert != null)
            panelConvert.SetActive(true);

        //显示正确的信息
        ShowConversionInfo();
    }

    /// <summary>
    /// 处理白换蓝一次
    /// </summary>
    /// <param name="sender"></param>
    void HandleW2B1(GameObject sender)
    {
        // The burst plays as soon as the request is sent, without waiting for the reply. The
        // counts update later through the sp trigger.
        Logic.Operation.Cmd_sp_exchange.Go("sp", 1);
        Coroutine.DispatchService(ShowConvertEffect(2), gameObject);
    }

    /// <summary>
    /// 处理白换蓝十次
    /// </summary>
    /// <param name="sender"></param>
    void HandleW2B10(GameObject sender)
    {
        // Same as the single exchange, but with an amount of 10.
        Logic.Operation.Cmd_sp_exchange.Go("sp", 10);
        Coroutine.DispatchService(ShowConvertEffect(2), gameObject);
    }

    /// <summary>
    /// 处理蓝换金一次
    /// </summary>
    /// <param name="sender"></param>
    void HandleB2G1(GameObject sender)
    {
        // Exchanges from bsp, and the burst plays at anchor 4 instead of anchor 2.
        Logic.Operation.Cmd_sp_exchange.Go("bsp", 1);
        Coroutine.DispatchService(ShowConvertEffect(4), gameObject);
    }

    /// <summary>
    /// 处理蓝换金十次
    /// </summary>
    /// <param name="sender"></param>
    void HandleB2G10(GameObject sender)
    {
        Logic.Operation.Cmd_sp_exchange.Go("bsp", 10);
        Coroutine.DispatchService(ShowConvertEffect(4), gameObject);
    }
    #endregion

    /// <summary>
    /// Plays the conversion burst under the chosen anchor and removes it after 2000 ms.
    /// </summary>
    public IEnumerator ShowConvertEffect(int pos)
    {
        //创建特效
        GameObject objOld = GameObjectLoader.InstantiateLayer(ballEffs[1], ballEffPos[pos].transform);
        yield return new WaitForMSeconds(2000);
        Destroy(objOld);
    }

    /// <summary>
    /// 显示转换相关信息
    /// </summary>
    void ShowConversionInfo()
    {
        //初始化请魂转换面板
        if (infoPanel != null)
        {
            //转换信息说明
            List<string> tips = new List<string>();

            // The text receives the blue and gold colour tags and then the four COST exchange
            // values, in the order the format string expects.
            tips.Add(string.Format(L.Evocation_27,"[46bfb8]","[ffc75a]", COST.WHITE_SOUL_EXCHANGE,COST.EXCHANGE_BLUE_SOUL,COST.BLUE_SOUL_EXCHANGE,COST.EXCHANGE_GOLD_SOUL));

            if (infoPanel != null)
                infoPanel.UpdateText(tips);

            //显示现有的灵魂石数量
            ShowConvertSp();

            //转换两个特效发射位置
            for (int i = 0; i < 2; ++i)
            {
                // Hides the sphere anchors 0 and 1 while converting. ShowGatherInfo shows them
                // again.
                if (i < 2)
                    ballEffPos[i].SetActive(false);
                else if (ballEffPos[i].GetComponentInChildren<Animation>() == null)
                    GameObjectLoader.InstantiateLayer(ballEffs[0], ballEffPos[i].transform);
            }

            // Hides info-panel buttons 1 to 3 while the convert view is showing.
            if (infoPanel.isExsitButton(1))
                infoPanel.ShowButton(1, false);
            if (infoPanel.isExsitButton(2))
                infoPanel.ShowButton(2, false);
            if (infoPanel.isExsitButton(3))
                infoPanel.ShowButton(3, false);
        }
    }

    /// <summary>
    /// 显示当前的sp值到转换界面
    /// </summary>
    void ShowConvertSp()
    {
        int iWspNum = Logic.ME.user.QueryAttrib("sp");
        int iBspNum = Logic.ME.user.QueryAttrib("bsp");
        int iGspNum = Logic.ME.user.QueryAttrib("gsp");
        string strColor = "[ffc75a]";

        if (this.lblWSP != null)
        {
            strColor = "[d9d9d9]";
            int iOldNum = GetTextNum(this.lblWSP.text);
            // A label that reads 0, including an empty one, is set directly. Otherwise it counts
            // from the shown value to the new one, e.g. "[d9d9d9]120" counts up to 150.
            if (iOldNum == 0)
                this.lblWSP.text = strColor + iWspNum;
            else
                Coroutine.DispatchService(ShowSp(this.lblWSP, iOldNum, iWspNum, strColor), gameObject);
        }
        if (this.lblBSP != null)
        {
            strColor = "[46bfb8]";
            int iOldNum = GetTextNum(this.lblBSP.text);
            if (iOldNum == 0)
                this.lblBSP.text = strColor + iBspNum;
            else
                Coroutine.DispatchService(ShowSp(this.lblBSP, iOldNum, iBspNum, strColor), gameObject);
        }
        if (this.lblGSP != null)
        {
            strColor = "[ffc75a]";
            int iOldNum = GetTextNum(this.lblGSP.text);
            if (iOldNum == 0)
                this.lblGSP.text = strColor + iGspNum;
            else
                Coroutine.DispatchService(ShowSp(this.lblGSP, iOldNum, iGspNum, strColor), gameObject);
        }
    }

    //显示灵魂石转换的动态数字
    public IEnumerator ShowSp(UILabel labNum, int iOldNum, int iNewNum, string strColor)
    {
        int iCurNum = GetTextNum(labNum.text);
        bool bAdd = false;
        if (iNewNum > iOldNum)
            bAdd = true;

        float fDelta = 1.0f;
        // The step is sized so the count takes about one second at the current frame rate, e.g. a
        // difference of 300 with a deltaTime of 0.02 gives 50 frames per second, a step of 6 and
        // about 50 frames.
        float fProcess = fDelta / Time.deltaTime;
        int iAddValue = 0;
        if (iOldNum < iNewNum)
            iAddValue = Mathf.CeilToInt((iNewNum - iOldNum) / fProcess);
        else
            iAddValue = Mathf.CeilToInt((iOldNum - iNewNum) / fProcess);
        if (iAddValue > 0 && iAddValue < 1)
            iAddValue = 1;

        if (bAdd)
        {
            while (iCurNum < iNewNum)
            {
                // The last step can overshoot the target. The assignment after the loops then
                // writes the exact value.
                iCurNum += iAddValue;
                labNum.text = string.Format("{0}{1}", strColor, iCurNum);
                yield return null;
            }
        }
        else
        {
            while (iCurNum > iNewNum)
            {
                iCurNum -= iAddValue;
                labNum.text = string.Format("{0}{1}", strColor, iCurNum);
                yield return null;
            }
        }

        labNum.text = string.Format("{0}{1}", strColor, iNewNum);
    }

    /// <summary>
    /// 获取label文字中的数字
    /// </summary>
    /// <param name="strTextNum"></param>
    /// <returns></returns>
    int GetTextNum(string strTextNum)
    {
        int iNum = 0;
        if (strTextNum.Length > 0)
        {
            // Keeps the text after the first "]", e.g. "[46bfb8]35" gives "35". When there is no
            // "]", IndexOf returns −1, so the whole string is parsed.
            string strNum = strTextNum.Substring(strTextNum.IndexOf("]") + 1);
            iNum = Logic.GameUtil.atoi(strNum);
        }
        return iNum;
    }

    protected override void ClearOnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(delegate()
        {
            // Removes the trigger key, the hook name and the carry-change handler, so no callback
            // reaches this object after it is destroyed.
            Logic.ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID().ToString());
            Logic.MsgM.RemoveDoneHook("msg_evocation_info_new", "EvocationNew");
            Logic.ME.user.baggage.eventCarryChange -= CarryChanged;
        }));
    }
}
