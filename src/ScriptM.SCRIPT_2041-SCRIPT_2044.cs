/*
 * Builds skill description strings by filling a text template with numbers computed from the
 * skill's level. Each method reads a template and numeric arguments from the skill's description
 * dbase. It scales them by power_increase_co, which Formula derives from skill_level, and often
 * also by a max-HP figure derived from a character level, then fills the template with
 * string.Format. SCRIPT_2041 and SCRIPT_2042 choose a formula by comparing skill_id with
 * constants. SCRIPT_2043 chooses by how many damage_arg entries exist, and SCRIPT_2044 applies one
 * formula to any skill it is given. Most values take the shape base + coefficient *
 * power_increase_co * 0.01 and are truncated to int or formatted before insertion.
 */
using Logic.LPC;
using Logic;
using System;


public partial class ScriptM
{
    // SKILL 2041
    static object SCRIPT_2041(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
    {
        // Every value the branches may need is computed before skill_id is examined, so these
        // Formula calls and dbase queries run for any id, including ids that end in string.Empty.
        // power_increase_co is an integer percentage: multiplying it by 0.01f turns 150 into a 1.5
        // factor, and the int-by-float products are float, so no integer division occurs.
        int power_increase_co = Formula<int>("CALC_SKILL_POWER_CO", new object[] { skill_level });
        // Most branches add skill_increase_ratio to power_increase_co * 0.01f to form one combined
        // factor. A ratio of 0.2 with a coefficient of 100 gives 1.2.
        float skill_increase_ratio = Formula<float>("SKILL_INCREASE_RATIO", new object[] { skill_level });
        // The level comes from the character passed as who, not from the skill, so
        // target_level_max_hp follows that character's level.
        int level = who.Query<int>("level");
        // target_level_max_hp multiplies most HP-scaled terms below. When it is zero, those terms
        // vanish and only fixed bases such as 160 or 300 remain.
        int target_level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", new object[] { level });
        // rank feeds only target_level. The branches for 20229, 20376 and 20372 turn target_level
        // into a second max-HP figure instead of using target_level_max_hp.
        int skill_rank = skill_dbase.Query("rank").AsInt;
        int target_level = Formula<int>("CALC_USER_LEVEL_BY_SKILL", new object[] { skill_level, skill_rank });

        // After conversion, the template is the composite format string. Its highest placeholder
        // index must stay below the number of values a branch passes, or string.Format throws
        // FormatException. Extra values are ignored.
        string desc = skill_desc_dbase.Query("fixed_desc").AsString;
        string cs_format_desc = GameUtil.ConvertToCSFormat(desc);
        // arguments is indexed only in the 20841, 20843, 20847 and 20845 branches. The remaining
        // branches use constants written in the code.
        LPCValue arguments = skill_desc_dbase.Query("desc_arg");

        // Each branch returns, so the first match wins. The ids are distinct constants, so
        // reordering the branches does not change any result.
        if (skill_id == 20841
            || skill_id == 20843)
        {
            // An entry may hold an int or a float. The conditional reads whichever kind is stored
            // and yields a float, so a template may write 5 or 5.0. This branch reads entries 0
            // through 11, so desc_arg needs at least twelve.
            float param1_f = (float)(arguments.AsArray[0].IsInt ? arguments.AsArray[0].AsInt : arguments.AsArray[0].AsFloat);
            float param2_f = (float)(arguments.AsArray[1].IsInt ? arguments.AsArray[1].AsInt : arguments.AsArray[1].AsFloat);
            float param1_1f = (float)(arguments.AsArray[2].IsInt ? arguments.AsArray[2].AsInt : arguments.AsArray[2].AsFloat);
            float param2_1f = (float)(arguments.AsArray[3].IsInt ? arguments.AsArray[3].AsInt : arguments.AsArray[3].AsFloat);
            float param1_2f = (float)(arguments.AsArray[4].IsInt ? arguments.AsArray[4].AsInt : arguments.AsArray[4].AsFloat);
            float param2_2f = (float)(arguments.AsArray[5].IsInt ? arguments.AsArray[5].AsInt : arguments.AsArray[5].AsFloat);
            float param1_3f = (float)(arguments.AsArray[6].IsInt ? arguments.AsArray[6].AsInt : arguments.AsArray[6].AsFloat);
            float param2_3f = (float)(arguments.AsArray[7].IsInt ? arguments.AsArray[7].AsInt : arguments.AsArray[7].AsFloat);
            float param4_f = (float)(arguments.AsArray[8].IsInt ? arguments.AsArray[8].AsInt : arguments.AsArray[8].AsFloat);
            float param5_f = (float)(arguments.AsArray[9].IsInt ? arguments.AsArray[9].AsInt : arguments.AsArray[9].AsFloat);
            float param4_1f = (float)(arguments.AsArray[10].IsInt ? arguments.AsArray[10].AsInt : arguments.AsArray[10].AsFloat);
            float param5_1f = (float)(arguments.AsArray[11].IsInt ? arguments.AsArray[11].AsInt : arguments.AsArray[11].AsFloat);

            // Entries come in base and coefficient pairs: value = base + coef * power_increase_co
            // / 100. Base 10, coef 20 and power_increase_co 150 give 10 + 30 = 40.
            var param1 = param1_f + param2_f * power_increase_co * 0.01f;
            var param2 = (int)param1;
            string param3 = param2.ToString();
            var param4 = param1_1f + param2_1f * power_increase_co * 0.01f;
            // F1 keeps one decimal and uses the current culture's separator, so 12.34 shows as
            // 12.3.
            string param5 = param4.ToString("F1");
            // The third pair is also multiplied by max HP. Base 100, coef 0.5, coefficient 200 and
            // max HP 10000 give 100 + 0.5 * 2 * 10000 = 10100.
            var param6 = param1_2f + param2_2f * power_increase_co * 0.01f * target_level_max_hp;
            var param7 = param1_3f + param2_3f * power_increase_co * 0.01f;
            // The HP-scaled value is capped by the fourth pair. Both sides are truncated before
            // Math.Min, so 10100.9 against a cap of 5000.4 yields 5000.
            var param8 = System.Math.Min((int)param6, (int)param7);
            var param9 = (int)param8;
            string param10 = param9.ToString();
            var param11 = param4_f + param5_f * power_increase_co * 0.01f;
            var param12 = (int)param11;
            string param13 = param12.ToString();
            // The sixth pair, which fills {5}, is HP-scaled; the fifth pair, which fills {4}, is
            // not.
            var param14 = param4_1f + param5_1f * power_increase_co * 0.01f * target_level_max_hp;
            var param15 = (int)param14;
            string param16 = param15.ToString();
            // A string[] is accepted where object[] is expected because reference-type arrays
            // convert covariantly, so the six strings bind to {0} through {5}. The capped value
            // fills both {2} and {3}.
            return string.Format(cs_format_desc, new string[] { param3, param5, param10, param10, param13, param16 });
        }

        // Uses the same twelve-entry layout as 20841, but here the third pair is not multiplied by
        // max HP, and the capped value stays a float.
        if (skill_id == 20847)
        {
            var param1_f = (float)(arguments.AsArray[0].IsInt ? arguments.AsArray[0].AsInt : arguments.AsArray[0].AsFloat);
            var param2_f = (float)(arguments.AsArray[1].IsInt ? arguments.AsArray[1].AsInt : arguments.AsArray[1].AsFloat);
            var param1_1f = (float)(arguments.AsArray[2].IsInt ? arguments.AsArray[2].AsInt : arguments.AsArray[2].AsFloat);
            var param2_1f = (float)(arguments.AsArray[3].IsInt ? arguments.AsArray[3].AsInt : arguments.AsArray[3].AsFloat);
            var param1_2f = (float)(arguments.AsArray[4].IsInt ? arguments.AsArray[4].AsInt : arguments.AsArray[4].AsFloat);
            var param2_2f = (float)(arguments.AsArray[5].IsInt ? arguments.AsArray[5].AsInt : arguments.AsArray[5].AsFloat);
            var param1_3f = (float)(arguments.AsArray[6].IsInt ? arguments.AsArray[6].AsInt : arguments.AsArray[6].AsFloat);
            var param2_3f = (float)(arguments.AsArray[7].IsInt ? arguments.AsArray[7].AsInt : arguments.AsArray[7].AsFloat);
            var param4_f = (float)(arguments.AsArray[8].IsInt ? arguments.AsArray[8].AsInt : arguments.AsArray[8].AsFloat);
            var param5_f = (float)(arguments.AsArray[9].IsInt ? arguments.AsArray[9].AsInt : arguments.AsArray[9].AsFloat);
            var param4_1f = (float)(arguments.AsArray[10].IsInt ? arguments.AsArray[10].AsInt : arguments.AsArray[10].AsFloat);
            var param5_1f = (float)(arguments.AsArray[11].IsInt ? arguments.AsArray[11].AsInt : arguments.AsArray[11].AsFloat);

            var param1 = param1_f + param2_f * power_increase_co * 0.01f;
            var param2 = (int)param1;
            string param3 = param2.ToString();
            var param4 = param1_1f + param2_1f * power_increase_co * 0.01f;
            string param5 = param4.ToString("F1");
            var param6 = param1_2f + param2_2f * power_increase_co * 0.01f;
            var param7 = param1_3f + param2_3f * power_increase_co * 0.01f;
            // Math.Min uses the float overload, so nothing is truncated before formatting. F with
            // no precision uses the culture's NumberDecimalDigits, commonly two, so 12.5 shows as
            // 12.50.
            var param8 = System.Math.Min(param6, param7);
            string param9 = param8.ToString("F");
            var param10 = param4_f + param5_f * power_increase_co * 0.01f;
            var param11 = (int)param10;
            string param12 = param11.ToString();
            var param13 = param4_1f + param5_1f * power_increase_co * 0.01f * target_level_max_hp;
            var param14 = (int)param13;
            string param15 = param14.ToString();
            return string.Format(cs_format_desc, new string[] { param3, param5, param9, param9, param12, param15 });
        }

        // Only entries 0 to 3 and 8 to 11 are read. The capped value and {3} come from constants
        // in the code rather than from entries 4 to 7.
        if (skill_id == 20845)
        {
            //skill_id:20845
            var param1_f = (float)(arguments.AsArray[0].IsInt ? arguments.AsArray[0].AsInt : arguments.AsArray[0].AsFloat);
            var param2_f = (float)(arguments.AsArray[1].IsInt ? arguments.AsArray[1].AsInt : arguments.AsArray[1].AsFloat);
            var param1_1f = (float)(arguments.AsArray[2].IsInt ? arguments.AsArray[2].AsInt : arguments.AsArray[2].AsFloat);
            var param2_1f = (float)(arguments.AsArray[3].IsInt ? arguments.AsArray[3].AsInt : arguments.AsArray[3].AsFloat);
            var param4_f = (float)(arguments.AsArray[8].IsInt ? arguments.AsArray[8].AsInt : arguments.AsArray[8].AsFloat);
            var param5_f = (float)(arguments.AsArray[9].IsInt ? arguments.AsArray[9].AsInt : arguments.AsArray[9].AsFloat);
            var param4_1f = (float)(arguments.AsArray[10].IsInt ? arguments.AsArray[10].AsInt : arguments.AsArray[10].AsFloat);
            var param5_1f = (float)(arguments.AsArray[11].IsInt ? arguments.AsArray[11].AsInt : arguments.AsArray[11].AsFloat);

            var param1 = param1_f + param2_f * power_increase_co * 0.01f;
            var param2 = (int)param1;
            string param3 = param2.ToString();
            var param4 = param1_1f + param2_1f * power_increase_co * 0.01f;
            string param5 = param4.ToString("F1");
            // With max HP 10000, coefficient 100 and skill_increase_ratio 0.2, the HP side is 160
            // + 1.4 * 10000 * 1 = 14160. The cap is 5000 * 1.2 = 6000, so {2} becomes 6000.
            var param6 = 160f + 1.4f * target_level_max_hp * power_increase_co / 100f;
            var param7 = 5000f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param8 = System.Math.Min(param6, param7);
            var param9 = (int)param8;
            string param10 = param9.ToString();
            // {3} is 5 plus 25 per 100 coefficient points. A coefficient of 150 gives 5 + 37.5 =
            // 42.5.
            var param11 = 5f + 25 * power_increase_co * 0.01f;
            string param12 = param11.ToString("F1");
            var param13 = param4_f + param5_f * power_increase_co * 0.01f;
            var param14 = (int)param13;
            string param15 = param14.ToString();
            var param16 = param4_1f + param5_1f * power_increase_co * 0.01f * target_level_max_hp;
            var param17 = (int)param16;
            string param18 = param17.ToString();
            // Values go in already as strings, so a numeric format specifier inside the template
            // has no effect on them.
            return string.Format(cs_format_desc, new string[] { param3, param5, param10, param12, param15, param18 });
        }

        // The 1.4 literal is a double, so the sum is computed in double and then narrowed to
        // float. With combined factor 1.2 and max HP 10000, the HP side is 160 + 16800 = 16960 and
        // the cap is 6000, giving 6000.
        if (skill_id == 20357
        || skill_id == 20424)
        {
            // skill_id == 20357, 20424
            var param1 = (float)(160 + 1.4 * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp);
            var param2 = 5000f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param3 = System.Math.Min((int)param1, (int)param2);
            return string.Format(cs_format_desc, param3);
        }

        // The first value scales the max HP of target_level, the level derived from skill level
        // and rank, rather than target_level_max_hp.
        if (skill_id == 20229)
        {
            // skill_id == 20229
            var param1 = (0.15f + 0.25f * power_increase_co * 0.01f) * Formula<int>("CALC_LEVEL_MAX_HP", new object[] { target_level });
            // A combined factor of 1.2 gives 30 + 120 = 150, shown as 150.0.
            var param2 = 30f + (skill_increase_ratio + power_increase_co * 0.01f) * 100f;
            string param3 = string.Empty;
            param3 = param2.ToString("F1");
            // Truncated in the call, so a coefficient of 150 gives 100 + 375 = 475.
            var param4 = 100 + 250 * power_increase_co * 0.01f;
            return string.Format(cs_format_desc, (int)param1, param3, (int)param4);
        }

        // The HP-scaled value is capped by 100 + 20 per coefficient point. At coefficient 100 and
        // max HP 10000 this is min(10150, about 2100).
        if (skill_id == 20371)
        {
            // skill_id == 20371
            var param1 = 150 + power_increase_co * 0.01f * target_level_max_hp;
            var param2 = 2000 * power_increase_co * 0.01f + 100f;
            var param3 = System.Math.Min((int)param1, (int)param2);
            return string.Format(cs_format_desc, param3);
        }

        // Both values add skill_increase_ratio to the coefficient factor. The second one scales
        // the max HP of target_level.
        if (skill_id == 20376)
        {
            // skill_id == 20376
            var param1 = 50 + 50f * (power_increase_co * 0.01f + skill_increase_ratio);
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            // With a combined factor of 1.2, the multiplier is 0.6 + 2.4 = 3 times that max HP,
            // truncated.
            var param3 = (0.6f + 2f * (power_increase_co * 0.01f + skill_increase_ratio)) * Formula<int>("CALC_LEVEL_MAX_HP", new object[] { target_level });
            return string.Format(cs_format_desc, param2, (int)param3);
        }

        // The second value uses a separate SKILL_DAMAGE_RATIO formula for the same skill_level
        // rather than skill_increase_ratio.
        if (skill_id == 20384)
        {
            // skill_id == 20384
            var param1 = 200 + 750 * power_increase_co * 0.01f;
            var param2 = 120f + Formula<float>("SKILL_DAMAGE_RATIO", new object[] { skill_level }) * 100f;
            string param3 = string.Empty;
            param3 = param2.ToString("F1");
            return string.Format(cs_format_desc, (int)param1, param3);
        }
        // The factor is multiplied in place by the max HP of target_level. A combined factor of
        // 1.2 makes it 1.25 times that HP.
        if (skill_id == 20372)
        {
            // skill_id == 20372
            var param1 = 0.65f + 0.5f * (power_increase_co * 0.01f + skill_increase_ratio);
            param1 *= Formula<int>("CALC_LEVEL_MAX_HP", new object[] { target_level });
            return string.Format(cs_format_desc, (int)param1);
        }

        if (skill_id == 20373
            || skill_id == 20226
            || skill_id == 20469)
        {
            // skill_id == 20373, 20226, 20469
            var param1 = 0.5f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            // The HP term is truncated before the flat 200 is added, so 0.5 * 1.2 * 10001 = 6000.6
            // gives 6200.
            var param2 = 200 + (int)param1;
            return string.Format(cs_format_desc, param2);
        }

        // 20050 and 10015 share these formulas. Math.Min compares floats here, and truncation
        // happens only in the call.
        if (skill_id == 20050
            || skill_id == 10015)
        {
            // skill_id == 20050, 10015
            var param1 = 200 + 0.5f * power_increase_co * 0.01f * target_level_max_hp;
            var param2 = 7500 * power_increase_co * 0.01f;
            var param3 = System.Math.Min(param1, param2);
            var param4 = 5f + 25 * power_increase_co * 0.01f;
            // The int 25 is promoted to float, so the value stops rising at 25.0 once the
            // coefficient reaches about 80.
            var param5 = System.Math.Min(25, param4);
            string param6 = param5.ToString("F1");
            return string.Format(cs_format_desc, (int)param3, param6);
        }

        // 10016 and 35387 compute the same two values: 400 + 20 per coefficient point, and (0.3 +
        // 1.2 * combined factor) times max HP.
        if (skill_id == 10016)
        {
            // skill_id == 10016
            var param1 = 400 + 2000 * power_increase_co * 0.01f;
            var param2 = (0.3f + 1.2f * (power_increase_co * 0.01f + skill_increase_ratio)) * target_level_max_hp;
            return string.Format(cs_format_desc, (int)param1, (int)param2);
        }

        // Uses the 10016 formulas with a one-decimal value placed ahead of them; 35411 repeats
        // this branch exactly.
        if (skill_id == 20054)
        {
            // skill_id == 20054
            var param1 = 4f + 10 * power_increase_co * 0.01f;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            var param3 = 400 + 2000 * power_increase_co * 0.01f;
            var param4 = (0.3f + 1.2f * (power_increase_co * 0.01f + skill_increase_ratio)) * target_level_max_hp;
            return string.Format(cs_format_desc, param2, (int)param3, (int)param4);
        }

        if (skill_id == 20421)
        {
            // skill_id == 20421
            var param1 = 300 + 0.7f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            var param2 = 5f + 25 * power_increase_co * 0.01f;
            string param3 = string.Empty;
            param3 = param2.ToString("F1");
            return string.Format(cs_format_desc, (int)param1, param3);
        }

        // Both sides are truncated before comparing. At combined factor 1.2 and max HP 10000, the
        // HP side is 12200 and the cap is 4800.
        if (skill_id == 20433)
        {
            // skill_id == 20433
            var param1 = 200 + 1f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            var param2 = 4000f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = 15f + 50 * power_increase_co * 0.01f;
            string param5 = param4.ToString("F1");
            return string.Format(cs_format_desc, param3, param5);
        }

        // The HP side uses power_increase_co alone, while the cap 1000 + 5000 * combined factor
        // also includes skill_increase_ratio.
        if (skill_id == 20436)
        {
            // skill_id == 20436
            var param1 = (float)(300 + 1.5 * power_increase_co * 0.01f * target_level_max_hp);
            var param2 = 1000f + 5000f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param3 = System.Math.Min((int)param1, (int)param2);
            // Truncation makes the count step: a coefficient of 75 gives 2.5, shown as 2, and 149
            // gives 3.98, shown as 3.
            var param4 = 1f + 2 * power_increase_co * 0.01f;
            return string.Format(cs_format_desc, param3, (int)param4);
        }

        // 35365 repeats this branch exactly.
        if (skill_id == 20437)
        {
            // skill_id == 20437
            var param1 = (float)(200 + 0.5 * power_increase_co * 0.01f * target_level_max_hp);
            var param2 = 7500 * power_increase_co * 0.01f;
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = 25f;
            var param5 = 5f + 25 * power_increase_co * 0.01f;
            // Both operands are truncated to int before Math.Min, so the result is whole and F1
            // prints a zero decimal. A coefficient of 30 gives 12.5, truncated to 12, shown as
            // 12.0.
            var param6 = System.Math.Min((int)param4, (int)param5);
            string param7 = param6.ToString("F1");
            return string.Format(cs_format_desc, param3, param7);
        }

        // 20154 and 35396 repeat this branch: 300 + 0.6 of the scaled max HP, capped at 100 per
        // coefficient point.
        if (skill_id == 20452)
        {
            // skill_id == 20452
            var param1 = (float)(300 + 0.6 * power_increase_co * 0.01f * target_level_max_hp);
            var param2 = 10000 * power_increase_co * 0.01f;
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = 25f;
            var param5 = 5f + 25 * power_increase_co * 0.01f;
            var param6 = System.Math.Min((int)param4, (int)param5);
            string param7 = param6.ToString("F1");
            return string.Format(cs_format_desc, param3, param7);
        }

        // The count falls as power rises: 5 minus the truncated 2 * factor, never below 1. A
        // coefficient of 175 gives 5 - 3 = 2, and 300 reaches the floor of 1.
        if (skill_id == 20063
        || skill_id == 10022)
        {
            // skill_id == 20063, 10022
            var param1 = 70 + 25 * power_increase_co * 0.01f;
            var param2 = 2f * power_increase_co * 0.01f;
            var param3 = System.Math.Max(1, 5 - (int)param2);
            // The count fills {0}, and the truncated 70 + 25 * factor fills {1}.
            return string.Format(cs_format_desc, param3, (int)param1);
        }

        // Both values are flat bases plus a share of max HP scaled by power_increase_co;
        // skill_increase_ratio is not used. Coefficient 100 and max HP 10000 give about 5500 and
        // 6500.
        if (skill_id == 23011)
        {
            // skill_id == 23011
            var param1 = 2500 + 0.3f * power_increase_co * 0.01f * target_level_max_hp;
            var param2 = 1500 + 0.5f * power_increase_co * 0.01f * target_level_max_hp;
            return string.Format(cs_format_desc, (int)param1, (int)param2);
        }

        // 23008 and 23005 share this shape and differ only in the flat base and the share of max
        // HP.
        if (skill_id == 23008)
        {
            // skill_id == 23008
            var param1 = 20 + 15 * power_increase_co * 0.01f;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            var param3 = 1000 + 0.15f * power_increase_co * 0.01f * target_level_max_hp;
            return string.Format(cs_format_desc, param2, (int)param3);
        }

        if (skill_id == 23005)
        {
            // skill_id == 23005
            var param1 = 20 + 15f * power_increase_co * 0.01f;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            var param3 = 500 + 0.1f * power_increase_co * 0.01f * target_level_max_hp;
            return string.Format(cs_format_desc, param2, (int)param3);
        }

        if (skill_id == 23003)
        {
            // skill_id == 23003
            var param1 = 1500 + 0.25f * power_increase_co * 0.01f * target_level_max_hp;
            return string.Format(cs_format_desc, (int)param1);
        }

        // The second value truncates 1 + 2 * factor, stepping up by one for each 50 coefficient
        // points.
        if (skill_id == 23012)
        {
            // skill_id == 23012
            var param1 = 1500 + 0.2f * power_increase_co * 0.01f * target_level_max_hp;
            var param2 = 1 + 2f * power_increase_co * 0.01f;
            return string.Format(cs_format_desc, (int)param1, (int)param2);
        }

        // Half of max HP is truncated before scaling. Max HP 10001 and coefficient 100 give 2000.2
        // + 5000, shown as 7000.
        if (skill_id == 35343)
        {
            // skill_id == 35343
            var param1 = 0.2f * target_level_max_hp + (int)(0.5f * target_level_max_hp) * power_increase_co * 0.01f;
            var param2 = 0.75f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            var param3 = 300 + (int)param2;
            return string.Format(cs_format_desc, (int)param1, param3);
        }

        // Same as 35343, except 0.75 of max HP is truncated and scaled.
        if (skill_id == 35358)
        {
            // skill_id == 35358
            var param1 = 0.2f * target_level_max_hp + (int)(0.75f * target_level_max_hp) * power_increase_co * 0.01f;
            var param2 = 0.75f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            var param3 = 300 + (int)param2;
            return string.Format(cs_format_desc, (int)param1, param3);
        }

        if (skill_id == 35387)
        {
            // skill_id == 35387
            var param1 = 400 + 2000 * power_increase_co * 0.01f;
            var param2 = (0.3f + 1.2f * (skill_increase_ratio + power_increase_co * 0.01f)) * target_level_max_hp;
            return string.Format(cs_format_desc, (int)param1, (int)param2);
        }

        // The truncated HP term is added to a flat 300. 35352 and 35412 use the same shape with
        // 0.75.
        if (skill_id == 20013)
        {
            // skill_id == 20013
            var param1 = 0.4f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            var param2 = 300 + (int)param1;
            return string.Format(cs_format_desc, param2);
        }

        // The second value is capped at 10000 times the combined factor, and both sides are
        // truncated first.
        if (skill_id == 20016)
        {
            // skill_id == 20016
            var param1 = 30 + 50f * power_increase_co * 0.01f;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            var param3 = 200 + (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            var param4 = 10000f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param5 = System.Math.Min((int)param3, (int)param4);
            return string.Format(cs_format_desc, param2, param5);
        }

        // 20070 and 20074 each format one truncated value: a base plus a scaled share of max HP.
        if (skill_id == 20070)
        {
            // skill_id == 20070
            var param1 = 400 + 0.5f * power_increase_co * 0.01f * target_level_max_hp;
            return string.Format(cs_format_desc, (int)param1);
        }

        if (skill_id == 20074)
        {
            // skill_id == 20074
            var param1 = 600 + 0.6f * power_increase_co * 0.01f * target_level_max_hp;
            return string.Format(cs_format_desc, (int)param1);
        }

        if (skill_id == 20085)
        {
            // skill_id == 20085
            var param1 = 10 * power_increase_co * 0.01f;
            // There is no base, so a coefficient of 0 shows 0.0.
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            // The fraction of 0.1 * max HP is dropped before scaling, so max HP 12345 scales 1234.
            var param3 = (int)(0.1f * target_level_max_hp) * power_increase_co * 0.01f;
            return string.Format(cs_format_desc, param2, (int)param3);
        }

        if (skill_id == 35352)
        {
            // skill_id == 35352
            var param1 = 0.75f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            var param2 = 300 + (int)param1;
            return string.Format(cs_format_desc, param2);
        }

        // The count here is a float, because 0.01f makes the product float; the (int) in the call
        // truncates it.
        if (skill_id == 20465)
        {
            // skill_id == 20465
            var param1 = (float)(160 + 0.75 * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp);
            var param2 = 3000f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = 1 + 2 * power_increase_co * 0.01f;
            return string.Format(cs_format_desc, param3, (int)param4);
        }

        // Like the 20436 cap, but the HP side here also includes skill_increase_ratio.
        if (skill_id == 20467)
        {
            // skill_id == 20467
            var param1 = (float)(300 + 1.5 * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp);
            var param2 = 1000f + 5000f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param3 = System.Math.Min((int)param1, (int)param2);
            return string.Format(cs_format_desc, param3);
        }

        if (skill_id == 35365)
        {
            // skill_id == 35365
            var param1 = (float)(200 + 0.5 * power_increase_co * 0.01f * target_level_max_hp);
            var param2 = 7500 * power_increase_co * 0.01f;
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = 25f;
            var param5 = 5f + 25 * power_increase_co * 0.01f;
            var param6 = System.Math.Min((int)param4, (int)param5);
            string param7 = param6.ToString("F1");
            return string.Format(cs_format_desc, param3, param7);
        }

        if (skill_id == 35366)
        {
            // skill_id == 35366
            var param1 = 0.2f * target_level_max_hp + (int)(0.5f * target_level_max_hp) * power_increase_co * 0.01f;
            // {1} shows the unclamped value, while {2} is clamped to 25. A coefficient of 50 gives
            // 27.5 and 25.0.
            var param2 = 15f + 25 * power_increase_co * 0.01f;
            string param3 = string.Empty;
            param3 = param2.ToString("F1");
            var param4 = 25f;
            var param5 = System.Math.Min(param4, param2);
            string param6 = param5.ToString("F1");
            return string.Format(cs_format_desc, (int)param1, param3, param6);
        }

        if (skill_id == 20493)
        {
            var param1 = 5f + 25 * power_increase_co * 0.01f;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            // Both expressions are identical, so {1} and {2} show the same number.
            var param3 = 0.35f * target_level_max_hp * power_increase_co * 0.01f;
            var param4 = 0.35f * target_level_max_hp * power_increase_co * 0.01f;
            return string.Format(cs_format_desc, param2, (int)param3, (int)param4);
        }

        // The percentage rises by 50 per 100 coefficient points; the second value adds a truncated
        // HP term to 300.
        if (skill_id == 35367)
        {
            var param1 = 25f + 50 * power_increase_co * 0.01f;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            var param3 = 0.45f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            var param4 = 300 + (int)param3;
            return string.Format(cs_format_desc, param2, param4);
        }

        if (skill_id == 35412)
        {
            var param1 = 0.75f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            var param2 = 300 + (int)param1;
            return string.Format(cs_format_desc, param2);
        }

        if (skill_id == 20071)
        {
            // An int formatted with F1 gets one zero decimal, shown as 100.0 in cultures that use
            // a period separator.
            var param1 = 100;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            var param3 = 0.15f * power_increase_co * 0.01f * target_level_max_hp;
            var param4 = 500 + (int)param3;
            return string.Format(cs_format_desc, param2, param4);
        }

        if (skill_id == 35382)
        {
            // Even at coefficient 0 the value is 0.15 of max HP. Max HP 10000 and coefficient 100
            // give roughly 1500 + 3500.
            var param1 = (float)(0.15 * target_level_max_hp + 0.35 * power_increase_co * 0.01f * target_level_max_hp);
            var param2 = 1 + 2 * power_increase_co * 0.01f;
            return string.Format(cs_format_desc, (int)param1, (int)param2);
        }

        // Two independent capped values. With coefficient 100, ratio 0.2 and max HP 10000, 10160
        // is capped at 5400 and 12160 is capped at 12000.
        if (skill_id == 20498)
        {
            var param1 = (float)(160 + 1.0 * power_increase_co * 0.01f * target_level_max_hp);
            var param2 = 4500f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = (float)(160 + 1.2 * power_increase_co * 0.01f * target_level_max_hp);
            var param5 = 10000f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param6 = System.Math.Min((int)param4, (int)param5);
            return string.Format(cs_format_desc, param3, param6);
        }

        if (skill_id == 20499)
        {
            var param1 = (float)(500 + 1.2 * power_increase_co * 0.01f * target_level_max_hp);
            var param2 = 1 + 2 * power_increase_co * 0.01f;
            return string.Format(cs_format_desc, (int)param1, (int)param2);
        }

        // Shaped like 35366, except the first value is (0.3 + 1.5 * combined factor) times max HP.
        if (skill_id == 35390)
        {
            var param1 = (0.3f + 1.5f * (power_increase_co * 0.01f + skill_increase_ratio)) * target_level_max_hp;
            var param2 = 15f + 25 * power_increase_co * 0.01f;
            string param3 = string.Empty;
            param3 = param2.ToString("F1");
            var param4 = 25f;
            var param5 = System.Math.Min(param4, param2);
            string param6 = param5.ToString("F1");
            return string.Format(cs_format_desc, (int)param1, param3, param6);
        }

        if (skill_id == 20154)
        {
            var param1 = (float)(300 + 0.6 * power_increase_co * 0.01f * target_level_max_hp);
            var param2 = 10000 * power_increase_co * 0.01f;
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = 25f;
            var param5 = 5f + 25 * power_increase_co * 0.01f;
            var param6 = System.Math.Min((int)param4, (int)param5);
            string param7 = param6.ToString("F1");
            return string.Format(cs_format_desc, param3, param7);
        }

        // Same structure as 20498 with different shares and caps.
        if (skill_id == 20157)
        {
            var param1 = (float)(160 + 0.8 * power_increase_co * 0.01f * target_level_max_hp);
            var param2 = 2500f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = (float)(160 + 1.0 * power_increase_co * 0.01f * target_level_max_hp);
            var param5 = 7500f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param6 = System.Math.Min((int)param4, (int)param5);
            return string.Format(cs_format_desc, param3, param6);
        }

        // The middle value rises by 50 per 100 coefficient points; the last value is 0.3 of the
        // scaled max HP, truncated.
        if (skill_id == 20160)
        {
            var param1 = 100;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            var param3 = 25f + 50f * power_increase_co * 0.01f;
            string param4 = string.Empty;
            param4 = param3.ToString("F1");
            var param5 = 0.3f * power_increase_co * 0.01f * target_level_max_hp;
            return string.Format(cs_format_desc, param2, param4, (int)param5);
        }

        if (skill_id == 20159)
        {
            // 2 * power_increase_co is int arithmetic until 0.01f makes the product float.
            var param1 = 500 + 2 * power_increase_co * 0.01f * target_level_max_hp;
            var param2 = 3000 + 5000 * power_increase_co * 0.01f;
            var param3 = System.Math.Min((int)param1, (int)param2);
            return string.Format(cs_format_desc, param3);
        }

        // The value is capped as in other branches and is followed by the 20384 pair, which uses
        // SKILL_DAMAGE_RATIO.
        if (skill_id == 20151)
        {
            var param1 = 160 + power_increase_co * 0.01f * target_level_max_hp;
            var param2 = 6000f * (skill_increase_ratio + power_increase_co * 0.01f);
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = 200 + 750 * power_increase_co * 0.01f;
            var param5 = 120f + Formula<float>("SKILL_DAMAGE_RATIO", new object[] { skill_level }) * 100f;
            string param6 = string.Empty;
            param6 = param5.ToString("F1");
            return string.Format(cs_format_desc, param3, (int)param4, param6);
        }

        if (skill_id == 35393)
        {
            var param1 = (0.15f + 0.3f * power_increase_co * 0.01f) * target_level_max_hp;
            var param2 = 0.2f * power_increase_co * 0.01f * target_level_max_hp;
            return string.Format(cs_format_desc, (int)param1, (int)param2);
        }

        if (skill_id == 20148)
        {
            var param1 = 100;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            var param3 = 500 + 0.5f * power_increase_co * 0.01f * target_level_max_hp;
            var param4 = 5f + 25 * power_increase_co * 0.01f;
            string param5 = string.Empty;
            param5 = param4.ToString("F1");
            return string.Format(cs_format_desc, param2, (int)param3, param5);
        }

        if (skill_id == 35396)
        {
            var param1 = (float)(300 + 0.6 * power_increase_co * 0.01f * target_level_max_hp);
            var param2 = 10000 * power_increase_co * 0.01f;
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = 25f;
            var param5 = 5f + 25 * power_increase_co * 0.01f;
            var param6 = System.Math.Min((int)param4, (int)param5);
            string param7 = param6.ToString("F1");
            return string.Format(cs_format_desc, param3, param7);
        }

        if (skill_id == 20806)
        {
            var param1 = 100;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            var param3 = 25 + 50 * power_increase_co * 0.01f;
            string param4 = string.Empty;
            param4 = param3.ToString("F1");
            var param5 = 0.5f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            var param6 = 200 + (int)param5;
            return string.Format(cs_format_desc, param2, param4, param6);
        }

        // At coefficient 100 and max HP 10000, 10300 is capped at about 2500.
        if (skill_id == 20817)
        {
            var param1 = 300 + power_increase_co * 0.01f * target_level_max_hp;
            var param2 = 2500 * power_increase_co * 0.01f;
            var param3 = System.Math.Min((int)param1, (int)param2);
            var param4 = 1 + 2 * power_increase_co * 0.01f;
            return string.Format(cs_format_desc, param3, (int)param4);
        }

        if (skill_id == 35408)
        {
            var param1 = (0.15f + 1f * power_increase_co * 0.01f) * target_level_max_hp;
            return string.Format(cs_format_desc, (int)param1);
        }

        if (skill_id == 24002)
        {
            var param1 = 300 + 0.7f * (skill_increase_ratio + power_increase_co * 0.01f) * target_level_max_hp;
            return string.Format(cs_format_desc, (int)param1);
        }

        if (skill_id == 24003)
        {
            // Coefficient 100 and max HP 10000 give 500 + 25000 = 25500 against 23000, so the
            // result is 23000.
            var param1 = 500 + power_increase_co * 0.01f * target_level_max_hp * 2.5f;
            var param2 = 20000 * power_increase_co * 0.01f + 3000;
            var param3 = System.Math.Min((int)param1, (int)param2);
            return string.Format(cs_format_desc, param3);
        }

        if (skill_id == 24004)
        {
            var param1 = 500 + 0.12f * power_increase_co * 0.01f * target_level_max_hp;
            return string.Format(cs_format_desc, (int)param1);
        }

        // Unlike most branches, the values are passed in a different order from the one they are
        // computed in.
        if (skill_id == 24005)
        {
            var param1 = 10 + power_increase_co * 0.01f * 25;
            var param2 = 200 + power_increase_co * 0.01f * target_level_max_hp * 0.5f;
            var param3 = 7500 * power_increase_co * 0.01f;
            var param4 = 5f + 25 * power_increase_co * 0.01f;
            var param5 = System.Math.Min((int)param2, (int)param3);
            // Math.Min(25, int) uses the int overload, so {1} is a whole number no higher than 25.
            var param6 = System.Math.Min(25, (int)param4);
            // The capped HP value fills {0}, the clamped percentage fills {1}, and the truncated
            // 10 + 25 * factor fills {2}.
            return string.Format(cs_format_desc, param5, param6, (int)param1);
        }
        if (skill_id == 35411)
        {
            var param1 = 4f + 10 * power_increase_co * 0.01f;
            string param2 = string.Empty;
            param2 = param1.ToString("F1");
            var param3 = 400 + 2000 * power_increase_co * 0.01f;
            var param4 = (0.3f + 1.2f * (power_increase_co * 0.01f + skill_increase_ratio)) * target_level_max_hp;
            return string.Format(cs_format_desc, param2, (int)param3, (int)param4);
        }
        if (skill_id == 20558)
        {
            // 1.5 is a double, so the product is double and the division by 100 is not integer
            // division. Max HP 10000 and coefficient 150 give 22500.
            var param1 = (int)(1.5 * target_level_max_hp * power_increase_co / 100);
            var param2 = 10f + 50 * power_increase_co * 0.01f;
            string param3 = param2.ToString("F1");
            var param4 = 10f + 25 * power_increase_co * 0.01f;
            string param5 = string.Empty;
            param5 = param4.ToString("F1");
            return string.Format(cs_format_desc, param1, param3, param5);
        }
        // Any skill_id not listed above gets an empty description.
        return string.Empty;
    }

    // SKILL 2042
    static object SCRIPT_2042(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
    {
        // Set up like SCRIPT_2041, but with SKILL_DAMAGE_RATIO instead of a skill increase ratio
        // and no target_level. All of it runs before skill_id is checked.
        int power_increase_co = Formula<int>("CALC_SKILL_POWER_CO", new object[] { skill_level });
        float skill_damage_ratio = Formula<float>("SKILL_DAMAGE_RATIO", new object[] { skill_level });
        int level = who.Query<int>("level");
        int target_level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", new object[] { level });


        string desc = skill_desc_dbase.Query("fixed_desc").AsString;
        string cs_format_desc = GameUtil.ConvertToCSFormat(desc);

        // These locals are declared once and assigned inside whichever branch runs. Each branch
        // writes all six before reading them, which satisfies definite assignment.
        float param1_f;
        float param2_f;
        float param1_1f;
        float param2_1f;
        float param1_2f;
        float param2_2f;
        string param3 = string.Empty;
        string param4 = string.Empty;
        string param5 = string.Empty;

        // desc_arg is read directly as an LPCArray. Each branch reads entries 0 to 5, so at least
        // six are needed.
        LPCArray arguments = skill_desc_dbase.Query("desc_arg").AsArray;
        if (skill_id == 20048)
        {
            param1_f = (float)(arguments[0].IsInt ? arguments[0].AsInt : arguments[0].AsFloat);
            param2_f = (float)(arguments[1].IsInt ? arguments[1].AsInt : arguments[1].AsFloat);
            param1_1f = (float)(arguments[2].IsInt ? arguments[2].AsInt : arguments[2].AsFloat);
            param2_1f = (float)(arguments[3].IsInt ? arguments[3].AsInt : arguments[3].AsFloat);

            param1_2f = (float)(arguments[4].IsInt ? arguments[4].AsInt : arguments[4].AsFloat);
            param2_2f = (float)(arguments[5].IsInt ? arguments[5].AsInt : arguments[5].AsFloat);

            var param1 = param1_f + param2_f * power_increase_co * 0.01f;
            param3 = param1.ToString("F1");

            // Only the middle pair scales with max HP. Base 50, coef 0.3, coefficient 200 and max
            // HP 10000 give 50 + 6000 = 6050.
            var param2 = param1_1f + param2_1f * power_increase_co * 0.01f * target_level_max_hp;

            var param4_1f = param1_2f + param2_2f * power_increase_co * 0.01f;
            string param6 = param4_1f.ToString("F1");
            return string.Format(cs_format_desc, param3, (int)param2, param6);
        }

        if (skill_id == 20051)
        {
            // skill_id == 20051
            param1_f = (float)(arguments[0].IsInt ? arguments[0].AsInt : arguments[0].AsFloat);
            param2_f = (float)(arguments[1].IsInt ? arguments[1].AsInt : arguments[1].AsFloat);
            param1_1f = (float)(arguments[2].IsInt ? arguments[2].AsInt : arguments[2].AsFloat);
            param2_1f = (float)(arguments[3].IsInt ? arguments[3].AsInt : arguments[3].AsFloat);
            param1_2f = (float)(arguments[4].IsInt ? arguments[4].AsInt : arguments[4].AsFloat);
            param2_2f = (float)(arguments[5].IsInt ? arguments[5].AsInt : arguments[5].AsFloat);

            var param2 = param1_f + param2_f * power_increase_co * 0.01f;
            // The damage ratio is added as percentage points after the pair. Base 100, coef 20,
            // coefficient 150 and ratio 0.25 give 100 + 30 + 25 = 155.0.
            var param6 = param1_1f + param2_1f * power_increase_co * 0.01f + skill_damage_ratio * 100f;
            param5 = param6.ToString("F1");
            var param8 = param1_2f + param2_2f * power_increase_co * 0.01f;
            param4 = param8.ToString("F1");
            // param5 fills {1} and param4 fills {2}, so the names do not follow placeholder order.
            return string.Format(cs_format_desc, (int)param2, param5, param4);
        }

        if (skill_id == 20062)
        {
            // skill_id == 20062
            param1_f = (float)(arguments[0].IsInt ? arguments[0].AsInt : arguments[0].AsFloat);
            param2_f = (float)(arguments[1].IsInt ? arguments[1].AsInt : arguments[1].AsFloat);
            param1_1f = (float)(arguments[2].IsInt ? arguments[2].AsInt : arguments[2].AsFloat);
            param2_1f = (float)(arguments[3].IsInt ? arguments[3].AsInt : arguments[3].AsFloat);
            param1_2f = (float)(arguments[4].IsInt ? arguments[4].AsInt : arguments[4].AsFloat);
            param2_2f = (float)(arguments[5].IsInt ? arguments[5].AsInt : arguments[5].AsFloat);

            var param1 = param1_f + param2_f * power_increase_co * 0.01f;
            param3 = param1.ToString("F1");
            // Here the whole pair is multiplied by max HP: (0.1 + 0.2 * 1.5) * 10000 = 4000.
            var param6 = (param1_1f + param2_1f * power_increase_co * 0.01f) * target_level_max_hp;
            var param7 = param1_2f + param2_2f * power_increase_co * 0.01f;
            return string.Format(cs_format_desc, param3, (int)param6, (int)param7);
        }

        // Ids other than 20048, 20051 and 20062 get an empty description.
        return string.Empty;
    }

    // SKILL 2043
    static object SCRIPT_2043(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
    {
        // Reads damage_arg and damage_desc rather than desc_arg and fixed_desc, and chooses the
        // formula by entry count rather than by skill_id.
        int power_increase_co = Formula<int>("CALC_SKILL_POWER_CO", new object[] { skill_level });
        LPCValue basic_arguments = skill_desc_dbase.Query("damage_arg");
        int level = who.Query<int>("level");
        int target_level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", new object[] { level });
        int param_nums = basic_arguments.AsArray.Count;
        string temp = skill_desc_dbase.Query("damage_desc").AsString;
        string cs_format_desc = GameUtil.ConvertToCSFormat(temp);

        // Entries are used as base and coefficient pairs, so counts of 2, 4 and 6 yield one, two
        // and three values. Any other count, including odd ones, goes to default.
        switch (param_nums)
        {
            case 2:
                {
                    var param1_f = (float)(basic_arguments.AsArray[0].IsInt ? basic_arguments.AsArray[0].AsInt : basic_arguments.AsArray[0].AsFloat);
                    var param1_2f = (float)(basic_arguments.AsArray[1].IsInt ? basic_arguments.AsArray[1].AsInt : basic_arguments.AsArray[1].AsFloat);
                    // value = base + coef * power_increase_co * max HP / 100. Base 100, coef 0.5,
                    // coefficient 200 and max HP 1000 give 100 + 1000 = 1100.
                    var param1_1f = param1_f + param1_2f * power_increase_co * target_level_max_hp * 0.01f;
                    var param1 = (int)param1_1f; // 攻击力

                    return string.Format(cs_format_desc, param1);
                }
            case 4:
                {
                    var param1_f = (float)(basic_arguments.AsArray[0].IsInt ? basic_arguments.AsArray[0].AsInt : basic_arguments.AsArray[0].AsFloat);
                    var param1_2f = (float)(basic_arguments.AsArray[1].IsInt ? basic_arguments.AsArray[1].AsInt : basic_arguments.AsArray[1].AsFloat);
                    var param1_1f = param1_f + param1_2f * power_increase_co * target_level_max_hp * 0.01f;
                    var param1 = (int)param1_1f; // 攻击力
                    float param3_f = (float)(basic_arguments.AsArray[2].IsInt ? basic_arguments.AsArray[2].AsInt : basic_arguments.AsArray[2].AsFloat);
                    float param3_2f = (float)(basic_arguments.AsArray[3].IsInt ? basic_arguments.AsArray[3].AsInt : basic_arguments.AsArray[3].AsFloat);
                    var param3_1f = param3_f + param3_2f * power_increase_co * target_level_max_hp * 0.01f;
                    var param3 = (int)param3_1f; // 攻击力
                    return string.Format(cs_format_desc, param1, param3);
                }

            case 6:
                {
                    var param1_f = (float)(basic_arguments.AsArray[0].IsInt ? basic_arguments.AsArray[0].AsInt : basic_arguments.AsArray[0].AsFloat);
                    var param1_2f = (float)(basic_arguments.AsArray[1].IsInt ? basic_arguments.AsArray[1].AsInt : basic_arguments.AsArray[1].AsFloat);
                    // In the six-entry layout the first pair is not multiplied by max HP, while
                    // the second and third are.
                    var param1_1f = param1_f + param1_2f * power_increase_co * 0.01f;
                    var param1 = (int)param1_1f; // 攻击力
                    float param3_f = (float)(basic_arguments.AsArray[2].IsInt ? basic_arguments.AsArray[2].AsInt : basic_arguments.AsArray[2].AsFloat);
                    float param3_2f = (float)(basic_arguments.AsArray[3].IsInt ? basic_arguments.AsArray[3].AsInt : basic_arguments.AsArray[3].AsFloat);
                    var param3_1f = param3_f + param3_2f * power_increase_co * target_level_max_hp * 0.01f;
                    var param3 = (int)param3_1f; // 攻击力
                    var param4_f = (float)(basic_arguments.AsArray[4].IsInt ? basic_arguments.AsArray[4].AsInt : basic_arguments.AsArray[4].AsFloat);
                    var param4_2f = (float)(basic_arguments.AsArray[5].IsInt ? basic_arguments.AsArray[5].AsInt : basic_arguments.AsArray[5].AsFloat);
                    var param4_1f = param4_f + param4_2f * power_increase_co * target_level_max_hp * 0.01f;
                    var param4 = (int)param4_1f; // 攻击力

                    return string.Format(cs_format_desc, param1, param3, param4);
                }
            default:
                // The converted template is returned with its placeholders unfilled, because
                // string.Format is not called.
                return cs_format_desc;
        }
    }

    // SKILL 2044
    static object SCRIPT_2044(Property who, int skill_id, int skill_level, Dbase skill_dbase, Dbase skill_desc_dbase)
    {
        // Applies one formula to any skill_id: three base and coefficient pairs from desc_arg
        // entries 0 to 5, so at least six entries are needed.
        int power_increase_co = Formula<int>("CALC_SKILL_POWER_CO", new object[] { skill_level });
        LPCValue arguments = skill_desc_dbase.Query("desc_arg");
        string desc = skill_desc_dbase.Query("fixed_desc").AsString;
        string cs_format_desc = GameUtil.ConvertToCSFormat(desc);
        float param1_f = (float)(arguments.AsArray[0].IsInt ? arguments.AsArray[0].AsInt : arguments.AsArray[0].AsFloat);
        float param2_f = (float)(arguments.AsArray[1].IsInt ? arguments.AsArray[1].AsInt : arguments.AsArray[1].AsFloat);
        float param1_1f = (float)(arguments.AsArray[2].IsInt ? arguments.AsArray[2].AsInt : arguments.AsArray[2].AsFloat);
        float param2_1f = (float)(arguments.AsArray[3].IsInt ? arguments.AsArray[3].AsInt : arguments.AsArray[3].AsFloat);
        float param1_2f = (float)(arguments.AsArray[4].IsInt ? arguments.AsArray[4].AsInt : arguments.AsArray[4].AsFloat);
        float param2_2f = (float)(arguments.AsArray[5].IsInt ? arguments.AsArray[5].AsInt : arguments.AsArray[5].AsFloat);

        // No value here scales with max HP. Base 3, coef 2 and coefficient 150 give 3 + 3 = 6.
        var param1 = param1_f + param2_f * power_increase_co * 0.01f;
        var param3 = param1_1f + param2_1f * power_increase_co * 0.01f;
        var param5 = param1_2f + param2_2f * power_increase_co * 0.01f;

        // Each value is truncated, and the values fill {0}, {1} and {2} in pair order.
        return string.Format(cs_format_desc, (int)param1, (int)param3, (int)param5);
    }

}
