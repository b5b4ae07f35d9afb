/*
 * Builds script results for a skill and property system: two ten-entry equipment tables scaled
 * from a level-based HP formula, one damage array, skill description strings and property
 * description strings. The skill description scripts share one path: they read coefficients from
 * the skill and description dbases, run named formulas, convert the stored text with
 * GameUtil.ConvertToCSFormat, then fill its placeholders with string.Format. The property
 * description scripts take a format string and an LPC array, read fields at fixed indices, choose
 * a sign and format the text. Every method is static and keeps no state of its own between calls,
 * so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic.LPC;
using Logic;

public partial class ScriptM
{
	/// <summary>
	/// Returns an array of ten sub-arrays that alternate between four-element entries, which carry
	/// a value scaled from the max HP formula at this level, and three-element entries of fixed
	/// numbers. The trailing numbers rise in append order (1, 10, 11, 20, 21 and so on up to 50),
	/// so the order of the Add calls below is the order of the list.
	/// </summary>
	private static object SARIEL_EQUIP_B_PROP(int level)
	{
		LPCValue prop = LPCValueFactory.CreateArray();
		// max_hp is computed once and reused by every scaled entry. For a small formula result, a
		// scaled entry can truncate to 0: below 50 the 2 percent entry is 0, and below 84 the 1.2
		// percent entries are 0.
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);

		LPCValue chance1 = LPCValueFactory.CreateArray();
        chance1.AsArray.Add(LPCValueFactory.Create(2878));
        // The int cast truncates toward zero: with max_hp 5000 this entry gets 100, the 3 percent
        // entry 150, and each 1.2 percent entry 60.
        chance1.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.02)));
		chance1.AsArray.Add(LPCValueFactory.Create(23011));
		chance1.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(chance1);

        LPCValue chance2 = LPCValueFactory.CreateArray();
        chance2.AsArray.Add(LPCValueFactory.Create(6));
        chance2.AsArray.Add(LPCValueFactory.Create(1));
        chance2.AsArray.Add(LPCValueFactory.Create(10));
		prop.AsArray.Add(chance2);

		LPCValue chance3 = LPCValueFactory.CreateArray();
        chance3.AsArray.Add(LPCValueFactory.Create(4033));
        chance3.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.03)));
        chance3.AsArray.Add(LPCValueFactory.Create(23011));
        chance3.AsArray.Add(LPCValueFactory.Create(11));
		prop.AsArray.Add(chance3);

		LPCValue chance4 = LPCValueFactory.CreateArray();
        chance4.AsArray.Add(LPCValueFactory.Create(6));
        chance4.AsArray.Add(LPCValueFactory.Create(1));
        chance4.AsArray.Add(LPCValueFactory.Create(20));
		prop.AsArray.Add(chance4);

		LPCValue chance5 = LPCValueFactory.CreateArray();
        chance5.AsArray.Add(LPCValueFactory.Create(2878));
        chance5.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.012)));
        chance5.AsArray.Add(LPCValueFactory.Create(23011));
        chance5.AsArray.Add(LPCValueFactory.Create(21));
		prop.AsArray.Add(chance5);

		LPCValue chance6 = LPCValueFactory.CreateArray();
        chance6.AsArray.Add(LPCValueFactory.Create(118));
        chance6.AsArray.Add(LPCValueFactory.Create(1));
        chance6.AsArray.Add(LPCValueFactory.Create(30));
		prop.AsArray.Add(chance6);

		LPCValue chance7 = LPCValueFactory.CreateArray();
        chance7.AsArray.Add(LPCValueFactory.Create(2878));
        chance7.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.012)));
        chance7.AsArray.Add(LPCValueFactory.Create(23011));
        chance7.AsArray.Add(LPCValueFactory.Create(31));
		prop.AsArray.Add(chance7);

		LPCValue chance8 = LPCValueFactory.CreateArray();
        chance8.AsArray.Add(LPCValueFactory.Create(6));
        chance8.AsArray.Add(LPCValueFactory.Create(1));
        chance8.AsArray.Add(LPCValueFactory.Create(40));
		prop.AsArray.Add(chance8);

		LPCValue chance9 = LPCValueFactory.CreateArray();
        chance9.AsArray.Add(LPCValueFactory.Create(2878));
        chance9.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.012)));
        chance9.AsArray.Add(LPCValueFactory.Create(23011));
        chance9.AsArray.Add(LPCValueFactory.Create(41));
		prop.AsArray.Add(chance9);

		LPCValue chance10 = LPCValueFactory.CreateArray();
        chance10.AsArray.Add(LPCValueFactory.Create(6));
        chance10.AsArray.Add(LPCValueFactory.Create(1));
        chance10.AsArray.Add(LPCValueFactory.Create(50));
		prop.AsArray.Add(chance10);

		return prop;
	}
	
	/// <summary>
	/// Builds the same ten-entry layout and the same scaled values as SARIEL_EQUIP_B_PROP. The only
	/// difference is that the three-element entries lead with 7 where that method uses 6; the entry
	/// that leads with 118 is identical in both.
	/// </summary>
	private static object SARIEL_EQUIP_C_PROP(int level)
	{
		LPCValue prop = LPCValueFactory.CreateArray();
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);

		LPCValue chance1 = LPCValueFactory.CreateArray();
        chance1.AsArray.Add(LPCValueFactory.Create(2878));
        chance1.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.02)));
		chance1.AsArray.Add(LPCValueFactory.Create(23011));
		chance1.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(chance1);

        LPCValue chance2 = LPCValueFactory.CreateArray();
        chance2.AsArray.Add(LPCValueFactory.Create(7));
        chance2.AsArray.Add(LPCValueFactory.Create(1));
        chance2.AsArray.Add(LPCValueFactory.Create(10));
		prop.AsArray.Add(chance2);

		LPCValue chance3 = LPCValueFactory.CreateArray();
        chance3.AsArray.Add(LPCValueFactory.Create(4033));
        chance3.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.03)));
        chance3.AsArray.Add(LPCValueFactory.Create(23011));
        chance3.AsArray.Add(LPCValueFactory.Create(11));
		prop.AsArray.Add(chance3);

		LPCValue chance4 = LPCValueFactory.CreateArray();
        chance4.AsArray.Add(LPCValueFactory.Create(7));
        chance4.AsArray.Add(LPCValueFactory.Create(1));
        chance4.AsArray.Add(LPCValueFactory.Create(20));
		prop.AsArray.Add(chance4);

		LPCValue chance5 = LPCValueFactory.CreateArray();
        chance5.AsArray.Add(LPCValueFactory.Create(2878));
        chance5.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.012)));
        chance5.AsArray.Add(LPCValueFactory.Create(23011));
        chance5.AsArray.Add(LPCValueFactory.Create(21));
		prop.AsArray.Add(chance5);

		LPCValue chance6 = LPCValueFactory.CreateArray();
        chance6.AsArray.Add(LPCValueFactory.Create(118));
        chance6.AsArray.Add(LPCValueFactory.Create(1));
        chance6.AsArray.Add(LPCValueFactory.Create(30));
		prop.AsArray.Add(chance6);

		LPCValue chance7 = LPCValueFactory.CreateArray();
        chance7.AsArray.Add(LPCValueFactory.Create(2878));
        chance7.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.012)));
        chance7.AsArray.Add(LPCValueFactory.Create(23011));
        chance7.AsArray.Add(LPCValueFactory.Create(31));
		prop.AsArray.Add(chance7);

		LPCValue chance8 = LPCValueFactory.CreateArray();
        chance8.AsArray.Add(LPCValueFactory.Create(7));
        chance8.AsArray.Add(LPCValueFactory.Create(1));
        chance8.AsArray.Add(LPCValueFactory.Create(40));
		prop.AsArray.Add(chance8);

		LPCValue chance9 = LPCValueFactory.CreateArray();
        chance9.AsArray.Add(LPCValueFactory.Create(2878));
        chance9.AsArray.Add(LPCValueFactory.Create((int)(max_hp * 0.012)));
        chance9.AsArray.Add(LPCValueFactory.Create(23011));
        chance9.AsArray.Add(LPCValueFactory.Create(41));
		prop.AsArray.Add(chance9);

		LPCValue chance10 = LPCValueFactory.CreateArray();
        chance10.AsArray.Add(LPCValueFactory.Create(7));
        chance10.AsArray.Add(LPCValueFactory.Create(1));
        chance10.AsArray.Add(LPCValueFactory.Create(50));
		prop.AsArray.Add(chance10);

		return prop;
	}

	// script_id = 10071
	private static object SCRIPT_10071(Logic.Char who, int skill_id, int skill_level, LPCValue script_arg)
	{
		// The skill level is multiplied by 10 before it is fed to the HP formula, so skill level 3
		// reads the formula at level 30. A negative product is clamped to 0.
		int dst_level = 10;
		float factor = 1.0f;
		int result_level = skill_level * dst_level; result_level = result_level > 0 ? result_level : 0;
		// The initial 1.0 is always overwritten here. The formula result becomes a direct
		// multiplier on the final damage.
		factor = Formula<float>("CALC_SPECIAL_DO", who, script_arg);
		// The result is a two-element array: the fixed number 563 followed by the computed damage.
		LPCValue result = LPCValueFactory.CreateArray();
		result.AsArray.Add(LPCValueFactory.Create(563));
		// The expression is evaluated left to right in float. With a formula value of 1000 and
		// factor 1, it gives 1000*14*0.0932/25 = 52.19, which truncates to 52.
		int dst_dmg = (int)(1f * Formula<int>("CALC_LEVEL_MAX_HP", result_level) * 14f * 0.0932f / 25f * factor);
		result.AsArray.Add(LPCValueFactory.Create(dst_dmg));
		return result;
	}
	
	// script_id = 1100
	private static object SCRIPT_1100(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase desc_dbase)
	{
		// Returns the stored text unchanged, with no placeholder conversion; a missing key yields
		// the string.Empty default passed to Query.
		string base_desc = desc_dbase.Query("fixed_desc", string.Empty);
		return base_desc;
	}
	
	// script_id = 1101
	private static object SCRIPT_1101(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		// The coefficient array is passed whole to CALC_SKILL_POWER together with the level.
		LPCArray power_array = skill_dbase.Query("skill_damage_fix_co").AsArray;
		int skill_power = Formula<int>("CALC_SKILL_POWER", skill_level, power_array);			// 参数为等级，攻击返回值
		int range = Formula<int>("CALC_SKILL_ATTACK_RANGE", skill_id, skill_level);
		string base_desc = skill_desc_dbase.Query("fixed_desc").AsString;
        string str = GameUtil.ConvertToCSFormat(base_desc);
		// The converted text takes range as {0} and skill power as {1}.
		return string.Format(str, range, skill_power);
	}
	
	// script_id = 1102
	private static object SCRIPT_1102(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray power_array = skill_dbase.Query("skill_damage_fix_co").AsArray;
		int skill_power = Formula<int>("CALC_SKILL_POWER", skill_level, power_array);			// 参数为等级，攻击返回值
		int range = Formula<int>("CALC_SKILL_ATTACK_RANGE", skill_id, skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
	    // desc_arg may be stored as an int or a float; an int is cast so that both cases feed the
	    // same float arithmetic.
	    float co = desc_arg.IsInt ?(float) desc_arg.AsInt : desc_arg.AsFloat;
        // power_co acts as a percentage: co 10 with power_co 150 gives 15.
        float change = co * Formula<int>("CALC_SKILL_POWER_CO", skill_level) * 0.01f;
        if (skill_id == 20033)
        {
            // For skill 20033 the result replaces the scaled value. The term 2 * formula / 100 is
            // integer math that truncates before it is added to co, so a power co of 149 adds 2
            // and a power co of 150 adds 3.
            change = co + 2 * Formula<int>("CALC_SKILL_POWER_CO", skill_level) / 100;
        }
		string base_desc = skill_desc_dbase.Query("fixed_desc", string.Empty);
        string str = GameUtil.ConvertToCSFormat(base_desc);
		// The placeholders are {0} range, {1} skill power and {2} change. change is passed as a
		// float, so its display follows the format string.
		return string.Format(str, range, skill_power, change);	
	}

    // script_id = 1103
    private static object SCRIPT_1103(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
    {
        LPCArray power_array = skill_dbase.Query("skill_damage_fix_co").AsArray;
        int skill_power = Formula<int>("CALC_SKILL_POWER", skill_level, power_array);			// 参数为等级，攻击返回值
        int range = Formula<int>("CALC_SKILL_ATTACK_RANGE", skill_id, skill_level);
        LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
        int power_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
        // desc_arg must be an array of at least two elements. Element 0 drives the HP figure and
        // element 1 the MP figure, and each is scaled by power_co as a percentage.
        float change_hp = (desc_arg.AsArray[0].IsInt ?(float) desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat) * power_co * 0.01f;
        float change_mp = (desc_arg.AsArray[1].IsInt ?(float) desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat) * power_co * 0.01f;
        string base_desc = skill_desc_dbase.Query("fixed_desc", string.Empty);
        string str = GameUtil.ConvertToCSFormat(base_desc);
        // The four placeholders are, in order, range, power, HP change and MP change.
        return string.Format(str, range, skill_power, change_hp, change_mp);
    }

    // script_id = 1104
    private static object SCRIPT_1104(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
    {
        // change starts as co scaled by power_co percent. The if blocks below run in sequence, and
        // each one that matches overwrites change, except the 20070/20074/20082 block, which adds
        // to it. The skill id sets do not overlap, so at most one block changes the value.
        LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
        int power_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
        int user_level = who.QueryAttrib("level");
        // No explicit cast is needed here because the ternary already promotes the int branch to
        // float.
        float co = (desc_arg.IsInt ? desc_arg.AsInt : desc_arg.AsFloat);
        float change = co * power_co * 0.01f;
        // These four attributes are read on every call but used only by the 20520 to 20523 and
        // 20550 to 20553 branches.
        int str = who.QueryAttrib("str");
        int intell = who.QueryAttrib("int");
        int dex = who.QueryAttrib("dex");
        int vit = who.QueryAttrib("vit");
        int rank = skill_dbase.Query("rank").AsInt;
        if (skill_id == 20042)
        {
            // The same integer truncation as in SCRIPT_1102 applies: 2 * power_co / 100 is
            // whole-number division before it is added to co.
            change = co + 2 * Formula<int>("CALC_SKILL_POWER_CO", skill_level) / 100;
        }
        // 攻击，法术，护力，复苏，冰冻，击晕，惩罚，崇拜加成技能。
        if (skill_id == 20040 || skill_id == 20063 || skill_id == 20064 || skill_id == 20085 || skill_id == 20106
            || skill_id == 20231 || skill_id == 20265
            || skill_id == 20285
            || skill_id == 20502
            || skill_id == 20503
            || skill_id == 20504
            || skill_id == 20505
            || skill_id == 20506
            || skill_id == 20507
            )
        {
            // The value is truncated to a whole number. For example, co 0.05, an HP formula value
            // of 2000 and power_co 120 give 0.05*2000*120/100 = 120.
            change = (int)(co * Formula<int>("CALC_LEVEL_MAX_HP", user_level) * power_co / 100.0f);
        }
        // This is computed on every call but read only by the next block.
        int skill_level_by_rank = Formula<int>("CALC_USER_LEVEL_BY_SKILL", skill_level, rank);
        if (skill_id == 20232 || skill_id == 20372 || skill_id == 20262 || skill_id == 20296
            || skill_id == 20357 || skill_id == 20320
            )
        {
            // Unlike the other HP-based branches, this one has no power_co factor; only co and the
            // rank-adjusted level matter.
            change = (int)(co * Formula<int>("CALC_LEVEL_MAX_HP", skill_level_by_rank));
        }
        if (skill_id == 20550)
        {
            // The value is divided by 100 twice, once for power_co as a percentage and once more
            // for the attribute.
            change = (int)(co * str * Formula<int>("CALC_LEVEL_MAX_HP", user_level) * power_co / 100.0f / 100.0f);
        }
        if (skill_id == 20551)
        {
            change = (int)(co * intell * Formula<int>("CALC_LEVEL_MAX_HP", user_level) * power_co / 100.0f / 100.0f);
        }
        if (skill_id == 20552)
        {
            change = (int)(co * dex * Formula<int>("CALC_LEVEL_MAX_HP", user_level) * power_co / 100.0f / 100.0f);
        }
        if (skill_id == 20553)
        {
            change = (int)(co * vit * Formula<int>("CALC_LEVEL_MAX_HP", user_level) * power_co / 100.0f / 100.0f);
        }

        if (skill_id == 20521)
        {
            // Truncation happens before the final multiply by 0.1, so one decimal place survives.
            // With co 1, str 37 and power_co 150, the value is 37*150/500 = 11.1, truncated to 11,
            // then 1.1.
            change = (int)(co * str * power_co / 500f) * 0.1f;
        }
        if (skill_id == 20520)
        {
            change = (int)(co * vit * power_co / 500f) * 0.1f;
        }
        if (skill_id == 20522)
        {
            change = (int)(co * intell * power_co / 500f) * 0.1f;
        }
        if (skill_id == 20523)
        {
            change = (int)(co * dex * power_co / 500f) * 0.1f;
        }

        // This level of skill 20078 on the character is passed through SKILL_LEVEL_FIX, and only
        // the additive branch below uses it.
        int iJiuNiuLevel = who.GetSkill(20078);
        iJiuNiuLevel = Formula<int>("SKILL_LEVEL_FIX", who, 20078, iJiuNiuLevel);

        if (skill_id == 20070 || skill_id == 20074 || skill_id == 20082)
        {
            // This branch adds a bonus scaled by the fixed level of skill 20078 on top of the base
            // or earlier value, instead of replacing it.
            change += co * Formula<int>("CALC_SKILL_POWER_CO", iJiuNiuLevel) * 0.01f;
        }
        if (skill_id == 20051) {
			// This branch reads desc_arg as an int and replaces change with the CALC_SKILL_POWER
			// result.
			change = Formula<int>("CALC_SKILL_POWER", skill_level, desc_arg.AsInt);
		}
		string base_desc = skill_desc_dbase.Query("fixed_desc").AsString;
        string str_exp = GameUtil.ConvertToCSFormat(base_desc);
        // Only skill 20330 fills a second placeholder. n uses integer math, so power_co 150 gives
        // 3 + 300/100 = 6.
        if (skill_id == 20330)
        {
            int n = 3 + 2 * power_co / 100;
            return string.Format(str_exp, change, n);
        }
        // Every other skill fills only {0}, so its text must have no higher placeholder.
        return string.Format(str_exp, change);
    }

    // script_id = 11044
    private static object SCRIPT_11044(string desc_arg, LPCValue prop)
    {
        // This script expects prop to have at least five elements: element 4 is read as display
        // text and element 2 as a skill id.
        string str = GameUtil.ConvertToCSFormat(desc_arg);
        string arg1 =prop.AsArray[4].AsString;
        int skillid = prop.AsArray[2].AsInt;
        // The skill name comes from SkillM, with an empty string as the fallback for a missing
        // name.
        string arg2 =  SkillM.GetSkillInfo(skillid).Query("name", string.Empty);
        
        return string.Format(str, arg1, arg2);
    }

    // script_id = 11045
    private static object SCRIPT_11045(string desc_arg, LPCValue prop)
    {
        string str = GameUtil.ConvertToCSFormat(desc_arg);
        int skill_level = prop.AsArray[4].AsInt;
        int skillid = prop.AsArray[2].AsInt;
        // The level is clamped to 1..10 before it indexes skillLevelDesc: 0 becomes 1 and 15
        // becomes 10.
        skill_level = Math.Max(1, Math.Min(skill_level, 10));
        string arg2 = SkillM.GetSkillInfo(skillid).Query("name", string.Empty);
        return string.Format(str, arg2, SkillM.skillLevelDesc[skill_level]);
    }

    // script_id = 1105
    private static object SCRIPT_1105(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
    {
        int power_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
        LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
        // The raw coefficients are kept unscaled because the 20295 and 20092 overrides multiply
        // them directly by an HP formula.
        float change_hp = (desc_arg.AsArray[0].IsInt ?(float)desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
        float change_mp = (desc_arg.AsArray[1].IsInt ? (float)desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
        float over_change_hp = change_hp * power_co * 0.01f;
        float over_change_mp = change_mp * power_co * 0.01f;
        int rank = skill_dbase.Query<int>("rank", 0);
        if (skill_id == 20295)
        {
            int skill_level_by_rank = Formula<int>("CALC_USER_LEVEL_BY_SKILL", skill_level, rank);
            // This override replaces only the MP figure, using the level derived from rank instead
            // of the skill level.
            over_change_mp = change_mp * Formula<int>("CALC_LEVEL_MAX_HP", skill_level_by_rank);
        }
        if (skill_id == 20092)
        {
            // This override replaces only the HP figure and feeds skill_level straight into the HP
            // formula, without the rank conversion.
            over_change_hp = change_hp * Formula<int>("CALC_LEVEL_MAX_HP", skill_level);
        }
        string base_desc = skill_desc_dbase.Query("fixed_desc").AsString;
        string str_exp = GameUtil.ConvertToCSFormat(base_desc);
        if(skill_id == 20019)
        {
            // The MP figure is capped at 20 after any scaling or override; a value of 25 displays
            // as 20.
            over_change_mp = (over_change_mp>20)?20:over_change_mp;
        }
        // 多参数
        if (desc_arg.AsArray.Count > 2)
        {
            // An optional third element adds a count. It uses integer math, so 4 with power_co 150
            // gives 4 + 3 = 7.
            int change = desc_arg.AsArray[2].AsInt;
            int n = change + 2*power_co/100;

            return string.Format(str_exp, over_change_hp, over_change_mp, n);
        }
        else
        {
            return string.Format(str_exp, over_change_hp, over_change_mp);
        }
    }

    // script_id = 11050
    private static object SCRIPT_11050(string desc_arg, LPCValue prop)
    {
        // Element 1 carries the value. Only an int or a string is formatted; any other type
        // returns the fixed marker text.
        LPCValue prop_value = prop.AsArray[1];

        if (!(prop_value.IsInt || prop_value.IsString))
        {
            return "To be added(script_11050)";
        }

        string str_exp = GameUtil.ConvertToCSFormat(desc_arg);

        if (prop_value.IsString)
        {
            string arg1 = prop_value.AsString;
            
            // "?" is passed through with a "+" sign.
            if (arg1 == "?")
            {
                // 特殊属性
                return string.Format(str_exp, "+", arg1);
            }            

            // A string value is a low~high range. The sign is taken from its first character and
            // both bounds are shown as absolute values, so "-5~-10" gives "-" and "5~10".
            string[] v = arg1.Split('~');
            int va = System.Convert.ToInt32(v[0]);
            int vb = System.Convert.ToInt32(v[1]);
            string sign = "+";
            if(arg1.Length > 0 && arg1[0] == '-')
            {
                sign = "-";
            }
            arg1 = Math.Abs(va).ToString() + "~" + Math.Abs(vb).ToString();
            return string.Format(str_exp, sign, arg1);
        }

        int arg1_value = prop_value.AsInt;
        // For an int value, zero counts as positive: -12 gives "-" and 12, and 0 gives "+" and 0.
        return string.Format(str_exp, (arg1_value >= 0) ? ("+") : ("-"), Math.Abs(arg1_value));
    }

    // script_id = 11051
    private static object SCRIPT_11051(string desc_arg, LPCValue prop)
    {
        // This script reads the type at index 0 and the value at index 2, skipping index 1, and
        // formats both as raw ints.
        int prop_type = prop.AsArray[0].AsInt;
        int prop_value = prop.AsArray[2].AsInt;

        string str_exp = GameUtil.ConvertToCSFormat(desc_arg);
        return string.Format(str_exp, prop_type, prop_value);
    }

    // script_id = 11052
    private static object SCRIPT_11052(string desc_arg, LPCValue prop)
    {
        LPCValue prop_value = prop.AsArray[1];

        // A value that is not an int returns the marker text instead of a formatted string.
        if (!(prop_value.IsInt))
        {
            return "To be added(script_11052)";
        }

        int arg2 = prop_value.AsInt;

        string str_exp = GameUtil.ConvertToCSFormat(desc_arg);
        return string.Format(str_exp, arg2);
    }

    // script_id = 11053
    private static object SCRIPT_11053(string desc_arg, LPCValue prop)
    {
        LPCValue prop_type = prop.AsArray[0];
        LPCValue prop_value = prop.AsArray[1];

        if (!(prop_value.IsInt || prop_value.IsString || prop_value.IsFloat))
        {
            return "To be added(script_11053)";
        }

        string str_exp = GameUtil.ConvertToCSFormat(desc_arg);

        float arg1 = 0f;
        // Prop type 2797 scales both int and float values by 0.1. Other types scale only ints, and
        // their floats pass through unchanged.
        if (prop_type.IsInt && prop_type.AsInt == 2797)  // 绝气判断
        {
            if (prop_value.IsInt)
            {
                arg1 = prop_value.AsInt * 0.1f;
            }
            else
            {
                arg1 = prop_value.AsFloat * 0.1f;
            }
        }
        else
        {
            if (prop_value.IsString)
            {
                if (prop_value.AsString == "?")
                {
                    return string.Format(str_exp, "+", "?");
                }            
                string arg1_str = prop_value.AsString;
                string[] arg1_str_arr = arg1_str.Split('~');
                int va = System.Convert.ToInt32(arg1_str_arr[0]);
                int vb = System.Convert.ToInt32(arg1_str_arr[1]);
                // Integer division truncates toward zero, so "25~47" becomes "2~4", and "-5~..."
                // becomes 0 while still showing the "-" sign.
                va = va / 10;
                vb = vb / 10;
                string sign = "+";
                if(arg1_str.Length > 0 && arg1_str[0] == '-')
                {
                    sign = "-";
                }
                arg1_str = Math.Abs(va).ToString() + "~" + Math.Abs(vb).ToString();
                // A percent sign is inserted after the low bound only, so "2~4" becomes "2%~4".
                // The format string supplies any trailing sign.
                arg1_str = arg1_str.Replace("~", "%~");
                return string.Format(str_exp, sign, arg1_str);
            }
            if (prop_value.IsInt)
            {
                arg1 = prop_value.AsInt * 0.1f;
            }
            else
            {
                arg1 = prop_value.AsFloat;
            }
        }
        // The value is shown in tenths as a float: int 15 gives "+" and 1.5, and int -7 gives "-"
        // and 0.7.
        return string.Format(str_exp, (arg1 >= 0) ? ("+") : ("-"), Math.Abs(arg1));
    }
    
    // script_id = 11054
    private static object SCRIPT_11054(string desc_arg, LPCValue prop)
    {
        string str = GameUtil.ConvertToCSFormat(desc_arg);
        LPCValue prop_value = prop.AsArray[1];
        if (prop_value.IsInt)
        {
            int arg1 = prop_value.AsInt;
            // An int value is shown as a sign plus its magnitude in tenths: -25 gives "-" and 2.
            return string.Format(str, (arg1 >= 0) ? ("+") : ("-"), (Math.Abs(arg1) / 10));
        }
        else if (prop_value.IsString)
        {
            string arg1_str = prop_value.AsString;
            string[] v = GameUtil.Explode(arg1_str, "~");
            int va = GameUtil.atoi(v[0]);
            // Only the high bound is made absolute. The low bound keeps its own minus, which is
            // why the sign slot is left empty when va is negative: "-25~-47" gives "" and "-2~4".
            int vb = Math.Abs(GameUtil.atoi(v[1]));

            // If the converted format string ends with '%', the percent sign is also added after
            // the low bound.
            if(str[str.Length-1] == '%')
            {
                arg1_str = string.Format("{0}%~{1}", va / 10, vb / 10);
            }
            else
            {
                arg1_str = string.Format("{0}~{1}", va/10, vb/10);
            }
            return string.Format(str, (va < 0) ? string.Empty : "+", arg1_str);
        }
        // This text is returned for a value that is neither an int nor a string.
        return "Unfinished prop desc script: 11054";
    }

    // script_id = 11055
    private static object SCRIPT_11055(string desc_arg, LPCValue prop)
    {
        return "Unfinished prop desc script: 11055";
    }

    // script_id = 11056
    private static object SCRIPT_11056(string desc_arg, LPCValue prop)
    {
        return "Unfinished prop desc script: 11056";
    }

    // script_id = 11057
    private static object SCRIPT_11057(string desc_arg, LPCValue prop)
    {
        // Each string or int element is collected as text, and any other type is skipped. The list
        // is then joined with commas through GameUtil.Implode.
        List<string> pet_name = new List<string>();
        foreach (LPCValue id in prop.AsArray.Values)
        {
            if (id.IsString)
            {
                pet_name.Add(id.AsString);
            }
            else if (id.IsInt)
            {
                pet_name.Add(id.AsInt.ToString());
            }
        }
        string s = GameUtil.Implode(pet_name.ToArray(), ",");
        string str = GameUtil.ConvertToCSFormat(desc_arg);
        return string.Format(str, s);
    }

    // script_id = 11058
    private static object SCRIPT_11058(string desc_arg, LPCValue prop)
    {
        List<string> pet_name = new List<string>();
        foreach (LPCValue id in prop.AsArray.Values)
        {
            // An int is used as a status id directly and a string is mapped through
            // StatusM.GetStatusIndex; any other type stays at 0.
            int condition_id = 0;
            if(id.IsInt)
            {
                condition_id = id.AsInt;
            }
            else if (id.IsString)
            {
                condition_id = StatusM.GetStatusIndex(id.AsString);
            }
            IRow row = StatusM.GetStatusInfo(condition_id);
            // An id with no status row is skipped, so the joined list can hold fewer names than
            // prop has elements.
            if (row != null)
            {
                pet_name.Add(row.Query<string>("name"));
            }
        }
        string s = GameUtil.Implode(pet_name.ToArray(), ",");
        string str = GameUtil.ConvertToCSFormat(desc_arg);
        return string.Format(str, s);
    }

    // script_id = 11059
    private static object SCRIPT_11059(string desc_arg, LPCValue prop)
    {
        string str = GameUtil.ConvertToCSFormat(desc_arg);
        // This call passes no arguments, but the formatting pass still unescapes doubled braces in
        // the text.
        return string.Format(str);
    }

    // script_id = 1106
    private static object SCRIPT_1106(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
    {
        int range = Formula<int>("CALC_SKILL_ATTACK_RANGE", skill_id, skill_level);
        int power_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
        float change;
        string base_desc = skill_desc_dbase.Query("fixed_desc").AsString;
        string str_exp = GameUtil.ConvertToCSFormat(base_desc);
        LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
        // A scalar desc_arg and an array desc_arg take separate paths with different placeholder
        // counts: two for a scalar, three for an array.
        if (!desc_arg.IsArray)
        {
            float co = desc_arg.IsInt ? (float)desc_arg.AsInt : desc_arg.AsFloat;
            change = co * power_co * 0.01f;
            int rank = skill_dbase.Query<int>("rank", 0);
            if (skill_id == 20054 || skill_id == 20371 || skill_id == 20320 || skill_id == 20324 || skill_id == 20350)
            {
                int skill_level_by_rank = Formula<int>("CALC_USER_LEVEL_BY_SKILL", skill_level, rank);
                // These skills replace the percentage result with co times the HP formula at the
                // rank-derived level.
                change = co * Formula<int>("CALC_LEVEL_MAX_HP", skill_level_by_rank);
            }
            if (skill_id == 20310 || skill_id == 20351)
            {
                // This branch adds 1 to the scaled value. co 0.5 with power_co 150 gives 1.75.
                change = 1f + co * power_co * 0.01f;
            }
            // The cast truncates the value for display, so 1.75 shows as 1.
            return string.Format(str_exp, range, (int)change);
        }
        float co_value = (desc_arg.AsArray[0].IsInt ? (float)desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
        float extra_value = (desc_arg.AsArray[1].IsInt ? (float)desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
        change = co_value * power_co * 0.01f;
        // This is float math truncated once at the end: extra 3 with power_co 150 gives 3 + 3.0 =
        // 6.
        int n = (int)(extra_value + 2 * Formula<int>("CALC_SKILL_POWER_CO", skill_level) * 0.01f);
        // The array path passes change as a float without truncation, unlike the scalar path.
        return string.Format(str_exp, range, change, n);
    }

    // script_id = 11060
    private static object SCRIPT_11060(string desc_arg, LPCValue prop)
    {
        string str = GameUtil.ConvertToCSFormat(desc_arg);
        int arg1 = prop.AsArray[0].AsInt;
        int arg2 = prop.AsArray[1].AsInt;
        // The value is divided by 10 before Math.Abs, so -25 becomes -2 and displays as 2. Element
        // 1 is shown unchanged.
        return string.Format(str, Math.Abs(arg1/10), arg2);
    }

    // script_id = 11061
    private static object SCRIPT_11061(string desc_arg, LPCValue prop)
    {
        List<string> pets = new List<string>();
        // String elements from index 1 onward become the name list; int elements are skipped.
        for(int i = 1; i < prop.AsArray.Count; i++)
        {
            LPCValue idValue = prop.AsArray[i];
            if(!idValue.IsString) continue;
            pets.Add(idValue.AsString);
        }
        string str_exp = GameUtil.ConvertToCSFormat(desc_arg);

        LPCValue prop_value = prop.AsArray[1];
        if (prop_value.IsInt)
        {
            int arg2 = prop_value.AsInt;
            // The placeholders are {0} the joined names, {1} the sign and {2} the magnitude.
            return string.Format(str_exp, GameUtil.Implode(pets.ToArray(),","), (arg2 >= 0) ? ("+") : ("-"), Math.Abs(arg2));
        }
        else if(prop_value.IsString)
        {            
            string arg1_str = prop_value.AsString;
            string[] v = GameUtil.Explode(arg1_str, "~");
            int va = GameUtil.atoi(v[0]);
            int vb = GameUtil.atoi(v[1]);
            // The low bound keeps its own minus, so the sign slot is empty when it is negative;
            // the high bound is made absolute.
            arg1_str = string.Format("{0}~{1}", va, Math.Abs(vb));
            return string.Format(str_exp, GameUtil.Implode(pets.ToArray(), ","), (va < 0) ? string.Empty : "+", arg1_str);
        }

        return "Unfinished prop desc script: 11061";
    }
    
    // script_id = 11062
    private static object SCRIPT_11062(string desc_arg, LPCValue prop)
    {
        List<string> pets = new List<string>();
        for (int i = 1; i < prop.AsArray.Count; i++)
        {
            LPCValue idValue = prop.AsArray[i];
            if (!idValue.IsString) continue;
            pets.Add(idValue.AsString);
        }
        string str_exp = GameUtil.ConvertToCSFormat(desc_arg);

        LPCValue prop_value = prop.AsArray[1];
        if (prop_value.IsInt)
        {
            int arg2 = prop_value.AsInt;
            // This matches SCRIPT_11061 but shows the value in tenths: -37 gives "-" and 3.
            return string.Format(str_exp, GameUtil.Implode(pets.ToArray(),","), (arg2 >= 0) ? ("+") : ("-"), Math.Abs(arg2/10));
        }
        else if(prop_value.IsString)
        {            
            string arg1_str = prop_value.AsString;
            string[] v = GameUtil.Explode(arg1_str, "~");
            int va = GameUtil.atoi(v[0]);
            int vb = GameUtil.atoi(v[1]);
           
            // Each bound is divided by 10, with the high bound made absolute first: "-25~-47"
            // becomes "-2~4".
            arg1_str = string.Format("{0}~{1}", va/10, Math.Abs(vb)/10);
            return string.Format(str_exp, GameUtil.Implode(pets.ToArray(), ","), (va < 0) ? string.Empty : "+", arg1_str);
        }

        return "Unfinished prop desc script: 11062";
    }

    // script_id = 11063
    private static object SCRIPT_11063(string desc_arg, LPCValue prop)
    {
        // This guard returns an empty string when prop is null or has fewer than three elements,
        // because index 2 is read as the skill id.
        if (prop == null || prop.AsArray.Count < 3)
        {
            return string.Empty;
        }
        
        int skillid = prop.AsArray[2].AsInt;
        string skillname = SkillM.GetSkillInfo(skillid).Query("name", string.Empty);
        string str_exp = GameUtil.ConvertToCSFormat(desc_arg);

        LPCValue prop_value = prop.AsArray[1];
        if (prop_value.IsInt)
        {
            int arg2 = prop_value.AsInt;
            // The placeholders are {0} the skill name, {1} the sign and {2} the magnitude, with no
            // scaling.
            return string.Format(str_exp, skillname, (arg2 >= 0) ? ("+") : ("-"), Math.Abs(arg2));
        }
        else if(prop_value.IsString)
        {           
            string arg1_str = prop_value.AsString;
            string[] v = GameUtil.Explode(arg1_str, "~");
            int va = GameUtil.atoi(v[0]);
            int vb = GameUtil.atoi(v[1]);
            arg1_str = string.Format("{0}~{1}", va, Math.Abs(vb));
            return string.Format(str_exp, skillname, (va < 0) ? string.Empty : "+", arg1_str);
        }

        return "Unfinished prop desc script: 11063";
    }
    
    // script_id = 11064
    private static object SCRIPT_11064(string desc_arg, LPCValue prop)
    {
        // Like SCRIPT_11063 without its guard, this script requires prop to have at least three
        // elements; the value is shown in tenths.
        int skillid = prop.AsArray[2].AsInt;
        string skillname = SkillM.GetSkillInfo(skillid).Query("name", string.Empty);
        string str_exp = GameUtil.ConvertToCSFormat(desc_arg);

        LPCValue prop_value = prop.AsArray[1];
        if (prop_value.IsInt)
        {
            int arg2 = prop_value.AsInt;
            return string.Format(str_exp, skillname, (arg2 >= 0) ? ("+") : ("-"), Math.Abs(arg2/10));
        }
        else if(prop_value.IsString)
        {            
            string arg1_str = prop_value.AsString;
            string[] v = GameUtil.Explode(arg1_str, "~");
            int va = GameUtil.atoi(v[0]);
            int vb = Math.Abs(GameUtil.atoi(v[1]));
            arg1_str = string.Format("{0}~{1}", va/10, vb/10);
            // Both bounds are divided by 10 and only the high bound is made absolute, so "-25~-47"
            // gives an empty sign and "-2~4".
            return string.Format(str_exp, skillname, (va < 0) ? string.Empty : "+", arg1_str);
        }

        return "Unfinished prop desc script: 11064";
    }
}
