/*
 * Drives one slot of the pet skill panel, which acts as one of three kinds: a talent slot
 * (InitTalent), an evaluation slot (InitEvaluate) or a skill slot (InitSkill). A skill slot takes
 * -1 for locked, 0 for empty and a positive id for a learned skill. On a click, talent and
 * evaluation slots write a description into the shared info panel and add one button that opens
 * another full-screen panel. That button is grayed until a named instance is finished. Skill slots
 * report their id through the static skillIconSelect callback. The static selectedIcon field keeps
 * a single selection across all PetSkillIcon instances.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class PetSkillIcon : MonoBehaviour
{
    public delegate void SkillIconSelected(int id);

    public UITexture icon;
    public UILabel level;
    public GameObject iconLock;
    public GameObject iconSelect;

    /// <summary>
    /// The texture the icon has when Awake's scheduled call runs; InitSkill restores it for empty
    /// slots (skillId 0).
    /// </summary>
    private Texture emptyIcon;
    private UIDragItem dragItem;

    public int skillId;
    /// <summary>
    /// Set by InitTalent and cleared by InitSkill. isEvaluate is only ever set, so an evaluation
    /// slot stays one.
    /// </summary>
    private bool isTalent = false;
    private bool isEvaluate = false;

    public string groupName;
    private int evaluateLv;

    /// <summary>
    /// Listeners get the skill id on a skill-slot click, or 0 on a talent or evaluation click.
    /// </summary>
    public static SkillIconSelected skillIconSelect;
    public static PetSkillIcon selectedIcon;

    void Awake()
    {
        Scheduler.Call(delegate
        {
            if (icon != null)
            {
                emptyIcon = icon.mainTexture;
            }

            iconSelect.SetActive(false);
            dragItem = gameObject.GetComponent<UIDragItem>();
            if (dragItem != null)
            {
                dragItem.size = new Vector2(50, 50);
            }
        });
    }
	void OnClick()
	{
        SoundPlay.Play("ef_btn_011", false, false);
        if (isTalent || isEvaluate)
		{
			if(skillIconSelect != null)
			{
				// Listeners are told 0 here, since these slots have no skill id.
				skillIconSelect(0);
			}
            SetSelected(true);

			if(isTalent)
			{
				SkillPanelController.singleton.infoPanel.UpdateText(TalentM.GetTalentGroupDesc(groupName));
                SkillPanelController.singleton.ClearButton();
                // The talent type is stored statically, where PetSkillPanel keeps it for whatever
                // the opened talent UI reads.
                PetSkillPanel.curTypeId = TalentM.GetTypeID(groupName);
                GameObject button = SkillPanelController.singleton.infoPanel.AddButton(SkillPanelController.singleton.talentBtn, delegate(int send)
                {
                    PetSkillPanel.fromSkillPanelGoTo = true;
                    PetSkillPanel.OpenPanel("prefabs/Talent/TalentUI");
                });

                if (button != null)
                {
                    // Graying marks the button as unavailable but leaves the click handler above
                    // attached.
                    if (InstanceM.isFinishMoor(L.MainMenu_1))
                    {
                        GrayCtr.StopGray(button);
                    }
                    else
                    {
                        GrayCtr.StartGray(button);
                    }
                }
			}
			else
			{
                SkillPanelController.singleton.infoPanel.UpdateText(ScriptM.Formula<string>("CALC_PET_EVALUATION_DESC", new object[] {evaluateLv}));
                SkillPanelController.singleton.ClearButton();
                GameObject button = SkillPanelController.singleton.infoPanel.AddButton(SkillPanelController.singleton.evaluateBtn, delegate(int send)
                {   
                    PetSkillPanel.fromSkillPanelGoTo = true;
                    PetSkillPanel.OpenPanel("prefabs/PetStore/PetEvaluation");
                });

                if (button != null)
                {
                    if (InstanceM.isFinishMoor("DevilInstitute"))
                    {
                        GrayCtr.StopGray(button);

                        if (PetM.Evaluateable(PlayerSelector.singleton.selectedRid))
                        {
                            // The effect is attached at a fixed offset from the button, and only
                            // when the selected pet can be evaluated right now.
                            EffectHintTool.Get(button).AttachEffect("EffectPrefabs/ef_ui_008_1", button.transform, new Vector3(-162.5f, 49.5f, 0));
                        }
                        
                    }
                    else
                    {
                        GrayCtr.StartGray(button);
                    }
                }
			}
		
		}
		else
		{
            // Locked slots (-1) ignore clicks. Empty slots (0) still select and send 0 to
            // listeners.
            if (skillId < 0)
                return;
			if(skillIconSelect != null)
			{
				skillIconSelect(skillId);
			}
            SetSelected(true);
		}
	}

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedIcon != null)
            {
                selectedIcon.SetSelected(false);
            }
            selectedIcon = this;
            if (iconSelect != null)
            {
                iconSelect.SetActive(true);
            }
        }
        else if (iconSelect != null)
        {
            iconSelect.SetActive(false);
        }
    }



    public void InitEvaluate(int evaluateLevel)
    {
        isEvaluate = true;
        if (iconLock != null)
        {
            iconLock.SetActive(false);
        }

        // Kept for OnClick, where it is the only argument to the evaluation description formula.
        evaluateLv = evaluateLevel;

        ResourceCtr.DownLoad(
            "Textures/skillIcon/skillicon_friendly",
            delegate(Object textrue)
            {
                if (icon == null)
                    return;
                icon.mainTexture = textrue as Texture;
            }, ResourceCtr.PRIORITY.NORMAL, 0);

        // The "Hint" child is shown exactly when the currently selected pet is evaluable.
        GameObject hint = U3DUtil.FindChild(this.gameObject, "Hint");
        if (hint != null && PlayerSelector.singleton != null)
        {
            hint.SetActive(PetM.Evaluateable(PlayerSelector.singleton.selectedRid));
        }
    }

    public void InitTalent(string groupName)
    {
        isTalent = true;
        this.groupName = groupName;
        if (iconLock != null)
        {
            iconLock.SetActive(false);
        }

        IRow data = TalentM.GetTalentGroupInfo(groupName);
        // If the group has no data, the icon keeps whatever texture it already had.
        if (data == null)
            return;

        ResourceCtr.DownLoad(
            "Textures/skillIcon/skillicon_" + data.Query<int>("icon").ToString(),
            delegate(Object textrue)
            {
                if (icon == null)
                    return;
                icon.mainTexture = textrue as Texture;
            }, ResourceCtr.PRIORITY.NORMAL, 0);


    }

    public void InitSkill(string rid,int skillId)
    {
        // Without iconLock nothing is initialised, not even skillId, so the slot keeps its
        // previous state.
        if (iconLock == null)
        {
            return;
        }

        this.skillId = skillId;
        isTalent = false;
		// Locked slot: empty label and dragging disabled.
		if (skillId == -1)
		{
			iconLock.SetActive(true);
            if (level != null)
            {
                level.text = string.Empty;
            }
            if (dragItem != null)
            {
                dragItem.canDrag = false;
            }
			return;
		}
        iconLock.SetActive(false);
		// Empty but unlocked slot: the startup texture, no label and no dragging.
		if (skillId == 0)
		{
            if (icon != null)
            {
                icon.mainTexture = emptyIcon;
            }
            if (level != null)
            {
                level.text = string.Empty;
            }
            if (dragItem != null)
            {
                dragItem.canDrag = false;
            }
			return;
		}

        ResourceCtr.DownLoad(
            TextureLoader.GetSkillIconTexture(skillId),
            delegate(Object textrue)
            {
                if (icon != null)
                {
                    icon.mainTexture = textrue as Texture;
                }
                    
            }, ResourceCtr.PRIORITY.NORMAL, 0);

        Char character = Rid.FindObjectByRid(rid) as Logic.Char;


        string cap = string.Empty;
        // When the rid resolves to no Char, the texture load is already requested, but the label
        // and the drag state keep their old values.
        if (character == null)
            return;
        // The label shows the base level plus the fixed-over-base difference; for example,
        // GetSkill 4 and GetFixedSkill 6 give "4+2", and if fixed is not larger only "4" is shown.
        if (character.GetFixedSkill(skillId) > character.GetSkill(skillId))
        {
            cap = "+" + (character.GetFixedSkill(skillId) - character.GetSkill(skillId));
        }
        if (level != null)
        {
            level.text = string.Format("{0}{1}", character.GetSkill(skillId), cap);
        }

        if (dragItem != null)
        {
            dragItem.canDrag = true;
        }
    }

}
