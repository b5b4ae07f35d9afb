/*
 * Shows one pet's skills, chosen by rid. ShowSkill unhooks the previous pet and registers a
 * "skills" trigger on the new one, so UpdateSkill reruns whenever that field changes; OnDestroy
 * removes the trigger. UpdateSkill sets up the talent and evaluation icons, fills the active and
 * passive icon lists, and resizes the grids by pet quality. It then picks a default selection and
 * recomputes the score text. A static selectRecommend flag switches the info panel to a skill
 * recommendation text. The static OpenPanel and ShowSkillPanel move between this panel and other
 * full-screen UIs, and fromSkillPanelGoTo records which way that move went.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class PetSkillPanel : MonoBehaviour
{
    public PetSkillIcon talent;
    public PetSkillIcon evaluate;
    public List<PetSkillIcon> activeSkill;
    public List<PetSkillIcon> passiveSkill;

    public UISprite starIcon;
    public UILabel skillNum;
    public UILabel skillScore;

    public CButton recommendBtn;

    /// <summary>
    /// Shared with PetSkillIcon, which sets it to the talent type when the talent slot is clicked.
    /// </summary>
    public static int curTypeId = -1;
    
    /// <summary>
    /// Only ShowSkillRecommend assigns this, and only to true. Once set, ShowSkill and
    /// ShowDefaultSkill show the recommendation instead of selecting a skill icon.
    /// </summary>
    public static bool selectRecommend;
    /// <summary>
    /// Set to true by each info-panel button before it opens another panel, and reset to false by
    /// ShowSkillPanel.
    /// </summary>
    public static bool fromSkillPanelGoTo;

    /// <summary>
    /// The pet whose "skills" trigger this panel currently holds. UpdateSkill and
    /// ShowSkillRecommend look it up again on each call.
    /// </summary>
    private string rid;

    void Awake()
    {
        gameObject.SetActive(false);

        if (recommendBtn != null)
        {
            recommendBtn.ClickHandler += delegate(GameObject sender)
            {
                ShowSkillRecommend();
            };

            GameObject recLabel = U3DUtil.FindChild(recommendBtn.gameObject, "Label");
            if (recLabel != null && recLabel.GetComponent<UILabel>() != null)
            {
                recLabel.GetComponent<UILabel>().text = L.PetSkillPanel_3;
            }
        }
    }

    void OnDestroy()
    {
        // Removes the trigger so later "skills" changes no longer call UpdateSkill on this
        // destroyed panel.
        Scheduler.Call(delegate
        {
            Char oldCo = null;
            if (rid != null)
            {
                oldCo = Rid.FindObjectByRid(rid) as Logic.Char;
            }
            if (oldCo != null)
            {
                oldCo.dbase.RemoveTriggerField("PetSkillPanel");
            }
        });    
    }

    public void ShowSkill(string rid)
    {
        Char oldCo = null;
        if (this.rid != null)
        {
            oldCo = Rid.FindObjectByRid(this.rid) as Logic.Char;
        }
        // The old pet must be unhooked first, because every pet is registered under the same key,
        // "PetSkillPanel".
        if (oldCo != null)
        {
            oldCo.dbase.RemoveTriggerField("PetSkillPanel");
        }

        this.rid = rid;
        Char co = Rid.FindObjectByRid(rid) as Logic.Char;
        if (co == null)
        {
            return;
        }
        co.dbase.RegisterTriggerField("PetSkillPanel", new string[] { "skills" }, new Task(delegate(object para, object[] ps)
        {
            UpdateSkill();
        }));

        // The selection is cleared so that ShowDefaultSkill, inside UpdateSkill, picks a slot of
        // the new pet instead of re-selecting the old pet's icon.
        if (PetSkillIcon.selectedIcon != null)
        {
            PetSkillIcon.selectedIcon.SetSelected(false);
            PetSkillIcon.selectedIcon = null;
        }
        UpdateSkill();
        // UpdateSkill has already shown the score, so this recomputes it once more for the same
        // pet.
        ShowSkillScore(co);

        if (selectRecommend)
        {
            ShowSkillRecommend();
        }
    }

    // 宠物技能评分
    void ShowSkillScore(Char pet)
    {
        // Each "skills" value is either a plain level or a mapping with a "level" key. For
        // example, {a:3, b:{level:2}} gives a sum of 5 and a count of 2. The count includes every
        // entry, even ones that add nothing to the sum.
        if (pet != null)
        {
            int skillLevelSum = 0;
            LPCValue v = pet.Query("skills");
            if(v != null && v.IsMapping)
            {
                foreach(LPCValue cv in v.AsMapping.Values)
                {
                    if(cv.AsInt > 0)
                    {
                        skillLevelSum += cv.AsInt;
                    }
                    else if(cv.IsMapping && cv.AsMapping["level"] != null)
                    {
                        skillLevelSum += cv.AsMapping["level"].AsInt;
                    }
                }
                   
                if(skillNum != null)
                    skillNum.text = string.Format(L.PetSkillPanel_1, v.AsMapping.Count.ToString());
            }

            // The score text is set even when "skills" is missing or not a mapping, showing 0.
            if (skillScore != null)
                skillScore.text = string.Format(L.PetSkillPanel_2, skillLevelSum.ToString());
        }
    }

    public void ShowDefaultSkill()
    {
        // In recommendation mode, the recommendation replaces any skill selection.
        if (selectRecommend)
        {
            ShowSkillRecommend();
            return;
        }

        // An existing selection is kept, and the controller is re-notified with its id.
        if (PetSkillIcon.selectedIcon != null)
        {
            PetSkillIcon icon = PetSkillIcon.selectedIcon;
            SkillPanelController.singleton.SkillIconSelect(PetSkillIcon.selectedIcon.skillId);
            icon.SetSelected(true);
        }
        else
        {

            // Otherwise the first active slot with a real skill (id > 0) is chosen, then the first
            // passive one, and finally the talent slot.
            foreach (PetSkillIcon icon in activeSkill)
            {
                if (icon.skillId > 0)
                {
                    SkillPanelController.singleton.SkillIconSelect(icon.skillId);
                    icon.SetSelected(true);
                    return;
                }
            }

            foreach (PetSkillIcon icon in passiveSkill)
            {
                if (icon.skillId > 0)
                {
                    SkillPanelController.singleton.SkillIconSelect(icon.skillId);
                    icon.SetSelected(true);
                    return;
                }
            }

            SkillPanelController.singleton.infoPanel.UpdateText(TalentM.GetTalentGroupDesc(talent.groupName));
            talent.SetSelected(true);
        }
    }

    private void UpdateSkill()
    {
        Char co = Rid.FindObjectByRid(rid) as Char;
        if (co == null)
        {
            return;
        }

        // The same object is looked up again as a Property, to read its "color".
        Property pet = Rid.FindObjectByRid(rid);

        if (pet == null)
        {
            return;
        }
        if(talent == null)
        {
            return;
        }

        string race = co.BasicQuery("race").AsString;

        talent.InitTalent(race);

        int level = co.QueryAttrib("evaluate_level");
        // The evaluation artwork is grayed while evaluate_level is 0.
        GameObject evaluateIcon = U3DUtil.FindChild(evaluate.gameObject, "Icon/Icon");
        if (evaluateIcon != null)
        {
            if (level == 0)
            {
                GrayCtr.StartGray(evaluateIcon);
            }
            else
            {
                GrayCtr.StopGray(evaluateIcon);
            }
        }

        // The talent icon is moved back to a fixed spot on every refresh.
        talent.transform.localPosition = new Vector3(-290f, 130f, -1f);
        evaluate.gameObject.SetActive(InstanceM.isFinishMoor("DevilInstitute"));
        starIcon.gameObject.SetActive(level > 0);
        // The star sprite is named after the level number; it is only visible for levels above 0.
        starIcon.spriteName = level.ToString();

        evaluate.InitEvaluate(level);

        List<int> activeSkills = PetM.GetActiveSkill(co);
        activeSkills.Sort(CompareSkill);

        string qualityColor = ColorLPC.GetNGUIColor(pet.Query<int>("color"));

        // Pets of this one quality color get an extra active slot and two extra passive slots,
        // with narrower cells (95) and six per passive line. All others hide those slots and use
        // cells of 115 with five per line. Both lists must hold at least one and two icons
        // respectively.
        if (qualityColor == "[e4751b]")
        {
            activeSkill[activeSkill.Count - 1].gameObject.SetActive(true);
            activeSkill[activeSkill.Count - 1].transform.parent.GetComponent<UIGrid>().cellWidth = 95;

            passiveSkill[passiveSkill.Count - 1].gameObject.SetActive(true);
            passiveSkill[passiveSkill.Count - 2].gameObject.SetActive(true);
            passiveSkill[passiveSkill.Count - 1].transform.parent.GetComponent<UIGrid>().maxPerLine = 6;
            passiveSkill[passiveSkill.Count - 1].transform.parent.GetComponent<UIGrid>().cellWidth = 95;
        }
        else
        {
            activeSkill[activeSkill.Count - 1].gameObject.SetActive(false);
            activeSkill[activeSkill.Count - 1].transform.parent.GetComponent<UIGrid>().cellWidth = 115;

            passiveSkill[passiveSkill.Count - 1].gameObject.SetActive(false);
            passiveSkill[passiveSkill.Count - 2].gameObject.SetActive(false);
            passiveSkill[passiveSkill.Count - 1].transform.parent.GetComponent<UIGrid>().maxPerLine = 5;
            passiveSkill[passiveSkill.Count - 1].transform.parent.GetComponent<UIGrid>().cellWidth = 115;
        }

        // Grids are repositioned after the visibility changes, so the shown icons close up.
        activeSkill[activeSkill.Count - 1].transform.parent.GetComponent<UIGrid>().Reposition();
        passiveSkill[passiveSkill.Count - 1].transform.parent.GetComponent<UIGrid>().Reposition();

        // Slots are filled by index. For example, with 2 learned skills, a slot count of 3 and 5
        // icons, indices 0-1 get the sorted ids, index 2 gets 0 (empty) and indices 3-4 get -1
        // (locked). Hidden slots are filled too.
        int skillNum = PetM.GetPetActivitySkillCount(co);
        for (int index = 0; index < activeSkill.Count; ++index)
        {
            PetSkillIcon icon = activeSkill[index];
            if (index < activeSkills.Count)
            {
                icon.InitSkill(rid, activeSkills[index]);
            }
            else if (index < skillNum)
            {
                icon.InitSkill(rid, 0);
            }
            else
            {
                icon.InitSkill(rid, -1);
            }
        }


        skillNum = PetM.GetPetPassiveSkillCount(co);
        List<int> passiveSkills = PetM.GetPassiveSkill(co);
        // Passive skills use the same rank-then-id order as active ones.
        passiveSkills.Sort(CompareSkill);
        for (int index = 0; index < passiveSkill.Count; ++index)
        {
            PetSkillIcon icon = passiveSkill[index];
            if (index < passiveSkills.Count)
            {
                icon.InitSkill(rid, passiveSkills[index]);
            }
            else if (index < skillNum)
            {
                icon.InitSkill(rid, 0);
            }
            else
            {
                icon.InitSkill(rid, -1);
            }
        }

        // The selection is chosen only after every icon has its final skillId, because
        // ShowDefaultSkill reads those ids.
        ShowDefaultSkill();
        ShowSkillScore(co);

        if (PetM.Evaluateable(rid))
        {
            // This method only turns the hint on; it never turns it off.
            SkillBtnHint.isShow = true;
        }
    }

    /// <summary>
    /// Sorts by ascending skill rank, with ties broken by ascending id. For example, ranks 2 and 1
    /// put the rank-1 skill first; equal ranks put id 5 before id 9.
    /// </summary>
    private int CompareSkill(int x, int y)
    {
        if (SkillM.GetSkillRank(x) > SkillM.GetSkillRank(y))
            return 1;
        if (SkillM.GetSkillRank(x) < SkillM.GetSkillRank(y))
            return -1;
        if (x > y)
            return 1;
        if (x < y)
            return -1;
        return 0;
    }

    void ShowSkillRecommend()
    {
        // The flag is set before the checks below, so it stays on even when no text can be built.
        selectRecommend = true;
        Char co = Rid.FindObjectByRid(rid) as Char;

        if (co == null || SkillPanelController.singleton == null)
        {
            return;
        }

        int classId = co.QueryAttrib("class_id");
        // A pet with class_id 0 gets no recommendation, and the info panel is left as it was.
        if (classId == 0)
            return;
        int style = AttribM.GetMonsterStyle(classId);


        bool ancientfinish = InstanceM.isFinishMoor("AncientLibrary");
        bool devilfinish = InstanceM.isFinishMoor("DevilInstitute");
        List<string> skillNameS = new List<string>();
        List<int> skillsOld = PetM.GetActiveSkill(co);
        // Passive skills are appended to the list GetActiveSkill returned, and all the names are
        // gathered as formula input.
        skillsOld.AddRange(PetM.GetPassiveSkill(co));
        if (skillsOld != null && skillsOld.Count > 0)
        {
            foreach (int id in skillsOld)
            {
                Dbase skillInfo = SkillM.GetSkillInfo(id);
                if (skillInfo != null)
                {
                    skillNameS.Add(skillInfo.Query("name", string.Empty));
                }
            }
        }

        string desc = PetM.PetSkillRecommendDesc(co.GetClassID(), skillNameS);

        // An empty class-specific text falls back to the generic formula. Otherwise the
        // class-specific text is prefixed with a heading line that carries the pet's name.
        if (string.IsNullOrEmpty(desc))
        {
            desc = ScriptM.Formula<string>("CALC_PET_SKILL_RECOMMEND_DESC", new object[] { style, devilfinish, skillNameS, co.GetName() });
        }
        else
        {
            desc = string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_1, co.GetName()) + "\n" + desc;
        }
        desc = desc + L.CALC_PET_SKILL_RECOMMEND_DESC_18;
        if (!ancientfinish)
        {
           desc = desc + string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_19, "[8e8e8e]");
        }
        desc = desc + string.Format(L.CALC_PET_SKILL_RECOMMEND_DESC_20, "[ffc75a]");
        desc = desc + L.CALC_PET_SKILL_RECOMMEND_DESC_21;


        
        SkillPanelController.singleton.infoPanel.UpdateText(desc);

        // Any icon selection is cleared, so no skill appears selected while the recommendation is
        // shown.
        if (PetSkillIcon.selectedIcon != null)
        {
            PetSkillIcon.selectedIcon.SetSelected(false);
            PetSkillIcon.selectedIcon = null;
        }

        SkillPanelController.singleton.ClearButton();
        GameObject button = SkillPanelController.singleton.infoPanel.AddButton(SkillPanelController.singleton.skillBookBtn, delegate(int send)
        {   
            fromSkillPanelGoTo = true;
            PetSkillPanel.OpenPanel("prefabs/SkillBookUI/SkillBookUI");
        });
        if (button != null)
        {
            if (ancientfinish)
            {
                GrayCtr.StopGray(button);
            }
            else
            {
                GrayCtr.StartGray(button);
            }
        }
    }

    public static void OpenPanel(string path)
    {
        // The player selector is hidden before the target full-screen UI is opened. The opened
        // prefab is placed under the full-screen hard point.
        PlayerSelector.singleton.Hide();

        FullScreenUICtr.Open(path, delegate(GameObject prefab)
        {
            GameObject hardpoint = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.InstantiateLayer(prefab, hardpoint.transform);
        });
    }

    public static void ShowSkillPanel()
    {
        // This marks a direct return to the skill panel rather than a move out of it.
        fromSkillPanelGoTo = false;
        FullScreenUICtr.Open("prefabs/SkillPanel/SkillPanel", delegate(GameObject prefab)
        {
            // The callback does nothing unless both FunctionSelect and PlayerSelector singletons
            // exist, so the prefab is only attached when it can be shown with the selector.
            if (FunctionSelect.singleton != null && PlayerSelector.singleton != null)
            {
                FunctionSelect.singleton.gameObject.SetActive(true);
                PlayerSelector.singleton.ShowWithEffect();
                FullScreenHardPoint.Attack(prefab);
            }
        });
    }
}
