/*
 * Builds numbered script handlers that the `Script` attribute tags with an id. Most of them turn a
 * skill's level and data into a description string. Each skill handler gets `power` from the
 * `CALC_SKILL_POWER_CO` formula at the skill level and reads numbers from an argument array in
 * `skill_desc_dbase`. It works each value out as `start + end * power * 0.01`, sometimes scaled by
 * the max HP for the owner's level or by the skill's rank. It then fills those values into a
 * template that `GameUtil.ConvertToCSFormat` has turned into a .NET format string. The other
 * handlers describe a prop bonus, check shop items against an equipment task paper, check an
 * item's use, and return an item's storage position.
 */
using System;
using Logic;

public partial class ScriptM 
{
	/// <summary>
	/// Fills four placeholders from six `desc_arg` entries: two values of the form start plus
	/// scaled end, and two that are pure ratios of `power`.
	/// </summary>
	[Script(1144, "心随神动")]
	private static object SCRIPT_1144(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		// Each array entry may hold an int or a float. The conditional reads whichever kind is
		// stored, and its int branch widens to float. This same idiom appears in every skill
		// handler below.
		float p1start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
		float p1end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
		float p2start = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
		float p2end = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
		float c1 = value.AsArray[4].IsInt ? value.AsArray[4].AsInt : value.AsArray[4].AsFloat;
		float c2 = value.AsArray[5].IsInt ? value.AsArray[5].AsInt : value.AsArray[5].AsFloat;
		// With p1start 10, p1end 20 and power 150: 10 + 20 * 150 * 0.01 = 10 + 30 = 40. `power` is
		// effectively used as a percentage.
		float p1 = p1start + p1end * power * 0.01f;
		float p2 = p2start + p2end * power * 0.01f;
		float c1ratio = c1 * power * 0.01f;
		float c2ratio = c2 * power * 0.01f;
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
		string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
		// The `(int)` casts truncate toward zero, so 40.9 shows as 40 and -2.5 as -2.
		// `string.Format` ignores extra arguments, but it throws `FormatException` if the template
		// uses an index above {3}.
		return string.Format(fixedDesc, (int)p1, (int)p2, (int)c1ratio, (int)c2ratio);
	}
	
	/// <summary>
	/// Same layout as script 1144, except that the second value is a fraction scaled by the max HP
	/// for the owner's `level`.
	/// </summary>
	[Script(1145, "心随神动")]
	private static object SCRIPT_1145(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		int level = who.Query<int>("level");
		int hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		float p1start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
		float p1end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
		float p2start = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
		float p2end = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
		float c1 = value.AsArray[4].IsInt ? value.AsArray[4].AsInt : value.AsArray[4].AsFloat;
		float c2 = value.AsArray[5].IsInt ? value.AsArray[5].AsInt : value.AsArray[5].AsFloat;
		float p1 = p1start + p1end * power * 0.01f;
		// With p2start 0.1, p2end 0.2, power 100 and hp 5000: (0.1 + 0.2) * 5000 = 1500. The
		// multiply by hp comes after the power term, so both parts scale.
		float p2 = (p2start + p2end * power * 0.01f) * hp;
		float c1ratio = c1 * power * 0.01f;
		float c2ratio = c2 * power * 0.01f;
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
		string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
		return string.Format(fixedDesc, (int)p1, (int)p2, (int)c1ratio, (int)c2ratio);
	}

	/// <summary>
	/// Extends the script 1144 pattern with a seventh `desc_arg` entry and a fifth placeholder,
	/// another pure `power` ratio.
	/// </summary>
	[Script(1146, "心随神动")]
	private static object SCRIPT_1146(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		float p1start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
		float p1end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
		float p2start = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
		float p2end = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
		float c1 = value.AsArray[4].IsInt ? value.AsArray[4].AsInt : value.AsArray[4].AsFloat;
		float c2 = value.AsArray[5].IsInt ? value.AsArray[5].AsInt : value.AsArray[5].AsFloat;
		float c3 = value.AsArray[6].IsInt ? value.AsArray[6].AsInt : value.AsArray[6].AsFloat;
		float p1 = p1start + p1end * power * 0.01f;
		float p2 = p2start + p2end * power * 0.01f;
		float c1ratio = c1 * power * 0.01f;
		float c2ratio = c2 * power * 0.01f;
		float c3ratio = c3 * power * 0.01f;
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
		string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
		return string.Format(fixedDesc, (int)p1, (int)p2, (int)c1ratio, (int)c2ratio, (int)c3ratio);
	}

	/// <summary>
	/// Uses four `desc_arg` entries. Only the first value has a base term; entries 2 and 3 become
	/// pure ratios of `power`. With p2 30 and power 50, the second placeholder gets 30 * 50 * 0.01
	/// = 15.
	/// </summary>
	[Script(1147, "心随神动")]
	private static object SCRIPT_1147(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		float p1start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
		float p1end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
		float p2 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
		float p3 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;

		float p1 = p1start + p1end * power * 0.01f;
		float p2ratio = p2 * power * 0.01f;
		float p3ratio = p3 * power * 0.01f;

		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
		string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
		return string.Format(fixedDesc, (int)p1, (int)p2ratio, (int)p3ratio);
	}

	
	/// <summary>
	/// The same HP-scaled second value as script 1145, but with five `desc_arg` entries and three
	/// placeholders. Entry 5 is not read.
	/// </summary>
	[Script(1148, "心随神动")]
	private static object SCRIPT_1148(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		int level = who.Query<int>("level");
		int hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		float p1start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
		float p1end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
		float p2start = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
		float p2end = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
		float c1 = value.AsArray[4].IsInt ? value.AsArray[4].AsInt : value.AsArray[4].AsFloat;
		float p1 = p1start + p1end * power * 0.01f;
		float p2 = (p2start + p2end * power * 0.01f) * hp;
		float c1ratio = c1 * power * 0.01f;
		
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
		string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
		return string.Format(fixedDesc, (int)p1, (int)p2, (int)c1ratio);
	}

	/// <summary>
	/// Ignores both arguments and returns the same constant text on every call.
	/// </summary>
	[Script(12054, "12552插件描述脚本")]
	private static object SCRIPT_12054(string desc_arg, Logic.LPC.LPCValue prop)
	{
		return "Unfinished prop desc script: 12054";
	}
	/// <summary>
	/// Describes a prop bonus from the int stored at index 1 of `prop`. `desc_arg` is the raw
	/// template and is converted here, not read from a dbase.
	/// </summary>
	[Script(13011, "魔晶技能描述脚本")]
	private static object SCRIPT_13011(string desc_arg, Logic.LPC.LPCValue prop)
	{
		Logic.LPC.LPCValue value = prop.AsArray[1];
		// A non-int entry ends the method with fixed text, so the template is never converted or
		// formatted in that case.
		if(!value.IsInt){
			return "To be added(script_13011)";
		}
		
		string csFormat = GameUtil.ConvertToCSFormat(desc_arg);
		int v = value.AsInt;
		// The sign text and the number are computed separately. For v = 3 the output is "+" and
		// 200. For v = 1 it is "-" and 0, because `v > 0` is true only for the sign. For v = 0 it
		// is "-" and -100.
		return string.Format(csFormat, v > 0 ? "+" : "-", (v-1) * 100);
	}

	/// <summary>
	/// Returns true only if the supplied properties contain an item flagged as equipment paper and
	/// together hold every item that paper's `request_items` lists.
	/// </summary>
	[Script(13019, "商品物品是否满足需求（判断装备任务书）")]
	private static object SCRIPT_13019(Logic.LPC.LPCValue script_arg, Logic.Property[] property_obs)
	{
		Logic.Property equip_paper = null ;
		 // Picks the first property whose `is_equip_paper` exists and is nonzero. A missing flag
		 // is checked for null first, so it does not reach `AsInt`.
		 foreach(Logic.Property p in property_obs)
		 {
			 if(p.Query("is_equip_paper")!=null && p.Query("is_equip_paper").AsInt != 0)
			 {
				 equip_paper = p;
				 break;
			 }
		 }
 
		if(equip_paper == null)
		{
			return false;
		}
		
		Logic.LPC.LPCValue val = equip_paper.dbase.Query("request_items");
		// Each request is a mapping with `name` and `amount`, and optionally `rarity`. An empty
		// request list skips the loop and yields true.
		foreach(Logic.LPC.LPCValue request in val.AsArray.Values)
		{
			Logic.LPC.LPCMapping item = request.AsMapping;
			int amount = 0;
			int request_amount = 0;
			// The sum covers every property in the array, including the paper itself if its name
			// matches.
			foreach(Logic.Property p in property_obs)
			{
				if(p.GetName() == item["name"].AsString)
				{
					// A null `rarity` in the request means any rarity counts. Otherwise the
					// property's `rarity` must equal it exactly.
					if(item["rarity"] == null  || p.dbase.Query("rarity").AsInt == item["rarity"].AsInt)
					{
						request_amount += p.dbase.Query("amount").AsInt;
					}
				}
			}
			amount = item["amount"].AsInt;
           
			// Each request is checked against the full stock on its own. Two requests for the same
			// name both count the same stacks and are not deducted in turn. For example, a request
			// for 3 with stacks of 2 and 2 gives 4, so it passes.
			if(request_amount < amount)
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Returns boolean true for equipment whose `base_type` is 1. Otherwise it returns
	/// `L.SCRIPT_13020_1`, so callers receive an object, not always a bool.
	/// </summary>
	[Script(13020, "物品使用函数是否合法（用于判断装备任务书）")]
	private static object SCRIPT_13020(Logic.LPC.LPCValue script_arg, Logic.Property property_ob)
	{
		Logic.Item item = property_ob as Logic.Item;
		if(item.IsEquipment() && item.Query("base_type").AsInt == 1)
		{
			return true;
		}
		return L.SCRIPT_13020_1;
	}
	
	/// <summary>
	/// Returns a two-element array: a position code, then `ContainerConfig.USER_GROUP(1)`. Only the
	/// code changes from one branch to another.
	/// </summary>
	[Script(1888, "物品的存储位置")]
	private static object SCRIPT_1888(int ob_type, Logic.Item property)
	{
		// Any `ob_type` other than 16 throws before any array is built.
		if(ob_type != 16)
		{
			throw new Exception("bad object type");
		}
		
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		
		// A null item gets an empty array, not a two-element one, so callers must handle a count
		// of zero.
		if (property == null)
		     return result;
		// Branch order matters. An equipment item whose `item_type` is 104 still gets 142, because
		// the equipment check runs first. Items matching neither check get 1.
		if (property.IsEquipment())
		{
		      result.AsArray.Add(Logic.LPC.LPCValueFactory.Create(142));
		      result.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ContainerConfig.USER_GROUP(1)));
		      return result;
		}
		if (property.Query("item_type").AsInt == 104)
		{
				result.AsArray.Add(Logic.LPC.LPCValueFactory.Create(141));
				result.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ContainerConfig.USER_GROUP(1)));
				return result;
		}
		
		result.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		result.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ContainerConfig.USER_GROUP(1)));
		return result;
	}

	/// <summary>
	/// Produces one percentage-like value, capped at 100 and shown with one decimal.
	/// </summary>
	[Script(2000, "心电感应")]
	private static object SCRIPT_2000(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
        string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
		 
        float start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
        float temp = start + end * power * 0.01f;
		// Only the upper bound is clamped. With start 95, end 10 and power 80: 95 + 8 = 103, which
		// is cut to 100 and shown as "100.0". Negative results pass through unchanged.
		if (temp >= 100)
			temp = 100;
		string version = "";
		// "F1" rounds to one decimal using the current culture, so the decimal separator depends
		// on the thread's culture, unlike the integer casts used elsewhere.
		version = temp.ToString("F1");
        return string.Format(fixedDesc, version);
	}
	
	[Script(2001, "水之结界")]
	private static object SCRIPT_2001(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
        string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
        float start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
        float temp = start + end * power * 0.01f;
        return string.Format(fixedDesc, (int)temp);
	}
	
	
	/// <summary>
	/// Reads `damage_arg` and `damage_desc` instead of the usual keys. The number of (start, end)
	/// pairs in the array picks how many values are formatted.
	/// </summary>
	[Script(2002, "灵波幻剑炸裂")]
	private static object SCRIPT_2002(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("damage_arg");
		int count = value.AsArray.Count;
        string descCSFormat = skill_desc_dbase.Query("damage_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
		// Counts of 2, 4 and 6 give one, two and three truncated values. Pair i uses entries 2i
		// and 2i+1.
		switch(count)
		{
		case 2:
			 float start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
       		 float end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
			 float temp = start + end * power * 0.01f;
			 return string.Format(fixedDesc, (int)temp);
		case 4:
			 // A switch body forms a single scope, so `start`, `end` and `temp` declared in case 2
			 // are only reassigned here. Removing or moving the case 2 declarations stops the
			 // later cases compiling.
			 start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
       		 end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
			 temp = start + end * power * 0.01f;
			 float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
       		 float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
			 float temp1 = start1 + end1 * power * 0.01f;
			return string.Format(fixedDesc, (int)temp, (int)temp1);
		case 6:
			 start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
       		 end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
			 temp = start + end * power * 0.01f;
			 start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
       		 end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
			 temp1 = start1 + end1 * power * 0.01f;
			float start2 = value.AsArray[4].IsInt ? value.AsArray[4].AsInt : value.AsArray[4].AsFloat;
       		float end2 = value.AsArray[5].IsInt ? value.AsArray[5].AsInt : value.AsArray[5].AsFloat;
			float temp2 = start2 + end2 * power * 0.01f;
			return string.Format(fixedDesc, (int)temp, (int)temp1, (int)temp2);
		}
		// Any other count, such as 0, 3 or 8, returns the converted template with its placeholders
		// unfilled.
		return fixedDesc;
	}
	
	
	/// <summary>
	/// Same pair-count logic as script 2002, but reads `round_arg` and `round_desc`.
	/// </summary>
	[Script(2003, "灵波幻剑环绕")]
	private static object SCRIPT_2003(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("round_arg");
		int count = value.AsArray.Count;
        string descCSFormat = skill_desc_dbase.Query("round_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
		switch(count)
		{
		case 2:
			float start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
       		float end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
			float temp = start + end * power * 0.01f;
			return string.Format(fixedDesc, (int)temp);
		case 4:
			 start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
       		 end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
			 temp = start + end * power * 0.01f;
			 float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
       		 float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
			 float temp1 = start1 + end1 * power * 0.01f;
			return string.Format(fixedDesc, (int)temp, (int)temp1);
		case 6:
			 start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
       		 end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
			 temp = start + end * power * 0.01f;
			 start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
       		 end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
			 temp1 = start1 + end1 * power * 0.01f;
			float start2 = value.AsArray[4].IsInt ? value.AsArray[4].AsInt : value.AsArray[4].AsFloat;
       		float end2 = value.AsArray[5].IsInt ? value.AsArray[5].AsInt : value.AsArray[5].AsFloat;
			float temp2 = start2 + end2 * power * 0.01f;
			return string.Format(fixedDesc, (int)temp, (int)temp1, (int)temp2);
		}
		return fixedDesc;
	}
	
	/// <summary>
	/// Two values from pairs (0,1) and (2,3), both shown with one decimal and neither clamped.
	/// </summary>
	[Script(2004, "地之结界")]
	private static object SCRIPT_2004(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
        float start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
        float temp = start + end * power * 0.01f;
		string version = "";
		version = temp.ToString("F1");
		float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
        float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
        float temp1 = start1 + end1 * power * 0.01f;
		string version1 = "";
		version1 = temp1.ToString("F1");
		return string.Format(fixedDesc, version, version1);
	}
	
	
	/// <summary>
	/// Same two pairs as script 2004, but both are truncated to integers.
	/// </summary>
	[Script(2005, "火之结界")]
	private static object SCRIPT_2005(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
        float start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
        float temp = start + end * power * 0.01f;
		 
		float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
        float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
        float temp1 = start1 + end1 * power * 0.01f;
		 
		return string.Format(fixedDesc, (int)temp, (int)temp1);
	}
 
	/// <summary>
	/// The first value is clamped at 100 and shown with one decimal, as in script 2000. The second
	/// is an unclamped integer.
	/// </summary>
	[Script(2006, "火之荒野")]
	private static object SCRIPT_2006(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
        float start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
        float temp = start + end * power * 0.01f;
		if (temp >= 100)
			temp = 100;
		string version = "";
		version = temp.ToString("F1");
		float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
        float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
        float temp1 = start1 + end1 * power * 0.01f;
		return string.Format(fixedDesc,version, (int)temp1);
	}

	/// <summary>
	/// Opposite mix to script 2006: the first value is truncated to an integer and the second is
	/// shown with one decimal.
	/// </summary>
	[Script(2007, "风之结界")]
	private static object SCRIPT_2007(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
        float start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
        float temp = start + end * power * 0.01f;
		float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
        float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
        float temp1 = start1 + end1 * power * 0.01f;
		string version = "";
		version = temp1.ToString("F1");
		return string.Format(fixedDesc, (int)temp, version);
	}
	
	/// <summary>
	/// Reads `damage_arg` and `damage_desc`. The second value also adds a level-based damage ratio
	/// turned into a percentage.
	/// </summary>
	[Script(2008, "玄阴灵波")]
	private static object SCRIPT_2008(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("damage_arg");
        string descCSFormat = skill_desc_dbase.Query("damage_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
        float start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
        float temp = start + end * power * 0.01f;
			float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
       		float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
			// `SKILL_DAMAGE_RATIO` is evaluated as a float and times 100. A ratio of 0.25 adds 25
			// before the one-decimal formatting.
			float temp1 = start1 + end1 * power * 0.01f + Formula<float>("SKILL_DAMAGE_RATIO", skill_level) * 100;
			string version = "";
		version = temp1.ToString("F1");
			return string.Format(fixedDesc, (int)temp, version);
	}	
	
	/// <summary>
	/// Three HP-scaled values, each built from three consecutive `desc_arg` entries as entry[k] *
	/// rank + entry[k+1] + entry[k+2] * power / 100, with k = 0, 3 and 6. A missing `rank` defaults
	/// to 0, which drops the rank term.
	/// </summary>
	[Script(2009, "九宫心法")]
	private static object SCRIPT_2009(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		int level = who.Query<int>("level");
		int rank = skill_dbase.Query("rank", 0);
		int hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
        float pstart = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float pend = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
        float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
        float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
        float start2 = value.AsArray[4].IsInt ? value.AsArray[4].AsInt : value.AsArray[4].AsFloat;
        float end2 = value.AsArray[5].IsInt ? value.AsArray[5].AsInt : value.AsArray[5].AsFloat;
		float c1 = value.AsArray[6].IsInt ? value.AsArray[6].AsInt : value.AsArray[6].AsFloat;
        float c2 = value.AsArray[7].IsInt ? value.AsArray[7].AsInt : value.AsArray[7].AsFloat;
        float c3 = value.AsArray[8].IsInt ? value.AsArray[8].AsInt : value.AsArray[8].AsFloat;
		// With rank 2, entries 0.01, 0.05 and 0.1, power 100 and hp 1000: (0.02 + 0.05 + 0.1) *
		// 1000 = 170.
		float temp1 = (pstart * rank + pend + start1 * power * 0.01f) * hp;
		float temp2 = (end1 * rank + start2 + end2 * power * 0.01f) * hp;
		// The expression is float throughout, so `* 2 / 3` is float division, not integer
		// division. 170 * 2 / 3 = 113.33, which truncates to 113.
		float temp3 = (c1 * rank + c2 + c3 * power * 0.01f) * hp * 2 / 3;
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
        return string.Format(fixedDesc, (int)temp1, (int)temp2, (int)temp3);
	}
	
	/// <summary>
	/// Two values, each (start + end * power / 100) times the max HP for the owner's `level`, then
	/// truncated.
	/// </summary>
	[Script(2010, "王牌")]
	private static object SCRIPT_2010(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		int level = who.Query<int>("level");
		int hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
		float pstart = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float pend = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
		float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
        float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
		float temp1= (pstart + pend * power * 0.01f) * hp;
		float temp2= (start1 + end1 * power * 0.01f) * hp;
		return string.Format(fixedDesc, (int)temp1, (int)temp2);
	}
	
	/// <summary>
	/// The first value is HP-scaled and truncated. The second is a one-decimal value taken from
	/// entries 2 and 3.
	/// </summary>
	[Script(2011, "赌鬼的偏执")]
	private static object SCRIPT_2011(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		int level = who.Query<int>("level");
		int hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
		float pstart = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float pend = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
		float temp = (pstart + pend * power * 0.01f) * hp;
		float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
        float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
		
		// Special code here: 20019, 赌鬼的偏执
		if (skill_id == 20019)
			power = Math.Min(100, power);
		
        // The cap on `power` is applied after the first value is computed. Only this second value
        // sees it, and the HP-scaled first value still uses the full `power`.
        float temp1 = start1 + end1 * power * 0.01f;
		string version = "";
		version = temp1.ToString("F1");
		return string.Format(fixedDesc, (int)temp, version);
	}
	
	/// <summary>
	/// Three pairs, each shown with one decimal. No clamping or HP scaling is applied.
	/// </summary>
	[Script(2012, "速攻")]
	private static object SCRIPT_2012(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
        float start = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float end = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
        float temp = start + end * power * 0.01f;
		string version = "";
		version = temp.ToString("F1");
		float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
        float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
        float temp1 = start1 + end1 * power * 0.01f;
		string version1 = "";
		version1 = temp1.ToString("F1");
		float start2 = value.AsArray[4].IsInt ? value.AsArray[4].AsInt : value.AsArray[4].AsFloat;
        float end2 = value.AsArray[5].IsInt ? value.AsArray[5].AsInt : value.AsArray[5].AsFloat;
        float temp2 = start2 + end2 * power * 0.01f;
		string version2 = "";
		version2 = temp2.ToString("F1");
		return string.Format(fixedDesc, version, version1, version2);
	}
	
	/// <summary>
	/// The first value uses the rank-weighted, HP-scaled form of script 2009 over entries 0 to 2.
	/// The second uses entries 3 and 4 with no rank or HP.
	/// </summary>
	[Script(2013, "锐")]
	private static object SCRIPT_2013(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
		Logic.LPC.LPCValue value = skill_desc_dbase.Query("desc_arg");
		int power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		int level = who.Query<int>("level");
		int rank = skill_dbase.Query("rank", 0);
		int hp =  Formula<int>("CALC_LEVEL_MAX_HP", level);
		float pstart = value.AsArray[0].IsInt ? value.AsArray[0].AsInt : value.AsArray[0].AsFloat;
        float pend = value.AsArray[1].IsInt ? value.AsArray[1].AsInt : value.AsArray[1].AsFloat;
        float start1 = value.AsArray[2].IsInt ? value.AsArray[2].AsInt : value.AsArray[2].AsFloat;
        float end1 = value.AsArray[3].IsInt ? value.AsArray[3].AsInt : value.AsArray[3].AsFloat;
        float start2 = value.AsArray[4].IsInt ? value.AsArray[4].AsInt : value.AsArray[4].AsFloat;
		float temp1 = (pstart * rank + pend + start1 * power * 0.01f) * hp;
		// With entry 3 = 5, entry 4 = 10 and power 120: 5 + 12 = 17. Only five `desc_arg` entries
		// are read.
		float temp2 = end1 + start2 * power * 0.01f;
		
		string descCSFormat = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixedDesc = GameUtil.ConvertToCSFormat(descCSFormat);
        return string.Format(fixedDesc, (int)temp1, (int)temp2);
	}
}
