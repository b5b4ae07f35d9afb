/*
 * Builds the display text for a skill description from numeric arguments stored in the skill's
 * description data. Each method follows the same path: it gets a power coefficient from Formula
 * using the skill level, and sometimes an HP figure as well. It then reads an argument array whose
 * entries may be int or float, computes one to three values and converts the stored description
 * with GameUtil.ConvertToCSFormat. Finally string.Format fills the values in, each one truncated
 * to int or written as a one-decimal string. Some methods use skill_id to choose a formula or the
 * argument order.
 */
using System;
using Logic;
using Logic.LPC;
using UnityEngine;

public partial class ScriptM
{
	/// <summary>
	/// Fills the aura text, which is read from "aura_desc" and "aura_arg" rather than the fixed
	/// description. Example for skill 20070: base 10, variate 0.5, max HP 1000 and ratio 100 give
	/// 10 + 0.5*1000*100*0.01 = 510.
	/// </summary>
	private static object SCRIPT_2035(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		// Every method multiplies ratio by 0.01f, so it acts as a percentage: a ratio of 100
		// leaves each variate unscaled and 50 halves it.
		int ratio = Formula<int>("CALC_SKILL_POWER_CO", new object[]{skill_level});
		LPCArray aura_val = skill_desc_dbase.Query("aura_arg").AsArray;
		int user_level = who.Query<int>("level");
		int user_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]{user_level});
		int rank = skill_dbase.Query("rank").AsInt;
		// This level comes from the skill level and rank, not from the user's "level" property,
		// and only the default branch uses it.
		int level = Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]{skill_level, rank});
		string desc = skill_desc_dbase.Query("aura_desc").AsString;
		string format3 = GameUtil.ConvertToCSFormat(desc);
		float base_val, variate, max;
		
		if (skill_id == 20070)
		{
			// An entry may be stored as either int or float, so IsInt picks the matching accessor
			// and both end up as float.
			base_val = aura_val[0].IsInt ? aura_val[0].AsInt : aura_val[0].AsFloat;
			variate = aura_val[1].IsInt ? aura_val[1].AsInt : aura_val[1].AsFloat;
			// Skill 20070 reads only two arguments and formats a single value, scaled by the
			// user's max HP.
			max = base_val + variate * user_max_hp * ratio * 0.01f;
			return string.Format(format3, (int)max);
		}
		else if (skill_id == 20810)
		{
			base_val = aura_val[0].IsInt ? aura_val[0].AsInt : aura_val[0].AsFloat;
			variate = aura_val[1].IsInt ? aura_val[1].AsInt : aura_val[1].AsFloat;
			float fixed_val = aura_val[2].IsInt ? aura_val[2].AsInt : aura_val[2].AsFloat;
			float variate2 = aura_val[3].IsInt ? aura_val[3].AsInt : aura_val[3].AsFloat;
			// For 20810 the first value is not scaled by HP, while the second is scaled by the
			// user's max HP.
			max = base_val + variate * ratio * 0.01f;
			float max2 = fixed_val + variate2 * user_max_hp * ratio * 0.01f;			
			return string.Format(format3, (int)max, (int)max2);
		}
		else
		{
			// 기본 형태
			base_val = aura_val[0].IsInt ? aura_val[0].AsInt : aura_val[0].AsFloat;
			variate = aura_val[1].IsInt ? aura_val[1].AsInt : aura_val[1].AsFloat;
			float fixed_val = aura_val[2].IsInt ? aura_val[2].AsInt : aura_val[2].AsFloat;
			float variate2 = aura_val[3].IsInt ? aura_val[3].AsInt : aura_val[3].AsFloat;
			// The default branch needs at least four arguments and multiplies the first value by
			// the HP figure for the skill-derived level.
			max = (base_val + variate * ratio * 0.01f) * Formula<int>("CALC_LEVEL_MAX_HP", new object[]{level});
			float max2 = fixed_val + variate2 * user_max_hp * ratio * 0.01f;
			return string.Format(format3, (int)max, (int)max2);
		}
	}
	
	/// <summary>
	/// Adds skill_increase_ratio to the base before scaling. Example: base 1, increase 0.2, variate
	/// 0.5 and ratio 100 give 1.7 times the HP at the skill-derived level.
	/// </summary>
	private static object SCRIPT_2036(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		float skill_increase_ratio = Formula<float>("SKILL_INCREASE_RATIO", new object[]{skill_level});
		int ratio = Formula<int>("CALC_SKILL_POWER_CO", new object[]{skill_level});
		int rank = skill_dbase.Query("rank").AsInt;
		int level = Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]{skill_level, rank});
		LPCArray desc_val = skill_desc_dbase.Query("desc_arg").AsArray;
		float base_val = desc_val[0].IsInt ? desc_val[0].AsInt : desc_val[0].AsFloat;
		float variate = desc_val[1].IsInt ? desc_val[1].AsInt : desc_val[1].AsFloat;
		float max = (base_val + skill_increase_ratio + variate * ratio * 0.01f) * Formula<int>("CALC_LEVEL_MAX_HP", new object[]{level});
		float fixed_val = desc_val[2].IsInt ? desc_val[2].AsInt : desc_val[2].AsFloat;
		float variate2 = desc_val[3].IsInt ? desc_val[3].AsInt : desc_val[3].AsFloat;
		float max2 = fixed_val + variate2 * ratio * 0.01f;
		string max2_tmp = string.Empty;
		// "F1" keeps one decimal, so fixed 2, variate2 3 and ratio 50 give "3.5". The decimal
		// separator follows the current culture.
		max2_tmp = max2.ToString("F1");
		
		string desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string format3 = GameUtil.ConvertToCSFormat(desc);
		return string.Format(format3, (int)max, max2_tmp);
	}
	
	/// <summary>
	/// Scales one combined factor by the max HP at the user's own level.
	/// </summary>
	private static object SCRIPT_2037(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue desc_val = skill_desc_dbase.Query("desc_arg");
		int ratio = Formula<int>("CALC_SKILL_POWER_CO", new object[]{skill_level});
		int user_level = who.Query<int>("level");
		int rank = skill_dbase.Query("rank", 0);
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]{user_level});
		float fixed_val = desc_val.AsArray[0].IsInt ? desc_val.AsArray[0].AsInt : desc_val.AsArray[0].AsFloat;
		float variate = desc_val.AsArray[1].IsInt ? desc_val.AsArray[1].AsInt : desc_val.AsArray[1].AsFloat;
		float variate2 = desc_val.AsArray[2].IsInt ? desc_val.AsArray[2].AsInt : desc_val.AsArray[2].AsFloat;
		// Rank multiplies only the first argument, so a rank of 0 removes it. Example: 0.01, rank
		// 3, 0.1, 0.2, ratio 100 and max HP 1000 give (0.03+0.1+0.2)*1000 = 330.
		float max2 = (fixed_val* rank + variate + variate2*ratio*0.01f) * max_hp;
		string desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string format3 = GameUtil.ConvertToCSFormat(desc);
		return string.Format(format3, (int)max2);		
	}
	
	/// <summary>
	/// Reads three independent pairs of base plus slope times ratio percent, so the array needs six
	/// entries. The first and third values are shown with one decimal and the second is truncated.
	/// </summary>
	private static object SCRIPT_2038(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int ratio = Formula<int>("CALC_SKILL_POWER_CO", new object[]{skill_level});
		LPCValue desc_val = skill_desc_dbase.Query("desc_arg");
		string desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string format3 = GameUtil.ConvertToCSFormat(desc);
		float variate = desc_val.AsArray[0].IsInt ? desc_val.AsArray[0].AsInt : desc_val.AsArray[0].AsFloat;
		float variate2 = desc_val.AsArray[1].IsInt ? desc_val.AsArray[1].AsInt : desc_val.AsArray[1].AsFloat;
		float max = variate + variate2*ratio*0.01f;
		string max_tmp = string.Empty;
		max_tmp = max.ToString("F1");
		float variate3 = desc_val.AsArray[2].IsInt ? desc_val.AsArray[2].AsInt : desc_val.AsArray[2].AsFloat;
		float variate4 = desc_val.AsArray[3].IsInt ? desc_val.AsArray[3].AsInt : desc_val.AsArray[3].AsFloat;			
		float max2 = variate3 + variate4*ratio*0.01f;
		float variate5 = desc_val.AsArray[4].IsInt ? desc_val.AsArray[4].AsInt : desc_val.AsArray[4].AsFloat;
		float variate6 = desc_val.AsArray[5].IsInt ? desc_val.AsArray[5].AsInt : desc_val.AsArray[5].AsFloat;			
		float max3 = variate5 + variate6*ratio*0.01f;
		string max3_tmp = string.Empty;
		max3_tmp = max3.ToString("F1");
		return string.Format(format3, max_tmp, (int)max2, max3_tmp);
	}
	
	/// <summary>
	/// Uses the same three-pair pattern, but the third result is multiplied by the user's max HP
	/// and truncated, while the first two are shown with one decimal.
	/// </summary>
	private static object SCRIPT_2039(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int ratio = Formula<int>("CALC_SKILL_POWER_CO", new object[]{skill_level});
		LPCArray desc_val = skill_desc_dbase.Query("desc_arg").AsArray;
		float variate = desc_val[0].IsInt ? desc_val[0].AsInt : desc_val[0].AsFloat;
		float variate2 = desc_val[1].IsInt ? desc_val[1].AsInt : desc_val[1].AsFloat;
		float max = variate + variate2*ratio*0.01f;
		string max_tmp = string.Empty;
		max_tmp = max.ToString("F1");
		float variate3 = desc_val[2].IsInt ? desc_val[2].AsInt : desc_val[2].AsFloat;
		float variate4 = desc_val[3].IsInt ? desc_val[3].AsInt : desc_val[3].AsFloat;
		float max2 = variate3 + variate4*ratio*0.01f;
		string max2_tmp = string.Empty;
		max2_tmp = max2.ToString("F1");
		float variate5 = desc_val[4].IsInt ? desc_val[4].AsInt : desc_val[4].AsFloat;
		float variate6 = desc_val[5].IsInt ? desc_val[5].AsInt : desc_val[5].AsFloat;
		int user_level = who.Query<int>("level");
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]{user_level});	
		float max3 = (variate5 + variate6*ratio*0.01f) * max_hp;

		string desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string format3 = GameUtil.ConvertToCSFormat(desc);			
		return string.Format(format3, max_tmp, max2_tmp, (int)max3);		
	}
	
	/// <summary>
	/// By default the placeholders receive the HP-scaled value, then the one-decimal value, then
	/// the truncated third value. The two special skill ids reorder these.
	/// </summary>
	private static object SCRIPT_2040(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int ratio = Formula<int>("CALC_SKILL_POWER_CO", new object[]{skill_level});
		LPCArray desc_val = skill_desc_dbase.Query("desc_arg").AsArray;
		float variate = desc_val[0].IsInt ? desc_val[0].AsInt : desc_val[0].AsFloat;
		float variate2 = desc_val[1].IsInt ? desc_val[1].AsInt : desc_val[1].AsFloat;
		float variate3 = desc_val[2].IsInt ? desc_val[2].AsInt : desc_val[2].AsFloat;
		float variate4 = desc_val[3].IsInt ? desc_val[3].AsInt : desc_val[3].AsFloat;
		float max2 = variate3 + variate4*ratio*0.01f;
		string max2_tmp = string.Empty;
		max2_tmp = max2.ToString("F1");
		float variate5 = desc_val[4].IsInt ? desc_val[4].AsInt : desc_val[4].AsFloat;
		float variate6 = desc_val[5].IsInt ? desc_val[5].AsInt : desc_val[5].AsFloat;
		
		string desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string format3 = GameUtil.ConvertToCSFormat(desc);			
		int rank = skill_dbase.Query("rank").AsInt;
		int level = Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]{skill_level, rank});
		int user_level = who.Query<int>("level");
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]{user_level});
		
		// max is computed before the skill_id check because the default return uses it. Both
		// special branches overwrite it.
		float max = (variate + variate2*ratio*0.01f) * Formula<int>("CALC_LEVEL_MAX_HP", new object[]{level});
		float max3 = variate5 + variate6*ratio*0.01f;
		
		if (skill_id == 20391)
		{
			// For 20391 the value uses the user's max HP instead of the skill-derived level, and
			// it is capped at 15000 scaled by ratio. Example: ratio 200 and a raw value of 40000
			// give a cap of 30000, so 30000 is shown.
			float tmp_max = (variate + variate2*ratio*0.01f) * max_hp;
			float tmp_fixed = 15000 * (ratio*0.01f);
			max = Math.Min((int)tmp_max, (int)tmp_fixed);
            return string.Format(format3, max2_tmp, (int)max3, (int)max);
		}
		else if (skill_id == 20432)
		{
			// For 20432 the first placeholder gets a value built from literal constants instead of
			// the array, then capped. Example: ratio 100 and max HP 2000 give 500 + 2*1*2000 =
			// 4500 against a cap of 8000, so 4500 is shown.
			float tmp_max = 500 + 2 * (ratio*0.01f) * max_hp;
			float tmp_fixed = 5000 * (ratio*0.01f) + 3000;
			int tmp_max3 = Math.Min((int)tmp_max, (int)tmp_fixed);
			max = (variate + variate2*ratio*0.01f) * max_hp;
			return string.Format(format3, tmp_max3, max2_tmp, (int)max);
		}		
		
        // Any other skill id takes this order, with max still based on the skill-derived level.
        return string.Format(format3, (int)max, max2_tmp, (int)max3);
	}
}
