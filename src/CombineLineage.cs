/*
 * Shows a paged grid of lineage entries computed from the player's level, lets the player pick
 * one, and drives DevilBlood's shared info panel to combine or smelt it. Start loads the entry
 * array into data and draws the first page. The page buttons wrap around and redraw. Clicking an
 * item records its page, then fills the chip slots, the description and the button states. Changes
 * to the user's lineage_chip or level fields rerun the selection and the page draw, and OnEnable
 * rebuilds the panel's buttons each time the view is shown.
 */
using UnityEngine;
using Logic.LPC;
using System.Collections.Generic;
using System;
using Logic;

public class CombineLineage : MonoBehaviour {
	public Texture returnBtn;
	public Texture CombinBtn;
	public Texture smeltBtn;
	/// <summary>
	/// Current page, counted from 1; UpdateLineage and SetSelected subtract one to get the offset
	/// into data.
	/// </summary>
	private int page = 1;
	private int MaxPage = 1;
	public CButton upPage;
	public CButton downPage;
	public UILabel pageLable;
	public List<GameObject> items;
	private GameObject selected;
	/// <summary>
	/// Page on which the selected item was clicked, kept apart from page so the selection's data
	/// index stays correct after paging away.
	/// </summary>
	private int selectedPage = 1;
	private int lineageId;
	public List<GameObject> chips;
	public UITexture selectedIocn;
	/// <summary>
	/// Array of entry mappings with id and count keys, filled by InitLineage; it must be set before
	/// UpdateLineage or SetSelected run.
	/// </summary>
	private LPCValue data;

	// Use this for initialization
	void Awake() {
		Scheduler.Call(delegate() {
			upPage.ClickHandler += delegate(GameObject sender) {		
				// Wraps backwards: from page 1 it is set to MaxPage + 1, so the decrement lands on
				// MaxPage.
				if (page <= 1) {
					page = MaxPage + 1;
				}
				page--;
				UpdateLineage();
			};

			downPage.ClickHandler += delegate(GameObject sender) {
				// Wraps forwards: at MaxPage it is reset to 0, so the increment lands on 1.
				if (page >= MaxPage) {
					page = 0;
				}
				page++;
				UpdateLineage();
			};

			for (int i = 0; i < items.Count; i++) {
				items[i].GetComponent<CButton>().ClickHandler += delegate(GameObject sender) {
					// The page is captured before SetSelected, which uses selectedPage to turn the
					// slot position into a data index.
					selectedPage = page;
					SetSelected(sender);
				};
			}

			// Keyed by this object's instance ID, the same key OnDestroy removes; a change to chip
			// counts or level redraws the current selection and the page.
			ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "lineage_chip", "level" }, new Task(delegate(object para, object[] list) {
				SetSelected(selected);
				UpdateLineage();
			}));
		});
	}

	void Start() {
		InitLineage();
		UpdateLineage();
	}

	void OnDestroy() {
		Scheduler.Call(delegate() {
			if (ME.isInGame) {
				ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
			}
		});
	}

	private List<string> GetLinageDesc(int lineageId) {
		// The required count is read at position lineageId - 72 in data, not by searching for the
		// id.
		int count = data.AsArray[lineageId - 72].AsMapping["count"].AsInt;
		List<string> desc = new List<string>();
		if (ME.user == null) {
			return desc;
		}
		desc.Add(string.Format(L.CombineLineage_1, "[ffc75a]", LineageM.GetLineageName(lineageId)));
		desc.Add(string.Format(L.CombineLineage_2, "[d9d9d9]", LineageChipM.GetLineageChipByID(lineageId), count));
		// Integer arithmetic: for count 3 and level 10, (2*10+5)/10 is 2, so the shown value is
		// 100*(3+2) = 500; the next line shows the same value under another label.
		desc.Add(string.Format(L.CombineLineage_3, "[d9d9d9]", 100*(count+(2*ME.user.QueryAttrib("level")+5)/10)));
		desc.Add(string.Format(L.CombineLineage_7, "[d9d9d9]", 100*(count+(2*ME.user.QueryAttrib("level")+5)/10)));
		desc.Add(string.Format(L.CombineLineage_4, "[d9d9d9]", LineageM.GetLineageName(lineageId)));
		LPCValue prop = LineageM.GetLineageProperty(lineageId, LineageM.GetLineageRealLevel(LineageM.GetLineageMaxLevel(lineageId)));
		// For a max level of 17, (17-2)/5-1 gives 2; this index colours the final property line
		// and selects the skill description.
		int campIndex = (LineageM.GetLineageMaxLevel(lineageId) - 2) / 5 - 1;
		string camp = SkillM.GetSkillColor(LineageM.GetLineageRarity(lineageId) - 1);
		int i = 0;
		// Every property but the last uses the rarity colour; the last gets a leading newline and
		// the campIndex colour.
		foreach (LPCValue val in prop.AsArray.Values) {
			string propLine = string.Empty;
			if (i == prop.AsArray.Count - 1) {
				propLine = string.Format("\n{0}{1}",SkillM.GetSkillColor(campIndex),PropM.GetPropDesc(val.AsMapping["prop"]));
			} else {
				propLine = string.Format(L.CombineLineage_5, camp, PropM.GetPropDesc(val.AsMapping["prop"]));
			}
			if (propLine != string.Empty) {
				desc.Add(propLine);
			}
			i++;
		}
		// Skill text is built for the character picked in PlayerSelector, falling back to the user
		// when that lookup gives no Char.
		Logic.Char ch = Rid.FindObjectByRid(PlayerSelector.singleton.selectedRid) as Logic.Char;
		if (ch == null) {
			ch = ME.user;
		}
		List<string> skillDesc = SkillM.GetLineageSkillDesc(ch, campIndex, LineageM.GetLineageSkill(lineageId));
		if (skillDesc != null && skillDesc.Count > 0) {
			desc.AddRange(skillDesc);
		}
		return desc;
	}

	private void SetSelected(GameObject sender) {
		// OnEnable and the trigger pass the stored selection, which stays null until an item has
		// been clicked.
		if (sender == null) {
			return;
		}						
		selected = sender;
		// Slot position plus page offset: with four items, the third slot on page 2 gives 2 + 4 =
		// 6.
		int index=items.IndexOf(selected) + (selectedPage - 1) * items.Count;
		int count=data.AsArray[index].AsMapping["count"].AsInt;
		lineageId = data.AsArray[index].AsMapping["id"].AsInt;
		LPCValue tmpVal = LineageChipM.GetLineageByID(lineageId);
		ResourceCtr.DownLoad("Textures/DevilBlood/devilBlood_", lineageId.ToString(), ob=> {
			selectedIocn.mainTexture = ob as Texture;
		});
		int compCount=0;
		// The first count chip slots are shown, so chips must hold at least count entries;
		// compCount counts those whose owned amount in tmpVal is positive, and the rest show 0.
		for (int i = 0; i < count; i++) {
			GameObject card = chips[i];
			GameObject cardFrame = card.FindChild("Amount");
			cardFrame.SetActive(true);
			if (tmpVal != null && tmpVal.IsArray && i < tmpVal.AsArray.Count && tmpVal.AsArray[i].AsInt > 0) {
				compCount++;
				GameObject icon = cardFrame.GetComponent<UILabel>().gameObject;
				icon.GetComponent<UILabel>().text = tmpVal.AsArray[i].AsString;
			} else {
				GameObject icon = cardFrame.GetComponent<UILabel>().gameObject;
				icon.GetComponent<UILabel>().text ="0";
			}
			card.FindChild("BG").SetActive(true);
			card.FindChild("Sprite (图标框)").GetComponent<UISprite>().spriteName = "方形框70";
			GameObject gameOb = card.FindChild("Icon");
			gameOb.SetActive(true);
		}
		// Slots past the required count are hidden and given the locked frame sprite.
		for (int i = count; i < chips.Count; i++) {
			GameObject card = chips[i];
			GameObject cardFrame = card.FindChild("Amount");
			cardFrame.SetActive(false);
			card.FindChild("BG").SetActive(false);
			card.FindChild("Icon").SetActive(false);
			card.FindChild("Sprite (图标框)").GetComponent<UISprite>().spriteName = "方形锁70";
		}
		DevilBlood.singleton.infoPanel.UpdateText(GetLinageDesc(lineageId));
		// Combine (button 1) and smelt (button 2) are enabled only when every required slot has a
		// positive amount; the hint effect is attached only if the button has no EffectHintTool
		// yet, so repeated selections do not stack it.
		if (compCount >= count) {
			DevilBlood.singleton.infoPanel.EnableButton(1, true, false);//combine
			DevilBlood.singleton.infoPanel.EnableButton(2, true, false);//smelt
			if (DevilBlood.singleton.infoPanel.GetButton(1) != null && DevilBlood.singleton.infoPanel.GetButton(1).GetComponent<EffectHintTool>() == null) {
				EffectHintTool.Get(DevilBlood.singleton.infoPanel.GetButton(1)).AttachEffect("EffectPrefabs/ep_ef_ui_008_1", DevilBlood.singleton.infoPanel.GetButton(1).transform, new Vector3(-162, 48, 0));
			}
			if (DevilBlood.singleton.infoPanel.GetButton(2) != null && DevilBlood.singleton.infoPanel.GetButton(2).GetComponent<EffectHintTool>() == null) {
				EffectHintTool.Get(DevilBlood.singleton.infoPanel.GetButton(2)).AttachEffect("EffectPrefabs/ep_ef_ui_008_1", DevilBlood.singleton.infoPanel.GetButton(2).transform, new Vector3(-162, 48, 0));
			}
		} else {
			DevilBlood.singleton.infoPanel.EnableButton(1, false, false);
			DevilBlood.singleton.infoPanel.EnableButton(2, false, false);
			if (DevilBlood.singleton.infoPanel.GetButton(1) != null && DevilBlood.singleton.infoPanel.GetButton(1).GetComponent<EffectHintTool>() != null) {
				EffectHintTool.Get(DevilBlood.singleton.infoPanel.GetButton(1)).DetachEffect();
			}
			if (DevilBlood.singleton.infoPanel.GetButton(2) != null && DevilBlood.singleton.infoPanel.GetButton(2).GetComponent<EffectHintTool>() != null) {
				EffectHintTool.Get(DevilBlood.singleton.infoPanel.GetButton(2)).DetachEffect();
			}
		}
	}

	private void InitLineage() {
		data = ScriptM.Formula<LPCValue>("CALC_DEVILBLOOD", new object[] { ME.user.QueryAttrib("level") });
		// Page size is fixed at 4 here, while UpdateLineage and SetSelected step by items.Count,
		// so the two agree only with four item slots; 10 entries give 3 pages, and an empty array
		// gives 0.
		MaxPage = Mathf.CeilToInt(data.AsArray.Count*1.0f/4.0f);
	}

	private void UpdateLineage() {
		pageLable.text = string.Format("{0}/{1}", page, MaxPage);
		// Entries left on this page, capped at the slot count: 10 entries on page 3 with four
		// slots give min(10 - 8, 4) = 2, and the loop below hides the last two slots.
		int total = Mathf.Min(data.AsArray.Count - items.Count * (page - 1), items.Count);	
		int curPage = page;
		int startIndex = 0;
		int pageCount = items.Count;
		for (int i = startIndex; i < total; i++) {
			items[i].SetActive(true);		
			UILabel nameLabel = items[i].FindChild("Label").GetComponent<UILabel>();
			int id = data.AsArray[i + (page - 1) * pageCount].AsMapping["id"].AsInt;
			int count=LineageChipM.GetLineageChipByID(id);
			int maxCount=data.AsArray[i + (page - 1) * pageCount].AsMapping["count"].AsInt;
			nameLabel.text = string.Format("{0}/{1}", count, maxCount);
			// Copies of i and page are captured so the asynchronous texture callback fills the
			// right slot and drops its result if the page changed while loading.
			int itemIndex = i;
			ResourceCtr.DownLoad("Textures/DevilBlood/devilBlood_", id.ToString(), ob=> {
				if (items == null || items[itemIndex] == null || curPage != page) {
					return;
				}
				GameObject icon = items[itemIndex].FindChild("Texture");
				icon.GetComponent<UITexture>().mainTexture = ob as Texture;
				// The icon is greyed while the owned chip count is below the required count.
				if (count < maxCount) {
					GrayCtr.StartGray(icon);
				} else {
					GrayCtr.StopGray(icon);
				}
			});
		}
		for (int i=total;i<items.Count;i++) {
			items[i].SetActive(false);
		}
	}

	void OnEnable() {
		Scheduler.Call(delegate() {
			ScrollInfoPanel info = DevilBlood.singleton.infoPanel;
			info.Clear();
			info.ClearButton();
			// Buttons are cleared and re-added in this order on each enable, so return, combine
			// and smelt take indices 0, 1 and 2, the indices EnableButton uses.
			info.AddButton(returnBtn, delegate(int index) {
				DevilBlood.singleton.Close();
			});
			info.AddButton(CombinBtn, delegate(int index) {
				if (selected != null) {	
					// An empty string from GetFreePos(1) means no free baggage slot, so a message
					// is shown instead of the combine command.
					if (ME.user.baggage.GetFreePos(1) == string.Empty) {
						MessageM.ShowMessage(L.CombineLineage_6);
					}else {
						Operation.CmdCombineLineage.Go(lineageId);
					}
				}
			});
			info.AddButton(smeltBtn, delegate(int index) {
				if (selected != null) {			
					MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.RobLineage_13, "[d9d9d9]", "[ffc75a]", LineageM.GetLineageName(lineageId), "[d9d9d9]"), delegate(GameObject dialog) {						
						Operation.CmdSmeltLineage.Go(lineageId);
					});			
				}
			});		
			// Both action buttons start disabled; SetSelected enables them again if a selection
			// exists and all its chips are present.
			info.EnableButton(1, false, false);
			info.EnableButton(2, false, false);
			SetSelected(selected);
		});
	}
}
