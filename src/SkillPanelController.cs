/*
 * Drives the skill screen. It builds the info panel and background under the "Panel" child, and
 * listens for skill-type, icon and player selection events. For the user's own rid it switches
 * between the physical, magic and basis panels; for any other rid it shows the pet panel.
 * Selecting an icon stores selectSkillId, shows that skill's description and rebuilds the action
 * buttons: return, learn and degrade for the user, or return, upgrade, refine and forget for a
 * pet. A trigger on the skills, skill_point and stac fields, plus a done hook on MSG_DELETE_SKILL,
 * re-run UpdateSkills. OnDestroy removes these subscriptions under the same instance-id key.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using static Logic.Operation;
using System.Collections.Generic;

public class SkillPanelController : MonoBehaviour
{
	/// <summary>
	/// Rid whose skills are shown. Comparing it with ME.GetRid() decides between user and pet
	/// buttons, and PlayerChanged ignores a rid equal to it.
	/// </summary>
	public string selectedRid;
	public SkillTypeSelector skillTypeSelector;
	public PlayerSkillPanel phyicalPanel;
	public PlayerSkillPanel magicPanel;
	public PetSkillPanel petSkillPanel;
	public BaseSkillPanel baseSkillPanel;
	public SkillConfig skillConfig;
	
	public Texture returnBtn;
	public Texture upBtn;
	public Texture degradeBtn;
	public Texture upBtn1;
	public Texture refineBtn;
	public Texture forgetBtn;
	public Texture skillPoint;
	public Texture gemIcon;
	public Texture learnBtn;
	public Texture skillBookBtn;
	public Texture evaluateBtn;
	public Texture talentBtn;
	public UITexture basePanelBg;
	/// <summary>
	/// The learn button object returned by AddButton in InitUserSkillBtn, used as the anchor for
	/// the hint effect; ClearButton does not reset it.
	/// </summary>
	private GameObject upBtnOb;
	
	public ScrollInfoPanel infoPanel;
	
	/// <summary>
	/// Together with selectPanel, lets SkillTypeChanged skip a request for the type already on
	/// screen.
	/// </summary>
	private SkillPanelType selectType;
	private GameObject selectPanel;
	/// <summary>
	/// Id of the selected skill; 0 means none, and UpdateSkills and the pet handlers stop early on
	/// 0.
	/// </summary>
	public int selectSkillId;
	
	public static SkillPanelController singleton;

	private void Awake()
	{
		Scheduler.Call(delegate {
			singleton = this;

			GameObject infoObPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			GameObject infoOb = GameObjectLoader.InstantiateLayer(infoObPrefab, transform.FindChild("Panel"));
			// The component may be missing from the prefab, which is why later methods check
			// infoPanel for null.
			infoPanel = infoOb.GetComponent<ScrollInfoPanel>();

			GameObject bgPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
			GameObjectLoader.InstantiateLayer(bgPrefab, transform.FindChild("Panel"));
			LoadBg();
			
			if(infoPanel != null) {
				infoPanel.AddAttribInfo("skill_point", skillPoint);
			}
			
			skillTypeSelector.skillTypeChange += SkillTypeChanged;
			SkillIcon.skillIconSelect += SkillIconSelect;
			PetSkillIcon.skillIconSelect += SkillIconSelect;
			SkillConfigIcon.skillIconSelect += SkillIconSelect;

			PlayerSelector.singleton.playerSelected += PlayerChanged;
			
			// The instance id string is the key that OnDestroy passes to RemoveTriggerField, so
			// both calls must use the same key.
			ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(),
			    new string[] {"skills", "skill_point","stac"},
			    new Task(new Task.taskFunc(UpdateSkills)));

			Logic.MsgM.RegisterDoneHook("MSG_DELETE_SKILL", gameObject.GetInstanceID().ToString(),
				(cmd, para) =>
				{
				UpdateSkills(null, null);			
				}
			);
		});
	}

	private void Start()
	{
		Scheduler.Call(delegate
		{
			PlayerChanged(PlayerSelector.singleton.selectedRid);

		});
	}
	
	private void OnDestroy()
	{
		Scheduler.Call(delegate {
			skillTypeSelector.skillTypeChange -= SkillTypeChanged;
			SkillIcon.skillIconSelect -= SkillIconSelect;
			PetSkillIcon.skillIconSelect -= SkillIconSelect;
			SkillConfigIcon.skillIconSelect -= SkillIconSelect;

			if(PlayerSelector.singleton != null)
				PlayerSelector.singleton.playerSelected -= PlayerChanged;

			if(ME.isInGame)
				ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());

			Logic.MsgM.RemoveDoneHook("MSG_DELETE_SKILL", gameObject.GetInstanceID().ToString());
		});
	}
	
	/// <summary>
	/// Matches the Task.taskFunc signature and ignores its arguments. With a rid and skill
	/// selected, it redraws the description, buttons and config, and drops the learn hint once
	/// skill_point is 0.
	/// </summary>
	void UpdateSkills(object para, params object[] param) {
		if(selectedRid == string.Empty || selectSkillId == 0)
			return;
		ShowSkillInfo(selectedRid, selectSkillId);
		SetSkillLearnEnabled(selectSkillId);
		skillConfig.InitSkillConfig(selectedRid);
		if (ME.user.QueryAttrib("skill_point") == 0 && upBtnOb != null) {
			
			EffectHintTool.Get(upBtnOb).DetachEffect();
		}

	}
	
	/// <summary>
	/// With zero skill points it shows a message and sends nothing. Otherwise it records the newbie
	/// step and sends CmdSkillLearn; any resulting change to skills or skill_point reaches
	/// UpdateSkills through the trigger set in Awake.
	/// </summary>
	void LearnBtnClicked(GameObject sender)
	{	
		if (ME.user.QueryAttrib("skill_point") == 0) {
			MessageM.ShowMessage(L.SkillPanelController_1);
			return;
		}
		NewBie.RecordNewbieOp("SkillLearn","skillID:" + selectSkillId);
		CmdSkillLearn.Go(selectSkillId, 1);
	}
	
	/// <summary>
	/// Hides the current panel and the learn hint first. The user's own rid gets the type selector,
	/// and any other rid is treated as a pet. Both paths then reload the skill config for the rid
	/// and unclick the config icon without clearing the static reference.
	/// </summary>
	public void PlayerChanged(string rid)
	{
		if(selectedRid == rid)
			return;
		
		selectedRid = rid;
		if(selectPanel != null)
			selectPanel.SetActive(false);

		if (upBtnOb != null)
			EffectHintTool.Get(upBtnOb).DetachEffect();
		if(rid == ME.GetRid()) {
			if(PetSkillIcon.selectedIcon != null) {
				PetSkillIcon.selectedIcon.SetSelected(false);
				PetSkillIcon.selectedIcon = null;
			}
			skillTypeSelector.gameObject.SetActive(true);
			// Forces the basis panel until both conditions pass; for example, a level 12 user at
			// step 2000 still gets basis.
			if (NewBie.Step < 1400 || ME.user.QueryAttrib("level") < 15)
			{
				SkillTypeSelector.selectedType = SkillPanelType.basis;
			}
			SkillTypeChanged(SkillTypeSelector.selectedType);
		} else {
			if(SkillIcon.selectedIcon != null) {
				SkillIcon.selectedIcon.SetSelected(false);
				SkillIcon.selectedIcon = null;
			}
			
			selectType = SkillPanelType.pet;
			skillTypeSelector.gameObject.SetActive(false);
			
			petSkillPanel.gameObject.SetActive(true);
			petSkillPanel.ShowSkill(rid);
			
			selectPanel = petSkillPanel.gameObject;
		}
		
		skillConfig.InitSkillConfig(rid);
		if(SkillConfigIcon.selectedIcon != null) {
			SkillConfigIcon.selectedIcon.SetClicked(false);
		}
	}
	
	/// <summary>
	/// Shared handler for the SkillIcon, PetSkillIcon and SkillConfigIcon events. The id is stored
	/// even when infoPanel is null. An id of 0 or less blanks the text and disables the buttons,
	/// and only a positive id deselects the base icon.
	/// </summary>
	public void SkillIconSelect(int id)
	{
		PetSkillPanel.selectRecommend = false;
		selectSkillId = id;
		if(infoPanel == null)
			return;

		ClearSelectStatus();

		ShowSkillInfo(selectedRid, id);
		SetSkillLearnEnabled(id);
		if(id > 0 && BaseSkillIcon.selectedIcon != null) {
			BaseSkillIcon.selectedIcon.SetSelected(false);
		}

	}
	/// <summary>
	/// The selected icons are static, so clearing them here affects every panel that reads them.
	/// </summary>
	private void ClearSelectStatus()
	{
		if(SkillIcon.selectedIcon != null) {
			SkillIcon.selectedIcon.SetSelected(false);
			SkillIcon.selectedIcon = null;
		}
		if(PetSkillIcon.selectedIcon != null) {
			PetSkillIcon.selectedIcon.SetSelected(false);
			PetSkillIcon.selectedIcon = null;
		}
		if(SkillConfigIcon.selectedIcon != null) {
			SkillConfigIcon.selectedIcon.SetClicked(false);
			SkillConfigIcon.selectedIcon = null;
		}
	}
	
	/// <summary>
	/// When a skill icon was selected, it is deselected, the text is blanked, buttons 1 and 2 are
	/// disabled and the hint is detached. Values with no case, such as pet, only hide the previous
	/// panel.
	/// </summary>
	public void SkillTypeChanged(SkillPanelType type)
	{
		if(selectType == type && selectPanel != null)
			return;
		
		if(SkillIcon.selectedIcon != null) {
			SkillIcon.selectedIcon.SetSelected(false);
			SkillIcon.selectedIcon = null;
			infoPanel.UpdateText(string.Empty);
			infoPanel.EnableButton(1, false, false);
			infoPanel.EnableButton(2, false, false);
			if (upBtnOb != null)
				EffectHintTool.Get(upBtnOb).DetachEffect();
		}
		
		selectType = type;
		if(selectPanel != null)
			selectPanel.SetActive(false);
		
		switch(selectType)
		{
		case SkillPanelType.phyical:
			selectPanel = phyicalPanel.gameObject;
			phyicalPanel.gameObject.SetActive(true);
			baseSkillPanel.gameObject.SetActive(false);
			phyicalPanel.ShowDefaultSkill();
			break;
		case SkillPanelType.magic:
			selectPanel = magicPanel.gameObject;
			magicPanel.gameObject.SetActive(true);
			baseSkillPanel.gameObject.SetActive(false);
			magicPanel.ShowDefaultSkill();
			break;
		case SkillPanelType.basis:
			selectPanel = baseSkillPanel.gameObject;
			baseSkillPanel.gameObject.SetActive(true);
			baseSkillPanel.ShowDefaultSkill();
			break;
		}
	}

	/// <summary>
	/// Appends each property description after the effect text with commas; for example, "A" with
	/// ["B","C"] gives "A,B,C", and an empty list leaves "A".
	/// </summary>
	private string GetSkillDesc(Char ob, int skillId, int level)
	{
		string desc = SkillM.GetSkillEffectDesc(ob, skillId, level);
		string[] propDescList = SkillM.GetPropDescList(ob, skillId);
		foreach (string s in propDescList)
		{
			desc += "," + s;
		}
		return desc;
	}

	//显示当前技能的描述
	private void ShowSkillInfo(string rid, int skillId)
	{
		// Blanks the text when the rid does not resolve to a Char or the id is not positive.
		if(infoPanel == null)
			return;
		Char ob = Rid.FindObjectByRid(rid) as Char;
		if(ob == null || skillId <= 0)
		{
			infoPanel.UpdateText(string.Empty);
			return;
		}
		infoPanel.UpdateText(SkillM.GetSkillDesc(ob, skillId));
	}

	//是否可以学习此技能，在玩家的技能面板设置升级与降级按钮
	//在宠物的技能面板设置升级、提炼与遗忘按钮
	private void SetSkillLearnEnabled(int skillId)
	{
		// A non-positive id disables all three action buttons and the hint instead.
		if(skillId <= 0)
		{
			DisabledButton();
			return;
		}

		if(selectedRid == ME.GetRid()) {
			ShowUserLearnBtn(skillId);
		} else {
			ShowPetLearnBtn(skillId);
		}
	}
	/// <summary>
	/// The user set from InitUserSkillBtn has fewer buttons than the pet set, so each index is
	/// checked before it is disabled.
	/// </summary>
	public void DisabledButton()
	{
		if (infoPanel.isExsitButton(1))
			infoPanel.EnableButton(1, false, false);
		if (infoPanel.isExsitButton(2))
			infoPanel.EnableButton(2, false, false);	
		if (infoPanel.isExsitButton(3))
			infoPanel.EnableButton(3, false, false);
		if (upBtnOb != null)
			EffectHintTool.Get(upBtnOb).DetachEffect();
	}

	/// <summary>
	/// Rebuilds the pet buttons. Upgrade is enabled only when an upgrade item exists for the
	/// current level, and refine only when a refine item exists. If the rid is not a Property, the
	/// buttons stay as InitPetBtn left them.
	/// </summary>
	private void ShowPetLearnBtn(int skillId)
	{
		if(infoPanel == null)
			return;
		InitPetBtn();
		var pet = Rid.FindObjectByRid(selectedRid) as Property;
		if(pet == null)
			return;
		var level = pet.GetSkill(skillId);
		if(SkillM.GetUpgradeSkillItem(level) > 0)
		{
			infoPanel.EnableButton(1, true, false);
		}else
		{
			infoPanel.EnableButton(1, false, false);
		}
		
		if (SkillM.GetRefineSkillItem() > 0)
		{
			infoPanel.EnableButton(2, true, false); 
		}else
		{
			infoPanel.EnableButton(2, false, false);
		}
	}
	
	/// <summary>
	/// Order of AddButton calls fixes the indexes used elsewhere: the forget cost is set on index
	/// 3, and the refine button runs DegradeBtnClicked.
	/// </summary>
	private void InitPetBtn()
	{
		if(infoPanel == null)
			return;
		infoPanel.ClearButton();
		infoPanel.AddButton(returnBtn, (index) => {
			FunctionSelect.singleton.ClosePanel(null);
			PlayerSelector.singleton.Hide();
		});
		
		infoPanel.AddButton(upBtn1, (index) => {
			UpBtnClicked();
		});
		infoPanel.AddButton(refineBtn, (index) => {
			DegradeBtnClicked();
		});
		infoPanel.AddButton(forgetBtn, (index) => {
			ForgetBtnClicked();
		});
		infoPanel.SetButtonCost(3, COST.PET_FORGET_SKILL_COST, gemIcon);
	}
	
	/// <summary>
	/// Sends the degrade command at once, with no confirmation dialog.
	/// </summary>
	private void DownBtnClicked(GameObject sender)
	{
		CmdSkillDegrade.Go(selectSkillId, 1);
	}
	
	/// <summary>
	/// Builds the confirmation text from the skill colour, name, upgrade item and growth-point
	/// cost, and sends "upgrade" only after the dialog is confirmed.
	/// </summary>
	private void UpBtnClicked()
	{
		
		if(string.IsNullOrEmpty(selectedRid) || selectSkillId == 0)
			return;
		Char ob = Rid.FindObjectByRid(selectedRid) as Char;
		int skillLevel = ob.GetSkill(selectSkillId);
		string desc = string.Format(L.SkillPanelController_2, "[FFFFFF]", SkillM.GetSkillColor(skillLevel), SkillM.GetSkillName(selectSkillId), 
			SkillM.GetUpdateSkillItemName(skillLevel), 
			PropertyDescM.GetExpendGrowthPoint(skillLevel, ob));
		MenuFactory.ShowBoolDialog(string.Empty, desc, delegate (GameObject dialog) {
			SoundPlay.Play("ef_btn_016", false, false);

			CmdOperPetSkill.Go("upgrade", selectedRid, selectSkillId);
		});
		
	}

	private void ForgetBtnClicked()
	{
		if(string.IsNullOrEmpty(selectedRid) || selectSkillId == 0)
			return;
		Char ob = Rid.FindObjectByRid(selectedRid) as Char;
		int skillLevel = ob.GetSkill(selectSkillId);
		string tip = string.Empty;
		// A skill listed in the learn_skill_book mapping adds an extra tip, and then one free
		// baggage slot is required; GetFreePos returning an empty string means none.
		LPCValue skillBooks = ob.Query("learn_skill_book");
		if(skillBooks != null && skillBooks.IsMapping && skillBooks.AsMapping.ContainsKey(selectSkillId))
		{
			tip = L.SkillPanelController_3;
		}
		if(!string.IsNullOrEmpty(tip) && ME.user.baggage.GetFreePos(1) == string.Empty)
		{
			MessageM.ShowMessage(L.SkillPanelController_4);
			return;
		}
		string desc = string.Format(L.SkillPanelController_5, "[df624d]", 
		                            SkillM.skillLevelDesc[skillLevel],
		                            SkillM.GetSkillName(selectSkillId), 
		                            tip,
		                            COST.PET_FORGET_SKILL_COST);
		MenuFactory.ShowBoolDialog(desc, string.Empty, delegate(GameObject dialog) {
			CmdOperPetSkill.Go("forget", selectedRid, selectSkillId);
		});
		
	}
	
	/// <summary>
	/// Any extraction needs one free container slot before the dialog opens; confirming sends the
	/// "extract" operation.
	/// </summary>
	private void DegradeBtnClicked()
	{
		if(string.IsNullOrEmpty(selectedRid) || selectSkillId == 0)
			return;
		
		string pos = ContainerM.GetFreePos(ME.user, 1);
		if(string.IsNullOrEmpty(pos))
		{
			MessageM.ShowMessage(L.SkillPanelController_6);
			return;
		}
		
		Char ob = Rid.FindObjectByRid(selectedRid) as Char;
		int skillLevel = ob.GetSkill(selectSkillId);
		
		string desc = string.Format(L.SkillPanelController_7, "[FFFFFF]", SkillM.GetSkillColor(skillLevel), 
			SkillM.GetSkillName(selectSkillId), 
			COST.PET_DEGRADE_SKILL_COST);
		MenuFactory.ShowBoolDialog("[df624d]" + L.SkillPanelController_8, desc, delegate(GameObject dialog) {

			CmdOperPetSkill.Go("extract", selectedRid, selectSkillId);
		});
		
	}
	
	/// <summary>
	/// Button 1 (learn) is enabled only for an enabled skill below its max level, and the hint
	/// shows only while skill_point is nonzero. Button 2 (degrade) is off at level 0 and on above
	/// level 1.
	/// </summary>
	public void ShowUserLearnBtn(int skillId) 
	{
		
		InitUserSkillBtn();
		int skillLevel = ME.user.GetSkill(skillId);
		int maxlevel = SkillM.GetSkillMaxLevel(skillId);
		if (SkillM.IsSkillEnable(skillId))
		{
			if (skillLevel >= maxlevel)
			{
				infoPanel.EnableButton(1, false, false);
				EffectHintTool.Get(upBtnOb).DetachEffect();
			}
			else
			{
				infoPanel.EnableButton(1, true, false);
				if (ME.user.QueryAttrib("skill_point") != 0) {
				
					EffectHintTool.Get(upBtnOb).AttachEffect("EffectPrefabs/ef_ui_008_1", upBtnOb.transform,
				                          new UnityEngine.Vector3(-162.5f, 49.5f, 0));
				}
			}
		}
		else
		{
			infoPanel.EnableButton(1, false, false);
			EffectHintTool.Get(upBtnOb).DetachEffect();
		}
		if(skillLevel == 0)
		{
			infoPanel.EnableButton(2, false,false);
		}
		else if (skillLevel == 1)
		{
			infoPanel.EnableButton(2, true,false);
			LPCMapping mapping = ME.user.skill.GetAllSkills();
			foreach (int skill in mapping.Keys)
			{
				Dictionary<int,int> dic = SkillM.GetBasicSkillTable(skill);
				if (dic.ContainsKey(skillId))
				{
					infoPanel.EnableButton(2, false,false);
					break;
				}
			}
		}
		else
		{
			infoPanel.EnableButton(2, true,false);
		}
		
		
	}
	
	/// <summary>
	/// ShowUserLearnBtn calls this first because it dereferences upBtnOb. If infoPanel is null,
	/// upBtnOb keeps its previous value.
	/// </summary>
	public void InitUserSkillBtn()
	{
		if(infoPanel == null)
			return;
		infoPanel.ClearButton();
		infoPanel.AddButton(returnBtn, (index) => {
			FunctionSelect.singleton.ClosePanel(null);
			PlayerSelector.singleton.Hide();
		});
		upBtnOb = infoPanel.AddButton(upBtn, (index) => {
			LearnBtnClicked(null);	
		});
		infoPanel.AddButton(degradeBtn, (index) => {
			DownBtnClicked(null);
		});
	}
	
	
	private void LoadBg()
	{
		
		if(basePanelBg == null)
			return;
		// The callback checks the texture again because it may have been destroyed before the
		// download finished.
		ResourceCtr.DownLoad("Textures/Background/skill_bg", (ob) => {
			if(basePanelBg == null)
				return;

			basePanelBg.mainTexture = ob as Texture;
		}, ResourceCtr.PRIORITY.NORMAL, 0);
	}
	
	/// <summary>
	/// Leaves only the return button on the info panel.
	/// </summary>
	public void ClearButton()
	{
		infoPanel.ClearButton();
		infoPanel.AddButton(returnBtn, (index) => {
			FunctionSelect.singleton.ClosePanel(null);
			PlayerSelector.singleton.Hide();
		});
	}
}
