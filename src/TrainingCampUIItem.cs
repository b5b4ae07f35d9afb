/*
 * One skill entry in the training camp. Awake looks up the child objects Level, Icon and Selected,
 * so the prefab must have them. SetSkillLevel loads the skill's level data from GroupM along with
 * its icon. UpdateSkillLevel refreshes the entry after an upgrade and plays an effect. The static
 * selectedItem holds the single selection, and SetSelected updates the description and learn
 * button on TrainingCampUI.singleton.
 */
using UnityEngine;
using Logic;

public class TrainingCampUIItem : MonoBehaviour {
	UILabel levelLabel;
	UITexture icon;
	GameObject selectOb;
	Animation effect;
	public int level;
	public int skillId;
	int addLevel;

	public static TrainingCampUIItem selectedItem = null;
	
	void Awake() {
		levelLabel = transform.FindChild("Level").GetComponent<UILabel>();
        icon = U3DUtil.FindChildDeep(gameObject, "Icon").GetComponent<UITexture>();
		selectOb = transform.FindChild("Selected").gameObject;
	}

	public void SetSkillLevel(int id) {
		skillId = id;
		int iconID = GroupM.GetSkillIcon(id);
		//获取帮派技能等级
		level = GroupM.GetSkillLevel(id);
		addLevel = GroupM.GetSkillAddLevel(id);
		// The bonus level is ignored while the skill is unlearned: level 0 with bonus 2 shows "0",
		// while level 3 with bonus 2 shows "3+2".
		if (level <= 0) {
			addLevel = 0;
		}
		
		if (addLevel > 0) {
			levelLabel.text = level.ToString() + "+" + addLevel.ToString();
		}
		else {
			levelLabel.text = level.ToString();
		}
		
		icon.gameObject.SetActive(false);
		
		ResourceCtr.DownLoad("Textures/skillIcon/skillicon_" + iconID, delegate(UnityEngine.Object texture) {
			if (icon != null) {
				icon.mainTexture = texture as Texture;
				icon.gameObject.SetActive(true);
                icon.MakePixelPerfect();
			}
		});
		//设置技能是否能学习的灰度
		SetItemGray(id, level);
	}

	public void UpdateSkillLevel(int id) {
		level = GroupM.GetSkillLevel(id);
		addLevel = GroupM.GetSkillAddLevel(id);
		if (level <= 0) {
			addLevel = 0;
		}

		if (addLevel > 0) {
			levelLabel.text = level.ToString() + "+" + addLevel.ToString();
		}
		else {
			levelLabel.text = level.ToString();
		}

		SetItemGray(id, level);
		if (icon != null) {
			Vector3 pos = icon.transform.localPosition;
			// The effect sits at the icon's local position, moved 10 units down on z.
			EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ep_ef_ui_022b", icon.transform.parent, new Vector3(pos.x, pos.y, pos.z - 10));
		}

		showLearnBtn();
	}

	private void OnClick() {
		SoundPlay.Play("ef_btn_011");
		SetSelected(true);
	}

	public void SetSelected(bool selected) {
		if (selected) {
			// The previous selection is cleared before being replaced. Selecting the same item
			// again only refreshes the description and button.
			if (selectedItem != null && selectedItem != this) {
				selectedItem.SetSelected(false);
			}
			selectedItem = this;
			TrainingCampUI.singleton.ShowDesc(selectedItem.level);
			showLearnBtn();
        }
        selectOb.SetActive(selected);
	}
	
	//根据玩家的条件判断是否可以学习
	private void showLearnBtn() {
			if(selectedItem != null) {
				// The learn button is enabled according to CanStudy and shows the upgrade cost. It
				// is hidden once the skill reaches its maximum level, so level 5 with a maximum of
				// 5 hides it.
				bool canStudy = CanStudy(selectedItem.skillId, selectedItem.level);
				ScrollInfoPanel infoPanel = TrainingCampUI.singleton.infoPanel;
				//根据条件判断按钮是否可以点击
				infoPanel.EnableButton(1, canStudy);
				//获取升级扣费
				int cost = ScriptM.Formula<int>("CALC_CAMP_SKILL_COST", new object[2] {selectedItem.skillId, selectedItem.level});
                TrainingCampUI.singleton.infoPanel.SetButtonCost(1, cost, TrainingCampUI.singleton.gangMoneyIcon);
				//判断技能是否到达满级，或者点没有人物没有点技能则隐藏升级选项。
				if (selectedItem.level >= GroupM.GetSkillMaxLevel(selectedItem.skillId)) {
					infoPanel.GetButton(1).gameObject.SetActive(false);
				} else {
					infoPanel.GetButton(1).gameObject.SetActive(true);
				}
            }
	}
	//判断技能是否满足升级条件
	private bool CanStudy(int skillId, int SkillLevel) {
		// userLevel defaults to 1 and is read from the GroupInfo level label text. A conversion
		// failure logs an error and keeps 1.
		int userLevel = 1;
		try {
			if (GroupInfo.singleton != null) {
				userLevel = System.Convert.ToInt32(GroupInfo.singleton.levelLabel.text);
			}
                } catch {
            Debug.LogError("强转报错：" + (GroupInfo.singleton.levelLabel != null ? GroupInfo.singleton.levelLabel.text : "null"));
		}
		return ScriptM.Formula<bool>("CAN_STUDY_CAMP_SKILL", new object[3] { userLevel, skillId, SkillLevel });
	}
	//升级技能灰度显示，选中为亮，升级后为亮，当玩家帮派等级满足可升级条件为亮，其他状态为灰。
	private void SetItemGray(int skillId, int skillLevel) {
		// Learned skills at level 1 or above are never grayed. Unlearned skills are grayed unless
		// CAN_STUDY_CAMP_SKILL allows them. When grayed, the label and selection widgets are set
		// back to white after StartGray.
		if (skillLevel >= 1) {
			GrayCtr.StopGray(gameObject);
			return;
		}
		//未选中灰度显示
		bool canStudy = CanStudy(skillId, skillLevel);
		if (canStudy) {
			GrayCtr.StopGray(gameObject);
		} else {
			GrayCtr.StartGray(gameObject);
			if (levelLabel != null) {
				levelLabel.GetComponent<UIWidget>().color = Color.white;
			}
			if (selectOb != null) {
				selectOb.GetComponent<UIWidget>().color = Color.white;
		}
	}
}
}
