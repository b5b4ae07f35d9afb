/*
 * Builds LPC value structures for several faith and skill tiers, plus three small numeric lookups;
 * every method is static, returns object, keeps no shared state and builds fresh values on each
 * call. The faith methods take a fixed max-HP formula result, sum a per-level share of it over
 * five ten-level rate pieces, count how many combo thresholds the level has reached, and emit six
 * entries in fixed positions, with empty arrays standing in for slots that do not apply. The skill
 * prop methods emit one {level, prop} mapping per unlock tier. They use "?" for values not yet
 * unlocked and move combo entries according to skill_level.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Returns six entries in a fixed order: two bonus pairs, the current combo-level triple, the
    /// current combo-count triple, the next combo-count quadruple and the next combo-level
    /// quadruple. Callers can index by position because a slot that does not apply still holds an
    /// empty array.
    /// </summary>
    private static object CALC_LUCIFER_FAITH_PROP(int level)
    {
        // Despite its name, map is an LPC array; entries are appended to it in the order of the
        // blocks below.
        LPCValue map = LPCValueFactory.CreateArray();
        // The formula is always evaluated at the argument 60, so mm_max_hp does not change with
        // level; every per-level increment is a fraction of this one value.
        int mm_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", 60);
        // Each of the five rates covers ten levels (piece = i / 10), so level must not exceed 50.
        // At level 51 the loop reaches piece 5, past the last index of these lists.
        List<float> hp_percent_per_piece = new List<float>() { 0.008f, 0.009f, 0.010f, 0.011f, 0.012f };
        List<float> exp_percent_per_piece = new List<float>() { 0.0016f, 0.0018f, 0.0020f, 0.0022f, 0.0024f };
        // Thresholds 15, 30 and 45; combo_level_num counts how many of them the level has reached.
        List<int> combo_level_require = new List<int>()
        {
            (18-3),
            (33-3),
            (48-3),
        };
        // Ten ascending thresholds in steps of five. Because the list is sorted, the number
        // reached is also the index of the next unreached threshold, which the upgrade entry
        // reads.
        List<int> combo_num_require = new List<int>()
        {
            5,
            10,
            15,
            20,
            25,
            30,
            35,
            40,
            45,
            50,
        };
        float hp_addition = 0;
        float exp_percentage_addition = 0;
        {
            int i;
            // Adds one increment for each level below level, and the rate steps up every ten
            // levels. Example with mm_max_hp 1000 and level 12: ten steps at 0.008 give about 80
            // and two at 0.009 give about 18, so hp_addition is about 98 before the int cast.
            for (i = 0; i < level; i++)
            {
                int piece = i / 10;
                hp_addition += mm_max_hp * hp_percent_per_piece[piece];
                exp_percentage_addition += mm_max_hp * exp_percent_per_piece[piece];
            }
        }
        // Level 0 would otherwise leave both sums at zero, so it gets the single first-piece
        // increment, the same amount level 1 yields. A negative level skips both the loop and this
        // branch, so both sums stay zero.
        if (level == 0)
        {
            hp_addition = mm_max_hp * hp_percent_per_piece[0];
            exp_percentage_addition = mm_max_hp * exp_percent_per_piece[0];
        }

        int combo_level_num = 0;
        {
            int i;
            // Example: level 32 reaches 15 and 30, so combo_level_num is 2; in the next loop it
            // reaches 5 through 30, so combo_num is 6.
            for (i = 0; i < combo_level_require.Count; ++i)
            {
                if (level >= combo_level_require[i])
                    ++combo_level_num;
            }
        }

        int combo_num = 0;
        {
            int i;
            for (i = 0; i < combo_num_require.Count; ++i)
            {
                if (level >= combo_num_require[i])
                    ++combo_num;
            }
        }

        // HP增值
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(3));
            // The cast truncates the float sum toward zero rather than rounding, so 97.99 becomes
            // 97.
            prop.AsArray.Add(LPCValueFactory.Create((int)hp_addition));
            map.AsArray.Add(prop);
        }

        // 经验值
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2787));
            prop.AsArray.Add(LPCValueFactory.Create((int)exp_percentage_addition));
            map.AsArray.Add(prop);
        }

        // 合击
        if (combo_level_num != 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(combo_level_num));
            prop.AsArray.Add(LPCValueFactory.Create(20530));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }
        // 合击数
        if (combo_num != 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4000));
            prop.AsArray.Add(LPCValueFactory.Create(combo_num));
            prop.AsArray.Add(LPCValueFactory.Create(23009));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }
        // 升级合击数
        if (combo_num < combo_num_require.Count)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4000));
            prop.AsArray.Add(LPCValueFactory.Create(combo_num + 1));
            prop.AsArray.Add(LPCValueFactory.Create(23009));
            prop.AsArray.Add(LPCValueFactory.Create(combo_num_require[combo_num]));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }
        // 合击升级
        if (combo_level_num < combo_level_require.Count)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20530));
            prop.AsArray.Add(LPCValueFactory.Create(combo_level_require[combo_level_num]));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }

        return map;
    }

    /// <summary>
    /// Builds a list of mappings, each holding its unlock level under "level" and a value array
    /// under "prop". Stat entries get their scaled value once skill_level passes the unlock point,
    /// otherwise "?". Combo entries are not added where they are built. Each is parked in
    /// prop_extra and added at the next guard whose bound exceeds skill_level, so a reached combo
    /// moves after the stat entry that follows it.
    /// </summary>
    private static object CALC_MAGICAL_CHILD_PROP(int skill_level)
    {
        // Holds at most one deferred combo mapping. Each guard adds it and clears it; a later
        // assignment replaces it if no guard has fired in between.
        LPCValue prop_extra = null;

        LPCValue result = LPCValueFactory.CreateArray();
        LPCArray prop_array = result.AsArray;

        {                            // 属性
            // The first value in prop_level_next is fixed; the second is the scaled amount or "?".
            // Only the value array depends on skill_level, while "level" is a constant unlock
            // point.
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(496));
            // Example: skill_level 8 gives 8 * 40 = 320 here, (8 - 5) * 60 = 180 in the next
            // entry, and "?" for the level 11 and level 16 entries.
            if (skill_level > 0)
                prop_level_next.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(1));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        {                         // 威
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(3));
            if (skill_level > 5)
                prop_level_next.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 60));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(6));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        {                         // 合击
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            // Combo entries hold five fixed values with no part that depends on skill_level; the
            // last value counts 1, 2 and 3 across the three combo entries.
            prop_level_next.AsArray.Add(LPCValueFactory.Create(4693));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(200));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(22078));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsMapping.Add("level", LPCValueFactory.Create(10));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_extra = prop;
        }
        // For skill_level up to 10, the level 10 combo is added here, before the level 11 entry;
        // above that it waits for a later guard.
        if (skill_level < 11 && prop_extra != null)
        {
            prop_array.Add(prop_extra);
            prop_extra = null;
        }
        {                         // 命
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(2978));
            if (skill_level > 10)
                prop_level_next.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(11));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        // Trace for skill_level 12: the level 10 combo was held back and the level 11 entry went
        // first, so the combo is added here after it. At 15 or above this guard fails and the next
        // block overwrites prop_extra, so the level 10 combo is not included.
        if (skill_level < 15 && prop_extra != null)
        {
            prop_array.Add(prop_extra);
            prop_extra = null;
        }
        {                         // 合击数
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(4693));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(200));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(22078));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(2));
            prop.AsMapping.Add("level", LPCValueFactory.Create(15));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_extra = prop;
        }
        if (skill_level < 16 && prop_extra != null)
        {
            prop_array.Add(prop_extra);
            prop_extra = null;
        }
        {                         // 命
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(25));
            if (skill_level > 15)
                prop_level_next.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 40));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(16));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        // Last guard: for skill_level 16 to 19 the level 15 combo is placed after the level 16
        // entry. From 20 up it is never added, and the level 20 combo that follows is always added
        // directly, with no deferral.
        if (skill_level < 20 && prop_extra != null)
        {
            prop_array.Add(prop_extra);
            prop_extra = null;
        }
        {                         // 合击数
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(4693));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(200));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(22078));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(3));
            prop.AsMapping.Add("level", LPCValueFactory.Create(20));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }

        return result;
    }

    /// <summary>
    /// Adds the pet's stored value for the named dimension to any matching entry in its
    /// growth_addon mapping. A missing growth_addon, one that is not a mapping, or one without that
    /// key adds nothing. Example: a stored 12 and a growth_addon value of 3 return 15, boxed as
    /// object.
    /// </summary>
    private static object CALC_MAIN_PET_DIMENSIONS(Property pet, string dimension)
    {
        int dim = 0;

        dim += pet.Query<int>(dimension);

        LPCValue growth_addon = pet.Query("growth_addon");
        if (growth_addon != null && growth_addon.IsMapping && growth_addon.AsMapping.ContainsKey(dimension))
        {
            dim += growth_addon.AsMapping[dimension].AsInt;
        }

        return dim;
    }

    /// <summary>
    /// Uses the same six-slot layout, threshold lists and counting as CALC_LUCIFER_FAITH_PROP.
    /// Energy and persist sums fill the first two slots, and the combo entries have different third
    /// values. The same limit of level 50 applies.
    /// </summary>
    private static object CALC_MAMMONS_FAITH_REQUEST(int level)
    {
        LPCValue map = LPCValueFactory.CreateArray();
        int mm_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", 60);
        List<float> energy_percent_per_piece = new List<float>() { 0.008f, 0.009f, 0.010f, 0.011f, 0.012f };
        // All five persist rates are equal, so the piece split has no effect and persist_addition
        // is about level * mm_max_hp * 0.015, e.g. about 300 for level 20 with mm_max_hp 1000.
        List<float> persist_percent_per_piece = new List<float>() { 0.015f, 0.015f, 0.015f, 0.015f, 0.015f };
        List<int> combo_level_require = new List<int>()
        {
            (18-3),
            (33-3),
            (48-3),
        };
        List<int> combo_num_require = new List<int>()
        {
            5,
            10,
            15,
            20,
            25,
            30,
            35,
            40,
            45,
            50,
        };
        float energy_addition = 0;
        float persist_addition = 0;
        {
            int i;
            for (i = 0; i < level; i++)
            {
                int piece = i / 10;
                energy_addition += mm_max_hp * energy_percent_per_piece[piece];
                persist_addition += mm_max_hp * persist_percent_per_piece[piece];
            }
        }
        // As with the HP sum, level 0 is given one first-piece step: 0.008 and 0.015 of mm_max_hp.
        if (level == 0)
        {
            energy_addition = mm_max_hp * energy_percent_per_piece[0];
            persist_addition = mm_max_hp * persist_percent_per_piece[0];
        }

        int combo_level_num = 0;
        {
            int i;
            for (i = 0; i < combo_level_require.Count; ++i)
            {
                if (level >= combo_level_require[i])
                    ++combo_level_num;
            }
        }

        int combo_num = 0;
        {
            int i;
            for (i = 0; i < combo_num_require.Count; ++i)
            {
                if (level >= combo_num_require[i])
                    ++combo_num;
            }
        }

        // 能量增值
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2775));
            prop.AsArray.Add(LPCValueFactory.Create((int)energy_addition));
            map.AsArray.Add(prop);
        }

        // 耐力増值
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create((int)persist_addition));
            map.AsArray.Add(prop);
        }

        // 合击
        if (combo_level_num != 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(combo_level_num));
            prop.AsArray.Add(LPCValueFactory.Create(20507));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }
        // 合击数
        if (combo_num != 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4000));
            prop.AsArray.Add(LPCValueFactory.Create(combo_num));
            prop.AsArray.Add(LPCValueFactory.Create(23017));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }
        // 升级合击数
        if (combo_num < combo_num_require.Count)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4000));
            prop.AsArray.Add(LPCValueFactory.Create(combo_num + 1));
            prop.AsArray.Add(LPCValueFactory.Create(23017));
            prop.AsArray.Add(LPCValueFactory.Create(combo_num_require[combo_num]));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }
        // 合击升级
        if (combo_level_num < combo_level_require.Count)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20507));
            prop.AsArray.Add(LPCValueFactory.Create(combo_level_require[combo_level_num]));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }

        return map;
    }

    /// <summary>
    /// Uses the same tier layout and prop_extra ordering as CALC_MAGICAL_CHILD_PROP, with unlocks
    /// at 1, 6, 11 and 16 and combos at 10, 15 and 20; only the leading values and multipliers
    /// differ. Example: skill_level 13 gives 585, 240 and (13 - 10) * 80 = 240, with "?" for the
    /// level 16 entry.
    /// </summary>
    private static object CALC_MANDALA_FLOWER_PROP(int skill_level)
    {
        LPCValue prop_extra = null;

        LPCValue result = LPCValueFactory.CreateArray();
        LPCArray prop_array = result.AsArray;

        {                            // 属性
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(2774));
            if (skill_level > 0)
                prop_level_next.AsArray.Add(LPCValueFactory.Create(skill_level * 45));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(1));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        {                         // 法
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(13));
            if (skill_level > 5)
                prop_level_next.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(6));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        {                         // 合击
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(4693));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(200));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(22058));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsMapping.Add("level", LPCValueFactory.Create(10));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_extra = prop;
        }
        if (skill_level < 11 && prop_extra != null)
        {
            prop_array.Add(prop_extra);
            prop_extra = null;
        }
        {                         // 睿
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(4));
            if (skill_level > 10)
                prop_level_next.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 80));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(11));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        if (skill_level < 15 && prop_extra != null)
        {
            prop_array.Add(prop_extra);
            prop_extra = null;
        }
        {                         // 合击数
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(4693));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(200));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(22058));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(2));
            prop.AsMapping.Add("level", LPCValueFactory.Create(15));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_extra = prop;
        }
        // For skill_level 11 to 14, both deferred combos are added back to back after the level 11
        // entry, the level 10 one first.
        if (skill_level < 16 && prop_extra != null)
        {
            prop_array.Add(prop_extra);
            prop_extra = null;
        }
        {                         // 睿
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(2812));
            if (skill_level > 15)
                prop_level_next.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 100));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(16));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        if (skill_level < 20 && prop_extra != null)
        {
            prop_array.Add(prop_extra);
            prop_extra = null;
        }
        {                         // 合击数
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(4693));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(200));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(22058));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(3));
            prop.AsMapping.Add("level", LPCValueFactory.Create(20));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }

        return result;
    }

    /// <summary>
    /// Computes the same sums, counts and slot layout as CALC_LUCIFER_FAITH_PROP for a given level.
    /// The returned arrays differ only in the third values of the combo entries.
    /// </summary>
    private static object CALC_MANSEMAT_FAITH_PROP(int level)
    {
        LPCValue map = LPCValueFactory.CreateArray();
        int mm_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", 60);
        List<float> hp_percent_per_piece = new List<float>() { 0.008f, 0.009f, 0.010f, 0.011f, 0.012f };
        List<float> exp_percent_per_piece = new List<float>() { 0.0016f, 0.0018f, 0.0020f, 0.0022f, 0.0024f };
        List<int> combo_level_require = new List<int>()
        {
            (18-3),
            (33-3),
            (48-3),
        };
        List<int> combo_num_require = new List<int>()
        {
            5,
            10,
            15,
            20,
            25,
            30,
            35,
            40,
            45,
            50,
        };
        float hp_addition = 0;
        float exp_percentage_addition = 0;
        {
            int i;
            for (i = 0; i < level; i++)
            {
                int piece = i / 10;
                hp_addition += mm_max_hp * hp_percent_per_piece[piece];
                exp_percentage_addition += mm_max_hp * exp_percent_per_piece[piece];
            }
        }
        // Level 0 is again given the single first-piece increment, and the int casts later
        // truncate both sums.
        if (level == 0)
        {
            hp_addition = mm_max_hp * hp_percent_per_piece[0];
            exp_percentage_addition = mm_max_hp * exp_percent_per_piece[0];
        }

        int combo_level_num = 0;
        {
            int i;
            for (i = 0; i < combo_level_require.Count; ++i)
            {
                if (level >= combo_level_require[i])
                    ++combo_level_num;
            }
        }

        int combo_num = 0;
        {
            int i;
            for (i = 0; i < combo_num_require.Count; ++i)
            {
                if (level >= combo_num_require[i])
                    ++combo_num;
            }
        }

        // HP增值
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(3));
            prop.AsArray.Add(LPCValueFactory.Create((int)hp_addition));
            map.AsArray.Add(prop);
        }

        // 经验值
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2787));
            prop.AsArray.Add(LPCValueFactory.Create((int)exp_percentage_addition));
            map.AsArray.Add(prop);
        }

        // 合击
        if (combo_level_num != 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(combo_level_num));
            prop.AsArray.Add(LPCValueFactory.Create(20503));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }
        // 合击数
        if (combo_num != 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4000));
            prop.AsArray.Add(LPCValueFactory.Create(combo_num));
            prop.AsArray.Add(LPCValueFactory.Create(23012));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }
        // 升级合击数
        if (combo_num < combo_num_require.Count)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4000));
            prop.AsArray.Add(LPCValueFactory.Create(combo_num + 1));
            prop.AsArray.Add(LPCValueFactory.Create(23012));
            prop.AsArray.Add(LPCValueFactory.Create(combo_num_require[combo_num]));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }
        // 合击升级
        if (combo_level_num < combo_level_require.Count)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20503));
            prop.AsArray.Add(LPCValueFactory.Create(combo_level_require[combo_level_num]));
            map.AsArray.Add(prop);
        }
        else
        {
            map.AsArray.Add(LPCValueFactory.CreateArray());
        }

        return map;
    }

    /// <summary>
    /// Builds a shorter tier list than CALC_MAGICAL_CHILD_PROP: four stat entries and two combos,
    /// ending with the level 15 combo. The level 10 combo is added in place when skill_level is at
    /// most 10. Above that it is deferred, and only the skill_level &lt; 15 guard adds it, after
    /// the level 11 entry. From 15 up it is not included.
    /// </summary>
    private static object CALC_MANTIS_PROP(int skill_level)
    {
        LPCValue prop_extra = null;

        LPCValue result = LPCValueFactory.CreateArray();
        LPCArray prop_array = result.AsArray;

        {                            // 属性
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(25));
            if (skill_level > 0)
                prop_level_next.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(1));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        {                         // 魔
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(520));
            if (skill_level > 5)
                prop_level_next.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 15));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(6));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        {                         // 合击
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(4693));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(200));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(22000));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsMapping.Add("level", LPCValueFactory.Create(10));
            prop.AsMapping.Add("prop", prop_level_next);
            // Here the combo is added directly for skill_level up to 10, so prop_extra stays null
            // on that path.
            if (skill_level <= 10)
                prop_array.Add(prop);
            else
                prop_extra = prop;
        }
        if (skill_level < 11 && prop_extra != null)
        {
            prop_array.Add(prop_extra);
            prop_extra = null;
        }
        {                         // 护
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(559));
            if (skill_level > 10)
                prop_level_next.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 0.9f));
            else
                prop_level_next.AsArray.Add(LPCValueFactory.Create("?"));
            prop.AsMapping.Add("level", LPCValueFactory.Create(11));
            prop.AsMapping.Add("prop", prop_level_next);
            prop_array.Add(prop);
        }
        if (skill_level < 15 && prop_extra != null)
        {
            prop_array.Add(prop_extra);
            prop_extra = null;
        }
        {                         // 合击数
            var prop_level_next = LPCValueFactory.CreateArray();
            var prop = LPCValueFactory.CreateMapping();

            prop_level_next.AsArray.Add(LPCValueFactory.Create(4693));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(200));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(22000));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(1));
            prop_level_next.AsArray.Add(LPCValueFactory.Create(2));
            prop.AsMapping.Add("level", LPCValueFactory.Create(15));
            prop.AsMapping.Add("prop", prop_level_next);
            // The level 15 combo is added for every skill_level, always as the last entry.
            prop_array.Add(prop);
        }

        return result;
    }

    /// <summary>
    /// The result is linear in skill_level: 7 gives 70 and 0 gives 0.
    /// </summary>
    private static object CALC_MANTIS_UPGRADE_REQUEST(int skill_level, int rarity)
    {
        return skill_level * 10;
    }

    /// <summary>
    /// Adds the max_lineage_add attribute to a base of 2, e.g. 2 + 3 = 5; a negative attribute
    /// value would bring the total below 2.
    /// </summary>
    private static object CALC_MAX_LINEAGE_NUM(Property pro)
    {
        int total = 2 + pro.QueryAttrib("max_lineage_add");

        return total;
    }
}
