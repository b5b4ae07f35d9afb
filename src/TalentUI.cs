/*
 * Controls the talent screen. Awake, deferred through Scheduler.Call, publishes the singleton that
 * the tabs, slots and detail view use. It then builds the info panel, wires the buttons, registers
 * triggers on the user's talent_tree and talent_fast_times fields, fills the first page and
 * selects group 1. Changes reach the screen only through those triggers. UpdateTalents refreshes
 * progress and icons, releases the upgrade lock and un-grays the buttons. UpdateTalentCost
 * refreshes prices, the free-upgrade effect and whether the perfect upgrade is offered. Group tabs
 * are paged four at a time across two pages.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TalentUI : MonoBehaviour {
    public CButton pageBtn;
    public CButton upgradeBtn1;
    public CButton upgradeBtn2;

    public List<TalentType> talentTypes;

    public TalentDetail talents;

    /// <summary>
    /// true shows type rows 0–3, false shows rows 4–7.
    /// </summary>
    private bool firstPage = true;

    public ScrollInfoPanel infoPanel;

    /// <summary>
    /// Paging shifts this by PAGE_NUM. For example, group 2 on page one becomes group 6 on page
    /// two.
    /// </summary>
    private int selectedGroup = 1;
    private const int PAGE_NUM = 4;

    public static TalentUI singleton;

    //按钮纹理
    public Texture returnBtn;
    public Texture talentTex;
    public Texture gemTex;

    public GameObject effect;
    private GameObject freeEffect = null;

    public UILabel talentCost;
    public UILabel gemCost;


    public GameObject exp;

    public GameObject LevelUp;

    /// <summary>
    /// Set by the upgrade buttons and cleared by UpdateTalents, by a failed check, or by
    /// TalentDetail when a group completes.
    /// </summary>
    public bool  isUpgrading;

    //天赋类型信息
    private List<IRow> talentTypesInfo;

    public void Awake() {
        Scheduler.Call(delegate(){
	        singleton = this;
	        GameObject panelResource = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
	        GameObject panelInstance = GameObjectLoader.InstantiateLayer(panelResource, this.transform.FindChild("Panel"));
	        infoPanel = panelInstance.GetComponent<ScrollInfoPanel>();
	        infoPanel.AddButton(returnBtn, delegate(int index) {
	            FullScreenUICtr.Close();
	        });

	        infoPanel.AddAttribInfo("talent", talentTex);
	        infoPanel.AddAttribInfo("gem", gemTex);



	        pageBtn.ClickHandler += PageBtnClicked;
	        upgradeBtn1.ClickHandler += UpdateBtn1Clicked;
	        upgradeBtn2.ClickHandler += UpdateBtn2Clicked;

	        // The instance id is the trigger key, so OnDestroy removes both registrations with one
	        // call.
	        Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "talent_tree" }, new Task(delegate(object para, object[] list) {
	            UpdateTalents();
	        }));

	        Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "talent_fast_times" }, new Task(delegate(object para, object[] List) {
	            UpdateTalentCost();
	        }));

	        UpdateTalentCost();
	        InitTalentTypes(firstPage);
	        //默认第一位选中
	        TalentType.selectedType = talentTypes[0];

	        TalentTypeSelected(selectedGroup);

	   });

    }

    void OnDestroy() {
        Scheduler.Call(delegate(){
        if (Logic.ME.user.dbase != null)
            Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        });
    }

    //初始化天赋类型
    void InitTalentTypes(bool first) {
        // Rows are cached on the first call. Indices startIndex to startIndex+3 are read, so page
        // two needs at least eight rows and talentTypes needs four entries.
        if (talentTypesInfo == null) {
            talentTypesInfo = Logic.TalentM.GetTalentTypeInfo();
        }
        int startIndex = 0;
        if (!first)
            startIndex = PAGE_NUM;

        for (int i = 0; i < PAGE_NUM; i++) {
            talentTypes[i].SetData(talentTypesInfo[i + startIndex]);
            if (selectedGroup == talentTypes[i].groupID) {
                talentTypes[i].SetSelected(true);
            }
            else
                talentTypes[i].SetSelected(false);
        }
    }

    //天赋翻页
    void PageBtnClicked(GameObject sender) {
        // The same slot stays selected across pages: group 3 becomes 7, and 7 returns to 3. The
        // sprite names the direction of the next click.
        this.firstPage = !this.firstPage;
        if (this.firstPage) {
            TalentTypeSelected(selectedGroup - PAGE_NUM);
            pageBtn.GetComponent<UISprite>().spriteName = "下翻页";
        }
        else {
            TalentTypeSelected(selectedGroup + PAGE_NUM);
            pageBtn.GetComponent<UISprite>().spriteName = "上翻页";
        }
        // Runs after the selection change, so the highlight follows the new selectedGroup.
        InitTalentTypes(firstPage);
    }

    //天赋炼金
    void UpdateBtn1Clicked(GameObject sender) {
        if (isUpgrading)
            return;
        // The button grays and the lock holds until the talent_tree trigger calls UpdateTalents.
        // Too few talent points releases the lock at once.
        isUpgrading = true;
        GrayCtr.StartGray(upgradeBtn1.gameObject);
        if (Logic.ME.user.QueryAttrib("talent") < Logic.TalentM.GetTalentCost()) {
            MessageM.ShowMessage(L.MessageM_5);
            isUpgrading = false;
            return;
        }

    }

    //天赋完美炼金
    void UpdateBtn2Clicked(GameObject sender) {
        if (isUpgrading)
            return;
        isUpgrading = true;
        GrayCtr.StartGray(upgradeBtn2.gameObject);
        // Remaining times are checked before the gem balance. Each failed check releases the lock.
        if (Logic.TalentM.GetTalentRemainTimes() <= 0) {
            MessageM.ShowMessage(L.MessageM_4);
            isUpgrading = false;
            return;
        }
        if (Logic.ME.user.QueryGem() < Logic.TalentM.GetTalentGemCost()) {
            MenuFactory.ShowRechargeDialog();
            isUpgrading = false;
            return;
        }
    }

    //选某一天赋
    public void TalentTypeSelected(int groupID) {
        selectedGroup = groupID;
        // Switching groups clears the talent selection, so the panel shows the group description.
        if (TalentIcon.selectedIcon != null) {
            TalentIcon.selectedIcon.SetSelected(false);
            TalentIcon.selectedIcon = null;
        }
        
        talents.SetTalentType(groupID);
        infoPanel.UpdateText(Logic.TalentM.GetTalentTypeDesc(groupID));
    }

    //某一天赋树等级升级刷新
    void UpdateTalents() {
        //更新进度条

        if (TalentType.selectedType != null) {
            TalentType.selectedType.UpdateData();
        }

        //更新天赋图标

        talents.UpdateTalents();

        // With a talent selected, TalentIcon.UpdateData has already refreshed the panel text.
        if (TalentIcon.selectedIcon == null) {
            infoPanel.UpdateText(Logic.TalentM.GetTalentTypeDesc(selectedGroup));
        }

        isUpgrading = false;

        if (GrayCtr.IsGray(upgradeBtn1.gameObject)) {
            GrayCtr.StopGray(upgradeBtn1.gameObject);
        }
        // The perfect button un-grays only while uses remain.
        if (GrayCtr.IsGray(upgradeBtn2.gameObject)) {
            if (Logic.TalentM.GetTalentRemainTimes() > 0)
                GrayCtr.StopGray(upgradeBtn2.gameObject);
        }
    }

    //更新天赋炼金价格
    void UpdateTalentCost() {
        talentCost.text = Logic.TalentM.GetTalentCost().ToString();
        int gemcost = Logic.TalentM.GetTalentGemCost();
        GameObject gemObj = U3DUtil.FindChild(gemCost.transform.parent.gameObject, "Sprite (蓝钻)");
        // A zero gem cost shows the free label in a shifted position, hides the gem sprite and
        // loads the free effect once. The this check skips the effect if the screen is gone before
        // the download returns.
        if (gemcost == 0) {
            gemCost.text = L.ScrollInfoPanel_1;
            //免费标签特效
            float x = upgradeBtn2.transform.localPosition.x + 21;
            gemCost.transform.localPosition = new Vector3(x, gemCost.transform.localPosition.y, gemCost.transform.localPosition.z);
            if (gemObj != null)
                gemObj.gameObject.SetActive(false);

            ResourceCtr.DownLoad("EffectPrefabs/ef_ui_008_1",delegate(UnityEngine.Object ob) {
                if (this != null)
                    if (freeEffect == null)
                        freeEffect = GameObjectLoader.InstantiateLayer(ob as GameObject, upgradeBtn2.transform.parent);
            }, ResourceCtr.PRIORITY.NORMAL);
        }
        else {
            gemCost.text = gemcost.ToString();
            float x = upgradeBtn2.transform.localPosition.x + 5;
            gemCost.transform.localPosition = new Vector3(x, gemCost.transform.localPosition.y, gemCost.transform.localPosition.z);
            if (gemObj != null)
                gemObj.gameObject.SetActive(true);

            if (freeEffect != null) {
                DestroyObject(freeEffect);
            }
        }

        // With no perfect-upgrade uses at all, that button's whole row is hidden.
        if (Logic.TalentM.GetTalentGemMaxTimes() > 0) {
            upgradeBtn2.transform.parent.gameObject.SetActive(true);
            if (Logic.TalentM.GetTalentRemainTimes() <= 0)
                GrayCtr.StartGray(upgradeBtn2.gameObject);
            else
                GrayCtr.StopGray(upgradeBtn2.gameObject);
        }
        else {
            upgradeBtn2.transform.parent.gameObject.SetActive(false);
        }
        if (TalentIcon.selectedIcon == null)
            infoPanel.UpdateText(Logic.TalentM.GetTalentTypeDesc(selectedGroup));
    }

    //天赋选中
    public void TalentSelected(int talentID) {
        infoPanel.UpdateText(Logic.TalentM.GetTalentDesc(talentID));
    }
}
