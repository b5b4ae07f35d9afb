/*
 * Runs the talent screen. Awake builds an info panel with return, upgrade and degrade buttons,
 * creates talent and skill icons from Logic.TalentM rows, and selects either the skill index left
 * in PetSkillPanel.curTypeId or the first talent. Upgrades go out as server commands, and the
 * screen changes only when the user database fields it registers trigger the Update methods, which
 * refresh icons, costs, skill points and the description. Talent and skill selections exclude each
 * other: TalentSelected and TalentSkillSelected each clear the other kind's static selectedIcon.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NewTalentUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; talent icons read the exp, LevelUp and effect prefabs from it and report
    /// clicks to it.
    /// </summary>
    public static NewTalentUI singleton;
    private ScrollInfoPanel infoPanel;

    public GameObject upgradeBtn1;
    public GameObject upgradeBtn2;

    /// <summary>
    /// Filled by InitTalentSkill in grid order, so an index here matches PetSkillPanel.curTypeId at
    /// the end of Awake.
    /// </summary>
    private List<NewTalentSkillIcon> skillIcons = new List<NewTalentSkillIcon>();
    public List<GameObject> talentIcons;
    public List<UIGrid> grids;
    public GameObject skillIcon;

    public GameObject exp;
    public GameObject LevelUp;
    /// <summary>
    /// Starts as the inspector value and is replaced by the downloaded effect prefab when that
    /// download finishes.
    /// </summary>
    public GameObject effect;

    //头部显示的人物形象
    public UITexture image;

    //技能点
    public UILabel skillPointLabel;

    //图标
    public Texture returnBtn;

    public Texture upgradeBtn;

    public Texture degradeBtn;

    public Texture talentTex;
    public Texture gemTex;

    /// <summary>
    /// Set when an upgrade request goes out and cleared by UpdateTalents when talent_tree changes,
    /// so further clicks before then are ignored.
    /// </summary>
    private bool isUpgrading;

    // Use this for initialization
    void Awake()
    {
        Scheduler.Call(delegate
        {
            singleton = this;
            //滚动文档面板初始化
            GameObject panel = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject newPanel = GameObjectLoader.InstantiateLayer(panel, this.transform.FindChild("Panel"));
            infoPanel = newPanel.GetComponent<ScrollInfoPanel>();

            // Buttons are added in the order return, upgrade, degrade, which gives them indices 0,
            // 1 and 2; SetButtonCost and UpdateSkillBtns refer to them by those numbers.
            infoPanel.AddButton(returnBtn, delegate(int index)
            {
                // Goes back to the pet skill panel when the screen was opened from there,
                // otherwise closes the full screen UI.
                if (PetSkillPanel.fromSkillPanelGoTo)
                {
                    PetSkillPanel.ShowSkillPanel();
                }
                else
                {
                    FullScreenUICtr.Close();
                }
            });
            infoPanel.AddButton(upgradeBtn, delegate(int index)
            {
                //升级逻辑
                if (NewTalentSkillIcon.selectedIcon != null)
                {
                    Logic.Operation.CmdOperTalentSkill.Go(NewTalentSkillIcon.selectedIcon.skillID, "upgrade");
                    NewBie.RecordNewbieOp("UpgradeTalentSkill", NewTalentSkillIcon.selectedIcon.skillID.ToString());
                }
            });
            infoPanel.AddButton(degradeBtn, delegate(int index)
            {
                //降级逻辑
                if (NewTalentSkillIcon.selectedIcon != null)
                {
                    if (Logic.TalentM.GetTalentSkillLevel(NewTalentSkillIcon.selectedIcon.skillID) > 0)
                    {
                        string desc = string.Format(L.NewTalentUI_1, COST.RESTORE_TALENT_SKILL_POINT_COST, Logic.TalentM.GetSkillName(NewTalentSkillIcon.selectedIcon.skillID));
                        // The gem balance is checked only when the player confirms; with too few
                        // gems a message is shown and nothing is sent.
                        MenuFactory.ShowBoolDialog("[b6ff83]" + L.NewTalentUI_2, desc, delegate(GameObject dialog)
                        {
                            if (Logic.ME.user.QueryGem() < COST.RESTORE_TALENT_SKILL_POINT_COST)
                            {
                                MessageM.ShowMessage(L.NewTalentUI_3);
                                return;
                            }
                            Logic.Operation.CmdOperTalentSkill.Go(NewTalentSkillIcon.selectedIcon.skillID, "degrade");
                            NewBie.RecordNewbieOp("DegradeTalentSkill", NewTalentSkillIcon.selectedIcon.skillID.ToString());
                        });                        
                    }
                }
            });
            infoPanel.SetButtonCost(2, COST.RESTORE_TALENT_SKILL_POINT_COST, gemTex);
            infoPanel.AddAttribInfo("talent", talentTex);
            infoPanel.AddAttribInfo("gem", gemTex);

            upgradeBtn1.GetComponent<CButton>().ClickHandler += UpdateBtn1Clicked;
            upgradeBtn2.GetComponent<CButton>().ClickHandler += UpdateBtn2Clicked;

            // Talents and skills are built before the selection at the end of Awake, which indexes
            // skillIcons and talentIcons.
            InitTalent();
            InitTalentSkill();
            UpdateTalentSkillPoint();
            UpdateTalentCost();
            RegisterField();

            ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_talent", delegate(UnityEngine.Object ob)
            {
                if (image != null)
                {
                    image.mainTexture = ob as Texture;
                }
            }, ResourceCtr.PRIORITY.NORMAL);

            ResourceCtr.DownLoad("EffectPrefabs/ep_ef_ui_talent", delegate(UnityEngine.Object ob)
            {
                effect = ob as GameObject;
            }, ResourceCtr.PRIORITY.NORMAL);

            // A valid skill index left by PetSkillPanel selects that skill once and is reset to
            // -1, so the next opening selects the first talent.
            if (PetSkillPanel.curTypeId >= 0 && PetSkillPanel.curTypeId < skillIcons.Count)
            {
                skillIcons[PetSkillPanel.curTypeId].GetComponent<NewTalentSkillIcon>().SetSelected(true);
                PetSkillPanel.curTypeId = -1;
            }
            else
            {
                talentIcons[0].GetComponent<NewTalentIcon>().SetSelected(true);
            }
        });        
    }

    private void RegisterField()
    {
        // Each trigger name is removed in OnDestroy by the same string, so a name changed here
        // must be changed there too.
        Logic.ME.user.dbase.RegisterTriggerField("NewTalentUItalent_tree", new string[] { "talent_tree" }, new Task(delegate(object para, object[] list)
        {
            UpdateTalents();
            UpdateTalentCost();
        }));
        Logic.ME.user.dbase.RegisterTriggerField("NewTalentUItalent_fast_times", new string[] { "talent_fast_times" }, new Task(delegate(object para, object[] List)
        {
            UpdateTalentCost();
        }));
        Logic.ME.user.dbase.RegisterTriggerField("NewTalentUItalent_skill", new string[] { "talent_skill" }, new Task(delegate(object para, object[] List)
        {
            UpdateTalentSkills();
            UpdateTalentSkillPoint();
        }));
        // The skill point label follows the improvement field.
        Logic.ME.user.dbase.RegisterTriggerField("NewTalentUItalent_skill_point", new string[] { "improvement" }, new Task(delegate(object para, object[] List)
        {
            UpdateTalentSkillPoint();
        }));
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate
        {
            // Trigger fields are removed only while Logic.ME.isInGame is true.
            if (Logic.ME.isInGame)
            {
                Logic.ME.user.dbase.RemoveTriggerField("NewTalentUItalent_tree");
                Logic.ME.user.dbase.RemoveTriggerField("NewTalentUItalent_fast_times");
                Logic.ME.user.dbase.RemoveTriggerField("NewTalentUItalent_skill");
                Logic.ME.user.dbase.RemoveTriggerField("NewTalentUItalent_skill_point");
            }
        });
    }

    /// <summary>
    /// Icons and data rows are paired by index, and the loop stops at whichever list is shorter; an
    /// icon without a row gets no NewTalentIcon component.
    /// </summary>
    private void InitTalent()
    {
        List<IRow> list = Logic.TalentM.GetTalentsData();
        for (int i = 0; i < talentIcons.Count; i++)
        {
            if (i >= list.Count)
                break;
            GameObject talentIcon = talentIcons[i];
            NewTalentIcon script = talentIcon.AddComponent<NewTalentIcon>();
            script.SetTalentData(list[i]);
        }
    }

    private void InitTalentSkill()
    {
        // At most 16 skills are shown, four per grid: skill i goes to grids[i / 4], so skill 9
        // lands in grids[2] and 16 skills need four grids.
        int MAX_SHOW_COUNT = 16;
        int ROW = 4;
        List<IRow> list = Logic.TalentM.GetTalentSkillData();
        for (int i = 0; i < list.Count; i++)
        {
            if (i >= MAX_SHOW_COUNT)
                break;
            UIGrid grid = grids[i / ROW];
            NewTalentSkillIcon script = GameObjectLoader.InstantiateLayer(skillIcon, grid.transform).GetComponent<NewTalentSkillIcon>();
            script.gameObject.SetActive(true);
            script.gameObject.name = "Skill" + i;
            script.SetSkillData(list[i]);
            skillIcons.Add(script);
        }
        // Every grid is repositioned once, after all icons have been added.
        foreach(UIGrid grid in grids)
        {
            grid.Reposition();
        }
    }

    private void UpdateBtn1Clicked(GameObject sender)
    {
        if (isUpgrading)
        {
            return;
        }
        //normal
        if (Logic.ME.user.QueryAttrib("talent") < Logic.TalentM.GetTalentCost())
        {
            MessageM.ShowMessage(L.NewTalentUI_4);
            return;
        }
        isUpgrading = true;
        GrayCtr.StartGray(upgradeBtn1);
        // Mode 0 is the normal upgrade; mode 1 below is the gem upgrade.
        Logic.Operation.CmdUpgradeTalent.Go(0);
        NewBie.RecordNewbieOp("Talent", "Update_Normal");
    }

    private void UpdateBtn2Clicked(GameObject sender)
    {
        // With no gem upgrades available the button does nothing and shows no message; that state
        // is drawn by UpdateTalentCost.
        if (isUpgrading || Logic.TalentM.GetTalentGemMaxTimes() <= 0)
        {
            return;
        }
        if (Logic.TalentM.GetTalentRemainTimes() <= 0)
        {
            MessageM.ShowMessage(L.NewTalentUI_5);
            return;
        }

        if (Logic.ME.user.QueryGem() < Logic.TalentM.GetTalentGemCost())
        {
            MessageM.ShowMessage(L.NewTalentUI_6);
            return;
        }

        isUpgrading = true;
        GrayCtr.StartGray(upgradeBtn2.gameObject);
        Logic.Operation.CmdUpgradeTalent.Go(1);
        NewBie.RecordNewbieOp("Talent", "Update_Gem");
    }

    public void TalentSelected(int talentID)
    {
        // Clearing the skill selection hides its highlight, and skill id 0 then hides the upgrade
        // and degrade buttons, which apply only to skills.
        if (NewTalentSkillIcon.selectedIcon != null)
        {
            NewTalentSkillIcon.selectedIcon.SetSelected(false);
            NewTalentSkillIcon.selectedIcon = null;
        }
        UpdateSkillBtns(0);
        infoPanel.UpdateText(Logic.TalentM.GetTalentDesc(talentID));
    }

    public void TalentSkillSelected(int skillID)
    {
        if (NewTalentIcon.selectedIcon != null)
        {
            NewTalentIcon.selectedIcon.SetSelected(false);
            NewTalentIcon.selectedIcon = null;
        }
        UpdateSkillBtns(skillID);
        infoPanel.UpdateText(Logic.TalentM.GetTalentSkillDesc(skillID));
    }

    private void UpdateSkillBtns(int skillID)
    {
        // An id of 0 means no skill is selected.
        if (skillID == 0)
        {
            infoPanel.ShowButton(1, false);
            infoPanel.ShowButton(2, false);
            return;
        }
        infoPanel.ShowButton(1, true);
        infoPanel.ShowButton(2, true);
        int maxLevel = Logic.TalentM.GetSkillMaxLevel(skillID);
        int curLevel = Logic.TalentM.GetTalentSkillLevel(skillID);
        // Upgrade stays disabled when there are no skill points, the skill is at its maximum, or
        // the player level is below the requirement for the next level. For example, level 2 of 5
        // checks the requirement for level 3. When maxLevel is 0, neither the cap nor the level
        // requirement applies.
        if (skillID <= 0 || Logic.TalentM.GetTalentSkillPoint() == 0 || (maxLevel > 0 && curLevel >= maxLevel) || (curLevel < maxLevel && Logic.ME.user.QueryAttrib("level") < Logic.TalentM.GetTalentSkillRequireLevel(curLevel + 1)))
        {
            infoPanel.EnableButton(1, false, false);
        }
        else
        {
            infoPanel.EnableButton(1, true, false);
        }
        // Degrade is offered only once the skill has at least one level.
        if (Logic.TalentM.GetTalentSkillLevel(skillID) > 0)
        {
            infoPanel.EnableButton(2, true, false);
        }
        else
        {
            infoPanel.EnableButton(2, false, false);
        }
    }

    private void UpdateTalentCost()
    {
        int cost = Logic.TalentM.GetTalentCost();
        if (upgradeBtn1.GetComponentInChildren<UILabel>() != null)
        {
            upgradeBtn1.GetComponentInChildren<UILabel>().text = cost.ToString();
        }
        // Both child sprites are needed; if either is missing the method returns here, leaving
        // button 2 and the description as they were.
        GameObject spriteBlueDiamond = U3DUtil.FindChild(upgradeBtn2, "Sprite (蓝钻)");
        GameObject spriteBtnDown = U3DUtil.FindChild(upgradeBtn2, "Sprite (按钮下)");
        if (spriteBlueDiamond == null || spriteBtnDown == null)
        {
            return;
        }

        //double
        if (Logic.TalentM.GetTalentGemMaxTimes() > 0)
        {
            cost = Logic.TalentM.GetTalentGemCost();
            if (cost == 0)
            {
                upgradeBtn2.GetComponentInChildren<UILabel>().text = L.NewTalentUI_7;
                if (spriteBlueDiamond != null)
                {
                    spriteBlueDiamond.gameObject.SetActive(false);
                }
            }
            else
            {
                upgradeBtn2.GetComponentInChildren<UILabel>().text = cost.ToString();
                if (spriteBlueDiamond != null)
                {
                    spriteBlueDiamond.gameObject.SetActive(true);
                }
            }
            if (Logic.TalentM.GetTalentRemainTimes() > 0)
            {
                GrayCtr.StopGray(upgradeBtn2.gameObject);
            }
            else
            {
                GrayCtr.StartGray(upgradeBtn2.gameObject);
            }
            spriteBtnDown.GetComponent<UISprite>().spriteName = "按钮下";
        }
        else
        {
            // With no gem upgrades at all, the label is cleared, the down sprite takes its
            // inactive name and the button is greyed.
            spriteBlueDiamond.SetActive(false);
            upgradeBtn2.GetComponentInChildren<UILabel>().text = string.Empty;
            spriteBtnDown.GetComponent<UISprite>().spriteName = "按钮下（未激活）";
            GrayCtr.StartGray(upgradeBtn2);
        }

        // Refreshes the selected talent's description, since this also runs after talent changes.
        if (NewTalentIcon.selectedIcon != null && infoPanel != null)
        {
            infoPanel.UpdateText(Logic.TalentM.GetTalentDesc(NewTalentIcon.selectedIcon.id));
        }
    }

    private void UpdateTalents()
    {
        // Called when talent_tree changes, which ends a pending upgrade. The flag is cleared and
        // the buttons lose their grey, except button 2 when no gem upgrades remain.
        isUpgrading = false;
        if (GrayCtr.IsGray(upgradeBtn1.gameObject))
        {
            GrayCtr.StopGray(upgradeBtn1.gameObject);
        }
        if (GrayCtr.IsGray(upgradeBtn2.gameObject) && Logic.TalentM.GetTalentRemainTimes() > 0)
        {
            GrayCtr.StopGray(upgradeBtn2.gameObject);
        }
        foreach (GameObject icon in talentIcons)
        {
            icon.GetComponent<NewTalentIcon>().UpdateData();
        }
        if (NewTalentIcon.selectedIcon != null)
        {
            infoPanel.UpdateText(Logic.TalentM.GetTalentDesc(NewTalentIcon.selectedIcon.id));
        }
    }

    private void UpdateTalentSkills()
    {
        foreach (NewTalentSkillIcon icon in skillIcons)
        {
            // Passing true lets each icon play its effect if its level rose.
            icon.UpdateData(true);
        }
        if (NewTalentSkillIcon.selectedIcon != null)
        {
            // The buttons are recomputed because the selected skill's level and the skill points
            // may have changed.
            UpdateSkillBtns(NewTalentSkillIcon.selectedIcon.skillID);
            infoPanel.UpdateText(Logic.TalentM.GetTalentSkillDesc(NewTalentSkillIcon.selectedIcon.skillID));
        }
    }
    private void UpdateTalentSkillPoint()
    {
        skillPointLabel.text = Logic.TalentM.GetTalentSkillPoint().ToString();
    }
}
