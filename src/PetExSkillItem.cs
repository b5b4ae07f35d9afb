/*
 * Displays one pet extra-skill slot. Awake finds the child widgets and saves the icon's starting
 * texture as the empty image. SetData fills the name, level and icon from the skill's config row.
 * A click marks this slot in the static PetExSkillUI.selectedItem, turns off the previous slot's
 * highlight and asks the panel to show this skill's description.
 */
using UnityEngine;

public class PetExSkillItem : MonoBehaviour
{
	UITexture icon;
	UILabel nameLab;
	UILabel levelLab;
	GameObject selectOb;
	Texture emptyTex;
	public int skillID;
	
	void Awake()
	{
		nameLab = U3DUtil.FindChild(gameObject, "Name").GetComponent<UILabel>();
		levelLab = U3DUtil.FindChild(gameObject, "Level").GetComponent<UILabel>();
		selectOb = U3DUtil.FindChild(gameObject, "Select");
		selectOb.SetActive(false);
		
		icon = U3DUtil.FindChild(gameObject, "Icon").GetComponent<UITexture>();
		// Kept so that SetData can put the placeholder back when it gets a non-positive skill ID.
		emptyTex = icon.mainTexture;
	}
	
	public void SetData(int skillID, int level)
	{
		// Zero or negative IDs clear the slot and reset skillID to 0 without a config lookup.
		if (skillID <= 0)
		{
			this.skillID = 0;
			icon.mainTexture = emptyTex;
			nameLab.text = string.Empty;
			levelLab.text = string.Empty;
			return;
		}
		
		this.skillID = skillID;
		
		IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skillID);
		// The icon loads asynchronously. The callback rechecks icon because the item may be
		// destroyed before the download ends.
		ResourceCtr.DownLoad("Textures/skillIcon/skillicon_" + row.Query<int>("icon"), delegate (UnityEngine.Object ob){
			if (icon != null)
				icon.mainTexture = ob as Texture;
		}, ResourceCtr.PRIORITY.NORMAL, 0);
		
		string color = ColorLPC.GetNGUIColor(row.Query<int>("color"));
		string name = row.Query<string>("name");
		nameLab.text = color + name;
		// For example, level 2 with upgrade_time 5 shows "2/5".
		levelLab.text = string.Format("{0}/{1}", level, row.Query<int>("upgrade_time"));
	}
	
	void OnClick()
	{
		SetSelected();
	}
	
	public void SetSelected()
	{
		if (PetExSkillUI.selectedItem != null)
		{
			PetExSkillUI.selectedItem.selectOb.SetActive(false);
		}
		selectOb.SetActive(true);
		PetExSkillUI.selectedItem = this;
		PetExSkillUI.singleton.ShowInfo(skillID);
	}
}
