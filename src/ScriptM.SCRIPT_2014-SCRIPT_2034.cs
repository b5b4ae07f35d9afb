/*
 * Builds the text shown for a skill's description by turning a skill level and a few stored
 * coefficients into numbers and inserting them into a stored template. Every method follows the
 * same path: the skill level goes through the CALC_SKILL_POWER_CO formula to give a power, and
 * each stored pair of base and per-power coefficients is combined as base + per_power * power *
 * 0.01. The result is often scaled by a maximum HP or a level taken from other formulas, and the
 * numbers are then passed to string.Format. The methods share no state and can be called in any
 * order; each reads only its arguments and the records it queries. The return value is the
 * formatted string, typed as object.
 */
using System;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Fills a four-placeholder template with attack, defense and magic values scaled by max HP at
	/// the owner's level, plus an unscaled speed value. The rank term grows linearly with the rank
	/// stored in skill_dbase.
	/// </summary>
	static private object SCRIPT_2014 (Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// skill_power is the shared growth input: every coefficient named *_level_up is multiplied
		// by it and by 0.01, so a power of 100 applies that coefficient exactly once.
		int skill_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		int level = who.Query<int>("level");
		// The second argument makes a missing rank count as 0, so the rank term drops out.
		int skill_rank = skill_dbase.Query("rank",0);

		// Max HP at the owner's level scales three of the four results.
		int maxhp = Formula<int> ("CALC_LEVEL_MAX_HP", level);

		// desc_arg must hold at least 11 entries: indices 0-2 feed attack, 3-5 defense, 6-8 magic
		// and 9-10 speed.
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		// Each entry may be stored as an int or a float; the conditional reads it with the
		// matching accessor, and both branches widen to float, so 3 and 3.0 give the same value.
		float max_attack_rate =(desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float max_attack_per = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		float max_attack_level_up = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);

		float max_defense_rate =(desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		float max_defense_per = (desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat);
		float max_defense_level_up = (desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat);

		float max_magic_rate =(desc_arg.AsArray[6].IsInt ? desc_arg.AsArray[6].AsInt : desc_arg.AsArray[6].AsFloat);
		float max_magic_per = (desc_arg.AsArray[7].IsInt ? desc_arg.AsArray[7].AsInt : desc_arg.AsArray[7].AsFloat);
		float max_magic_level_up = (desc_arg.AsArray[8].IsInt ? desc_arg.AsArray[8].AsInt : desc_arg.AsArray[8].AsFloat);

		float max_r_speed_rate =(desc_arg.AsArray[9].IsInt ? desc_arg.AsArray[9].AsInt : desc_arg.AsArray[9].AsFloat);
		float max_r_speed_level_up = (desc_arg.AsArray[10].IsInt ? desc_arg.AsArray[10].AsInt : desc_arg.AsArray[10].AsFloat);


		// Example with rate 0.01, rank 2, per 0.05, level_up 0.2, power 50 and maxhp 1000: (0.02 +
		// 0.05 + 0.1) * 1000 = 170.
		float total_attack_hurt = (max_attack_rate*skill_rank + max_attack_per + max_attack_level_up*skill_power*0.01f) *maxhp;
		float total_defense_hurt =(max_defense_rate*skill_rank + max_defense_per + max_defense_level_up*skill_power*0.01f) *maxhp ;
		// The magic total is scaled by two thirds after the HP multiply, so the same coefficients
		// as the attack example give 170 * 2 / 3 ≈ 113.3, shown as 113.
		float total_magic_hurt =(max_magic_rate*skill_rank + max_magic_per + max_magic_level_up*skill_power*0.01f) *maxhp*2.0f/3.0f ;
		// Speed has no rank term and no HP factor, so it stays in the coefficients' own units.
		float total_r_speed_hurt =max_r_speed_rate + max_r_speed_level_up*skill_power*0.01f;

		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		// The stored description is converted to a .NET composite format string whose placeholders
		// are filled in the order of the arguments below. A template asking for more arguments
		// than are given makes string.Format throw FormatException.
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);
		// Casting to int truncates toward zero, so 113.9 shows as 113.
		return string.Format(fmt ,(int) total_attack_hurt,(int) total_defense_hurt,(int) total_magic_hurt,(int) total_r_speed_hurt) ;
	}

	//角色格挡
	static private object SCRIPT_2015(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces one block amount from the max HP at the owner's level.
		int skill_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		int level = who.Query<int>("level");

		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float block_per = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float block_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		// The growth part is truncated to an int before the power factor is applied, so it moves
		// in whole-HP steps. For example, block_level_up 0.0015 with maxhp 1000 gives 1.5, which
		// becomes 1; at power 50 that adds 0.5.
		float max_hp_block = (block_per*maxhp) + (int)(block_level_up*maxhp) * skill_power * 0.01f;

		return string.Format(fmt, (int)max_hp_block);
	}

	//角色混乱抵抗
	static private object SCRIPT_2016(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces two values: a limit scaled by max HP at a level derived from the skill, and a
		// minimum that is not scaled.
		int skill_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		// Here desc_arg is taken as an array once and indexed directly; it needs at least four
		// entries.
		LPCArray desc_arg = skill_desc_dbase.Query("desc_arg").AsArray;

		float resistrance_per = (desc_arg[0].IsInt ? desc_arg[0].AsInt : desc_arg[0].AsFloat);
		float resistrance_per_level_up = (desc_arg[1].IsInt ? desc_arg[1].AsInt : desc_arg[1].AsFloat);
		float resistrance_min = (desc_arg[2].IsInt ? desc_arg[2].AsInt : desc_arg[2].AsFloat);
		float resistrance_min_level_up = (desc_arg[3].IsInt ? desc_arg[3].AsInt : desc_arg[3].AsFloat);

		// Unlike SCRIPT_2014, no default is supplied for rank here.
		int rank = skill_dbase.Query("rank").AsInt;
		// The HP scale comes from a level that CALC_USER_LEVEL_BY_SKILL derives from skill_level
		// and rank, not from the owner's level field.
		int sk_lvl = Formula<int> ("CALC_USER_LEVEL_BY_SKILL", skill_level, rank);//技能描述和实际数值不匹配，对技能进行修正

		float chanceout_limit = (resistrance_per + resistrance_per_level_up * skill_power * 0.01f) * Formula<int> ("CALC_LEVEL_MAX_HP", sk_lvl);
		// min stays in the coefficients' own units; both values are truncated to int on output.
		float min = resistrance_min + resistrance_min_level_up * skill_power * 0.01f;

		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		return string.Format(fmt, (int)chanceout_limit, (int)min);
	}

	//角色昏迷抵抗
	static private object SCRIPT_2017(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// A single-value form of the limit in SCRIPT_2016, using the same skill-derived level for
		// the max HP scale.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCArray desc_arg = skill_desc_dbase.Query("desc_arg").AsArray;

		float resistrance_per = (desc_arg[0].IsInt ? desc_arg[0].AsInt : desc_arg[0].AsFloat);
		float resistrance_per_level_up = (desc_arg[1].IsInt ? desc_arg[1].AsInt : desc_arg[1].AsFloat);

		int rank = skill_dbase.Query("rank").AsInt;
		int sk_lvl = Formula<int> ("CALC_USER_LEVEL_BY_SKILL", skill_level, rank);//技能描述和实际数值不匹配，对技能进行修正

		// Example: per 0.2, level_up 0.1, power 40 and max HP 500 at the derived level give (0.2 +
		// 0.04) * 500 = 120.
		float chanceout_limit = (resistrance_per + resistrance_per_level_up*skill_power*0.01f) * Formula<int>("CALC_LEVEL_MAX_HP",sk_lvl);

		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		return string.Format(fmt, (int)chanceout_limit);
	}

	//角色气绝抵抗
	static private object SCRIPT_2018(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces one unscaled value shown with one decimal, and one minimum scaled by max HP at
		// the skill-derived level.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCArray desc_arg = skill_desc_dbase.Query("desc_arg").AsArray;

		float resistrance_max = (desc_arg[0].IsInt ? desc_arg[0].AsInt : desc_arg[0].AsFloat);
		float resistrance_max_level_up = (desc_arg[1].IsInt ? desc_arg[1].AsInt : desc_arg[1].AsFloat);

		// This value is not scaled by HP, and it is passed to the template as text.
		float chanceout_limit = resistrance_max + resistrance_max_level_up * skill_power * 0.01f;
		string str_cof = string.Empty;
		// "F1" rounds to one decimal place and uses the current culture's decimal separator, so
		// 7.26 shows as 7.3.
		str_cof = chanceout_limit.ToString("F1");

		float min_chance = (desc_arg[2].IsInt ? desc_arg[2].AsInt : desc_arg[2].AsFloat);
		float min_chance_level_up = (desc_arg[3].IsInt ? desc_arg[3].AsInt : desc_arg[3].AsFloat);

		int rank = skill_dbase.Query("rank").AsInt;
		int sk_lvl = Formula<int> ("CALC_USER_LEVEL_BY_SKILL", skill_level, rank);//技能描述和实际数值不匹配，对技能进行修正

		// The minimum is scaled by max HP at the skill-derived level, as in SCRIPT_2016, and is
		// truncated to an int.
		float min = (min_chance + min_chance_level_up * skill_power *0.01f)* Formula<int>("CALC_LEVEL_MAX_HP",sk_lvl);

		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		// The template's first placeholder receives the preformatted text and the second receives
		// the integer.
		return string.Format(fmt, str_cof, (int)min);
	}

	//角色中毒
	static private object SCRIPT_2019(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Reads damage_arg and damage_desc instead of desc_arg and fixed_desc.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("damage_arg");

		int level = who.Query<int>("level");
		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string damage_desc = skill_desc_dbase.Query("damage_desc").AsString;
		string fmt_dam = GameUtil.ConvertToCSFormat(damage_desc);

		float dam_min = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float dam_min_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);

		// Damage scales with max HP at the owner's level.
		float double_time_dam =(dam_min + dam_min_level_up*skill_power*0.01f)*maxhp;

		float double_time = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);
		float double_time_level_up = (desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		float second_double_time = (double_time + double_time_level_up * skill_power * 0.01f);	

		string str_t = string.Empty;
		str_t = second_double_time.ToString ("F1");

		// "F0" rounds to the nearest whole number instead of truncating, so 12.6 shows as 13; the
		// duration keeps one decimal.
		return string.Format (fmt_dam, double_time_dam.ToString ("F0"), str_t);
	}

	//角色石化
	static private object SCRIPT_2020(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces two integers: an HP-scaled amount and an unscaled duration-like value.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		int level = who.Query<int>("level");
		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float chanceout = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float chanceout_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		// As in SCRIPT_2015, the growth part is truncated to whole HP before the power factor.
		float chanceout_limit = (chanceout*maxhp) + (int)(chanceout_level_up*maxhp) * skill_power * 0.01f;

		float time = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);
		float time_level_up = (desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		float t = time + time_level_up * skill_power * 0.01f;

		// Adding 0.0001 before truncating keeps a value that float arithmetic leaves just below a
		// whole number, such as 2.9999998, from dropping to 2.
		return string.Format(fmt, (int)(chanceout_limit + 0.0001f), (int)(t + 0.0001f));
	}

	//角色体技抵抗
	static private object SCRIPT_2021(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Builds a one-decimal value that, for four specific skill ids, is scaled by one of four
		// summed attributes of who.
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);

		// Each attribute is the sum of three formulas queried for who. All four are computed on
		// every call, and the skill_id checks below choose which one scales the result.
		int str = Formula<int> ("CALC_PET_DIMENSIONS", who, "str") + Formula<int> ("CALC_EXTRA_PET_DIMENSIONS", who, "str") + Formula<int> ("CALC_LIBRARY_PET_DIMENSIONS", who, "str");
		int _int = Formula<int> ("CALC_PET_DIMENSIONS", who, "int") + Formula<int> ("CALC_EXTRA_PET_DIMENSIONS", who, "int") + Formula<int> ("CALC_LIBRARY_PET_DIMENSIONS", who, "int");
		int dex = Formula<int> ("CALC_PET_DIMENSIONS", who, "dex") + Formula<int> ("CALC_EXTRA_PET_DIMENSIONS", who, "dex") + Formula<int> ("CALC_LIBRARY_PET_DIMENSIONS", who, "dex");
		int vit = Formula<int> ("CALC_PET_DIMENSIONS", who, "vit") + Formula<int> ("CALC_EXTRA_PET_DIMENSIONS", who, "vit") + Formula<int> ("CALC_LIBRARY_PET_DIMENSIONS", who, "vit");

		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float weak_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float weak_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		// This is the base value before any attribute scaling.
		float weak = (weak_rate + weak_rate_level_up * skill_power * 0.01f);

		// For the four listed ids the value is multiplied by the chosen attribute over 50, e.g.
		// 2.0 with str 75 gives 3.0; any other id keeps the unscaled value. Because the ids
		// differ, at most one of these lines applies.
		if(skill_id == 20521)weak = weak * str /50.0f;
		if(skill_id == 20520)weak = weak * vit / 50.0f ;
		if(skill_id == 20522)weak = weak * _int/ 50.0f;
		if(skill_id == 20523)weak = weak * dex / 50.0f;

		string str_cof = string.Empty;
		// The result is shown with one decimal place.
		str_cof = weak.ToString ("F1");

		return string.Format(fmt, str_cof);
	}

	/// <summary>
	/// Produces one HP amount that depends on one of four summed attributes, chosen by skill_id.
	/// </summary>
	static private object SCRIPT_2022(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		int level = who.Query<int>("level");
		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

		// These are the same attribute sums as in SCRIPT_2021.
		int str = Formula<int> ("CALC_PET_DIMENSIONS", who, "str") + Formula<int> ("CALC_EXTRA_PET_DIMENSIONS", who, "str") + Formula<int> ("CALC_LIBRARY_PET_DIMENSIONS", who, "str");
		int _int = Formula<int> ("CALC_PET_DIMENSIONS", who, "int") + Formula<int> ("CALC_EXTRA_PET_DIMENSIONS", who, "int") + Formula<int> ("CALC_LIBRARY_PET_DIMENSIONS", who, "int");
		int dex = Formula<int> ("CALC_PET_DIMENSIONS", who, "dex") + Formula<int> ("CALC_EXTRA_PET_DIMENSIONS", who, "dex") + Formula<int> ("CALC_LIBRARY_PET_DIMENSIONS", who, "dex");
		int vit = Formula<int> ("CALC_PET_DIMENSIONS", who, "vit") + Formula<int> ("CALC_EXTRA_PET_DIMENSIONS", who, "vit") + Formula<int> ("CALC_LIBRARY_PET_DIMENSIONS", who, "vit");

		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float attack_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float attack_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);

		// The amount stays 0 for any skill_id other than the four below, so the template then
		// shows 0.
		float max_hp_block = 0.0f;
		// The base part is attack_rate * attribute * maxhp / 100, and the growth part is truncated
		// to an int before the power factor. Example: attack_rate 0.5, str 20 and maxhp 1000 give
		// 100; level_up 0.3 gives 60, which adds 30 at power 50, for a total of 130.
		if(skill_id ==20550)max_hp_block = attack_rate * str*maxhp /100.0f + (int)(attack_rate_level_up * str *maxhp /100.0f) * skill_power * 0.01f;
		if(skill_id ==20551)max_hp_block = attack_rate * _int*maxhp /100.0f + (int)(attack_rate_level_up * _int *maxhp /100.0f) * skill_power * 0.01f;
		if(skill_id ==20552)max_hp_block = attack_rate * dex*maxhp /100.0f + (int)(attack_rate_level_up * dex *maxhp /100.0f) * skill_power * 0.01f;
		if(skill_id ==20553)max_hp_block = attack_rate * vit*maxhp /100.0f + (int)(attack_rate_level_up * vit *maxhp /100.0f) * skill_power * 0.01f;

		return string.Format(fmt, (int)max_hp_block);
	}

	static private object SCRIPT_2023(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces one value scaled by the owner's level rather than by max HP.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		int level = who.Query<int>("level");

		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float max_attack_rate =(desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float max_attack_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);

		// Example: rate 1.0, level_up 0.5, power 20 and level 30 give (1.0 + 0.1) * 30 = 33.
		float max_attack = (max_attack_rate + max_attack_rate_level_up * skill_power * 0.01f) * level;
		return string.Format(fmt, (int)max_attack);
	}

	static private object SCRIPT_2024(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces three values scaled by max HP at the owner's level; desc_arg needs six entries.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		int level = who.Query<int>("level");
		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float defense_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float defense_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		float magic_rate = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);
		float magic_rate_level_up = (desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		float resist_8_rate = (desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat);
		float resist_8_rate_level_up = (desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat);

		float defense = (defense_rate + defense_rate_level_up * skill_power * 0.01f)* maxhp;
		float magic = (magic_rate + magic_rate_level_up * skill_power * 0.01f)* maxhp;
		float resist_8 = (resist_8_rate + resist_8_rate_level_up * skill_power * 0.01f)* maxhp;

		// Each value is truncated, and placeholders 0-2 receive defense, magic and the third value
		// in that order.
		return string.Format(fmt, (int)defense, (int)magic, (int)resist_8);
	}

	static private object SCRIPT_2025(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces one value shown with one decimal, derived from the owner's level.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		int level = who.Query<int>("level");
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float speed_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float speed_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);

		// The level is divided by the combined coefficient, so a larger coefficient gives a
		// smaller result; level 40 with coefficient 2.5 gives 16.0. Because the division is done
		// in float, a coefficient of 0 yields infinity instead of throwing.
		float max_r_speed =(float)(level / (speed_rate + speed_rate_level_up * skill_power * 0.01f));
		string str_cof = string.Empty;
		str_cof = max_r_speed.ToString ("F1");

		return string.Format(fmt,str_cof);
	}

	static private object SCRIPT_2026(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces three integers from three coefficient pairs; desc_arg needs six entries.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		int level = who.Query<int>("level");
		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float block_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float block_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		float r_speed_rate = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);
		float r_speed_rate_level_up = (desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		float resist_8_rate = (desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat);
		float resist_8_rate_level_up = (desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat);

		float block = (block_rate + block_rate_level_up * skill_power * 0.01f)* maxhp;
		// The second value is scaled by the owner's level, while the first and third use max HP.
		float max_r_speed = (r_speed_rate + r_speed_rate_level_up * skill_power * 0.01f)* level;
		float resist_8 = (resist_8_rate + resist_8_rate_level_up * skill_power * 0.01f)* maxhp;

		return string.Format(fmt, (int)block, (int)max_r_speed, (int)resist_8);
	}

	static private object SCRIPT_2027(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces four values, all scaled by max HP at the owner's level; desc_arg needs eight
		// entries, and the template receives four truncated integers.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		int level = who.Query<int>("level");
		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float atack_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float atack_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		float defense_rate = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);
		float defense_rate_level_up = (desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		float magic_rate = (desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat);
		float magic_rate_level_up = (desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat);
		float resist_8_rate = (desc_arg.AsArray[6].IsInt ? desc_arg.AsArray[6].AsInt : desc_arg.AsArray[6].AsFloat);
		float resist_8_rate_level_up = (desc_arg.AsArray[7].IsInt ? desc_arg.AsArray[7].AsInt : desc_arg.AsArray[7].AsFloat);

		float atack = (atack_rate + atack_rate_level_up * skill_power * 0.01f) * maxhp;
		float defense = (defense_rate + defense_rate_level_up * skill_power * 0.01f) * maxhp;
		float magic = (magic_rate + magic_rate_level_up * skill_power * 0.01f) * maxhp;
		float resist_8 = (resist_8_rate + resist_8_rate_level_up * skill_power * 0.01f) * maxhp;

		return string.Format(fmt,(int)atack, (int)defense, (int)magic, (int)resist_8);
	}

	static private object SCRIPT_2028(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces one unscaled value as one-decimal text, followed by three HP-scaled integers;
		// desc_arg needs eight entries.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		int level = who.Query<int>("level");
		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float block_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float block_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		float defense_rate = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);
		float defense_rate_level_up = (desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		float magic_rate = (desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat);
		float magic_rate_level_up = (desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat);
		float resist_8_rate = (desc_arg.AsArray[6].IsInt ? desc_arg.AsArray[6].AsInt : desc_arg.AsArray[6].AsFloat);
		float resist_8_rate_level_up = (desc_arg.AsArray[7].IsInt ? desc_arg.AsArray[7].AsInt : desc_arg.AsArray[7].AsFloat);

		// The first value is built from the first coefficient pair, is not scaled by HP, and is
		// passed as one-decimal text.
		float atack = (block_rate + block_rate_level_up * skill_power * 0.01f);
		string str_cof = string.Empty;
		str_cof = atack.ToString("F1");
		float defense = (defense_rate + defense_rate_level_up * skill_power * 0.01f)* maxhp;
		float magic = (magic_rate + magic_rate_level_up * skill_power * 0.01f)* maxhp;
		float resist_8 = (resist_8_rate + resist_8_rate_level_up * skill_power * 0.01f)* maxhp;

		// The template receives one text value followed by three truncated integers.
		return string.Format(fmt,str_cof,(int)defense, (int)magic, (int)resist_8);
	}

	static private object SCRIPT_2029(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Extends the SCRIPT_2028 layout with a fifth value from entries 8 and 9, so desc_arg
		// needs ten entries.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		int level = who.Query<int>("level");
		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float block_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float block_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		float defense_rate = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);
		float defense_rate_level_up = (desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		float magic_rate = (desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat);
		float magic_rate_level_up = (desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat);
		float resist_8_rate = (desc_arg.AsArray[6].IsInt ? desc_arg.AsArray[6].AsInt : desc_arg.AsArray[6].AsFloat);
		float resist_8_rate_level_up = (desc_arg.AsArray[7].IsInt ? desc_arg.AsArray[7].AsInt : desc_arg.AsArray[7].AsFloat);
		float r_speed_rate = (desc_arg.AsArray[8].IsInt ? desc_arg.AsArray[8].AsInt : desc_arg.AsArray[8].AsFloat);
		float r_speed_rate_level_up = (desc_arg.AsArray[9].IsInt ? desc_arg.AsArray[9].AsInt : desc_arg.AsArray[9].AsFloat);

		float atack = (block_rate + block_rate_level_up * skill_power * 0.01f);
		string str_cof = string.Empty;
		str_cof = atack.ToString("F1");
		float defense = (defense_rate + defense_rate_level_up * skill_power * 0.01f)* maxhp;
		float magic = (magic_rate + magic_rate_level_up * skill_power * 0.01f)* maxhp;
		float resist_8 = (resist_8_rate + resist_8_rate_level_up * skill_power * 0.01f)* maxhp;
		// Here the fifth value is scaled by max HP, unlike the level-scaled second value in
		// SCRIPT_2026.
		float r_speed = (r_speed_rate + r_speed_rate_level_up * skill_power * 0.01f)* maxhp;

		// The arguments are passed as an explicit object array, which string.Format treats as the
		// full argument list, so placeholders 0-4 map to its elements.
		return string.Format(fmt, new object[]{str_cof, (int)defense, (int)magic, (int)resist_8, (int)r_speed});
	}

	static private object SCRIPT_2030(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Produces two HP-scaled integers and one level-derived value shown with one decimal.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		int level = who.Query<int>("level");
		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(fixed_desc);

		float atack_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float atack_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		float defense_rate = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);
		float defense_rate_level_up = (desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		float speed_rate = (desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat);
		float speed_rate_level_up = (desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat);

		float atack = (atack_rate + atack_rate_level_up * skill_power * 0.01f)* maxhp;
		float defense = (defense_rate + defense_rate_level_up * skill_power * 0.01f)* maxhp;
		// Uses the same division form as SCRIPT_2025: level over the combined coefficient in
		// float, passed as the third argument with one decimal.
		float speed = (float)(level / (speed_rate + speed_rate_level_up * skill_power * 0.01f));
		string str_cof = string.Empty;
		str_cof = speed.ToString("F1");

		return string.Format(fmt,(int)atack,(int)defense,str_cof);
	}

	static private object SCRIPT_2031(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Reads awake_arg and awake_desc instead of desc_arg and fixed_desc.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("awake_arg");

		string awake_desc = skill_desc_dbase.Query("awake_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(awake_desc);

		float aspect_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float aspect_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		float aspect = aspect_rate + aspect_rate_level_up * skill_power * 0.01f;
		// Caps the value at 100 with no lower bound, so negative coefficients pass through
		// unchanged. Example: 80 + 30 * power 100 * 0.01 = 110, which shows as 100.0.
		if(aspect >= 100.0f)aspect = 100.0f;
		string str_cof = string.Empty;
		str_cof = aspect.ToString ("F1");

		return string.Format(fmt, str_cof);
	}

	static private object SCRIPT_2032(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Reads self_arg and self_desc and produces a single unscaled value truncated to int.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("self_arg");

		string awake_desc = skill_desc_dbase.Query("self_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(awake_desc);

		float speed_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float speed_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		float speed = speed_rate + speed_rate_level_up * skill_power * 0.01f;

		return string.Format(fmt,(int)speed);
	}

	static private object SCRIPT_2033(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		// Produces two unscaled values from self_arg, each truncated to int.
		LPCValue desc_arg = skill_desc_dbase.Query("self_arg");

		string awake_desc = skill_desc_dbase.Query("self_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(awake_desc);

		float speed_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float speed_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		float defense_rate = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);
		float defense_rate_level_up = (desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		float speed = speed_rate + speed_rate_level_up * skill_power * 0.01f;
		float defense = defense_rate + defense_rate_level_up * skill_power * 0.01f;

		return string.Format(fmt, (int)speed, (int)defense);
	}

	static private object SCRIPT_2034(Property who,int skill_id , int skill_level , Dbase skill_dbase , Dbase skill_desc_dbase)
	{
		// Combines a value that grows with this skill's power with a bonus that grows with the
		// power of another skill, selected by skill_id.
		int skill_power = Formula<int> ("CALC_SKILL_POWER_CO", skill_level);
		LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");

		string awake_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string fmt = GameUtil.ConvertToCSFormat(awake_desc);

		float fixed_rate = (desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat);
		float fixed_rate_level_up = (desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat);
		// This part grows with this skill's own power.
		float fixed_value = fixed_rate + fixed_rate_level_up * skill_power * 0.01f;

		// Both stay 0 when skill_id matches none of the cases, so the second coefficient pair then
		// contributes only plus_rate.
		int dependent_power = 0;
		int dependent_skill_id = 0;

		switch (skill_id) 
		{
		case 20088:
			// The value from GetFixedSkill is passed to CALC_SKILL_POWER_CO where other methods
			// pass a skill level, so this bonus grows with that other skill instead of this one.
			dependent_skill_id = who.skill.GetFixedSkill (20089);
			dependent_power = Formula<int>("CALC_SKILL_POWER_CO",dependent_skill_id);
			break;

		case 20095:
			dependent_skill_id = who.skill.GetFixedSkill (20092);
			dependent_power = Formula<int>("CALC_SKILL_POWER_CO",dependent_skill_id);
			break;

		case 20099:
			dependent_skill_id = who.skill.GetFixedSkill (20096);
			dependent_power = Formula<int>("CALC_SKILL_POWER_CO",dependent_skill_id);
			break;

		case 20101:
			// Takes the largest of the three looked-up values before computing the power.
			dependent_skill_id = Math.Max(Math.Max( who.skill.GetFixedSkill(20089), who.skill.GetFixedSkill(20092) ), who.skill.GetFixedSkill(20096));
			dependent_power = Formula<int>("CALC_SKILL_POWER_CO", dependent_skill_id);
			break;

		// These five ids share one rule: the larger of the two looked-up values is used.
		case 10000:
		case 10001:
		case 10002:
		case 10005:
		case 10006:
			dependent_skill_id = Math.Max(who.skill.GetFixedSkill(10003), who.skill.GetFixedSkill (10004));
			dependent_power = Formula<int>("CALC_SKILL_POWER_CO", dependent_skill_id);
			break;

		default :
			break;
		}

		float plus_rate = (desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat);
		float plus_rate_level_up = (desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat);
		// Example: plus_rate 1, plus_rate_level_up 2, dependent_power 30 and fixed_value 2.5 give
		// 1 + 0.6 + 2.5 = 4.1, shown as "4.1".
		float plus = plus_rate + plus_rate_level_up * dependent_power * 0.01f + fixed_value;
		string str_cof = string.Empty;
		str_cof = plus.ToString("F1");

		return string.Format(fmt,str_cof);
	}
}
