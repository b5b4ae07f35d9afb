using Logic;
using Logic.LPC;

public partial class ScriptM
{
	private static object SCRIPT_1119(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		// The full damage-fix array goes to CALC_SKILL_POWER. The order of the format arguments
		// (range, power, value) must match the placeholders in fixed_desc.
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			lPCArray
		});
		int num2 = ScriptM.Formula<int>("CALC_SKILL_ATTACK_RANGE", new object[]
		{
			skill_id,
			skill_level
		});
		LPCValue lPCValue = skill_desc_dbase.Query("desc_arg");
		int num3 = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		// Entries may be stored as int or float, so each is read through IsInt and cast to float.
		// The first entry is a flat base, and the second scales with power_co as a percentage.
		float f = (float)(lPCValue.AsArray[0].IsInt ? lPCValue.AsArray[0].AsInt : lPCValue.AsArray[0].AsFloat);
		float num4 = (float)((lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat) * num3) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		// The template is converted to C# format syntax before string.Format. A placeholder index
		// beyond the supplied arguments throws FormatException.
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, num2, num, f + num4);
	}

	private static object SCRIPT_1120(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int num = ScriptM.Formula<int>("CALC_SKILL_ATTACK_RANGE", new object[]
		{
			skill_id,
			skill_level
		});
		LPCValue lPCValue = skill_desc_dbase.Query("desc_arg");
		int num2 = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float f = (float)(lPCValue.AsArray[0].IsInt ? lPCValue.AsArray[0].AsInt : lPCValue.AsArray[0].AsFloat);
		float num3 = (float)((lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat) * num2) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, num, f + num3);
	}

	private static object SCRIPT_1121(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue lPCValue = skill_desc_dbase.Query("desc_arg");
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float num2 = (float)((lPCValue.AsArray[0].IsInt ? lPCValue.AsArray[0].AsInt : lPCValue.AsArray[0].AsFloat) * num) * 0.01f;
		float num3 = (float)((lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat) * num) * 0.01f;
		float num4 = (float)((lPCValue.AsArray[2].IsInt ? lPCValue.AsArray[2].AsInt : lPCValue.AsArray[2].AsFloat) * num) * 0.01f;
		float num5 = (float)((lPCValue.AsArray[3].IsInt ? lPCValue.AsArray[3].AsInt : lPCValue.AsArray[3].AsFloat) * num) * 0.01f;
		int num6 = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]
		{
			skill_level,
			1
		});
		// For skill 35303, the second value is replaced by desc_arg[1] times the max HP at the
		// user level derived for this skill. This overwrites the power_co-scaled num3 computed
		// above.
		if (skill_id == 35303)
		{
			num3 = (float)((int)((float)(lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat) * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
			{
				num6
			})));
		}
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			num2,
			num3,
			num4,
			num5
		});
	}

	private static object SCRIPT_1122(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue lPCValue = skill_desc_dbase.Query("desc_arg");
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float num2 = (float)((lPCValue.AsArray[0].IsInt ? lPCValue.AsArray[0].AsInt : lPCValue.AsArray[0].AsFloat) * num) * 0.01f;
		float num3 = (float)((lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat) * num) * 0.01f;
		float num4 = (float)((lPCValue.AsArray[2].IsInt ? lPCValue.AsArray[2].AsInt : lPCValue.AsArray[2].AsFloat) * num) * 0.01f;
		float num5 = (float)((lPCValue.AsArray[3].IsInt ? lPCValue.AsArray[3].AsInt : lPCValue.AsArray[3].AsFloat) * num) * 0.01f;
		float num6 = (float)((lPCValue.AsArray[4].IsInt ? lPCValue.AsArray[4].AsInt : lPCValue.AsArray[4].AsFloat) * num) * 0.01f;
		int num7 = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]
		{
			skill_level,
			1
		});
		// This is the same override as in SCRIPT_1121 for skill 35303; the two must stay in step.
		if (skill_id == 35303)
		{
			num3 = (float)((int)((float)(lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat) * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
			{
				num7
			})));
		}
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			num2,
			num3,
			num4,
			num5,
			num6
		});
	}

	private static object SCRIPT_1123(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			lPCArray
		});
		int num2 = ScriptM.Formula<int>("CALC_SKILL_ATTACK_RANGE", new object[]
		{
			skill_id,
			skill_level
		});
		LPCValue lPCValue = skill_desc_dbase.Query("desc_arg");
		int num3 = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float num4 = (float)((lPCValue.AsArray[0].IsInt ? lPCValue.AsArray[0].AsInt : lPCValue.AsArray[0].AsFloat) * num3) * 0.01f;
		// Odd-indexed entries are flat bases and even-indexed ones from index 2 are scaled. The
		// pairs are summed in the format arguments, while index 0 stands alone as a scaled value.
		float num5 = (float)(lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat);
		float num6 = (float)((lPCValue.AsArray[2].IsInt ? lPCValue.AsArray[2].AsInt : lPCValue.AsArray[2].AsFloat) * num3) * 0.01f;
		float num7 = (float)(lPCValue.AsArray[3].IsInt ? lPCValue.AsArray[3].AsInt : lPCValue.AsArray[3].AsFloat);
		float num8 = (float)((lPCValue.AsArray[4].IsInt ? lPCValue.AsArray[4].AsInt : lPCValue.AsArray[4].AsFloat) * num3) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			num2,
			num,
			num4,
			num5 + num6,
			num7 + num8
		});
	}

	private static object SCRIPT_1124(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		LPCValue lPCValue = skill_desc_dbase.Query("desc_arg");
		// Entries 0 and 2 are flat bases paired with the scaled entries 1 and 3. Entry 4 is shown
		// as stored.
		float f = (float)(lPCValue.AsArray[0].IsInt ? lPCValue.AsArray[0].AsInt : lPCValue.AsArray[0].AsFloat);
		float num2 = (float)((lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat) * num) * 0.01f;
		float f2 = (float)(lPCValue.AsArray[2].IsInt ? lPCValue.AsArray[2].AsInt : lPCValue.AsArray[2].AsFloat);
		float num3 = (float)((lPCValue.AsArray[3].IsInt ? lPCValue.AsArray[3].AsInt : lPCValue.AsArray[3].AsFloat) * num) * 0.01f;
		float num4 = (float)(lPCValue.AsArray[4].IsInt ? lPCValue.AsArray[4].AsInt : lPCValue.AsArray[4].AsFloat);
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, f + num2, f2 + num3, num4);
	}

	private static object SCRIPT_1125(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		// The damage-fix coefficient is stored as a fraction and shown as a percentage. For
		// example, 1.5 displays as 150.
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		int num2 = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			lPCArray
		});
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		float f = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f2 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		float num3 = f + f2 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, num2, num, num3);
	}

	private static object SCRIPT_1126(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		int num2 = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			lPCArray
		});
		// This reads fixed_desc with AsString and no default, unlike the methods that pass
		// string.Empty as a fallback.
		string value = skill_desc_dbase.Query("fixed_desc").AsString;
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, num2, num);
	}

	private static object SCRIPT_1127(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		string value = skill_desc_dbase.Query("fixed_desc").AsString;
		string format = GameUtil.ConvertToCSFormat(value);
		LPCArray lPCArray = skill_desc_dbase.Query("desc_arg").AsArray;
		float f = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat);
		float f2 = (float)(lPCArray[1].IsInt ? lPCArray[1].AsInt : lPCArray[1].AsFloat);
		float num2 = f + f2 * (float)num * 0.01f;
		// The int cast truncates, so 12.9 displays as 12.
		return string.Format(format, (int)num2);
	}

	private static object SCRIPT_1128(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		int num2 = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float f = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f2 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		float f3 = (float)(lPCArray2[2].IsInt ? lPCArray2[2].AsInt : lPCArray2[2].AsFloat);
		float f4 = (float)(lPCArray2[3].IsInt ? lPCArray2[3].AsInt : lPCArray2[3].AsFloat);
		float num3 = f + f2 * (float)num2 * 0.01f;
		float num4 = f3 + f4 * (float)num2 * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, num, num3, num4);
	}

	private static object SCRIPT_1129(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		int num2 = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float f = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f2 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		float f3 = (float)(lPCArray2[2].IsInt ? lPCArray2[2].AsInt : lPCArray2[2].AsFloat);
		float f4 = (float)(lPCArray2[3].IsInt ? lPCArray2[3].AsInt : lPCArray2[3].AsFloat);
		float f5 = (float)(lPCArray2[4].IsInt ? lPCArray2[4].AsInt : lPCArray2[4].AsFloat);
		float f6 = (float)(lPCArray2[5].IsInt ? lPCArray2[5].AsInt : lPCArray2[5].AsFloat);
		float num3 = f + f2 * (float)num2 * 0.01f;
		float num4 = f3 + f4 * (float)num2 * 0.01f;
		float num5 = f5 + f6 * (float)num2 * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			num,
			num3,
			num4,
			num5
		});
	}

	private static object SCRIPT_1130(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		float f = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f2 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		float num2 = f + f2 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, num, num2);
	}

	private static object SCRIPT_1131(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		int num2 = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			lPCArray
		});
		int num3 = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		float f = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f2 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		float f3 = (float)(lPCArray2[2].IsInt ? lPCArray2[2].AsInt : lPCArray2[2].AsFloat);
		float f4 = (float)(lPCArray2[3].IsInt ? lPCArray2[3].AsInt : lPCArray2[3].AsFloat);
		float num4 = f + f2 * (float)num3 * 0.01f;
		float num5 = f3 + f4 * (float)num3 * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			num2,
			num,
			num4,
			num5
		});
	}

	private static object SCRIPT_1132(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		string value = skill_desc_dbase.Query("fixed_desc").AsString;
		string format = GameUtil.ConvertToCSFormat(value);
		LPCArray lPCArray = skill_desc_dbase.Query("desc_arg").AsArray;
		if (lPCArray.Count == 2)
		{
			float f = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat);
			float f2 = (float)(lPCArray[1].IsInt ? lPCArray[1].AsInt : lPCArray[1].AsFloat);
			// rank is passed to CALC_USER_LEVEL_BY_SKILL here, whereas SCRIPT_1121 and SCRIPT_1122
			// always pass 1.
			int asInt = skill_dbase.Query("rank").AsInt;
			int num2 = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]
			{
				skill_level,
				asInt
			});
			// The base plus the scaled part is a fraction of max HP. Example: f = 0.1, f2 = 0.05,
			// power_co 200 gives (0.1 + 0.1) * maxHp, so 0.2 * 5000 = 1000. The int cast drops any
			// fraction.
			float num3 = (f + f2 * (float)num * 0.01f) * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
			{
				num2
			});
			return string.Format(format, (int)num3);
		}
		if (lPCArray.Count == 4)
		{
			float f3 = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat);
			float f4 = (float)(lPCArray[1].IsInt ? lPCArray[1].AsInt : lPCArray[1].AsFloat);
			float f5 = (float)(lPCArray[2].IsInt ? lPCArray[2].AsInt : lPCArray[2].AsFloat);
			float f6 = (float)(lPCArray[3].IsInt ? lPCArray[3].AsInt : lPCArray[3].AsFloat);
			int asInt2 = skill_dbase.Query("rank").AsInt;
			int num4 = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]
			{
				skill_level,
				asInt2
			});
			float num5 = (f3 + f4 * (float)num * 0.01f) * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
			{
				num4
			});
			float num6 = f5 + f6 * (float)num * 0.01f;
			return string.Format(format, (int)num5, num6);
		}
		return value;
	}

	private static object SCRIPT_1133(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue lPCValue = skill_desc_dbase.Query("desc_arg");
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float f = (float)(lPCValue.AsArray[0].IsInt ? lPCValue.AsArray[0].AsInt : lPCValue.AsArray[0].AsFloat);
		float num2 = (float)((lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat) * num) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, f + num2);
	}

	private static object SCRIPT_1134(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue lPCValue = skill_desc_dbase.Query("desc_arg");
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float f = (float)(lPCValue.AsArray[0].IsInt ? lPCValue.AsArray[0].AsInt : lPCValue.AsArray[0].AsFloat);
		float num2 = (float)((lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat) * num) * 0.01f;
		float f2 = (float)(lPCValue.AsArray[2].IsInt ? lPCValue.AsArray[2].AsInt : lPCValue.AsArray[2].AsFloat);
		float num3 = (float)((lPCValue.AsArray[3].IsInt ? lPCValue.AsArray[3].AsInt : lPCValue.AsArray[3].AsFloat) * num) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, f + num2, f2 + num3);
	}

	private static object SCRIPT_1135(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCValue lPCValue = skill_desc_dbase.Query("desc_arg");
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		int num2 = skill_dbase.Query("rank").AsInt;
		int num3 = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			skill_level
		});
		float num4 = 0f;
		float f = (float)(lPCValue.AsArray[0].IsInt ? lPCValue.AsArray[0].AsInt : lPCValue.AsArray[0].AsFloat);
		float num5 = (float)((lPCValue.AsArray[1].IsInt ? lPCValue.AsArray[1].AsInt : lPCValue.AsArray[1].AsFloat) * num) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		// Skills 20070 and 20074 share the same formula. Any id not listed here keeps num4 at 0,
		// so the first placeholder shows 0.
		if (skill_id == 20070)
		{
			// Example: rank 2, power_co 100, max HP 1000 gives (0.12 + 0.5 + 0.4) * 1000 = 1020.
			// The int cast truncates toward zero before the value is formatted.
			num4 = (float)((int)(((0.06f * (float)num2 + 0.5f + 0.4f * (float)num * 0.01f) * (float)num3)));
		}
		if (skill_id == 20074)
		{
			num4 = (float)((int)(((0.06f * (float)num2 + 0.5f + 0.4f * (float)num * 0.01f) * (float)num3)));
		}
		if (skill_id == 20082)
		{
			float num6 = (float)((int)(((0.06f * (float)num2 + 0.3f + 0.4f * (float)num * 0.01f) * (float)num3)));
			float num7 = (float)((int)(((0.02f * (float)num2 + 0.08f + 0.2f * (float)num * 0.01f) * (float)num3)));
			float num8 = (float)((int)(((0.02f * (float)num2 + 0.1f + 0.2f * (float)num * 0.01f) * (float)num3)));
			// The 2f / 3f factor is applied before truncation, so (0.3 * 1000) * 2 / 3 = 200
			// exactly, while a product of 301 gives 200.67 and truncates to 200.
			float num9 = (float)((int)(((0.03f * (float)num2 + 0.2f + 0.3f * (float)num * 0.01f) * (float)num3 * 2f / 3f)));
			return string.Format(format, new object[]
			{
				num6,
				num7,
				num8,
				num9,
				f + num5
			});
		}
		if (skill_id == 20016)
		{
			float num10 = (float)((int)(((0.06f * (float)num2 + 0.3f + 0.4f * (float)num * 0.01f) * (float)num3)));
			float num11 = (float)((int)(((0.02f * (float)num2 + 0.1f + 0.2f * (float)num * 0.01f) * (float)num3)));
			float num12 = (float)((int)(((0.02f * (float)num2 + 0.1f + 0.2f * (float)num * 0.01f) * (float)num3)));
			float num13 = (float)((int)(((0.03f * (float)num2 + 0.2f + 0.3f * (float)num * 0.01f) * (float)num3 * 2f / 3f)));
			return string.Format(format, new object[]
			{
				num10,
				num11,
				num12,
				num13
			});
		}
		return string.Format(format, num4, f + num5);
	}

	private static object SCRIPT_1136(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		// The second coefficient is a percentage scaled by power_co and added to the first.
		// Example: 0.2 * 100 * 150 * 0.01 = 30, giving a total of 150 + 30 when the first
		// coefficient is 1.5.
		float num2 = (float)(lPCArray[1].IsInt ? lPCArray[1].AsInt : lPCArray[1].AsFloat) * 100f * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		int num3 = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			lPCArray
		});
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		float f = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f2 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		float num4 = f + f2 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, num3, num + num2, num4);
	}

	private static object SCRIPT_1137(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		int num2 = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float f = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f2 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		float f3 = (float)(lPCArray2[2].IsInt ? lPCArray2[2].AsInt : lPCArray2[2].AsFloat);
		float f4 = (float)(lPCArray2[3].IsInt ? lPCArray2[3].AsInt : lPCArray2[3].AsFloat);
		float f5 = (float)(lPCArray2[4].IsInt ? lPCArray2[4].AsInt : lPCArray2[4].AsFloat);
		float f6 = (float)(lPCArray2[5].IsInt ? lPCArray2[5].AsInt : lPCArray2[5].AsFloat);
		float f7 = (float)(lPCArray2[6].IsInt ? lPCArray2[6].AsInt : lPCArray2[6].AsFloat);
		float num3 = f + f2 * (float)num2 * 0.01f;
		float num4 = f3 + f4 * (float)num2 * 0.01f;
		float num5 = f5 + f6 * (float)num2 * 0.01f;
		// The seventh entry is passed through unchanged and does not scale with skill level.
		float num6 = f7;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			num,
			num3,
			num4,
			num5,
			num6
		});
	}

	private static object SCRIPT_1138(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		int num2 = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			lPCArray
		});
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		float f = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f2 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		// Both entries scale with power_co and neither has a flat base, so (f + f2) * power_co /
		// 100. Example: (10 + 20) * 50 / 100 = 15.
		float num3 = f * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f + f2 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, num2, num, num3);
	}

	private static object SCRIPT_1139(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		int num2 = ScriptM.Formula<int>("CALC_SKILL_POWER", new object[]
		{
			skill_level,
			lPCArray
		});
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		float f = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f2 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		float f3 = (float)(lPCArray2[2].IsInt ? lPCArray2[2].AsInt : lPCArray2[2].AsFloat);
		float f4 = (float)(lPCArray2[3].IsInt ? lPCArray2[3].AsInt : lPCArray2[3].AsFloat);
		float num3 = f + f2 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		// Unlike num3 above, both f3 and f4 scale with power_co here; neither is used as a flat
		// base.
		float num4 = f3 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f + f4 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			num2,
			num,
			num3,
			num4
		});
	}

	private static object SCRIPT_1140(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		float num = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		int num2 = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float f = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f2 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		float f3 = (float)(lPCArray2[2].IsInt ? lPCArray2[2].AsInt : lPCArray2[2].AsFloat);
		float f4 = (float)(lPCArray2[3].IsInt ? lPCArray2[3].AsInt : lPCArray2[3].AsFloat);
		float f5 = (float)(lPCArray2[4].IsInt ? lPCArray2[4].AsInt : lPCArray2[4].AsFloat);
		float f6 = (float)(lPCArray2[5].IsInt ? lPCArray2[5].AsInt : lPCArray2[5].AsFloat);
		float num3 = f + f2 * (float)num2 * 0.01f;
		float num4 = f3 + f4 * (float)num2 * 0.01f;
		// The last pair has both entries scaled by power_co, while the earlier pairs use base +
		// scale.
		float num5 = f5 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f + f6 * (float)ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		}) * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, new object[]
		{
			num,
			num3,
			num4,
			num5
		});
	}

	private static object SCRIPT_1141(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		LPCArray lPCArray = skill_dbase.Query("skill_damage_fix_co").AsArray;
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		float num2 = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat) * 100f;
		float num3 = (float)(lPCArray[1].IsInt ? lPCArray[1].AsInt : lPCArray[1].AsFloat) * 100f * (float)num * 0.01f;
		// The displayed percentage combines the base coefficient with its power_co-scaled bonus.
		// Example: 1.0 * 100 + 0.5 * 100 * 80 * 0.01 = 140.
		float f = num2 + num3;
		LPCArray lPCArray2 = skill_desc_dbase.Query("desc_arg").AsArray;
		float f2 = (float)(lPCArray2[0].IsInt ? lPCArray2[0].AsInt : lPCArray2[0].AsFloat);
		float f3 = (float)(lPCArray2[1].IsInt ? lPCArray2[1].AsInt : lPCArray2[1].AsFloat);
		float f4 = (float)(lPCArray2[2].IsInt ? lPCArray2[2].AsInt : lPCArray2[2].AsFloat);
		float f5 = (float)(lPCArray2[3].IsInt ? lPCArray2[3].AsInt : lPCArray2[3].AsFloat);
		float f6 = f2 + f3 * (float)num * 0.01f;
		float f7 = f4 + f5 * (float)num * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, f, f6, f7);
	}

	private static object SCRIPT_1142(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		LPCArray lPCArray = skill_desc_dbase.Query("desc_arg").AsArray;
		float f = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat);
		float f2 = (float)(lPCArray[1].IsInt ? lPCArray[1].AsInt : lPCArray[1].AsFloat);
		float f3 = (float)(lPCArray[2].IsInt ? lPCArray[2].AsInt : lPCArray[2].AsFloat);
		float f4 = (float)(lPCArray[3].IsInt ? lPCArray[3].AsInt : lPCArray[3].AsFloat);
		int asInt = skill_dbase.Query("rank").AsInt;
		int num2 = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[]
		{
			skill_level,
			asInt
		});
		float num3 = (f + f2 * (float)num * 0.01f) * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			num2
		});
		float num4 = f3 + f4 * (float)num * 0.01f;
		string value = skill_desc_dbase.Query("fixed_desc").AsString;
		string format = GameUtil.ConvertToCSFormat(value);
		// Both values are truncated to int for display.
		return string.Format(format, (int)num3, (int)num4);
	}

	private static object SCRIPT_1143(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		int num = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level
		});
		LPCArray lPCArray = skill_desc_dbase.Query("desc_arg").AsArray;
		float f = (float)(lPCArray[0].IsInt ? lPCArray[0].AsInt : lPCArray[0].AsFloat);
		float f2 = (float)(lPCArray[1].IsInt ? lPCArray[1].AsInt : lPCArray[1].AsFloat);
		float f3 = (float)(lPCArray[2].IsInt ? lPCArray[2].AsInt : lPCArray[2].AsFloat);
		float f4 = (float)(lPCArray[3].IsInt ? lPCArray[3].AsInt : lPCArray[3].AsFloat);
		string asString = lPCArray[4].AsString;
		// The attribute value is read from the caster, so the text depends on who as well as on
		// the skill level.
		float num2 = who.QueryAttrib(asString);
		float num3 = f * num2 / f2 * (float)ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			who.QueryAttrib("level")
		}) * (float)num / 100f;
		float num4 = f3 + f4 * (float)num / 100f;
		string value = skill_desc_dbase.Query("fixed_desc", string.Empty);
		string format = GameUtil.ConvertToCSFormat(value);
		return string.Format(format, (int)num3, (int)num4);
	}
}
