/*
 * Builds skill description text. Each SCRIPT_ method reads numbers from the skill's desc_arg list,
 * and some also read skill_damage_fix_co or rank from the skill dbase. It combines them with named
 * ScriptM.Formula calculations and fills the results into the fixed_desc template. The template
 * goes through GameUtil.ConvertToCSFormat before string.Format, and values are placed by position,
 * so the order of each argument list must match the template's {n} placeholders. The usual pattern
 * is a flat base plus a coefficient times power_co / 100, with power_co from CALC_SKILL_POWER_CO
 * at the given skill level. The methods share no state, and only SCRIPT_1143 reads the who
 * parameter.
 */
using Logic;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Fills three placeholders. {0} is the attack range from CALC_SKILL_ATTACK_RANGE for this
	/// skill id and level, and {1} is the skill power from CALC_SKILL_POWER. {2} is desc_arg[0]
	/// plus desc_arg[1] scaled by power_co; for example, entries 20 and 10 at power_co 150 give 20
	/// + 10 * 150 * 0.01 = 35.
	/// </summary>
	private static object SCRIPT_1119(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		// The whole array is passed to CALC_SKILL_POWER, and this method reads none of its entries
		// itself.
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		int skillPower = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			damageFixCo
		});
		int attackRange = ScriptM.Formula<int>("CALC_SKILL_ATTACK_RANGE", new object[]
		{
			skill_id,
			skill_level
		});
		// desc_arg is kept as an LPCValue, and AsArray is taken again at every read below.
		LPCValue descArg = skill_desc_dbase.Query("desc_arg");
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		// Entries may be stored as int or float, so each is read through IsInt as a float.
		// The first entry is a flat base, and the second scales with power_co as a percentage.
		float arg0 = descArg.AsArray[0].IsInt ? descArg.AsArray[0].AsInt : descArg.AsArray[0].AsFloat;
		float scaledArg1 = (float)((descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat) * powerCo) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		// Values are placed by position, so reordering this list changes which number each {n}
		// shows. A template with a placeholder beyond {2} makes string.Format throw a
		// FormatException.
		return string.Format(format, attackRange, skillPower, arg0 + scaledArg1);
	}

	/// <summary>
	/// Same as SCRIPT_1119 but without the skill power. {0} is the attack range and {1} is
	/// desc_arg[0] + desc_arg[1] * power_co / 100.
	/// </summary>
	private static object SCRIPT_1120(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int attackRange = ScriptM.Formula<int>("CALC_SKILL_ATTACK_RANGE", new object[]
		{
			skill_id,
			skill_level
		});
		LPCValue descArg = skill_desc_dbase.Query("desc_arg");
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float arg0 = descArg.AsArray[0].IsInt ? descArg.AsArray[0].AsInt : descArg.AsArray[0].AsFloat;
		float scaledArg1 = (float)((descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat) * powerCo) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, attackRange, arg0 + scaledArg1);
	}

	/// <summary>
	/// All four desc_arg entries are pure percentages of power_co with no flat base; for example,
	/// entry 40 at power_co 125 shows 50.
	/// </summary>
	private static object SCRIPT_1121(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue descArg = skill_desc_dbase.Query("desc_arg");
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float scaledArg0 = (float)((descArg.AsArray[0].IsInt ? descArg.AsArray[0].AsInt : descArg.AsArray[0].AsFloat) * powerCo) * 0.01f;
		float scaledArg1 = (float)((descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat) * powerCo) * 0.01f;
		float scaledArg2 = (float)((descArg.AsArray[2].IsInt ? descArg.AsArray[2].AsInt : descArg.AsArray[2].AsFloat) * powerCo) * 0.01f;
		float scaledArg3 = (float)((descArg.AsArray[3].IsInt ? descArg.AsArray[3].AsInt : descArg.AsArray[3].AsFloat) * powerCo) * 0.01f;
		// The second argument, 1, is passed as a fixed rank, and the resulting level is read only
		// inside the skill 35303 branch.
		int userLevel = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]
		{
			skill_level,
			1
		});
		// For skill 35303, the second value is replaced by desc_arg[1] times the max HP at the
		// user level derived for this skill. This overwrites the power_co-scaled scaledArg1 computed
		// above.
		if (skill_id == 35303)
		{
			// The product is truncated to an int before being stored back as a float, so the HP
			// figure has no fractional part.
			scaledArg1 = (float)((int)((descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat) * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
			{
				userLevel
			})));
		}
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			scaledArg0,
			scaledArg1,
			scaledArg2,
			scaledArg3
		});
	}

	/// <summary>
	/// Same as SCRIPT_1121 but reads five desc_arg entries and fills five placeholders. The skill
	/// 35303 override of the second value is repeated here, so a change to that rule has to be made
	/// in both methods.
	/// </summary>
	private static object SCRIPT_1122(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue descArg = skill_desc_dbase.Query("desc_arg");
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float scaledArg0 = (float)((descArg.AsArray[0].IsInt ? descArg.AsArray[0].AsInt : descArg.AsArray[0].AsFloat) * powerCo) * 0.01f;
		float scaledArg1 = (float)((descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat) * powerCo) * 0.01f;
		float scaledArg2 = (float)((descArg.AsArray[2].IsInt ? descArg.AsArray[2].AsInt : descArg.AsArray[2].AsFloat) * powerCo) * 0.01f;
		float scaledArg3 = (float)((descArg.AsArray[3].IsInt ? descArg.AsArray[3].AsInt : descArg.AsArray[3].AsFloat) * powerCo) * 0.01f;
		float scaledArg4 = (float)((descArg.AsArray[4].IsInt ? descArg.AsArray[4].AsInt : descArg.AsArray[4].AsFloat) * powerCo) * 0.01f;
		int userLevel = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]
		{
			skill_level,
			1
		});
		// Overwrites scaledArg1 only; the other four values stay scaled by power_co.
		if (skill_id == 35303)
		{
			scaledArg1 = (float)((int)((descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat) * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
			{
				userLevel
			})));
		}
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			scaledArg0,
			scaledArg1,
			scaledArg2,
			scaledArg3,
			scaledArg4
		});
	}

	/// <summary>
	/// Mixes flat and scaled desc_arg entries: indices 0, 2 and 4 are scaled by power_co, while 1
	/// and 3 are flat bases. The output puts attack range at {0}, skill power at {1} and scaled
	/// entry 0 alone at {2}. Entry 1 plus scaled entry 2 goes to {3}, and entry 3 plus scaled entry
	/// 4 goes to {4}.
	/// </summary>
	private static object SCRIPT_1123(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		int skillPower = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			damageFixCo
		});
		int attackRange = ScriptM.Formula<int>("CALC_SKILL_ATTACK_RANGE", new object[]
		{
			skill_id,
			skill_level
		});
		LPCValue descArg = skill_desc_dbase.Query("desc_arg");
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float scaledArg0 = (float)((descArg.AsArray[0].IsInt ? descArg.AsArray[0].AsInt : descArg.AsArray[0].AsFloat) * powerCo) * 0.01f;
		float arg1 = descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat;
		float scaledArg2 = (float)((descArg.AsArray[2].IsInt ? descArg.AsArray[2].AsInt : descArg.AsArray[2].AsFloat) * powerCo) * 0.01f;
		float arg3 = descArg.AsArray[3].IsInt ? descArg.AsArray[3].AsInt : descArg.AsArray[3].AsFloat;
		float scaledArg4 = (float)((descArg.AsArray[4].IsInt ? descArg.AsArray[4].AsInt : descArg.AsArray[4].AsFloat) * powerCo) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		// Example for {3}: entry 1 = 5 and entry 2 = 20 at power_co 150 give 5 + 30 = 35.
		return string.Format(format, new object[]
		{
			attackRange,
			skillPower,
			scaledArg0,
			arg1 + scaledArg2,
			arg3 + scaledArg4
		});
	}

	/// <summary>
	/// Pairs desc_arg as (0,1) and (2,3), each a flat base plus a power_co-scaled part, and passes
	/// entry 4 unchanged as the third value.
	/// </summary>
	private static object SCRIPT_1124(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		LPCValue descArg = skill_desc_dbase.Query("desc_arg");
		float arg0 = descArg.AsArray[0].IsInt ? descArg.AsArray[0].AsInt : descArg.AsArray[0].AsFloat;
		float scaledArg1 = (float)((descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat) * powerCo) * 0.01f;
		float arg2 = descArg.AsArray[2].IsInt ? descArg.AsArray[2].AsInt : descArg.AsArray[2].AsFloat;
		float scaledArg3 = (float)((descArg.AsArray[3].IsInt ? descArg.AsArray[3].AsInt : descArg.AsArray[3].AsFloat) * powerCo) * 0.01f;
		float arg4 = descArg.AsArray[4].IsInt ? descArg.AsArray[4].AsInt : descArg.AsArray[4].AsFloat;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		// Example: entries 10, 20, 0, 40, 3 at power_co 50 give 10 + 10 = 20, then 0 + 20 = 20,
		// then 3.
		return string.Format(format, arg0 + scaledArg1, arg2 + scaledArg3, arg4);
	}

	/// <summary>
	/// {0} is the skill power and {1} is the first damage fix coefficient as a percentage. {2} is
	/// desc_arg[0] + desc_arg[1] * power_co / 100.
	/// </summary>
	private static object SCRIPT_1125(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		// The coefficient is stored as a fraction, so 0.75 becomes 75 for display; only index 0 is
		// read here.
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		int skillPower = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			damageFixCo
		});
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		// CALC_SKILL_POWER_CO is evaluated inline rather than stored, but the arithmetic is the
		// same base-plus-scaled pattern as elsewhere.
		float firstPair = arg0 + arg1 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, skillPower, damageFixPercent, firstPair);
	}

	/// <summary>
	/// Uses no desc_arg entries: only the skill power and the first damage fix coefficient times
	/// 100 fill {0} and {1}.
	/// </summary>
	private static object SCRIPT_1126(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		int skillPower = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			damageFixCo
		});
		// Unlike most methods here, fixed_desc is read with AsString and is given no string.Empty
		// default.
		string value = skill_desc_dbase.Query("fixed_desc").AsString;
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, skillPower, damageFixPercent);
	}

	/// <summary>
	/// Produces a single integer value from desc_arg[0] and desc_arg[1].
	/// </summary>
	private static object SCRIPT_1127(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		string value = skill_desc_dbase.Query("fixed_desc").AsString;
		string format = GameUtil.ConvertToCSFormat(value);
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float firstPair = arg0 + arg1 * (float)powerCo * 0.01f;
		// The cast truncates toward zero, so 10 + 3 * 150 * 0.01 = 14.5 is shown as 14.
		return string.Format(format, (int)firstPair);
	}

	/// <summary>
	/// {0} is the damage fix percentage. {1} and {2} are base-plus-scaled pairs from desc_arg
	/// entries (0,1) and (2,3).
	/// </summary>
	private static object SCRIPT_1128(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float arg2 = descArg[2].IsInt ? descArg[2].AsInt : descArg[2].AsFloat;
		float arg3 = descArg[3].IsInt ? descArg[3].AsInt : descArg[3].AsFloat;
		// Example: entries 5 and 10 at power_co 200 give 5 + 20 = 25.
		float firstPair = arg0 + arg1 * (float)powerCo * 0.01f;
		float secondPair = arg2 + arg3 * (float)powerCo * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, damageFixPercent, firstPair, secondPair);
	}

	/// <summary>
	/// Extends the SCRIPT_1128 layout to three base-plus-scaled pairs from six desc_arg entries;
	/// the damage fix percentage still comes first at {0}.
	/// </summary>
	private static object SCRIPT_1129(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float arg2 = descArg[2].IsInt ? descArg[2].AsInt : descArg[2].AsFloat;
		float arg3 = descArg[3].IsInt ? descArg[3].AsInt : descArg[3].AsFloat;
		float arg4 = descArg[4].IsInt ? descArg[4].AsInt : descArg[4].AsFloat;
		float arg5 = descArg[5].IsInt ? descArg[5].AsInt : descArg[5].AsFloat;
		float firstPair = arg0 + arg1 * (float)powerCo * 0.01f;
		float secondPair = arg2 + arg3 * (float)powerCo * 0.01f;
		float thirdPair = arg4 + arg5 * (float)powerCo * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			damageFixPercent,
			firstPair,
			secondPair,
			thirdPair
		});
	}

	/// <summary>
	/// Fills two placeholders: {0} is the first damage fix coefficient times 100, and {1} is one
	/// base-plus-scaled pair.
	/// </summary>
	private static object SCRIPT_1130(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float firstPair = arg0 + arg1 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, damageFixPercent, firstPair);
	}

	/// <summary>
	/// Puts skill power at {0}, the damage fix percentage at {1}, and two base-plus-scaled pairs at
	/// {2} and {3}. power_co is computed once and shared by both pairs.
	/// </summary>
	private static object SCRIPT_1131(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		int skillPower = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			damageFixCo
		});
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float arg2 = descArg[2].IsInt ? descArg[2].AsInt : descArg[2].AsFloat;
		float arg3 = descArg[3].IsInt ? descArg[3].AsInt : descArg[3].AsFloat;
		float firstPair = arg0 + arg1 * (float)powerCo * 0.01f;
		float secondPair = arg2 + arg3 * (float)powerCo * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			skillPower,
			damageFixPercent,
			firstPair,
			secondPair
		});
	}

	/// <summary>
	/// Chooses its output by the length of desc_arg. Two entries give one HP amount, and four
	/// entries give that amount plus a second base-plus-scaled value. Any other length returns the
	/// fixed_desc text as read.
	/// </summary>
	private static object SCRIPT_1132(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		string value = skill_desc_dbase.Query("fixed_desc").AsString;
		string format = GameUtil.ConvertToCSFormat(value);
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		if (descArg.Count == 2)
		{
			float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
			float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
			// Rank comes from the skill dbase here, unlike the fixed 1 in SCRIPT_1121, so the
			// level used for max HP depends on the skill's rank.
			int rank = skill_dbase.Query("rank").AsInt;
			int userLevel = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]
			{
				skill_level,
				rank
			});
			// The base plus the scaled part is a fraction of max HP. Example: arg0 = 0.1, arg1 = 0.05,
			// power_co 200 gives (0.1 + 0.1) * maxHp, so 0.2 * 5000 = 1000. The int cast drops any
			// fraction.
			float hpAmount = (arg0 + arg1 * (float)powerCo * 0.01f) * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
			{
				userLevel
			});
			return string.Format(format, (int)hpAmount);
		}
		if (descArg.Count == 4)
		{
			float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
			float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
			float arg2 = descArg[2].IsInt ? descArg[2].AsInt : descArg[2].AsFloat;
			float arg3 = descArg[3].IsInt ? descArg[3].AsInt : descArg[3].AsFloat;
			int rank = skill_dbase.Query("rank").AsInt;
			int userLevel = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]
			{
				skill_level,
				rank
			});
			float hpAmount = (arg0 + arg1 * (float)powerCo * 0.01f) * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
			{
				userLevel
			});
			float secondPair = arg2 + arg3 * (float)powerCo * 0.01f;
			// Only the HP amount is truncated; secondPair is passed as a float, so 2 + 3 * 150 *
			// 0.01 = 6.5 stays 6.5.
			return string.Format(format, (int)hpAmount, secondPair);
		}
		// Returns value rather than format, so this text goes through neither ConvertToCSFormat
		// nor string.Format.
		return value;
	}

	/// <summary>
	/// One placeholder: desc_arg[0] plus desc_arg[1] scaled by power_co.
	/// </summary>
	private static object SCRIPT_1133(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue descArg = skill_desc_dbase.Query("desc_arg");
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float arg0 = descArg.AsArray[0].IsInt ? descArg.AsArray[0].AsInt : descArg.AsArray[0].AsFloat;
		float scaledArg1 = (float)((descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat) * powerCo) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, arg0 + scaledArg1);
	}

	/// <summary>
	/// Two placeholders, each a flat base plus a power_co-scaled part, from desc_arg entries (0,1)
	/// and (2,3).
	/// </summary>
	private static object SCRIPT_1134(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue descArg = skill_desc_dbase.Query("desc_arg");
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float arg0 = descArg.AsArray[0].IsInt ? descArg.AsArray[0].AsInt : descArg.AsArray[0].AsFloat;
		float scaledArg1 = (float)((descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat) * powerCo) * 0.01f;
		float arg2 = descArg.AsArray[2].IsInt ? descArg.AsArray[2].AsInt : descArg.AsArray[2].AsFloat;
		float scaledArg3 = (float)((descArg.AsArray[3].IsInt ? descArg.AsArray[3].AsInt : descArg.AsArray[3].AsFloat) * powerCo) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, arg0 + scaledArg1, arg2 + scaledArg3);
	}

	/// <summary>
	/// Computes HP amounts from coefficients written into the code and chosen by skill id, not from
	/// desc_arg. Each has the form (a * rank + b + c * power_co / 100) * max HP, truncated to an
	/// int. Skills 20082 and 20016 return their own four-amount lists, and 20082 adds a fifth
	/// desc_arg-based value.
	/// </summary>
	private static object SCRIPT_1135(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue descArg = skill_desc_dbase.Query("desc_arg");
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		int rank = skill_dbase.Query("rank").AsInt;
		// Max HP is looked up with skill_level directly, not with a level from
		// CALC_USER_LEVEL_BY_SKILL as in SCRIPT_1132.
		int maxHp = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			skill_level
		});
		float hpAmount = 0f;
		float arg0 = descArg.AsArray[0].IsInt ? descArg.AsArray[0].AsInt : descArg.AsArray[0].AsFloat;
		float scaledArg1 = (float)((descArg.AsArray[1].IsInt ? descArg.AsArray[1].AsInt : descArg.AsArray[1].AsFloat) * powerCo) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		// Skills 20070 and 20074 share the same formula. Any id not listed here keeps hpAmount at 0,
		// so the first placeholder shows 0.
		if (skill_id == 20070)
		{
			// Example: rank 2, power_co 100 and max HP 1000 give (0.12 + 0.5 + 0.4) * 1000, about
			// 1020, before the int cast drops any fraction.
			hpAmount = (float)((int)(((0.06f * (float)rank + 0.5f + 0.4f * (float)powerCo * 0.01f) * (float)maxHp)));
		}
		if (skill_id == 20074)
		{
			hpAmount = (float)((int)(((0.06f * (float)rank + 0.5f + 0.4f * (float)powerCo * 0.01f) * (float)maxHp)));
		}
		if (skill_id == 20082)
		{
			// The 20082 branch returns immediately, so hpAmount and the final format below do not
			// apply to it. Its fifth value is the same desc_arg[0] + scaled desc_arg[1] that the
			// fallback shows.
			float hpAmount1 = (float)((int)(((0.06f * (float)rank + 0.3f + 0.4f * (float)powerCo * 0.01f) * (float)maxHp)));
			float hpAmount2 = (float)((int)(((0.02f * (float)rank + 0.08f + 0.2f * (float)powerCo * 0.01f) * (float)maxHp)));
			float hpAmount3 = (float)((int)(((0.02f * (float)rank + 0.1f + 0.2f * (float)powerCo * 0.01f) * (float)maxHp)));
			// This fourth amount is also scaled by two thirds: rank 0, power_co 100 and max HP 900
			// give (0.2 + 0.3) * 900 * 2 / 3, about 300.
			float hpAmount4 = (float)((int)(((0.03f * (float)rank + 0.2f + 0.3f * (float)powerCo * 0.01f) * (float)maxHp * 2f / 3f)));
			return string.Format(format, new object[]
			{
				hpAmount1,
				hpAmount2,
				hpAmount3,
				hpAmount4,
				arg0 + scaledArg1
			});
		}
		// Differs from 20082 only in the second amount's flat term (0.1 instead of 0.08) and in
		// passing no fifth value.
		if (skill_id == 20016)
		{
			float hpAmount1 = (float)((int)(((0.06f * (float)rank + 0.3f + 0.4f * (float)powerCo * 0.01f) * (float)maxHp)));
			float hpAmount2 = (float)((int)(((0.02f * (float)rank + 0.1f + 0.2f * (float)powerCo * 0.01f) * (float)maxHp)));
			float hpAmount3 = (float)((int)(((0.02f * (float)rank + 0.1f + 0.2f * (float)powerCo * 0.01f) * (float)maxHp)));
			float hpAmount4 = (float)((int)(((0.03f * (float)rank + 0.2f + 0.3f * (float)powerCo * 0.01f) * (float)maxHp * 2f / 3f)));
			return string.Format(format, new object[]
			{
				hpAmount1,
				hpAmount2,
				hpAmount3,
				hpAmount4
			});
		}
		// Reached for every id other than 20082 and 20016; {0} is the hpAmount set above, or 0.
		return string.Format(format, hpAmount, arg0 + scaledArg1);
	}

	/// <summary>
	/// Like SCRIPT_1125, except the displayed damage fix percentage also grows with power_co
	/// through the second coefficient.
	/// </summary>
	private static object SCRIPT_1136(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		// Example: coefficients 0.5 and 0.2 at power_co 150 give 50 + 20 * 1.5 = 80, which is
		// summed into {1}.
		float scaledFixPercent = (damageFixCo[1].IsInt ? damageFixCo[1].AsInt : damageFixCo[1].AsFloat) * 100f * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		// The full coefficient array, including index 1, is passed to CALC_SKILL_POWER exactly as
		// read.
		int skillPower = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			damageFixCo
		});
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float firstPair = arg0 + arg1 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, skillPower, damageFixPercent + scaledFixPercent, firstPair);
	}

	/// <summary>
	/// Three base-plus-scaled pairs from desc_arg entries 0 to 5 follow the damage fix percentage,
	/// and entry 6 is passed unchanged as the fifth value.
	/// </summary>
	private static object SCRIPT_1137(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float arg2 = descArg[2].IsInt ? descArg[2].AsInt : descArg[2].AsFloat;
		float arg3 = descArg[3].IsInt ? descArg[3].AsInt : descArg[3].AsFloat;
		float arg4 = descArg[4].IsInt ? descArg[4].AsInt : descArg[4].AsFloat;
		float arg5 = descArg[5].IsInt ? descArg[5].AsInt : descArg[5].AsFloat;
		float arg6 = descArg[6].IsInt ? descArg[6].AsInt : descArg[6].AsFloat;
		float firstPair = arg0 + arg1 * (float)powerCo * 0.01f;
		float secondPair = arg2 + arg3 * (float)powerCo * 0.01f;
		float thirdPair = arg4 + arg5 * (float)powerCo * 0.01f;
		float lastArg = arg6;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			damageFixPercent,
			firstPair,
			secondPair,
			thirdPair,
			lastArg
		});
	}

	/// <summary>
	/// {0} is the skill power and {1} is the damage fix percentage. {2} is the sum of two
	/// power_co-scaled entries.
	/// </summary>
	private static object SCRIPT_1138(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		int skillPower = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			damageFixCo
		});
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		// Both entries scale with power_co and neither has a flat base, so (arg0 + arg1) * power_co /
		// 100. Example: (10 + 20) * 50 / 100 = 15.
		float firstPair = arg0 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f + arg1 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, skillPower, damageFixPercent, firstPair);
	}

	/// <summary>
	/// Skill power and the damage fix percentage come first. {2} is a flat base plus a scaled part,
	/// and {3} sums two scaled entries.
	/// </summary>
	private static object SCRIPT_1139(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		int skillPower = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			damageFixCo
		});
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float arg2 = descArg[2].IsInt ? descArg[2].AsInt : descArg[2].AsFloat;
		float arg3 = descArg[3].IsInt ? descArg[3].AsInt : descArg[3].AsFloat;
		float firstPair = arg0 + arg1 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		// Unlike firstPair above, both arg2 and arg3 scale with power_co here; neither is used as a flat
		// base.
		float secondPair = arg2 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f + arg3 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			skillPower,
			damageFixPercent,
			firstPair,
			secondPair
		});
	}

	/// <summary>
	/// Like SCRIPT_1129, except the third pair scales both entries by power_co instead of treating
	/// entry 4 as a flat base.
	/// </summary>
	private static object SCRIPT_1140(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float arg2 = descArg[2].IsInt ? descArg[2].AsInt : descArg[2].AsFloat;
		float arg3 = descArg[3].IsInt ? descArg[3].AsInt : descArg[3].AsFloat;
		float arg4 = descArg[4].IsInt ? descArg[4].AsInt : descArg[4].AsFloat;
		float arg5 = descArg[5].IsInt ? descArg[5].AsInt : descArg[5].AsFloat;
		float firstPair = arg0 + arg1 * (float)powerCo * 0.01f;
		float secondPair = arg2 + arg3 * (float)powerCo * 0.01f;
		// Example: entries 4 and 6 at power_co 50 give 2 + 3 = 5.
		float thirdPair = arg4 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f + arg5 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			damageFixPercent,
			firstPair,
			secondPair,
			thirdPair
		});
	}

	/// <summary>
	/// {0} is a total damage fix percentage: the first coefficient times 100, plus the second
	/// coefficient times 100 scaled by power_co. Two base-plus-scaled pairs follow, and
	/// CALC_SKILL_POWER is not called.
	/// </summary>
	private static object SCRIPT_1141(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray damageFixCo = skill_dbase.Query("skill_damage_fix_co").AsArray;
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float damageFixPercent = (damageFixCo[0].IsInt ? damageFixCo[0].AsInt : damageFixCo[0].AsFloat) * 100f;
		float scaledFixPercent = (damageFixCo[1].IsInt ? damageFixCo[1].AsInt : damageFixCo[1].AsFloat) * 100f * (float)powerCo * 0.01f;
		float totalFixPercent = damageFixPercent + scaledFixPercent;
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float arg2 = descArg[2].IsInt ? descArg[2].AsInt : descArg[2].AsFloat;
		float arg3 = descArg[3].IsInt ? descArg[3].AsInt : descArg[3].AsFloat;
		float firstPair = arg0 + arg1 * (float)powerCo * 0.01f;
		float secondPair = arg2 + arg3 * (float)powerCo * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, totalFixPercent, firstPair, secondPair);
	}

	/// <summary>
	/// Same HP computation as the four-entry branch of SCRIPT_1132, but with no length check. Both
	/// values are truncated to int before formatting.
	/// </summary>
	private static object SCRIPT_1142(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float arg2 = descArg[2].IsInt ? descArg[2].AsInt : descArg[2].AsFloat;
		float arg3 = descArg[3].IsInt ? descArg[3].AsInt : descArg[3].AsFloat;
		int rank = skill_dbase.Query("rank").AsInt;
		int userLevel = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]
		{
			skill_level,
			rank
		});
		float hpAmount = (arg0 + arg1 * (float)powerCo * 0.01f) * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			userLevel
		});
		float secondPair = arg2 + arg3 * (float)powerCo * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc").AsString;
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, (int)hpAmount, (int)secondPair);
	}

	/// <summary>
	/// Reads the caster: desc_arg[4] names an attribute looked up on who. The HP amount is
	/// desc_arg[0] * attribute / desc_arg[1] * max HP at who's level * power_co / 100.
	/// </summary>
	private static object SCRIPT_1143(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int powerCo = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		LPCArray descArg = skill_desc_dbase.Query("desc_arg").AsArray;
		float arg0 = descArg[0].IsInt ? descArg[0].AsInt : descArg[0].AsFloat;
		float arg1 = descArg[1].IsInt ? descArg[1].AsInt : descArg[1].AsFloat;
		float arg2 = descArg[2].IsInt ? descArg[2].AsInt : descArg[2].AsFloat;
		float arg3 = descArg[3].IsInt ? descArg[3].AsInt : descArg[3].AsFloat;
		string attribName = descArg[4].AsString;
		float attribValue = who.QueryAttrib(attribName);
		// Evaluated left to right: entries 2 and 100, attribute 50, max HP 1000 and power_co 100
		// give 2 * 50 / 100 = 1, then 1000. desc_arg[1] is a float divisor, so a zero there gives
		// an infinite or NaN float rather than an exception.
		float hpAmount = arg0 * attribValue / arg1 * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			who.QueryAttrib("level")
		}) * (float)powerCo / 100f;
		// Divides by 100f instead of multiplying by 0.01f, and the result is truncated to int at
		// {1}.
		float secondPair = arg2 + arg3 * (float)powerCo / 100f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, (int)hpAmount, (int)secondPair);
	}
}
