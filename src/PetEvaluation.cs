/*
 * Drives the pet evaluation screen: a PetStore page that lists pets and shows how close the
 * selected pet is to its next evaluation rank, with visit, gift and evaluate actions. InitOnAwake
 * builds the background and info panel, wires the return, visit, gift and paging buttons, and
 * registers UpdateCost on the user's visit and gift fields so the button states follow data
 * changes. Selecting a pet (SelectedRole) rebuilds the evaluate button in info panel slot 1 and
 * moves a per-pet trigger on evaluate_level that refreshes cost, requirements and description. The
 * pet-derived properties resolve from selectedRid on every read, so they give 0 or null when
 * nothing is selected.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public class PetEvaluation : PetStore
{
    public Texture evaluationIcon;
    public Texture friendlyIcon;
    public Texture gemIcon;

    public GameObject seeBtn;
    public GameObject giftBtn;

    public UITexture halfIcon;
    public string halftId;

	public PetSacrificeItem geter;

	public UILabel petName;
	public UILabel requestDesc;

    /// <summary>
    /// Set to true in InitOnAwake and back to false in ClearOnDestroy.
    /// </summary>
    public static bool isPetEvaluation = false;    

    /// <summary>
    /// Looks the selected pet up by rid on every access; null when no rid is selected or the found
    /// object is not a Monster.
    /// </summary>
    private Logic.Monster pet
    {
        get
        {
            if (!string.IsNullOrEmpty(selectedRid))
            {
                return Logic.Rid.FindObjectByRid(selectedRid) as Logic.Monster;
            }
            return null;
        }
    }

    /// <summary>
    /// Evaluation level of the selected pet, 0 when there is no pet or it has no evaluate_level
    /// field.
    /// </summary>
    private int evaluateLv
    {
        get
        {
            if (pet != null && pet.Query("evaluate_level") != null)
            {
                return pet.QueryAttrib("evaluate_level");
            }
            return 0;
        }        
    }

    /// <summary>
    /// Raw evaluate_prop value of the selected pet, or null when there is no pet or no such field.
    /// </summary>
    private LPCValue petInfo
    {
        get
        {
            if (pet != null && pet.Query("evaluate_prop") != null)
            {
                return pet.Query("evaluate_prop");
            }
            return null;
        }
    }

    /// <summary>
    /// Gift count taken from the times entry of the user's gift_oracle_info mapping; 0 when the
    /// field is missing, is not a mapping or has no times entry.
    /// </summary>
    private int giftTimes
    {
        get
        {
            LPCValue gift = ME.user.Query("gift_oracle_info");
            if (gift != null && gift.IsMapping && gift.AsMapping["times"] != null)
            {
                return gift.AsMapping["times"].AsInt;
            }
            return 0;
        }
    }

    protected override void InitOnAwake()
    {
        // Registers this screen as the shared PetStore instance before the pet list is built.
        PetStore.singleton = this;
        
        GameObject backgroud = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
        GameObjectLoader.InstantiateLayer(backgroud, transform.FindChild("Panel"));
        isPetEvaluation = true;

        LoadHalfIcon();

        GameObject infoGameObject = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        GameObject backGameObject = GameObjectLoader.InstantiateLayer(infoGameObject, transform);
        
        infoPanel = backGameObject.GetComponent<ScrollInfoPanel>();
        // The return button goes to the skill panel when PetSkillPanel.fromSkillPanelGoTo is set,
        // otherwise to the world map.
        infoPanel.AddButton(returnBtn, new ScrollInfoPanel.ButtonClickCallBack( index =>
        {
            if (PetSkillPanel.fromSkillPanelGoTo)
            {
                PetSkillPanel.ShowSkillPanel();
            }
            else
            {
                WorldMapControl.Show();
            }
        }) );
        infoPanel.AddAttribInfo("oracle_friendly", friendlyIcon);
        infoPanel.AddAttribInfo("gem", gemIcon);
        SetBtnEvent();
        // Called once directly with null arguments to set up the visit and gift buttons before any
        // trigger has fired.
        UpdateCost(null, null);

        InitMaxPage();
        InitPets();
        InitPetInfo();

        // The key includes the instance ID so ClearOnDestroy removes only this screen's trigger;
        // UpdateCost reruns whenever visit_time or gift_oracle_info changes, for example after a
        // visit or gift command.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "cost", new string[] { "visit_time", "gift_oracle_info" }, new Task(UpdateCost));

        // Paging wraps around: with MAX_PAGE 3, page 2 goes to page 0; InitPetInfo then resets the
        // info area.
        pageUp.ClickHandler += go =>
        {
            pageNum += 1;
            if (pageNum >= MAX_PAGE)
            {
                pageNum = 0;
            }
            ShowPets(pageNum);
            InitPetInfo();
        };

        // Wraps the other way: page 0 goes to MAX_PAGE - 1.
        pageDown.ClickHandler += go =>
        {
            pageNum -= 1;
            if (pageNum < 0)
            {
                pageNum = MAX_PAGE - 1;
            }
            ShowPets(pageNum);
            InitPetInfo();
        };
    }


    /// <summary>
    /// Hides the half-body icon until the texture named by halftId has downloaded, then shows it at
    /// 0.4 alpha.
    /// </summary>
    private void LoadHalfIcon()
    {
        if (halfIcon != null)
        {
            halfIcon.alpha = 0;
            ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + halftId, (textureobj) =>
            {
                halfIcon.mainTexture = textureobj as Texture;
                halfIcon.alpha = 0.4f;
            }, ResourceCtr.PRIORITY.NORMAL, 0);
        }
    }


    private void SetBtnEvent()
    {
        if (seeBtn != null)
        {
            CButton btn = GetBtn(seeBtn);
            if (btn != null)
            {
                btn.ClickHandler += HandleMoneyBtnClickHandler;
            }
        }

        if (giftBtn != null)
        {
            CButton btn = GetBtn(giftBtn);
            if (btn != null)
            {
                btn.ClickHandler += HandleGemBtnClickHandler;
            }
        }
    }

    /// <summary>
    /// The clickable part is a child named bg; returns null when that child or its CButton is
    /// missing, and SetBtnEvent then leaves that button unwired.
    /// </summary>
    private CButton GetBtn(GameObject o)
    {
        GameObject cBtnImage = U3DUtil.FindChild(o, "bg");
        if (cBtnImage != null && cBtnImage.GetComponent<CButton>() != null)
        {
            return cBtnImage.GetComponent<CButton>();
        }
        return null;
    }

    /// <summary>
    /// Visit button: greyed once visit_time is positive; its tip shows the friendly value from the
    /// formula with argument 0, a remaining count of 1 or 0, and the first color tag when used up.
    /// Gift button: with maxDailyGiftTimes 5 and giftTimes 2, 3 remain, so it stays active, and
    /// both cost and tip use formula argument 3, the number of the next gift.
    /// </summary>
    private void UpdateCost(object para, object[] list)
    {
        if (seeBtn != null)
        {
            int visit = ME.user.QueryAttrib("visit_time");
            if (visit > 0)
            {
                GrayCtr.StartGray(seeBtn);
            }
            else
            {
                GrayCtr.StopGray(seeBtn);
            }
            GameObject cost = U3DUtil.FindChild(seeBtn, "Tips");
            if (cost != null)
            {
                UILabel label = cost.GetComponent<UILabel>();
                if (label != null)
                {
                    label.text = string.Format(L.PetEvaluation_1, ScriptM.Formula<int>("CALC_PET_FRIENDLY_VALUE", 0), visit > 0 ? 0 : 1, visit > 0 ? "[8e8e8e]" : "[ffc75a]");

                }
            }
        }

        if (giftBtn != null)
        {
            if (PetM.maxDailyGiftTimes - giftTimes <= 0)
            {
                GrayCtr.StartGray(giftBtn);
            }
            else
            {
                GrayCtr.StopGray(giftBtn);
            }
            GameObject cost = U3DUtil.FindChild(giftBtn, "cost");
            if (cost != null)
            {
                UILabel label = cost.GetComponent<UILabel>();
                if (label != null)
                {
                    label.text = ScriptM.Formula<int>("CALC_PET_GIFTS_COST", giftTimes + 1).ToString();
                }
            }

            GameObject tips = U3DUtil.FindChild(giftBtn, "Tips");
            if (tips != null)
            {
                UILabel label = tips.GetComponent<UILabel>();
                if (label != null)
                {
					label.text = string.Format(L.PetEvaluation_2, ScriptM.Formula<int>("CALC_PET_FRIENDLY_VALUE", giftTimes + 1), PetM.maxDailyGiftTimes - giftTimes, PetM.maxDailyGiftTimes - giftTimes <= 0 ? "[8e8e8e]" : "[ffc75a]");

                }
            }
        }
    }

    /// <summary>
    /// Trigger callback for evaluate_level on the selected pet; after an evaluation it refreshes
    /// the evaluate cost, the requirement text and the description.
    /// </summary>
    private void UpdateEvaluateCost(object para, object[] list)
    {
        ControlEvaluateBtn();
        ShowRequestDesc(selectedRid);
        ShowInfoDesc(selectedRid);
    }

    private void HandleGemBtnClickHandler(GameObject sender)
    {
        // Checked before the command is sent; at the limit only a message is shown.
        if (giftTimes >= PetM.maxDailyGiftTimes)
        {
            MessageM.ShowMessage(L.PetEvaluation_3);
            return;
        }
        Operation.CmdGiftOracle.Go();
    }

    private void HandleMoneyBtnClickHandler(GameObject sender)
    {
        // A positive visit_time means the visit is used up, so only a message is shown.
        int visit = ME.user.QueryAttrib("visit_time");
        if (visit > 0)
        {
            MessageM.ShowMessage(L.PetEvaluation_4);
            return;
        }
        Operation.CmdVisitOracle.Go();
    }

    private void EvaluatPet(string petRid)
    {
        // An empty rid, as when no pet is selected, sends nothing.
        if (!string.IsNullOrEmpty(petRid))
        {
            Operation.CmdPetEvaluate.Go(petRid);
        }
    }

    /// <summary>
    /// Works on info panel slot 1, which SelectedRole fills with the evaluate button. At
    /// maxPetEvaluateLv the button is disabled; below it the cost of the next level (evaluateLv +
    /// 1) is shown with the friendly icon, but only when that cost is positive.
    /// </summary>
    private void ControlEvaluateBtn()
    {
        if (infoPanel.isExsitButton(1))
        {
            if (evaluateLv >= PetM.maxPetEvaluateLv)
            {
                infoPanel.EnableButton(1, false, false);
            }
            else
            {
                int money = ScriptM.Formula<int>("CALC_PET_EVALUATION_COST", evaluateLv + 1);
                if (money > 0)
                {
                    infoPanel.SetButtonCost(1, money, friendlyIcon);
                }
            }
        }
    }

    protected override void InitOnStart()
    {
        UpdateSp(null, null);
        ShowPets(pageNum);
    }    

    protected override void ClearOnDestroy()
    {
        isPetEvaluation = false;
        ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "cost");
        if (pet != null)
        {
            // Same key suffix that SelectedRole registers on the selected pet.
            pet.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "evaluateCost");
        }
    }

    /// <summary>
    /// Runs when a pet is picked: drops the previous trigger, clears slot 1 and re-adds the
    /// evaluate button, whose callback reads selectedRid at click time rather than the rid
    /// argument.
    /// </summary>
    protected override void SelectedRole(string rid)
    {

        if (pet != null)
        {
            pet.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "evaluateCost");
        }

        if (infoPanel.isExsitButton(1))
        {
            infoPanel.ClearButton(1);
        }
        infoPanel.AddButton(evaluationIcon, new ScrollInfoPanel.ButtonClickCallBack(index =>
        {
            EvaluatPet(selectedRid);
        }));

        ControlEvaluateBtn();
        ShowInfoDesc(rid);
        ShowRequestDesc(rid);
        // Registered last, so later evaluate_level changes on this pet call UpdateEvaluateCost.
        pet.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "evaluateCost", new string[] { "evaluate_level" }, new Task(UpdateEvaluateCost));


    }

    private void ShowInfoDesc(string rid)
    {
        // The description comes from a formula keyed only by the current evaluation level.
        string des = ScriptM.Formula<string>("CALC_PET_EVALUATION_DESC", evaluateLv);
        infoPanel.UpdateText(des);
    }

    private void ShowRequestDesc(string rid)
    {
        if (requestDesc != null)
        {
            // At the top level the name gets a fixed color tag and the requirement text is
            // replaced by a single message.
            if (evaluateLv >= PetM.maxPetEvaluateLv)
            {
                if (petName != null)
                {
                    petName.text = string.Format("{2}{0}（{1}）", pet.GetName(), starNum(), "[e4751b]");
                }

				requestDesc.text = L.PetEvaluation_5;
            }
            else
            {
                // Requirements come from the config row for the next rank, evaluateLv + 1; when no
                // such row exists the labels keep their previous text.
                IRow row = GameConfig_pet_evaluate.instance.FindByKey("rank",evaluateLv + 1);
                if (row != null)
                {
                    int highProperty = row.Query<int>("high_property");
                    int lowProperty = row.Query<int>("low_property");
                    int skillScore = row.Query<int>("skill_score");

                    List<string> dimensionsList = new List<string>();
                    dimensionsList.Add("str");
                    dimensionsList.Add("int");
                    dimensionsList.Add("dex");
                    dimensionsList.Add("vit");

                    // Each of the four dimensions is the base formula plus the other-dimensions
                    // formula, tracked from starting bounds 0 and 200: values 50, 80, 30 and 60
                    // give high 80 and low 30, while a lowest value above 200 still reads 200.
                    int highProp = 0;
                    int lowProp = 200;
                    foreach (string dm in dimensionsList)
                    {
                        int attrib = ScriptM.Formula<int>("CALC_PET_DIMENSIONS", pet, dm);
                        attrib = attrib + ScriptM.Formula<int>("CALC_PET_OTHER_DIMENSIONS", pet, dm);
                        if (attrib > highProp)
                        {
                            highProp = attrib;
                        }
                        if (attrib < lowProp)
                        {
                            lowProp = attrib;
                        }
                    }
                    // Skill total: a positive integer value adds itself, otherwise a mapping's
                    // level entry is added; values 3 and {level: 2} sum to 5.
                    int petSkill = 0;
                    LPCValue skillValue = pet.Query("skills");
                    if (skillValue != null && skillValue.IsMapping)                        
                    {
                        foreach (LPCValue t in skillValue.AsMapping.Values)
                        {
                            if (t.AsInt > 0)
                            {
                                petSkill += t.AsInt;
                            }
                            else if (t.IsMapping && t.AsMapping["level"] != null)
                            {
                                petSkill += t.AsMapping["level"].AsInt;
                            }
                        }
                    }
                    if (petName != null)
                    {
                        string color = string.Empty;
                        // Name color by level: above 9, above 6 and above 3 each get their own
                        // tag; levels 0 to 3 get no tag.
                        int level = evaluateLv;
                        if (level > 9)
                        {
                            color = "[df624d]";
                        }
                        else if (level > 6)
                        {
                            color = "[ffc75a]";
                        }
                        else if (level > 3)
                        {
                            color = "[46bfb8]";
                        }
                        petName.text = string.Format("{2}{0}（{1}）", pet.GetName(), starNum(), color);
                    }

                    string text = string.Empty;
                    // Each line pairs the rank requirement with the pet's value and uses the first
                    // color tag when the requirement is larger, meaning it is not yet met.
                    text += string.Format(L.PetEvaluation_6, highProperty, highProp, highProperty > highProp ? "[df624d]" : "[ffc75a]");
                    text += string.Format(L.PetEvaluation_7, lowProperty, lowProp, lowProperty > lowProp ? "[df624d]" : "[ffc75a]");
                    text += string.Format(L.PetEvaluation_8, skillScore, petSkill, skillScore > petSkill ? "[df624d]" : "[ffc75a]");

                    requestDesc.text = text;
                }
            }
        }
        
    }

    /// <summary>
    /// One star per config row, filled for the first evaluateLv rows: with 10 rows and level 3 it
    /// gives three filled stars followed by seven empty ones.
    /// </summary>
    private string starNum()
    {
        string star = string.Empty;
        for (int i = 0; i < GameConfig_pet_evaluate.instance.Count; i++)
        {            
            if (i < evaluateLv)
            {
                star += '★';
            }
            else
            {
                star += '☆';
            }
        }
        return star;
    }

    /// <summary>
    /// Restores the placeholder texts and clears the info panel and evaluate button, so after a
    /// page change no earlier pet's data stays on screen.
    /// </summary>
    private void InitPetInfo()
    {
        if (petName != null)
        {
			petName.text = L.PetEvaluation_9;
        }

        if (requestDesc != null)
        {
			requestDesc.text = L.PetEvaluation_10;
        }

        infoPanel.Clear();
        if (infoPanel.isExsitButton(1))
        {
            infoPanel.ClearButton(1);
        }
    }
}
