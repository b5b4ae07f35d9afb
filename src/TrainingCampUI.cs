/*
 * Guild training camp screen for upgrading camp skills. Awake sets the singleton at once, then
 * defers the rest: loading images, building an info panel with gang_money and gem displays, and
 * adding a return button and a learn button. It then attaches a TrainingCampUIItem to each entry
 * in items and listens for MSG_CAMP_SKILL_UPGRADE_RESULT to refresh. The selection lives in the
 * static TrainingCampUIItem.selectedItem, and TrainingCampUIItem drives the learn button through
 * infoPanel button index 1.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;

public class TrainingCampUI : MonoBehaviour {
	public UILabel LevelLable;
	public UITexture image;
	public UITexture backGround;
	public string backGroundId;

	public ScrollInfoPanel infoPanel;
	public Texture returnIcon;
	public Texture learnIcon;
	public Texture gangMoneyIcon;
	public Texture gemIcon;
	public List<GameObject> items;
	TrainingCampUIItem selectedItem { get { return TrainingCampUIItem.selectedItem; } }
	/// <summary>
	/// This returns 0 when nothing is selected.
	/// </summary>
	public int selectedId {
		get {
			if (selectedItem != null)
				return selectedItem.skillId;
			return 0;
		}
	}

	public static TrainingCampUI singleton;
	static private Scheduler.SafeCallFunc cgs = null;

	void Awake() {
		// The singleton is set outside the deferred call, so it is available as soon as Awake
		// runs.
		singleton = this;

		Scheduler.Call(delegate() {
			InitLoad();

			GameObject infoPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			GameObject panel = GameObjectLoader.InstantiateLayer(infoPrefab, transform);
			infoPanel = panel.GetComponent<ScrollInfoPanel>();
			infoPanel.AddAttribInfo("gang_money", gangMoneyIcon);
			infoPanel.AddAttribInfo("gem", gemIcon);

			GameObject background = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
			GameObjectLoader.InstantiateLayer(background, transform.FindChild("Panel"));

            infoPanel.AddButton(returnIcon, delegate(int index) {
				Operation.CmdGroupInfo.Go();
				GameObject.Destroy(gameObject);
			});
			infoPanel.AddButton(learnIcon, delegate(int index) {
                UpgradeSkill();
			});
	
			for (int i = 0; i < items.Count; i++) {
				TrainingCampUIItem item = items[i].AddComponent<TrainingCampUIItem>();
				// Skill IDs start at 1, so items[0] gets skill 1.
				item.SetSkillLevel(i + 1);
			}

			ShowMySkillLevel();
			
			MsgM.RegisterDoneHook("MSG_CAMP_SKILL_UPGRADE_RESULT", "TrainingCampUI.cs", delegate(string cmd, Logic.LPC.LPCValue para) {
				ShowMySkillLevel();
			});
		});
	}

	private void InitLoad() {
		if (image != null) {
			// The portrait stays invisible at alpha 0, and the background stays hidden, until each
			// texture arrives.
			image.alpha = 0f;
			ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + L.TrainingCampUI_6, delegate(UnityEngine.Object ob) {
				if (image == null)
					return;

				image.mainTexture = ob as Texture;
				image.alpha = 1f;
			});
		}

		if (backGround != null) {
			backGround.gameObject.SetActive(false);
			ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + backGroundId, delegate(UnityEngine.Object ob) {
				if (backGround == null)
					return;

				backGround.mainTexture = ob as Texture;
				backGround.gameObject.SetActive(true);
			});
		}
	}

	void OnDestroy() {
		Scheduler.Call(delegate() {
			MsgM.RemoveDoneHook("MSG_CAMP_SKILL_UPGRADE_RESULT", "TrainingCampUI.cs");
		});
	}
	
	private void ShowMySkillLevel() {
		LevelLable.text = string.Format(L.TrainingCampUI_4, GroupM.GetGroupLevel().ToString());
		if (selectedItem != null) {
			selectedItem.UpdateSkillLevel(selectedItem.skillId);
		}
		else {
			// With nothing selected, the first item gets selected, which fills the description and
			// the learn button.
			items[0].GetComponent<TrainingCampUIItem>().SetSelected(true);
		}
	}

	private void UpgradeSkill() {
		// The cost comes from a script formula given the skill ID and current level. It is checked
		// against gang_money before any dialog opens.
		int cost = ScriptM.Formula<int>("CALC_CAMP_SKILL_COST", new object[2] { selectedItem.skillId, selectedItem.level });
		
		if (Logic.ME.user.QueryAttrib("gang_money") < cost) {
			MessageM.ShowMessage(L.TrainingCampUI_1);
			return;
		}

		string strSkillDesc = string.Format(L.TrainingCampUI_2, GroupM.GetSkillName(selectedId));
		// The level description is indexed by level plus bonus level plus 1, which is the level
		// after the upgrade. For example, level 2 with bonus 1 reads index 4.
		string msg = string.Format(L.TrainingCampUI_3, cost, SkillM.skillLevelDesc[selectedItem.level + GroupM.GetSkillAddLevel(selectedId) + 1], strSkillDesc);
		MenuFactory.ShowBoolDialog(string.Empty, msg, delegate(GameObject dialog) {
			SoundPlay.Play("ef_btn_016");
			//发送升级命令
			Operation.CmdUpgradeCampSkill.Go(selectedId);
			// The description moves to level+1 straight after the command is sent. The result
			// message later triggers ShowMySkillLevel to refresh the item.
			ShowDesc(selectedItem.level + 1);
		});
	}

	public void ShowDesc(int level) {
		// userLevel is parsed from the GroupInfo level label text. It stays at 1 if the label is
		// null or the text does not parse.
		int userLevel = 1;
		if(GroupInfo.singleton.levelLabel != null) {
			try {
				userLevel = System.Convert.ToInt32(GroupInfo.singleton.levelLabel.text);
			} catch {
			}
		}
		string desc = ScriptM.Formula<string>(GroupM.GetSkillDesc(selectedItem.skillId), 
			new object[4] {
				userLevel,
				selectedItem.skillId,
				level,
				GroupM.GetSkillAddLevel(selectedItem.skillId)
		});
		 
		infoPanel.UpdateText(desc);
	}
}
