/*
 * Builds LPC arrays and mappings that list the properties a devil- or demon-related feature
 * grants, each gated or scaled by a level argument. Every method is static and standalone: it
 * takes plain ints or an LPCArray, fills new LPCValue containers, and returns them as object, with
 * no shared state and no required call order. Scaled numbers come either from inline arithmetic or
 * from named Formula<int> calls. Entries whose level condition is not met still appear, with the
 * string "?" where the number would be. The result's contents therefore depend on the argument and
 * can mix int and string values.
 */
using System;
using System.IO;
using Logic;
using Logic.LPC;
using UnityEngine;

public partial class ScriptM
{

    /// <summary>
    /// Returns an array of two [code, amount] pairs, with codes 26 and 2775. Both pairs carry the
    /// same amount: a share of the max HP for user_level, where the share grows piecewise with
    /// level.
    /// </summary>
    private static object CALC_DEVIL_DISASTER_REVELATION(int level, int user_level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // The HP base comes from user_level, not from level, so the two arguments scale the result
        // independently.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        // Clamps level to 0..99 before the piecewise sum, so out-of-range input acts like the
        // nearest bound.
        level = Math.Min(99, Math.Max(0, level));
        // Each term covers a band of levels at its own rate: 0.15% per level for levels 1–20, 0.2%
        // for 21–40, 0.25% for 41–60, 0.3% for 61–80 and 0.35% for 81–99. For example, level 30
        // gives 0.0015×20 + 0.002×10 = 0.05. Level 99 gives 0.03+0.04+0.05+0.06+0.0665 = 0.2465.
        float percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));

        LPCValue tmp = LPCValueFactory.CreateArray();
        tmp.AsArray.Add(LPCValueFactory.Create(26));
        // The cast truncates the float product toward zero. With max_hp 10000 and level 30, this
        // gives 500. The same expression is recomputed for the second pair, so the two amounts
        // always match.
        tmp.AsArray.Add(LPCValueFactory.Create((int)(max_hp * percent)));
        result.AsArray.Add(tmp);
        tmp = LPCValueFactory.CreateArray();
        tmp.AsArray.Add(LPCValueFactory.Create(2775));
        tmp.AsArray.Add(LPCValueFactory.Create((int)(max_hp * percent)));
        result.AsArray.Add(tmp);
        return result;
    }

    /// <summary>
    /// Returns an array of {id, level, count} mappings. Later tiers are appended cumulatively as
    /// level crosses 60, 70 and 80, so the array holds 4, 8, 12 or 16 entries in ascending id
    /// order.
    /// </summary>
    private static object CALC_DEVILBLOOD(int level)
    {
        LPCValue temp;
        LPCValue prop = LPCValueFactory.CreateArray();

        // Ids 72–75 are added for every level, including zero or negative ones, each tagged level
        // 0 with count 5.
        temp = LPCValueFactory.CreateMapping();
        temp.AsMapping.Add("id", LPCValueFactory.Create(72));
        temp.AsMapping.Add("level", LPCValueFactory.Create(0));
        temp.AsMapping.Add("count", LPCValueFactory.Create(5));
        prop.AsArray.Add(temp);

        temp = LPCValueFactory.CreateMapping();
        temp.AsMapping.Add("id", LPCValueFactory.Create(73));
        temp.AsMapping.Add("level", LPCValueFactory.Create(0));
        temp.AsMapping.Add("count", LPCValueFactory.Create(5));
        prop.AsArray.Add(temp);

        temp = LPCValueFactory.CreateMapping();
        temp.AsMapping.Add("id", LPCValueFactory.Create(74));
        temp.AsMapping.Add("level", LPCValueFactory.Create(0));
        temp.AsMapping.Add("count", LPCValueFactory.Create(5));
        prop.AsArray.Add(temp);

        temp = LPCValueFactory.CreateMapping();
        temp.AsMapping.Add("id", LPCValueFactory.Create(75));
        temp.AsMapping.Add("level", LPCValueFactory.Create(0));
        temp.AsMapping.Add("count", LPCValueFactory.Create(5));
        prop.AsArray.Add(temp);

        // Each tier adds four consecutive ids with its threshold as "level": 60 gives count 6, 70
        // gives count 7, and 80 gives count 8. The checks are independent ifs, so a level of 85
        // passes all three.
        if (level >= 60)
        {
            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(76));
            temp.AsMapping.Add("level", LPCValueFactory.Create(60));
            temp.AsMapping.Add("count", LPCValueFactory.Create(6));
            prop.AsArray.Add(temp);

            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(77));
            temp.AsMapping.Add("level", LPCValueFactory.Create(60));
            temp.AsMapping.Add("count", LPCValueFactory.Create(6));
            prop.AsArray.Add(temp);

            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(78));
            temp.AsMapping.Add("level", LPCValueFactory.Create(60));
            temp.AsMapping.Add("count", LPCValueFactory.Create(6));
            prop.AsArray.Add(temp);

            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(79));
            temp.AsMapping.Add("level", LPCValueFactory.Create(60));
            temp.AsMapping.Add("count", LPCValueFactory.Create(6));
            prop.AsArray.Add(temp);
        }

        if (level >= 70)
        {
            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(80));
            temp.AsMapping.Add("level", LPCValueFactory.Create(70));
            temp.AsMapping.Add("count", LPCValueFactory.Create(7));
            prop.AsArray.Add(temp);

            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(81));
            temp.AsMapping.Add("level", LPCValueFactory.Create(70));
            temp.AsMapping.Add("count", LPCValueFactory.Create(7));
            prop.AsArray.Add(temp);

            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(82));
            temp.AsMapping.Add("level", LPCValueFactory.Create(70));
            temp.AsMapping.Add("count", LPCValueFactory.Create(7));
            prop.AsArray.Add(temp);

            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(83));
            temp.AsMapping.Add("level", LPCValueFactory.Create(70));
            temp.AsMapping.Add("count", LPCValueFactory.Create(7));
            prop.AsArray.Add(temp);
        }

        if (level >= 80)
        {
            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(84));
            temp.AsMapping.Add("level", LPCValueFactory.Create(80));
            temp.AsMapping.Add("count", LPCValueFactory.Create(8));
            prop.AsArray.Add(temp);

            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(85));
            temp.AsMapping.Add("level", LPCValueFactory.Create(80));
            temp.AsMapping.Add("count", LPCValueFactory.Create(8));
            prop.AsArray.Add(temp);

            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(86));
            temp.AsMapping.Add("level", LPCValueFactory.Create(80));
            temp.AsMapping.Add("count", LPCValueFactory.Create(8));
            prop.AsArray.Add(temp);

            temp = LPCValueFactory.CreateMapping();
            temp.AsMapping.Add("id", LPCValueFactory.Create(87));
            temp.AsMapping.Add("level", LPCValueFactory.Create(80));
            temp.AsMapping.Add("count", LPCValueFactory.Create(8));
            prop.AsArray.Add(temp);
        }

        return prop;
    }

    /// <summary>
    /// Turns eight sub-values into property entries, each a mapping with a "prop" pair [code,
    /// value]. The sub-values are read from devil_sub[0..7], so the array needs at least eight
    /// elements. The result starts with an optional bonus entry, followed by eight fixed entries in
    /// index order.
    /// </summary>
    private static object CALC_DEVIL_ATSZD_PROP(LPCArray devil_sub)
    {
        LPCValue devil_attr = LPCValueFactory.CreateArray();
        LPCArray array = devil_attr.AsArray;
        LPCValue prop = LPCValueFactory.CreateArray();
        LPCValue devil_equip = LPCValueFactory.CreateMapping();
        // The minimum starts at 10000, so if every sub-value is 10000 or more, 10000 itself is
        // passed to the formula.
        int min_value = 10000;

        for (int i = 0; i < 8; ++i)
            if (devil_sub[i].AsInt < min_value)
                min_value = devil_sub[i].AsInt;

        // The bonus entry [3, CALC_DEVIL_EQUIP_VALUE_1(min)] is added only when all eight
        // sub-values are at least 10. It has no "dec" key, unlike the others. For example, subs
        // {12,15,10,…} give min 10 and include it, while a single 9 drops it, leaving eight
        // entries instead of nine.
        if (min_value >= 10)
        {
            prop.AsArray.Add(LPCValueFactory.Create(3));
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_EQUIP_VALUE_1", min_value)));
            devil_equip.AsMapping.Add("prop", prop);
            array.Add(devil_equip);
        }

        // Fresh containers are needed here because the first prop and mapping may already be
        // inside the result. Reusing them would mutate the bonus entry.
        prop = LPCValueFactory.CreateArray();
        devil_equip = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(13));

        // From here on, each block maps one index to a fixed code, formula and "dec" string. A
        // sub-value of zero or less yields "?" instead of a number, so the second prop slot may be
        // an int or a string. Indices 0, 1, 5, 6 and 7 use CALC_DEVIL_FORMULA_1, indices 2 and 3
        // use FORMULA_2, and index 4 uses FORMULA_3.
        if (devil_sub[0].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[0].AsInt)));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        devil_equip.AsMapping.Add("prop", prop);
        devil_equip.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_1));
        array.Add(devil_equip);

        prop = LPCValueFactory.CreateArray();
        devil_equip = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4727));

        if (devil_sub[1].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[1].AsInt)));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        devil_equip.AsMapping.Add("prop", prop);
        devil_equip.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_3));
        array.Add(devil_equip);

        prop = LPCValueFactory.CreateArray();
        devil_equip = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4728));

        if (devil_sub[2].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", devil_sub[2].AsInt)));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        devil_equip.AsMapping.Add("prop", prop);
        devil_equip.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_4));
        array.Add(devil_equip);

        prop = LPCValueFactory.CreateArray();
        devil_equip = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4729));

        if (devil_sub[3].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", devil_sub[3].AsInt)));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        devil_equip.AsMapping.Add("prop", prop);
        devil_equip.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_5));
        array.Add(devil_equip);

        prop = LPCValueFactory.CreateArray();
        devil_equip = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2796));

        if (devil_sub[4].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_3", devil_sub[4].AsInt)));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        devil_equip.AsMapping.Add("prop", prop);
        devil_equip.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_11));
        array.Add(devil_equip);

        prop = LPCValueFactory.CreateArray();
        devil_equip = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4731));

        if (devil_sub[5].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[5].AsInt)));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        devil_equip.AsMapping.Add("prop", prop);
        devil_equip.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_7));
        array.Add(devil_equip);

        // Index 6 is paired with code 4734, and index 7 below with 4733. The codes do not follow
        // index order here.
        prop = LPCValueFactory.CreateArray();
        devil_equip = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4734));

        if (devil_sub[6].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[6].AsInt)));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        devil_equip.AsMapping.Add("prop", prop);
        devil_equip.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_10));
        array.Add(devil_equip);

        prop = LPCValueFactory.CreateArray();
        devil_equip = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4733));

        if (devil_sub[7].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[7].AsInt)));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        devil_equip.AsMapping.Add("prop", prop);
        devil_equip.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_13));
        array.Add(devil_equip);
        return devil_attr;
    }

    /// <summary>
    /// Builds a tier list of {level, prop} mappings. Tiers 1, 6, 11, 16 and 21 hold [code, amount],
    /// with the amount scaling by how far skill_level exceeds the tier's threshold, or "?" if it
    /// does not. Tiers 10, 15, 20 and 25 hold a fixed five-element prop whose last element counts 1
    /// to 4. The position of the fixed tiers depends on skill_level, and some of them are dropped.
    /// </summary>
    private static object CALC_DEVIL_CHILD_PROP(int skill_level)
    {
        LPCValue child_prop = LPCValueFactory.CreateArray();
        LPCArray prop = child_prop.AsArray;
        LPCValue tmp = LPCValueFactory.CreateArray();
        LPCValue prop_wash = LPCValueFactory.CreateMapping();
        // Holds a fixed tier that has been built but not yet placed. Null means nothing is
        // pending.
        LPCValue prop_normal = null;

        tmp.AsArray.Add(LPCValueFactory.Create(3));

        // For example, skill_level 12 gives 960 here, 420 for tier 6 and 80 for tier 11, while
        // tiers 16 and 21 get "?".
        if (skill_level > 0)
            tmp.AsArray.Add(LPCValueFactory.Create(skill_level * 80));
        else
            tmp.AsArray.Add(LPCValueFactory.Create("?"));

        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(1));
        prop_wash.AsMapping.Add("prop", tmp);
        prop.Add(prop_wash);

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(2768));

        if (skill_level > 5)
            tmp.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 60));
        else
            tmp.AsArray.Add(LPCValueFactory.Create("?"));

        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(6));
        prop_wash.AsMapping.Add("prop", tmp);
        prop.Add(prop_wash);

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(4693));
        tmp.AsArray.Add(LPCValueFactory.Create(200));
        tmp.AsArray.Add(LPCValueFactory.Create(22106));
        tmp.AsArray.Add(LPCValueFactory.Create(1));
        tmp.AsArray.Add(LPCValueFactory.Create(1));
        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(10));
        prop_wash.AsMapping.Add("prop", tmp);
        prop_normal = prop_wash;

        // If skill_level is below 11, tier 10 goes in its natural slot before tier 11. Otherwise
        // it stays pending.
        if (skill_level < 11 && prop_normal != null)
        {
            prop.Add(prop_normal);
            prop_normal = null;
        }

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(2978));

        if (skill_level > 10)
            tmp.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 40));
        else
            tmp.AsArray.Add(LPCValueFactory.Create("?"));

        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(11));
        prop_wash.AsMapping.Add("prop", tmp);
        prop.Add(prop_wash);

        // A pending tier 10 is placed after tier 11 only when skill_level is 11–14. From 15 up it
        // is still pending when the next assignment replaces it, so it never appears.
        if (skill_level < 15 && prop_normal != null)
        {
            prop.Add(prop_normal);
            prop_normal = null;
        }

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(4693));
        tmp.AsArray.Add(LPCValueFactory.Create(200));
        tmp.AsArray.Add(LPCValueFactory.Create(22106));
        tmp.AsArray.Add(LPCValueFactory.Create(1));
        tmp.AsArray.Add(LPCValueFactory.Create(2));
        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(15));
        prop_wash.AsMapping.Add("prop", tmp);
        // Assigning tier 15 discards any tier 10 still pending. The same pattern holds for each
        // fixed tier: it comes before the next stat tier if skill_level is below that tier's
        // threshold, after it within a window, and is omitted beyond the window.
        prop_normal = prop_wash;

        if (skill_level < 16 && prop_normal != null)
        {
            prop.Add(prop_normal);
            prop_normal = null;
        }

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(2796));

        if (skill_level > 15)
            tmp.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        else
            tmp.AsArray.Add(LPCValueFactory.Create("?"));

        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(16));
        prop_wash.AsMapping.Add("prop", tmp);
        prop.Add(prop_wash);

        // Tier 15 is placed after tier 16 only for skill_level 16–19. For example, skill_level 17
        // yields the order 1, 6, 11, 16, 15, 20, 21, 25.
        if (skill_level < 20 && prop_normal != null)
        {
            prop.Add(prop_normal);
            prop_normal = null;
        }

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(4693));
        tmp.AsArray.Add(LPCValueFactory.Create(200));
        tmp.AsArray.Add(LPCValueFactory.Create(22106));
        tmp.AsArray.Add(LPCValueFactory.Create(1));
        tmp.AsArray.Add(LPCValueFactory.Create(3));
        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(20));
        prop_wash.AsMapping.Add("prop", tmp);
        prop_normal = prop_wash;

        if (skill_level < 21 && prop_normal != null)
        {
            prop.Add(prop_normal);
            prop_normal = null;
        }

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(13));

        if (skill_level > 20)
            tmp.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 60));
        else
            tmp.AsArray.Add(LPCValueFactory.Create("?"));

        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(21));
        prop_wash.AsMapping.Add("prop", tmp);
        prop.Add(prop_wash);

        // Tier 20 is placed after tier 21 only for skill_level 21–24. At 25 and above, the list
        // shrinks to tiers 1, 6, 11, 16, 21 and 25.
        if (skill_level < 25 && prop_normal != null)
        {
            prop.Add(prop_normal);
            prop_normal = null;
        }

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(4693));
        tmp.AsArray.Add(LPCValueFactory.Create(200));
        tmp.AsArray.Add(LPCValueFactory.Create(22106));
        tmp.AsArray.Add(LPCValueFactory.Create(1));
        tmp.AsArray.Add(LPCValueFactory.Create(4));
        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(25));
        prop_wash.AsMapping.Add("prop", tmp);
        // Tier 25 has no later stat tier, so it is appended last for every skill_level.
        prop.Add(prop_wash);
        return child_prop;
    }

    /// <summary>
    /// Returns seven {percent, content} mappings with ascending thresholds 10, 25, 40, 55, 70, 85
    /// and 99. Each content string comes from the matching L.CALC_DEMON_TALENT_DESC_n.
    /// </summary>
    private static object CALC_DEMON_TALENT_DESC()
    {
        LPCValue result = LPCValueFactory.CreateArray();
        int percent = 10;
        string content = L.CALC_DEMON_TALENT_DESC_1;
        LPCValue tmp = LPCValueFactory.CreateMapping();
        tmp.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        tmp.AsMapping.Add("content", LPCValueFactory.Create(content));
        result.AsArray.Add(tmp);
        percent = 25;
        // string.Format with no arguments collapses doubled braces in the text. It throws
        // FormatException if the text holds a placeholder such as {0}. The odd-numbered entries
        // are stored as-is.
        content = string.Format(L.CALC_DEMON_TALENT_DESC_2);
        tmp = LPCValueFactory.CreateMapping();
        tmp.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        tmp.AsMapping.Add("content", LPCValueFactory.Create(content));
        result.AsArray.Add(tmp);
        percent = 40;
        content = L.CALC_DEMON_TALENT_DESC_3;
        tmp = LPCValueFactory.CreateMapping();
        tmp.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        tmp.AsMapping.Add("content", LPCValueFactory.Create(content));
        result.AsArray.Add(tmp);
        percent = 55;
        content = string.Format(L.CALC_DEMON_TALENT_DESC_4);
        tmp = LPCValueFactory.CreateMapping();
        tmp.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        tmp.AsMapping.Add("content", LPCValueFactory.Create(content));
        result.AsArray.Add(tmp);
        percent = 70;
        content = L.CALC_DEMON_TALENT_DESC_5;
        tmp = LPCValueFactory.CreateMapping();
        tmp.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        tmp.AsMapping.Add("content", LPCValueFactory.Create(content));
        result.AsArray.Add(tmp);
        percent = 85;
        content = string.Format(L.CALC_DEMON_TALENT_DESC_6);
        tmp = LPCValueFactory.CreateMapping();
        tmp.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        tmp.AsMapping.Add("content", LPCValueFactory.Create(content));
        result.AsArray.Add(tmp);
        percent = 99;
        content = L.CALC_DEMON_TALENT_DESC_7;
        tmp = LPCValueFactory.CreateMapping();
        tmp.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        tmp.AsMapping.Add("content", LPCValueFactory.Create(content));
        result.AsArray.Add(tmp);
        return result;
    }

    /// <summary>
    /// Builds the same interleaved tier list as CALC_DEVIL_CHILD_PROP, with different codes and
    /// rates. Stat tiers 1, 6, 11 and 16 pay 30, 40, 30 and 15 per level above their threshold.
    /// Fixed tiers 10, 15 and 20 use the five-element prop with third element 22060.
    /// </summary>
    private static object CALC_DEMON_HUNTER_PROP(int skill_level)
    {
        LPCValue temp = null;
        LPCValue prop = LPCValueFactory.CreateArray();
        LPCArray propArray = prop.AsArray;
        LPCValue tmp = LPCValueFactory.CreateArray();
        LPCValue prop_wash = LPCValueFactory.CreateMapping();

        tmp.AsArray.Add(LPCValueFactory.Create(13));

        // For example, skill_level 18 gives 540 for tier 1, 520 for tier 6, 240 for tier 11 and 45
        // for tier 16.
        if (skill_level > 0)
            tmp.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
        else
            tmp.AsArray.Add(LPCValueFactory.Create("?"));

        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(1));
        prop_wash.AsMapping.Add("prop", tmp);
        propArray.Add(prop_wash);

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(495));

        if (skill_level > 5)
            tmp.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 40));
        else
            tmp.AsArray.Add(LPCValueFactory.Create("?"));

        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(6));
        prop_wash.AsMapping.Add("prop", tmp);
        propArray.Add(prop_wash);

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(4693));
        tmp.AsArray.Add(LPCValueFactory.Create(200));
        tmp.AsArray.Add(LPCValueFactory.Create(22060));
        tmp.AsArray.Add(LPCValueFactory.Create(1));
        tmp.AsArray.Add(LPCValueFactory.Create(1));
        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(10));
        prop_wash.AsMapping.Add("prop", tmp);
        // Tier 10 is placed before tier 11 for skill_level below 11, after tier 11 for 11–14, and
        // omitted from 15 up, because the tier 15 assignment replaces it.
        temp = prop_wash;

        if (skill_level < 11 && temp != null)
        {
            propArray.Add(temp);
            temp = null;
        }

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(2795));

        if (skill_level > 10)
            tmp.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
        else
            tmp.AsArray.Add(LPCValueFactory.Create("?"));

        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(11));
        prop_wash.AsMapping.Add("prop", tmp);
        propArray.Add(prop_wash);

        if (skill_level < 15 && temp != null)
        {
            propArray.Add(temp);
            temp = null;
        }

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(4693));
        tmp.AsArray.Add(LPCValueFactory.Create(200));
        tmp.AsArray.Add(LPCValueFactory.Create(22060));
        tmp.AsArray.Add(LPCValueFactory.Create(1));
        tmp.AsArray.Add(LPCValueFactory.Create(2));
        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(15));
        prop_wash.AsMapping.Add("prop", tmp);
        // Tier 15 goes after tier 11 for skill_level below 16, and after tier 16 for 16–19. From
        // 20 up it is left pending and returned without being added.
        temp = prop_wash;

        if (skill_level < 16 && temp != null)
        {
            propArray.Add(temp);
            temp = null;
        }

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(2997));

        if (skill_level > 15)
            tmp.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 15));
        else
            tmp.AsArray.Add(LPCValueFactory.Create("?"));

        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(16));
        prop_wash.AsMapping.Add("prop", tmp);
        propArray.Add(prop_wash);

        // With skill_level 18, the final order is 1, 6, 11, 16, 15, 20. For 20 and above, it is 1,
        // 6, 11, 16, 20.
        if (skill_level < 20 && temp != null)
        {
            propArray.Add(temp);
            temp = null;
        }

        tmp = LPCValueFactory.CreateArray();
        prop_wash = LPCValueFactory.CreateMapping();
        tmp.AsArray.Add(LPCValueFactory.Create(4693));
        tmp.AsArray.Add(LPCValueFactory.Create(200));
        tmp.AsArray.Add(LPCValueFactory.Create(22060));
        tmp.AsArray.Add(LPCValueFactory.Create(1));
        tmp.AsArray.Add(LPCValueFactory.Create(3));
        prop_wash.AsMapping.Add("level", LPCValueFactory.Create(20));
        prop_wash.AsMapping.Add("prop", tmp);
        // Tier 20 is the last tier in this list and is appended for every skill_level.
        propArray.Add(prop_wash);
        return prop;
    }
}
