/*
 * One lineage slot with its skill icon. Static fields hold the selection shared by all items:
 * selectedItem is the highlighted slot and skillSelectedOb the shown skill marker. itemSelected is
 * called with the chosen id, or with -1 when a skill is picked instead. Clicking a slot clears the
 * skill marker and reports its id. Clicking the skill icon clears the slot selection and shows the
 * skill description. SetData fills the slot and downloads icons, and UpdateData rebuilds the text
 * from the current level.
 */
using UnityEngine;
using Logic;
using LPC = Logic.LPC;

public class LineageItem : MonoBehaviour
{
	public UITexture icon;
	public UILabel text;
	public GameObject clickOb;
	public UITexture skillIcon;
	public GameObject skillSelectOb;
	/// <summary>
	/// Id 0 marks an empty slot; slot and skill clicks both ignore it.
	/// </summary>
	private int id = -1;
	private int level = 0;
	
	public Texture emptyTex;
	/// <summary>
	/// Skill icon texture found at setup, restored when the slot returns to empty.
	/// </summary>
	private Texture skillEmpthyTex;
	
	public bool isActive = false;
	
	public delegate void ItemSelected(int id);
	
	static public GameObject skillSelectedOb = null;
	
	static public ItemSelected itemSelected = null;
	
	static public LineageItem selectedItem = null;
	
	void Awake()
	{
		Scheduler.Call(delegate() {
			skillEmpthyTex = skillIcon.mainTexture;
			skillSelectOb.SetActive(false);
			skillIcon.gameObject.AddComponent<CButton>().ClickHandler += delegate(GameObject sender) {
				if(id == 0) return;
				
				if(skillSelectedOb != null) {
					skillSelectedOb.SetActive(false);
				}
				// Choosing a skill drops any slot selection and reports -1, so listeners know no
				// slot is chosen.
				if(selectedItem != null) {
					selectedItem.SetClicked(false);
					selectedItem = null;
					if(itemSelected != null) {
						itemSelected(-1);
					}
				}
				skillSelectedOb = skillSelectOb;
				skillSelectOb.SetActive(true);
				
				Char user = Rid.FindObjectByRid(LineageUI.singleton.selectRid) as Char;
				LineageUI.singleton.infoPanel.UpdateText(SkillM.GetLineageSkillDesc(user, 0, LineageM.GetLineageSkill(id)));
			};
		});
	}
	
	void Start()
	{
		Scheduler.Call(delegate() {
			// Hides the highlight unless this item was already selected through SetClicked before
			// Start ran.
			if( !object.ReferenceEquals(selectedItem, this) ) {
				clickOb.SetActive(false);
			}
		});
	}
	
	public void SetData(int id, bool learn)
	{
		this.id = id;
		
		if( id == 0 ) {
			text.text = string.Empty;
			icon.mainTexture = emptyTex;
			return;
		}
		
		level = LineageM.GetLineageLevel(LineageUI.singleton.selectRid,id);
		
		// Download callbacks check the field because the item may be destroyed before loading
		// ends.
		ResourceCtr.DownLoad(TextureLoader.GetLineageIcon(LineageM.GetLineageIcon(id)),delegate(Object texture) {
			if(icon != null) {
				icon.mainTexture = texture as Texture;
			}
		},ResourceCtr.PRIORITY.NORMAL);
		
		ResourceCtr.DownLoad(TextureLoader.GetSkillIconTexture(LineageM.GetLineageSkill(id)),delegate(Object texture) {
			if(skillIcon != null) {
				skillIcon.mainTexture = texture as Texture;
			}
		},ResourceCtr.PRIORITY.NORMAL);
		
		// Learn mode shows a grey prompt with the name and the learn count out of its maximum
		// instead of level text.
		if( learn ) {
			string rid = LineageUI.singleton.selectRid;
			// "[8e8e8e]{1}学习{0}"
			text.text = string.Format(L.LineageItem_1, 
				"[8e8e8e]",
				LineageM.GetLineageName(id),
				LineageM.GetLearnLineageTimes(rid),
				LineageM.GetLearnLineageMaxTimes(rid));
		} else
			UpdateData();
		
		SetSkillGray();
	}
	
	public void UpdateData()
	{
		level = LineageM.GetLineageLevel(LineageUI.singleton.selectRid,id);
		
		// 回到未传承
		if(level == 0) {
			gameObject.SetActive(false);
			id = 0;
			text.text = string.Empty;
			icon.mainTexture = emptyTex;
			skillIcon.mainTexture = skillEmpthyTex;
			gameObject.SetActive(true);
			return;
		} else {
			// 未生效
			if(level < LineageM.START_LEVEL) {
				// {1}{0}
				text.text = string.Format("{1}{0}",LineageM.GetLineageName(id),"[8e8e8e]");
			} else { // 已生效
				int max = LineageM.GetLineageMaxLevel(id);
				// Levels are shown through GetLineageRealLevel, so displayed numbers may differ
				// from the stored level.
				if(level < max) {
					// {0}Lv:{1}/{2}
					text.text = string.Format(L.LineageItem_2,
						LineageM.GetLineageName(id),
						LineageM.GetLineageRealLevel(level),
						LineageM.GetLineageRealLevel(max));
				} else {
					// "{0}{1}Lv:On（已达到最大等级）"
					text.text = string.Format(L.LineageItem_3,
						LineageM.GetLineageName(id),
						"[ffc75a]");
				}
			}
		}
		
		SetSkillGray();
	}
	
	public void SetSkillGray()
	{
		// Icon is dimmed to 0.4 until level reaches the first entry of the skill point array; with
		// no array GetSkillLevel returns int.MaxValue and the icon stays dim.
		if(level < GetSkillLevel(id)) {
			skillIcon.color = new Color(0.4f, 0.4f, 0.4f, 1);
		} else {
			skillIcon.color = new Color(1, 1, 1, 1);
		}
	}
	
	private int GetSkillLevel(int id)
	{
		LPC.LPCValue value = LineageM.GetLineageSkillPoint(id);
		if(value == null || !value.IsArray || value.AsArray.Count <= 0)
			return int.MaxValue;
		else
			return value.AsArray[0].AsInt;
	}
	
	public void SetClicked(bool selected)
	{
		clickOb.SetActive(selected);
		if( selected ) {
			selectedItem = this;
			if(skillSelectedOb != null) {
				skillSelectedOb.SetActive(false);
				skillSelectedOb = null;
			}
			if(itemSelected != null) {
				itemSelected(id);
			}
		}
	}
	
	// 修改传承项点击音效
	void OnClick()
	{
		//按钮音效
		if( id == 0 ) 
			return;
		SoundPlay.Play("ef_btn_011");

		// Clicking the already-selected item does not clear it; SetClicked(true) reports its id
		// again.
		if( selectedItem != null && !object.ReferenceEquals(selectedItem, this) ) {
			selectedItem.SetClicked(false);
		}
		SetClicked(true);
	}
}
