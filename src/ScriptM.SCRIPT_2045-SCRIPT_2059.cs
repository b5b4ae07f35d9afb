public partial class ScriptM
{
		/// <summary>
		/// Builds the display text for a skill at skill_level. It reads the fixed_desc template and
		/// the numeric desc_arg list from skill_desc_dbase, derives two values and substitutes them
		/// as {0} and {1}. desc_arg is expected to hold at least two entries. who, skill_id and
		/// skill_dbase are not read here.
		/// </summary>
		static System.Object SCRIPT_2045(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				// cur_power is the CALC_SKILL_POWER_CO formula result for this level. Every scaled
				// value below treats it as a percentage through the 0.01f factor.
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		// The converted text is used as a string.Format pattern, so its placeholders must line up
		// with the arguments passed at the end. A placeholder index past the last argument makes
		// string.Format throw FormatException.
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		// An entry may be stored as an integer or as a float. Checking IsInt first reads it in its
		// own form and widens it to float, so the data can hold either 5 or 5.0.
		float desc_arg0 = desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat;
		float desc_arg1 = desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat;
		// A base plus a coefficient scaled by cur_power as a percentage. Example: desc_arg0 = 10,
		// desc_arg1 = 5 and cur_power = 200 give 10 + 5 × 200 × 0.01 = 20.
		float arg0 = desc_arg0 + desc_arg1 * cur_power * 0.01f;
		string arg0_str = string.Empty;
		// "F1" keeps exactly one decimal digit and rounds the rest, so 20 prints as "20.0" and
		// 12.345 as "12.3". No culture is passed, so the decimal separator follows the current
		// culture.
		arg0_str = arg0.ToString("F1");
		
		int arg1 = 4;
		// Integer division truncates toward zero, and Max clamps the negative results at levels 1
		// and 2. So arg1 is 4 through level 4, 5 at levels 5–6, 6 at levels 7–8, and Min caps it
		// at 7 from level 9 on. Example: level 7 gives (7 − 3) / 2 = 2, so arg1 = 6.
		arg1 += System.Math.Min(3, System.Math.Max((skill_level - 3) / 2, 0));
				return string.Format(fd, arg0_str, arg1);

	}
		/// <summary>
		/// Produces the same first two values as SCRIPT_2045, plus a third scaled value from
		/// entries 2 and 3 placed as {2}. desc_arg is expected to hold at least four entries.
		/// </summary>
		static System.Object SCRIPT_2046(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		float desc_arg0 = desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat;
		float desc_arg1 = desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat;
		float arg0 = desc_arg0 + desc_arg1 * cur_power * 0.01f;
		string arg0_str = string.Empty;
		arg0_str= arg0.ToString("F1");
		int arg1 = 4;
		// The same level step as in SCRIPT_2045: 4, 5, 6, then 7 from level 9.
		arg1 += System.Math.Min(3, System.Math.Max((skill_level - 3) / 2, 0));
		
		float desc_arg2 = desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat;
		float desc_arg3 = desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat;
		float arg2 = desc_arg2 + desc_arg3 * cur_power * 0.01f;
		string arg2_str = string.Empty;
		arg2_str = arg2.ToString("F1");
				return string.Format(fd,arg0_str, arg1, arg2_str);

	}
		/// <summary>
		/// Produces {0} from skill_level alone and {1} from desc_arg entries 2 and 3. Entries 0 and
		/// 1 are not read, but the list still needs at least four entries.
		/// </summary>
		static System.Object SCRIPT_2047(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		int arg0 = 0;
		// Away from level 10, arg0 falls by one per level, from 20 at level 1 (21 − 1) to 12 at
		// level 9. Level 10 is pinned to 10 instead of the 11 the subtraction would give. Levels
		// above 10 keep falling; level 12 gives 9.
		if(skill_level == 10){
			arg0 = 10;
		}else{
			arg0 = 21 - skill_level;
		}
		
		float desc_arg2 = desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat;
		float desc_arg3 = desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat;
		float arg1 = desc_arg2 + desc_arg3 * cur_power * 0.01f;
		string arg1_str = string.Empty;
		arg1_str= arg1.ToString("F1");
				return string.Format(fd,arg0, arg1_str);

	}
		/// <summary>
		/// Formats one whole-number amount from the damage_desc template and the damage_arg pair.
		/// The amount is scaled by the maximum HP that CALC_LEVEL_MAX_HP gives for who's level.
		/// Unlike its neighbours, it reads neither fixed_desc nor desc_arg.
		/// </summary>
		static System.Object SCRIPT_2048(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue damage_arg = skill_desc_dbase.Query("damage_arg");
		int level = who.Query<int>("level");
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string damage_desc = skill_desc_dbase.Query("damage_desc").AsString;
		string dd = Logic.GameUtil.ConvertToCSFormat(damage_desc);
		float damage_arg0 = damage_arg.AsArray[0].IsInt ? damage_arg.AsArray[0].AsInt : damage_arg.AsArray[0].AsFloat;
		float damage_arg1 = damage_arg.AsArray[1].IsInt ? damage_arg.AsArray[1].AsInt : damage_arg.AsArray[1].AsFloat;
		// The percentage-scaled coefficient is multiplied by max_hp, and the (int) cast below
		// truncates toward zero. Example: damage_arg0 = 0.25, damage_arg1 = 0.5, cur_power = 100
		// and max_hp = 4000 give (0.25 + 0.5) × 4000 = 3000.
		float damage_value = (damage_arg0 + damage_arg1 * cur_power * 0.01f) * max_hp;
				return string.Format(dd, (int)damage_value);

	}
		/// <summary>
		/// Three scaled values from consecutive desc_arg pairs (0/1, 2/3, 4/5). Each is shown with
		/// one decimal as {0}, {1} and {2}, so at least six entries are needed.
		/// </summary>
		static System.Object SCRIPT_2049(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		float desc_arg0 = desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat;
		float desc_arg1 = desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat;
		float arg0 = desc_arg0 + desc_arg1 * cur_power * 0.01f;
		string arg0_str = string.Empty;
		arg0_str= arg0.ToString("F1");
		float desc_arg2 = desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat;
		float desc_arg3 = desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat;
		float arg1 = desc_arg2 + desc_arg3 * cur_power * 0.01f;
		string arg1_str = string.Empty;
		arg1_str= arg1.ToString("F1");
		float desc_arg4 = desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat;
		float desc_arg5 = desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat;
		float arg2 = desc_arg4 + desc_arg5 * cur_power * 0.01f;
		string arg2_str = string.Empty;
		arg2_str= arg2.ToString("F1");
				return string.Format(fd, arg0_str, arg1_str, arg2_str);

	}
		/// <summary>
		/// Two scaled values from pairs 0/1 and 2/3; the second is capped at 25 before formatting.
		/// </summary>
		static System.Object SCRIPT_2050(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		float desc_arg0 = desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat;
		float desc_arg1 = desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat;
		float arg0 = desc_arg0 + desc_arg1 * cur_power * 0.01f;
		string arg0_str = string.Empty;
		arg0_str= arg0.ToString("F1");
		float desc_arg2 = desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat;
		float desc_arg3 = desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat;
		// Math.Min caps the value after scaling, so at high levels it stops growing at 25.
		// Example: desc_arg2 = 10, desc_arg3 = 10 and cur_power = 200 give 10 + 20 = 30, shown as
		// "25.0".
		float arg1 = System.Math.Min(25f, desc_arg2 + desc_arg3 * cur_power * 0.01f);
		string arg1_str = string.Empty;
		arg1_str= arg1.ToString("F1");
				return string.Format(fd, arg0_str, arg1_str);

	}
		/// <summary>
		/// Four scaled values from pairs 0/1 through 6/7, each formatted with one decimal. At least
		/// eight entries are needed.
		/// </summary>
		static System.Object SCRIPT_2051(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		float desc_arg0 = desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat;
		float desc_arg1 = desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat;
		float arg0 = desc_arg0 + desc_arg1 * cur_power * 0.01f;
		string arg0_str = string.Empty;
		arg0_str= arg0.ToString("F1");
		float desc_arg2 = desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat;
		float desc_arg3 = desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat;
		float arg1 = desc_arg2 + desc_arg3 * cur_power * 0.01f;
		string arg1_str = string.Empty;
		arg1_str= arg1.ToString("F1");
		float desc_arg4 = desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat;
		float desc_arg5 = desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat;
		float arg2 = desc_arg4 + desc_arg5 * cur_power * 0.01f;
		string arg2_str = string.Empty;
		arg2_str= arg2.ToString("F1");
		float desc_arg6 = desc_arg.AsArray[6].IsInt ? desc_arg.AsArray[6].AsInt : desc_arg.AsArray[6].AsFloat;
		float desc_arg7 = desc_arg.AsArray[7].IsInt ? desc_arg.AsArray[7].AsInt : desc_arg.AsArray[7].AsFloat;
		float arg3 = desc_arg6 + desc_arg7 * cur_power * 0.01f;
		string arg3_str = string.Empty;
		arg3_str= arg3.ToString("F1");
				// The arguments are packed into an explicit object array, which binds to
				// string.Format's params object[] overload. Placeholders {0} to {3} index into it.
				return string.Format(fd, new object[]{ arg0_str, arg1_str, arg2_str, arg3_str});

	}
		/// <summary>
		/// {0} combines this skill's own scaled value with a bonus scaled by the level of a related
		/// skill that who holds, chosen by skill_id. {1} is a plain scaled value from pair 4/5. At
		/// least six desc_arg entries are needed.
		/// </summary>
		static System.Object SCRIPT_2052(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		float desc_arg0 = desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat;
		float desc_arg1 = desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat;
		// Computed from pair 0/1, then added into arg0 rather than formatted on its own.
		float desc_value = desc_arg0 + desc_arg1 * cur_power * 0.01f;
		int increase_level = 0;
		int max_level = 0;
		// Each case reads a level through who.skill.GetFixedSkill for a specific skill id and runs
		// it through the same power formula as skill_level. For ids not listed, the default leaves
		// increase_level at 0, so arg0 reduces to desc_arg2 + desc_value.
		switch (skill_id)
		{
			case 20088:
				max_level = who.skill.GetFixedSkill(20089);
				increase_level = Formula<int>("CALC_SKILL_POWER_CO", max_level);
				break;
			case 20095:
				max_level = who.skill.GetFixedSkill(20092);
				increase_level = Formula<int>("CALC_SKILL_POWER_CO", max_level);
				break;
			case 20099:
				max_level = who.skill.GetFixedSkill(20096);
				increase_level = Formula<int>("CALC_SKILL_POWER_CO", max_level);
				break;			
			case 20101:
				// Takes the highest of the three levels that the single-id cases above look up one
				// at a time.
				max_level = System.Math.Max(System.Math.Max(who.skill.GetFixedSkill(20089), who.skill.GetFixedSkill(20092)), who.skill.GetFixedSkill(20096));
				increase_level = Formula<int>("CALC_SKILL_POWER_CO", max_level);
				break;
			case 10000:
			case 10001:
			case 10002:
			case 10005:
			case 10006:
				// These five ids share one lookup: the larger of the levels returned for 10003 and
				// 10004.
				max_level = System.Math.Max(who.skill.GetFixedSkill(10003), who.skill.GetFixedSkill(10004));
				increase_level = Formula<int>("CALC_SKILL_POWER_CO", max_level);
				break;
			default:
				break;
		}
		float damage_arg2 = desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat;
		float damage_arg3 = desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat;
		// Entry 3 is scaled by increase_level, not by cur_power. Example: desc_arg2 = 5, desc_arg3
		// = 2, increase_level = 150 and desc_value = 8 give 5 + 3 + 8 = 16, shown as "16.0".
		float arg0 = damage_arg2 + damage_arg3 * increase_level * 0.01f + desc_value;
		string arg0_str = string.Empty;
		arg0_str= arg0.ToString("F1");
		float desc_arg4 = desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat;
		float damage_arg5 = desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat;
		// Only this second value uses cur_power with pair 4/5. The variables named damage_ here
		// still come from desc_arg.
		float arg1 = desc_arg4 + damage_arg5 * cur_power * 0.01f;
		string arg1_str = string.Empty;
		arg1_str= arg1.ToString("F1");
				return string.Format(fd, arg0_str, arg1_str);

	}
		/// <summary>
		/// {0} is a one-decimal scaled value from desc_arg pair 0/1. {1} is a whole-number amount
		/// built from pair 2/3 and the maximum HP for who's level.
		/// </summary>
		static System.Object SCRIPT_2053(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue damage_arg = skill_desc_dbase.Query("desc_arg");
		int level = who.Query<int>("level");
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		float damage_arg0 = damage_arg.AsArray[0].IsInt ? damage_arg.AsArray[0].AsInt : damage_arg.AsArray[0].AsFloat;
		float damage_arg1 = damage_arg.AsArray[1].IsInt ? damage_arg.AsArray[1].AsInt : damage_arg.AsArray[1].AsFloat;
		float arg0 = damage_arg0 + damage_arg1 * cur_power * 0.01f;
		string arg0_str = string.Empty;
		arg0_str= arg0.ToString("F1");
		float damage_arg2 = damage_arg.AsArray[2].IsInt ? damage_arg.AsArray[2].AsInt : damage_arg.AsArray[2].AsFloat;
		float damage_arg3 = damage_arg.AsArray[3].IsInt ? damage_arg.AsArray[3].AsInt : damage_arg.AsArray[3].AsFloat;
		// The cur_power bonus is applied to a part already truncated to an int, and the whole sum
		// is truncated again when formatted. Example: damage_arg2 = 0.1, damage_arg3 = 0.0333,
		// max_hp = 1000 and cur_power = 150 give 100 + 33 × 1.5 = 149.5, shown as 149.
		float arg1 = damage_arg2 * max_hp + (int)(damage_arg3 * max_hp) * cur_power *0.01f;
				return string.Format(fd, arg0_str, (int)arg1);

	}
		/// <summary>
		/// Three scaled values from pairs 0/1, 2/3 and 4/5. The middle one is passed as a whole
		/// number rather than as a one-decimal string.
		/// </summary>
		static System.Object SCRIPT_2054(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		float desc_arg0 = desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat;
		float desc_arg1 = desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat;
		float arg0 = desc_arg0 + desc_arg1 * cur_power * 0.01f;
		string arg0_str = string.Empty;
		arg0_str= arg0.ToString("F1");
		float desc_arg2 = desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat;
		float desc_arg3 = desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat;
		float arg1 = desc_arg2 + desc_arg3 * cur_power * 0.01f;
		float desc_arg4 = desc_arg.AsArray[4].IsInt ? desc_arg.AsArray[4].AsInt : desc_arg.AsArray[4].AsFloat;
		float desc_arg5 = desc_arg.AsArray[5].IsInt ? desc_arg.AsArray[5].AsInt : desc_arg.AsArray[5].AsFloat;
		float arg2 = desc_arg4 + desc_arg5 * cur_power * 0.01f;
		string arg2_str = string.Empty;
		arg2_str= arg2.ToString("F1");
				// (int) truncates arg1 toward zero, so 7.9 is shown as 7.
				return string.Format(fd, arg0_str, (int)arg1, arg2_str);

	}
		/// <summary>
		/// Works like SCRIPT_2050, but the second value is capped at 40 instead of 25.
		/// </summary>
		static System.Object SCRIPT_2055(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue desc_arg = skill_desc_dbase.Query("desc_arg");
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		float desc_arg0 = desc_arg.AsArray[0].IsInt ? desc_arg.AsArray[0].AsInt : desc_arg.AsArray[0].AsFloat;
		float desc_arg1 = desc_arg.AsArray[1].IsInt ? desc_arg.AsArray[1].AsInt : desc_arg.AsArray[1].AsFloat;
		float arg0 = desc_arg0 + desc_arg1 * cur_power * 0.01f;
		string arg0_str = string.Empty;
		arg0_str= arg0.ToString("F1");
		float desc_arg2 = desc_arg.AsArray[2].IsInt ? desc_arg.AsArray[2].AsInt : desc_arg.AsArray[2].AsFloat;
		float desc_arg3 = desc_arg.AsArray[3].IsInt ? desc_arg.AsArray[3].AsInt : desc_arg.AsArray[3].AsFloat;
		float arg1 = System.Math.Min(40f, desc_arg2 + desc_arg3 * cur_power * 0.01f);
		string arg1_str = string.Empty;
		arg1_str= arg1.ToString("F1");
				return string.Format(fd, arg0_str, arg1_str);

	}
		/// <summary>
		/// {0} is a one-decimal scaled value from pair 0/1. {1} is pair 2/3 scaled by cur_power,
		/// then by the maximum HP for who's level, truncated to an int.
		/// </summary>
		static System.Object SCRIPT_2056(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				// The array is taken once here, and the entries below are read straight from it.
				// damage_arg2 and damage_arg5 hold computed results, not the desc_arg entries at
				// those indices.
				Logic.LPC.LPCArray damage_arg = skill_desc_dbase.Query("desc_arg").AsArray;
		float damage_arg0 = damage_arg[0].IsInt ? damage_arg[0].AsInt : damage_arg[0].AsFloat;
		float damage_arg1 = damage_arg[1].IsInt ? damage_arg[1].AsInt :damage_arg[1].AsFloat;
		float damage_arg2 = damage_arg0 + damage_arg1 * cur_power * 0.01f;
		string arg0_str = string.Empty;
		arg0_str= damage_arg2.ToString("F1");
		float damage_arg3 = damage_arg[2].IsInt ? damage_arg[2].AsInt :damage_arg[2].AsFloat;
		float damage_arg4 = damage_arg[3].IsInt ? damage_arg[3].AsInt :damage_arg[3].AsFloat;
		int level = who.Query<int>("level");
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);

		// Example: damage_arg3 = 0.25, damage_arg4 = 0.5, cur_power = 100 and max_hp = 4000 give
		// (0.25 + 0.5) × 4000 = 3000.
		float damage_arg5 = (damage_arg3 + damage_arg4 * cur_power * 0.01f) * max_hp;
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
				return string.Format(fd, arg0_str, (int)damage_arg5);

	}
		/// <summary>
		/// Builds the text for a fixed set of skill ids, using coefficients written into the code
		/// instead of read from desc_arg; only fixed_desc comes from skill_desc_dbase. Each branch
		/// returns as soon as its id matches, and an id with no branch gets an empty string. max_hp
		/// comes from who's level, and only the 20174, 20175 and 20177 branches read onemin_ratio.
		/// </summary>
		static System.Object SCRIPT_2057(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		float onemin_ratio = Formula<float>("SKILL_INCREASE_RATIO", skill_level);

				int level = who.Query<int>("level");
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		// Declared without values. Each branch assigns the ones it formats before using them, as
		// the compiler's definite-assignment check requires.
		float arg0, arg1, arg2, arg3, arg4;
		string arg0_str, arg1_str, arg2_str, arg3_str;
		if(skill_id == 20141)
		{
			float job_dian=0;
			arg0 = 5 * cur_power * 0.01f;
			arg1 = 5 * cur_power * 0.01f;
			arg2 = 5 * cur_power * 0.01f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
						arg1_str = string.Empty;
			arg1_str= arg1.ToString("F1");
						arg2_str = string.Empty;
			arg2_str= arg2.ToString("F1");
			// Levels 1–4 return the plain template. Levels 5–10 fall through and map to a count of
			// 1 (5–6), 2 (7–8) or 3 (9–10), which is sent as the fourth argument. Example: level 7
			// gives job_dian = 2.
			if(skill_level >=1 && skill_level <=4) { job_dian = 0; return string.Format(fd, arg0_str, arg1_str, arg2_str);}
			if(skill_level >=5 && skill_level <=6) { job_dian = 1;}
			if(skill_level >=7 && skill_level <=8) { job_dian = 2;}
			if(skill_level >=9 && skill_level <=10) { job_dian = 3;}
			// The extra text L.SCRIPT_2057_1 is appended to the template and formatted with the
			// same argument list, so its placeholders index into these four arguments. A level
			// outside 1–10 also reaches here, with job_dian still 0.
			return string.Format(fd + L.SCRIPT_2057_1, arg0_str, arg1_str, arg2_str, (int)job_dian);
		}
		if(skill_id == 20142 || skill_id == 20145)
		{
			float def_dian=0;
			arg0 = 2f + 5 * cur_power * 0.01f;
			arg1 = 3f + 10 * cur_power * 0.01f;
			arg2 = 5 * cur_power * 0.01f;
			arg3 = 5 * cur_power * 0.01f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
						arg1_str = string.Empty;
			arg1_str= arg1.ToString("F1");
						arg2_str = string.Empty;
			arg2_str= arg2.ToString("F1");
						arg3_str = string.Empty;
			arg3_str= arg3.ToString("F1");
			// The same level banding as the 20141 branch, but with four leading values and
			// L.SCRIPT_2057_2 appended. The count goes in as the fifth argument.
			if(skill_level >=1 && skill_level <=4) { def_dian = 0; return string.Format(fd, arg0_str, arg1_str, arg2_str, arg3_str);}
			if(skill_level >=5 && skill_level <=6) { def_dian = 1;}
			if(skill_level >=7 && skill_level <=8) { def_dian = 2;}
			if(skill_level >=9 && skill_level <=10) { def_dian = 3;}
			return string.Format(fd+L.SCRIPT_2057_2, arg0_str, arg1_str, arg2_str, arg3_str, (int)def_dian);
		}
		if(skill_id == 20143 || skill_id == 20144)
		{
			float atk_dian=0;
			arg0 = 2f + 5 * cur_power * 0.01f;
			arg1 = 5 * cur_power * 0.01f;
			arg2 = 5 * cur_power * 0.01f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
						arg1_str = string.Empty;
			arg1_str= arg1.ToString("F1");
						arg2_str = string.Empty;
			arg2_str= arg2.ToString("F1");
			// The same banding again, with three leading values and L.SCRIPT_2057_3 appended.
			if(skill_level >=1 && skill_level <=4) { atk_dian = 0; return string.Format(fd, arg0_str, arg1_str, arg2_str);}
			if(skill_level >=5 && skill_level <=6) { atk_dian = 1;}
			if(skill_level >=7 && skill_level <=8) { atk_dian = 2;}
			if(skill_level >=9 && skill_level <=10) { atk_dian = 3;}
			return string.Format(fd+L.SCRIPT_2057_3, arg0_str, arg1_str, arg2_str, (int)atk_dian);
		}
		if(skill_id == 20166)
		{
			arg0 = 10f + 25 * cur_power * 0.01f;
			// A percentage of max_hp scaled by cur_power. Example: max_hp = 5000 and cur_power =
			// 100 give 0.12 × 100 × 5000 / 100 = 600.
			arg1 = 0.12f * cur_power * max_hp / 100f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
			return string.Format(fd, arg0_str, (int)arg1);
		}
		if(skill_id == 20167 || skill_id == 20171)
		{
			float temp_a =  300f + 0.5f * max_hp * cur_power / 100f;
			float temp_b = 12500 * cur_power * 0.01f;
			// The smaller of an HP-based value and a flat scaled cap, truncated. Example: max_hp =
			// 10000 and cur_power = 100 give temp_a = 300 + 5000 = 5300 and temp_b = 12500, so the
			// result is 5300. temp_d is computed the same way, so {0} and {1} receive the same
			// number.
			int temp_c = (int)(temp_a>=temp_b?temp_b:temp_a);

						int temp_d = (int)(temp_a>=temp_b?temp_b:temp_a);
			arg0 = 2f + 5 * cur_power * 0.01f;
			// arg0 is passed as a truncated whole number; cur_power = 100 gives 2 + 5 = 7.
			return string.Format(fd, temp_c, temp_d, (int)arg0);
		}
		if(skill_id == 20168 || skill_id == 20172)
		{
			arg0 = 300f + 1000 * cur_power * 0.01f;
			arg1 = 0.18f * max_hp * cur_power / 100f; 
			return string.Format(fd, (int)arg0, (int)arg1);
		}
		if(skill_id == 20169)
		{
			arg0 = 40f + 50 * cur_power * 0.01f;
			// Caps the value at 100. Example: cur_power = 150 gives 40 + 75 = 115, shown as
			// "100.0".
			if(arg0>=100) arg0 = 100;
			arg1 = 4f + 10 * cur_power * 0.01f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
			return string.Format(fd, arg0_str, (int)arg1);
		}
		if(skill_id == 20170)
		{
			arg0 = 5f + 25 * cur_power * 0.01f;
			arg1 = 0.12f * cur_power * max_hp / 100f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
			return string.Format(fd, arg0_str, (int)arg1);
		}
		if(skill_id == 20173)
		{
			arg0 = 15f + 25 * cur_power * 0.01f;
			arg1 = 10f + 25 * cur_power * 0.01f;
			arg2 = 4f + 10 * cur_power * 0.01f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
						arg1_str = string.Empty;
			arg1_str= arg1.ToString("F1");
			return string.Format(fd, arg0_str, arg1_str, (int)arg2);
		}
		if(skill_id == 20174)
		{
			float temp_a =  160f + 1.2f * max_hp * cur_power / 100f;
			// The cap grows with both onemin_ratio and cur_power. Example: onemin_ratio = 0.5 and
			// cur_power = 100 give 4000 × 1.5 = 6000. With max_hp = 5000, temp_a = 160 + 6000 =
			// 6160, so temp_c is 6000.
			float temp_b = 4000f * (onemin_ratio + cur_power *0.01f);
			int temp_c = (int)(temp_a>=temp_b?temp_b:temp_a);
			arg1 = 0.12f * max_hp * cur_power / 100f;
			return string.Format(fd, temp_c, (int)arg1);
		}
		if(skill_id == 20175)
		{
			float temp_a =  160f + 1.4f * max_hp * cur_power / 100f;
			float temp_b = 5000f * (onemin_ratio + cur_power * 0.01f);
			// temp_c is a float that holds an already truncated minimum, so the later (int) cast
			// only converts its type.
			float temp_c = (int)(temp_a>=temp_b?temp_b:temp_a);
			arg0 = 5f + 25 * cur_power * 0.01f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
			arg1 = 2f + 5 * cur_power * 0.01f;
			return string.Format(fd, (int)temp_c, arg0_str, (int)arg1);
		}
		if(skill_id == 20176)
		{
			arg0 = 300f + 1000 * cur_power * 0.01f;
			arg1 = 0.5f * max_hp * cur_power / 100f;
			return string.Format(fd, (int)arg0, (int)arg1);
		}
		if(skill_id == 20177)
		{
			float temp_a =  160f + 1.6f * max_hp * cur_power / 100f;
			float temp_b = 10000f * (onemin_ratio + cur_power * 0.01f);
			float temp_c = (int)(temp_a>=temp_b?temp_b:temp_a);
			arg0 = 1f + 2 * cur_power * 0.01f;
			arg1 = 4f + 10 * cur_power * 0.01f;
			// All three values are shown as truncated whole numbers; cur_power = 100 gives arg0 =
			// 3 and arg1 = 14.
			return string.Format(fd, (int)temp_c, (int)arg0, (int)arg1);
		}
		if(skill_id == 20178)
		{
			arg0 = 20f + 50 * cur_power * 0.01f;
			if(arg0>=100) arg0 = 100;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
			arg1 = 200f + 500 * cur_power * 0.01f;
			arg2 = 0.12f * max_hp * cur_power / 100f; 
			return string.Format(fd, arg0_str, (int)arg1,(int)arg2);
		}
		if(skill_id == 20179)
		{
			arg0 = 10f + 25 * cur_power * 0.01f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
			arg1 = 10f + 25 * cur_power *0.01f;
						arg1_str = string.Empty;
			arg1_str= arg1.ToString("F1");
			arg2 = 2f + 5 * cur_power * 0.01f;			
			return string.Format(fd, arg0_str, arg1_str, (int)arg2);
		}
		if(skill_id == 20180)
		{
			arg0 = 300f + 1000 * cur_power * 0.01f;
			arg1 = 0.16f * max_hp * cur_power / 100f;
			return string.Format(fd, (int)arg0, (int)arg1);
		}
		if(skill_id == 20181)
		{
			arg0 = 15f + 25 * cur_power * 0.01f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
			arg1 = 15f + 25 * cur_power * 0.01f;
						arg1_str = string.Empty;
			arg1_str= arg1.ToString("F1");
			arg2 = 4f + 10 * cur_power * 0.01f;
			return string.Format(fd, arg0_str, arg1_str, (int)arg2);
		}
		if(skill_id == 23022)
		{
			arg0 = 3000f + 0.3f * max_hp * cur_power / 100f; 
			// A flat base plus an HP share scaled by cur_power, truncated. Example: max_hp = 5000
			// and cur_power = 100 give 3000 + 1500 = 4500.
			return string.Format(fd, (int)arg0);
		}
		if(skill_id == 23023)
		{
			arg0 = 2000f + 0.5f * max_hp * cur_power / 100f; 
			return string.Format(fd, (int)arg0);
		}
		if(skill_id == 23024)
		{
			arg0 = 1500f + 0.5f * max_hp * cur_power / 100f; 
			return string.Format(fd, (int)arg0);
		}
		
		if(skill_id == 20803)
		{
			arg0 = 50f + 25 * cur_power * 0.01f;
			// Capped at 100, which is reached once cur_power hits 200 (50 + 25 × 200 × 0.01 =
			// 100).
			if(arg0>=100) arg0 = 100;
			arg1 = 15f + 25 * cur_power * 0.01f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
						arg1_str = string.Empty;
			arg1_str= arg1.ToString("F1");
			return string.Format(fd, arg0_str , arg1_str);
		}
		if(skill_id == 20805)
		{
			// Fixed at 100 whatever the level, shown as "100.0".
			arg0 = 100f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
			arg1 = 0.6f * max_hp * cur_power / 100f; 
			return string.Format(fd, arg0_str, (int)arg1);
		}
		if(skill_id == 20807)
		{
			arg0 = 100f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
			arg1 = 1f + 2 * cur_power * 0.01f;
			arg2 = 20f + 50 * cur_power * 0.01f;
						arg2_str = string.Empty;
			arg2_str= arg2.ToString("F1");
			return string.Format(fd, arg0_str, (int)arg1, arg2_str);
		}
		if(skill_id == 20819)
		{
			arg0 = 35f + 50 * cur_power * 0.01f;
			if(arg0>=100) arg0 = 100;
			arg1 = 25f + 25 * cur_power * 0.01f;
			arg2 = 6f + 15 * cur_power * 0.01f;
			arg3 = 10f + 25 * cur_power * 0.01f;
			// The fifth value is truncated; cur_power = 150 gives 3 + 3 = 6.
			arg4 = 3f + 2 * cur_power * 0.01f;
						arg0_str = string.Empty;
			arg0_str= arg0.ToString("F1");
						arg1_str = string.Empty;
			arg1_str= arg1.ToString("F1");
						arg2_str = string.Empty;
			arg2_str= arg2.ToString("F1");
						arg3_str = string.Empty;
			arg3_str= arg3.ToString("F1");
			return string.Format(fd, arg0_str , arg1_str, arg2_str, arg3_str, (int)arg4);
		}
			
		// Reached only when skill_id matches none of the branches above.
		return string.Empty;

	}
		/// <summary>
		/// Two whole-number amounts, each from a desc_arg pair scaled by maximum HP. As in
		/// SCRIPT_2053, the cur_power bonus is applied to an already truncated part.
		/// </summary>
		static System.Object SCRIPT_2058(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue damage_arg = skill_desc_dbase.Query("desc_arg");
		int level = who.Query<int>("level");
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		float damage_arg0 = damage_arg.AsArray[0].IsInt ? damage_arg.AsArray[0].AsInt : damage_arg.AsArray[0].AsFloat;
		float damage_arg1 = damage_arg.AsArray[1].IsInt ? damage_arg.AsArray[1].AsInt : damage_arg.AsArray[1].AsFloat;
		// Example: damage_arg0 = 0.5, damage_arg1 = 0.25, max_hp = 3000 and cur_power = 200 give
		// 1500 + 750 × 200 × 0.01 = 3000.
		float arg0 = damage_arg0 * max_hp + (int)(damage_arg1 * max_hp) * cur_power * 0.01f;
		float damage_arg2 = damage_arg.AsArray[2].IsInt ? damage_arg.AsArray[2].AsInt : damage_arg.AsArray[2].AsFloat;
		float damage_arg3 = damage_arg.AsArray[3].IsInt ? damage_arg.AsArray[3].AsInt : damage_arg.AsArray[3].AsFloat;
		float arg1 = damage_arg2 * max_hp + (int)(damage_arg3 * max_hp) * cur_power * 0.01f;
				return string.Format(fd, (int)arg0, (int)arg1);

	}
		/// <summary>
		/// {0} is an HP-based whole number as in SCRIPT_2058. {1} is a one-decimal scaled value
		/// from pair 2/3, and {2} is a one-decimal value from pair 4/5 capped at 25. At least six
		/// desc_arg entries are needed.
		/// </summary>
		static System.Object SCRIPT_2059(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
	{
				int cur_power = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

				Logic.LPC.LPCValue damage_arg = skill_desc_dbase.Query("desc_arg");
		int level = who.Query<int>("level");
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
		string fixed_desc =	skill_desc_dbase.Query("fixed_desc").AsString;
		string fd = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
		float damage_arg0 = damage_arg.AsArray[0].IsInt ? damage_arg.AsArray[0].AsInt : damage_arg.AsArray[0].AsFloat;
		float damage_arg1 = damage_arg.AsArray[1].IsInt ? damage_arg.AsArray[1].AsInt : damage_arg.AsArray[1].AsFloat;
		float arg0 = damage_arg0 * max_hp + (int)(damage_arg1 * max_hp) * cur_power * 0.01f;
		float damage_arg2 = damage_arg.AsArray[2].IsInt ? damage_arg.AsArray[2].AsInt : damage_arg.AsArray[2].AsFloat;
		float damage_arg3 = damage_arg.AsArray[3].IsInt ? damage_arg.AsArray[3].AsInt : damage_arg.AsArray[3].AsFloat;
		float arg1 = damage_arg2 + damage_arg3 * cur_power * 0.01f;
		string arg1_str = string.Empty;
		arg1_str= arg1.ToString("F1");
		float damage_arg4 = damage_arg.AsArray[4].IsInt ? damage_arg.AsArray[4].AsInt : damage_arg.AsArray[4].AsFloat;
		float damage_arg5 = damage_arg.AsArray[5].IsInt ? damage_arg.AsArray[5].AsInt : damage_arg.AsArray[5].AsFloat;
		// Capped at 25 after scaling, as in SCRIPT_2050.
		float arg2 = System.Math.Min(25f, damage_arg4 + damage_arg5 * cur_power * 0.01f);
		string arg2_str = string.Empty;
		arg2_str= arg2.ToString("F1");
				return string.Format(fd, (int)arg0, arg1_str, arg2_str);

	}
}
