/*
 * Drives a pet upgrade screen with two slots: the pet in geter is upgraded with either an owned
 * pet placed in giver ("sacrifice" mode) or a recruitable pet picked from server-fetched lists
 * ("recruited" mode). bagType selects the mode and ClickRecruited flips it. After a flip,
 * SetColorSwith and SetButtons rebuild the pet list and the info panel buttons: index 0 returns,
 * index 1 confirms, index 2 refreshes. Confirming opens a dialog whose callback sends
 * CmdUpgradePet or CmdRecruitAndUpgradePet, and the msg_upgrade_pet reply runs
 * OnSacrificeEventHandler to clear giver and redraw. Recruitable pets arrive one message at a time
 * via MSG_RECRUIT_PET_INFO, which files them into per-type lists and petsData for paged display.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

/// <summary>
/// Extends PetStore, reusing its pets slot list, paging fields (pageNum, MAX_PAGE, pageUp,
/// pageDown, pageLabel), infoPanel and selectedRid for both display modes.
/// </summary>
public class PetSacrificeUI : PetStore
{
    public Texture refreshIcon;
    public Texture sacrificeIcon;
    public Texture moneyIcon;
    public Texture gemIcon;

    /// <summary>
    /// Mode switch compared against exactly "sacrifice" and "recruited"; any other value leaves
    /// SetButtons with only the return button and makes ShowRecruitedPets take the recruited
    /// branch.
    /// </summary>
    public string bagType = "sacrifice";

    /// <summary>
    /// Slot holding the pet used up in the upgrade: a rid in sacrifice mode, a RecruitedPet
    /// (giver.pet) in recruited mode.
    /// </summary>
    public PetSacrificeItem giver;
    /// <summary>
    /// Slot holding the pet that receives the upgrade; most actions refuse to run while its petRid
    /// is empty.
    /// </summary>
    public PetSacrificeItem geter;
    public PetSacrificeCost cost;
    public UILabel desc;
    public int startFrom; //0 from petbutton 1 from evocation 2 from attribute
    public UILabel tip;
    public UILabel colorTip;
    public GameObject colorSwith;
    public CButton recruitedBtn;
    private GameObject recruitedSelect;
    public CButton whiteBtn;
    public CButton blueBtn;
    public CButton goldBtn;
    private GameObject whiteSelect;
    private GameObject blueSelect;
    private GameObject goldSelect;
    /// <summary>
    /// Points at whichever of the three type lists is shown, by reference, so sorting it in
    /// ShowRecruitedPets reorders that type list too.
    /// </summary>
    private List<int> curPets = new List<int>();
    private List<int> whitePets = new List<int>();
    private List<int> bluePets = new List<int>();
    /// <summary>
    /// Recruitable pet ids whose type is 195, the value the gold button sets.
    /// </summary>
    private List<int> grodPets = new List<int>();
    /// <summary>
    /// Starts at 193, the value whiteBtn sets, and ClickRecruited resets it to 193 on entering
    /// recruited mode.
    /// </summary>
    private int colorType = 193;
    /// <summary>
    /// Keyed by recruit pet id; every id in the three type lists is added here in the same step, so
    /// lookups during sorting and paging find an entry.
    /// </summary>
    Dictionary<int, RecruitedPet> petsData = new Dictionary<int, RecruitedPet>();
    /// <summary>
    /// 0 means no recruitable pet chosen; DoRecruitAndUpgrade refuses to run unless this is
    /// positive.
    /// </summary>
    public int selectedPetID = 0;
    protected override void InitOnAwake()
    {
        // Sets the shared singleton to this instance; ClearOnDestroy clears it only if it still
        // points here.
        singleton = this;
        GameObject oPanel = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        GameObject panel = GameObjectLoader.InstantiateLayer(oPanel, transform);
        infoPanel = panel.GetComponent<ScrollInfoPanel>();
        // Must run after infoPanel is assigned, because SetButtons adds buttons straight to it.
        SetButtons();
        infoPanel.AddAttribInfo("money", moneyIcon);
        infoPanel.AddAttribInfo("gem", gemIcon);

        GameObject oBackground = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
        GameObjectLoader.InstantiateLayer(oBackground, this.transform.FindChild("Panel"));

        // The daily upgrade counter picks the header text: 0 uses the plain message, any other
        // count is formatted into the second message.
        if (ME.user.dbase.Query("daily_upgrade_pet", 0) == 0)
        {
            desc.text = string.Format(L.PetSacrificeUI_1);
        }
        else
        {
            desc.text = string.Format(L.PetSacrificeUI_2, ME.user.dbase.Query("daily_upgrade_pet", 0));
        }
        InitMaxPage();
        InitPets();
        infoPanel.UpdateText(new List<string>() { L.PetSacrificeUI_30, L.PetSacrificeUI_3, L.PetSacrificeUI_4, L.PetSacrificeUI_5, L.PetSacrificeUI_6, "", L.PetSacrificeUI_7, L.PetSacrificeUI_8 });

        // Trigger keys are prefixed with the GameObject instance id so several open copies of this
        // UI don't overwrite each other's registrations.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID() + "formation", new string[] { "formation" }, new Task(UpdateData));
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID() + "sp", new string[] { "sp", "bsp", "gsp" }, new Task(UpdateSp));
        ME.user.baggage.eventCarryChange += new BaggageContainer.CarryChangeHook(CarryChanged);

        // Dropping into giver the pet that already sits in geter swaps the two slots instead of
        // showing one pet in both; the handler returns true only when it swapped.
        giver.OnDropEventHandler += delegate (string petRid)
        {
            if (geter.petRid == petRid)
            {
                SwapPet(geter, giver);
                return true;
            }
            return false;
        };
        geter.OnDropEventHandler += delegate (string petRid)
        {
            if (giver.petRid == petRid)
            {
                SwapPet(giver, geter);
                return true;
            }
            return false;
        };
        // After a drop into giver, the preview and confirm button turn on only once both slots
        // hold a pet, while the cost display follows whether geter is filled.
        giver.OnDropFinshEventHandler += delegate (GameObject sender)
        {
            if (!string.IsNullOrEmpty(geter.petRid) && !string.IsNullOrEmpty(giver.petRid))
                ActiveUI();
            if (string.IsNullOrEmpty(geter.petRid))
                SetSacrificeCost(false);
            else
            {
                SetSacrificeCost(true);
            }
        };
        // Unlike the giver handler, this one never hides the cost, because after a drop into geter
        // that slot is expected to be occupied.
        geter.OnDropFinshEventHandler += delegate (GameObject sender)
        {
            if (!string.IsNullOrEmpty(geter.petRid) && !string.IsNullOrEmpty(giver.petRid))
                ActiveUI();
            if (!string.IsNullOrEmpty(geter.petRid))
            {
                SetSacrificeCost(true);
            }
        };
        MsgM.RegisterDoneHook("msg_upgrade_pet", gameObject.GetInstanceID().ToString(), delegate (string cmd, LPCValue para)
        {
            OnSacrificeEventHandler(para);
        });
        ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID() + "daily_upgrade_pet", new string[] { "daily_upgrade_pet" }, new Task(UpdateDescData));

        // Runs last, because the recruit setup clears the type lists and registers the
        // MSG_RECRUIT_PET_INFO hook that fills them.
        InitRecruite();
    }

    /// <summary>
    /// Entry point for opening the screen on a given pet: places it in geter, marks the matching
    /// store item as selected, forwards the selection, then shows the cost or clears the slot when
    /// the rid is empty.
    /// </summary>
    public void SetGeterItem(string petRid)
    {
        geter.petRid = petRid;
        UpdateAllPet();
        // Linear scan of the visible store items; stops at the first item whose rid matches, and
        // leaves selectedItem unchanged if none does.
        foreach (var c in pets)
        {
            if (petRid == c.rid)
            {
                PetStoreItem.selectedItem = c;
                break;
            }
        }
        if (PetStore.singleton != null)
        {
            PetStore.singleton.PlayerSelected(petRid);
        }

        if (!string.IsNullOrEmpty(geter.petRid))
        {
            geter.SetPet(petRid);
            SetSacrificeCost(true);
        }
        else
        {
            geter.ResetItem();
            SetSacrificeCost(false);
        }
    }

    /// <summary>
    /// Return target depends on startFrom: 1 destroys this screen at once and opens the evocation
    /// UI, 2 opens the attribute UI on the full-screen layer, and anything else shows the world
    /// map.
    /// </summary>
    private void handleReturn()
    {
        if (this.startFrom == 1)
        {
            DestroyImmediate(this.gameObject);
            string path = "prefabs/Evocation/EvocationUI";
            FullScreenUICtr.Open(path, delegate (GameObject prefab)
            {
                var layer = FullScreenHardPoint.instance.gameObject;
                GameObjectLoader.InstantiateLayer(prefab, layer.transform);
            });
        }
        else if (this.startFrom == 2)
        {
            string path = "prefabs/Attribute/Attribute";
            FullScreenUICtr.Open(path, delegate (GameObject prefab)
            {
                var layer = FullScreenHardPoint.instance.gameObject;
                GameObjectLoader.InstantiateLayer(prefab, layer.transform);
            });
        }
        else
            WorldMapControl.Show();
    }

    protected override void InitOnStart()
    {
        // Passes nulls because UpdateSp is the trigger callback registered in InitOnAwake, called
        // directly here to draw the initial values.
        UpdateSp(null, null);
        // Runs in start, after InitOnAwake has wired the recruit buttons and located the Selected
        // child objects this needs.
        SetColorSwith();
    }

    protected override void ClearOnDestroy()
    {
        // Hooks and triggers are removed only while still in game, yet the cached recruit data is
        // cleared in every case.
        if (ME.isInGame)
        {
            MsgM.RemoveDoneHook("msg_upgrade_pet", gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("MSG_RECRUIT_PET_INFO", gameObject.GetInstanceID().ToString() + "PetSacrificeUI");
            ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID() + "daily_upgrade_pet");

            base.ClearOnDestroy();
            if (singleton == this)
                singleton = null;
        }
        DataClear();
    }

    //升级宠物事件
    private void OnSacrificeEventHandler(LPCValue v)
    {
        // Clears both selection markers so the next click on a list entry is not swallowed by the
        // repeat-selection checks in PlayerSelected and SetSelected.
        selectedRid = string.Empty;
        selectedPetID = 0;
        giver.ResetItem();
        if (!string.IsNullOrEmpty(geter.petRid))
        {
            // geter is refreshed only when it still holds a pet; drag is re-enabled here and
            // disabled again below when in recruited mode.
            geter.UpgradPet();
            geter.EnableDrag(true);
            ShowPetInfo(geter.petRid);
        }
        ResetUI();
        if (bagType == "recruited")
        {
            geter.EnableDrag(false);
            // Guarantees a greyed placeholder at index 2, because the chosen recruit pet is gone
            // and its refresh action no longer applies.
            if (!infoPanel.isExsitButton(2))
                infoPanel.AddButton(refreshIcon, delegate (int index) { }); //添加刷新按钮
            //刷新按钮灰掉
            infoPanel.EnableButton(2, false, false);
            // Redraws the current page so the list reflects the finished upgrade.
            ShowRecruitedPets(pageNum);
        }
    }

    private void UpdateDescData(object para, object[] list)
    {
        // Runs whenever daily_upgrade_pet changes, so the header tracks the counter that also
        // feeds the gem cost formula.
        desc.text = string.Format(L.PetSacrificeUI_9, ME.user.dbase.Query("daily_upgrade_pet", 0));
    }


    protected override void CarryChanged(string[] pos)
    {

    }

    #region sacrifice
    private void DoSacrificePet()
    {
        // Both slots must be filled before anything else is checked.
        if (string.IsNullOrEmpty(geter.petRid) || string.IsNullOrEmpty(giver.petRid))
        {
            App.alart.Show(L.PetSacrificeUI_10);
            return;
        }
        // Upgrading a pet with itself is refused.
        if (!string.IsNullOrEmpty(geter.petRid) && geter.petRid == giver.petRid)
        {
            App.alart.Show(L.PetSacrificeUI_11);
            return;
        }
        if (!string.IsNullOrEmpty(geter.petRid) && string.IsNullOrEmpty(giver.petRid))
        {
            App.alart.Show(L.PetSacrificeUI_12);
            return;
        }

        // The gem balance is compared with the current daily cost before asking; falling short
        // opens recharge instead of the confirm dialog.
        if (ME.user.QueryAttrib("gem") < GetSacrificeCost())
        {
            MenuFactory.ShowRechargeDialog();
            return;
        }
        MenuFactory.ShowBoolDialog(string.Empty, "\n" + string.Format(L.PetSacrificeUI_15, geter.PetName, "[d9d9d9]", string.Format(L.PetSacrificeUI_14, giver.PetName, "[df624d]")), delegate (GameObject dialog)
        {
            // The command is sent only from the confirm callback; the result arrives through the
            // msg_upgrade_pet hook.
            Operation.CmdUpgradePet.Go(geter.petRid, giver.petRid);
        });
    }
    #endregion

    #region recuit
    private void DoRecruitAndUpgrade()
    {
        // Needs a target pet in geter, a loaded recruit pet in giver and a positive selectedPetID.
        if (string.IsNullOrEmpty(geter.petRid) || giver.pet == null || selectedPetID <= 0)
        {
            App.alart.Show(L.PetSacrificeUI_10);
            return;
        }
        if (giver.pet != null && giver.pet.ID != 0)
        {
            if (ME.user.QueryAttrib("gem") < GetSacrificeCost())
            {
                MenuFactory.ShowRechargeDialog();
                return;
            }
            string unitStr = string.Empty;
            int spNumber = 0;
            // Named gemCost, but it is the recruit price in the sp, bsp or gsp currency picked
            // below from giver's petType; 193 uses sp, 194 uses bsp and any other type uses gsp.
            int gemCost = ScriptM.Formula<int>("CALC_RECRUIT_GEM", giver.pet.level, giver.pet.petType);
            if (giver.pet.petType == 193)
            {
                spNumber = ME.user.Query<int>("sp");
                unitStr = L.RecruitedPet_19;
            }
            else if (giver.pet.petType == 194)
            {
                spNumber = ME.user.Query<int>("bsp");
                unitStr = L.RecruitedPet_20;
            }
            else
            {
                spNumber = ME.user.Query<int>("gsp");
                unitStr = L.RecruitedPet_21;
            }
            string gemCostDes;
            // The daily gem cost is appended to the description only when it is above 0, so a free
            // upgrade lists just the recruit price.
            if (GetSacrificeCost() > 0)
                gemCostDes = string.Format(L.PetSacrificeUI_29, "[b6ff83]",
                    string.Format("{0}{1}", gemCost, unitStr), string.Format("{0}{1}{2}", L.BlackSmithUIM_18, GetSacrificeCost(), L.InstancePanel_Item_41));
            else
                gemCostDes = string.Format(L.PetSacrificeUI_29, "[b6ff83]", gemCost, unitStr);
            // When the player's currency falls short, the missing amount is offered as a gem
            // conversion. For example, petType 194, price 30 and 12 bsp give delta 18, which
            // GetCostSpToGem turns into 2 gems.
            if (spNumber < gemCost)
            {
                var delta = gemCost - spNumber;
                MenuFactory.ShowBoolDialog(string.Format(L.PetSacrificeUI_23, unitStr, delta, GetCostSpToGem(delta, giver.pet.petType)), string.Format(L.PetSacrificeUI_15, geter.PetName, "[d9d9d9]", gemCostDes), delegate (GameObject dialog)
                {
                    // The balance is checked again inside the callback against the conversion plus
                    // the daily cost, because gems may have changed while the dialog was open.
                    if (ME.user.QueryAttrib("gem") < GetCostSpToGem(delta, giver.pet.petType) + GetSacrificeCost())
                    {
                        MenuFactory.ShowRechargeDialog();
                        return;
                    }
                    Operation.CmdRecruitAndUpgradePet.Go(geter.petRid, giver.pet.ID);
                });
            }
            else
            {
                MenuFactory.ShowBoolDialog(string.Empty, "\n" + string.Format(L.PetSacrificeUI_15, geter.PetName, "[d9d9d9]", gemCostDes), delegate (GameObject dialog)
               {
                   Operation.CmdRecruitAndUpgradePet.Go(geter.petRid, giver.pet.ID);
               });
            }
        }
    }

    /// <summary>
    /// Converts a currency shortfall into gems by rate: 193 divides by 50, 194 by 10, any other
    /// type by 1, rounding up with a minimum of 1. For example, 120 of type 193 gives ceil(2.4) =
    /// 3, and 1 of type 193 still costs 1. A cost of 0 or less returns 0.
    /// </summary>
    private int GetCostSpToGem(int cost, int costType)
    {
        if (cost > 0)
        {
            if (costType == 193)
            {
                cost = Mathf.Max(1, Mathf.CeilToInt(cost / 50f));
            }
            else if (costType == 194)
            {
                cost = Mathf.Max(1, Mathf.CeilToInt(cost / 10f));
            }
            else
            {
                cost = Mathf.Max(1, Mathf.CeilToInt(cost / 1f));
            }
        }
        else
        {
            cost = 0;
        }
        return cost;
    }
    #endregion

    private void SetButtons()
    {
        // The panel is rebuilt from scratch, so the index positions hold: 0 is return, 1 is the
        // confirm action, and 2 is refresh when it is added.
        infoPanel.ClearButton();
        infoPanel.AddButton(returnBtn, delegate (int index)
        {
            handleReturn();
        });
        if (bagType == "sacrifice")
        {
            infoPanel.AddButton(sacrificeIcon, delegate (int index)
            {
                DoSacrificePet();
            });
            if (!string.IsNullOrEmpty(geter.petRid))
            {
                SetSacrificeCost(true);
                // In sacrifice mode confirm is enabled only when both slots are filled.
                infoPanel.EnableButton(1, !string.IsNullOrEmpty(giver.petRid), false);
            }
            else
            {
                SetSacrificeCost(false);
                infoPanel.EnableButton(1, false, false);
            }
        }
        else if (bagType == "recruited")
        {
            infoPanel.AddButton(sacrificeIcon, delegate (int index)
            {
                DoRecruitAndUpgrade();
            });
            if (!string.IsNullOrEmpty(geter.petRid) && giver.pet != null && giver.pet.ID != 0)
            {
                infoPanel.EnableButton(1, true, false);
            }
            else
            {
                infoPanel.EnableButton(1, false, false);
            }
            if (giver.pet != null && giver.pet.ID != 0)
            {
                // The refresh button appears only while at least one of the four added attributes
                // is below 5; OnMsgEventHandler removes it once all four reach 5.
                if (giver.pet.dexAdded < 5 || giver.pet.intAdded < 5 ||
                    giver.pet.strAdded < 5 || giver.pet.vitAdded < 5)
                {
                    infoPanel.AddButton(refreshIcon, (int index) =>
                    {
                        if (giver.pet != null && giver.pet.ID != 0)
                        {
                            // Asks for a new roll of the recruit pet and marks its lineage for
                            // refetching; the updated data comes back through OnMsgEventHandler.
                            giver.pet.RefreshThePet(1);
                            giver.pet.isLineageFecthed = false;
                        }
                    }); //添加刷新按钮
                    if (!string.IsNullOrEmpty(geter.petRid))
                        infoPanel.EnableButton(2, true, false);
                    else
                        infoPanel.EnableButton(2, false, false);
                }
            }
            // Without a recruit pet, index 2 still gets a disabled do-nothing button so the panel
            // layout stays the same.
            if (giver.pet == null)
            {
                infoPanel.AddButton(refreshIcon, delegate (int index) { }); //添加刷新按钮
                //刷新按钮灰掉
                infoPanel.EnableButton(2, false, false);
            }
        }
    }

    #region Util
    /// <summary>
    /// Moves fromPet's rid into toPet; if toPet held a pet, that pet moves into fromPet, otherwise
    /// fromPet is emptied.
    /// </summary>
    private void SwapPet(PetSacrificeItem fromPet, PetSacrificeItem toPet)
    {
        var tRid = toPet.petRid;
        toPet.SetPet(fromPet.petRid);
        if (!string.IsNullOrEmpty(tRid))
            fromPet.SetPet(tRid);
        else
            fromPet.ResetItem();
    }

    #endregion util

    /// <summary>
    /// Walks the transform hierarchy depth first and greys every UILabel it finds; other components
    /// are left alone.
    /// </summary>
    public static void MakeItGray(Transform target)
    {
        if (target == null) return;
        var label = target.GetComponent<UILabel>();
        if (label != null)
            label.color = Color.gray;
        int count = target.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            var cTran = target.transform.GetChild(i);
            MakeItGray(cTran);
        }
    }

    /// <summary>
    /// Mirror of MakeItGray that sets every UILabel in the hierarchy back to white.
    /// </summary>
    public static void MakeItNormal(Transform target)
    {
        if (target == null) return;
        var label = target.GetComponent<UILabel>();
        if (label != null)
            label.color = Color.white;
        int count = target.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            var cTran = target.transform.GetChild(i);
            MakeItNormal(cTran);
        }
    }

    public void UpdateAllPet()
    {
        // Marks each visible store item: giver's pet gets the sacrifice icon, geter's pet the
        // upgrade icon, and all others neither. giver is checked first, so it wins if both slots
        // match.
        foreach (var item in pets)
        {
            var sitem = item as PetSacrificeStoreItem;
            if (giver.petRid == sitem.rid)
            {
                sitem.SacrificeIcon.gameObject.SetActive(true);
                sitem.UpgradeIcon.gameObject.SetActive(false);
            }
            else if (geter.petRid == sitem.rid)
            {
                sitem.SacrificeIcon.gameObject.SetActive(false);
                sitem.UpgradeIcon.gameObject.SetActive(true);
            }
            else
            {
                sitem.SacrificeIcon.gameObject.SetActive(false);
                sitem.UpgradeIcon.gameObject.SetActive(false);
            }
        }
    }

    public void ResetUI()
    {
        if (string.IsNullOrEmpty(geter.petRid))
            SetSacrificeCost(false);
        else
        {
            SetSacrificeCost(true);
        }
        // Always disables confirm; ActiveUI or SetButtons turns it back on once a valid pair is in
        // place.
        infoPanel.EnableButton(1, false, false);

    }

    private void ActiveUI()
    {
        // Shows the growth preview for the current pair before enabling confirm.
        geter.SetGrowValue(GetGrowValue());
        UpdateAllPet();

        // Adds the confirm button only when index 1 is missing, so repeated drops don't stack
        // duplicate buttons.
        if (infoPanel.GetButton(1) == null)
            infoPanel.AddButton(sacrificeIcon, delegate (int index)
            {
                DoSacrificePet();
            });
        infoPanel.EnableButton(1, true, false);
    }

    #region util
    /// <summary>
    /// Asks the script formula for the gem price based on today's upgrade count and reads its
    /// "cost" entry. A null result hides the cost display and yields 0.
    /// </summary>
    private int GetSacrificeCost()
    {
        int gemCost = 0;
        var costInfo = ScriptM.Formula<LPCValue>("CALC_UPGRADE_GEM_COST", ME.user.dbase.Query("daily_upgrade_pet", 0));

        if (costInfo == null)
            SetSacrificeCost(false);
        else
        {
            gemCost = costInfo.AsMapping["cost"].AsInt;
        }
        return gemCost;
    }

    public LPCValue GetGrowValue()
    {
        // Needs both slots filled; otherwise returns null, which geter.SetGrowValue receives as
        // is.
        if (string.IsNullOrEmpty(giver.petRid) || string.IsNullOrEmpty(geter.petRid))
        {
            return null;
        }
        var geterObj = Rid.FindObjectByRid(geter.petRid);
        var giverObj = Rid.FindObjectByRid(giver.petRid);
        return ScriptM.Formula<LPCValue>("CALC_UPGRADE_PET_RESULT_INFO", geterObj, giverObj);
    }
    //召唤传入物品升级
    public LPCValue GetGrowValue(RecruitedPet pet)
    {
        // Recruit variant of the preview: the giver side is the RecruitedPet object itself,
        // because it has no rid to look up.
        if (pet == null || string.IsNullOrEmpty(geter.petRid))
        {
            return null;
        }
        var geterObj = Rid.FindObjectByRid(geter.petRid);
        return ScriptM.Formula<LPCValue>("CALC_UPGRADE_PET_RECRUIT_INFO", geterObj, pet);
    }

    private void SetSacrificeCost(bool isShow)
    {
        if (isShow)
        {
            // A non-zero cost shows the gem price, and 0 shows the free label. Only sacrifice mode
            // mirrors either onto button 1, while recruited mode clears that button's cost because
            // the price sits in the confirm dialog.
            var cost = GetSacrificeCost();
            if (cost != 0)
            {
                this.cost.price.text = "[ffc75a]" + cost;
                this.cost.icon.gameObject.SetActive(true);
                this.cost.icon.mainTexture = gemIcon;
                this.cost.gameObject.SetActive(true);
                if (string.Equals(bagType, "sacrifice"))
                {
                    infoPanel.SetButtonCost(1, cost, gemIcon);
                }
                else if (string.Equals(bagType, "recruited"))
                {
                    infoPanel.ClearButtonCost(1);
                }
            }
            else
            {
                this.cost.price.text = "[ffc75a]" + L.ScrollInfoPanel_1;
                this.cost.icon.gameObject.SetActive(false);
                this.cost.gameObject.SetActive(true);
                if (string.Equals(bagType, "sacrifice"))
                {
                    infoPanel.SetButtonShowFree(1);
                }
                else if (string.Equals(bagType, "recruited"))
                {
                    infoPanel.ClearButtonCost(1);
                }
            }
        }
        else
        {
            // Hiding also clears the price from button 1 so a stale cost is not left on the
            // confirm button.
            this.cost.gameObject.SetActive(false);
            infoPanel.ClearButtonCost(1);
        }
    }
    #endregion


    /// <summary>
    /// Left empty, so the PetStore buttons are not shown on this screen; PlayerSelected still calls
    /// it.
    /// </summary>
    protected override void ShowButtons()
    {

    }

    #region recruite
    //选中点击宠物
    public override void PlayerSelected(string rid)
    {
        // Selecting the same rid again does nothing, which avoids redrawing the info panel on
        // repeat clicks.
        if (rid == selectedRid)
            return;
        selectedRid = rid;
        ShowButtons();
        ShowPetInfo(rid);
    }

    public void SetSelected(RecruitedPet pet)
    {
        // Ignores null and re-selecting the current recruit pet.
        if (pet == null || selectedPetID == pet.ID)
        {
            return;
        }
        selectedPetID = pet.ID;
        infoPanel.UpdateText(pet.GetPetRecruitDes(GetSacrificeCost(), "gem"));
        if (!string.IsNullOrEmpty(geter.petRid))
        {
            // The recruit pet goes into giver only when a target exists; SetButtons then runs
            // either way because the refresh button depends on giver.pet.
            giver.SetPet(pet);
            geter.SetGrowValue(GetGrowValue(pet));
        }
        SetButtons();
    }

    #endregion

    #region recruit function
    /// <summary>
    /// Empties the cached recruit data. Because curPets may point at one of the type lists, that
    /// list is cleared twice with no further effect.
    /// </summary>
    private void DataClear()
    {
        curPets.Clear();
        whitePets.Clear();
        bluePets.Clear();
        grodPets.Clear();
        petsData.Clear();
    }

    /// <summary>
    /// Wires the recruit-mode controls, starts fetching type 193 pets, and registers the hook that
    /// receives each fetched pet.
    /// </summary>
    private void InitRecruite()
    {
        DataClear();
        recruitedBtn.ClickHandler += ClickRecruited;
        recruitedSelect = U3DUtil.FindChild(recruitedBtn.gameObject, "Selected");
        whiteSelect = U3DUtil.FindChild(whiteBtn.gameObject, "Selected");
        blueSelect = U3DUtil.FindChild(blueBtn.gameObject, "Selected");
        goldSelect = U3DUtil.FindChild(goldBtn.gameObject, "Selected");
        UILabel label = U3DUtil.FindChild(recruitedBtn.gameObject, "Label").GetComponent<UILabel>();
        label.lineWidth = 100;
        whiteBtn.ClickHandler += delegate (GameObject sender)
        {
            colorType = 193;
            SetSelectOb();
        };
        blueBtn.ClickHandler += delegate (GameObject sender)
        {
            colorType = 194;
            SetSelectOb();
        };
        goldBtn.ClickHandler += delegate (GameObject sender)
        {
            colorType = 195;
            SetSelectOb();
        };
        // whitePets is always empty here after DataClear, so every type 193 recruit id gets a
        // fetch request; replies fill the list asynchronously.
        if (whitePets.Count <= 0)
        {
            List<IRow> found = Logic.PetRecruitM.FilterPet(193);
            for (int i = 0; i < found.Count; i++)
            {
                Operation.CmdFetchPetData.Go(found[i].Query<int>("id"));
            }
        }
        // Page buttons wrap around: with 3 pages, stepping up from page 2 goes to 0 and stepping
        // down from 0 goes to 2.
        pageUp.ClickHandler += delegate (GameObject sender)
        {
            pageNum++;
            if (pageNum >= MAX_PAGE)
            {
                pageNum = 0;
            }
            ShowRecruitedPets(pageNum);
        };
        pageDown.ClickHandler += delegate (GameObject sender)
        {
            pageNum--;
            if (pageNum < 0)
            {
                pageNum = MAX_PAGE - 1;
            }
            ShowRecruitedPets(pageNum);
        };
        MsgM.RegisterDoneHook("MSG_RECRUIT_PET_INFO", this.gameObject.GetInstanceID().ToString() + "PetSacrificeUI", OnMsgEventHandler);
    }

    private void SetSelectOb()
    {
        if (colorType == 193)
        {
            colorTip.text = L.PetSacrificeUI_19;
            whiteSelect.SetActive(true);
            blueSelect.SetActive(false);
            goldSelect.SetActive(false);
            // Choosing type 193 also fetches any type list that is still empty, while 194 and 195
            // fetch only their own.
            if (whitePets.Count <= 0)
            {
                List<IRow> found = Logic.PetRecruitM.FilterPet(colorType);
                for (int i = 0; i < found.Count; i++)
                {
                    Operation.CmdFetchPetData.Go(found[i].Query<int>("id"));
                }
            }
            if (bluePets.Count <= 0)
            {
                List<IRow> found = Logic.PetRecruitM.FilterPet(194);
                for (int i = 0; i < found.Count; i++)
                {
                    Operation.CmdFetchPetData.Go(found[i].Query<int>("id"));
                }
            }
            if (grodPets.Count <= 0)
            {
                List<IRow> found = Logic.PetRecruitM.FilterPet(195);
                for (int i = 0; i < found.Count; i++)
                {
                    Operation.CmdFetchPetData.Go(found[i].Query<int>("id"));
                }
            }
        }
        else if (colorType == 194)
        {
            colorTip.text = L.PetSacrificeUI_20;
            whiteSelect.SetActive(false);
            blueSelect.SetActive(true);
            goldSelect.SetActive(false);
            if (bluePets.Count <= 0)
            {
                List<IRow> found = Logic.PetRecruitM.FilterPet(colorType);
                for (int i = 0; i < found.Count; i++)
                {
                    Operation.CmdFetchPetData.Go(found[i].Query<int>("id"));
                }
            }
        }
        else if (colorType == 195)
        {
            colorTip.text = L.PetSacrificeUI_21;
            whiteSelect.SetActive(false);
            blueSelect.SetActive(false);
            goldSelect.SetActive(true);
            if (grodPets.Count <= 0)
            {
                List<IRow> found = Logic.PetRecruitM.FilterPet(colorType);
                for (int i = 0; i < found.Count; i++)
                {
                    Operation.CmdFetchPetData.Go(found[i].Query<int>("id"));
                }
            }
        }
        else
        {
            colorTip.text = "";
            whiteSelect.SetActive(false);
            blueSelect.SetActive(false);
            goldSelect.SetActive(false);
        }
        // The assignment resets pageNum to 0 and passes that value in, so changing type always
        // starts at the first page.
        ShowRecruitedPets(pageNum = 0);
    }

    private void SetColorSwith()
    {
        if (bagType == "sacrifice")
        {
            // Sacrifice mode hides the type selector, drops any recruit pet choice and lets geter
            // be dragged again.
            recruitedSelect.SetActive(false);
            colorSwith.SetActive(false);
            tip.text = L.PetSacrificeUI_17;
            ShowRecruitedPets(pageNum = 0);
            selectedPetID = 0;
            giver.ResetItem();
            if (!string.IsNullOrEmpty(geter.petRid))
            {
                geter.EnableDrag(true);
                geter.SetGrowValue(GetGrowValue());
            }
        }
        else
        {
            // Recruited mode shows the type selector, clears the owned-pet selection and locks
            // geter in place while recruit pets are offered.
            recruitedSelect.SetActive(true);
            colorSwith.SetActive(true);
            tip.text = L.PetSacrificeUI_18;
            SetSelectOb();
            selectedRid = string.Empty;
            if (!string.IsNullOrEmpty(giver.petRid))
            {
                giver.ResetItem();
            }
            if (!string.IsNullOrEmpty(geter.petRid))
            {
                geter.EnableDrag(false);
                geter.SetGrowValue(GetGrowValue());
            }
        }
    }

    private void ClickRecruited(GameObject sender)
    {
        // Switching modes requires a target pet, because recruited mode only makes sense when
        // something will receive the upgrade.
        if (string.IsNullOrEmpty(geter.petRid))
        {
            App.alart.Show(L.PetSacrificeUI_22);
            return;
        }
        if (bagType == "sacrifice")
        {
            bagType = "recruited";
            colorType = 193;
        }
        else
        {
            bagType = "sacrifice";
        }
        // The store selection is cleared because the same slots are about to display a different
        // kind of item.
        PetStoreItem.selectedItem = null;
        ShowPetInfo(geter.petRid);
        SetColorSwith();
        SetButtons();
    }

    private void ShowRecruitedPets(int page)
    {
        if (bagType == "sacrifice")
        {
            // Sacrifice mode falls back to the owned pet list from PetStore.
            InitMaxPage();
            ShowPets(page);
        }
        else
        {
            if (PetStoreItem.selectedItem != null)
            {
                // The old highlight is cleared, because the slots are about to be filled with
                // different pets.
                PetStoreItem.selectedItem.SetSelected(false);
            }
            if (colorType == 193)
            {
                curPets = whitePets;
            }
            else if (colorType == 194)
            {
                curPets = bluePets;
            }
            else if (colorType == 195)
            {
                curPets = grodPets;
            }
            // Eight entries per page, with at least one page. For example, 17 pets give
            // ceil(2.125) = 3 pages, and 0 pets give 1.
            MAX_PAGE = Mathf.Max(Mathf.CeilToInt(curPets.Count * 1f / 8f), 1);
            var startIndex = page * 8;
            // Orders by GetCost ascending, then by id ascending on ties, so the paging stays
            // stable between redraws.
            curPets.Sort((int x, int y) =>
            {
                if (petsData[x].GetCost() < petsData[y].GetCost())
                {
                    return -1;
                }
                else if (petsData[x].GetCost() > petsData[y].GetCost())
                {
                    return 1;
                }
                else
                {
                    if (x < y)
                    {
                        return -1;
                    }
                    else if (x > y)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            });
            // Fills each slot from the page's start index; slots past the end of the list are
            // cleared with an empty rid.
            for (int i = 0; i < pets.Count; i++)
            {
                if (i + startIndex >= curPets.Count)
                {
                    pets[i].SetPet(string.Empty);
                }
                else
                {
                    var petID = curPets[startIndex + i];
                    pets[i].SetPet(petsData[petID]);
                }
            }
            // Shows the page as one-based: page 0 of 3 reads 1/3.
            pageLabel.text = string.Format("{0}/{1}", page + 1, MAX_PAGE);
        }
    }

    private void OnMsgEventHandler(string cmd, LPCValue para)
    {
        // Handles one fetched recruit pet per message; its type comes from the recruit table and
        // picks the list it is stored in.
        int petID = para.AsMapping["id"].AsInt;
        int petType = PetRecruitM.GetPetRecruitType(petID);
        if (petType == 193)
        {
            // A pet already listed is skipped, which also keeps petsData.Add from failing on a
            // duplicate key; pets marked isInvalid are dropped without being stored.
            if (whitePets.IndexOf(petID) < 0)
            {
                var pet = new RecruitedPet(petID);
                pet.UpdateThePet(para);
                if (!pet.isInvalid)
                {
                    whitePets.Add(petID);
                    petsData.Add(petID, pet);
                }
            }
        }
        else if (petType == 194)
        {
            if (bluePets.IndexOf(petID) < 0)
            {
                var pet = new RecruitedPet(petID);
                pet.UpdateThePet(para);
                if (!pet.isInvalid)
                {
                    bluePets.Add(petID);
                    petsData.Add(petID, pet);
                }
            }
        }
        else if (petType == 195)
        {
            if (grodPets.IndexOf(petID) < 0)
            {
                var pet = new RecruitedPet(petID);
                pet.UpdateThePet(para);
                if (!pet.isInvalid)
                {
                    grodPets.Add(petID);
                    petsData.Add(petID, pet);
                }
            }
        }
        //刷新宠归后刷新待升级宠
        if (giver.pet != null && giver.pet.ID != 0 && giver.pet.ID == petID)
        {
            giver.pet.UpdateThePet(para);
            infoPanel.UpdateText(giver.pet.GetPetRecruitDes(GetSacrificeCost(), "gem"));
            if (!string.IsNullOrEmpty(geter.petRid))
            {
                giver.SetPet(giver.pet);
                geter.SetGrowValue(GetGrowValue(giver.pet));
            }
            // Once all four added attributes reach 5 the refresh button is removed, matching the
            // rule SetButtons uses for adding it.
            if (infoPanel.isExsitButton(2) && giver.pet.dexAdded >= 5 && giver.pet.intAdded >= 5
                && giver.pet.strAdded >= 5 && giver.pet.vitAdded >= 5)
            {
                infoPanel.ClearButton(2);
            }
        }
        //刷新宠物升级界面宠
        PetSacrificeStoreItem item = PetStoreItem.selectedItem as PetSacrificeStoreItem;
        if (item != null && item.rPet != null && item.petID != 0 && item.petID == petID)
        {
            item.SetPet(item.rPet);
        }
    }
    #endregion

}
