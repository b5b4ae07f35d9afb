/*
 * Shows the player's enchant or enchase materials as a scrolling grid of EnchantMatItem slots, and
 * offers buying, gambling, composing and decomposing through dialogs that send Operation commands.
 * Awake builds the info panel, loads the data for the current bagType, and wires button handlers
 * and user-database triggers. Start then builds rows with Init and fills them with Redraw. Each
 * rebuild runs DataInit, Init and Redraw in that order: DataInit rebuilds dataSort from the user's
 * mapping, Init grows the row objects to fit, and Redraw assigns ids to slots. Update refreshes
 * the free-purchase countdowns each frame, and the flags it sets decide the prices checked in
 * DoBuyEnchant.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Logic;
using Logic.LPC;

public class EnchantMatUI : MonoBehaviour
{
    /// <summary>
    /// Holds "enchant" or "enchase". It selects the user field read in DataInit, the icon and
    /// colour lookups in slots, and which buttons InitButtons adds.
    /// </summary>
    public string bagType = "enchant";
    /// <summary>
    /// Minimum number of four-slot rows Init builds, so the grid never gets shorter than this even
    /// with few materials.
    /// </summary>
    private const int bagNum = 6;
    /// <summary>
    /// Ids with a positive count, in sorted order; Redraw reads this list from the end.
    /// </summary>
    private List<int> dataSort = new List<int>();
    /// <summary>
    /// Slot objects, four per row. The list only grows, so rows built for a larger list stay in
    /// place and Redraw blanks them.
    /// </summary>
    private List<GameObject> items = new List<GameObject>();

    public UIGrid grid;
    public UIDraggablePanel draggablePanel;
    public UIScrollBar scrollBar;

    public GameObject Item;

    public Texture returnTex;
    public Texture composeTex;
    public Texture decomposeTex;
    public Texture moneyTex;
    public Texture gemTex;

    public CButton btnMoney;
    public CButton btnGem;
    public CButton btnVip;
    public UILabel moneyLab;
    public UILabel moneyTimeLab;
    public UILabel gemLab;
    public UILabel gemTimeLab;
    public UILabel vipLab;
    public UILabel vipTimeLab;

    /// <summary>
    /// Prices read from COST. They are shown in the purchase dialogs and checked against the user's
    /// balance in DoBuyEnchant.
    /// </summary>
    public static int MONEY_BUY_1 = COST.BUY_1_NORMAL_GAME_BOX;
    public static int MONEY_BUY_10 = COST.BUY_10_NORMAL_GAME_BOX;
    public static int GEM_BUY_1 = COST.BUY_1_ADVANCE_GAME_BOX;
    public static int GEM_BUY_10 = COST.BUY_10_ADVANCE_GAME_BOX;
    private int GEM_GAMBLE = COST.DAILY_DIAMOND_LOTTERY_GAME_BOX;
    private int FREE_GAMBLE = -1;

    public GameObject bg1;
    public GameObject bg2;

    public CButton enchantBtn;
    public CButton enchaseBtn;
    public CButton returnBtn;

    public static EnchantMatUI singleton;
    /// <summary>
    /// Prop id of the last selected slot. It is kept across redraws so that a slot showing the same
    /// id can restore its highlight.
    /// </summary>
    public static int enchantItemPropId;

    [HideInInspector]
    public ScrollInfoPanel infoPanel;

    /// <summary>
    /// Mapping from prop id to owned count for the current bagType, read by EnchantMatItem.SetData.
    /// </summary>
    public LPCValue data;

    /// <summary>
    /// Remaining gem and free gamble counts, refreshed from BlackSmithUIM in UpdateGambleTime.
    /// </summary>
    private int gemTime = 0;
    private int freeTime = 0;

    /// <summary>
    /// Server times at which the next free money and gem purchases become available, kept current
    /// by a user-database trigger.
    /// </summary>
    private int moneyFreeTime = 0;
    private int gemFreeTime = 0;

    /// <summary>
    /// Set each frame by Update: true once the matching free time has passed.
    /// </summary>
    private bool moneyFree = false;
    private bool gemFree = false;

    private void Awake()
    {
        // singleton is assigned here. The info panel is created before ClearButtons runs, because
        // ClearButtons adds to it.
        Scheduler.Call(
            delegate
            {
                singleton = this;

                GameObject infoPanelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
                GameObject newObj = GameObjectLoader.InstantiateLayer(infoPanelPrefab, GetComponentInChildren<UIPanel>().transform);
                infoPanel = newObj.GetComponent<ScrollInfoPanel>();
                infoPanel.AddAttribInfo("money", moneyTex);
                infoPanel.AddAttribInfo("gem", gemTex);

                // Add Background
                GameObject bg = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
                GameObjectLoader.InstantiateLayer(bg, GetComponentInChildren<UIPanel>().transform);

                bagType = "enchant";

                ClearButtons();

                // Data is loaded here so that Init in Start has a filled dataSort to size the
                // rows.
                DataInit();

                UpdateGambleTime();

                btnMoney.ClickHandler += (GameObject sender) =>
                {
                    LPCValue para = LPCValueFactory.CreateMapping();
                    para.AsMapping.Add("title", LPCValueFactory.Create(L.EnchantMatUI_5));

                    string msg = L.EnchantMatUI_6;

                    msg += L.EnchantMatUI_7;
                    para.AsMapping.Add("desc", LPCValueFactory.Create(msg));

                    para.AsMapping.Add("enableBtn1", LPCValueFactory.Create(1));
                    para.AsMapping.Add("lblBtn1", LPCValueFactory.Create(L.EnchantMatUI_25));
                    // When the single money purchase is free, no price is passed for the first
                    // button.
                    if (!moneyFree)
                        para.AsMapping.Add("lblMoney1", LPCValueFactory.Create(MONEY_BUY_1));

                    para.AsMapping.Add("enableBtn2", LPCValueFactory.Create(1));
                    para.AsMapping.Add("lblBtn2", LPCValueFactory.Create(L.EnchantMatUI_26));
                    para.AsMapping.Add("lblMoney2", LPCValueFactory.Create(MONEY_BUY_10));

                    para.AsMapping.Add("iconMoney1", LPCValueFactory.Create("money"));
                    para.AsMapping.Add("iconMoney2", LPCValueFactory.Create("money"));

                    para.AsMapping.Add("iconBox", LPCValueFactory.Create("OpenBox0"));
                    para.AsMapping.Add("iconLight", LPCValueFactory.Create("光效1"));

                    // The first dialog button buys with type 1 and the second with type 2; both go
                    // through the balance check in DoBuyEnchant.
                    OptionDialog.ShowDialog(
                        para,
                        delegate()
                        {
                            DoBuyEnchant(1);
                        },
                        delegate()
                        {
                            DoBuyEnchant(2);
                        },
                        null);
                };

                btnGem.ClickHandler += (GameObject sender) =>
                {
                    LPCValue para = LPCValueFactory.CreateMapping();
                    para.AsMapping.Add("title", LPCValueFactory.Create(L.EnchantMatUI_8));

                    string msg = L.EnchantMatUI_9;

                    msg += L.EnchantMatUI_10;
                    para.AsMapping.Add("desc", LPCValueFactory.Create(msg));

                    para.AsMapping.Add("enableBtn1", LPCValueFactory.Create(1));
                    para.AsMapping.Add("lblBtn1", LPCValueFactory.Create(L.EnchantMatUI_25));
                    if (!gemFree)
                        para.AsMapping.Add("lblMoney1", LPCValueFactory.Create(GEM_BUY_1));

                    para.AsMapping.Add("enableBtn2", LPCValueFactory.Create(1));
                    para.AsMapping.Add("lblBtn2", LPCValueFactory.Create(L.EnchantMatUI_26));
                    para.AsMapping.Add("lblMoney2", LPCValueFactory.Create(GEM_BUY_10));

                    para.AsMapping.Add("iconMoney1", LPCValueFactory.Create("gem"));
                    para.AsMapping.Add("iconMoney2", LPCValueFactory.Create("gem"));

                    para.AsMapping.Add("iconBox", LPCValueFactory.Create("钻石宝箱"));
                    para.AsMapping.Add("iconLight", LPCValueFactory.Create("光效1"));

                    OptionDialog.ShowDialog(
                        para,
                        delegate()
                        {
                            DoBuyEnchant(3);
                        },
                        delegate()
                        {
                            DoBuyEnchant(4);
                        },
                        null);
                };

                btnVip.ClickHandler += (GameObject sender) =>
                {
                    LPCValue para = LPCValueFactory.CreateMapping();
                    para.AsMapping.Add("title", LPCValueFactory.Create(L.EnchantMatUI_11));

                    string msg = L.EnchantMatUI_12;

                    msg += L.EnchantMatUI_13;
                    para.AsMapping.Add("desc", LPCValueFactory.Create(msg));

                    // The free gamble button is enabled only while freeTime is above zero, and the
                    // gem gamble button only while gemTime is.
                    para.AsMapping.Add("enableBtn1", LPCValueFactory.Create(freeTime > 0 ? 1 : 0));
                    para.AsMapping.Add("lblBtn1", LPCValueFactory.Create(L.EnchantMatUI_27));
                    para.AsMapping.Add("lblTimes1", LPCValueFactory.Create(string.Format(L.EnchantMatUI_14, freeTime)));

                    para.AsMapping.Add("enableBtn2", LPCValueFactory.Create(gemTime > 0 ? 1 : 0));
                    para.AsMapping.Add("lblBtn2", LPCValueFactory.Create(L.EnchantMatUI_28));
                    para.AsMapping.Add("lblMoney2", LPCValueFactory.Create(GEM_GAMBLE));
                    // Only users with a VIP rank above zero see the remaining gem gamble count;
                    // others get a fixed message instead.
                    if (VipM.GetUserVipRankLevel() > 0)
                        para.AsMapping.Add("lblTimes2", LPCValueFactory.Create(string.Format(L.EnchantMatUI_14, gemTime)));
                    else
                        para.AsMapping.Add("lblTimes2", LPCValueFactory.Create(L.EnchantMatUI_21));

                    para.AsMapping.Add("iconMoney1", LPCValueFactory.Create("money"));
                    para.AsMapping.Add("iconMoney2", LPCValueFactory.Create("gem"));

                    para.AsMapping.Add("iconBox", LPCValueFactory.Create("OpenBox0"));
                    para.AsMapping.Add("iconLight", LPCValueFactory.Create("光效1"));
                    para.AsMapping.Add("iconVIP", LPCValueFactory.Create("VIP"));

                    OptionDialog.ShowDialog(
                        para,
                        delegate()
                        {
                            SoundPlay.PlayAgain("ef_btn_029");
                            Operation.CmdEnchantGamble.Go("free");
                        },
                        delegate()
                        {
                            // The gem balance is checked against GEM_GAMBLE before anything is
                            // sent, and a shortfall opens the recharge dialog instead.
                            if (ME.user.QueryGem() < GEM_GAMBLE)
                            {
                                SoundPlay.PlayAgain("ef_btn_010");
                                MenuFactory.ShowRechargeDialog();
                            }
                            else
                            {
                                SoundPlay.PlayAgain("ef_btn_029");
                                Operation.CmdEnchantGamble.Go("gem");
                            }
                        },
                        null); 
                };

                // These are the initial free times; the trigger below keeps them in step when
                // either field changes.
                moneyFreeTime = ME.user.Query<int>("money_buy_enchant_free_time");
                gemFreeTime = ME.user.Query<int>("gem_buy_enchant_free_time");

                // All three triggers are registered under this instance-id key, which OnDestroy
                // passes to RemoveTriggerField.
                ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "money_buy_enchant_free_time", "gem_buy_enchant_free_time" },
                    new Task(delegate(object para, object[] param)
                    {
                        moneyFreeTime = ME.user.Query<int>("money_buy_enchant_free_time");
                        gemFreeTime = ME.user.Query<int>("gem_buy_enchant_free_time");
                    })
                );

                ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "enchant_gamble_time", "charge_vip" },
                    new Task(delegate(object para, object[] param)
                    {
                        UpdateGambleTime();
                    })
                );

                // When either material mapping changes, the grid is rebuilt for the current
                // bagType, even if the change is in the other mapping.
                ME.user.dbase.RegisterTriggerField(
                    gameObject.GetInstanceID().ToString(),
                    new string[] { "blacksmith_enchant", "blacksmith_enchase" },
                    new Task(
                        delegate(object para, object[] param)
                        {
                            DataInit();
                            Init();
                            Redraw();
                        }));


                returnBtn.ClickHandler += delegate(GameObject sender)
                {
                    // Both this button and the info panel's return button leave the panel through
                    // _Destroy.
                    Coroutine.DispatchService(_Destroy(), gameObject, null, string.Empty);
                };

                enchantBtn.ClickHandler += delegate(GameObject sender)
                {
                    EnchantBtnClick();
                };

                enchaseBtn.ClickHandler += delegate(GameObject sender)
                {
                    EnchaseBtnClick();
                };
            }
        );
    }


    public void EnchantBtnClick()
    {
        // Nothing happens when this tab is already active.
        if (bagType == "enchant")
            return;

        // The tabs' children named 遮罩 are toggled so that only the active tab's child is shown.
        U3DUtil.FindChild(enchantBtn.gameObject, "遮罩").SetActive(true);
        U3DUtil.FindChild(enchaseBtn.gameObject, "遮罩").SetActive(false);

        bagType = "enchant";
        scrollBar.scrollValue = 0;

        // Deselecting first clears selectedItem, so Redraw does not reselect a slot left over from
        // the other bag type.
        if (EnchantMatItem.selectedItem != null)
            EnchantMatItem.selectedItem.SetSelected(false);

        // Resets the info panel to just the return button, since no slot is selected any more.
        ClearButtons();

        DataInit();
        Init();
        Redraw();
    }

    public void EnchaseBtnClick()
    {
        if (bagType == "enchase")
            return;

        U3DUtil.FindChild(enchantBtn.gameObject, "遮罩").SetActive(false);
        U3DUtil.FindChild(enchaseBtn.gameObject, "遮罩").SetActive(true);

        bagType = "enchase";
        scrollBar.scrollValue = 0;

        if (EnchantMatItem.selectedItem != null)
            EnchantMatItem.selectedItem.SetSelected(false);

        ClearButtons();

        DataInit();
        Init();
        Redraw();
    }

    public void SetTitle(bool enable)
    {
        // When enabled, the return button is shown and both tabs shift left to make room for it.
        // When disabled, the return button is hidden and the two tabs sit at x = -50 and 50.
        if (enable)
        {
            bg1.SetActive(false);
            bg2.SetActive(true);
            returnBtn.gameObject.SetActive(true);
            returnBtn.transform.localPosition = new Vector3(99, -52, 0);
            enchantBtn.transform.localPosition = new Vector3(-103, -52, 0);
            enchaseBtn.transform.localPosition = new Vector3(-3, -52, 0);
        }
        else
        {
            bg1.SetActive(true);
            bg2.SetActive(false);
            returnBtn.gameObject.SetActive(false);
            enchantBtn.transform.localPosition = new Vector3(-50, -52, 0);
            enchaseBtn.transform.localPosition = new Vector3(50, -52, 0);
        }
    }

    public void DoBuyEnchant(int type, GameObject dialog)
    {
        switch (type)
        {
            case 1:
                // A free single purchase is checked against 0, so it passes with any non-negative
                // balance.
                if (ME.user.QueryAttrib("money") < (moneyFree ? 0 : MONEY_BUY_1))
                {
                    // On a failed check, the alert or recharge dialog is shown and the passed
                    // dialog, if any, is destroyed. No command is sent and no sound plays.
                    App.alart.Show(L.EnchantMatUI_18);
                    if (dialog != null)
                        DestroyImmediate(dialog);
                    return;
                }
                Operation.CmdBuyEnchantMaterial.Go(1);
                break;
            case 2:
                if (ME.user.QueryAttrib("money") < MONEY_BUY_10)
                {
                    App.alart.Show(L.EnchantMatUI_18);
                    if (dialog != null)
                        DestroyImmediate(dialog);
                    return;
                }
                Operation.CmdBuyEnchantMaterial.Go(2);
                break;
            case 3:
                if (ME.user.QueryGem() < (gemFree ? 0 : GEM_BUY_1))
                {
                    MenuFactory.ShowRechargeDialog();
                    if (dialog != null)
                        DestroyImmediate(dialog);
                    return;
                }
                Operation.CmdBuyEnchantMaterial.Go(3);
                break;
            case 4:
                if (ME.user.QueryGem() < GEM_BUY_10)
                {
                    MenuFactory.ShowRechargeDialog();
                    if (dialog != null)
                        DestroyImmediate(dialog);
                    return;
                }
                Operation.CmdBuyEnchantMaterial.Go(4);
                break;
        }
        // This sound plays after a command is sent; a type outside 1 to 4 sends nothing but still
        // reaches this line.
        SoundPlay.PlayAgain("ef_btn_001");
    }

    public void DoBuyEnchant(int type)
    {
        DoBuyEnchant(type, null);
    }

    void Start()
    {
        // Builds and fills the grid, then starts _Start to hide the blacksmith screen.
        Scheduler.Call(
            delegate()
            {
                Init();
                Redraw();
                Coroutine.DispatchService(_Start(), gameObject, null, string.Empty);
            }
        );
    }

    private IEnumerator _Start()
    {
        // BlackSmithUI is hidden only once this panel is active in the hierarchy and a further
        // WaitForMSeconds(100) has elapsed.
        while (!gameObject.activeInHierarchy)
        {
            yield return null;
        }

        yield return new WaitForMSeconds(100);

        if (BlackSmithUI.singleton != null)
        {
            BlackSmithUI.singleton.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        // Removes the triggers registered in Awake, using the same instance-id key.
        ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
    }

    void Update()
    {
        // Worked example: with 3725 seconds left, 3725/3600 = 1, 3725%3600/60 = 2 and 3725%60 = 5,
        // which format as 01, 02 and 05.
        if (moneyFreeTime > Communicate.ServerTime)
        {
            moneyTimeLab.text = string.Format(L.EnchantMatUI_20,
                            ((moneyFreeTime - Communicate.ServerTime) / 3600).ToString("D2"),
                            ((moneyFreeTime - Communicate.ServerTime) % 3600 / 60).ToString("D2"),
                            ((moneyFreeTime - Communicate.ServerTime) % 60).ToString("D2"));
            moneyLab.text = L.EnchantMatUI_19;
            // While a countdown runs, the purchase is not free, so DoBuyEnchant and the money
            // dialog use the full single price.
            moneyFree = false;
        }
        else
        {
            moneyTimeLab.text = L.EnchantMatUI_23;
            moneyLab.text = string.Format(L.EnchantMatUI_24, 1);
            moneyFree = true;
        }

        // Applies the same countdown and flag logic to the gem purchase.
        if (gemFreeTime > Communicate.ServerTime)
        {
            gemTimeLab.text = string.Format(L.EnchantMatUI_20,
                            ((gemFreeTime - Communicate.ServerTime) / 3600).ToString("D2"),
                            ((gemFreeTime - Communicate.ServerTime) % 3600 / 60).ToString("D2"),
                            ((gemFreeTime - Communicate.ServerTime) % 60).ToString("D2"));
            gemLab.text = L.EnchantMatUI_19;
            gemFree = false;
        }
        else
        {
            gemTimeLab.text = L.EnchantMatUI_23;
            gemLab.text = string.Format(L.EnchantMatUI_24, 1);
            gemFree = true;
        }
    }

    #region DisPlay

    public void ClearButtons()
    {
        // Every button list starts from the single return button; InitButtons adds the
        // selection-specific buttons after this.
        infoPanel.ClearButton();
        infoPanel.AddButton(returnTex,
            delegate(int index)
            {
                Coroutine.DispatchService(_Destroy(), gameObject, null, string.Empty);
            });
    }

    private IEnumerator _Destroy()
    {
        // The blacksmith screen is reactivated. Once it is active, it is switched to menu button 1
        // for enchant or 3 for enchase, and this panel is destroyed after a 100 ms wait.
        if (BlackSmithUI.singleton != null)
        {
            BlackSmithUI.singleton.gameObject.SetActive(true);
            while (!BlackSmithUI.singleton.gameObject.activeInHierarchy)
            {
                yield return null;
            }
            if (bagType == "enchant")
                BlackSmithUI.singleton.MenuClicked(BlackSmithUI.singleton.menuBtns[1]);
            else if (bagType == "enchase")
                BlackSmithUI.singleton.MenuClicked(BlackSmithUI.singleton.menuBtns[3]);
        }

        yield return new WaitForMSeconds(100);

        Destroy(gameObject);
    }

    private void Init()
    {
        // Worked example: 10 owned ids need ceil(10/4) = 3 rows. This is raised to bagNum, giving
        // 6, then capped at ceil(GetMaxEnchantNum()/4).
        int rows = Mathf.CeilToInt(dataSort.Count / 4.0f);
        rows = Mathf.Max(rows, bagNum);
        rows = Mathf.Min(rows, Mathf.CeilToInt(BlackSmithUIM.GetMaxEnchantNum() / 4.0f));

        // This works out to rows - 2, so 6 rows give a factor of 4.
        draggablePanel.scrollWheelFactor = rows - 3 + 1;

        for (int i = 0; i < rows; ++i)
        {
            // Rows already built are skipped. With 24 slots, items.Count/4 - 1 = 5, so rows 0 to 5
            // are not recreated and only higher rows are added.
            if (i <= items.Count / 4 - 1)
                continue;
            GameObject newWidget = GameObjectLoader.InstantiateLayer(Item, grid.transform);
            newWidget.SetActive(true);
            // Each row prefab must have children Item0 to Item3, and the order they are added here
            // fixes the slot order in items.
            items.Add(U3DUtil.FindChild(newWidget, "Item0"));
            items.Add(U3DUtil.FindChild(newWidget, "Item1"));
            items.Add(U3DUtil.FindChild(newWidget, "Item2"));
            items.Add(U3DUtil.FindChild(newWidget, "Item3"));
        }

        grid.Reposition();
    }

    public void InitButtons()
    {
        ClearButtons();
        // Composing and decomposing act only on a selected slot that is not empty.
        if (EnchantMatItem.selectedItem != null && EnchantMatItem.selectedItem.propId > 0)
        {
            int propId = EnchantMatItem.selectedItem.propId;
            if (bagType == "enchant")
            {
                // Slots whose colour flag is [e4751b] get no compose button.
                if (BlackSmithUIM.GetPropertyColor(propId) != "[e4751b]")
                {
                    infoPanel.AddButton(composeTex,
                        delegate(int index)
                        {
                            // The count is read from selectedItem when the button is pressed,
                            // while propId was captured when the button was added. At least 10 are
                            // required, and the dialog's limit is the count rounded down to a
                            // multiple of 10: for example, 37 gives 37 - 7 = 30.
                            if (10 > EnchantMatItem.selectedItem.count)
                            {
                                App.alart.Show(string.Format(L.BlackSmith_9, 10));
                            }
                            else
                            {
                                BuyInputDialog.ShowDialog(L.BlackSmith_24, string.Format(L.BlackSmith_25, BlackSmithUIM.GetPropertyName(propId), BlackSmithUIM.GetColorNextLevel(propId)),
                                    L.BlackSmith_26, BlackSmithUIM.GetColorNextLevel(propId), L.BlackSmith_27, 100, 10, EnchantMatItem.selectedItem.count - (EnchantMatItem.selectedItem.count % 10),
                                    delegate(int count)
                                    {
                                        // Sends the chosen count with the captured propId.
                                        Operation.CmdBlackSmithAction.Go("smelt_material", Operation.PackArgs(
                                                "enchant_id", propId,
                                                "cost_num", count
                                                ));
                                    }, null, 0);
                            }
                        });
                }
            }
            else if (bagType == "enchase")
            {
                infoPanel.AddButton(decomposeTex,
                    delegate(int index)
                    {
                        // Decomposing asks for confirmation first; the message uses the character
                        // mapped from this id's colour flag.
                        MenuFactory.ShowBoolDialogAltSound(string.Format(L.BlackSmith_11, 20, BlackSmithUIM.decomposeColor2Char[BlackSmithUIM.GetEnchaseColor(propId)].ToString()), string.Empty,
                            delegate(GameObject dialog)
                            {
                                Operation.CmdBlackSmithAction.Go("resolve_hierogram", Operation.PackArgs(
                                        "enchase_id", propId
                                        ));
                            }, "ef_btn_029");
                    });
            }
        }
    }

    private void DataInit()
    {
        // Any other bagType leaves data unchanged.
        if (bagType == "enchant")
        {
            data = ME.user.Query("blacksmith_enchant");
        }
        else if (bagType == "enchase")
        {
            data = ME.user.Query("blacksmith_enchase");
        }

        dataSort.Clear();

        // A missing or non-mapping value leaves dataSort empty, so Redraw shows only empty slots.
        if (data == null || !data.IsMapping)
            return;

        List<int> uielist0 = new List<int>();
        List<int> uielist1 = new List<int>();
        List<int> uielist2 = new List<int>();
        List<int> uielist3 = new List<int>();

        string color = string.Empty;

        foreach (int i in data.AsMapping.Keys)
        {
            // Ids with a zero or negative count are left out.
            if (data.AsMapping[i].AsInt <= 0)
                continue;

            if (bagType == "enchant")
            {
                color = BlackSmithUIM.GetPropertyColor(i);
            }
            else if (bagType == "enchase")
            {
                color = BlackSmithUIM.GetEnchaseColor(i);
            }

            // Ids are bucketed by colour flag, with unknown flags joining the first bucket. Each
            // bucket is sorted ascending, and the buckets are then concatenated in order.
            switch (color)
            {
                case "[d9d9d9]":
                    uielist0.Add(i);
                    break;
                case "[46bfb8]":
                    uielist1.Add(i);
                    break;
                case "[ffc75a]":
                    uielist2.Add(i);
                    break;
                case "[e4751b]":
                    uielist3.Add(i);
                    break;
                default:
                    uielist0.Add(i);
                    break;
            }
        }
        uielist0.Sort();
        uielist1.Sort();
        uielist2.Sort();
        uielist3.Sort();
        dataSort.AddRange(uielist0);
        dataSort.AddRange(uielist1);
        dataSort.AddRange(uielist2);
        dataSort.AddRange(uielist3);

        // For enchase, this full sort replaces the bucket order: higher GetEnchaseSort values come
        // first, and ties go by ascending id.
        if (bagType == "enchase")
        {
            dataSort.Sort(
                (x, y) =>
                {
                    if (BlackSmithUIM.GetEnchaseSort(x) < BlackSmithUIM.GetEnchaseSort(y))
                        return 1;
                    if (BlackSmithUIM.GetEnchaseSort(x) > BlackSmithUIM.GetEnchaseSort(y))
                        return -1;
                    if (x > y)
                        return 1;
                    if (x < y)
                        return -1;
                    return 0;
                }
            );
        }
    }

    private void Redraw()
    {
        // An inactive panel keeps its old slot contents until the next Redraw.
        if (!gameObject.activeInHierarchy)
            return;

        grid.Reposition();

        for (int i = 0; i < items.Count; ++i)
        {
            EnchantMatItem item = items[i].GetComponent<EnchantMatItem>();
            // A row's slot may lack the component, in which case it is added on first use.
            if (item == null)
                item = items[i].AddComponent<EnchantMatItem>();

            if (i < dataSort.Count)
            {
                // Slots read dataSort from the end. With dataSort [5, 7, 9], the first three slots
                // get 9, 7 and 5, and the rest get 0 and are blanked.
                item.SetData(dataSort[dataSort.Count - 1 - i]);
            }
            else
            {
                item.SetData(0);
            }
        }

        // Re-applies selection to whichever slot object selectedItem refers to, refreshing the
        // remembered id, info text and buttons with the id that slot now holds.
        if (EnchantMatItem.selectedItem != null)
            EnchantMatItem.selectedItem.SetSelected(true);
    }

    public void ShowInfo(int propId)
    {
        // The description depends on bagType as well as the id.
        infoPanel.UpdateText(BlackSmithUIM.GetBlacksmithDesc(propId, bagType));
    }

    #region Gamble_Click

    private void UpdateGambleTime()
    {
        // Runs at setup and whenever enchant_gamble_time or charge_vip changes; the VIP dialog
        // reads these counts when it opens.
        gemTime = BlackSmithUIM.GetGemGambleTime();
        freeTime = BlackSmithUIM.GetFreeGambleTime();

        vipLab.text = string.Format(L.EnchantMatUI_24, freeTime);
        vipTimeLab.text = L.EnchantMatUI_23;
    }

    #endregion
    #endregion
}
