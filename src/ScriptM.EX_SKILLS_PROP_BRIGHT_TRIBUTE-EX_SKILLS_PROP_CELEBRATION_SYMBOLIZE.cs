/*
 * Builds an LPC array of property bonuses for a skill level. The array lists the totals already
 * reached first, then the bonuses that coming levels would add. Each entry is a mapping with a
 * "prop" array of [property id, amount, a third id] and a "level" number. Current totals come from
 * per-group tables indexed by how many thresholds the level has passed. Each group's next
 * threshold is a candidate upcoming entry, and only the lowest-level candidate is kept. The two
 * 639 groups list their next step while it is in range, and upcoming entries are appended sorted
 * by level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Thresholds fall on levels 1 and 6 mod 10 for the first 4695 group, 2 and 7 for the second,
    /// 3, 4, 8 and 9 for the four ten-step groups, and 5 and 0 for the 639 groups, so no two groups
    /// share a level key. For skill_level 0 through 30 every table index stays in range. With
    /// skill_level 7 the current entries have levels 1, 2, 3, 4 and 5; the candidates 11 and 8 give
    /// idx 8, and the output ends with levels 8, 10 and 15.
    /// </summary>
    private static object EX_SKILLS_PROP_BRIGHT_TRIBUTE(int skill_level)
    {
        // Lowest level among the upcoming candidates so far; int.MaxValue means none has qualified
        // yet.
        int idx = int.MaxValue;
        // Levels of upcoming entries to append, filled by the 639 groups and finally by idx.
        List<int> sort = new List<int>();
        // Upcoming entries keyed by level. Candidates that later lose to a lower idx stay here but
        // are never read, because only keys in sort are looked up.
        Dictionary<int, LPCValue> level_map = new Dictionary<int, LPCValue>();
        LPCValue ret = LPCValueFactory.CreateArray();
        LPCValue prop;
        LPCValue entry;
        //破钝
        int[] crit_ttl = new int[] { 0, 10, 20, 40, 60, 80, 100, 0 };
        // (skill_level + 4) / 5 counts thresholds passed at levels 1, 6, 11 and so on: level 7
        // gives 11 / 5 = 2, so the total is 20. Index 7 holds 0, so at level 31 the entry is left
        // out.
        int t1 = crit_ttl[(skill_level + 4) / 5];
        // A zero total means no threshold has been reached, so no current entry is emitted.
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4695));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20823));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(1));
            ret.AsArray.Add(entry);
        }
        // Next threshold of this group: with skill_level 7, l1 = 1 + 2 * 5 = 11. The second table
        // holds the step gained at each threshold, which is the difference between successive
        // totals (40 - 20 = 20 at index 3).
        int l1 = 1 + (skill_level + 4) / 5 * 5;
        t1 = new int[] { 0, 10, 10, 20, 20, 20, 20, 0 }[(l1 + 4) / 5];
        // l1 <= 26 stops after the last threshold, and l1 < idx keeps this candidate only if it
        // comes before every earlier one. Because keys are distinct and the test is strict, the
        // final idx is the minimum whatever the group order.
        if (l1 <= 26 && l1 < idx && t1 > 0)
        {
            idx = l1;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4695));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20823));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            level_map.Add(l1, entry);
        }
        // Same scheme shifted by one level: thresholds at 2, 7, 12 and so on, reported under level
        // 2.
        t1 = new int[] { 0, 10, 20, 40, 60, 80, 100, 0 }[(skill_level + 3) / 5];
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4695));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20824));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(2));
            ret.AsArray.Add(entry);
        }
        // With skill_level 7, l1 = 12, which loses to idx 11 from the group above and is skipped.
        l1 = 2 + (skill_level + 3) / 5 * 5;
        t1 = new int[] { 0, 10, 10, 20, 20, 20, 20, 0 }[(l1 + 3) / 5];
        if (l1 <= 27 && l1 < idx && t1 > 0)
        {
            idx = l1;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4695));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20824));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            level_map.Add(l1, entry);
        }
        //暴击
        t1 = new int[] { 0, 50, 120, 200, 0 }[(skill_level + 7) / 10];
        // Ten-step group with thresholds at 3, 13 and 23: (skill_level + 7) / 10 is 1 from level 3
        // to 12.
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4739));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20823));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(3));
            ret.AsArray.Add(entry);
        }
        // Next ten-step threshold; the increment table again holds differences of the totals (120
        // - 50 = 70 at index 2).
        l1 = 3 + (skill_level + 7) / 10 * 10;
        t1 = new int[] { 0, 50, 70, 80, 0 }[(l1 + 7) / 10];
        if (l1 <= 23 && l1 < idx && t1 > 0)
        {
            idx = l1;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4739));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20823));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            level_map.Add(l1, entry);
        }
        //狂暴
        t1 = new int[] { 0, 50, 120, 200, 0 }[(skill_level + 6) / 10];
        // Same ten-step scheme with thresholds at 4, 14 and 24.
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4740));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20824));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(4));
            ret.AsArray.Add(entry);
        }
        l1 = 4 + (skill_level + 6) / 10 * 10;
        t1 = new int[] { 0, 50, 70, 80, 0 }[(l1 + 6) / 10];
        if (l1 <= 24 && l1 < idx && t1 > 0)
        {
            idx = l1;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4740));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20824));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            level_map.Add(l1, entry);
        }
        //奥义
        t1 = new int[] { 0, 500, 1200, 2000, 0 }[(skill_level + 2) / 10];
        // Thresholds at 8, 18 and 28, with totals ten times those of the neighbouring groups.
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4698));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20823));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(8));
            ret.AsArray.Add(entry);
        }
        l1 = 8 + (skill_level + 2) / 10 * 10;
        t1 = new int[] { 0, 500, 700, 800, 0 }[(l1 + 2) / 10];
        // With skill_level 7, l1 = 8 and the increment is 500; 8 is below idx 11, so this becomes
        // the candidate.
        if (l1 <= 28 && l1 < idx && t1 > 0)
        {
            idx = l1;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4698));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20823));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            level_map.Add(l1, entry);
        }
        t1 = new int[] { 0, 50, 120, 200, 0 }[(skill_level + 1) / 10];
        // Thresholds at 9, 19 and 29.
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4741));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20824));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(9));
            ret.AsArray.Add(entry);
        }
        l1 = 9 + (skill_level + 1) / 10 * 10;
        t1 = new int[] { 0, 50, 70, 80, 0 }[(l1 + 1) / 10];
        if (l1 <= 29 && l1 < idx && t1 > 0)
        {
            idx = l1;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4741));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20824));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            level_map.Add(l1, entry);
        }
        //强攻
        t1 = (skill_level + 5) / 10;
        // For the 639 groups the amount is just the count of thresholds reached: levels 5, 15 and
        // 25 give 1, 2 and 3.
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20823));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(5));
            ret.AsArray.Add(entry);
        }
        l1 = 5 + (skill_level + 5) / 10 * 10;
        // Each 639 step adds 1. Its next level goes straight into sort instead of competing for
        // idx, so it is listed beside the lowest candidate; past level 25 no step remains.
        if (l1 <= 25)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20823));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            sort.Add(l1);
            level_map.Add(l1, entry);
        }
        t1 = skill_level / 10;
        // Thresholds at 10, 20 and 30, counted by skill_level / 10.
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(20824));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(10));
            ret.AsArray.Add(entry);
        }
        l1 = 10 + skill_level / 10 * 10;
        // At skill_level 30, l1 = 40 and nothing is added.
        if (l1 <= 30)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20824));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            sort.Add(l1);
            level_map.Add(l1, entry);
        }

        //整理数据
        if (idx != int.MaxValue)
        {
            // Adds the one lowest candidate, if any group still had a step left.
            sort.Add(idx);
        }
        // Upcoming entries follow all current entries in ascending level order. With skill_level 0
        // there is no current entry and the result holds levels 1, 5 and 10.
        sort.Sort();
        for (int i = 0; i < sort.Count; i++)
        {
            // Every key in sort was put into level_map in the same step, so the lookup cannot
            // miss.
            ret.AsArray.Add(level_map[sort[i]]);
        }
        return ret;
    }

    /// <summary>
    /// Same output shape as the method above, but the thresholds are irregular (steps of 2 and 3),
    /// so comparison ladders find them instead of division. The ladder counts stop at 12 and their
    /// tables have 14 entries, so no index goes out of range for any skill_level.
    /// </summary>
    private static object EX_SKILLS_PROP_CELEBRATION_SYMBOLIZE(int skill_level)
    {
        int idx = int.MaxValue;
        List<int> sort = new List<int>();
        Dictionary<int, LPCValue> level_map = new Dictionary<int, LPCValue>();
        LPCValue ret = LPCValueFactory.CreateArray();
        LPCValue prop;
        LPCValue entry;

        // Counts how many of the thresholds 1, 3, 6, 8, 11, 13, 16, 18, 21, 23, 26 and 28
        // skill_level has reached, giving 0 to 12. The checks must stay in ascending order because
        // each later match overwrites the earlier one.
        int base_level = 0;
        if (skill_level >= 1)
        {
            base_level = 1;
        }
        if (skill_level >= 3)
        {
            base_level = 2;
        }
        if (skill_level >= 6)
        {
            base_level = 3;
        }
        if (skill_level >= 8)
        {
            base_level = 4;
        }
        if (skill_level >= 11)
        {
            base_level = 5;
        }
        if (skill_level >= 13)
        {
            base_level = 6;
        }
        if (skill_level >= 16)
        {
            base_level = 7;
        }
        if (skill_level >= 18)
        {
            base_level = 8;
        }
        if (skill_level >= 21)
        {
            base_level = 9;
        }
        if (skill_level >= 23)
        {
            base_level = 10;
        }
        if (skill_level >= 26)
        {
            base_level = 11;
        }
        if (skill_level >= 28)
        {
            base_level = 12;
        }

        //最弱一招技能剩余等级满足的情况下增加伤害
        int t1 = new int[] { 0, 2000, 4000, 6000, 8000, 11000, 14000, 17000, 20000, 24000, 28000, 32000, 36000, 0 }[base_level];
        // Total for the reached count: with skill_level 10, base_level is 4 and the total is 8000.
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4737));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(24002));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(1));
            ret.AsArray.Add(entry);
        }
        // Walks the thresholds downward so the last match is the smallest threshold above
        // skill_level; 30 remains when all are passed. With skill_level 10, l1 = 11.
        int l1 = 30;
        if (skill_level < 28)
        {
            l1 = 28;
        }
        if (skill_level < 26)
        {
            l1 = 26;
        }
        if (skill_level < 23)
        {
            l1 = 23;
        }
        if (skill_level < 21)
        {
            l1 = 21;
        }
        if (skill_level < 18)
        {
            l1 = 18;
        }
        if (skill_level < 16)
        {
            l1 = 16;
        }
        if (skill_level < 13)
        {
            l1 = 13;
        }
        if (skill_level < 11)
        {
            l1 = 11;
        }
        if (skill_level < 8)
        {
            l1 = 8;
        }
        if (skill_level < 6)
        {
            l1 = 6;
        }
        if (skill_level < 3)
        {
            l1 = 3;
        }
        if (skill_level < 1)
        {
            l1 = 1;
        }
        // Index base_level + 1 gives the step to the next total (11000 - 8000 = 3000 at index 5).
        // At base_level 12 it reads the trailing 0, and l1 = 30 also fails l1 <= 28.
        t1 = new int[] { 0, 2000, 2000, 2000, 2000, 3000, 3000, 3000, 3000, 4000, 4000, 4000, 4000, 0 }[base_level + 1];
        // This is the first candidate, so idx is still int.MaxValue and only the range and the
        // amount decide it.
        if (l1 <= 28 && l1 < idx && t1 > 0)
        {
            idx = l1;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4737));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(24002));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            level_map.Add(l1, entry);
        }

        //基础一招技能剩余等级满足的情况下增加伤害
        base_level = 0;
        // Second ladder with thresholds 2, 4, 7, 9 through 29, each one level after the first
        // ladder's; base_level is reused for this count.
        if (skill_level >= 2)
        {
            base_level = 1;
        }
        if (skill_level >= 4)
        {
            base_level = 2;
        }
        if (skill_level >= 7)
        {
            base_level = 3;
        }
        if (skill_level >= 9)
        {
            base_level = 4;
        }
        if (skill_level >= 12)
        {
            base_level = 5;
        }
        if (skill_level >= 14)
        {
            base_level = 6;
        }
        if (skill_level >= 17)
        {
            base_level = 7;
        }
        if (skill_level >= 19)
        {
            base_level = 8;
        }
        if (skill_level >= 22)
        {
            base_level = 9;
        }
        if (skill_level >= 24)
        {
            base_level = 10;
        }
        if (skill_level >= 27)
        {
            base_level = 11;
        }
        if (skill_level >= 29)
        {
            base_level = 12;
        }
        // With skill_level 10, base_level is 4 and the total 2000 is reported under level 2.
        t1 = new int[] { 0, 500, 1000, 1500, 2000, 2800, 3600, 4400, 5200, 6400, 7600, 8800, 10000, 0 }[base_level];
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4704));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(24003));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(2));
            ret.AsArray.Add(entry);
        }
        // Next threshold of the second ladder; with skill_level 10 it is 12.
        l1 = 30;
        if (skill_level < 29)
        {
            l1 = 29;
        }
        if (skill_level < 27)
        {
            l1 = 27;
        }
        if (skill_level < 24)
        {
            l1 = 24;
        }
        if (skill_level < 22)
        {
            l1 = 22;
        }
        if (skill_level < 19)
        {
            l1 = 19;
        }
        if (skill_level < 17)
        {
            l1 = 17;
        }
        if (skill_level < 14)
        {
            l1 = 14;
        }
        if (skill_level < 12)
        {
            l1 = 12;
        }
        if (skill_level < 9)
        {
            l1 = 9;
        }
        if (skill_level < 7)
        {
            l1 = 7;
        }
        if (skill_level < 4)
        {
            l1 = 4;
        }
        if (skill_level < 2)
        {
            l1 = 2;
        }
        t1 = new int[] { 0, 500, 500, 500, 500, 800, 800, 800, 800, 1200, 1200, 1200, 1200, 0 }[base_level + 1];
        // With skill_level 10, 12 is not below idx 11 and is skipped; with skill_level 1, l1 = 2
        // beats the first ladder's 3 and replaces it.
        if (l1 <= 29 && l1 < idx && t1 > 0)
        {
            idx = l1;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4704));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(24003));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            level_map.Add(l1, entry);
        }

        //强攻
        t1 = (skill_level + 5) / 10;
        // Same 639 groups as above, counting thresholds 5, 15, 25 and 10, 20, 30, but tagged with
        // 24002 and 24003.
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(24002));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(5));
            ret.AsArray.Add(entry);
        }
        // With skill_level 10, l1 = 15 is listed directly.
        l1 = 5 + (skill_level + 5) / 10 * 10;
        if (l1 <= 25)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(24002));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            sort.Add(l1);
            level_map.Add(l1, entry);
        }
        t1 = skill_level / 10;
        if (t1 > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(t1));
            prop.AsArray.Add(LPCValueFactory.Create(24003));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(10));
            ret.AsArray.Add(entry);
        }
        // With skill_level 10, l1 = 20.
        l1 = 10 + skill_level / 10 * 10;
        if (l1 <= 30)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(24003));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(l1));
            sort.Add(l1);
            level_map.Add(l1, entry);
        }

        //整理数据
        if (idx != int.MaxValue)
        {
            // Adds the lowest ladder candidate, which is 11 for skill_level 10.
            sort.Add(idx);
        }
        // Sorting [15, 20, 11] gives upcoming entries for levels 11, 15 and 20, after the current
        // entries for levels 1, 2, 5 and 10.
        sort.Sort();
        for (int i = 0; i < sort.Count; i++)
        {
            ret.AsArray.Add(level_map[sort[i]]);
        }
        return ret;
    }
}
