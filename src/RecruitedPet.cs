using System.Collections.Generic;
using Logic;
using Logic.LPC;

/// <summary>
/// A pet of the tavern (recruit panel, hero panel, sacrifice): what the pet table ios_pet says of
/// pet id (class, name, colour, lineage, first skills, stats, moor cost), and what the server sends
/// of it in msg_recruit_pet_info, asked for by FetchThePetInfo and taken in by UpdateThePet.
/// The keys of that message are not read anywhere in the project; the ones used here are the
/// constants below (see README).
/// </summary>
public class RecruitedPet
{
	// Keys of msg_recruit_pet_info. "sp", "bsp" and "gsp" are the user's soul-point fields the
	// prices are paid in; the others are not given by the code.
	public const string KEY_INVALID = "invalid";
	public const string KEY_RECRUITED = "recruited";
	public const string KEY_LEVEL = "level";
	public const string KEY_COST = "cost";
	public const string KEY_QUENCH_COST = "quench_cost";
	public const string KEY_STR_ADDED = "str_added";
	public const string KEY_INT_ADDED = "int_added";
	public const string KEY_DEX_ADDED = "dex_added";
	public const string KEY_VIT_ADDED = "vit_added";
	public const string KEY_SKILLS = "skills";
	public const string KEY_LINEAGE = "lineage";

	/// <summary>
	/// The command that refreshes a pet of the recruit panel; send.txt has none (see README).
	/// </summary>
	public const string CMD_REFRESH_RECRUIT_PET = "CMD_REFRESH_RECRUIT_PET";

	/// <summary>
	/// Each added stat can be refreshed until it reaches this (PetSacrificeUI offers the refresh
	/// while one of the four is below 5).
	/// </summary>
	public const int MAX_ADDED = 5;

	public int ID;
	public int PetClassID;
	public string Name = string.Empty;
	/// <summary>The pet's colour code (193 white, 194 blue, 195 gold).</summary>
	public int petType;
	public string color = string.Empty;
	public int petAttrib;
	public int level;
	public int petStr;
	public int petInt;
	public int petDex;
	public int petVit;
	public int strAdded;
	public int intAdded;
	public int dexAdded;
	public int vitAdded;
	public int whiteSP;
	public int blueSP;
	public int glodSP;
	public int PetLineage;
	public int PetLineageLevel;
	public int PetLineageIconId;
	public List<int> petSkillList = new List<int>();
	public List<int> petSkillLvList = new List<int>();
	public LPCValue petActiveCost;
	public bool isInvalid;
	public bool isLineageFecthed;

	private bool isRecruited;
	private int quenchCost;

	public RecruitedPet(int id)
	{
		ID = id;
		IRow row = GameConfig_ios_pet.instance.FindByKey("id", id);
		if (row == null)
		{
			isInvalid = true;
			return;
		}
		PetClassID = row.Query<int>("class_id");
		Name = row.Query<string>("name");
		petType = row.Query<int>("color");
		color = ColorLPC.GetColorString(petType);
		petStr = row.Query<int>("str");
		petInt = row.Query<int>("int");
		petDex = row.Query<int>("dex");
		petVit = row.Query<int>("vit");
		petActiveCost = PetRecruitM.GetPetActiveCost(id);
		SetLineage(LPCRestoreString.RestoreFromString(row.Query<string>("lineage")));
		SetSkills(LPCRestoreString.RestoreFromString(row.Query<string>("init_skills")));
		IRow monster = GameConfig_monster.FindByClassId(PetClassID);
		if (monster != null)
		{
			petAttrib = monster.Query<int>("style");
		}
	}

	private void SetLineage(LPCValue lineage)
	{
		if (lineage == null || !lineage.IsMapping)
		{
			return;
		}
		foreach (int id in lineage.AsMapping.Keys)
		{
			PetLineage = id;
			PetLineageLevel = lineage.AsMapping[id].AsInt;
			PetLineageIconId = LineageM.GetLineageIcon(id);
			break;
		}
	}

	private void SetSkills(LPCValue skills)
	{
		if (skills == null || !skills.IsMapping)
		{
			return;
		}
		petSkillList.Clear();
		petSkillLvList.Clear();
		foreach (int id in skills.AsMapping.Keys)
		{
			petSkillList.Add(id);
			petSkillLvList.Add(skills.AsMapping[id].AsInt);
		}
	}

	/// <summary>
	/// Takes in the server's msg_recruit_pet_info for this pet. A message that expires the pet
	/// carries only its id and the invalid mark.
	/// </summary>
	public void UpdateThePet(LPCValue para)
	{
		LPCMapping m = para.AsMapping;
		isInvalid = m.ContainsKey(KEY_INVALID) && m[KEY_INVALID].AsInt != 0;
		if (isInvalid)
		{
			return;
		}
		if (m.ContainsKey(KEY_RECRUITED)) isRecruited = m[KEY_RECRUITED].AsInt != 0;
		if (m.ContainsKey(KEY_LEVEL)) level = m[KEY_LEVEL].AsInt;
		if (m.ContainsKey(KEY_STR_ADDED)) strAdded = m[KEY_STR_ADDED].AsInt;
		if (m.ContainsKey(KEY_INT_ADDED)) intAdded = m[KEY_INT_ADDED].AsInt;
		if (m.ContainsKey(KEY_DEX_ADDED)) dexAdded = m[KEY_DEX_ADDED].AsInt;
		if (m.ContainsKey(KEY_VIT_ADDED)) vitAdded = m[KEY_VIT_ADDED].AsInt;
		if (m.ContainsKey(KEY_QUENCH_COST)) quenchCost = m[KEY_QUENCH_COST].AsInt;
		if (m.ContainsKey(KEY_COST) && m[KEY_COST].IsMapping)
		{
			LPCMapping cost = m[KEY_COST].AsMapping;
			whiteSP = cost.ContainsKey("sp") ? cost["sp"].AsInt : 0;
			blueSP = cost.ContainsKey("bsp") ? cost["bsp"].AsInt : 0;
			glodSP = cost.ContainsKey("gsp") ? cost["gsp"].AsInt : 0;
		}
		if (m.ContainsKey(KEY_SKILLS)) SetSkills(m[KEY_SKILLS]);
		if (m.ContainsKey(KEY_LINEAGE)) SetLineage(m[KEY_LINEAGE]);
	}

	public void FetchThePetInfo()
	{
		Operation.CmdFetchPetData.Go(ID);
	}

	public void RecruitThePet()
	{
		Operation.CmdRecruitPet.Go(ID);
	}

	/// <summary>
	/// Extracts the pet's lineage.
	/// </summary>
	public void QuenchThePet()
	{
		Operation.CmdLineageExtract.Go(ID);
	}

	public void RefreshThePet(int type)
	{
		Communicate.Send2GS(CMD_REFRESH_RECRUIT_PET, Operation.PackArgs("id", ID, "type", type));
	}

	public bool IsRecruitedPet()
	{
		return isRecruited;
	}

	public bool CanRefresh()
	{
		return strAdded < MAX_ADDED || intAdded < MAX_ADDED || dexAdded < MAX_ADDED || vitAdded < MAX_ADDED;
	}

	/// <summary>
	/// The price in the soul points of the pet's colour.
	/// </summary>
	public int GetCost()
	{
		switch (petType)
		{
			case 193: return whiteSP;
			case 194: return blueSP;
			case 195: return glodSP;
			default: return 0;
		}
	}

	/// <summary>
	/// What extracting the lineage costs, as the server last told it.
	/// </summary>
	public int GetQuenchCost(int type)
	{
		return quenchCost;
	}

	public int GetThePetStyle()
	{
		return petAttrib;
	}

	public string GetPetRecruitDes()
	{
		return PetRecruitM.GetPetInfo(ID);
	}

	public string GetPetRecruitDes(int cost, string currency)
	{
		return string.Format("{0}\n{1} {2}", PetRecruitM.GetPetInfo(ID), cost, currency);
	}

	public string GetPetRecruitCond()
	{
		return PetRecruitM.GetPetRecruitedInfo(ID);
	}

	public string GetPetGiftDesc()
	{
		IRow row = GameConfig_ios_pet.instance.FindByKey("id", ID);
		return row == null ? string.Empty : row.Query<string>("special_desc");
	}

	public List<string> GetPetLinegaeDesc()
	{
		return LineageM.GetLineageDesc(PetLineage, PetLineageLevel);
	}

	public List<string> GetPetSkillDesc(int skillID)
	{
		int i = petSkillList.IndexOf(skillID);
		int lv = i < 0 ? 0 : petSkillLvList[i];
		return SkillM.GetSkillDesc(ME.user, skillID, lv, lv, false);
	}

	/// <summary>
	/// The combat value of CALC_PET_FIGHT_VALUE from plain values: stats, one lineage at a level,
	/// skills at their levels and the colour of the pet of class classId.
	/// </summary>
	public static int GetPetCommbatValue(int str, int _int, int dex, int vit, int lineageId,
		List<int> skillIds, List<int> skillLvs, int lineageLevel, int classId)
	{
		int result = (str + dex + _int + vit) * 10;
		if (lineageId > 0)
		{
			int rarity = LineageM.GetLineageRarity(lineageId);
			int lv = LineageM.GetLineageRealLevel(lineageLevel);
			int lvMax = LineageM.GetLineageRealLevel(LineageM.GetLineageMaxLevel(lineageId));
			if (lvMax != 0)
			{
				result += 100 * rarity * (lv + lvMax) / lvMax;
			}
		}
		for (int i = 0; i < skillIds.Count; i++)
		{
			int rarity = SkillM.GetSkillInfo(skillIds[i]).Query("rank").AsInt;
			result += rarity * 100 * (100 + skillLvs[i] * 10) / 100;
		}
		int color = 0;
		foreach (IRow row in GameConfig_ios_pet.instance.Values)
		{
			if (row.Query<int>("class_id") == classId)
			{
				color = row.Query<int>("color");
				break;
			}
		}
		if (color == 194)
		{
			result += 2000;
		}
		else if (color == 195)
		{
			result += 5000;
		}
		return result;
	}
}
