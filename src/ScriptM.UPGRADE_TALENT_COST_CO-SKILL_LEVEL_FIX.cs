/*
 * Holds script and formula handlers that other code reaches by name through reflection. Invoke
 * turns a script number into a SCRIPT_n method name, Formula looks up a named method, and
 * ContainsScript only checks that such a method exists. The handlers build skill description text
 * and status texts, give skill cooldowns and costs and repair prices, filter items, and compute
 * skill-level formulas, reading Dbase/LPC records and the current user. They keep no state of
 * their own: they read the player through ME.user or the passed Property, and some call back into
 * Formula. A handler is only found if it is static and non-public.
 */
#region using System
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Logic;
using LPC = Logic.LPC;
#endregion

/// <summary>
/// 脚本管理器
/// </summary>
public partial class ScriptM
{
	#region 静态数据

	/// <summary>
	/// Formula target: Formula&lt;T&gt;("UPGRADE_TALENT_COST_CO", step) reaches it by name and
	/// passes step to COST.GetNormalUpgradeTalentCost. The result is boxed, so the caller's T must
	/// match that method's return type.
	/// </summary>
	private static object UPGRADE_TALENT_COST_CO(int step)
	{
		return COST.GetNormalUpgradeTalentCost(step);
	}
	#endregion

	#region 脚本调用

	/// <summary>
	/// Script numbers map to results in three ways. 0 yields false, and any number up to 100,
	/// negatives included, is returned unchanged: Invoke(50) gives boxed 50. Larger numbers call
	/// SCRIPT_&lt;n&gt;, so Invoke(2060, who, id, lvl, db, desc) runs SCRIPT_2060.
	/// </summary>
	public static object Invoke(int scriptNo, params object[] args)
	{
		if (scriptNo == 0)
		{
			return false;
		}
		if (scriptNo <= 100)
		{
			return scriptNo;
		}
		string methodName = string.Format("SCRIPT_{0}", scriptNo);
		// Only static non-public methods match, so a public handler would not be found. GetMethod
		// throws if two overloads share the name.
		MethodInfo method = instance.GetType().GetMethod(methodName, BindingFlags.Static | BindingFlags.NonPublic);
		if (method == null)
		{
			App.log.Error("ScriptM.cs", "脚本{0}处理函数不存在。", scriptNo);
			return false;
		}
		// args must match the handler's parameter count and types, otherwise MethodInfo.Invoke
		// throws instead of returning false.
		return method.Invoke(instance, args);
	}

	/// <summary>
	/// Looks up the formula method by its exact name, runs it and returns its boxed result cast to
	/// T.
	/// </summary>
	public static T Formula<T>(string formuleName, params object[] args)
	{
		MethodInfo method = instance.GetType().GetMethod(formuleName, BindingFlags.Static | BindingFlags.NonPublic);
		if (method == null)
		{
			App.log.Error("ScriptM.cs", "公式{0}处理函数不存在。", formuleName);
			return (T)(object)false;
		}
		object result = method.Invoke(instance, args);
		// Unboxing needs the exact type: SKILL_DAMAGE_RATIO returns a boxed float, so it must be
		// read as Formula<float>, not Formula<int>.
		return (T)result;
	}

	/// <summary>
	/// Builds the same SCRIPT_&lt;n&gt; name as Invoke but only tests for it. A miss is also
	/// written to the error log.
	/// </summary>
	public static bool ContainsScript(int scriptNo)
	{
		string methodName = string.Format("SCRIPT_{0}", scriptNo);
		MethodInfo method = instance.GetType().GetMethod(methodName, BindingFlags.Static | BindingFlags.NonPublic);
		if (method == null)
		{
			App.log.Error("ScriptM.cs", "脚本{0}处理函数不存在。", scriptNo);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Variant that takes the full method name, so it can probe formulas as well; same lookup flags
	/// and error logging.
	/// </summary>
	public static bool ContainsScript(string scriptName)
	{
		MethodInfo method = instance.GetType().GetMethod(scriptName, BindingFlags.Static | BindingFlags.NonPublic);
		if (method == null)
		{
			App.log.Error("ScriptM.cs", "脚本{0}处理函数不存在。", scriptName);
			return false;
		}
		return true;
	}

	#endregion

	#region skill_desc脚本

	/// <summary>
	/// Builds the description for one skill. It fetches the power coefficient for skill_level and
	/// the max HP for the owner's level, converts fixed_desc to a .NET format string, then fills
	/// the placeholders with values computed per skill id. Most values follow base + rate *
	/// skill_power_co / 100, and the first value of most branches is capped at 100.
	/// </summary>
	private static object SCRIPT_2060(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		// SetSkillParums的第3个值
		int skill_power_co = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		// SetSkillParums的第4个值
		int max_hp = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", who.Query<int>("level"));
		// 加上参数值
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		// The converted string must not use a placeholder index beyond the number of arguments a
		// branch passes, or string.Format throws.
		string skill_desc = GameUtil.ConvertToCSFormat(fixed_desc);

		string str_value1 = string.Empty;
		string str_value2 = string.Empty;
		string str_value3 = string.Empty;
		if (skill_id == 20378)
		{
			// Example with skill_power_co 100: 20 + 50 * 100 * 0.01 = 70.0. With 200 it would be
			// 120, clamped to 100.0, while the unclamped second value below shows 140.0.
			float temp_value1 = 20.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			float temp_value2 = 40.0f + (50 * skill_power_co * 0.01f); ;
			str_value2 = temp_value2.ToString("F1");

			return string.Format(skill_desc, str_value1, str_value2);
		}
		else if (skill_id == 20426 || skill_id == 20457)
		{
			float temp_value1 = 40.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			float temp_value2 = 500.0f + (1000 * skill_power_co * 0.01f); 
			// The second value is truncated to int: co 150 gives 500 + 1500 = 2000.
			return string.Format(skill_desc, str_value1, (int)temp_value2);
		}
		else if (skill_id == 20435)
		{
			float temp_value1 = 60.0f + (25 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 20187)
		{
			float temp_value1 = 25.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 20390)
		{
			float temp_value1 = 20.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 20397)
		{
			float temp_value1 = 15.0f + (25 * skill_power_co * 0.01f);
			float temp_value2 = 25.0f + (50 * skill_power_co * 0.01f);
			if (temp_value2 >= 100.0f)
			{
				temp_value2 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			str_value2 = temp_value2.ToString("F1");

			float temp_value3 = 250 * skill_power_co * 0.01f;
			// Argument order differs from computation order: {0} is the clamped second value, {1}
			// the truncated 250 * co / 100, and {2} the unclamped first value.
			return string.Format(skill_desc, str_value2, (int)temp_value3, str_value1);
		}
		else if (skill_id == 20382)
		{
			float temp_value1 = 20.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			float temp_value2 = 50.0f + (50 * skill_power_co * 0.01f);
			str_value2 = temp_value2.ToString("F1");

			return string.Format(skill_desc, str_value1, str_value2);
		}
		else if (skill_id == 20420)
		{
			float temp_value1 = 25.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 20385)
		{
			float temp_value1 = 35.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 20401)
		{
			float temp_value1 = 25.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 20471)
		{
			float temp_value1 = 10.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			float temp_value2 = 500.0f * skill_power_co * 0.01f; 
			return string.Format(skill_desc, str_value1, (int)temp_value2);
		}
		else if (skill_id == 20490)
		{
			float temp_value1 = 10.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			float temp_value2 = 100.0f + (1000 * skill_power_co * 0.01f); 
			return string.Format(skill_desc, str_value1, (int)temp_value2);
		}
		else if (skill_id == 20044)
		{
			float temp_value1 = 25.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 20001)
		{
			float temp_value1 = 05.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 20048)
		{
			float temp_value1 = 25.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			// Evaluated left to right in float, so the division by 100 is not integer division:
			// max_hp 2000 and co 100 give 300 + 500 = 800.
			float temp_value2 = 300.0f + 0.25f * max_hp * skill_power_co / 100; 
			float temp_value3 = 25.0f + (50 * skill_power_co * 0.01f); ;
			str_value2 = temp_value3.ToString("F1");

			// {0} and {2} use the same formula; only {0} is clamped at 100.
			return string.Format(skill_desc, str_value1, (int)temp_value2, str_value2);
		}
		else if (skill_id == 20059)
		{
			float temp_value1 = 25.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 20068)
		{
			float temp_value1 = 5.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			float temp_value2 = 200 + 350 * skill_power_co * 0.01f;
			return string.Format(skill_desc, str_value1, (int)temp_value2);
		}
		else if (skill_id == 20079)
		{
			float temp_value1 = 40.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 35335)
		{
			float temp_value1 = 25.0f + (25 * skill_power_co * 0.01f);
			float temp_value2 = 40.0f + (50 * skill_power_co * 0.01f);
			if (temp_value2 >= 100.0f)
			{
				temp_value2 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			str_value2 = temp_value2.ToString("F1");
			return string.Format(skill_desc, str_value1, str_value2);
		}
		else if (skill_id == 35359)
		{
			float temp_value1 = 60.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			// Scales with max HP: co 100 and max_hp 2000 give (0.1 + 0.25) * 2000 = 700.
			float temp_value2 = (0.1f + 0.25f * skill_power_co * 0.01f) * max_hp; 

			return string.Format(skill_desc, str_value1, (int)temp_value2);
		}
		else if (skill_id == 35383)
		{
			float temp_value1 = 30.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 35384)
		{
			float temp_value1 = 35.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			return string.Format(skill_desc, str_value1);
		}
		else if (skill_id == 35386)
		{
			float temp_value1 = 50.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			float temp_value2 = 15.0f + (50 * skill_power_co * 0.01f);
			str_value2 = temp_value2.ToString("F1");

			return string.Format(skill_desc, str_value1, str_value2);
		}
        else if (skill_id == 20146)
        {
            float temp_value1 = 35.0f + (50 * skill_power_co * 0.01f);
            if (temp_value1 >= 100.0f)
            {
                temp_value1 = 100.0f;
            }
            str_value1 = temp_value1.ToString("F1");
            float temp_value2 = 25.0f + (25 * skill_power_co * 0.01f);
            str_value2 = temp_value2.ToString("F1");
            float temp_value3 = 6.0f + (15 * skill_power_co * 0.01f);
            str_value3 = temp_value3.ToString("F1");

            return string.Format(skill_desc, str_value1, str_value2, str_value3);
        }
		else if (skill_id == 35405)
		{
			float temp_value1 = 50.0f + (50 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			float temp_value2 = 10.0f + (25 * skill_power_co * 0.01f);
			str_value2 = temp_value2.ToString("F1");

			return string.Format(skill_desc, str_value1, str_value2);
		}
		else if (skill_id == 35407)
		{
			float temp_value1 = 5.0f + (15 * skill_power_co * 0.01f);
			if (temp_value1 >= 100.0f)
			{
				temp_value1 = 100.0f;
			}
			str_value1 = temp_value1.ToString("F1");
			// co 100 and max_hp 2000 give 500 + 0.4 * 2000 * 1 = 1300, truncated to int when
			// formatted.
			float temp_value2 = 500.0f + 0.4f * max_hp * (skill_power_co * 0.01f); 

			return string.Format(skill_desc, str_value1, (int)temp_value2);
		}

		// Skill ids without a branch get an empty description.
		return string.Empty;
	}

	/// <summary>
	/// 大旗、清心技能--光环
	/// </summary>
	private static object SCRIPT_2061(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		// SetSkillParums的第1个值
		int skill_power_co = ScriptM.Formula<int>("CALC_SKILL_POWER_CO", skill_level);
		// 加上参数值
		LPC.LPCValue desc_arg_array = skill_desc_dbase.Query("desc_arg");
		// desc_arg must hold at least eight numbers, read as four (base, rate) pairs at indices
		// 0-1, 2-3, 4-5 and 6-7; each entry may be int or float. Each pair yields base + rate *
		// skill_power_co / 100.
		string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
		string skill_desc = GameUtil.ConvertToCSFormat(fixed_desc);

		float temp_value1 = desc_arg_array.AsArray[0].IsInt ? desc_arg_array.AsArray[0].AsInt : desc_arg_array.AsArray[0].AsFloat;
		float temp_value2 = desc_arg_array.AsArray[1].IsInt ? desc_arg_array.AsArray[1].AsInt : desc_arg_array.AsArray[1].AsFloat;
		float temp_value3 = temp_value1 + temp_value2 * skill_power_co * 0.01f;
		// Example: pair (30, 40) with co 150 gives 30 + 60 = 90.0. The first and third results are
		// capped at 100, the second is truncated to int and the fourth is not capped.
		if (temp_value3 >= 100.0f)
		{
			temp_value3 = 100.0f;
		}
		string str_value1 = string.Empty;
		str_value1 = temp_value3.ToString("F1");

		temp_value1 = desc_arg_array.AsArray[2].IsInt ? desc_arg_array.AsArray[2].AsInt : desc_arg_array.AsArray[2].AsFloat;
		temp_value2 = desc_arg_array.AsArray[3].IsInt ? desc_arg_array.AsArray[3].AsInt : desc_arg_array.AsArray[3].AsFloat;
		float temp_value4 = temp_value1 + temp_value2 * skill_power_co * 0.01f;

		temp_value1 = desc_arg_array.AsArray[4].IsInt ? desc_arg_array.AsArray[4].AsInt : desc_arg_array.AsArray[4].AsFloat;
		temp_value2 = desc_arg_array.AsArray[5].IsInt ? desc_arg_array.AsArray[5].AsInt : desc_arg_array.AsArray[5].AsFloat;
		float temp_value5 = temp_value1 + temp_value2 * skill_power_co * 0.01f;
		if (temp_value5 >= 100)
		{
			temp_value5 = 100;
		}
		string str_value2 = string.Empty;
		str_value2 = temp_value5.ToString("F1");

		temp_value1 = desc_arg_array.AsArray[6].IsInt ? desc_arg_array.AsArray[6].AsInt : desc_arg_array.AsArray[6].AsFloat;
		temp_value2 = desc_arg_array.AsArray[7].IsInt ? desc_arg_array.AsArray[7].AsInt : desc_arg_array.AsArray[7].AsFloat;
		float temp_value6 = temp_value1 + temp_value2 * skill_power_co * 0.01f;
		string str_value3 = string.Empty;
		str_value3 = temp_value6.ToString("F1");

		return string.Format(skill_desc, str_value1, (int)temp_value4, str_value2, str_value3);
	}

	/// <summary>
	/// 为助战、横扫、唤魂、破阵、灵综、诱敌，二选一、常规技能准备
	/// </summary>
	private static object SCRIPT_2062(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
	{
		// 加上参数值
		LPC.LPCValue damage_arg_array = skill_desc_dbase.Query("damage_arg");
		string damage_desc = skill_desc_dbase.Query("damage_desc").AsString;
		string damage_desc_out = GameUtil.ConvertToCSFormat(damage_desc);

		float damage_arg_a = damage_arg_array.AsArray[0].IsInt ? damage_arg_array.AsArray[0].AsInt : damage_arg_array.AsArray[0].AsFloat;
		float damage_arg_b = damage_arg_array.AsArray[1].IsInt ? damage_arg_array.AsArray[1].AsInt : damage_arg_array.AsArray[1].AsFloat;
		float damage_arg_c = damage_arg_array.AsArray[2].IsInt ? damage_arg_array.AsArray[2].AsInt : damage_arg_array.AsArray[2].AsFloat;            
		// Quadratic in the level above 1: a + b(L-1) + c(L-1)^2, so level 1 yields a alone.
		// Example a=100, b=20, c=1, L=5: 100 + 80 + 16 = 196. "F0" rounds to a whole number rather
		// than truncating.
		float damage_arg_param = damage_arg_a + damage_arg_b * (skill_level - 1) + damage_arg_c * (skill_level - 1) * (skill_level - 1);

		return string.Format(damage_desc_out, damage_arg_param.ToString("F0"));
	}

	#endregion

	#region 状态显示脚本
	/// <summary>
	/// Status text handlers share the (row, statuID) signature so they can be invoked alike. This
	/// one and the next three append a stored count from ME.user to a localized prefix, with no
	/// separator added.
	/// </summary>
	private static object SCRIPT_22000(SQLiteRow row, int statuID)
	{
		//dan已经储存个数
		int storedCount = ME.user.Query<int>("store_hp");
		//存储个数描述
		string desc = L.SCRIPT_22000_1 + storedCount.ToString();
		return desc;
	}

	private static object SCRIPT_22001(SQLiteRow row, int statuID)
	{
		//dan已经储存个数
		int storedCount = ME.user.Query<int>("store_mp");
		//存储个数描述
		string desc = L.SCRIPT_22001_1 + storedCount.ToString();
		return desc;
	}

	private static object SCRIPT_22002(SQLiteRow row, int statuID)
	{
		//dan已经储存个数
		int storedCount = ME.user.Query<int>("store_tp");
		//存储个数描述
		string desc = L.SCRIPT_22002_1 + storedCount.ToString();
		return desc;
	}

	private static object SCRIPT_22003(SQLiteRow row, int statuID)
	{
		//dan已经储存个数
		int storedCount = ME.user.Query<int>("store_tea_times");
		//存储个数描述
		string desc = L.SCRIPT_22003_1 + storedCount.ToString();
		return desc;
	}

	/// <summary>
	/// Ignores both arguments and returns the localized text as it is.
	/// </summary>
	private static object SCRIPT_22004(SQLiteRow row, int statuID)
	{

		//存储个数描述
		string desc = L.SCRIPT_22004_1;
		return desc;
	}

    /// <summary>
    /// 支持担保中
    /// </summary>
    private static object SCRIPT_22005(SQLiteRow row, int statuID)
    {
        // Stays 0 when the user's condition mapping has no entry for this status id, or when that
        // entry gives no combat_times value.
        int combat_times = 0;
        LPC.LPCMapping condition = ME.user.Query<LPC.LPCValue>("condition").AsMapping;
        if(condition.ContainsKey(statuID))
        {
            LPC.LPCValue combat_times_value = condition[statuID].AsMapping["combat_times"];
            if (combat_times_value != null)
            {
                combat_times = combat_times_value.AsInt;
            }
        }
        return string.Format(L.SCRIPT_22005_1, combat_times);
    }

	#endregion

	#region 一次性item脚本

	/// <summary>
	/// 药包
	/// </summary>
	private static object SCRIPT_3003(LPC.LPCValue apply_arg)
	{
		return "Unfinished item desc script: 3003";
	}

	/// <summary>
	/// 药包
	/// </summary>
	private static object SCRIPT_3105(LPC.LPCValue apply_arg)
	{
		return "Unfinished item desc script: 3105";
	}

	#endregion

	#region 技能脚本

	/// <summary>
	/// 技能cd
	/// </summary>
	private static object SCRIPT_4043(int skill_id, LPC.LPCValue cooldown_arg)
	{
		// Only an int cooldown argument is used; any other LPC type gives a cooldown of 0.
		if (cooldown_arg.IsInt)
		{
			return cooldown_arg.AsInt;
		}
		return 0;
	}

	/// <summary>
	/// 技能花费由内力控制
	/// </summary>
	private static object SCRIPT_4403(Property who, int skill_id, LPC.LPCValue cost_arg)
	{
		// 玩家属性脚本，lp代表体力   
		Dictionary<string, int> costAdd = new Dictionary<string, int>();
		// The result is fixed: both the mp and lp costs are 0, whatever the arguments.
		costAdd.Add("mp", 0);
		costAdd.Add("lp", 0);
		return costAdd;
	}

	/// <summary>
	/// 技能花费由内力、体力（仙气）控制
	/// </summary>
	private static object SCRIPT_4404(Property who, int skill_id, LPC.LPCValue cost_arg)
	{
		Dictionary<string, int> costAdd = new Dictionary<string, int>();
		// Two localized keys, each with cost 0; none of the arguments are read.
		costAdd.Add(L.SCRIPT_4404_1, 0);
		costAdd.Add(L.SCRIPT_4404_2, 0);
		return costAdd;
	}

	/// <summary>
	/// 技能花费由内里、信任控制
	/// </summary>
	private static object SCRIPT_4407(Property who, int skill_id, LPC.LPCValue cost_arg, int skill_level)
	{
		// These two zero entries are what each early return below yields.
		Dictionary<string, int> costAdd = new Dictionary<string, int>();
		costAdd.Add(L.SCRIPT_4407_1, 0);
		costAdd.Add(L.SCRIPT_4407_2, 0);

		Dbase pSkillInfo = SkillM.GetSkillInfo(skill_id);

		// skill_cost is read as [mode, internal mp per mille, trust per mille]; only mode 2
		// produces non-zero costs.
		LPC.LPCValue cost = pSkillInfo.Query("skill_cost");
		if (cost == null || !cost.IsArray)
		{
			return costAdd;
		}

		if (cost.AsArray.Count < 1)
		{
			return costAdd;
		}

		// A level of 0 means the owner's current skill level is used, raised to at least 1.
		// Without an owner the 0 is kept and passed to the level formula.
		if (skill_level == 0 && who != null)
		{
			skill_level = who.GetSkill(skill_id);
			if (skill_level < 1)
			{
				skill_level = 1;
			}
		}

		int rankId = pSkillInfo.Query("rank", 0);
		// These five skill ids are costed one rank higher than their record says.
		if (skill_id == 20141 || skill_id == 20142 || skill_id == 20143 || skill_id == 20144 || skill_id == 20145)
		{
			rankId += 1;
		}

		// Per-mille rates: a stored 50 becomes 0.05.
		float internal_mp_per = 1f * cost.AsArray[1].AsInt / 1000.0f;
		float trust_per = 1f * cost.AsArray[2].AsInt / 1000.0f;

		float base_exp = 0;
		float trust = 0;

		int useLv;
		int internal_mp = 0;
		// Ranks 1-3 use a linear base from the learn level; other ranks use an exponential base
		// from the user level.
		if (rankId == 1 || rankId == 2 || rankId == 3)
		{
			useLv = ScriptM.Formula<int>("CALC_LEARN_LEVEL_BY_SKILL", skill_level);
			if (cost.AsArray[0].AsInt == 2)
			{
				if (rankId == 1)
				{
					base_exp = (useLv - 1) * 500 + 1000;
				}
				else if (rankId == 2)
				{
					// Example: rank 2 with useLv 3 gives (3 - 1) * 600 + 1200 = 2400. With rates
					// 50 and 100 that yields internal_mp 120 and trust 240.
					base_exp = (useLv - 1) * 600 + 1200;
				}
				else if (rankId == 3)
				{
					base_exp = (useLv - 1) * 600 + 1500;
				}
				internal_mp = (int)(base_exp * internal_mp_per);
				trust = base_exp * trust_per;
			}
		}
		else
		{
			useLv = ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", skill_level, rankId);
			if (cost.AsArray[0].AsInt == 2)
			{
				// Grows by a factor of 1.4774 every 10 levels: useLv 11 gives 1000 * 1.4774 =
				// 1477.4 before the rates are applied.
				base_exp = (float)Math.Pow(1.4774f, 0.1f * (useLv - 1)) * 1000f;
				internal_mp = (int)(base_exp * internal_mp_per);
				trust = base_exp * trust_per;
			}
		}

		// Indexer assignment adds or overwrites these keys. With any mode other than 2, both
		// values stay 0.
		costAdd[L.SCRIPT_4407_3] = internal_mp;
		costAdd[L.SCRIPT_4407_4] = (int)trust;

		return costAdd;
	}
	#endregion

	#region 物品脚本

	/// <summary>
	/// 物品修复价格
	/// </summary>
	private static object SCRIPT_493(Property char_ob, Item equip_ob)
	{
		// Anything that is not equipment costs nothing to repair.
		if (!PropertyM.IsEquipment(equip_ob))
		{
			return 0;
		}
		int cid = equip_ob.Query("class_id").AsInt;
		LPC.LPCValue price_val = PropertyM.BasicQuery(cid, "restoration_price");
		// A fixed restoration_price on the class record replaces the durability-based price.
		if (price_val != null && price_val.IsInt)
		{
			return price_val.AsInt;
		}

		int repair_level = PropertyM.BasicQuery(cid, "level_request").AsInt;
		int max = equip_ob.QueryAttrib("max_durability", false);
		int now = equip_ob.Query("durability").AsInt;
		// Integer division with a 9-point allowance: 18 missing durability gives 0 units, 19 gives
		// 1 and 29 gives 2.
		int repair_count = (max - now - 9) / 10;

		if (repair_count < 0)
		{
			repair_count = 0;
		}
		// Example: 2 units at level_request 45 cost 2 * 45 / 10 = 9, rounded down.
		return repair_count * repair_level / 10;

	}

	/// <summary>
	/// 铸造系统中选择被铸造物品的过滤器
	/// </summary>
	private static object SCRIPT_9036(LPC.LPCValue script_arg, Property property_ob)
	{
		// Accepts any Item that is equipment; other Property kinds are rejected before the cast.
		if (!(property_ob is Item))
		{
			return false;
		}
		Item item = (Item)property_ob;
		if (!item.IsEquipment())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 铸造系统中选择铸造材料的过滤器
	/// </summary>
	private static object SCRIPT_9037(LPC.LPCValue script_arg, Property property_ob)
	{
		// Same base checks as the forged-item filter, plus exclusions by equip_type and rank.
		if (!(property_ob is Item))
		{
			return false;
		}
		Item item = (Item)property_ob;
		if (!item.IsEquipment())
		{
			//不是装备
			return false;
		}
		int equip_type = item.Query("equip_type").AsInt;
		if (equip_type == 21 || equip_type == 48)
		{
			//金银首饰和时装不能
			return false;
		}
		int rank = item.Query<int>("rank", true);
		if (rank >= 3)
		{
			//神器，地裂以上的也不能
			return false;
		}
		return true;
	}


	/// <summary>
	/// 任务锦囊
	/// </summary>
	private static object SCRIPT_9047(LPC.LPCValue script_arg, Property property_ob)
	{
		if (!(property_ob is Item))
		{
			return false;
		}
		Item item = (Item)property_ob;
		int item_cid = item.Query("class_id").AsInt;
		// Only class ids 52400, 52401 and 52402 pass.
		switch (item_cid)
		{
			case 52400:
			case 52401:
			case 52402:
				return true;
		}
		return false;
	}

	/// <summary>
	/// 过滤器
	/// </summary>
	private static object SCRIPT_9130(LPC.LPCValue script_arg, Property[] property_obs)
	{
		// 中途退出神兽孵化的调用
		List<int> material = new List<int>(script_arg.AsArray.Count);
		// The selection must hold exactly as many items as there are required class ids.
		if (script_arg.AsArray.Count != property_obs.Length)
		{
			return false;
		}
		foreach (LPC.LPCValue requstitem in script_arg.AsArray.Values)
		{
			material.Add(requstitem.AsInt);
		}
		foreach (Property pi in property_obs)
		{
			int sum = pi.Query("class_id").AsInt;
			// List.Remove drops one matching occurrence, so duplicate requirements need duplicate
			// items. Required [100, 100, 200] against items 100, 200, 200 leaves [100] and fails.
			material.Remove(sum);
		}
		// With equal counts, an empty list means the items match the required class ids exactly,
		// in any order.
		return material.Count <= 0;
	}
	/// <summary>
	/// 过滤器，探索神兽
	/// </summary>
	private static object SCRIPT_9142(LPC.LPCValue script_arg, Property[] property_obs)
	{
		// 中途退出神兽孵化的调用
		List<int> material = new List<int>(script_arg.AsArray.Count);
		// Same count check and class-id matching as SCRIPT_9130.
		if (script_arg.AsArray.Count != property_obs.Length)
		{
			return false;
		}
		foreach (LPC.LPCValue requstitem in script_arg.AsArray.Values)
		{
			material.Add(requstitem.AsInt);
		}
		foreach (Property pi in property_obs)
		{
			int sum = pi.Query("class_id").AsInt;
			material.Remove(sum);
		}
		return material.Count <= 0;
	}
	/// <summary>
	/// 宝石摘除符文
	/// </summary>
	private static object SCRIPT_9144(LPC.LPCValue script_arg, Property property_ob)
	{
		if (!(property_ob is Item))
		{
			return false;
		}
		Item item = (Item)property_ob;
		if (!item.IsEquipment())
		{
			//不是装备
			return false;
		}
		int equip_type = item.Query<int>("equip_type");
		if (equip_type == 21 || equip_type == 48)
		{
			//金银首饰和时装不能
			return false;
		}
		// Equipment with no hole has nothing to remove.
		if (item.Query<int>("hole") < 1)
		{
			return false;
		}
		return true;
	}


	/// <summary>
	/// 宝石镶嵌符文
	/// </summary>
	private static object SCRIPT_9145(LPC.LPCValue script_arg, Property property_ob)
	{
		if (!(property_ob is Item))
		{
			return false;
		}
		Item item = (Item)property_ob;
		int item_type = item.Query("item_type").AsInt;
		// Only item_type 105 or 107 passes.
		if (item_type != 105 && item_type != 107)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 过滤器：装备镶嵌
	/// </summary>
	private static object SCRIPT_9146(LPC.LPCValue script_arg, Property[] property_obs)
	{
		// Expects [equipment, gem] in that order.
		if (property_obs.Length != 2)
		{
			return false;
		}
		Item item = (Item)property_obs[0];
		if (item == null)
		{
			return false;
		}
		Item gem = (Item)property_obs[1];
		if (gem == null)
		{
			return false;
		}


		//过滤掉镶嵌不上的
		if (item.QueryAttrib("level_request") < gem.QueryAttrib("level_request"))
		{
			return false;
		}
		int equip_type = item.Query<int>("equip_type");
		string enchase_type = gem.Query<string>("enchase_type");
		// Each enchase type allows a fixed set of equip_type aliases resolved through AliasM. A
		// gem with any other enchase type fits any equipment.
		if (enchase_type == L.SCRIPT_9146_1)
		{
			return equip_type == AliasM.GetInt("SPEAR") ||
				equip_type == AliasM.GetInt("BLADE") ||
				equip_type == AliasM.GetInt("SWORD") ||
				equip_type == AliasM.GetInt("HAMMER") ||
				equip_type == AliasM.GetInt("STICK");
		}
		else if (enchase_type == L.SCRIPT_9146_2)
		{
			return equip_type == AliasM.GetInt("ARMOR") ||
				equip_type == AliasM.GetInt("ROBE") ||
				equip_type == AliasM.GetInt("LEATHER") ||
				equip_type == AliasM.GetInt("MANTLE") ||
				equip_type == AliasM.GetInt("CLOTHES") ||
				equip_type == AliasM.GetInt("BELT") ||
				equip_type == AliasM.GetInt("FINGER") ||
				equip_type == AliasM.GetInt("HELMET") ||
				equip_type == AliasM.GetInt("BOOTS") ||
				equip_type == AliasM.GetInt("BELT");
		}
		else
		{
			return true;
		}
	}
	#endregion

	#region 公式

	/// <summary>
	/// Rises by 0.1 for every two levels from level 5, using integer division: levels 5 and 6 give
	/// 0.1, 7 gives 0.2 and 9 gives 0.3. Levels below 5 give 0. The result is a boxed float, so it
	/// must be read as Formula&lt;float&gt;.
	/// </summary>
	private static object SKILL_DAMAGE_RATIO(int skill_level)
	{
		float damageRatio;
		if (skill_level < 5)
		{
			damageRatio = 0f;
		}
		else
		{
			damageRatio = ((skill_level - 5) / 2 + 1) / 10f;
		}
		return damageRatio;
	}

	private static object SKILL_INCREASE_RATIO(int skill_level)
	{
		// Stepped table: levels 5-6 give 0.2, 7-8 give 0.45, and 9 and above give 0.7. Levels
		// below 5, including 0 and negatives, keep the initial 0.
		float increaseRatio = 0f;
		if (skill_level >= 1 && skill_level <= 4)
		{
			increaseRatio = 0;
		}
		else if (skill_level >= 5 && skill_level <= 6)
		{
			increaseRatio = 0.2f;
		}
		else if (skill_level >= 7 && skill_level <= 8)
		{
			increaseRatio = 0.45f;
		}
		else if (skill_level >= 9)
		{
			increaseRatio = 0.7f;
		}
		return increaseRatio;
	}


	/// <summary>
	/// 计算技能等级(在客户端传过来的技能id，对技能进行自动提升处理)
	/// </summary>
	private static object SKILL_LEVEL_FIX(Property who, int skill_id, int raw_level)
	{
		// raw_level gets flat bonuses from the owner's improvement mapping added one after
		// another. It is then capped at SkillM.MAX_SKILL_LEVEL, with no lower bound.
		int level = raw_level;

		// 脱胎技能、进修技能都在角色上
		Dbase skillInfo = SkillM.GetSkillInfo(skill_id);
		// Skills with a non-zero reflect_skill_type keep their raw level.
		if (skillInfo.Query("reflect_skill_type", 0) != 0)
		{
			return level;
		}

		LPC.LPCValue improvement = who.Query("improvement");
		// With no improvement mapping there are no bonuses to add.
		if (improvement == null)
		{
			return level;
		}

		// skill_name_level is a list of mappings keyed by skill id. The first element of each
		// matching entry's array is added, so several sources stack.
		LPC.LPCValue variation = Dbase.ExpressQuery("skill_name_level", improvement.AsMapping);
		if(variation != null)
		{
			foreach (LPC.LPCValue val in variation.AsArray.Values)
			{
				if (val.IsMapping && val.AsMapping.ContainsKey(skill_id))
				{
					level += val.AsMapping[skill_id].AsArray[0].AsInt;
				}
			}
		}

		LPC.LPCValue skillAttrib = skillInfo.Query("attrib");
		if (skillAttrib != null && skillAttrib.IsArray)
		{
			foreach (LPC.LPCValue val in skillAttrib.AsArray.Values)
			{
				// Each attribute in the skill's attrib array adds its own
				// skill_attribute_level_<attribute> bonus; missing keys count as 0.
				level += Dbase.ExpressQuery( string.Format("skill_attribute_level_{0}", val.AsString), improvement.AsMapping, 0);
			}
		}

		// 脱胎技能加成、进修技能

		level += Dbase.ExpressQuery((string.Format("{0}_skill_level", PlayerStyle.DescEN(who.Query<int>("style")).ToLower())), improvement.AsMapping, 0);

		// These five skill ids do not get the general all_skill_level bonus.
		if (skill_id != 20141 && skill_id != 20142 && skill_id != 20143 && skill_id != 20144 && skill_id != 20145)
		{
			//通用技能加成
			level += Dbase.ExpressQuery("all_skill_level", improvement.AsMapping, 0);
		}

		// 特殊药水类提升
		level += Dbase.ExpressQuery(string.Format("skill_name_level_{0}", skill_id), improvement.AsMapping, 0);

		// 脱胎技能、进修技能的单系
		string skillAttribute = skillInfo.Query("need_attrib", string.Empty);
		// With an empty need_attrib, the key becomes _skill_level.
		level += Dbase.ExpressQuery(string.Format("{0}_skill_level", skillAttribute), improvement.AsMapping, 0);

		// 特定技能对其他技能的提升（例如大汉装备“炼兵经书“炼兵技能对兵技能增加提升）
		// 炼兵经书只提升普通技能的
		int all_skill_level_skllill = Dbase.ExpressQuery("all_skill_level_skill", improvement.AsMapping, 0);
		// all_skill_level_skill holds a skill id, and the owner's level in that skill is added as
		// a bonus.
		int all_skill = who.GetSkill(all_skill_level_skllill);
		level += all_skill;

		// 这里添加一个特殊的处理，处理炼兵对普通技能进行的提升
		if (skillAttribute == "\"common\"")
		{
			// need_attrib is compared with the quotes included, so the stored value must be the
			// quoted word common. Such skills have the all_skill_level bonus and the borrowed
			// skill level subtracted again, which cancels what was added above for ids outside
			// 20141-20145.
			level -= Dbase.ExpressQuery("all_skill_level", improvement.AsMapping, 0);
			level -= all_skill;
		}

		int effect_type = skillInfo.Query("effect_type", 0);

		// effect_type 1 gets all_active_skill_level, except for the five ids above; effect_type 2
		// gets all_passive_skill_level.
		if (skill_id != 20141 && skill_id != 20142 && skill_id != 20143 && skill_id != 20144 && skill_id != 20145 && effect_type == 1)
		{
			// 主动类技能
			level += Dbase.ExpressQuery("all_active_skill_level", improvement.AsMapping, 0);
		}

		if (effect_type == 2)
		{
			// 被动类技能
			level += Dbase.ExpressQuery("all_passive_skill_level", improvement.AsMapping, 0);
		}

		// Caps only the top: raw 8 plus 5 in bonuses, with a maximum of 10, returns 10.
		level = level > SkillM.MAX_SKILL_LEVEL ? SkillM.MAX_SKILL_LEVEL : level;

		return level;
	}

	#endregion
}
