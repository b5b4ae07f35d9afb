/*
 * Shows the physical, magic and basis skill-type buttons, marks the chosen one by toggling its
 * "Select" child, and raises skillTypeChange with that type. selectedType is static, so the choice
 * outlives this component and can also be set by the skill panel. Start reselects it: unset picks
 * physical, magic picks magic, and anything else picks basis. Start also labels the physical and
 * magic buttons from the user's style and loads their icons. Below level 15 they get a locked icon
 * and lose their colliders, and at exactly level 15 a one-time unlock effect plays.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class SkillTypeSelector : MonoBehaviour
{
	public delegate void SkillTypeChange(SkillPanelType type);
	
	public CButton phyicalBtn;
	public CButton magicBtn;
	public CButton baseBtn;
	public UILabel phyicalName;
	public UILabel magicName;
	public UILabel baseName;
	public UITexture phyicalIcon;
	public UITexture magicIcon;
	public SkillTypeChange skillTypeChange;

	/// <summary>
	/// The highlighted button; a click on it again is ignored.
	/// </summary>
	private GameObject selectBtn;
	/// <summary>
	/// Zero means no type has been chosen yet.
	/// </summary>
	public static SkillPanelType selectedType = 0;
	
	/// <summary>
	/// Texture cache keyed by icon name and filled by the download callbacks.
	/// </summary>
	Dictionary<string, Texture> skillTypeIcon = new Dictionary<string, Texture>();	
	/// <summary>
	/// Read by indexer, so the style name from PlayerStyle.DescEN must be one of these five
	/// prefixes.
	/// </summary>
	Dictionary<string, object> skillTypeName = GameUtil.NewMapping(
		"CyclopsMagic", L.SkillTypeSelector_1,
		"CyclopsPhyical", L.SkillTypeSelector_2,
		"MummyMagic", L.SkillTypeSelector_3,
		"MummyPhyical", L.SkillTypeSelector_4,
		"SoulSamuraiMagic", L.SkillTypeSelector_5,
		"SoulSamuraiPhyical", L.SkillTypeSelector_6,
		"VampireMagic", L.SkillTypeSelector_7,
		"VampirePhyical", L.SkillTypeSelector_8,
		"WitchMagic", L.SkillTypeSelector_9,
		"WitchPhyical", L.SkillTypeSelector_10
		);

	private int myLevel {
		get {
			return ME.user.QueryAttrib("level");
		}
	}

	private void Awake()
	{
		Scheduler.Call(delegate {
			phyicalBtn.ClickHandler += (sender) => {
				ButtonClicked(sender, SkillPanelType.phyical);		
			};		
			magicBtn.ClickHandler += (sender) => {
				ButtonClicked(sender, SkillPanelType.magic);
			};		
			baseBtn.ClickHandler += (sender) => {
					ButtonClicked(sender, SkillPanelType.basis);
			};
			baseName.text = L.SkillTypeSelector_11;		
		});		
	}
	
	private void ButtonClicked(GameObject sender, SkillPanelType type)
	{
		
		if(selectBtn == sender)
			return;
		if(selectBtn != null)
			U3DUtil.FindChild(selectBtn, "Select").SetActive(false);
		selectBtn = sender;
		
		// Set before the event is raised, so handlers reading selectedType see the new value.
		selectedType = type;
		
		U3DUtil.FindChild(selectBtn, "Select").SetActive(true);
		if(skillTypeChange != null)
			skillTypeChange(type);
	}
	
	private void Start()
	{
		Scheduler.Call(delegate {
			GetPhyMagIcon();
			if(selectedType == 0 ) {
				ButtonClicked(phyicalBtn.gameObject, SkillPanelType.phyical);
			} else if(selectedType == SkillPanelType.magic) {
				ButtonClicked(magicBtn.gameObject, SkillPanelType.magic);
			} else {
				ButtonClicked(baseBtn.gameObject, SkillPanelType.basis);
			}	
			UnLockPhyMag();
		});
	}
	
	private void GetPhyMagIcon()
	{		
		int style = ME.user.Query<int>("style");
		string styleName = PlayerStyle.DescEN(style);
		phyicalName.text = skillTypeName[styleName + "Phyical"].ToString();
		magicName.text = skillTypeName[styleName + "Magic"].ToString();	
		//初始得到物理图标 锁定未开放物理系
		if (phyicalIcon != null) {
			string nameTypePhyical = "skillIcon_" + styleName + "Phyical";
			int initLevel = 15;
			// Below level 15 the physical button gets the locked texture and its Name label is
			// emptied.
			if (myLevel < initLevel) {
				ResourceCtr.DownLoad("Textures/skillIcon/skillType/" + "skillIcon_Locked", (ob) => {
					// Unity reports a destroyed component as null, so a late callback does
					// nothing.
					if(this == null)
						return;
					phyicalIcon.mainTexture = ob as Texture;
					skillTypeIcon["skillIcon_Locked"] = phyicalIcon.mainTexture;
				}, ResourceCtr.PRIORITY.NORMAL, 0);
				GameObject go = U3DUtil.FindChild(phyicalBtn.gameObject,"Name");
				if(go != null && go.GetComponent<UILabel>() != null)
				{
					go.GetComponent<UILabel>().text = string.Empty;
				}
			} else {
				if (skillTypeIcon != null && skillTypeIcon.ContainsKey(nameTypePhyical)) {
					phyicalIcon.mainTexture = skillTypeIcon[nameTypePhyical];
				} else {				
					ResourceCtr.DownLoad("Textures/skillIcon/skillType/" + nameTypePhyical, (ob) => {
						if(this == null)
							return;
						phyicalIcon.mainTexture = ob as Texture;
						skillTypeIcon[nameTypePhyical] = phyicalIcon.mainTexture;
					}, ResourceCtr.PRIORITY.NORMAL, 0);
				}
			}
		}
		if (magicIcon != null) {
			string nameTypeMagic = "skillIcon_" + styleName + "Magic";
			int initLevel = 15;
			if (myLevel < initLevel) {
				// The locked texture is only cached here if the physical download has already
				// completed; otherwise it is downloaded again.
				if (skillTypeIcon.ContainsKey("skillIcon_Locked")) {
					magicIcon.mainTexture = skillTypeIcon["skillIcon_Locked"];
				} else {
					ResourceCtr.DownLoad("Textures/skillIcon/skillType/" + "skillIcon_Locked", (ob) => {
						if(this == null)
							return;
						magicIcon.mainTexture = ob as Texture;
						skillTypeIcon["skillIcon_Locked"] = magicIcon.mainTexture;
					}, ResourceCtr.PRIORITY.NORMAL, 0);
				}		
				GameObject go = U3DUtil.FindChild(magicBtn.gameObject,"Name");
				if(go != null && go.GetComponent<UILabel>() != null)
				{
					go.GetComponent<UILabel>().text = string.Empty;
				}	
			} else {
				if (skillTypeIcon != null && skillTypeIcon.ContainsKey(nameTypeMagic)) {
					magicIcon.mainTexture = skillTypeIcon[nameTypeMagic];
				} else {				
					ResourceCtr.DownLoad("Textures/skillIcon/skillType/" + nameTypeMagic, (ob) => {
						if(this == null)
							return;
						magicIcon.mainTexture = ob as Texture;
						skillTypeIcon[nameTypeMagic] = magicIcon.mainTexture;
					}, ResourceCtr.PRIORITY.NORMAL, 0);
				}
			}
		}
		// At level 15 and above, each button without a collider gets an 88 by 88 by 1 collider;
		// below that, existing colliders are destroyed.
		if (myLevel >= 15 ) {
			if (phyicalBtn != null && (phyicalBtn.gameObject.GetComponent<BoxCollider>() == null)) {
				phyicalBtn.gameObject.AddComponent<BoxCollider>().size = new Vector3(88, 88,1);
			}
			if (magicBtn != null && (magicBtn.gameObject.GetComponent<BoxCollider>() == null)) {
				
				magicBtn.gameObject.AddComponent<BoxCollider>().size = new Vector3(88, 88 ,1);
			}
		} else {
			if (phyicalBtn != null && phyicalBtn.gameObject.GetComponent<BoxCollider>() != null) {
				Destroy(phyicalBtn.gameObject.GetComponent<BoxCollider>());
			}
			if (magicBtn != null && magicBtn.gameObject.GetComponent<BoxCollider>() != null) {
				Destroy(magicBtn.gameObject.GetComponent<BoxCollider>());
			}
		}
	}	
	private void UnLockPhyMag()
	{
		//玩家技能解开  播放提示
		if(myLevel == 15 && SkillBtnHint.isUnLockHint)
		{
			EffectHintTool.Get(magicIcon.gameObject).AddEffects("EffectPrefabs/ep_ef_ui_020", magicIcon.transform);
			EffectHintTool.Get(phyicalIcon.gameObject).AddEffects("EffectPrefabs/ep_ef_ui_020",phyicalIcon.transform);
			SkillBtnHint.isUnLockHint = false;
		}
	}
}
