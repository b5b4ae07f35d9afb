/*
 * Turns a skill_level into an LPC array of mappings, each holding a "prop" array (a number, an
 * amount and, in the first method, a third number) and a "level". Each method first appends the
 * entries already earned at that level, each labelled with the level where it first unlocks. It
 * then builds preview entries for the next level at which an amount grows. Previews go into a
 * dictionary keyed by that level, and a sorted list of chosen levels decides which of them follow
 * the earned ones. Among the previews guarded by maxlevelprop only the lowest level is kept, while
 * a few unguarded previews are kept whenever their level stays within a cap.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Logic.LPC;

public partial class ScriptM {
    /// <summary>
    /// Expects skill_level from 0 to 50, the range over which every table index below stays inside
    /// its array; beyond it an index runs past a table's end and throws IndexOutOfRangeException.
    /// For skill_level 3 the result holds earned entries labelled 1, 2 and 3, followed by previews
    /// at levels 5, 6, 10, 35 and 50.
    /// </summary>
    static object EX_SKILLS_PROP_HATRED_KING(int skill_level)
    {
        // Lowest preview level accepted so far among the guarded blocks; int.MaxValue means none
        // has qualified, so the check before sorting skips it.
        int maxlevelprop = int.MaxValue;
        // Preview levels that will actually be emitted, each a key of skillPropsValue; it is
        // sorted ascending before the append loop.
        List<int> skillProps = new List<int>();
        // Preview entries keyed by the level they describe. Dictionary.Add throws on a repeated
        // key, so each block's levelProp values must stay apart from every other block's; the
        // starting offsets and caps keep them distinct. Entries stored here but not listed in
        // skillProps are dropped.
        Dictionary<int, LPCValue> skillPropsValue = new Dictionary<int, LPCValue>();
        // Earned entries are appended here in block order; the chosen previews are appended after
        // them at the end.
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue prop;
        LPCValue data;
        int i;

        // Index k = (skill_level + 4) / 5 counts the thresholds 1, 6, 11, ... already reached, so
        // the amount rises every five levels from level 1: skill_level 3 gives k = 1 and amount
        // 10, skill_level 6 gives k = 2 and amount 20. Index 0 yields 0 and no entry.
        i = new int[]{ 0, 10, 20, 40, 60, 80, 100, 100, 100, 100, 100, 0 }[(skill_level + 4) / 5];
        if (i > 0)
        {
            // The entry's level is the fixed first threshold of this schedule, not skill_level.
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20820));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(1));
            result.AsArray.Add(data);
        }

        // Next threshold after the current one, 1 + k*5; for skill_level 3, k = 1 gives 6.
        int levelProp = 1 + ((skill_level + 4) / 5) * 5;
        // Each preview entry is the step between consecutive earned amounts, e.g. index 3 gives 40
        // − 20 = 20, so the preview shows what the next threshold adds. (levelProp + 4) / 5 works
        // out to k + 1.
        i = new int[]{ 0, 10, 10, 20, 20, 20, 20, 0, 0, 0, 0, 0 }[(levelProp + 4) / 5];
        // Three conditions: the threshold must not pass 26, the last level where the amount grows;
        // it must be lower than any preview already accepted; and the step must be positive.
        // Because each accepted block lowers maxlevelprop, after all guarded blocks it holds their
        // minimum.
        if (levelProp <= 26 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20820));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            // The entry is stored even if a later block accepts a lower level; only the key left
            // in maxlevelprop is emitted.
            skillPropsValue.Add(levelProp, data);
        }

        // Same pattern shifted by one level: thresholds 2, 7, 12, ... via (skill_level + 3) / 5,
        // labelled 2, with third prop element 20821.
        i = new int[]{ 0, 10, 20, 40, 60, 80, 100, 100, 100, 100, 100, 0 }[(skill_level + 3) / 5];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20821));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(2));
            result.AsArray.Add(data);
        }

        levelProp = 2 + ((skill_level + 3) / 5) * 5;
        i = new int[]{ 0, 10, 10, 20, 20, 20, 20, 0, 0, 0, 0, 0 }[(levelProp + 3) / 5];
        if (levelProp <= 27 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20821));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Ten-level steps starting at level 3: (skill_level + 7) / 10 is 1 for levels 3 to 12 and
        // 2 for 13 to 22. The amount stops growing after index 3, so 150 repeats.
        i = new int[]{ 0, 30, 80, 150, 150, 150, 0 }[(skill_level + 7) / 10];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4697));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20820));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(3));
            result.AsArray.Add(data);
        }

        // Next threshold 3 + k*10; the cap of 23 is the last threshold where the amount grows
        // (index 3, 150 − 80 = 70).
        levelProp = 3 + ((skill_level + 7) / 10) * 10;
        i = new int[]{ 0, 30, 50, 70, 0, 0, 0 }[(levelProp + 7) / 10];
        if (levelProp <= 23 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4697));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20820));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Same ten-level schedule shifted to start at level 4, with a different first prop number
        // and third element 20821.
        i = new int[]{ 0, 30, 80, 150, 150, 150, 0 }[(skill_level + 6) / 10];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4738));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20821));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(4));
            result.AsArray.Add(data);
        }

        levelProp = 4 + ((skill_level + 6) / 10) * 10;
        i = new int[]{ 0, 30, 50, 70, 0, 0, 0 }[(levelProp + 6) / 10];
        if (levelProp <= 24 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4738));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20821));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Ten-level schedule starting at level 8: (skill_level + 2) / 10 reaches 1 at 8, 2 at 18
        // and 3 at 28.
        i = new int[]{ 0, 500, 1200, 2000, 2000, 2000, 0 }[(skill_level + 2) / 10];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4702));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20820));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(8));
            result.AsArray.Add(data);
        }

        levelProp = 8 + ((skill_level + 2) / 10) * 10;
        i = new int[]{ 0, 500, 700, 800, 0, 0, 0 }[(levelProp + 2) / 10];
        if (levelProp <= 28 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4702));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20820));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Starts at level 9 with twice the earned amounts of the level-8 block at the same index;
        // previews step by 1000, 1400 and 1600.
        i = new int[]{ 0, 1000, 2400, 4000, 4000, 4000, 0 }[(skill_level + 1) / 10];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4702));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20821));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(9));
            result.AsArray.Add(data);
        }

        levelProp = 9 + ((skill_level + 1) / 10) * 10;
        i = new int[]{ 0, 1000, 1400, 1600, 0, 0, 0 }[(levelProp + 1) / 10];
        if (levelProp <= 29 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4702));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20821));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // C# evaluates this left to right as ((skill_level / 30) * (skill_level % 30 + 4)) / 5, so
        // the index is 0 below level 30 and then counts thresholds 31, 36, 41, 46. For skill_level
        // 38: 1 * 12 / 5 = 2, amount 40.
        i = new int[]{ 0, 20, 40, 70, 100 }[skill_level / 30 * (skill_level % 30 + 4) / 5];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20822));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(31));
            result.AsArray.Add(data);
        }

        // Next threshold 31 + index*5; below level 30 the index is 0, so the preview sits at level
        // 31.
        levelProp = 31 + skill_level / 30 * (skill_level % 30 + 4) / 5 * 5;
        // Indexed by the current index rather than the next one, so entry k is the step to index k
        // + 1 (20 − 0, 40 − 20, 70 − 40, 100 − 70); index 4 gives 0 once the amount is full.
        i = new int[]{ 20, 20, 30, 30, 0 }[skill_level / 30 * (skill_level % 30 + 4) / 5];
        // 30 + 16 = 46, the last threshold of this schedule.
        if (levelProp <= 30 + 16 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4699));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20822));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // With r = skill_level % 30, r / 5 * 2 + r % 5 / 2 climbs by one at r = 2, 4, 7, 9, 12,
        // 14, 17, 19, so from level 30 the index rises at levels 32, 34, 37, 39, 42, 44, 47 and
        // 49. For skill_level 38: r = 8 gives 2 + 1 = 3, amount 2600.
        i = new int[]{ 0, 800, 1600, 2600, 3600, 4800, 6000, 7500, 9000 }[(skill_level / 30) * (skill_level % 30 / 5 * 2 + skill_level % 30 % 5 / 2)];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4702));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20822));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(32));
            result.AsArray.Add(data);
        }

        // Next threshold for each index, e.g. index 3 (levels 37 and 38) maps to 39. Index 8 maps
        // to 0, but its step is also 0, so the i > 0 check keeps it out.
        levelProp = new int[]{ 32, 34, 37, 39, 42, 44, 47, 49, 0 }[(skill_level / 30) * (skill_level % 30 / 5 * 2 + skill_level % 30 % 5 / 2)];
        i = new int[]{ 800, 800, 1000, 1000, 1200, 1200, 1500, 1500, 0 }[(skill_level / 30) * (skill_level % 30 / 5 * 2 + skill_level % 30 % 5 / 2)];
        // 32 + 17 = 49, the final threshold in the table above.
        if (levelProp <= 32 + 17 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4702));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20822));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Evaluated as ((skill_level / 30) * (skill_level % 30 + 2)) / 5: zero below 30, then
        // thresholds 33, 38, 43 and 48.
        i = new int[]{ 0, 50, 120, 200, 300 }[skill_level / 30 * (skill_level % 30 + 2) / 5];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4739));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20822));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(33));
            result.AsArray.Add(data);
        }

        levelProp = 33 + skill_level / 30 * (skill_level % 30 + 2) / 5 * 5;
        i = new int[]{ 50, 70, 80, 100, 0 }[skill_level / 30 * (skill_level % 30 + 2) / 5];
        if (levelProp <= 33 + 15 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4739));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20822));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Count of thresholds 5, 15 and 25 reached, at most 3; the amount is the count itself.
        i = Math.Min((skill_level + 5) / 10, 3);
        if (i > 3)
        {
            i = 3;
        }
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20820));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(5));
            result.AsArray.Add(data);
        }

        // This preview is not guarded by maxlevelprop: it goes straight into skillProps whenever
        // the next threshold is at most 25, with amount 1, the step each threshold adds.
        levelProp = 5 + ((skill_level + 5) / 10) * 10;
        if (levelProp <= 25)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20820));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillProps.Add(levelProp);
            skillPropsValue.Add(levelProp, data);
        }

        // Thresholds 10, 20 and 30, counted by skill_level / 10 and capped at 3.
        i = Math.Min(skill_level / 10, 3);
        if (i > 3)
        {
            i = 3;
        }
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20821));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(10));
            result.AsArray.Add(data);
        }

        levelProp = 10 + (skill_level / 10) * 10;
        if (levelProp <= 30)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20821));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillProps.Add(levelProp);
            skillPropsValue.Add(levelProp, data);
        }

        // Zero below level 35 because skill_level / 35 is 0 there; from 35 to 49 it is
        // (skill_level % 30) / 5, giving 1 at 35, 2 at 40 and 3 at 45, and at 50 the count 4 is
        // clamped to 3.
        i = skill_level / 35 * (skill_level % 30 / 5);
        if (i > 3)
        {
            i = 3;
        }
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            prop.AsArray.Add(LPCValueFactory.Create(20822));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(35));
            result.AsArray.Add(data);
        }

        // Uses the unclamped count: below 35 the preview is at 35, then 40 and 45; from 45 the
        // value reaches 50 and the cap of 45 suppresses it.
        levelProp = 35 + (skill_level / 35) * (skill_level % 30 / 5) * 5;
        if (levelProp <= 45)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20822));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillProps.Add(levelProp);
            skillPropsValue.Add(levelProp, data);
        }

        // A single grant at level 50; the next block is its complementary preview, so exactly one
        // of the two entries appears.
        if (skill_level >= 50)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(655));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20822));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(50));
            result.AsArray.Add(data);
        }

        levelProp = 50;
        if (skill_level < 50)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(655));
            prop.AsArray.Add(LPCValueFactory.Create(1));
            prop.AsArray.Add(LPCValueFactory.Create(20822));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillProps.Add(levelProp);
            skillPropsValue.Add(levelProp, data);
        }

        // Adds the single lowest guarded preview. For skill_level 3 the first guarded block
        // accepts level 6 and no later block is lower, so 6 joins the unguarded previews 5, 10, 35
        // and 50.
        if (maxlevelprop != int.MaxValue)
        {
            skillProps.Add(maxlevelprop);
        }

        // Sorting puts the previews in ascending level order; it does not reorder the earned
        // entries already in result.
        skillProps.Sort();
        for (i = 0; i < skillProps.Count; i++)
        {
            // Every value in skillProps was added to skillPropsValue in the same block, so the
            // indexer finds each key.
            result.AsArray.Add(skillPropsValue[skillProps[i]]);
        }

        // Returned as object; the value is the LPCValue array built above.
        return result;
    }

    /// <summary>
    /// Same two-phase construction as the method above, with two-element prop arrays (number and
    /// amount). Expects skill_level from 0 to 30: at 31 the first preview lookup reaches index 8 of
    /// an eight-entry table and throws IndexOutOfRangeException. For skill_level 0 nothing is
    /// earned and the previews are at levels 1, 5 and 10.
    /// </summary>
    static object EX_SKILLS_PROP_IRON_BODY(int skill_level)
    {
        int maxlevelprop = int.MaxValue;
        List<int> skillProps = new List<int>();
        Dictionary<int, LPCValue> skillPropsValue = new Dictionary<int, LPCValue>();
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue prop;
        LPCValue data;
        int i;

        // Five-level steps from level 1: (skill_level + 4) / 5 is 1 for levels 1 to 5, 2 for 6 to
        // 10, and so on up to 2000 at index 6 (levels 26 to 30).
        i = new int[]{ 0, 200, 400, 700, 1000, 1500, 2000, 0 }[(skill_level + 4) / 5];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(1));
            result.AsArray.Add(data);
        }

        int levelProp = 1 + ((skill_level + 4) / 5) * 5;
        // Step to the next amount, indexed at k + 1: for skill_level 7, k = 2, the next threshold
        // is 11 and 700 − 400 = 300 is shown.
        i = new int[]{ 0, 200, 200, 300, 300, 500, 500, 0 }[(levelProp + 4) / 5];
        if (levelProp <= 26 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Twenty-level steps from level 2: index 1 covers levels 2 to 21 and index 2 levels 22 to
        // 41.
        i = new int[]{ 0, 200, 700, 0 }[(skill_level + 18) / 20];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(2));
            result.AsArray.Add(data);
        }

        levelProp = 2 + ((skill_level + 18) / 20) * 20;
        // levelProp is 2 + 20k, so (levelProp + 20) / 20 is k + 1, the same next index the other
        // blocks get with their own offset. Only thresholds 2 and 22 pass the cap.
        i = new int[]{ 0, 200, 500, 0 }[(levelProp + 20) / 20];
        if (levelProp <= 22 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Five-level steps starting at level 3, with the same amounts as the level-1 block under a
        // different first prop number.
        i = new int[]{ 0, 200, 400, 700, 1000, 1500, 2000, 0 }[(skill_level + 2) / 5];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(3));
            result.AsArray.Add(data);
        }

        levelProp = 3 + ((skill_level + 2) / 5) * 5;
        i = new int[]{ 0, 200, 200, 300, 300, 500, 500, 0 }[(levelProp + 2) / 5];
        if (levelProp <= 28 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Five-level steps from level 4 with smaller amounts; the cap of 29 keeps previews to
        // thresholds 4 through 29.
        i = new int[]{ 0, 100, 200, 350, 500, 800, 1100, 0 }[(skill_level + 1) / 5];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2796));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(4));
            result.AsArray.Add(data);
        }

        levelProp = 4 + ((skill_level + 1) / 5) * 5;
        i = new int[]{ 0, 100, 100, 150, 150, 300, 300, 0 }[(levelProp + 1) / 5];
        if (levelProp <= 29 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2796));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Twenty-level steps from level 7 (7 and 27), with the same amounts as the level-2 block.
        i = new int[]{ 0, 200, 700, 0 }[(skill_level + 13) / 20];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(7));
            result.AsArray.Add(data);
        }

        levelProp = 7 + ((skill_level + 13) / 20) * 20;
        i = new int[]{ 0, 200, 500, 0 }[(levelProp + 13) / 20];
        if (levelProp <= 27 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // One threshold, level 12: index 1 covers levels 12 to 31, so the amount 300 is earned
        // once and never grows.
        i = new int[]{ 0, 300, 0 }[(skill_level + 8) / 20];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(12));
            result.AsArray.Add(data);
        }

        levelProp = 12 + ((skill_level + 8) / 20) * 20;
        i = new int[]{ 0, 300, 0 }[(levelProp + 8) / 20];
        // The cap of 12 means this preview appears only while skill_level is below 12, where k =
        // 0.
        if (levelProp <= 12 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Single threshold at level 17, handled like the level-12 block.
        i = new int[]{ 0, 300, 0 }[(skill_level + 3) / 20];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(17));
            result.AsArray.Add(data);
        }

        levelProp = 17 + ((skill_level + 3) / 20) * 20;
        i = new int[]{ 0, 300, 0 }[(levelProp + 3) / 20];
        if (levelProp <= 17 && levelProp < maxlevelprop && i > 0)
        {
            maxlevelprop = levelProp;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillPropsValue.Add(levelProp, data);
        }

        // Ten-level steps from level 5: 100 at 5, 300 at 15, 600 at 25.
        i = new int[]{ 0, 100, 300, 600, 0 }[(skill_level + 5) / 10];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2977));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(5));
            result.AsArray.Add(data);
        }

        levelProp = 5 + ((skill_level + 5) / 10) * 10;
        i = new int[]{ 0, 100, 200, 300, 0 }[(levelProp + 5) / 10];
        // Unguarded like the level-5 block of the method above: the next threshold goes straight
        // into skillProps while it is at most 25, with the step 100, 200 or 300 as its amount.
        if (levelProp <= 25)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2977));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillProps.Add(levelProp);
            skillPropsValue.Add(levelProp, data);
        }

        // Index 0 covers levels 0..9, so the earned amount starts at level 10, the level the row
        // is labelled with. The preview below uses level 10 onward.
        i = new int[]{ 0, 300, 800, 1500, 0 }[skill_level / 10];
        if (i > 0)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2787));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(10));
            result.AsArray.Add(data);
        }

        // Next threshold 10 + 10k, also emitted without the maxlevelprop guard while at most 30;
        // levelProp / 10 is k + 1, giving steps 300, 500 and 700.
        levelProp = 10 + (skill_level / 10) * 10;
        i = new int[]{ 0, 300, 500, 700, 0 }[levelProp / 10];
        if (levelProp <= 30)
        {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2787));
            prop.AsArray.Add(LPCValueFactory.Create(i));
            data = LPCValueFactory.CreateMapping();
            data.AsMapping.Add("prop", prop);
            data.AsMapping.Add("level", LPCValueFactory.Create(levelProp));
            skillProps.Add(levelProp);
            skillPropsValue.Add(levelProp, data);
        }

        // At skill_level 30 every guarded cap is passed, so maxlevelprop stays at int.MaxValue,
        // and both unguarded previews exceed their caps too, leaving no previews at all.
        if (maxlevelprop != int.MaxValue)
        {
            skillProps.Add(maxlevelprop);
        }

        skillProps.Sort();
        for (i = 0; i < skillProps.Count; i++)
        {
            result.AsArray.Add(skillPropsValue[skillProps[i]]);
        }

        return result;
    }
}
