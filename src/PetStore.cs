/*
 * Drives the pet management screen. It pages through the pets held in the GUARD baggage, PAGE_SIZE
 * at a time, and shows details of the selected player or monster in an info panel. It also offers
 * a return button, a fight or rest button and a refine button. Awake loads the panel and
 * background, registers data triggers on the user's formation and sp fields, and subscribes to
 * baggage changes; Start builds the page slots and shows the first page; OnDestroy removes those
 * registrations. Selection enters through PlayerSelected, which stores selectedRid, rebuilds the
 * buttons and refills the info panel, and the fight, rest and refine actions all act on
 * selectedRid.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;

/// <summary>
/// 宠物操作界面主控制。
/// 主要功能：
/// 宠物查看
/// 宠物休息
/// 宠物出战
/// 宠物养炼
/// </summary>
public class PetStore : MonoBehaviour
{
    /// <summary>
    /// Slots per page; InitPets clones the template item up to this count and ShowPets offsets
    /// baggage positions by it.
    /// </summary>
    protected const int PAGE_SIZE = 8;      // 页面大小
    /// <summary>
    /// Set in InitOnAwake; fighter slots read selectedRid, emptyIcon and lockIcon through it and
    /// report presses via PlayerSelected.
    /// </summary>
    public static PetStore singleton;       // 唯一接口
    public ScrollInfoPanel infoPanel;       // 宠物详细信息面板
    public PetStoreFighters petFighters;    // 宠物出战列表
    public CButton pageDown;                // 跳转时的页面按钮
    public CButton pageUp;                  // 跳转时的页面按钮
    public UILabel pageLabel;               // 页面按钮上的数字
    public UIGrid grid;                     // 养宠列表的父。
    public Texture returnBtn;               // 界面底下的按钮
    public Texture refineBtn;               // 界面底下的按钮
    public Texture fightBtn;                // 界面底下的按钮
    public Texture restBtn;                 // 界面底下的按钮
    public UILabel spLabel;                 // sp显示
    public UILabel bspLabel;                // bsp显示
    public UILabel gspLabel;                // gsp显示
    public Texture emptyIcon;               // 无对象时，固定显示的贴图
    public Texture lockIcon;                // 出战格子未解锁时，固定显示的贴图

    /// <summary>
    /// Zero-based; the page label shows it plus one.
    /// </summary>
    public int pageNum = 0;                 // 当前页数
    /// <summary>
    /// Must already hold the template item at index 0 before InitPets runs; starting with only the
    /// template it ends with PAGE_SIZE entries.
    /// </summary>
    public List<PetStoreItem> pets = new List<PetStoreItem>(PAGE_SIZE);    // 养宠列表
    /// <summary>
    /// Recomputed by InitMaxPage; the page buttons wrap within 0 to MAX_PAGE - 1.
    /// </summary>
    protected int MAX_PAGE = 2;             // 总共多少页
    /// <summary>
    /// Empty when nothing is selected; compared with ME.GetRid() to tell the player's own entry
    /// from a pet.
    /// </summary>
    public string selectedRid = string.Empty;       // 选中的宠物rid

    private static ScrollInfoPanel.ButtonClickCallBack ctl;
    private static ScrollInfoPanel.ButtonClickCallBack ctm;
    /// <summary>
    /// 初始化引擎上配置的参数。
    /// </summary>
    void Awake()
    {
        // Awake, Start and OnDestroy each pass their work to Scheduler.Call, while the overridable
        // InitOnAwake, InitOnStart and ClearOnDestroy hold the bodies.
        Scheduler.Call(new Scheduler.SafeCallFunc(() => { this.InitOnAwake(); }));
    }

    /// <summary>
    /// 把具体的逻辑服务器上的数据显示到界面上。
    /// </summary>
    void Start()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() => { this.InitOnStart(); }));
    }

    /// <summary>
    /// 引擎销毁时，注销触屏，触发器等
    /// </summary>
    void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() => { this.ClearOnDestroy(); }));
    }

    /// <summary>
    /// 在Awake中调用，具体实现时的代码。
    /// </summary>
    protected virtual void InitOnAwake()
    {
        PetStore.singleton = this;
        // 加载宠物详细信息面板
        GameObject infoPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        // Instantiated under this object, so the panel is part of this screen's hierarchy.
        GameObject gop = GameObjectLoader.InstantiateLayer(infoPrefab, this.transform);
        infoPanel = gop.GetComponent<ScrollInfoPanel>();

        // 加载固定显示的背景
        GameObject bgPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
        GameObjectLoader.InstantiateLayer(bgPrefab, this.transform.FindChild("Panel"));

        // 打开界面时关闭选择玩家列表
        PlayerSelector.singleton.Hide();

        // user对象的数据触发器，连接当前UI。
        // 连接数据触发器
        ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString() + "formation",
            new string[] { "formation" }, new Task(this.UpdateData));             // 宠物出战位置
        // Trigger names are the instance ID plus a suffix so ClearOnDestroy can remove exactly
        // these two; the formation trigger calls UpdateData, and this one calls UpdateSp whenever
        // sp, bsp or gsp changes.
        ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString() + "sp",
            new string[] { "sp", "bsp", "gsp" }, new Task(this.UpdateSp));       // 宠物sp数值

        // Removed again in ClearOnDestroy.
        ME.user.baggage.eventCarryChange += this.CarryChanged;     // 宠物背包的变化，触发界面更新。

        // 初始化界面上的按钮
        this.pageUp.ClickHandler += (GameObject sender) =>
        {
            // Next page wraps past the last page: with MAX_PAGE 3, page 2 becomes 3 and is reset
            // to 0.
            this.pageNum++;
            if (this.pageNum >= this.MAX_PAGE)
            {
                this.pageNum = 0;
            }
            this.ShowPets(pageNum);
        };
        this.pageDown.ClickHandler += (GameObject sender) =>
        {
            // Previous page wraps from the first to the last: with MAX_PAGE 3, page 0 becomes -1
            // and is reset to 2.
            this.pageNum--;
            if (this.pageNum < 0)
            {
                this.pageNum = MAX_PAGE - 1;
            }
            this.ShowPets(pageNum);
        };
    }

    /// <summary>
    /// 在Start中调用，具体实现时的代码。
    /// </summary>
    protected virtual void InitOnStart()
    {
        // Only shows a notice; the screen still opens.
        if (Logic.TournamentM.IsAplly())
        {
            MessageM.ShowMessage(L.PetStore_1);
        }

        // Both must run before ShowPets, because the page count feeds the label and InitPets
        // creates the slots that ShowPets fills.
        this.InitMaxPage();  // 初始化总共几页
        this.InitPets();     // 初始化几只宠物

        // Adopts the selector's current selection; outside pet evaluation an empty rid equals the
        // initial empty selectedRid and returns early, leaving the panel blank.
        PlayerSelected(PlayerSelector.singleton.selectedRid);
        // Fills the sp labels once; after that the sp trigger keeps them current.
        UpdateSp(null, null);
        this.ShowPets(pageNum);  // 进入界面时候显示第一页
    }

    /// <summary>
    /// 引擎销毁时，注销触屏，触发器等
    /// </summary>
    protected virtual void ClearOnDestroy()
    {
        // Registrations are only removed while ME.isInGame holds; otherwise ME.user is not
        // touched.
        if (ME.isInGame)
        {
            ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID().ToString() + "formation");
            ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID().ToString() + "sp");

            ME.user.baggage.eventCarryChange -= this.CarryChanged;
        }
    }
    /// <summary>
    /// 计算最大有多少页。
    /// </summary>
    protected void InitMaxPage()
    {
        // Pet count comes from the GUARD baggage page size; for example, 11 pets gives ceil(11 /
        // 8) = 2 pages.
        int petNum = ME.user.baggage.GetPageSize((int)BaggageType.BAGGAGE_TYPE.GUARD);
        MAX_PAGE = Mathf.CeilToInt(((float)petNum) / 8);
    }

    /// <summary>
    /// 包裹变化时，刷新显示。
    /// </summary>
    /// <param name="pos"></param>
    protected virtual void CarryChanged(string[] pos)
    {
        // If the selected rid no longer resolves to an object after the baggage changes, selection
        // falls back to the player's own rid.
        if (Logic.Rid.FindObjectByRid(selectedRid) == null)
        {
            PlayerSelected(ME.GetRid());
        }
    }

    // 数据触发器。
    protected void UpdateData(object para, params object[] list)
    {
        // 出战状态发生改变，刷新按钮
        if (selectedRid != ME.GetRid())
        {
            // A formation change can move the selected pet into or out of the fight, so the fight
            // or rest button is rebuilt; the player's own entry keeps only its return button.
            this.ShowButtons();
        }
    }

    // SP数据触发器
    protected virtual void UpdateSp(object para, params object[] list)
    {
        // Each value is prefixed with an NGUI color tag.
        spLabel.text = "[d9d9d9]" + ME.user.QueryAttrib("sp").ToString();
        bspLabel.text = "[46bfb8]" + ME.user.QueryAttrib("bsp").ToString();
        gspLabel.text = "[ffc75a]" + ME.user.QueryAttrib("gsp").ToString();
    }

    // 页面按钮点击后，刷新界面
    private void PageClicked(GameObject sender)
    {
    }

    // 调整pet界面上可点击的子界面数目
    private void InitPetNum()
    {
    }

    /// <summary>
    /// 初始化pet界面上可点击的子界面数目
    /// </summary>
    protected void InitPets()
    {
        // The pre-placed first item serves as the template cloned for the remaining slots.
        GameObject itemTemple = pets[0].gameObject;
        for (int i = 1; i < PAGE_SIZE; i++)
        {
            GameObject go = GameObjectLoader.InstantiateLayer(itemTemple, grid.transform);
            pets.Add(go.GetComponent<PetStoreItem>());
        }

        // Lays out the newly added children in the grid.
        grid.Reposition();
    }

    /// <summary>
    /// 展示某页上的pet
    /// </summary>
    /// <param name="page"></param>
    protected void ShowPets(int page)
    {
        // Clears the highlight of the previously selected pet item, since the slots are about to
        // show different pets.
        if (PetStoreItem.selectedItem != null)
        {
            PetStoreItem.selectedItem.SetSelected(false);
        }
        // Example: page 1 with 11 pets gives xBegin 8, so slots 0 to 2 show baggage positions 8 to
        // 10 and slots 3 to 7 are set empty.
        int xBegin = page * PAGE_SIZE;
        int petsNum = ME.user.baggage.GetPageSize((int)BaggageType.BAGGAGE_TYPE.GUARD);

        for (int i = 0; i < pets.Count; i++)
        {
            if ((i + xBegin) >= petsNum)
            {
                pets[i].SetPet(string.Empty);
            }
            else
            {
                // Slot address is built from the GUARD baggage type and the absolute index across
                // pages.
                pets[i].SetPet(GameUtil.MakePos((int)BaggageType.BAGGAGE_TYPE.GUARD, (i + xBegin)));
            }
        }
        // 更新界面上的页数显示
        pageLabel.text = string.Format("{0}/{1}", page + 1, MAX_PAGE);
    }

    /// <summary>
    /// 检测到当前选中ID，刷新界面。
    /// </summary>
    /// <param name="rid"></param>
    public virtual void PlayerSelected(string rid)
    {
        // In pet evaluation mode the rid is always stored and handed to SelectedRole, a hook that
        // is empty here, skipping the duplicate check, the buttons and the info panel.
        if (PetEvaluation.isPetEvaluation)
        {
            selectedRid = rid;
            this.SelectedRole(rid);
            return;
        }
        // Re-selecting the current rid does nothing, so repeated presses don't rebuild the panel.
        if (rid == selectedRid) return;

        selectedRid = rid;

        // The player's own entry gets only the return button; pets get fight or rest plus refine.
        if (rid == ME.GetRid())
        {
            HideButtons();
        }
        else
        {
            this.ShowButtons();
        }
        // Keeps the player selector in step with this screen's selection.
        if (PlayerSelector.singleton != null)
        {
            PlayerSelector.singleton.SelectRid(rid);
        }
        this.ShowPetInfo(rid); // 更新当前玩家上的信息
    }

    /// <summary>
    /// 界面上按钮的实现。
    /// </summary>
    public void PetRefine()
    {
        // 宠物培养按钮
        // 宠物领域里的宠物数量就要>1
        if (ME.user.baggage.GetPageCarry((int)BaggageType.BAGGAGE_TYPE.GUARD).Count <= 1)
        {
            // Refining needs more than one pet in the GUARD baggage; with one or none a message is
            // shown and the failure is recorded as a newbie operation.
            MessageM.ShowMessage(L.PetStore_2);
            NewBie.RecordNewbieOp("PetStore", "PetRefineFail");
            return;
        }
        // 当前选择宠物的rid
        Property target = Logic.Rid.FindObjectByRid(selectedRid);
        // Default color tag used when the pet's color id is 0; the resolved tag then picks one of
        // four texts for the confirmation.
        string color = "[d9d9d9]";
        int colorId = target.Query<int>("color");
        if (colorId != 0)
        {
            color = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(colorId));
        }
        string tempStr;
        // The branch compares the resolved NGUI color tag text, and any tag other than the four
        // listed falls through to PetStore_6.
        if (color.Equals("[d9d9d9]"))
        {
            tempStr = L.PetStore_3;
        }
        else if (color.Equals("[46bfb8]"))
        {
            tempStr = L.PetStore_4;
        }
        else if (color.Equals("[ffc75a]") || color.Equals("[e4751b]"))
        {
            tempStr = L.PetStore_5;
        }
        else
        {
            tempStr = L.PetStore_6;
        }
        // Sp the extraction yields, computed by a script formula from the target pet and shown in
        // the dialog.
        int extractSp = ScriptM.Formula<int>("CALC_PET_EXTRACT_SP", target);


        // 弹对话框询问是否炼化
        MenuFactory.ShowBoolDialogAltSound(
            string.Empty,
            string.Format(L.PetStore_7, target.GetName(), "[d9d9d9]", color, "[b6ff83]", extractSp, tempStr),
            (GameObject dialog) =>
            {
                // 执行炼化操作
                CmdPetExtract.Go(this.selectedRid);
            },
            "ef_btn_013"
            );
        // The confirm callback above reads this.selectedRid when it runs, not when the dialog was
        // opened.
        NewBie.RecordNewbieOp("PetStore", "PetRefine");
    }

    /// <summary>
    /// 界面上按钮的实现
    /// </summary>
    private void PetRest()
    {
        // 宠物休息按钮
        if (selectedRid == string.Empty) return;
        // Rest is sent as an embattle command with slot 0.
        CmdEmbattle.Go(selectedRid, 0);
        NewBie.RecordNewbieOp("PetStore", "PetRest");
    }

    /// <summary>
    /// 界面上按钮的实现。
    /// </summary>
    private void PetFight()
    {
        if (selectedRid == string.Empty) return;

        // 检查有空位置，出战，沒有則交換
        // 这里只是简单的随便找一只已有的，其实放在最后一个是比较合理的
        int i = GetEmptyPos();
        // No free slot: the selected pet is swapped with the first non-player pet in the
        // formation, and an alert is shown if there is none.
        if (i == -1)
        {
            string rid = GetFirstPetRid();
            if (rid != string.Empty)
            {
                CmdFormationExchange.Go(selectedRid, rid);
            }
            else
            {
                App.alart.Show(L.PetStore_8);
            }
            // Recorded as a formation exchange even when only the alert was shown.
            NewBie.RecordNewbieOp("PetStore", "FormationExchange");
        }
        else
        {
            // i is the fighter item's own index field, not its position in the fighters list.
            CmdEmbattle.Go(selectedRid, i);
            NewBie.RecordNewbieOp("PetStore", "Embattle");
        }

    }

    /// <summary>
    /// 得到第一个出战位置不为空的宠物，### 英雄排除在外
    /// </summary>
    /// <returns></returns>
    private string GetFirstPetRid()
    {
        // The player's own rid is skipped so the hero is never picked to swap out; empty entries
        // are skipped as well.
        List<string> pets = PetM.GetFightPets();

        for (int i = 0; i < pets.Count; i++)
        {
            if (pets[i] != string.Empty && pets[i] != ME.GetRid())
            {
                return pets[i];
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 得到出战位置为空的一个
    /// </summary>
    /// <returns></returns>
    private int GetEmptyPos()
    {
        for (int i = 0; i < petFighters.fighters.Count; i++)
        {
            PetStoreFighterItem item = petFighters.fighters[i];
            // Locked and occupied slots are skipped, which relies on PetStoreFighters.InitPlayers
            // having set rid and isLocked.
            if (!item.isLocked && item.rid == string.Empty)
            {
                return item.index;
            }
        }

        return -1;
    }

    /// <summary>
    /// 展示按钮栏
    /// </summary>
    protected virtual void ShowButtons()
    {
        // 按钮统一添加在此处。
        infoPanel.ClearButton();
        // ClearButton runs first so that rebuilding on each selection or formation change doesn't
        // stack buttons; the return button always comes first and closes both the panel and the
        // selector.
        infoPanel.AddButton(returnBtn, (int index) =>
        {
            FunctionSelect.singleton.ClosePanel(null);
            PlayerSelector.singleton.Hide();
        });
        // A pet already fighting gets a rest button and any other pet gets a fight button; refine
        // is added in both cases.
        if (PetM.IsFighter(selectedRid))
        {
            infoPanel.AddButton(this.restBtn, (int index) => { this.PetRest(); });
        }
        else
        {
            infoPanel.AddButton(fightBtn, (int index) => { this.PetFight(); });
        }
        infoPanel.AddButton(this.refineBtn, (int index) => { this.PetRefine(); });
    }

    /// <summary>
    /// 隐藏按钮栏
    /// </summary>
    private void HideButtons()
    {
        // 按钮统一添加在此处。
        infoPanel.ClearButton();
        // Only the return button, used for the player's own entry and when the selection is lost.
        infoPanel.AddButton(returnBtn, (int index) =>
        {
            FunctionSelect.singleton.ClosePanel(null);
            PlayerSelector.singleton.Hide();
        });
    }
    /// <summary>
    /// 显示当前选中对象的详细数据。
    /// </summary>
    /// <param name="rid"></param>
    public void ShowPetInfo(string rid)
    {
        // A null or empty rid leaves the panel as it was.
        if (string.IsNullOrEmpty(rid)) return;
        List<string> infos = new List<string>();
        string tempLineage = string.Empty;
        // 自己的信息
        if (rid == ME.GetRid())
        {
            // Player branch: name and style, fight value, the four base attributes, lineage and
            // equipment.
            infos.Add(string.Format(L.PetStore_9, 
                                         ME.user.GetName(), 
                                         PlayerStyle.DescCN(ME.user.Query<int>("style")), 
                                         "[e4751b]"
                                         ));
            infos.Add(string.Format(L.PetStore_10, "[d9d9d9]", PetM.CalcPetFightValue(ME.user)));
            infos.Add(string.Format(L.PetStore_11,
                                         "[d9d9d9]",
                                         ME.user.QueryAttrib("str"),
                                         ME.user.QueryAttrib("int"),
                                         ME.user.QueryAttrib("dex"),
                                         ME.user.QueryAttrib("vit")
                                         ));
            // 显示异灵信息
            LPCValue lineage = LineageM.GetLineage(ME.user.GetRid());
            // A missing or non-mapping lineage adds no line; an empty mapping adds the PetStore_15
            // line instead.
            if (lineage != null && lineage.IsMapping)
            {
                foreach (int i in lineage.AsMapping.Keys)
                {
                    tempLineage += string.Format(L.PetStore_13, LineageM.GetLineageName(i));
                }
                if (tempLineage != string.Empty)
                {
                    // The mapping keys are read as int lineage ids, and the final character of the
                    // concatenated names is dropped before display.
                    infos.Add(string.Format(L.PetStore_14,  "[df624d]", tempLineage.Substring(0, tempLineage.Length - 1)));
                }
                else
                {
                    infos.Add(string.Format(L.PetStore_15,  "[df624d]"));
                }
            }

            // 输出装备.
            string[] posArr = new string[]{
                "0-0-0",
                "0-0-2",
                "0-0-4",
                "0-0-1",
                "0-0-6",
                "0-0-5",
                "0-0-3",
                "0-0-7",
                "0-0-8",
                "0-0-15",
            };
            Property eq;
            // Equipment lines follow the order of posArr, not the numeric slot order; empty slots
            // add nothing, and EquipM.pos2type gives each slot's label.
            for (int i = 0; i < posArr.Length; i++)
            {
                
                eq = ME.user.baggage.GetCarryByPos(posArr[i]);
                if (eq != null)
                {
                    infos.Add(string.Format(L.PetStore_16, 
                                                   ColorLPC.GetNGUIColor(eq.Query<int>("color")),
                                                   EquipM.pos2type[posArr[i]],
                                                   eq.GetName()
                                                   ));
                }
            }
        }
        else        // 怪物的信息
        {
            // A rid that doesn't resolve to a Monster clears the selection, the panel and the
            // buttons instead of showing stale data.
            Monster m = Logic.Rid.FindObjectByRid(rid) as Monster;
            if (m == null)
            {
                selectedRid = string.Empty;
                infoPanel.Clear();
                HideButtons();
                return;
            }
            int color = m.Query<int>("color");
            infos.Add(string.Format(L.PetStore_17, m.GetName(), MonsterStyle.GetStyleCN(m.Query<int>("style")), ColorLPC.GetNGUIColor(color)));
            string recommendDesc = PetM.GetRecommendDesc(m.GetClassID());
            // The recommendation text for the monster's class id is appended after the fight
            // value.
            infos.Add(string.Format(L.PetStore_18, "[d9d9d9]", PetM.CalcPetFightValue(m)) + recommendDesc);
            List<string> keyList = new List<string>();
            keyList.Add("str");
            keyList.Add("int");
            keyList.Add("dex");
            keyList.Add("vit");

            List<int> valueList = new List<int>();
            foreach (string key in keyList)
            {
                // Values are gathered in str, int, dex, vit order to match the four placeholders
                // of PetStore_19.
                int value = AttribM.GetAttribValue(m, key);
                valueList.Add(value);
            }
            infos.Add(string.Format(L.PetStore_19, "[d9d9d9]", valueList[0], valueList[1], valueList[2], valueList[3]));
            infos.Add(string.Format(L.PetStore_20, "[d9d9d9]", m.QueryAttrib("growth_point")));
            string race = m.BasicQuery("race").AsString;
            // Talent group is looked up by the monster's race.
            IRow talent = TalentM.GetTalentGroupInfo(race);
            string talentGroupName = talent.Query<string>("name");
            int qualifyLevel = m.QueryAttrib("evaluate_level");
            string tempWarn = string.Empty;
            // A color value of 197 appends the PetStore_29 text to the talent line.
            if (color == 197)
            {
                tempWarn = L.PetStore_29;
            }
            infos.Add(string.Format(L.AttributeUI_22, "[df624d]", talentGroupName, PetM.GetStarNum(qualifyLevel))+tempWarn);
            
            // 显示异灵信息
            LPCValue lineage = LineageM.GetLineage(m.GetRid());
            if (lineage != null && lineage.IsMapping)
            {
                foreach (int i in lineage.AsMapping.Keys)
                {
                    tempLineage += string.Format(L.PetStore_22, LineageM.GetLineageName(i));
                }
                if (tempLineage != string.Empty)
                {
                    // Same joining as in the player branch, with the pet's own format strings.
                    infos.Add(string.Format(L.PetStore_23,  "[df624d]", tempLineage.Substring(0, tempLineage.Length - 1)));
                }
                else
                {
                    infos.Add(string.Format(L.PetStore_24,  "[df624d]"));
                }
            }

            // 输出装备.
            List<string> posList = new List<string>();
            // Slots checked are all pet equipment positions followed by the book position, and
            // only occupied ones add a line.
            for (int i = 0; i < EquipM.petEquipPos.Length; i++)
            {
                posList.Add(EquipM.petEquipPos[i]);
            }
            posList.Add(EquipM.bookEquipPos);
            for (int i = 0; i < posList.Count; i++)
            {
                string pos = posList[i];
                tempLineage = string.Empty; 
                string equipName = L.PetStore_25;
                string color2 = "[d9d9d9]";
                Property p = EquipM.GetObEquipByPos(m.GetRid(), pos);
                if (p != null)
                {
                    equipName = p.GetName();
                    color2 = ColorLPC.GetNGUIColor(p.Query("color").AsInt);
                    // The slot label comes from the first position bound to the item's equip type,
                    // not from the position being iterated.
                    infos.Add(string.Format(L.PetStore_26, EquipM.GetEquipNameByPos(EquipM.GetBindInfo(p.Query<int>("equip_type"))[0]), equipName, color2));
                }
            }
        }
        if (infoPanel != null)
        {
            infoPanel.UpdateText(infos);
        }
    }
    /// <summary>
    /// 当玩家被选中时的回调。
    /// </summary>
    /// <param name="rid"></param>
    protected virtual void SelectedRole(string rid)
    {
    }
}
