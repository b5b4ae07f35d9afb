/*
 * Shows one page of the player's main baggage as a grid of item slots, keeps one slot selected,
 * and builds the action buttons and description for that item in the shared BaggageUI info panel.
 * Start runs the setup through the Scheduler: it clones the template slot, subscribes to baggage
 * carry changes, object-update and compose-pet messages and player switches, then selects the
 * first slot. Redraw calls GetItems, which sorts equipment ahead of other items and cuts out the
 * current page, then refills the slots and reassigns the selection. Assigning selected is the
 * single place where buttons are rebuilt, so ReShowDesc, Redraw and the message hooks all go
 * through it. Each button handler reads _selected.rid, looks the property up again, and either
 * opens a confirmation dialog or sends an Operation command straight away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class BaggageContainerUI : MonoBehaviour {
    private const int MIN_COUNT = 36;
    /// <summary>
    /// Number of slots on one page. InitItems clones the template up to this count, Redraw locks
    /// the slots past the opened size, and GetItems slices the sorted list into chunks of this
    /// size.
    /// </summary>
    private const int PAGE_SIZE = 12;
    /// <summary>
    /// Gem price of the compose button. The selected setter shows it as the button cost, and
    /// BtnComposeFruit compares the user's gem attribute against it before sending the command.
    /// </summary>
    private const int COMPOSE_FRUIT_COST = 98;
    public GameObject itemPrefab;
    public BaggagePageSwitch pageSwitch;
    public UIGrid grid;
    //只能打开的魔化部件class id的集合，如果集齐该集合内所有部件，则支持融合成为魔化宠物
    static public List<int> diabloParts = new List<int>() { 48030, 48031, 48032 };

    /// <summary>
    /// One BaggageItem per visible slot. InitItems assigns entries 1 to PAGE_SIZE-1 by index, so
    /// the serialized list must already hold PAGE_SIZE entries, with entry 0 being the slot placed
    /// in the scene.
    /// </summary>
    public List<BaggageItem> items = new List<BaggageItem>();
    //成员变量，多帧执行用到的变量
    private BaggageItem _selected = null;
    /// <summary>
    /// Every assignment, including assigning the current value again, clears focus in the other
    /// BaggageUI containers and rebuilds the info panel. ReShowDesc and Redraw depend on this
    /// rebuild to refresh the buttons after the item changes.
    /// </summary>
    public BaggageItem selected {
        get { return _selected; }
        set
        {
            _selected = value;
            BaggageUI.instance.btc.ItemLostFocus();
            BaggageUI.instance.bec.ItemLostFocus();
            BaggageUI.instance.HideBtnIcons();  //点击物品时，隐藏升级价格（因为同时存在不同类型的升级，无法明确）
            // A null slot, or one whose rid is null, only clears the description text. An empty
            // rid string passes this check, and FindObjectByRid then decides what happens.
            if (_selected != null && _selected.rid != null) {
                _selected.selected = true;
                Property proSel = Rid.FindObjectByRid(_selected.rid);
                if (proSel == null)
                    return;

                //添加"装备"按钮、"出售"按钮和"卸下"按钮
                int n = 0;
                if (PropertyM.IsGodEquip(proSel)) {
                    BaggageUI.instance.info.AddButton(BaggageUI.instance.btGodEquip, (index) => UseGodEquip(proSel));
                    n++;
                }
                if (PropertyM.IsCanSell(proSel)) {
                    BaggageUI.instance.info.AddButton(BaggageUI.instance.btSell, (index) => BtnSellClick(null));
                    n++;
                }
                if (PropertyM.IsEquipment(proSel) || PropertyM.IsDevilEquip(proSel)) {
                    BaggageUI.instance.info.AddButton(BaggageUI.instance.btEquip, (index) => BtnEquipClick(null));
                    n++;
                }
                
                //装备不显示使用按钮，未拥有魔化宠物时的魔化部件除外
                bool no_use = false;
                if (PropertyM.IsEquipment(proSel)) {
                    // Equipment loses the Use button unless it is one of diabloParts and the
                    // player has no diablo pet yet. Using such a part is what starts the pet
                    // composition in BtnUseClick.
                    if (PetM.HasDiabloPet() || !diabloParts.Contains(proSel.GetClassID())) {
                        no_use = true;
                    }
                }

                // God equipment, skill items and devil equipment never get Use, because each has
                // its own button or none at all.
                if (no_use == false && !PropertyM.IsGodEquip(proSel) && !PropertyM.IsSkillItem(proSel) && !PropertyM.IsDevilEquip(proSel)) {
                    BaggageUI.instance.info.AddButton(BaggageUI.instance.btUse, (index)=>BtnUseClick(null));
                    n++;

                    // 如果当前是魂石且所含数量无法分解，则设置按钮不可用
                    // 添加到该判断条件下防止出现"分解"按钮已禁用，重新选择道具后，该按钮可用的情况
                    if (PropertyM.IsStone(proSel)) {
                        // The stone's compose_need is read from the item config row, not from the
                        // instance. Disabling the button inside this branch ties the disabled
                        // state to the button that was just added.
                        IRow data = GameConfig_item.FindByClassId(proSel.GetClassID());
                        LPCValue dbase = LPCRestoreString.RestoreFromString(data.Query<string>("dbase"));
                        if (proSel.GetAmount() < dbase.AsMapping["compose_need"].AsInt) {
                            BaggageUI.instance.info.EnableButton(n, false, false);
                        }
                    }
                }
                if (PropertyM.IsSkillBook(proSel) || PropertyM.IsStone(proSel)) {
                    BaggageUI.instance.info.AddButton(BaggageUI.instance.btRefine, (index) => BtnRefineClick());
                    n++;
                }
                // Book equipment gets level buttons only at user level 20 or higher. Upgrade
                // buttons need book_level below max_level, and the downgrade button needs
                // book_level above 1, so a level-1 book at its maximum gets neither.
                if (PropertyM.IsBookEquip(proSel) && ME.user.QueryAttrib("level") >= 20) {
                    int book_level = proSel.Query<int>("book_level");
                    int max_lvl = proSel.Query<int>("max_level", false);
                    if (book_level < max_lvl) {
                        //升级:  消耗进阶数、副族宠物、钻石等
                        int lineage_point = 0;
                        int gem = 0;
                        // GetBookEquipUpgradeCost fills both costs by ref. The gem-paid upgrade
                        // button appears only when the gem cost is positive, while the
                        // lineage-point button is always added.
                        PropertyDescM.GetBookEquipUpgradeCost(book_level, ref lineage_point, ref gem);
                        BaggageUI.instance.info.AddButton(BaggageUI.instance.btBookup0, (index) => BtnBookUp0Click(null));
                        n++;
                        BaggageUI.instance.info.SetButtonCost(n, lineage_point, BaggageUI.instance.iconLineage);
                        if (gem > 0) {
                            BaggageUI.instance.info.AddButton(BaggageUI.instance.btBookup1, (index) => BtnBookUp1Click(null));
                            n++;
                            BaggageUI.instance.info.SetButtonCost(n, gem, BaggageUI.instance.iconGem);
                        }
                    }
                    if (book_level > 1) {
                        int gem = 0;
                        BaggageUI.instance.info.AddButton(BaggageUI.instance.btBookdown, (index) => BtnBookDownClick(null));
                        n++;
                        PropertyDescM.GetBookEquipDownCost(book_level, ref gem);
                        BaggageUI.instance.info.SetButtonCost(n, gem, BaggageUI.instance.iconGem);
                    }
                    // Book equipment switches the currency display to gems. Every other item takes
                    // the else branch and shows money.
                    BaggageUI.instance.ShowGem();
                }
                else {
                    BaggageUI.instance.ShowMoney();
                }

                // Remould appears only while the blacksmith UI is open and only for plain
                // equipment, not book or gem equipment. The slot the item would occupy for
                // BaggageUI.player must also have a totem level of at least 10.
                if (BlackSmithUIM.isOpen && 
                    PropertyM.IsEquipment(proSel) && false==PropertyM.IsBookEquip(proSel) && false==PropertyM.IsGemEquip(proSel)) {
                    string pos = EquipM.SelectEquipPos(proSel.Query<int>("equip_type"), BaggageUI.player);
                    if (BaggageTotemContainer.GetLevByEquipPos(pos) >= 10) {
                        BaggageUI.instance.info.AddButton(BaggageUI.instance.btRemould, 
                            (index)=>BtnRemouldClick(null));
                        n++;
                    }
                }

                int cid = proSel.GetClassID();
                // This class id gets a compose button priced at COMPOSE_FRUIT_COST gems. The
                // button is disabled while the stack holds fewer than 3, matching BtnComposeFruit,
                // which sends the compose command.
                if (cid == 52294) {
                    //蛋可以合成
                    BaggageUI.instance.info.AddButton(BaggageUI.instance.btSynthetic, (index) => BtnComposeFruit(null));
                    n++;
                    BaggageUI.instance.info.SetButtonCost(n, COMPOSE_FRUIT_COST, BaggageUI.instance.iconGem);
                    if (proSel.GetAmount() < 3) {
                        BaggageUI.instance.info.EnableButton(n, false, false);
                    }
                }

                // Devil equipment buttons need user level 58. The effective level is the lowest of
                // the first sub_num entries of devil_sub, or 1 when devil_sub is absent.
                if (PropertyM.IsDevilEquip(proSel) && ME.user.QueryAttrib("level") >= 58) {
                    LPCValue subl = proSel.Query<LPCValue>("devil_sub");//装备操作条
                    int max_lvl = proSel.Query<int>("max_level", false);//装备升级条
                    int subNum = proSel.Query<int>("sub_num");
                    // 10000 is the starting value for the minimum search. For example, devil_sub
                    // [3, 5, 2] with sub_num 3 gives book_level 2, and the upgrade button appears
                    // if max_level is above 2.
                    int book_level = 10000;
                    if (subl == null) {
                        book_level = 1;
                    } else {
                        for (int i = 0; i < subNum; i++) {
                            if (subl.AsArray[i].AsInt < book_level) {
                                book_level = subl.AsArray[i].AsInt;
                            }
                        }
                    }
                    if (book_level < max_lvl) {
                        int lineage_point = 0;
                        int gem = 0;
                        PropertyDescM.GetDevilEquipUpgradeCost(book_level, ref lineage_point, ref gem);
                        BaggageUI.instance.info.AddButton(BaggageUI.instance.btUpgrade, (index) => BtnDevilEquipUp(null));
                        n++;
                    }
                    //降级
                    int metal = proSel.Query<int>("metal_cost");
                    // Devil downgrade needs existing sub levels and a positive metal_cost. Its gem
                    // price is the fixed COST.DEGRADE_DEVIL_COST, which BtnDevilEquipDown checks
                    // again.
                    if (subl != null && metal > 0) {
                        int gem = COST.DEGRADE_DEVIL_COST;
                        BaggageUI.instance.info.AddButton(BaggageUI.instance.btBookdown, (index) => BtnDevilEquipDown(null));
                        n++;
                        BaggageUI.instance.info.SetButtonCost(n, gem, BaggageUI.instance.iconGem);
                    }
                }
                //获得属性描述
                List<string> descLst = PropertyDescM.GetDesc(proSel, ME.GetRid());
                BaggageUI.instance.info.UpdateText(descLst);
            }
            else {
                BaggageUI.instance.info.UpdateText(string.Empty);
            }

            //设置物品分页其他置为非选中状态
            foreach(var item in items) {
                if (item != _selected && item != null)
                    item.selected = false;
            }
        }
    }

    void Start() {
        // Setup is deferred through the Scheduler, so the hooks and the first selection happen
        // after Start returns.
        Scheduler.Call(delegate() {
            
            InitItems();
            ME.user.baggage.eventCarryChange += new BaggageContainer.CarryChangeHook(this.OnCarryChange);
            MsgM.RegisterDoneHook("MSG_OBJECT_UPDATED", "bc_ItemUpdate", this.OnItemUpdate);
            MsgM.RegisterDoneHook("MSG_NOTIFY_COMPOSE_PET", "id", this.CostGemHint);

            PlayerSelector.singleton.playerSelected += this.PlayerSelect;

            //选中物品
            if (selected == null && items[0].rid != string.Empty) {
                selected = items[0];
            }
        });
    }

    /// <summary>
    /// When the inspected player or pet changes, the selected item's buttons and text are rebuilt,
    /// because equip positions and conditions depend on BaggageUI.player.
    /// </summary>
    private void PlayerSelect(string rid) {
        if (selected != null && selected.rid != null) {
            this.ReShowDesc(selected.rid);
        }
    }

    /// <summary>
    /// Unsubscribing also goes through the Scheduler. The carry-change handler is removed only
    /// while ME is in game, because ME.user is used to reach the baggage.
    /// </summary>
    void OnDestroy() {
        Scheduler.Call(delegate() {
            if (ME.isInGame) {
                ME.user.baggage.eventCarryChange -= new BaggageContainer.CarryChangeHook(this.OnCarryChange);
            }

            MsgM.RemoveDoneHook("MSG_OBJECT_UPDATED", "bc_ItemUpdate");
            MsgM.RemoveDoneHook("MSG_NOTIFY_COMPOSE_PET", "cost_gem_hint");

            PlayerSelector.singleton.playerSelected -= this.PlayerSelect;
        });
    }

    /// <summary>
    /// Clears the highlight on every slot without touching _selected. Other containers call this
    /// when they take focus.
    /// </summary>
    public void ItemLostFocus()
    {
        foreach (var item in items)
            if (item != null)
                item.selected = false;
    }

    /// <summary>
    /// 展示指定装备部位的装备界面
    /// </summary>
    public void SetSelEquipItem(string pos) {
        // Looks up the property at a baggage position and selects the slot showing the same rid.
        // If no slot on the current page matches, the selection is unchanged, and when several
        // match, the last one wins.
        Property pro = ME.user.baggage.GetCarryByPos(pos);
        if (pro == null) {
            return;
        }
        foreach (BaggageItem item in items) {
            if (item != null && item.rid == pro.rid.GetRid()) {
                selected = item;
            }
        }
    }

    /// <summary>
    /// 初始化物品分页
    /// </summary>
    private void InitItems() {
        //预编界面，只需要显示
        GameObject go = items[0].gameObject;
        for (int i = 1; i < PAGE_SIZE; ++i) {
            GameObject dp = GameObjectLoader.InstantiateLayer(go, grid.transform);
            items[i] = dp.GetComponent<BaggageItem>();
        }

        foreach (var item in items) {
            // One handler per slot routes clicks through the selected setter. The clicked object
            // is passed as sender.
            item.GetComponent<CButton>().ClickHandler += (sender) => {
                selected = sender.GetComponent<BaggageItem>();
            };
        }

        // The grid is repositioned after cloning so the new slots are laid out before the first
        // Redraw fills them.
        grid.Reposition();
        Redraw();
    }

    /// <summary>
    /// 重绘物品分页栏
    /// </summary>
    public void Redraw() {
        // Rebuilds the current page. Slots beyond the opened baggage size are locked, then sorted
        // items fill the open slots, the rest are cleared, and the selection is reassigned to
        // refresh or drop it.
        var props = GetItems();

        int page = pageSwitch.page;
        // count is the number of open slots on this page. For example, a page-1 size of 30 on page
        // 2 gives min(30 - 24, 12) = 6, so slots 6 to 11 are locked.
        int count = Mathf.Min(ME.user.baggage.GetPageSize(1) - page * PAGE_SIZE, PAGE_SIZE);//除去出售、掉落恢复系统物品栏位置为背包开启大小
        for(int i = 1; i < count; i++) {
            var b = items[i].gameObject.GetComponent<BoxCollider>();
            b.enabled = true;
            items[i].colorOb.gameObject.SetActive(false);
        }
        // Locked slots are emptied, made unclickable through their BoxCollider, and given the lock
        // overlay sprite.
        for (int i = count; i < PAGE_SIZE; ++i) {
            items[i].rid = string.Empty;
            items[i].Redraw();
            var b = items[i].gameObject.GetComponent<BoxCollider>();
            b.enabled = false;
            items[i].colorOb.spriteName = "方形锁80";
            items[i].colorOb.gameObject.SetActive(true);
        }

        // props holds at most PAGE_SIZE entries from GetItems, so the index stays inside items.
        for(int i = 0; i < props.Count; ++i) {
            var pro = props[i];
            if (pro == null) {
                items[i].rid = string.Empty;
            }
            else {
                items[i].rid = pro.GetRid();
            }
            items[i].Redraw();
        }

        // Open slots past the last item are cleared so items that moved away do not stay on
        // screen.
        for(int i = props.Count; i < count; ++i) {
            items[i].rid = string.Empty;
            items[i].Redraw();
        }

        //重绘选中物品信息状态
        if (_selected != null) {
            if (_selected.rid == null) {
                selected = null;
            }
            else {
                var pro = Rid.FindObjectByRid(_selected.rid);
                if (pro == null) {
                    selected = null;
                }
                else {
                    selected = _selected;
                }
            }
        }

        // Only the items on the current page are marked as viewed, so new items on other pages
        // keep their flag until that page is drawn.
        SetItemViewed(props);
    }

    private void SetItemViewed(List<Property> list) {
        // Collects the rids of every item with is_new equal to 1 into one array and sends a single
        // command. If the page has no new items, nothing is sent.
        LPCValue CmdList = LPCValueFactory.CreateArray();
        foreach (Property pro in list) {
            if (pro.Query<int>("is_new") == 1) {
                CmdList.AsArray.Add(LPCValueFactory.Create(pro.GetRid()));
            }
        }
        if (CmdList.AsArray.Count > 0) {
            Operation.CmdMarkViewed.Go(CmdList);
        }
    }

    /// <summary>
    /// Positions that are not equip positions come from baggage changes. The last such position is
    /// kept so the newly placed item can be selected after the redraw.
    /// </summary>
    private void OnCarryChange(string[] poses) {
        string pretendEquipPos = string.Empty;
        bool isSecondaryEquip = false;
        // Equip positions are skipped, so changes only to worn gear cause neither a redraw nor a
        // reselection.
        foreach (string pos in poses) {
            if (ContainerConfig.IS_EQUIP_POS(pos)) {
                continue;
            }
            pretendEquipPos = pos;
            isSecondaryEquip = true;
        }
        if (isSecondaryEquip) {
            this.Redraw();
        }
        if (pretendEquipPos.Length > 0) {
            this.SetSelEquipItem(pretendEquipPos);
        }
    }

    /// <summary>
    /// 获取背包物品集合
    /// </summary>
    private List<Property> GetItems() {
        // Returns only the current page of page-1 baggage: all equipment first, in its own order,
        // then all other items.
        List<Property> ret = new List<Property>();
        //取背包数据
        var props = new List<Property>(ME.user.baggage.GetPageCarry(1).Values);
        //区分装备和道具
        List<Property> equips = new List<Property>();
        List<Property> items = new List<Property>(); 
        // Each carried property is cast to Item to call IsEquipment. A property that is not an
        // Item makes the cast null.
        foreach (var prop in props) {
            if ((prop as Item).IsEquipment()) {
                equips.Add(prop);
            }
            else {
                items.Add(prop);
            }
        }

        //排序 (默认从大到小，需要新加的按规则添加至列表内)
        var typeSort = new List<int> { 50, 23, 8, 5, 6, 1, 37, 13, 38, 14, 21, 11, 9, 41, 16, 49, 48 };
        var colorSort = new List<int> { ColorLPC.NC_WHITE, ColorLPC.NC_BLUE, ColorLPC.NC_GOLD, ColorLPC.NC_DARKGOLDENROD, ColorLPC.NC_GREEN };
        // Equipment order: listed type position ascending, then level_request descending, then
        // colour rank descending, then ksort descending, then class_id ascending. The comparator
        // returns 0 only when every key ties.
        equips.Sort(delegate(Property x, Property y) {
            //类型
            int t1 = x.Query<int>("equip_type");
            int t2 = y.Query<int>("equip_type");
            if (typeSort.Contains(t1) && typeSort.Contains(t2)) {
                int n1 = typeSort.IndexOf(t1);
                int n2 = typeSort.IndexOf(t2);
                if (n1 < n2) {
                    return -1;
                } else if (n1 > n2) {
                    return 1;
                }
            }

            //等级由大到小排序 
            int l1 = x.Query<int>("level_request");
            int l2 = y.Query<int>("level_request");
            if (l1 < l2) {
                return 1;
            } else if (l1 > l2) {
                return -1;
            }

            //颜色(然后凭颜色根据 颜色排序表 得到颜色对应的编号，好大小比较)
            int c1 = x.Query<int>("color");
            int c2 = y.Query<int>("color");
            // A colour missing from colorSort gets index -1 and therefore sorts after every listed
            // colour. Among listed colours, a later position in the list sorts first, so NC_GREEN
            // sorts ahead of NC_WHITE.
            int d1 = colorSort.IndexOf(c1);
            int d2 = colorSort.IndexOf(c2);
            if (d1 < d2) {
                return 1;
            } else if (d1 > d2) {
                return -1;
            }

            int k1 = x.Query<int>("ksort");
            int k2 = y.Query<int>("ksort");
            if (k1 < k2) {
                return 1;
            } else if (k1 > k2) {
                return -1;
            }

            //class_id 从小到大
            int cid1 = x.Query<int>("class_id");
            int cid2 = y.Query<int>("class_id");
            if (cid1 < cid2) {
                return -1;
            } else if (cid1 > cid2) {
                return 1;
            } else {
                return 0;
            }
        });
         
        // Non-equipment order: ksort ascending, class_id descending, lineage rarity descending,
        // lineage_id ascending, skill type descending, skill_level descending, ex_skill_id
        // ascending, skill_id ascending, jigsaw_id descending, miracle_id descending.
        items.Sort(delegate(Property x, Property y) {
            //商城数据排序
            int k1 = x.Query<int>("ksort");
            int k2 = y.Query<int>("ksort");
            if (k1 < k2) {
                return -1;
            } else if (k1 > k2) {
                return 1;
            }

            //class_id从大到小放置
            int cid1 = x.Query<int>("class_id");
            int cid2 = y.Query<int>("class_id");
            if (cid1 < cid2) {
                return 1;
            } else if (cid1 > cid2) {
                return -1;
            }

            //进阶书品质排序
            if (x.Query<int>("lineage_id") != 0 && y.Query<int>("lineage_id") != 0) {
                int item_rank1 = LineageM.GetLineageRarity(x.Query<int>("lineage_id"));
                int item_rank2 = LineageM.GetLineageRarity(y.Query<int>("lineage_id"));
                if (item_rank1 < item_rank2) {
                    return 1;
                } else if (item_rank1 > item_rank2) {
                    return -1;
                }
            }

            //lineage_id 章数小的在前
            int lid1 = x.Query<int>("lineage_id");
            int lid2 = y.Query<int>("lineage_id");
            if (lid1 < lid2) {
                return -1;
            } else if (lid1 > lid2) {
                return 1;
            }

            //迷宫技能类型和等级排序
            if (x.Query<int>("skill_id") != 0 && y.Query<int>("skill_id") != 0) {
                string skillType1 = SkillM.GetSkillType(x.Query<int>("skill_id"));
                string skillType2 = SkillM.GetSkillType(y.Query<int>("skill_id"));
                int type1 = 0;
                int type2 = 0;
                if (!string.IsNullOrEmpty(skillType1) && SkillM.findIdByType.ContainsKey(skillType1)) {
                    type1 = (int)SkillM.findIdByType[skillType1];
                }
                if (!string.IsNullOrEmpty(skillType2) && SkillM.findIdByType.ContainsKey(skillType2)) {
                    type2 = (int)SkillM.findIdByType[skillType2];
                }
                if (type1 < type2) {
                    return 1;
                } else if (type1 > type2) {
                    return -1;
                }
            }
            // skill_level applies to every item. Items without the field read 0 and sort after
            // items with a level.
            int level1 = x.Query<int>("skill_level");
            int level2 = y.Query<int>("skill_level");
            if (level1 < level2) {
                return 1;
            } else if (level1 > level2) {
                return -1;
            }

            //额外技能根据id从小到大排序
            int exSkill1 = x.Query<int>("ex_skill_id");
            int exSkill2 = y.Query<int>("ex_skill_id");
            if (exSkill1 < exSkill2) {
                return -1;
            } else if (exSkill1 > exSkill2) {
                return 1;
            }

            //技能根据id从小到大排序
            int skill1 = x.Query<int>("skill_id");
            int skill2 = y.Query<int>("skill_id");
            if (skill1 < skill2) {
                return -1;
            } else if (skill1 > skill2) {
                return 1;
            }

            //拼图根据id从大到小进行排序
            int jigsaw1 = x.Query<int>("jigsaw_id");
            int jigsaw2 = y.Query<int>("jigsaw_id");
            if (jigsaw1 < jigsaw2) {
                return 1;
            }
            else if (jigsaw1 > jigsaw2) {
                return -1;
            }

            //奇迹根据id从大到小进行排序
            int miracle_id1 = x.Query<int>("miracle_id");
            int miracle_id2 = y.Query<int>("miracle_id");
            if (miracle_id1 < miracle_id2) {
                return 1;
            }
            else if (miracle_id1 > miracle_id2) {
                return -1;
            }
            
            return 0;
            
        });
        //保证装备在最前面 非装备在后面
        props.Clear();
        // Equipment is added before other items, whatever the sort keys.
        props.AddRange(equips);
        props.AddRange(items);
        //截取对应页数的物品
        int page = pageSwitch.page;
        // Paging example: with 20 sorted items, page 1 starts at index 12 and returns the 8 items
        // at indices 12 to 19. Page 2 would return an empty list.
        for (int index = page * PAGE_SIZE; index < props.Count; ++index) {
            var prop = props[index];
            ret.Add(prop);
            if (ret.Count == PAGE_SIZE)
                break;
        }

        return ret;
    }

    /// <summary>
    /// Merges the carry of pages 141, 1 and 142, in that order, into a new list. It does not affect
    /// the grid.
    /// </summary>
    public List<Property> getAllProperty() {
        List<Property> ret = new List<Property>();
        ret = new List<Property>(ME.user.baggage.GetPageCarry(141).Values);       //坐骑背包物品栏
        ret.AddRange(new List<Property>(ME.user.baggage.GetPageCarry(1).Values));//背包物品栏
        ret.AddRange(new List<Property>(ME.user.baggage.GetPageCarry(142).Values));//魂环背包物品栏
        return ret;
    }

    /// <summary>
    /// Sells amount units of the selected item. Items that PropertyM treats as special go through
    /// DoDropItem instead, which moves the whole item. The selection is cleared in both cases.
    /// </summary>
    private void DoSellItem(int amount) {
        if (_selected != null && _selected.rid != null) {
            string rid = _selected.rid;

            Property pro = Rid.FindObjectByRid(rid);
            if (PropertyM.IsSpecialItem(pro)) {
                //卖之前先扔出背包
                DoDropItem();
            } else {
                Operation.CmdSellProperty.Go(rid, amount);
            }

            selected = null;
        }
    }

	/// <summary>
	/// Moves the selected item from its page-1 position to a free position on page 143 by sending a
	/// switch command, then clears the selection.
	/// </summary>
	private void DoDropItem()	{
		if (_selected != null && _selected.rid != null) {
			string rid = _selected.rid;

			string pos = ME.user.baggage.GetFreePos(143);
			string p = ME.user.baggage.GetCurPos(1, rid);
            Operation.CmdSwitchProperty.Go( p, pos);
			selected = null;
		}
	}


    /// <summary>
    /// 出售物品(平时售卖)
    /// </summary>
    private void DoSellItem() {
        // The no-argument variant sells exactly one unit. It is used by every confirmation dialog
        // for single items and when a stack needs no confirmation.
        if (_selected != null && _selected.rid != null) {
            int amount=1;
            string rid = _selected.rid;

            Property pro = Rid.FindObjectByRid(rid);
            if (PropertyM.IsSpecialItem(pro)) {
                DoDropItem();
            } else {
                Operation.CmdSellProperty.Go(rid, amount);
            }
            selected = null;
        }
    }

    /// <summary>
    /// 出售点击
    /// </summary>
    /// <param name="sender"></param>
    private void BtnSellClick(GameObject sender) {
        // Decides how a sale is confirmed. A stack with confirmation opens an amount input, a
        // single item opens a yes/no dialog, and items exempt from confirmation sell one unit at
        // once.
        string rid = string.Empty;
        if (_selected != null && _selected.rid != null) {
            rid = _selected.rid;
        }
        else {
            return;
        }

        Property itemOb = Rid.FindObjectByRid(rid);
        if (itemOb == null)
            return;

        string name = itemOb.Query<string>("name");
        string color = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(itemOb.Query<int>("color")));

        // Items whose colour maps to either of these two NGUI colour tags sell without
        // confirmation, unless they are god equipment.
        bool needConfirm = true;
        if (color == "[d9d9d9]" || color == "[46bfb8]") {
            if (!PropertyM.IsGodEquip(itemOb)) {
                needConfirm = false;
            }
        }

        // This branch applies only when the amount is 1. A larger stack goes to the amount input
        // below.
        if (itemOb.GetAmount() == 1) {
            //此处只是一个过滤方法；如果是单个物品，则有可能出售的弹框提示
            bool bSellAsk = false;
            int gem = 0;
            if (PropertyM.IsEquipment(itemOb) &&
                false == PropertyM.IsBookEquip(itemOb) && false == PropertyM.IsGemEquip(itemOb)) {
                int cost_count = 0;
                if (itemOb.Query("enchant_cost") != null && itemOb.Query("enchant_cost").IsArray) {
                    cost_count += itemOb.Query("enchant_cost").AsArray.Count;
                }
                if (itemOb.Query("enchase_cost") != null && itemOb.Query("enchase_cost").IsArray) {
                    cost_count += itemOb.Query("enchase_cost").AsArray.Count;
                }
                if (gem > 0) {
                    bSellAsk = true;
                }
            }

            if (bSellAsk) {
                int gem2 = itemOb.QueryAttrib("blacksmith_gem_cost");
                string msg = string.Format(L.BaggageContainerUI_2, color, name, "[d9d9d9]");
                
                MenuFactory.ShowBoolDialog(L.BaggageContainerUI_31, msg,
                    (dialog) => {
                        DoSellItem();
                    });
            }
            else if (needConfirm){
                MenuFactory.ShowBoolDialog(string.Format(L.BaggageContainerUI_2, color, name, "[d9d9d9]"), string.Empty,
                    (dialog) => {
                        DoSellItem();
                    });                
            } else {
                DoSellItem();
            }

        } else if (needConfirm) {
            // The chosen amount goes to DoSellItem(int). When the stack needs no confirmation, the
            // else branch sells a single unit.
            MenuFactory.ShowBoolInputIntDialog(
                string.Format(L.BaggageContainerUI_3 + "[ffc75a]",name),
                (amount) => {
                    DoSellItem(amount);
                }, null);
        } else {
            DoSellItem();
        }
        // The newbie operation is recorded when the button is clicked, before any dialog is
        // answered.
        NewBie.RecordNewbieOp("BaggageEquip", "Sell");
    }

    /// <summary>
    /// 装备点击
    /// </summary>
    /// <param name="sender"></param>
    private void BtnEquipClick(GameObject sender) {
        // Returns early, before any command, when nothing is selected or the rid no longer
        // resolves.
        string rid = string.Empty;
        if (_selected != null && _selected.rid != null) {
            rid = _selected.rid;
        }
        else {
            return;
        }

        Property pro = Rid.FindObjectByRid(rid);
        if (pro == null)
            return;

        int equipType = pro.Query<int>("equip_type");

        string pos = string.Empty;
        // For the user, the slot comes from SelectEquipPos. For a pet, book, gem and devil items
        // use the first bind info entry, and other types use the pet's equip position.
        if (BaggageUI.player == ME.GetRid()) {
            pos = EquipM.SelectEquipPos(equipType, BaggageUI.player);
        } else {        //宠物装备
            string typeName = EquipM.GetStringEquipTypeName(equipType);
            if (typeName == "BOOK" || typeName=="GEM" || typeName == "DEVIL_ITEM") {
                string[] infos = EquipM.GetBindInfo(equipType);
                if (infos.Length > 0) pos = infos[0];
            } else {
                pos = EquipM.GetPetEquipPos(equipType, BaggageUI.player);
            }
        }
        
        // An empty position sends no equip command, but the lines below still run.
        if (pos.Length > 0) {
            Operation.CmdEquip.Go(rid, BaggageUI.player, pos);
        }
        // Runs after the command is sent, whatever the position turned out to be.
        ME.user.UnloadProperty(pro);
        NewBie.RecordNewbieOp("BaggageEquip", "Equip");
    }

    /// <summary>
    /// 技能书/魂石分解
    /// </summary>
    private void BtnRefineClick() {
        // Decomposes the selection. Two class ids get a confirmation dialog, and stones get an
        // amount picker. Any other item does nothing.
        string msg = string.Empty;
        string strSelRID = string.Empty;
        if (_selected != null && _selected.rid != null) {
            strSelRID = _selected.rid;
        }
        else {
            return;
        }
        
        Property itemOb = Rid.FindObjectByRid(strSelRID);
        if (itemOb == null)
            return;

        int cid = itemOb.GetClassID();
        // The message needs at least two description lines. With fewer, the dialog opens with an
        // empty message but still decomposes on confirm.
        if (cid == 54507) {//技能书
            List<string> lst = PropertyDescM.GetSkillBookDesc(cid, itemOb.dbase, true, false);
            if (lst != null && lst.Count > 1) {
                msg = string.Format(L.BaggageContainerUI_1, lst[0], lst[1], "[d9d9d9]");
            }
            //弹框提示
            MenuFactory.ShowBoolDialog(msg, string.Empty,
                (dialog) => {
                    Operation.CmdSkillBookDecompose.Go(strSelRID);
                });
        } else if (cid == 54508) {
            int exSkillId = itemOb.dbase.Query("ex_skill_id") == null ? 0 : itemOb.dbase.Query("ex_skill_id").AsInt;
            MenuFactory.ShowBoolDialog(string.Format(L.BaggageContainerUI_1,
                SkillM.GetExSkillColor(exSkillId) + SkillM.GetExSkillName(exSkillId),
                SkillM.GetExSkillLearnPoint(exSkillId), "[d9d9d9]"), string.Empty,
                (dialog) => {
                    Operation.CmdExSkillBookDecompose.Go(strSelRID);
                });
        } else if (PropertyM.IsStone(itemOb)) {//魂石
            // decompose_gsp, the amount gained per stone, comes from the config dbase and is
            // passed to the dialog, which presumably uses it to show the total for the chosen
            // count.
            IRow data = GameConfig_item.FindByClassId(cid);
            LPCValue dbase = LPCRestoreString.RestoreFromString(data.Query<string>("dbase"));
            int dezornUp = dbase.AsMapping["decompose_gsp"].AsInt;//分解获得的精华数量

            // The count can be picked from 1 to the stack amount, and the chosen count goes
            // straight into the decompose command.
            BuyInputDialog.ShowDialog(L.StoneDialog_1,
                string.Format(L.StoneDialog_2, ItemM.GetItemName(cid)),
                L.StoneDialog_3, dezornUp.ToString(),
                L.StoneDialog_4,
                1,
                1,
                itemOb.GetAmount(),
                (count) => { Operation.CmdDecomposeSoulStone.Go(strSelRID, count); },
                null,
                dezornUp);
        }
    }

    /// <summary>
    /// 使用点击
    /// </summary>
    /// <param name="sender"></param>
    void BtnUseClick(GameObject sender) {
        // Applies the selected item to BaggageUI.player. Many class ids and flags take special
        // checks or dialogs and return early, and anything left falls through to a plain apply at
        // the end.
        string strSelRID = string.Empty;
        if (_selected != null && _selected.rid != null) {
            strSelRID = _selected.rid;
        }
        else {
            return;
        }

        Property itemOb = Rid.FindObjectByRid(strSelRID);
        if (itemOb == null)
            return;

        Char ob = Rid.FindObjectByRid(BaggageUI.player) as Char;
        if (ob == null)
            return;

        int itemClassId = itemOb.GetClassID();

        int gp = ob.QueryAttrib("growth_point");
        string name = ob.Query("name").AsString;
        // If the target's learned lineage differs from the book's, the book is applied only after
        // confirmation. A matching or unset lineage falls through to the later checks.
        if (itemClassId == 52600) {
            //进阶书使用
            int lineage_id = LineageM.GetLearnLineageId(BaggageUI.player);
            int id = itemOb.Query<int>("lineage_id");
            if (lineage_id > 0 && id > 0 && lineage_id != id) {
                MenuFactory.ShowBoolDialog(string.Empty,
                    string.Format(L.BaggageContainerUI_5,
                    LineageM.GetLineageName(id),
                    LineageM.GetLineageName(lineage_id)), (dialog) => {
                        Operation.CmdApply.Go(itemOb.Query<string>("rid"), ob.Query<string>("domain_address"));
                    });
                return;
            }
        } else if (itemOb.Query("user_only") != null && ob.GetRid() != ME.GetRid()) {
            App.alart.Show(L.BaggageContainerUI_6);
            return;
        }
        // 技能书的使用，需要判断三点：（1）是否ios技能书；（2）非主角使用；（3）不同属性
        if (itemOb.Query("ios_skill_book") != null && itemOb.Query("ios_skill_book").AsInt == 1) {
            // ios_skill_book items are refused on the user. They go through the checks below only
            // when skill_level is present; otherwise they fall through.
            if (ob.GetRid() == ME.GetRid()) {
                MessageM.ShowMessage(L.BaggageContainerUI_7);
                return;
            }
            else if (itemOb.Query("skill_level") != null) {
                //成长值不足检测
                int skillLevel = itemOb.Query("skill_level").AsInt;
                int skillId = itemOb.Query("skill_id").AsInt;
                // The growth point cost depends on the skill level and the pet. Example: a pet
                // with 40 growth points and a cost of 60 gets the shortage alert.
                int expendGp = PropertyDescM.GetExpendGrowthPoint(skillLevel, ob);
                if (gp < expendGp) {
                    App.alart.Show(string.Format(L.BaggageContainerUI_8, name, gp, expendGp));
                    return;
                }
                //属性不匹配检测 ， 彩绘兽crimson除外
                int monsterStyle = PropertyM.QueryMonsterBase(ob.Query("class_id").AsInt).Query("style").AsInt;
                string attribDesc = SkillM.GetAttribDesc(skillId);
                int petColor = ob.Query<int>("color");

				if (petColor != ColorLPC.NC_DARKGOLDENROD && !attribDesc.Equals(L.BaggageContainerUI_9) && 
                        !attribDesc.Contains(MonsterStyle.GetStyleCN(monsterStyle)))  {
						App.alart.Show(string.Format(L.BaggageContainerUI_11, name, attribDesc));
                    return;
                }
                // Learned skills are walked in key order. Generic ones, and ones equal to the
                // previous attribute, are skipped. Meeting the book's attribute allows it. Two
                // other attributes counted first refuse it. Example: attributes A, A, B with a C
                // book counts A then B and is refused.
                if (petColor == ColorLPC.NC_DARKGOLDENROD && !attribDesc.Equals(L.BaggageItem_1)) {
                    //彩绘兽只有一个外来属性, 已经学习两种技能
                    LPCMapping skills = ob.skill.GetAllSkills();
                    if (skills == null) {
                        return;
                    }
                    int count = 0;
                    string last_desc=string.Empty;
                    foreach (int key in skills.Keys) {
                        string skill_desc = SkillM.GetAttribDesc(key);
                        if (skill_desc.Equals(L.BaggageItem_1) || last_desc.Equals(skill_desc)) {
                            continue;
                        }
                        else if (skill_desc.Equals(attribDesc) || last_desc.Equals(attribDesc)) {
                            break;
                        } else {
                            last_desc = skill_desc;
                            count++;
                            if (count == 2) {
                                App.alart.Show(string.Format(L.BaggageContainerUI_11, name, attribDesc));
                                return;
                            }
                        }
                    }
                }


                // Reaching this point means every check passed. The apply runs only after the user
                // confirms.
                string msg = string.Format(L.BaggageContainerUI_12, 
					expendGp, name, SkillM.skillLevelDesc[skillLevel], SkillM.GetSkillName(skillId));

                //弹框提示
                MenuFactory.ShowBoolDialog(string.Empty, msg,
                    (dialog) => {
                        Operation.CmdApply.Go(itemOb.Query<string>("rid"), ob.Query<string>("domain_address"));
                    });
                return;
            }
        }
        // Extra-skill books require a pet whose colour maps to either of the two tags, enough
        // growth points, the skill not already learned, and no conflicting skill learned.
        if (itemOb.Query("ios_ex_skill_book") != null &&
            itemOb.Query("ios_ex_skill_book").AsInt == 1) {
            string color = ColorLPC.GetNGUIColor(ob.Query<int>("color"));
            if (ob.GetRid() == ME.GetRid() || (color != "[e4751b]" && color != "[ffc75a]")) {
                MessageM.ShowMessage(L.BaggageContainerUI_35);
                return;
            }
            int exSkillId = itemOb.Query("ex_skill_id").AsInt;
            int cost = SkillM.GetExSkillUpgradeCost(exSkillId);
            if (gp < cost) {
                App.alart.Show(string.Format(L.BaggageContainerUI_8, name, gp, cost));
                return;
            }
            //额外技能已经学习，点击提示
            if (SkillM.GetPetExSkillID(ob).IndexOf(exSkillId) >= 0) {
                App.alart.Show(string.Format(L.BaggageContainerUI_33, 
                    "[d9d9d9]", color, SkillM.GetExSkillColor(exSkillId), name, SkillM.GetExSkillName(exSkillId)));
                return;
            }
            //冲突额外技能检测
            foreach (int id in SkillM.GetExSkillConflictID(exSkillId)) {
                // Each conflicting id is checked against the pet's current extra skills. The first
                // conflict found is reported.
                if (SkillM.GetPetExSkillID(ob).IndexOf(id) >= 0) {
                    App.alart.Show(string.Format(L.BaggageContainerUI_37, 
                        "[d9d9d9]", color, SkillM.GetExSkillColor(id), name, SkillM.GetExSkillName(id),
                        SkillM.GetExSkillColor(exSkillId), SkillM.GetExSkillName(exSkillId)));
                    return;
                }
            }
            // With three or more extra skills, the replacement UI opens instead. Otherwise a
            // confirmation dialog adds the skill, and the 0 argument is passed unchanged.
            if (SkillM.GetPetExSkillID(ob).Count >= 3) {
                PetExSkillUI.Show(ob, itemOb);
                selected = null;
            } else {
                MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.BaggageContainerUI_34,
                    "[d9d9d9]", color, SkillM.GetExSkillColor(exSkillId), name,
                    SkillM.GetExSkillName(exSkillId), SkillM.GetExSkillUpgradeCost(exSkillId)),
                    (dialog) => {
                        Operation.CmdAddPetExSkill.Go(ob.GetRid(), itemOb.Query<string>("rid"), 0);
                        selected = null;
                    });
            }
            return;
        }
        else if (itemClassId == 52294 || itemClassId == 52329) {
            // The pet's colour is mapped to 1 for blue, 2 for gold and 0 for anything else.
            int color = 0;
            switch (ob.Query<int>("color")) {
                case ColorLPC.NC_BLUE:
                    color = 1;
                    break;
                case ColorLPC.NC_GOLD:
                    color = 2;
                    break;
            }
            // This class id accepts only pets of colour rank 0, after confirmation. The other
            // accepts only rank 1, with no dialog. In both cases the apply is sent at the end of
            // _ShowEffect, not here.
            if (itemClassId == 52294) {
                if (ob.GetRid() == ME.GetRid() || color > 0) {
                    MessageM.ShowMessage(L.BaggageContainerUI_20);
                    return;
                }
                MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.BaggageContainerUI_19,
                    ob.GetName(), "[ffc75a]", "[d9d9d9]"), (dialog) => {
                        Coroutine.DispatchService(_ShowEffect(itemOb, this.gameObject, ob), this.gameObject, null, string.Empty);
                        selected = null;
                    });
            }else{
                if (ob.GetRid() == ME.GetRid() || color!=1) {
                    MessageM.ShowMessage(L.BaggageContainerUI_38);
                    return;
                }
                Coroutine.DispatchService(_ShowEffect(itemOb, this.gameObject, ob), this.gameObject, null, string.Empty);
                selected = null;
            }
                return;
        }
        else if (itemClassId == 52295) {
            //增长药四条属性判断
            if (ob.GetRid() == ME.GetRid()) {
                MessageM.ShowMessage(L.BaggageContainerUI_26);
                return;
            }

            // Each stat is the base value plus its growth_addon. The "int" key is read into sta.
            int str = GetAttribValue(ob, "str");
            int sta = GetAttribValue(ob, "int");
            int agi = GetAttribValue(ob, "dex");
            int vit = GetAttribValue(ob, "vit");
            string msg = string.Empty;
            // Any stat at or above 120 is named in the warning, joined with the separator.
            // Example: str 125 and vit 130 give both names, and the user must confirm before the
            // apply.
            int limitValue = 120;
            if (str >= limitValue) {
                msg = L.BaggageContainerUI_24;
            }
            if (sta >= limitValue) {
                msg += string.Format(L.BaggageContainerUI_21, (string.IsNullOrEmpty(msg) ? string.Empty : "、"));
            }
            if (agi >= limitValue) {
                msg += string.Format(L.BaggageContainerUI_22, (string.IsNullOrEmpty(msg) ? string.Empty : "、"));
            }
            if (vit >= limitValue) {
                msg += string.Format(L.BaggageContainerUI_23, (string.IsNullOrEmpty(msg) ? string.Empty : "、"));
            }
            string color = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(ob.Query<int>("color")));
            if (!string.IsNullOrEmpty(msg)) {
                MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.BaggageContainerUI_25, 
                    color, "[d9d9d9]", ob.GetName(), msg, limitValue), (dialog) => {
                        Operation.CmdApply.Go(itemOb.Query<string>("rid"), ob.Query<string>("domain_address"));
                        selected = null;
                    });
            }
            else {
                Operation.CmdApply.Go(itemOb.Query<string>("rid"), ob.Query<string>("domain_address"));
                selected = null;
            }
            return;
        } else if (diabloParts.Contains(itemClassId)) {
            // Composing a diablo pet requires not owning one already and holding every part on
            // page 1. The gem check runs only after the dialog is confirmed.
            if (PetM.HasDiabloPet()) {
                MessageM.ShowMessage(string.Format(L.BaggageContainerUI_27, "[e4751b]"));
                return;
            }
            if (!IsAllDiabloPart()) {
                MessageM.ShowMessage(L.BaggageContainerUI_30);
                return;
            }
            // The gem cost comes from a script formula and is shown in the dialog. The same value
            // is checked in the callback before CmdComposePet is sent.
            int gemCost = ScriptM.Formula<int>("CALC_GEM_COST_FOR_COMPOSE_PET");
            MenuFactory.ShowBoolDialog(string.Empty, 
                string.Format(L.BaggageContainerUI_28, "[e4751b]", "[d9d9d9]", gemCost), (dialog) => {
                    if (ME.user.QueryGem() < gemCost) {
                        //钻石不足
                        MenuFactory.ShowRechargeDialog();
                        return;
                    }
                    Operation.CmdComposePet.Go(255);
                    selected = null;
                });
            return;
        } else if (PropertyM.IsStone(itemOb)) {
            IRow data = GameConfig_item.FindByClassId(itemOb.GetClassID());
            LPCValue dbase = LPCRestoreString.RestoreFromString(data.Query<string>("dbase"));
            // compose_need and the target stone id come from the item config dbase. The
            // devil_stone key is preferred, and lords_stone is used otherwise.
            int soulNum = dbase.AsMapping["compose_need"].AsInt;
            int stoneClassId;
            if(dbase.AsMapping["devil_stone"]!=null){
                stoneClassId=dbase.AsMapping["devil_stone"].AsInt;
            }else{
                stoneClassId=dbase.AsMapping["lords_stone"].AsInt;
            }
            IRow windup = GameConfig_ios_pet.instance.FindByKey("id", stoneClassId);
            string stoneName = windup.Query<string>("name");
            int stoneIL = windup.Query<int>("class_id");
            // If the player does not own a pet of that class yet, the compose is blocked while
            // page 2 is full.
            if (!ME.user.baggage.isHasPet(stoneIL)) {
                MenuFactory.ShowBoolDialog(string.Format(L.StoneDialog_6, stoneName),
                string.Format(L.StoneDialog_5, soulNum, stoneName),
                (amount) => {
                    if (ME.user.baggage.GetPageCarry(2).Count >= ME.user.baggage.GetPageSize(2)) {
                        //提示小人数量已满
						MessageM.ShowMessage(L.StoneDialog_8);
                    } else {
                        Operation.CmdComposeSoulStone.Go(strSelRID);
                    }
                });
            }
            else {
                MenuFactory.ShowBoolDialog(string.Format(L.StoneDialog_7, stoneName),
                  string.Format(L.StoneDialog_5, soulNum, stoneName),
                   (amount) => {
                       Operation.CmdComposeSoulStone.Go(strSelRID);
                   });
            }
            return;
        }

        //快捷使用物品
        Operation.CmdApply.Go(itemOb.Query<string>("rid"), ob.Query<string>("domain_address"));
        
        // 使用后，物品数量为0时，需清空物品选中状态
        if (itemOb.Query("amount") == null ||
            itemOb.Query<int>("amount") <= 1)
            selected = null;
        // The generic path sends the apply and clears the selection when the amount is missing or
        // at most 1. The amount is read before the server reports the change, so 1 means the last
        // unit was used.
        NewBie.RecordNewbieOp("BaggageEquip", "Use");
    }

    /// <summary>
    /// Returns false on the first part whose class id is missing from page 1, and true only when
    /// every id in diabloParts is present.
    /// </summary>
    private bool IsAllDiabloPart() {
        foreach (int cid in diabloParts) {
            bool has = false;
            foreach(var pro in ME.user.baggage.GetPageCarry(1).Values) {
                if (pro.GetClassID() == cid) {
                    has = true;
                }
            }
            if (has == false) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Example: base str 100 with growth_addon str 25 returns 125. A missing or non-mapping
    /// growth_addon adds nothing.
    /// </summary>
    private int GetAttribValue(Logic.Char pet, string attribName) {
        int value = 0;
        value += pet.Query<int>(attribName);
        LPCValue tmpl = pet.Query("growth_addon");
        if (tmpl != null && tmpl.IsMapping && tmpl.AsMapping.ContainsKey(attribName)) {
            value += tmpl.AsMapping[attribName].AsInt;
        }
        return value;
    }

    /// <summary>
    /// 播放道具特效
    /// </summary>
    IEnumerator _ShowEffect(Property itemOb,GameObject owner,Char ob) {
        // Locks the UI with the model panel, plays a fixed effect, tints it by class id, waits for
        // its animation to finish, then sends the apply and unlocks.
        int classID = itemOb.GetClassID();
        NewbieModelPanel.ShowModel(true);
        // EffectHintTool attaches the effect prefab under the owner at a fixed local offset and
        // exposes it as effectOb.
        EffectHintTool.Get(owner).AttachEffect("EffectPrefabs/ep_ef_ui_037", owner.transform, new Vector3(-660f, -288f, -2000));
        //没有特效模型，为防止特效模型加载不出来界面也会被锁住这里延迟500毫秒钟
        if(EffectHintTool.Get(owner).effectOb == null)
            yield return new WaitForMSeconds(500);

        // If the effect is still missing after the one 500 ms wait, tinting and waiting are
        // skipped and the apply is sent at once.
        GameObject effectOb = EffectHintTool.Get(owner).effectOb;
        //等待特效播放完
        if (effectOb != null) {

            List<Color> colors = new List<Color>() { 
                new Color(0f , 0.545f , 1f , 0f), new Color(0.267f ,0.878f , 1f , 0f),//倾斜模型蓝色球
                new Color(0.765f ,0.584f , 0f , 0f), new Color(1f ,0.659f , 0f , 0f),//倾斜模型黄色球
                new Color(0f , 0.129f , 1, 0f), new Color(1f , 0.54f , 0f , 0f)//底盘模型蓝黄球
            };

            SkinnedMeshRenderer[] skins = effectOb.GetComponentsInChildren<SkinnedMeshRenderer>();
            if (skins != null) {
                // Skinned renderers are tinted by child index: for class 52294 they start at
                // colors[0], otherwise at colors[2]. Colors has six entries.
                for (int i = 0; i < skins.Length; i++) {
                    SkinnedMeshRenderer skin = skins[i];
                    if (skin != null) {
                        if (classID == 52294) {
                            skin.renderer.materials[0].SetColor("_TintColor", colors[i]);
                        }else{
                            skin.renderer.materials[0].SetColor("_TintColor", colors[i+2]);
                        }
                    }
                }
            }
            // Only the first MeshRenderer found in the children is tinted, with colors[4] or
            // colors[5] depending on the class id.
            MeshRenderer mesh = effectOb.GetComponentInChildren<MeshRenderer>();
            if (mesh != null) {
                if (classID == 52294) {
                    mesh.renderer.materials[0].SetColor("_TintColor", colors[4]);
                }else{
                    mesh.renderer.materials[0].SetColor("_TintColor", colors[5]);
                }
            }

            //特效播放完毕跳出循环
            Animation effect = effectOb.GetComponent<Animation>();
            // The coroutine yields once per frame until the Animation stops. Without an Animation
            // component it continues at once.
            if (effect != null) {
                while (effect.isPlaying) {
                    yield return null;
                }
            }
        }
        NewbieModelPanel.ShowModel(false);
        // The apply is sent only after the effect ends, so the callers clear the selection before
        // the item actually changes.
        Operation.CmdApply.Go(itemOb.Query<string>("rid"), ob.Query<string>("domain_address"));
    }

    /// <summary>
    /// 使用信仰值物品
    /// </summary>
    /// <param name="pro"></param>
    void UseGodEquip(Property pro) {
        // Resolves the god from the item's god equip id. It refuses when the god is inactive or
        // its faith level is below 5, and otherwise sends the equip and faith bonus commands.
        int godEquipId = pro.GetGodEquipId();
        int needSongGem = 5;
        IRow godEquip = MiracleM.GetGodEquipFromId(godEquipId);
        int godRank = godEquip.Query<int>("god_rank");
        MiracleGod god = new MiracleGod(godRank);

        //神没有开启返回
        if (god.IsActive == false) {
            App.alart.Show(string.Format(L.BaggageContainerUI_13,god.name));            
            return;
        }

        //信仰不够返回
        if (god.FaithLevel < needSongGem) {
            App.alart.Show(string.Format(L.BaggageContainerUI_14, needSongGem));
            return;
        }

        // The command uses the rid from MiracleM for this god equip id, not the selected item's
        // rid.
        string rid=MiracleM.GetEquipRID(godEquipId);

        Operation.CmdGodEquip.Go(rid);
        Operation.CmdMiracleFaithBonus.Go(godRank);
        selected = null;
    }

    /// <summary>
    /// 书本提升一级-lineage_point
    /// </summary>
    /// <param name="sender"></param>
    void BtnBookUp0Click(GameObject sender) {
        // Both upgrade buttons share ti as a throttle, ignoring clicks within 5000 units of
        // GameUtil.Tick after the last accepted one. OnItemUpdate resets ti to 0, so the next
        // click is accepted as soon as the server reports an update.
        if (GameUtil.Tick - ti < 5000) {
            return;
        }
        ti = GameUtil.Tick;
        if (this._selected != null && this._selected.rid != null) {
            string selectedRID = this._selected.rid;
            Operation.CmdUpgradeBookLevel.Go(selectedRID, "lineage_point");
        }
    }

    /// <summary>
    /// 书本提升一级-gem
    /// </summary>
    /// <param name="sender"></param>
    void BtnBookUp1Click(GameObject sender) {
        if (GameUtil.Tick - ti < 5000) {
            return;
        }
        ti = GameUtil.Tick;
        if (this._selected != null && this._selected.rid != null) {
            string selectedRID = this._selected.rid;
            Operation.CmdUpgradeBookLevel.Go(selectedRID, "gem");
        }
    }

    /// <summary>
    /// Tick of the last accepted book upgrade click, shared by both upgrade buttons and cleared by
    /// OnItemUpdate.
    /// </summary>
    private int ti = 0;

    /// <summary>
    /// 书本降级
    /// </summary>
    /// <param name="sender"></param>
    void BtnBookDownClick(GameObject sender) {
        // The book_cost map supplies the lineage points and gems shown in the dialog. The gem
        // price of the downgrade itself comes from GetBookEquipDownCost for the current level.
        if (this._selected != null && this._selected.rid != null) {
            string selectedRID = this._selected.rid;
            int lineage_point = 0;
            int gem = 0;
            int curLevel = 0;
            string name = string.Empty;
            Property pro = Rid.FindObjectByRid(selectedRID);
            if (pro != null) {
                name = pro.Query<string>("name");
                curLevel = pro.Query<int>("book_level");
                LPCValue costmap = pro.Query<LPCValue>("book_cost");
                if (costmap != null && costmap.IsMapping) {
                    if (costmap.AsMapping.ContainsKey("lineage_point")) {
                        lineage_point = costmap.AsMapping["lineage_point"].AsInt;
                    }
                    if (costmap.AsMapping.ContainsKey("gem")) {
                        gem = costmap.AsMapping["gem"].AsInt;
                    }
                }
            }
            // Nothing happens at level 1 or below. Gems are checked before the dialog opens, so a
            // shortage shows an alert and no dialog.
            if (curLevel > 1) {
                string msg = string.Empty;
                int cost = 0;
                PropertyDescM.GetBookEquipDownCost(curLevel, ref cost);
                int curGem = ME.user.QueryGem();
                if (curGem < cost) {
                    //钻石不足返回
                    App.alart.Show(L.BaggageContainerUI_15);
                    return;
                }
                // The message variant depends on which recorded costs are positive. If neither is,
                // msg stays empty and the dialog still downgrades on confirm.
                if (lineage_point > 0 && gem > 0) {
                    msg = string.Format(L.BaggageContainerUI_16, "[d9d9d9]", name, "[b6ff83]", lineage_point, gem, cost);
                }
                else if (lineage_point > 0 && gem <= 0) {
                    msg = string.Format(L.BaggageContainerUI_17, "[d9d9d9]", name, "[b6ff83]", lineage_point, cost);
                }
                else if (lineage_point <= 0 && gem > 0) {
                    msg = string.Format(L.BaggageContainerUI_18, "[d9d9d9]", name, "[b6ff83]", gem, cost);
                }
                //弹框提示
                MenuFactory.ShowBoolDialog(string.Empty, msg, (dialog) => { DoDegradeBookLevel(); });
            }
        }
    }

    /// <summary>
    /// 书本降级
    /// </summary>
    void DoDegradeBookLevel() {
        // The rid is read when the dialog is confirmed, so it acts on whatever is selected at that
        // moment.
        if (this._selected != null && this._selected.rid != null) {
            string selectedRID = this._selected.rid;
            Operation.CmdDegradeBookLevel.Go(selectedRID);
        }
    }

    /// <summary>
    /// 监听物品属性刷新
    /// </summary>
    private void OnItemUpdate(string cmd, LPCValue para) {
        // Clearing ti re-enables the book upgrade buttons as soon as the server reports any object
        // update.
        ti = 0;
        // Only an update for the selected rid refreshes the panel and the slot. Updates for other
        // items are ignored here.
        string itemRID = para.AsMapping["rid"].AsString;
        if (itemRID != string.Empty &&
            this._selected != null && this._selected.rid == itemRID) {
            this.ReShowDesc(itemRID);
            this._selected.Redraw();
        }
    }

    /// <summary>
    /// Sets the compose_pet_gem_hint flag on the user to 1 when the compose-pet notification
    /// arrives. ShowGemHint is the static dialog that can follow it.
    /// </summary>
    private void CostGemHint(string cmd, LPCValue para) {
        ME.user.Set("compose_pet_gem_hint", LPCValueFactory.Create(1));
    }

    /// <summary>
    /// Shows the compose cost from the same formula used in BtnUseClick and sends CmdGetComposePet
    /// when confirmed.
    /// </summary>
    public static void ShowGemHint() {
        int composeCost = ScriptM.Formula<int>("CALC_GEM_COST_FOR_COMPOSE_PET");
        MenuFactory.ShowBoolDialog(string.Empty, 
            string.Format(L.BaggageContainerUI_29, "[e4751b]", "[d9d9d9]", composeCost),
            (dialog) => {
                Operation.CmdGetComposePet.Go(255);
            });
    }

    /// <summary>
    /// 刷新选中物品的属性描述
    /// </summary>
    private void ReShowDesc(string strSelRID) {
        // Does nothing for an empty rid, when BaggageUI has no instance, or when the rid no longer
        // resolves.
        if (strSelRID.Length > 0 && BaggageUI.instance != null) {
            Property itemOb = Rid.FindObjectByRid(strSelRID);
            if (itemOb != null) {
                // Reassigning the selection rebuilds the buttons, and the text is then set again
                // from the same description call.
                this.selected = this._selected;
                List<string> descLst = PropertyDescM.GetDesc(itemOb, ME.GetRid());
                if (BaggageUI.instance.info != null) {
                    BaggageUI.instance.info.UpdateText(descLst);
                }
            }
        }
    }

    /// <summary>
    /// 重铸
    /// </summary>
    /// <param name="sender"></param>
    private void BtnRemouldClick(GameObject sender) {
        Property pro = null;
        // Reads _selected without a null check, so it relies on the setter having offered this
        // button only while an item is selected.
        if (string.IsNullOrEmpty(this._selected.rid) || (pro =  Rid.FindObjectByRid(this._selected.rid)) == null) return;
        // White equipment is refused with an alert. Any other colour opens the blacksmith panel
        // for this rid.
        if (pro.Query<int>("color") == ColorLPC.NC_WHITE) {
            App.alart.Show(L.BaggageEquipContainer_6);
            return;
        }
        BlackSmithUI.ShowPanel(this._selected.rid);
    }

    /// <summary>
    /// 合成水果
    /// </summary>
    private void BtnComposeFruit(GameObject sender) {
        Property  pro = null;
        // The stack size of at least 3 is enforced only by the disabled button in the setter. This
        // method checks the gem attribute against COMPOSE_FRUIT_COST.
        if (string.IsNullOrEmpty(this._selected.rid) || (pro = Rid.FindObjectByRid(this._selected.rid)) == null) {
            return;
        }
        // Short on gems opens the recharge dialog instead of sending the command.
        if (Logic.ME.user.QueryAttrib("gem") < COMPOSE_FRUIT_COST) {
            //弹出充值框
            MenuFactory.ShowRechargeDialog();
        }
        else {
            Logic.Operation.CmdComposeFruit.Go(pro.rid);
        }
    }

    /// <summary>
    /// 升级魔王装备
    /// </summary>
    private void BtnDevilEquipUp(GameObject sender) {
        if (this._selected != null && this._selected.rid != null) {
            // The prefab downloads asynchronously. _selected.rid is read when the download
            // completes, and nothing opens if the mount point object is not found.
            ResourceCtr.DownLoad("prefabs/DevilEquip/ui_DevilEquip", (prefab) => {
                GameObject box = GameObject.Find("/新界面/全屏界面挂载点");
                if (box == null) {
                    return;
                }
                GameObject ob = GameObjectLoader.InstantiateLayer(prefab as GameObject, box.transform);
                ob.GetComponent<DevilEquip>().SetDevilEquip(this._selected.rid);
            });
        }
    }

    /// <summary>
    /// 降级魔王装备
    /// </summary>
    private void BtnDevilEquipDown(GameObject sender) {
        if (this._selected != null && this._selected.rid != null) {
            string selectedRID = this._selected.rid;
            int lineage_point = 0;
            int gem = 0;
            string name = string.Empty;
            Property pro = Rid.FindObjectByRid(selectedRID);
            if (pro != null) {
                name = pro.Query<string>("name");
                // metal_cost is shown as the material returned. The gem price is the fixed
                // COST.DEGRADE_DEVIL_COST, checked before the dialog opens.
                lineage_point = pro.Query<int>("metal_cost");
                gem = COST.DEGRADE_DEVIL_COST;
                if (lineage_point > 0) {
                    string msg = string.Empty;
                    int curGem = ME.user.QueryGem();
                    if (curGem < gem) {
                        //钻石不足返回
                        MenuFactory.ShowRechargeDialog();
                        return;
                    }
                    msg = string.Format(L.BaggageContainerUI_32, "[d9d9d9]", name, "[b6ff83]", 
                        lineage_point, gem);
                    //弹框提示
                    MenuFactory.ShowBoolDialog(string.Empty, msg, (dialog) => { DoDegradeDevilLevel(); });
                }
            }
        }
    }

    /// <summary>
    /// 魔王装备降级
    /// </summary>
    private void DoDegradeDevilLevel() {
        // The rid is read when the dialog is confirmed, so it acts on the selection at that
        // moment.
        if (this._selected != null && this._selected.rid != null) {
            string selectedRID = this._selected.rid;
            Operation.CmdDegradeDevilLevel.Go(selectedRID);
        }
    }

    /// <summary>
    /// Sums the amounts of items with this class id, but only among the slots on the current page.
    /// </summary>
    public int getItemNumber(int iClassId) {
        int count = 0;
        for (int i = 0; i < items.Count;i++)
        {
            // The loop stops at the first empty slot, so matching items after an empty slot are
            // not counted.
            if (string.IsNullOrEmpty(items[i].rid))
            {
                break;
            }
            Property pro = Rid.FindObjectByRid(items[i].rid);
            if (pro == null || iClassId != pro.GetClassID())
            {
                continue;
            }
            count += pro.GetAmount();
        }
        return count;
    }
}
