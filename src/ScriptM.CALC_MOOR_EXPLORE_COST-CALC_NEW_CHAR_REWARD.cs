/*
 * Builds LPC mappings and arrays for several lookups: a cost and tag chosen by a count, a six-row
 * reward list for each day 1 to 7, level-by-level property tables for two skills, and six item
 * rewards read from item bases. Each method is static, takes at most one int, and returns a newly
 * built LPCValue typed as object, so callers must cast it back. The two property-table methods
 * follow one pattern. Stat entries carry a value computed from skill_level, or "?" below their
 * threshold, and bonus entries pass through a local that decides where, or whether, they land. No
 * state is kept between calls.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public partial class ScriptM
{
    // 计算雪原探宝花费
    private static object CALC_MOOR_EXPLORE_COST(int times)
    {
        // The result is a mapping with the keys "cost" and "tag", picked by the band times falls
        // in. The bands are 1, 2, 3, 4, 5–10, 11–15, 16–20 and 21 or more, so times = 12 picks
        // MOOR_EXPLORE_11_TO_15 with the _6 tag.
        LPCValue reMap = LPCValueFactory.CreateMapping();
        if (times == 1)
        {
            reMap.AsMapping.Add("cost", LPCValueFactory.Create(COST.MOOR_EXPLORE_1));
            reMap.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_MOOR_EXPLORE_COST_1));
        }
        else if (times == 2)
        {
            reMap.AsMapping.Add("cost", LPCValueFactory.Create(COST.MOOR_EXPLORE_2));
            reMap.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_MOOR_EXPLORE_COST_2));
        }
        else if (times == 3)
        {
            reMap.AsMapping.Add("cost", LPCValueFactory.Create(COST.MOOR_EXPLORE_3));
            reMap.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_MOOR_EXPLORE_COST_3));
        }
        else if (times == 4)
        {
            reMap.AsMapping.Add("cost", LPCValueFactory.Create(COST.MOOR_EXPLORE_4));
            reMap.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_MOOR_EXPLORE_COST_4));
        }
        else if (times >= 5 && times <= 10)
        {
            // Every count from 5 through 10 shares this fifth tier, so the cost stays the same
            // across that range.
            reMap.AsMapping.Add("cost", LPCValueFactory.Create(COST.MOOR_EXPLORE_5));
            reMap.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_MOOR_EXPLORE_COST_5));
        }
        else if (times >= 11 && times <= 15)
        {
            reMap.AsMapping.Add("cost", LPCValueFactory.Create(COST.MOOR_EXPLORE_11_TO_15));
            reMap.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_MOOR_EXPLORE_COST_6));
        }
        else if (times >= 16 && times <= 20)
        {
            reMap.AsMapping.Add("cost", LPCValueFactory.Create(COST.MOOR_EXPLORE_16_TO_20));
            reMap.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_MOOR_EXPLORE_COST_7));
        }
        else if (times >= 21)
        {
            reMap.AsMapping.Add("cost", LPCValueFactory.Create(COST.MOOR_EXPLORE_21_TO));
            reMap.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_MOOR_EXPLORE_COST_7));
        }
        else
        {
            // Only zero and negative counts reach this branch. The method then returns null
            // instead of a mapping, so callers must check before reading "cost" or "tag".
            reMap = null;
        }

        return reMap;
    }

    private static object CALC_MORROW_REWARD(int dayNum)
    {
        // Returns an array of reward mappings with the keys type, icon and desc. A day outside 1
        // to 7 returns the empty array at once, not null.
        LPCValue reArr = LPCValueFactory.CreateArray();
        List<string[]> list = null;
        if (dayNum < 1 || dayNum > 7)
        {
            return reArr;
        }

        // Each day adds six rows of type, icon and description in a fixed order. Every row's type
        // is "item". The second element is a literal key on every row except day 1's first row,
        // which takes it from L.CALC_MORROW_REWARD_22.
        if (dayNum == 1)
        {
            list = new List<string[]>();
            list.Add(new string[] { "item", L.CALC_MORROW_REWARD_22, L.CALC_MORROW_REWARD_1 });
            list.Add(new string[] { "item", "gem", L.CALC_MORROW_REWARD_2 });
            list.Add(new string[] { "item", "money", L.CALC_MORROW_REWARD_3 });
            list.Add(new string[] { "item", "rep", L.CALC_MORROW_REWARD_4 });
            list.Add(new string[] { "item", "faith", L.CALC_MORROW_REWARD_5 });
            list.Add(new string[] { "item", "lineage_point", L.CALC_MORROW_REWARD_6 });
        }
        else if (dayNum == 2)
        {
            list = new List<string[]>();
            list.Add(new string[] { "item", "bsp", L.CALC_MORROW_REWARD_7 });
            list.Add(new string[] { "item", "sp", L.CALC_MORROW_REWARD_8 });
            list.Add(new string[] { "item", "money", L.CALC_MORROW_REWARD_9 });
            list.Add(new string[] { "item", "rep", L.CALC_MORROW_REWARD_4 });
            list.Add(new string[] { "item", "faith", L.CALC_MORROW_REWARD_5 });
            list.Add(new string[] { "item", "lineage_point", L.CALC_MORROW_REWARD_6 });
        }
        else if (dayNum == 3)
        {
            list = new List<string[]>();
            list.Add(new string[] { "item", "gem", L.CALC_MORROW_REWARD_10 });
            list.Add(new string[] { "item", "money", L.CALC_MORROW_REWARD_9 });
            list.Add(new string[] { "item", "talent", L.CALC_MORROW_REWARD_11 });
            list.Add(new string[] { "item", "sp", L.CALC_MORROW_REWARD_8 });
            list.Add(new string[] { "item", "rep", L.CALC_MORROW_REWARD_4 });
            list.Add(new string[] { "item", "totem_chip", L.CALC_MORROW_REWARD_12 });
        }
        else if (dayNum == 4)
        {
            list = new List<string[]>();
            list.Add(new string[] { "item", "money", L.CALC_MORROW_REWARD_9 });
            list.Add(new string[] { "item", "totem_chip", L.CALC_MORROW_REWARD_12 });
            list.Add(new string[] { "item", "bsp", L.CALC_MORROW_REWARD_7 });
            list.Add(new string[] { "item", "rep", L.CALC_MORROW_REWARD_4 });
            list.Add(new string[] { "item", "faith", L.CALC_MORROW_REWARD_5 });
            list.Add(new string[] { "item", "lineage_point", L.CALC_MORROW_REWARD_6 });
        }
        else if (dayNum == 5)
        {
            list = new List<string[]>();
            list.Add(new string[] { "item", "gem", L.CALC_MORROW_REWARD_13 });
            list.Add(new string[] { "item", "money", L.CALC_MORROW_REWARD_14 });
            list.Add(new string[] { "item", "talent", L.CALC_MORROW_REWARD_15 });
            list.Add(new string[] { "item", "rep", L.CALC_MORROW_REWARD_16 });
            list.Add(new string[] { "item", "faith", L.CALC_MORROW_REWARD_17 });
            list.Add(new string[] { "item", "lineage_point", L.CALC_MORROW_REWARD_18 });
        }
        else if (dayNum == 6)
        {
            list = new List<string[]>();
            list.Add(new string[] { "item", "bsp", L.CALC_MORROW_REWARD_19 });
            list.Add(new string[] { "item", "sp", L.CALC_MORROW_REWARD_20 });
            list.Add(new string[] { "item", "money", L.CALC_MORROW_REWARD_14 });
            list.Add(new string[] { "item", "totem_chip", L.CALC_MORROW_REWARD_12 });
            list.Add(new string[] { "item", "faith", L.CALC_MORROW_REWARD_17 });
            list.Add(new string[] { "item", "lineage_point", L.CALC_MORROW_REWARD_18 });
        }
        else if (dayNum == 7)
        {
            list = new List<string[]>();
            list.Add(new string[] { "item", "activity_26", L.CALC_MORROW_REWARD_21 });
            list.Add(new string[] { "item", "money", L.CALC_MORROW_REWARD_14 });
            list.Add(new string[] { "item", "talent", L.CALC_MORROW_REWARD_15 });
            list.Add(new string[] { "item", "rep", L.CALC_MORROW_REWARD_16 });
            list.Add(new string[] { "item", "faith", L.CALC_MORROW_REWARD_17 });
            list.Add(new string[] { "item", "lineage_point", L.CALC_MORROW_REWARD_18 });
        }

        // dayNum is already limited to 1–7 and each of those values fills the list, so the loop
        // runs six times for any valid day.
        if (list != null && list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                LPCValue vMap = LPCValueFactory.CreateMapping();
                string[] vArr = list[i];
                // The length checks map elements 0, 1 and 2 to type, icon and desc, and leave out
                // a key when a row is shorter. Every row built above has three elements, so all
                // three keys are set.
                if (vArr.Length > 0)
                {
                    vMap.AsMapping.Add("type", LPCValueFactory.Create(vArr[0]));
                }
                if (vArr.Length > 1)
                {
                    vMap.AsMapping.Add("icon", LPCValueFactory.Create(vArr[1]));
                }
                if (vArr.Length > 2)
                {
                    vMap.AsMapping.Add("desc", LPCValueFactory.Create(vArr[2]));
                }

                // Rows are appended in list order, so the output keeps the order in which the
                // day's branch added them.
                reArr.AsArray.Add(vMap);

            }
        }

        return reArr;
    }

    /// <summary>
    /// Returns an array of mappings, each with a fixed "level" and a "prop" array. Stat entries sit
    /// at levels 1, 6, 11, 16, 21, 26 and 31, and bonus entries at 10, 15, 20, 25, 30 and 35. Which
    /// bonus entries appear, and where, depends on skill_level.
    /// </summary>
    private static object CALC_NAGHTMARE_PROP(int skill_level)
    {
        // Holds the latest bonus entry until it is placed. A bonus at level L goes before the L+1
        // stat entry when skill_level <= L. It goes after that stat entry when skill_level is L+1
        // to L+4. It is dropped when skill_level >= L+5, because the next bonus overwrites tMap.
        // For skill_level 17, the level-10 bonus is dropped and the level-15 bonus lands after the
        // level-16 stat.
        LPCValue tMap = null;

        LPCValue reArr = LPCValueFactory.CreateArray();
        LPCArray reLPCArr = reArr.AsArray;

        LPCValue arr1 = LPCValueFactory.CreateArray();
        LPCValue map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(2768));          // 攻击
        // The value grows with levels past the threshold; skill_level 23 gives 23 * 60 = 1380. At
        // zero or below the value is the string "?", so the second prop element may be an int or a
        // string.
        if (skill_level > 0)
        {
            arr1.AsArray.Add(LPCValueFactory.Create(skill_level * 60));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }

        // The "level" value is a constant for each entry and does not change with skill_level;
        // only the prop value does.
        map1.AsMapping.Add("level", LPCValueFactory.Create(1));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);


        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(2980));          // attack_time（攻击时间）
        if (skill_level > 5)
        {
            // skill_level 23 gives (23 - 5) * 40 = 720. Levels up to 5 get "?".
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 40));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }

        map1.AsMapping.Add("level", LPCValueFactory.Create(6));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);
 

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22152));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最大的真实额外属性

        // The bonus arrays at the different levels differ only in their last element, which rises
        // from 1 at level 10 to 6 at level 35.
        map1.AsMapping.Add("level", LPCValueFactory.Create(10));
        map1.AsMapping.Add("prop", arr1);
        tMap = map1;
        // At skill_level 10 or below, the level-10 bonus is listed ahead of the level-11 stat and
        // tMap is cleared, so the later check skips it. tMap was just assigned, so the inner null
        // test always passes here.
        if (skill_level < 11)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }


        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(3));          // dodge
        if (skill_level > 10)
        {
            // skill_level 23 gives (23 - 10) * 60 = 780. Levels up to 10 get "?".
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 60));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }

        map1.AsMapping.Add("level", LPCValueFactory.Create(11));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);

        // tMap is still set here only when skill_level is at least 11. Levels 11 to 14 place the
        // level-10 bonus after the level-11 stat. From 15 up, the bonus is lost when tMap is
        // reassigned below.
        if (skill_level < 15)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22152));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(2));             // 最大的真实额外属性

        map1.AsMapping.Add("level", LPCValueFactory.Create(15));
        map1.AsMapping.Add("prop", arr1);
        // This replaces a pending level-10 bonus, which is still pending only when skill_level >=
        // 15.
        tMap = map1;
        if (skill_level < 16)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(2978));          // hit（命中）
        if (skill_level > 15)
        {
            // skill_level 23 gives (23 - 15) * 60 = 480.
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 60));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }

        map1.AsMapping.Add("level", LPCValueFactory.Create(16));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);

        if (skill_level < 20)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22152));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(3));             // 最大的真实额外属性

        map1.AsMapping.Add("level", LPCValueFactory.Create(20));
        map1.AsMapping.Add("prop", arr1);
        tMap = map1;
        if (skill_level < 21)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(2787));          // magic_hit（魔法命中）
        if (skill_level > 20)
        {
            // The rate here is 30 per level, so skill_level 23 gives (23 - 20) * 30 = 90.
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }

        map1.AsMapping.Add("level", LPCValueFactory.Create(21));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);

        if (skill_level < 25)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22152));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(4));             // 最大的真实额外属性

        map1.AsMapping.Add("level", LPCValueFactory.Create(25));
        map1.AsMapping.Add("prop", arr1);
        tMap = map1;
        if (skill_level < 26)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(2981));          // defence_time（防御时间）
        if (skill_level > 25)
        {
            // (skill_level - 25) * 120, so level 28 gives 360. At level 23 this entry still shows
            // "?".
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 120));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }

        map1.AsMapping.Add("level", LPCValueFactory.Create(26));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);
 
        if (skill_level < 30)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }


        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22152));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(5));             // 最大的真实额外属性

        map1.AsMapping.Add("level", LPCValueFactory.Create(30));
        map1.AsMapping.Add("prop", arr1);
        tMap = map1;
        if (skill_level < 31)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(2979));          // recover_time（恢复时间）
        if (skill_level > 30)
        {
            // 240 per level past 30, so level 33 gives 720.
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 240));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }

        map1.AsMapping.Add("level", LPCValueFactory.Create(31));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);

        // At skill_level 35 or more, the pending level-30 bonus is never added, because nothing
        // after this places tMap.
        if (skill_level < 35)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22152));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(6));             // 最大的真实额外属性

        map1.AsMapping.Add("level", LPCValueFactory.Create(35));
        map1.AsMapping.Add("prop", arr1);
        // The level-35 bonus is appended directly, not through tMap, so it is the last entry at
        // every skill_level.
        reLPCArr.Add(map1);
        
        return reArr;
    }

    // 计算亡灵术士的攻防属性
    private static object CALC_NECROMANCER_PROP(int skill_level)
    {
        LPCValue tMap = null;

        LPCValue reArr = LPCValueFactory.CreateArray();
        LPCArray reLPCArr = reArr.AsArray;

        LPCValue arr1 = LPCValueFactory.CreateArray();
        LPCValue map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(2775));          // 攻击
        if (skill_level > 0)
        {
            // At 40 per level, skill_level 12 gives 480. The same level gives attack_time (12 - 5)
            // * 30 = 210 and dodge (12 - 10) * 30 = 60, while the later stats show "?".
            arr1.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }
        

        map1.AsMapping.Add("level", LPCValueFactory.Create(1));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);


        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(520));          // attack_time（攻击时间）
        if (skill_level > 5)
        {
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }
        

        map1.AsMapping.Add("level", LPCValueFactory.Create(6));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);
        

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22138));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最大的真实额外属性

        map1.AsMapping.Add("level", LPCValueFactory.Create(10));
        map1.AsMapping.Add("prop", arr1);
        tMap = map1;
        // Bonus placement is decided at the same thresholds as in CALC_NAGHTMARE_PROP. At level 10
        // or below this bonus goes before the level-11 stat.
        if (skill_level < 11)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }


        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(2996));          // dodge（闪避）
        if (skill_level > 10)
        {
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }
        
        map1.AsMapping.Add("level", LPCValueFactory.Create(11));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);

        // Levels 11 to 14 place the level-10 bonus after the level-11 stat. From 15 up it is
        // overwritten below and left out.
        if (skill_level < 15)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }
        

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22138));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(2));             // 最大的真实额外属性

        map1.AsMapping.Add("level", LPCValueFactory.Create(15));
        map1.AsMapping.Add("prop", arr1);
        tMap = map1;
        if (skill_level < 16)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }
        

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(527));          // hit（命中）
        if (skill_level > 15)
        {
            // skill_level 18 gives (18 - 15) * 60 = 180.
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 60));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }
        

        map1.AsMapping.Add("level", LPCValueFactory.Create(16));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);

        if (skill_level < 20)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }
        

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22138));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(3));             // 最大的真实额外属性

        map1.AsMapping.Add("level", LPCValueFactory.Create(20));
        map1.AsMapping.Add("prop", arr1);
        tMap = map1;
        if (skill_level < 21)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }


        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(26));          // damage_r（伤害百分比）
        if (skill_level > 20)
        {
            // skill_level 22 gives (22 - 20) * 50 = 100.
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 50));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }
        
        

        map1.AsMapping.Add("level", LPCValueFactory.Create(21));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);

        if (skill_level < 25)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }
        

        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22138));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(4));             // 最大的真实额外属性

        map1.AsMapping.Add("level", LPCValueFactory.Create(25));
        map1.AsMapping.Add("prop", arr1);
        tMap = map1;
        if (skill_level < 26)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }


        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(2866));          // magic_hit（魔法命中）
        if (skill_level > 25)
        {
            // skill_level 27 gives (27 - 25) * 30 = 60.
            arr1.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
        }
        else
        {
            arr1.AsArray.Add(LPCValueFactory.Create("?"));
        }


        map1.AsMapping.Add("level", LPCValueFactory.Create(26));
        map1.AsMapping.Add("prop", arr1);
        reLPCArr.Add(map1);

        // From skill_level 30 up, the level-25 bonus is dropped, since nothing after this places
        // tMap.
        if (skill_level < 30)
        {
            if (tMap != null)
            {
                reLPCArr.Add(tMap);
                tMap = null;
            }
        }


        arr1 = LPCValueFactory.CreateArray();
        map1 = LPCValueFactory.CreateMapping();
        arr1.AsArray.Add(LPCValueFactory.Create(4693));          // 是否升级额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(200));           // 达到该级可额外获得的概率
        arr1.AsArray.Add(LPCValueFactory.Create(22138));         // 额外属性的类型
        arr1.AsArray.Add(LPCValueFactory.Create(1));             // 最小的真实额外属性
        arr1.AsArray.Add(LPCValueFactory.Create(5));             // 最大的真实额外属性

        map1.AsMapping.Add("level", LPCValueFactory.Create(30));
        map1.AsMapping.Add("prop", arr1);
        // The level-30 bonus goes straight into the array and always ends it.
        reLPCArr.Add(map1);

        return reArr;
    }

    /// <summary>
    /// Builds six reward mappings, one for each item base id from 52288 to 52293, in that order.
    /// </summary>
    private static object CALC_NEW_CHAR_REWARD()
    {
        LPCValue reArr = LPCValueFactory.CreateArray();

        LPCValue tMap = LPCValueFactory.CreateMapping();
        Dbase vBase = PropertyM.QueryItemBase(52288);
        // desc joins a fixed prefix, the item's name, level_request formatted into
        // L.CALC_NEW_CHAR_REWARD_1, and the item's desc. A missing name or desc falls back to an
        // empty string, and a missing level_request to 0.
        string title = "[e4751b]" + vBase.Query("name", string.Empty) + string.Format(L.CALC_NEW_CHAR_REWARD_1, vBase.Query("level_request", 0)) + vBase.Query("desc", string.Empty);
        tMap.AsMapping.Add("type", LPCValueFactory.Create("item"));
        // icon is read with an int default of 0, unlike the string keys used as icons in
        // CALC_MORROW_REWARD.
        tMap.AsMapping.Add("icon", LPCValueFactory.Create(vBase.Query("icon", 0)));
        tMap.AsMapping.Add("desc", LPCValueFactory.Create(title));
        reArr.AsArray.Add(tMap);

        // Each later block repeats the first with the next id. Because tMap, vBase and title are
        // reused, each block must create a new mapping before adding keys, or it would add to the
        // entry already stored.
        tMap = LPCValueFactory.CreateMapping();
        vBase = PropertyM.QueryItemBase(52289);
        title = "[e4751b]" + vBase.Query("name", string.Empty) + string.Format(L.CALC_NEW_CHAR_REWARD_1, vBase.Query("level_request", 0)) + vBase.Query("desc", string.Empty);
        tMap.AsMapping.Add("type", LPCValueFactory.Create("item"));
        tMap.AsMapping.Add("icon", LPCValueFactory.Create(vBase.Query("icon", 0)));
        tMap.AsMapping.Add("desc", LPCValueFactory.Create(title));
        reArr.AsArray.Add(tMap);

        tMap = LPCValueFactory.CreateMapping();
        vBase = PropertyM.QueryItemBase(52290);
        title = "[e4751b]" + vBase.Query("name", string.Empty) + string.Format(L.CALC_NEW_CHAR_REWARD_1, vBase.Query("level_request", 0)) + vBase.Query("desc", string.Empty);
        tMap.AsMapping.Add("type", LPCValueFactory.Create("item"));
        tMap.AsMapping.Add("icon", LPCValueFactory.Create(vBase.Query("icon", 0)));
        tMap.AsMapping.Add("desc", LPCValueFactory.Create(title));
        reArr.AsArray.Add(tMap);

        tMap = LPCValueFactory.CreateMapping();
        vBase = PropertyM.QueryItemBase(52291);
        title = "[e4751b]" + vBase.Query("name", string.Empty) + string.Format(L.CALC_NEW_CHAR_REWARD_1, vBase.Query("level_request", 0)) + vBase.Query("desc", string.Empty);
        tMap.AsMapping.Add("type", LPCValueFactory.Create("item"));
        tMap.AsMapping.Add("icon", LPCValueFactory.Create(vBase.Query("icon", 0)));
        tMap.AsMapping.Add("desc", LPCValueFactory.Create(title));
        reArr.AsArray.Add(tMap);

        tMap = LPCValueFactory.CreateMapping();
        vBase = PropertyM.QueryItemBase(52292);
        title = "[e4751b]" + vBase.Query("name", string.Empty) + string.Format(L.CALC_NEW_CHAR_REWARD_1, vBase.Query("level_request", 0)) + vBase.Query("desc", string.Empty);
        tMap.AsMapping.Add("type", LPCValueFactory.Create("item"));
        tMap.AsMapping.Add("icon", LPCValueFactory.Create(vBase.Query("icon", 0)));
        tMap.AsMapping.Add("desc", LPCValueFactory.Create(title));
        reArr.AsArray.Add(tMap);

        tMap = LPCValueFactory.CreateMapping();
        vBase = PropertyM.QueryItemBase(52293);
        title = "[e4751b]" + vBase.Query("name", string.Empty) + string.Format(L.CALC_NEW_CHAR_REWARD_1, vBase.Query("level_request", 0)) + vBase.Query("desc", string.Empty);
        tMap.AsMapping.Add("type", LPCValueFactory.Create("item"));
        tMap.AsMapping.Add("icon", LPCValueFactory.Create(vBase.Query("icon", 0)));
        tMap.AsMapping.Add("desc", LPCValueFactory.Create(title));
        reArr.AsArray.Add(tMap);

        // The array always holds exactly six mappings, whatever the item bases contain.
        return reArr;
    }
}
