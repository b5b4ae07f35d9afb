/*
 * Builds skill and talent descriptions as LPC values or formatted strings. Each method works only
 * from its arguments, and some also read the user's "level" attribute and the CALC_LEVEL_MAX_HP
 * formula. The two skill-prop methods return arrays of {level, prop} mappings. Each prop holds an
 * id followed by either a threshold-relative number or the placeholder "?". The talent text
 * methods clamp their level to 0..20 and fill localized L templates, some through
 * Logic.PropM.GetPropDesc. The two wheel methods clamp to 0..100 and return {level, content,
 * title} mappings: unlocked entries first, then upcoming ones in ascending level. No state is kept
 * between calls.
 */
using System;
using UnityEngine;

public partial class ScriptM
{ //object返回LPCValue
    /// <summary>
    /// Returns seven possible {level, prop} mappings, fewer at higher skill levels. The four scaled
    /// entries count only the levels past their own threshold, so skill_level 12 gives 360, 315, 60
    /// and "?". The fixed five-element entries at levels 10, 15 and 20 do not depend on
    /// skill_level.
    /// </summary>
    private static object CALC_STYX_KINGCRAB_PROP(int skill_level)
    {
        // Holds a fixed entry that has not been appended yet, so it can be placed after the
        // following scaled entry. It is null whenever nothing is pending.
        Logic.LPC.LPCValue result = null;
        var prop = Logic.LPC.LPCValueFactory.CreateArray();

        var prop_t = prop.AsArray;

        //100% [2768] 30% 木
        var item0_2 = Logic.LPC.LPCValueFactory.CreateArray();
        var item0 = Logic.LPC.LPCValueFactory.CreateMapping();
        item0_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));

        // Zero or negative levels get the string "?" instead of a number, so the prop array can
        // mix int and string values.
        if (skill_level > 0)
        {
            item0_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 30));
        }
        else
        {
            item0_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }

        item0.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1)); //需要达到技能1级才生效
        item0.AsMapping.Add("prop", item0_2);
        prop_t.Add(item0);

        //100% [2773] 45% 火
        var item1_2 = Logic.LPC.LPCValueFactory.CreateArray();
        var item1 = Logic.LPC.LPCValueFactory.CreateMapping();
        item1_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2773));

        // (skill_level - 5) * 45 counts only levels above 5; skill_level 8 gives 135.
        if (skill_level > 5)
        {
            item1_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 45));
        }
        else
        {
            item1_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }

        item1.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6)); //需要达到技能6级才生效
        item1.AsMapping.Add("prop", item1_2);
        prop_t.Add(item1);

        var item2_ = Logic.LPC.LPCValueFactory.CreateArray();
        var item2 = Logic.LPC.LPCValueFactory.CreateMapping();
        item2_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        item2_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        item2_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22056));
        item2_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        item2_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        item2.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10)); //需要达到技能10级才生效
        item2.AsMapping.Add("prop", item2_);
        result = item2;
        // Below 11 the level-10 entry is appended at once, ahead of the level-11 entry; from 11 on
        // it stays pending in result.
        if (skill_level < 11 && result != null)
        {
            prop_t.Add(result);
            result = null;
        }

        //100% [562] 30%
        var item3_2 = Logic.LPC.LPCValueFactory.CreateArray();
        var item3 = Logic.LPC.LPCValueFactory.CreateMapping();
        item3_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(562));

        if (skill_level > 10)
        {
            item3_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 30));
        }
        else
        {
            item3_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }

        item3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11)); //需要达到技能11级才生效
        item3.AsMapping.Add("prop", item3_2);
        prop_t.Add(item3);

        // True only for skill_level 11 to 14, when the level-10 entry is still pending; it then
        // lands after the level-11 entry. At 15 or above the next assignment replaces result, so
        // the level-10 entry does not appear in the output.
        if (skill_level < 15 && result != null)
        {
            prop_t.Add(result);
            result = null;
        }

        var item4_ = Logic.LPC.LPCValueFactory.CreateArray();
        var item4 = Logic.LPC.LPCValueFactory.CreateMapping();
        item4_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        item4_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        item4_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22056));
        item4_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        item4_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
        item4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15)); //需要达到技能15级才生效
        item4.AsMapping.Add("prop", item4_);
        result = item4;
        // Below 16 the level-15 entry goes in ahead of the level-16 entry; otherwise it waits in
        // result.
        if (skill_level < 16 && result != null)
        {
            prop_t.Add(result);
            result = null;
        }

        //15级起
        var item5_ = Logic.LPC.LPCValueFactory.CreateArray();
        var item5 = Logic.LPC.LPCValueFactory.CreateMapping();
        item5_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));

        if (skill_level > 15)
        {
            // Skill_level 18 gives (18 - 15) * 80 = 240.
            item5_.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 15) * 80));
        }
        else
        {
            item5_.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }

        item5.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16)); //需要达到技能16级才生效
        item5.AsMapping.Add("prop", item5_);
        prop_t.Add(item5);

        // Appends the pending level-15 entry after the level-16 one for skill_level 16 to 19; at
        // 20 or above it is not appended. Trace for 17: levels come out as 1, 6, 11, 16, 15, 20.
        if (skill_level < 20 && result != null)
        {
            prop_t.Add(result);
            result = null;
        }

        var item6_ = Logic.LPC.LPCValueFactory.CreateArray();
        var item6 = Logic.LPC.LPCValueFactory.CreateMapping();
        item6_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        item6_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        item6_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22056));
        item6_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        item6_.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        item6.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20)); //需要达到技能20级才生效
        item6.AsMapping.Add("prop", item6_);
        // The level-20 entry is always appended last and never goes through the pending step.
        prop_t.Add(item6);

        return prop;
    }

    /// <summary>
    /// Uses integer division, so the value rises by one every three steps. curStep 12 gives 14 / 3
    /// + 2 = 6, 13 and 14 give 7, and 16 gives 8. Below 12 the result is 0, so it jumps straight
    /// from 0 to 6.
    /// </summary>
    private static object CALC_SUBLIME_GROWTH_ADD(int curStep)
    {
        if (curStep >= 12)
        {
            return ((curStep + 2) / 3 + 2);
        }

        return 0;
    }

    /// <summary>
    /// Same layout and placement rules as CALC_STYX_KINGCRAB_PROP, with different ids and rates.
    /// The scaled values are skill_level * 40, (skill_level - 5) * 30, (skill_level - 10) * 40 and
    /// (skill_level - 15) * 30. The fixed entries sit at levels 10, 15 and 20.
    /// </summary>
    private static object CALC_SUCCUBUS_PROP(int skill_level)
    {
        Logic.LPC.LPCValue result = null;
        var prop = Logic.LPC.LPCValueFactory.CreateArray();

        var prop_t = prop.AsArray;

        //100% [2775] 40% 土
        var item0_2 = Logic.LPC.LPCValueFactory.CreateArray();
        var item0 = Logic.LPC.LPCValueFactory.CreateMapping();
        item0_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2775));
        if (skill_level > 0)
        {
            item0_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 40));
        }
        else
        {
            item0_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }

        item0.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1)); //需要达到技能1级才生效
        item0.AsMapping.Add("prop", item0_2);
        prop_t.Add(item0);

        //100% [496] 30% 水
        var item1 = Logic.LPC.LPCValueFactory.CreateArray();
        // Here item1 is the prop array and item1_2 the mapping, the reverse of the naming in the
        // other blocks.
        var item1_2 = Logic.LPC.LPCValueFactory.CreateMapping();
        item1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(496));

        if (skill_level > 5)
        {
            item1.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 30));
        }
        else
        {
            item1.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }

        item1_2.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6)); //需要达到技能6级才生效
        item1_2.AsMapping.Add("prop", item1);
        prop_t.Add(item1_2);

        //20% [4693 200 22120 1 (1,2,3) ] 金 御火
        var item2_2 = Logic.LPC.LPCValueFactory.CreateArray();
        var item2 = Logic.LPC.LPCValueFactory.CreateMapping();
        item2_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        item2_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        item2_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22120));
        item2_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        item2_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        item2.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10)); //需要达到技能10级才生效
        item2.AsMapping.Add("prop", item2_2);
        result = item2;

        // Below 11 the level-10 entry precedes the level-11 entry; otherwise it stays pending.
        if (skill_level < 11 && result != null)
        {
            prop_t.Add(result);
            result = null;
        }

        //100% [26] 40% 火
        var item3_2 = Logic.LPC.LPCValueFactory.CreateArray();
        var item3 = Logic.LPC.LPCValueFactory.CreateMapping();
        item3_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(26));

        if (skill_level > 10)
        {
            item3_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 40));
        }
        else
        {
            item3_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }

        item3.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11)); //需要达到技能11级才生效
        item3.AsMapping.Add("prop", item3_2);
        prop_t.Add(item3);

        // The pending level-10 entry follows level 11 only for skill_level 11 to 14. At 15 or
        // above the next assignment to result replaces it.
        if (skill_level < 15 && result != null)
        {
            prop_t.Add(result);
            result = null;
        }

        //20% [4693 200 22120 1 (1,2,3) ] 金 御2、水
        var item4_2 = Logic.LPC.LPCValueFactory.CreateArray();
        var item4 = Logic.LPC.LPCValueFactory.CreateMapping();
        item4_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        item4_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        item4_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22120));
        item4_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        item4_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
        item4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15)); //需要达到技能15级才生效
        item4.AsMapping.Add("prop", item4_2);
        result = item4;

        if (skill_level < 16 && result != null)
        {
            prop_t.Add(result);
            result = null;
        }

        //100% [527] 30% 木 15级起
        var item5_2 = Logic.LPC.LPCValueFactory.CreateArray();
        var item5 = Logic.LPC.LPCValueFactory.CreateMapping();
        item5_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(527));

        if (skill_level > 15)
        {
            item5_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 15) * 30));
        }
        else
        {
            item5_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }

        item5.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16)); //需要达到技能16级才生效
        item5.AsMapping.Add("prop", item5_2);
        prop_t.Add(item5);

        // The pending level-15 entry follows level 16 only for skill_level 16 to 19.
        if (skill_level < 20 && result != null)
        {
            prop_t.Add(result);
            result = null;
        }

        //20% [4693 200 22120 1 (1,2,3) ] 金 御3
        var item6_2 = Logic.LPC.LPCValueFactory.CreateArray();
        var item6 = Logic.LPC.LPCValueFactory.CreateMapping();
        item6_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        item6_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        item6_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22120));
        item6_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        item6_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        item6.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20)); //需要达到技能20级才生效
        item6.AsMapping.Add("prop", item6_2);
        prop_t.Add(item6);
        return prop;
    }

    //return LPCValue string
    private static object CALC_TALENT_CEREMONY_PRESIDE(int level)
    {
        string res = string.Empty;
        // Clamps to 0..20 before scaling, so level 25 counts as 20 and the value becomes 60f,
        // while negative levels give 0f. The pair [3607, 3 * level] is turned into text by
        // Logic.PropM.GetPropDesc and placed in the template.
        level = Math.Min(20, Math.Max(0, level));

        var p = Logic.LPC.LPCValueFactory.CreateArray();
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3607));
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3f * level));
        res = string.Format(L.CALC_TALENT_CEREMONY_PRESIDE_1, Logic.PropM.GetPropDesc(p));

        return res;
    }

    /// <summary>
    /// Concatenates three localized pieces from the clamped level: the level itself, 0.5% per level
    /// of the max HP for the user's level attribute, and 5 per level. Example: level 10 with max HP
    /// 2050 gives about 102.5, cast down to 102, plus 50 for the last piece.
    /// </summary>
    private static object CALC_TALENT_CRAZY_GROWTH(int level)
    {
        string res = string.Empty;
        int char_level = Logic.ME.user.QueryAttrib("level"); //第一个英雄的等级
        int level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", char_level);
        // Clamping comes after the HP lookup, so only the multiplier is capped, at 20 levels or
        // 10% of max HP.
        level = Math.Min(20, Math.Max(0, level));
        res = string.Format(L.CALC_TALENT_CRAZY_GROWTH_1, level);
        // The int cast truncates toward zero instead of rounding.
        res += string.Format(L.CALC_TALENT_CRAZY_GROWTH_2, (int)(0.005f * level * level_max_hp));
        res += string.Format(L.CALC_TALENT_CRAZY_GROWTH_3, 5 * level);
        return res;
    }

    /// <summary>
    /// Same computation and three-part string as CALC_TALENT_CRAZY_GROWTH, filled into this
    /// method's own L templates.
    /// </summary>
    private static object CALC_TALENT_DEATH_CULT(int level)
    {
        string res = string.Empty;
        int char_level = Logic.ME.user.QueryAttrib("level"); //第一个英雄的等级
        int level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", char_level);
        level = Math.Min(20, Math.Max(0, level));
        res = string.Format(L.CALC_TALENT_DEATH_CULT_1, level);
        res += string.Format(L.CALC_TALENT_DEATH_CULT_2, (int)(0.005f * level * level_max_hp));
        res += string.Format(L.CALC_TALENT_DEATH_CULT_3, 5 * level);
        return res;
    }

    /// <summary>
    /// Same pattern as CALC_TALENT_CEREMONY_PRESIDE with id 3603 at 2 per level, so level 20 gives
    /// 40f.
    /// </summary>
    private static object CALC_TALENT_FINANCIAL_EXPERTS(int level)
    {
        string res = string.Empty;
        level = Math.Min(20, Math.Max(0, level));

        var p = Logic.LPC.LPCValueFactory.CreateArray();
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3603));
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2f * level));
        res = string.Format(L.CALC_TALENT_FINANCIAL_EXPERTS_1, Logic.PropM.GetPropDesc(p));

        return res;
    }

    /// <summary>
    /// Passes both arguments straight to COST.GetFastUpgradeTalentCost and returns its result as
    /// object.
    /// </summary>
    private static object CALC_TALENT_GEM_COST(int iCurNum, int iVipLv)
    {
        return COST.GetFastUpgradeTalentCost(iCurNum, iVipLv);
    }

    /// <summary>
    /// Same computation and three-part string as CALC_TALENT_CRAZY_GROWTH, with its own templates.
    /// </summary>
    private static object CALC_TALENT_GOD_EDGE(int level)
    {
        string res = string.Empty;
        int char_level = Logic.ME.user.QueryAttrib("level"); //第一个英雄的等级
        int level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", char_level);
        level = Math.Min(20, Math.Max(0, level));
        res = string.Format(L.CALC_TALENT_GOD_EDGE_1, level);
        res += string.Format(L.CALC_TALENT_GOD_EDGE_2, (int)(0.005f * level * level_max_hp));
        res += string.Format(L.CALC_TALENT_GOD_EDGE_3, 5 * level);
        return res;
    }

    /// <summary>
    /// Same computation and three-part string as CALC_TALENT_CRAZY_GROWTH, with its own templates.
    /// </summary>
    private static object CALC_TALENT_HEART_SWARM(int level)
    {
        string res = string.Empty;
        int char_level = Logic.ME.user.QueryAttrib("level"); //第一个英雄的等级
        int level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", char_level);
        level = Math.Min(20, Math.Max(0, level));
        res = string.Format(L.CALC_TALENT_HEART_SWARM_1, level);
        res += string.Format(L.CALC_TALENT_HEART_SWARM_2, (int)(0.005f * level * level_max_hp));
        res += string.Format(L.CALC_TALENT_HEART_SWARM_3, 5 * level);
        return res;
    }

    /// <summary>
    /// Same computation and three-part string as CALC_TALENT_CRAZY_GROWTH, with its own templates.
    /// </summary>
    private static object CALC_TALENT_HEROIC_SPIRIT(int level)
    {
        string res = string.Empty;
        int char_level = Logic.ME.user.QueryAttrib("level"); //第一个英雄的等级
        int level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", char_level);
        level = Math.Min(20, Math.Max(0, level));
        res = string.Format(L.CALC_TALENT_HEROIC_SPIRIT_1, level);
        res += string.Format(L.CALC_TALENT_HEROIC_SPIRIT_2, (int)(0.005f * level * level_max_hp));
        res += string.Format(L.CALC_TALENT_HEROIC_SPIRIT_3, 5 * level);
        return res;
    }

    /// <summary>
    /// Same pattern as CALC_TALENT_CEREMONY_PRESIDE with id 3604 at 4 per level, so level 20 gives
    /// 80f.
    /// </summary>
    private static object CALC_TALENT_LANGUAGE_SACRED_TREE(int level)
    {
        string res = string.Empty;
        level = Math.Min(20, Math.Max(0, level));

        var p = Logic.LPC.LPCValueFactory.CreateArray();
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3604));
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4f * level));
        res = string.Format(L.CALC_TALENT_LANGUAGE_SACRED_TREE_1, Logic.PropM.GetPropDesc(p));

        return res;
    }

    /// <summary>
    /// Same pattern as CALC_TALENT_CEREMONY_PRESIDE with id 3602 at 1 per level, so level 20 gives
    /// 20f.
    /// </summary>
    private static object CALC_TALENT_LEARNING_MASTER(int level)
    {
        string res = string.Empty;
        level = Math.Min(20, Math.Max(0, level));

        var p = Logic.LPC.LPCValueFactory.CreateArray();
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3602));
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1f * level));
        res = string.Format(L.CALC_TALENT_LEARNING_MASTER_1, Logic.PropM.GetPropDesc(p));

        return res;
    }

    /// <summary>
    /// Same computation and three-part string as CALC_TALENT_CRAZY_GROWTH, with its own templates.
    /// </summary>
    private static object CALC_TALENT_LORD_CHAOS(int level)
    {
        string res = string.Empty;
        int char_level = Logic.ME.user.QueryAttrib("level"); //第一个英雄的等级
        int level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", char_level);
        level = Math.Min(20, Math.Max(0, level));
        res = string.Format(L.CALC_TALENT_LORD_CHAOS_1, level);
        res += string.Format(L.CALC_TALENT_LORD_CHAOS_2, (int)(0.005f * level * level_max_hp));
        res += string.Format(L.CALC_TALENT_LORD_CHAOS_3, 5 * level);
        return res;
    }

    /// <summary>
    /// Same pattern as CALC_TALENT_CEREMONY_PRESIDE with id 3609 at 3 per level.
    /// </summary>
    private static object CALC_TALENT_RICH_RESOURCES(int level)
    {
        string res = string.Empty;
        level = Math.Min(20, Math.Max(0, level));

        var p = Logic.LPC.LPCValueFactory.CreateArray();
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3609));
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3f * level));
        res = string.Format(L.CALC_TALENT_RICH_RESOURCES_1, Logic.PropM.GetPropDesc(p));

        return res;
    }

    /// <summary>
    /// Same pattern as CALC_TALENT_CEREMONY_PRESIDE with id 3606 at 3 per level.
    /// </summary>
    private static object CALC_TALENT_SCROLL_USE(int level)
    {
        string res = string.Empty;
        level = Math.Min(20, Math.Max(0, level));

        var p = Logic.LPC.LPCValueFactory.CreateArray();
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3606));
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3f * level));
        res = string.Format(L.CALC_TALENT_SCROLL_USE_1, Logic.PropM.GetPropDesc(p));

        return res;
    }

    /// <summary>
    /// Not clamped: skill_level 0 gives 30 and 10 gives 60, and negative input drops below 30.
    /// </summary>
    private static object CALC_TALENT_SKILL_MAX_LEVEL(int skill_level)
    {
        return skill_level * 3 + 30;
    }

    /// <summary>
    /// Same pattern as CALC_TALENT_CEREMONY_PRESIDE with id 3605 at 3 per level.
    /// </summary>
    private static object CALC_TALENT_SOUL_COLLECTION(int level)
    {
        string res = string.Empty;
        level = Math.Min(20, Math.Max(0, level));

        var p = Logic.LPC.LPCValueFactory.CreateArray();
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3605));
        p.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3f * level));
        res = string.Format(L.CALC_TALENT_SOUL_COLLECTION_1, Logic.PropM.GetPropDesc(p));

        return res;
    }

    /// <summary>
    /// Ten-level tiers with an inclusive lower bound, so level 45 returns 16000 and level 90
    /// returns 120000. Negative levels and levels of 100 or more return 0.
    /// </summary>
    private static object CALC_TALENT_UPGRADE_REQUEST(int level)
    {
        if (level >= 0 && level < 10)
            return 3000;
        if (level >= 10 && level < 20)
            return 5000;
        if (level >= 20 && level < 30)
            return 8000;
        if (level >= 30 && level < 40)
            return 12000;
        if (level >= 40 && level < 50)
            return 16000;
        if (level >= 50 && level < 60)
            return 20000;
        if (level >= 60 && level < 70)
            return 25000;
        if (level >= 70 && level < 80)
            return 40000;
        if (level >= 80 && level < 90)
            return 60000;
        if (level >= 90 && level < 100)
            return 120000;
        return 0;
    }

    /// <summary>
    /// Same computation and three-part string as CALC_TALENT_CRAZY_GROWTH, with its own templates.
    /// </summary>
    private static object CALC_TALENT_WAR_LEGENDS(int level)
    {
        string res = string.Empty;
        int char_level = Logic.ME.user.QueryAttrib("level"); //第一个英雄的等级
        int level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", char_level);
        level = Math.Min(20, Math.Max(0, level));
        res = string.Format(L.CALC_TALENT_WAR_LEGENDS_1, level);
        res += string.Format(L.CALC_TALENT_WAR_LEGENDS_2, (int)(0.005f * level * level_max_hp));
        res += string.Format(L.CALC_TALENT_WAR_LEGENDS_3, 5 * level);
        return res;
    }

    /// <summary>
    /// Lists the talent-wheel entries for a level: first the ones already unlocked, then, below
    /// level 100, the upcoming milestones. user_level is used only for the max HP lookup.
    /// </summary>
    private static object CALC_TALENT_WHEEL_DEFENSE(int level, int user_level)
    {
        var array_result = Logic.LPC.LPCValueFactory.CreateArray();
        int level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level); //用主角的血量和level
        // Clamping to 0..100 keeps every level / 10 index below in 0..10, matching the
        // eleven-element lookup tables.
        level = Math.Min(100, Math.Max(0, level));
        // A piecewise rate over five 20-level bands at 0.25%, 0.40%, 0.55%, 0.70% and 0.85% per
        // level. Level 45 gives 20 * 0.0025 + 20 * 0.004 + 5 * 0.0055 = 0.1575, and level 100
        // reaches 0.55.
        float add_persent = 0.0025f * Math.Min(20, level)
                            + 0.0040f * Math.Min(20, Math.Max(level - 20, 0))
                            + 0.0055f * Math.Min(20, Math.Max(level - 40, 0))
                            + 0.0070f * Math.Min(20, Math.Max(level - 60, 0))
                            + 0.0085f * Math.Min(20, Math.Max(level - 80, 0));
        // With max HP 10000 at level 45 this is about 1575 before the cast truncates it.
        int add_hp = (int)(level_max_hp * add_persent);

        string tips = string.Format(L.CALC_TALENT_WHEEL_DEFENSE_1, add_hp);
        string title = L.CALC_TALENT_WHEEL_DEFENSE_2;
        var result = Logic.LPC.LPCValueFactory.CreateMapping();
        // The level-0 entry is added for every level, so the array is never empty.
        result.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(0));
        result.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
        result.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
        array_result.AsArray.Add(result);

        int open_level = 0;
        if (level >= 30)
        {
            // Indexed by level / 10: levels 30-39 give 5, 40-59 give 10, and level 100 gives 35.
            // This entry is appended before the level-10 one, so the unlocked entries are not in
            // level order.
            open_level = new int[]
            {0, 0, 0, 5, 10, 10, 15, 20, 25, 30, 35}[level / 10];
            tips = L.CALC_TALENT_WHEEL_DEFENSE_3 + open_level;
            title = L.CALC_TALENT_WHEEL_DEFENSE_4;
            result = Logic.LPC.LPCValueFactory.CreateMapping();
            result.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
            result.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
            result.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
            array_result.AsArray.Add(result);
        }

        if (level >= 10)
        {
            // Levels 10-19 give 1 and 50-59 give 5. From there the count adds 2 per ten levels,
            // reaching 15 at level 100.
            open_level = new int[]
            {0, 1, 2, 3, 4, 5, 7, 9, 11, 13, 15}[level / 10];
            tips = L.CALC_TALENT_WHEEL_DEFENSE_5 + open_level;
            title = L.CALC_TALENT_WHEEL_DEFENSE_6;
            result = Logic.LPC.LPCValueFactory.CreateMapping();
            result.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
            result.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
            result.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
            array_result.AsArray.Add(result);
        }

        // The level-50 entry has fixed text with no number appended.
        if (level >= 50)
        {
            tips = L.CALC_TALENT_WHEEL_DEFENSE_7;
            title = L.CALC_TALENT_WHEEL_DEFENSE_8;
            result = Logic.LPC.LPCValueFactory.CreateMapping();
            result.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(50));
            result.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
            result.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
            array_result.AsArray.Add(result);
        }

        // The next milestone of this kind: below 30 it points to 30, 30-39 to 40, and 40-59 to 60.
        // From 60 on it points to the next multiple of ten, and both 90-99 and 100 give 100.
        int nextLv = new int[]
        {30, 30, 30, 40, 60, 60, 70, 80, 90, 100, 100}[level / 10];
        tips = L.CALC_TALENT_WHEEL_DEFENSE_9;
        title = L.CALC_TALENT_WHEEL_DEFENSE_10;
        var nextEntry = Logic.LPC.LPCValueFactory.CreateMapping();
        nextEntry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(nextLv));
        nextEntry.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
        nextEntry.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));

        // Always the next multiple of ten, so level 45 gives 50 and level 50 gives 60. Its count
        // is 1 below level 50 and 2 from 50 on.
        int nextNextLv = ((level / 10 + 1) * 10);
        open_level = new int[] {1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2}[level / 10];
        tips = L.CALC_TALENT_WHEEL_DEFENSE_11 + open_level;
        title = L.CALC_TALENT_WHEEL_DEFENSE_12;
        var nextNextEntry = Logic.LPC.LPCValueFactory.CreateMapping();
        nextNextEntry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(nextNextLv));
        nextNextEntry.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
        nextNextEntry.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));

        // Fixed milestone at 50, appended only while level is below it.
        int lv = 50;
        tips = L.CALC_TALENT_WHEEL_DEFENSE_13;
        title = L.CALC_TALENT_WHEEL_DEFENSE_14;
        var fixedEntry = Logic.LPC.LPCValueFactory.CreateMapping();
        fixedEntry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(lv));
        fixedEntry.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
        fixedEntry.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));

        // At 100 every milestone is reached, so only the unlocked entries are returned and the
        // three entries built above are dropped.
        if (level >= 100)
        {
            return array_result;
        }

        // The three branches keep the upcoming entries in ascending level. Level 15: nextLv 30
        // exceeds nextNextLv 20, giving 20, 30, 50. Level 25: both are 30, so the else branch
        // gives 30, 30, 50. Level 45: nextLv 60 and nextNextLv 50, giving 50, 50, 60.
        if (level < lv)
        {
            if (nextLv > nextNextLv && nextLv < lv)
            {
                array_result.AsArray.Add(nextNextEntry);
                array_result.AsArray.Add(nextEntry);
                array_result.AsArray.Add(fixedEntry);
            }
            else if (nextLv > lv && nextNextLv == lv)
            {
                array_result.AsArray.Add(nextNextEntry);
                array_result.AsArray.Add(fixedEntry);
                array_result.AsArray.Add(nextEntry);
            }
            else
            {
                array_result.AsArray.Add(nextEntry);
                array_result.AsArray.Add(nextNextEntry);
                array_result.AsArray.Add(fixedEntry);
            }
        }
        else
        {
            // From 50 to 99 the level-50 milestone is already unlocked, and nextLv equals
            // nextNextLv here, for example 60 and 60 at level 55.
            array_result.AsArray.Add(nextEntry);
            array_result.AsArray.Add(nextNextEntry);
        }

        return array_result;
    }

    /// <summary>
    /// Same construction as CALC_TALENT_WHEEL_DEFENSE with its own texts and tables. The third
    /// unlocked entry and the fixed milestone sit at level 40. The level-30 count is 5 for levels
    /// 30-49, and nextLv jumps from 30 to 50 for levels 30-49.
    /// </summary>
    private static object CALC_TALENT_WHEEL_INTELLIGENCE(int level, int user_level)
    {
        var array_result = Logic.LPC.LPCValueFactory.CreateArray();
        int level_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level); //用主角的血量和level
        level = Math.Min(100, Math.Max(0, level));
        float add_persent = 0.0025f * Math.Min(20, level)
                            + 0.0040f * Math.Min(20, Math.Max(level - 20, 0))
                            + 0.0055f * Math.Min(20, Math.Max(level - 40, 0))
                            + 0.0070f * Math.Min(20, Math.Max(level - 60, 0))
                            + 0.0085f * Math.Min(20, Math.Max(level - 80, 0));
        int add_hp = (int)(level_max_hp * add_persent);

        string tips = string.Format(L.CALC_TALENT_WHEEL_INTELLIGENCE_1, add_hp);
        string title = L.CALC_TALENT_WHEEL_INTELLIGENCE_2;
        var result = Logic.LPC.LPCValueFactory.CreateMapping();
        result.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(0));
        result.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
        result.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
        array_result.AsArray.Add(result);

        int open_level = 0;
        if (level >= 30)
        {
            open_level = new int[]
            {0, 0, 0, 5, 5, 10, 15, 20, 25, 30, 35}[level / 10];
            tips = L.CALC_TALENT_WHEEL_INTELLIGENCE_3 + open_level;
            title = L.CALC_TALENT_WHEEL_INTELLIGENCE_4;
            result = Logic.LPC.LPCValueFactory.CreateMapping();
            result.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
            result.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
            result.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
            array_result.AsArray.Add(result);
        }

        if (level >= 10)
        {
            open_level = new int[]
            {0, 1, 2, 3, 4, 5, 7, 9, 11, 13, 15}[level / 10];
            tips = L.CALC_TALENT_WHEEL_INTELLIGENCE_5 + open_level;
            title = L.CALC_TALENT_WHEEL_INTELLIGENCE_6;
            result = Logic.LPC.LPCValueFactory.CreateMapping();
            result.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
            result.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
            result.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
            array_result.AsArray.Add(result);
        }

        // This entry unlocks at 40, not at 50 as in the defense variant.
        if (level >= 40)
        {
            tips = L.CALC_TALENT_WHEEL_INTELLIGENCE_7;
            title = L.CALC_TALENT_WHEEL_INTELLIGENCE_8;
            result = Logic.LPC.LPCValueFactory.CreateMapping();
            result.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(40));
            result.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
            result.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
            array_result.AsArray.Add(result);
        }

        int nextLv = new int[]
        {30, 30, 30, 50, 50, 60, 70, 80, 90, 100, 100}[level / 10];
        tips = L.CALC_TALENT_WHEEL_INTELLIGENCE_9;
        title = L.CALC_TALENT_WHEEL_INTELLIGENCE_10;
        var nextEntry = Logic.LPC.LPCValueFactory.CreateMapping();
        nextEntry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(nextLv));
        nextEntry.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
        nextEntry.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));

        int nextNextLv = ((level / 10 + 1) * 10);
        open_level = new int[] {1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2}[level / 10];
        tips = L.CALC_TALENT_WHEEL_INTELLIGENCE_11 + open_level;
        title = L.CALC_TALENT_WHEEL_INTELLIGENCE_12;
        var nextNextEntry = Logic.LPC.LPCValueFactory.CreateMapping();
        nextNextEntry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(nextNextLv));
        nextNextEntry.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
        nextNextEntry.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));

        int lv = 40;
        tips = L.CALC_TALENT_WHEEL_INTELLIGENCE_13;
        title = L.CALC_TALENT_WHEEL_INTELLIGENCE_14;
        var fixedEntry = Logic.LPC.LPCValueFactory.CreateMapping();
        fixedEntry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(lv));
        fixedEntry.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(tips));
        fixedEntry.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));

        if (level >= 100)
        {
            return array_result;
        }

        // Level 35: nextLv 50 and nextNextLv 40, so the second branch gives 40, 40, 50. Level 15
        // goes through the first branch and gives 20, 30, 40.
        if (level < lv)
        {
            if (nextLv > nextNextLv && nextLv < lv)
            {
                array_result.AsArray.Add(nextNextEntry);
                array_result.AsArray.Add(nextEntry);
                array_result.AsArray.Add(fixedEntry);
            }
            else if (nextLv > lv && nextNextLv == lv)
            {
                array_result.AsArray.Add(nextNextEntry);
                array_result.AsArray.Add(fixedEntry);
                array_result.AsArray.Add(nextEntry);
            }
            else
            {
                array_result.AsArray.Add(nextEntry);
                array_result.AsArray.Add(nextNextEntry);
                array_result.AsArray.Add(fixedEntry);
            }
        }
        else
        {
            // From 40 to 99 the level-40 milestone is already unlocked; at level 45 both upcoming
            // entries sit at 50.
            array_result.AsArray.Add(nextEntry);
            array_result.AsArray.Add(nextNextEntry);
        }

        return array_result;
    }
}
