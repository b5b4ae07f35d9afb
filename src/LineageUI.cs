/*
 * Drives a panel that lists a selected character's lineage entries beside an info panel with
 * return, activate and extract buttons. When PlayerSelector reports a character, PlayerSelected
 * rebuilds the scroll list and picks a default entry. It also registers a trigger on the
 * character's "lineage" and "last_lineage_id" fields, so UpdateLineage refreshes items, effects
 * and info after changes. Picking an item goes through ItemSelected, which loads the constellation
 * chart; SetStatus then decides whether activation is enabled, and SetInfo fills the text and
 * button costs. selectRid and lineageId are the shared state every step reads, several of them
 * through the static singleton.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;

public class LineageUI : MonoBehaviour {

    public GameObject item;
    public ScrollView sv;
    public GameObject starPos;
    /// <summary>
    /// Chart for the selected lineage; the download callback replaces it, and it is destroyed when
    /// no lineage can be selected.
    /// </summary>
    Constellation con = null;
    public Transform grid;
    public Texture returnIcon;
    public Texture activeIcon;
    public Texture extractIcon;
    public Texture moneyIcon;
    public Texture iconGem;
    public Texture lineageIcon;
    public UILabel lineageName;
    public ScrollInfoPanel infoPanel;
    private GameObject effect = null;
    /// <summary>
    /// Assigned in Awake; ExtractLineage, SetStatus and SetInfo read selectRid, lineageId and the
    /// icons through it.
    /// </summary>
    public static LineageUI singleton;
    GameObject activeBtn;
    GameObject extractBtn;
    /// <summary>
    /// Rid of the character being shown. Empty means none yet, which also tells OnDestroy and
    /// PlayerSelected that there is no trigger to remove.
    /// </summary>
    public string selectRid = string.Empty;
    /// <summary>
    /// Selected lineage id, with -1 meaning nothing is selected. The download callback and ShowInfo
    /// compare against it to drop stale results.
    /// </summary>
    public int lineageId = -1;
    /// <summary>
    /// Gate for ActiveBtnClicked; SetStatus sets it from the current level and point balance.
    /// </summary>
    bool activeBtnEnable = true;

	// Use this for initialization
	void Awake () {
        // Sets the singleton and subscribes to the player and item selection events, which
        // OnDestroy unsubscribes again.
        Scheduler.Call(new Scheduler.SafeCallFunc(() => {
            singleton = this;
            effect = U3DUtil.FindChild(gameObject, "Animation");
            InitButtons();
            PlayerSelector.singleton.playerSelected += PlayerSelected;
            LineageItem.itemSelected += ItemSelected;
        }));
	}

        
	//three buttons on the left
    void InitButtons(){
        // Buttons are added as return, activate, extract; elsewhere EnableButton is called with 1
        // for activate and SetButtonCost with 1 and 2 for activate and extract, matching this
        // order.
        GameObject infoPanelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        GameObject infoPanelObj = GameObjectLoader.InstantiateLayer(infoPanelPrefab, transform);
        infoPanel = infoPanelObj.GetComponent<ScrollInfoPanel>();


        ////return button
        infoPanel.AddButton(returnIcon,(int index)=>{
            FunctionSelect.singleton.ClosePanel(null);
            PlayerSelector.singleton.Hide();
        });

        activeBtn = infoPanel.AddButton(activeIcon, (int index) => {
            ActiveBtnClicked();
        });

        extractBtn = infoPanel.AddButton(extractIcon, (int index) => {
            ExtractLineage();
        });

        // Shows the lineage point and gem balances, the resources that activation and extraction
        // spend.
        infoPanel.AddAttribInfo("lineage_point", lineageIcon);
        infoPanel.AddAttribInfo("gem", iconGem);
    }

	// Use this for initialization
	void Start () {
        // Catches a selection that PlayerSelector made before the subscription in Awake; the rid
        // comparison avoids rebuilding a list already shown.
        Scheduler.Call(new Scheduler.SafeCallFunc(() => {
            if (selectRid != PlayerSelector.singleton.selectedRid)
                PlayerSelected(PlayerSelector.singleton.selectedRid);
        }));
	}

    void OnDestroy() {
        Scheduler.Call(new Scheduler.SafeCallFunc(() => {
            sv.Clear();
            PlayerSelector.singleton.playerSelected -= PlayerSelected;
            LineageItem.itemSelected -= ItemSelected;
            // Removes the data trigger that PlayerSelected registered, keyed by this GameObject's
            // instance id.
            if (selectRid != string.Empty) {
                Char ch = (Rid.FindObjectByRid(selectRid) as Char);
                if (ch != null)
                    ch.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
        }));
    }

    //激活按钮点击后触发
    void ActiveBtnClicked() {
        if (activeBtnEnable) {
            // Cleared at once, so further taps send nothing until SetStatus re-enables the button,
            // which it does only while points cover the next level.
            activeBtnEnable = false;
            SoundPlay.Play("ef_btn_020", false,false);
            CmdUpgradeLineage.Go(selectRid, lineageId);
            NewBie.RecordNewbieOp("UpgradeLineage", lineageId.ToString());
        }
    }

    void ExtractLineage() {
        // A zero flag means this lineage cannot be extracted, so no dialog opens.
        if (LineageM.GetLineageCanExtract(lineageId) == 0) {
            MessageM.ShowMessage(L.LineageUI_1);
            NewBie.RecordNewbieOp("ExtractLineageFail", lineageId.ToString());
            return;
        }
        int cost = ScriptM.Formula<int>("CALC_CHAR_LINEAGE_EXTRA_COST", lineageId);
        int level = LineageM.GetLineageLevel(singleton.selectRid, lineageId);
        // Sums the per-level costs from START_LEVEL up to the current level, which is the total
        // shown in the dialog. For example, START_LEVEL 1 and level 3 add the costs for levels 1
        // and 2. At or below START_LEVEL it stays 0.
        int returnNum = 0;
        if (level > LineageM.START_LEVEL)
            for (int i = LineageM.START_LEVEL; i < level; i++) {
                if (returnNum == 0)
                    returnNum = LineageM.GetLineageNumCost(lineageId, i);
                else
                    returnNum += LineageM.GetLineageNumCost(lineageId, i);
            }
        MenuFactory.ShowBoolDialog(
                string.Format(L.LineageUI_2,
                returnNum),
                string.Format(L.LineageUI_3,
                LineageM.GetLineageName(lineageId), cost,
                LineageM.GetLineagePoint()),
                (GameObject dialog) => {		// ok
            // The gem and bag-slot checks run inside the confirm callback, so they use the
            // balances at confirm time, not when the dialog opened.
            if (ME.user.QueryGem() < cost) {
                MessageM.ShowMessage(L.LineageUI_4);
                NewBie.RecordNewbieOp("ExtractLineageFail", lineageId.ToString());
                return;
            }
            // An empty position string means the baggage has no free slot for one item.
            if (ME.user.baggage.GetFreePos(1) == string.Empty) {
                MessageM.ShowMessage(L.LineageUI_5);
                NewBie.RecordNewbieOp("ExtractLineageFail", lineageId.ToString());
                return;
            }
            CmdCharLineageExtract.Go(selectRid, lineageId);
            NewBie.RecordNewbieOp("ExtractLineage", lineageId.ToString());
        });
    }

    //左边列表里任一人物星座被触发
    void ItemSelected(int id) {
        // Stored before the -1 check, so a deselection also clears lineageId for pending downloads
        // and ShowInfo.
        lineageId = id;
        //取消选中直接切换
        if (id == -1) {
            SetStatus(id);
            ShowExtractBtn(false);
            return;
        }
        // Level is read here and passed to SetInfo after the chart download starts.
        int level = LineageM.GetLineageLevel(selectRid, id);

        //下载星座  
        DownLoadConstellation(id);
        lineageName.text = LineageM.GetLineageName(id);

        // The extract button is shown only when the can-extract flag is nonzero.
        if(LineageM.GetLineageCanExtract(lineageId) == 0) {
            ShowExtractBtn(false);
        }else {
            ShowExtractBtn(true);
        }

        SetStatus(id);
        //介绍信息
        SetInfo(id, level);

    }

    void ShowExtractBtn(bool show) {
        // The null check covers calls made before InitButtons has assigned extractBtn.
        if(extractBtn != null) {
            extractBtn.gameObject.SetActive(show);
        }
    }

    //set Status 进化状态
    public void SetStatus(int id) {
        //取消选中直接切换
        if (id == -1) {
            activeBtnEnable = false;
            infoPanel.EnableButton(1, false,false);
            EffectHintTool.Get(activeBtn).DetachEffect();
            return;
        }
        // A level below START_LEVEL means not started, and at or above the maximum means full.
        // Both disable activation and detach the hint effect.
        var level = LineageM.GetLineageLevel(LineageUI.singleton.selectRid, id);
        //满级
        if (level < LineageM.START_LEVEL || level >= LineageM.GetLineageMaxLevel(id)) {
            activeBtnEnable = false;
            EffectHintTool.Get(activeBtn).DetachEffect();
            infoPanel.EnableButton(1, false,false);
            return;
        }

        // Activation is offered only when the point balance covers the cost for the current level.
        // For example, 50 points against a cost of 40 enables button 1 and attaches the hint
        // effect, while 30 points disables both.
        if (LineageM.GetLineagePoint() >= LineageM.GetLineageNumCost(LineageUI.singleton.lineageId,level)) {
            activeBtnEnable = true;
            EffectHintTool.Get(activeBtn).AttachEffect("EffectPrefabs/ef_ui_008_1", activeBtn.transform, new Vector3(-162.5f, 49.5f, 0.0f));
            infoPanel.EnableButton(1, true,false);
        } else {
            activeBtnEnable = false;
            EffectHintTool.Get(activeBtn).DetachEffect();
            infoPanel.EnableButton(1, false,false);
        }
    }

    /// <summary>
    /// Trigger callback for changes to the character's lineage fields. It refreshes every list
    /// item, then plays the awaken effect for the selected lineage, or the awaken-light effect and
    /// the finish sound once it has reached its maximum level.
    /// </summary>
    void UpdateLineage(object para, object[] list) {

        for (int i = 0; i < sv.GetCount(); i++) {
            LineageItem li = sv.GetItem(i).GetComponent<LineageItem>();
            if (li != null)
                li.UpdateData();
        }

        LPCValue lineage = LineageM.GetLineage(selectRid);
        // If the selected id is no longer in the mapping, the loop ends without returning and the
        // code below disables activation and extraction and clears the text.
        foreach (int id in lineage.AsMapping.Keys) {
            if (id == lineageId) {
                if (LineageM.GetLineageMaxLevel(lineageId)>LineageM.GetLineageLevel(selectRid,lineageId)) {
                    if (effect != null)
                        EffectHintTool.Get(effect).AddEffects("EffectPrefabs/ep_ef_lineage_awaken", effect.transform);
                } else {
                    if (effect != null)
                        EffectHintTool.Get(effect).AddEffects("EffectPrefabs/ep_ef_lineage_awakenlight", effect.transform);
                    SoundPlay.Stop("ef_btn_020",false);
                    SoundPlay.Play("ef_btn_021", false,false);
                }
                if (con != null) {
                    // Moves the chart's lit points to the new real level, out of the real maximum.
                    con.UpdatePoint(LineageM.GetLineageRealLevel(lineage.AsMapping[id].AsInt), LineageM.GetLineageRealLevel(LineageM.GetLineageMaxLevel(id)));
                }
                // ShowInfo refreshes the info and status one second later.
                Coroutine.DispatchService(ShowInfo(id, lineage.AsMapping[id].AsInt), gameObject);
                return;
            }
        }
        EffectHintTool.Get(activeBtn).DetachEffect();
        infoPanel.EnableButton(1, false,false);
        ShowExtractBtn(false);
        infoPanel.UpdateText(string.Empty);
    }

    IEnumerator ShowInfo(int id, int level) {
        yield return new WaitForSeconds(1.0f);
        // Drops the refresh if another lineage was picked during the one-second wait.
        if (id != lineageId)
            yield break;
        SetInfo(id, level);
        SetStatus(id);
        // The all-awaken effect plays only once the level has reached the maximum.
        if(LineageM.GetLineageMaxLevel(id) <= level) {
            if (effect != null)
                EffectHintTool.Get(effect).AddEffects("EffectPrefabs/ep_ef_lineage_allAwaken", effect.transform);
        }
    }

    void PlayerSelected(string rid) {
        // Ignores empty rids and reselection of the same character, so the list is rebuilt only on
        // a real change.
        if (rid == string.Empty || rid == selectRid)
            return;
        Char ch;
        // Moves the trigger from the previous character to the new one. The key is this
        // GameObject's instance id, so only this panel's trigger is affected.
        if (selectRid != string.Empty) {
            ch = (Rid.FindObjectByRid(selectRid) as Char);
            if (ch != null)
                ch.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
        selectRid = rid;
        ch = (Rid.FindObjectByRid(selectRid) as Char);
        if (ch != null)
            ch.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[2] { "lineage", "last_lineage_id" },
                new Task(UpdateLineage));
        //初始化左边人物列表
        LPCValue lineage = LineageM.GetLineage(rid);
        sv.Clear();
        int i = 0;

        // Reset so that the first item added below becomes the default selection.
        lineageId = -1;
        int activeLineageId = LineageM.GetActiveLineage(selectRid);
        int activeItemIndex = -1;
        if (lineage != null && lineage.IsMapping) {
            List<int> keys = new List<int>();
            foreach (int id in lineage.AsMapping.Keys) {
                keys.Add(id);
            }
            // Orders by rarity, lowest first, then by id. For example, (rarity 2, id 5), (1, 9)
            // and (2, 3) become 9, 3, 5.
            keys.Sort((int x, int y) => {
                int xRarity = LineageM.GetLineageRarity(x);
                int yRarity = LineageM.GetLineageRarity(y);
                if (xRarity < yRarity)
                    return -1;
                else if (xRarity > yRarity)
                    return 1;
                else if (x < y)
                    return -1;
                else
                    return 1;
            });

            foreach (int id in keys) {
                GameObject item = GameObjectLoader.InstantiateLayer(this.item, grid);
                item.GetComponent<LineageItem>().SetData(id, false);
                item.name = "Item" + i;
                i++;
                item.SetActive(true);
                sv.AddItem(item);
                //当前激活的一个星座
                if (id == activeLineageId)
                    activeItemIndex = i;
                //默认选择第一个
                if (lineageId == -1) {
                    lineageId = id;
                    item.GetComponent<LineageItem>().SetClicked(true);
                }
            }


        }

        // lineageNum is the total slot count. The list is filled up to it with owned entries, then
        // one learnable entry if a slot remains and a learn id exists, then placeholders with id
        // 0.
        int lineageNum = LineageM.GetLineageNum(rid);

        //学会新的星座
        if (i < lineageNum && LineageM.GetLearnLineageId(rid) > 0) {
            // Counts the learnable slot so the loop below fills only the rest. For example, 2
            // owned entries, a learn id and lineageNum 5 give 2 owned, 1 learnable and 2
            // placeholders.
            i++;
            GameObject item = GameObjectLoader.InstantiateLayer(this.item, grid);
            item.GetComponent<LineageItem>().SetData(LineageM.GetLearnLineageId(rid), true);
            item.SetActive(true);
            sv.AddItem(item);
            if (lineageId == -1) {
                lineageId = LineageM.GetLearnLineageId(rid);
                item.GetComponent<LineageItem>().SetClicked(true);
            }
        }


        for (; i < lineageNum; i++) {
            GameObject item = GameObjectLoader.InstantiateLayer(this.item, grid);
            item.GetComponent<LineageItem>().SetData(0, false);
            item.name = "Item" + i;
            item.SetActive(true);
            sv.AddItem(item);
        }

        //没有一个可用的星座(未开放或都是未知)
        if (lineageId == -1) {
            // With no selectable entry, clears the info, destroys the chart and hides both action
            // buttons and the name.
            infoPanel.Clear();
            if (con != null)
                U3DUtil.DelayDestroy(con.gameObject);
            infoPanel.EnableButton(1, false,false);
            ShowExtractBtn(false);
            EffectHintTool.Get(activeBtn).DetachEffect();
            lineageName.text = string.Empty;
        }
        // Redraws once, after every item has been added.
        sv.Redraw();

        //列表中默认显示激活的一个
        if (activeItemIndex >= 0)
            sv.ShowItem(activeItemIndex);

    }

    void DownLoadConstellation(int id) {
        // Hides the old chart at once. The callback destroys it and builds the new one only if
        // starPos exists and this id is still selected, so a slow download for an earlier pick is
        // discarded.
        if (con != null)
            con.gameObject.SetActive(false);

        // The prefab path uses the lineage's icon number, not its id.
        string idStr = LineageM.GetLineageIcon(id).ToString();
        ResourceCtr.DownLoad("prefabs/Constellation/Constellation_" + idStr, (Object ob) => {
            if (starPos == null || id != lineageId)
                return;
            if (con != null)
                U3DUtil.DelayDestroy(con.gameObject);
            GameObject chart = GameObjectLoader.InstantiateLayer(ob as GameObject, starPos.transform);
            con = chart.AddComponent<Constellation>();
            con.SetPoint(LineageM.GetLineageBackground(id),
                LineageM.GetLineageRealLevel(selectRid, lineageId),
                LineageM.GetLineageRealLevel(LineageM.GetLineageMaxLevel(lineageId)));
        });
    }


    /// <summary>
    /// Builds the description lines for a learnable lineage, one not yet started, or one already
    /// started, which gets its level, next cost and level description. It then sets the costs on
    /// both buttons and pushes the text.
    /// </summary>
    void SetInfo(int id, int level) {
        //介绍信息
        List<string> infos = new List<string>();

        // The learnable check comes first, so a learnable id is described that way whatever its
        // level.
        if (id == LineageM.GetLearnLineageId(selectRid)) {
            infos.Add(string.Format
                (L.LineageUI_6,
                "[ffc75a]",
                LineageM.GetLineageName(id)));
            infos.Add(string.Format("[8e8e8e]" + L.LineageUI_7, LineageM.GetLearnLineageMaxTimes(selectRid)));
            infos.AddRange(LineageM.GetLearnLineageDesc(id));
        }
        //未开始
        else if (level < LineageM.START_LEVEL) {
            infos.Add(string.Format(
                L.LineageUI_8,
                "[ffc75a]",
                LineageM.GetLineageName(id)));
            infos.Add("[8e8e8e]" + L.LineageUI_9);
        } else {
            infos.Add(string.Format(
                L.LineageUI_10,
                "[ffc75a]",
                LineageM.GetLineageName(id)));
            int maxLevel = LineageM.GetLineageMaxLevel(id);
            infos.Add(string.Format(L.LineageUI_11, LineageM.GetLineageRealLevel(level), LineageM.GetLineageRealLevel(maxLevel), "[ffc75a]"));
            // The next-level cost line is left out at the maximum level.
            if (level < maxLevel) {
                infos.Add(string.Format(L.LineageUI_12, LineageM.GetLineageNumCost(id, level), "[ffc75a]"));
            }
            infos.AddRange(LineageM.GetLineageDesc(id, LineageM.GetLineageRealLevel(level)));
        }

        //活性消耗
        if (LineageM.GetLineageMaxLevel(id) > LineageM.GetLineageLevel(singleton.selectRid, lineageId)) {
            // The activate cost is shown below the maximum; otherwise the activate button's "cost"
            // child is hidden.
            infoPanel.SetButtonCost(1, LineageM.GetLineageNumCost(id, level), singleton.lineageIcon);
        } else
            U3DUtil.FindChild(activeBtn, "cost").SetActive(false);

        //离开消耗
        if (LineageM.GetLineageCanExtract(lineageId) != 0) {
            // Uses the same formula that ExtractLineage charges and shows the result in gems on
            // button 2.
            int cost = ScriptM.Formula<int>("CALC_CHAR_LINEAGE_EXTRA_COST", lineageId);
            infoPanel.SetButtonCost(2, cost, singleton.iconGem);
        } else {
            U3DUtil.FindChild(extractBtn, "cost").SetActive(false);
        }
        infoPanel.UpdateText(infos);
    }

}
