/*
 * Drives one group of combat skill slots, either physical or magic. Awake defers its work through
 * Scheduler: it gathers the child slots sorted by skillSlotID, then sets the group's label and
 * icon from the player's style. OpenSkills fills those sorted slots with the current character's
 * active skills that belong to this group, ordered by the level their next rank needs, and
 * re-selects last round's skill. slotList must be filled before OpenSkills runs, because
 * OpenSkills indexes into it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CombatSkillGroup : MonoBehaviour {
	private const int IsPhyx = 0x1000;
	private const int IsMagic = 0x2000;

	public enum GroupType{
		IsPhyx = 0,
		IsMagic = 1,
	}

	/// <summary>
	/// Shared by every group and filled only once while empty. Keys are style values; index 0 holds
	/// the physical group's name and index 1 the magic group's name.
	/// </summary>
	public static Dictionary<int, List<string> > dic = new Dictionary<int, List<string> >();
	void Awake(){
		Scheduler.Call(delegate {
			// 对技能槽子按照 Index 排序
			CombatSkillSlot[] slot = this.transform.GetComponentsInChildren<CombatSkillSlot>();
			for(int i = 0 ; i < slot.Length ; i++)
			{
				slotList.Add(slot[i]);
			}
			if(slot != null)
			{
				slotList.Sort(Compare);
			}
			// 根据不同的 处理类型 显示对应名称
			if(dic.Count <= 0)
			{
				dic.Clear();
				dic.Add(4,new List<string>(){L.CombatSkillGroup_11,L.CombatSkillGroup_16});
				dic.Add(2,new List<string>(){L.CombatSkillGroup_12,L.CombatSkillGroup_17});
				dic.Add(5,new List<string>(){L.CombatSkillGroup_13,L.CombatSkillGroup_18});
				dic.Add(3,new List<string>(){L.CombatSkillGroup_14,L.CombatSkillGroup_19});
				dic.Add(1,new List<string>(){L.CombatSkillGroup_15,L.CombatSkillGroup_20});
			}
			int style = Logic.ME.user.Query<int>("style");
			string styleEN = Logic.PlayerStyle.DescEN(style);
			// The style must be one of the keys 1 to 5, or this lookup throws.
			List<string> nameList = dic[style];
			if(nameList != null && nameList.Count > 0)
			{
				if(type == GroupType.IsPhyx)
				{
					groupName.text = nameList[0];
					groupName.MakePixelPerfect();
					if(groupIcon != null)
					{
						string typeName = "skillIcon_" + styleEN + "Phyical";
						if(skillTypeIcon != null && skillTypeIcon.ContainsKey(typeName))
						{
							groupIcon.mainTexture = skillTypeIcon[typeName];
						}
						else
						{
							// On a cache miss the texture is loaded asynchronously. The callback
							// stops if this component was destroyed meanwhile, and otherwise
							// stores the texture under typeName.
							ResourceCtr.DownLoad("Textures/skillIcon/skillType/" + typeName, delegate(UnityEngine.Object ob){
										if(this == null) return;
										groupIcon.mainTexture = ob as Texture;
										skillTypeIcon.Add(typeName,groupIcon.mainTexture);
									},ResourceCtr.PRIORITY.NORMAL);
						}
						groupIcon.MakePixelPerfect();
					}
				}
				else if(type == GroupType.IsMagic)
				{
					groupName.text = nameList[1];
					groupName.MakePixelPerfect();
					if(groupIcon != null)
					{
						string typeName = "skillIcon_" + styleEN + "Magic";
						if(skillTypeIcon != null && skillTypeIcon.ContainsKey(typeName))
						{
							groupIcon.mainTexture = skillTypeIcon[typeName];
						}
						else
						{
							ResourceCtr.DownLoad("Textures/skillIcon/skillType/" + typeName, delegate(UnityEngine.Object ob){
										if(this == null) return;
										groupIcon.mainTexture = ob as Texture;
										skillTypeIcon.Add(typeName,groupIcon.mainTexture);
									},ResourceCtr.PRIORITY.NORMAL);
						}
						groupIcon.MakePixelPerfect();
					}
				}
			}
		});
	}

	public void OpenSkills(){
		Logic.Property character = Logic.CombatM.GetInputFor();
		if(character == null) return;

		int slotIndex = 0;
		List<int> skills = Logic.SkillM.GetActivateSkills(character);
		List<int> skillList = new List<int>();
		foreach(int i in skills)
		{
			Logic.Dbase skill = Logic.SkillM.GetSkillInfo(i);
			// Skills with an empty attrib array are skipped. Only the first attrib decides which
			// group a skill joins.
			if(skill.Query("attrib").AsArray.Count <= 0) continue;
			string attrib = skill.Query("attrib").AsArray[0].AsString;
			
			if(type == GroupType.IsMagic && magics.Contains(attrib))
			{
				skillList.Add(i);
			}
			
			if(type == GroupType.IsPhyx && phyx.Contains(attrib))
			{
				skillList.Add(i);
			}
		}
		if(skillList == null || skillList.Count == 0) return;
		//! 按照下一级所需的等级进行排序
		skillList.Sort(delegate(int x, int y){
			int xLevel = Logic.ME.user.GetSkill(x);
			int xReLevel = Logic.SkillM.GetRequireLevel(x, xLevel + 1);
			int yLevel = Logic.ME.user.GetSkill(y);
			int yReLevel = Logic.SkillM.GetRequireLevel(y, yLevel + 1);
			if(xReLevel > yReLevel)
				return 1;
			else if(xReLevel == yReLevel)
				return 0;
			else
				return -1;
		});
		// Each skill takes the next slot in skillSlotID order.
		foreach(int i in skillList)
		{
			string rid = character.GetRid();
			slotList[slotIndex].selectedMask.gameObject.SetActive(false);
			slotList[slotIndex].Init(i, rid);
			// With no skill recorded from last round (-1), the physical group auto-selects its
			// first slot.
			if(Logic.CombatM.lastRoundSkill == -1 && type == GroupType.IsPhyx && slotIndex == 0)
			{
				slotList[slotIndex].OnClickEventHandler(slotList[slotIndex].gameObject);
			}
			if(i == Logic.CombatM.lastRoundSkill)
			{
				slotList[slotIndex].OnClickEventHandler(slotList[slotIndex].gameObject);
			}
			slotIndex++;
		}
	}
	/// <summary>
	/// Orders slots by ascending skillSlotID.
	/// </summary>
	private static int Compare(CombatSkillSlot a, CombatSkillSlot b)
	{
		if(a.skillSlotID < b.skillSlotID)
			return -1;
		else if(a.skillSlotID > b.skillSlotID)
			return 1;
		else
			return 0;
	}
	
	/// <summary>
	/// Selects the name index, the icon suffix and the attrib list used for filtering.
	/// </summary>
	public GroupType type;
	
	public UITexture groupIcon;
	public UILabel groupName;
	public List<CombatSkillSlot> slotList = new List<CombatSkillSlot>();
	/// <summary>
	/// Per-instance cache of type icons, keyed by names such as "skillIcon_" + styleEN + "Magic".
	/// </summary>
	private Dictionary<string,Texture> skillTypeIcon = new Dictionary<string, Texture>();
	private List<string> phyx = new List<string>(){L.CombatSkillGroup_1,L.CombatSkillGroup_2,L.CombatSkillGroup_3,L.CombatSkillGroup_4,L.CombatSkillGroup_5};
	private List<string> magics = new List<string>(){L.CombatSkillGroup_6,L.CombatSkillGroup_7,L.CombatSkillGroup_8,L.CombatSkillGroup_9,L.CombatSkillGroup_10};
}
