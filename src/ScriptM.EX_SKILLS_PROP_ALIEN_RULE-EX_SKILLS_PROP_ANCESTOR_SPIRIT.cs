/*
 * Turns a skill level into an LPC array of property mappings, with one static method per skill;
 * each mapping holds a "prop" array and a "level" number. Each method first appends one mapping
 * per property that has a nonzero value at this skill level. Those values come from cumulative
 * tables indexed by how many thresholds the level has passed, or from a plain count. Meanwhile it
 * collects preview mappings for upcoming thresholds in a dictionary keyed by level. Of the
 * table-driven previews only the lowest-level one, tracked in matched_level, is emitted, while
 * each method's last two properties add their next threshold directly; all previews follow the
 * current entries in ascending level order. Every call builds fresh collections, so nothing
 * carries over between calls.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;
public partial class ScriptM
{
    #region 技能属性:异星异灵法则
    /// <summary>
    /// Builds the property list for this skill. Each property unlocks at an offset level and steps
    /// up every 5 or 10 levels. Current-value mappings carry that offset as their "level"; the
    /// trailing preview mappings carry the next step's level and the increment gained there. With
    /// skill_level from 0 through 30 every table index stays in range. Traced at skill_level 5, the
    /// result is current entries for levels 1, 2, 3, 4 and 5, followed by previews at levels 6, 10
    /// and 15.
    /// </summary>
    static object EX_SKILLS_PROP_ALIEN_RULE(int skill_level)
    {
        // Smallest next-threshold level found so far among the table-driven properties;
        // int.MaxValue means none qualified, and only this one level is emitted from them.
        int matched_level = int.MaxValue;
        // Levels whose preview mapping is emitted; only the last two properties add to it
        // directly, and matched_level joins at the end.
        List<int> keys = new List<int>();
        // Preview candidates keyed by threshold level. The step-5 ladders end in 1/6 and 2/7 and
        // the step-10 ladders in 3, 4, 8, 9, 5 and 0, so no two Add calls share a key. Candidates
        // later beaten by a lower matched_level stay here but are never read.
        Dictionary<int, LPCValue> maps = new Dictionary<int, LPCValue>();
        // Final output; current-value mappings are appended inside the block below and preview
        // mappings after it.
        LPCValue results = LPCValueFactory.CreateArray();
        {
            int level = 1;
            // Cumulative totals after thresholds 1, 6, 11, 16, 21, 26: (skill_level + 4) / 5 maps
            // 0 to index 0, 1..5 to 1 and 6..10 to 2. The trailing 0 keeps the preview lookup at
            // level 31 in range and yields no preview there.
            int[] values = new int[] { 0, 10, 20, 40, 60, 80, 100, 0 };
            int v = values[(skill_level + 4) / 5];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4699));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20407));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(1));
                results.AsArray.Add(mapping);
            }

            // Next threshold for this ladder: skill_level 5 gives 1 + 1 * 5 = 6, while skill_level
            // 0 gives 1, so a not-yet-unlocked property previews its first value.
            level = 1 + (skill_level + 4) / 5 * 5;
            // Per-step increments of the totals above (20 - 10 = 10, 40 - 20 = 20, ...), so a
            // preview shows what the next threshold adds, not the new total.
            values = new int[] { 0, 10, 10, 20, 20, 20, 20, 0 };
            v = values[(level + 4) / 5];
            // Level 26 is this ladder's last threshold. Because matched_level only decreases, the
            // candidate left at the end has the lowest level, and ties cannot occur since the
            // threshold sets are disjoint.
            if (level <= 26 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4699));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20407));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }
            // Same totals as the first ladder but offset to level 2 (thresholds 2, 7, 12, ...),
            // hence + 3 instead of + 4, and tagged 20408 in the third slot.
            values = new int[] { 0, 10, 20, 40, 60, 80, 100, 0 };
            v = values[(skill_level + 3) / 5];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4699));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20408));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(2));
                results.AsArray.Add(mapping);
            }

            // At skill_level 5 this is 7, which does not beat the level-6 candidate already in
            // matched_level and is not stored.
            level = 2 + (skill_level + 3) / 5 * 5;
            values = new int[] { 0, 10, 10, 20, 20, 20, 20, 0 };
            v = values[(level + 3) / 5];
            // Level 27 is the last level-2 threshold with a nonzero increment.
            if (level <= 27 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4699));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20408));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }
            // Step-10 ladder from level 3: (skill_level + 7) / 10 is 1 for levels 3..12, 2 for
            // 13..22 and 3 for 23..32.
            values = new int[] { 0, 50, 120, 200, 0 };
            v = values[(skill_level + 7) / 10];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4700));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20407));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(3));
                results.AsArray.Add(mapping);
            }

            level = 3 + (skill_level + 7) / 10 * 10;
            // Increments 50, 70, 80 are the differences of the totals 50, 120, 200; the cap of 23
            // is this ladder's last threshold.
            values = new int[] { 0, 50, 70, 80, 0 };
            v = values[(level + 7) / 10];
            if (level <= 23 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4700));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20407));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }
            values = new int[] { 0, 50, 120, 200, 0 };
            // Offset 4 gives thresholds 4, 14, 24, with the same totals as the level-3 ladder.
            v = values[(skill_level + 6) / 10];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4701));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20408));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(4));
                results.AsArray.Add(mapping);
            }

            level = 4 + (skill_level + 6) / 10 * 10;
            values = new int[] { 0, 50, 70, 80, 0 };
            v = values[(level + 6) / 10];
            // Caps at 24, the third and last threshold of this ladder.
            if (level <= 24 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4701));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20408));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 500, 1200, 2000, 0 };
            // Offset 8 ladder (8, 18, 28); before level 8 the index is 0 and nothing is added,
            // e.g. skill_level 5 gives (5 + 2) / 10 = 0.
            v = values[(skill_level + 2) / 10];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4702));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20407));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(8));
                results.AsArray.Add(mapping);
            }


            // At skill_level 5 this yields level 8 with increment values[1] = 500, which does not
            // beat matched_level 6 and is dropped.
            level = 8 + (skill_level + 2) / 10 * 10;
            values = new int[] { 0, 500, 700, 800, 0 };
            v = values[(level + 2) / 10];
            if (level <= 28 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4702));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20407));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 50, 120, 200, 0 };
            // Offset 9 ladder with thresholds 9, 19, 29.
            v = values[(skill_level + 1) / 10];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4703));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20408));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(9));
                results.AsArray.Add(mapping);
            }

            level = 9 + (skill_level + 1) / 10 * 10;
            values = new int[] { 0, 50, 70, 80, 0 };
            v = values[(level + 1) / 10];
            if (level <= 29 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(4703));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20408));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            // No table here: the value is how many of the thresholds 5, 15, 25, ... have been
            // passed, e.g. skill_level 15 gives 20 / 10 = 2.
            v = (skill_level + 5) / 10;
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(639));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20407));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(5));
                results.AsArray.Add(mapping);
            }


            // This preview bypasses matched_level: whenever the next threshold is at most 25 it is
            // emitted with an increment of 1, alongside the table-driven preview.
            level = 5 + (skill_level + 5) / 10 * 10;
            if (level <= 25)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(639));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(1));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20407));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                // Adding the key here is what makes the entry appear; table-driven candidates
                // reach keys only through matched_level.
                keys.Add(level);
                maps.Add(level, mapping);
            }

            // Count of thresholds 10, 20, 30 passed, so levels 0..9 add nothing.
            v = skill_level / 10;
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(639));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20408));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(10));
                results.AsArray.Add(mapping);
            }

            // Next threshold is 10 at skill_level 0..9, 20 at 10..19 and 30 at 20..29; from 30 on
            // it is 40 and no preview is added.
            level = 10 + skill_level / 10 * 10;
            if (level <= 30)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(639));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(1));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(20408));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                keys.Add(level);
                maps.Add(level, mapping);
            }
        }
        // Only the lowest table-driven preview is emitted. At skill_level 30 every ladder is past
        // its last threshold, so none is, and the 639 previews (35 and 40) are out of range too.
        if (matched_level != int.MaxValue)
        {
            keys.Add(matched_level);
        }
        // Sorting orders only the preview mappings; the current mappings already in results stay
        // first in their fixed order.
        keys.Sort();
        for (int i = 0; i < keys.Count; i++)
        {
            // Every key entered maps together with its mapping, whether added directly or as
            // matched_level, so this lookup cannot miss.
            results.AsArray.Add(maps[keys[i]]);
        }
        // Returned as object; the value is the LPC array built above.
        return results;
    }

    #endregion

    #region 技能属性:寻龙问祖
    /// <summary>
    /// Same scheme as EX_SKILLS_PROP_ALIEN_RULE, but each prop array holds only two elements, and
    /// ladders step by 5, 10 or 20, two of them with a single threshold. skill_level 0 through 30
    /// keeps every index in range. At skill_level 0 nothing is current, and the result is previews
    /// at level 1 (2772, 200), level 5 (3, 2000) and level 10 (2787, 500).
    /// </summary>
    static object EX_SKILLS_PROP_ANCESTOR_SPIRIT(int skill_level)
    {
        int matched_level = int.MaxValue;
        List<int> keys = new List<int>();
        Dictionary<int, LPCValue> maps = new Dictionary<int, LPCValue>();
        LPCValue results = LPCValueFactory.CreateArray();
        {
            int level = 1;
            int[] values = new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 0 };
            int v = values[(skill_level + 4) / 5];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2772));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(1));
                results.AsArray.Add(mapping);
            }

            level = 1 + (skill_level + 4) / 5 * 5;
            // Differences of the totals above: 200, 200, 300, 300, 500, 500 for thresholds 1, 6,
            // 11, 16, 21, 26.
            values = new int[] { 0, 200, 200, 300, 300, 500, 500, 0 };
            v = values[(level + 4) / 5];
            if (level <= 26 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2772));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 200, 700, 0 };
            // Step-20 ladder from level 2: (skill_level + 18) / 20 is 1 for 2..21 and 2 for
            // 22..41.
            v = values[(skill_level + 18) / 20];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2978));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(2));
                results.AsArray.Add(mapping);
            }

            level = 2 + (skill_level + 18) / 20 * 20;
            values = new int[] { 0, 200, 500, 0 };
            // Adding 20 here rather than 18 gives the same index for the levels 2, 22 and 42 that
            // can occur, namely 1, 2 and 3.
            v = values[(level + 20) / 20];
            if (level <= 22 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2978));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 0 };
            // Level-3 ladder reusing the first totals: (skill_level + 2) / 5 counts thresholds 3,
            // 8, 13, ..., 28.
            v = values[(skill_level + 2) / 5];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(25));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(3));
                results.AsArray.Add(mapping);
            }

            // At skill_level 0 this is level 3, which does not beat the level-1 candidate and is
            // skipped.
            level = 3 + (skill_level + 2) / 5 * 5;
            values = new int[] { 0, 200, 200, 300, 300, 500, 500, 0 };
            v = values[(level + 2) / 5];
            if (level <= 28 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(25));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 200, 500, 1000, 0 };
            // Offset 4 with step 10: thresholds 4, 14, 24; increments 200, 300, 500 follow from
            // the totals 200, 500, 1000.
            v = values[(skill_level + 6) / 10];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(10));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(4));
                results.AsArray.Add(mapping);
            }


            level = 4 + (skill_level + 6) / 10 * 10;
            values = new int[] { 0, 200, 300, 500, 0 };
            v = values[(level + 6) / 10];
            if (level <= 24 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(10));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 200, 700, 0 };
            // Thresholds 7 and 27, indexed by (skill_level + 13) / 20.
            v = values[(skill_level + 13) / 20];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2980));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(7));
                results.AsArray.Add(mapping);
            }

            level = 7 + (skill_level + 13) / 20 * 20;
            values = new int[] { 0, 200, 500, 0 };
            v = values[(level + 13) / 20];
            if (level <= 27 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2980));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 200, 500, 1000, 0 };
            // Thresholds 9, 19, 29, with the same totals as the level-4 ladder.
            v = values[(skill_level + 1) / 10];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2768));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(9));
                results.AsArray.Add(mapping);
            }


            level = 9 + (skill_level + 1) / 10 * 10;
            values = new int[] { 0, 200, 300, 500, 0 };
            v = values[(level + 1) / 10];
            if (level <= 29 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2768));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 300, 0 };
            // Single unlock: 300 from level 12 on, since (skill_level + 8) / 20 is 1 for 12..31;
            // index 2 holds 0 for the preview lookup at level 32.
            v = values[(skill_level + 8) / 20];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2979));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(12));
                results.AsArray.Add(mapping);
            }

            level = 12 + (skill_level + 8) / 20 * 20;
            values = new int[] { 0, 300, 0 };
            v = values[(level + 8) / 20];
            // The cap of 12 means this preview exists only before the unlock.
            if (level <= 12 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2979));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 300, 0 };
            // Likewise a single unlock of 300 at level 17, index (skill_level + 3) / 20.
            v = values[(skill_level + 3) / 20];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2981));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(17));
                results.AsArray.Add(mapping);
            }

            level = 17 + (skill_level + 3) / 20 * 20;
            values = new int[] { 0, 300, 0 };
            v = values[(level + 3) / 20];
            if (level <= 17 && level < matched_level && v > 0)
            {
                matched_level = level;
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2981));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 2000, 5000, 10000, 0 };
            // Totals at thresholds 5, 15, 25, indexed by (skill_level + 5) / 10.
            v = values[(skill_level + 5) / 10];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(3));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(5));
                results.AsArray.Add(mapping);
            }


            // Like the other last-two entries, this preview bypasses matched_level and joins keys
            // directly whenever the next threshold is at most 25; its value is the increment 2000,
            // 3000 or 5000.
            level = 5 + (skill_level + 5) / 10 * 10;
            values = new int[] { 0, 2000, 3000, 5000, 0 };
            v = values[(level + 5) / 10];
            // No v > 0 check is needed, because for levels up to 25 the index is at most 3, and
            // that entry is nonzero.
            if (level <= 25)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(3));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                keys.Add(level);
                maps.Add(level, mapping);
            }

            values = new int[] { 0, 500, 1250, 2500, 0 };
            // Totals at thresholds 10, 20, 30, indexed directly by skill_level / 10.
            v = values[skill_level / 10];
            if (v > 0)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2787));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(10));
                results.AsArray.Add(mapping);
            }

            level = 10 + skill_level / 10 * 10;
            // Increments 500, 750, 1250 for the next threshold 10, 20 or 30; from skill_level 30
            // on the next level is 40 and nothing is added.
            values = new int[] { 0, 500, 750, 1250, 0 };
            v = values[level / 10];
            if (level <= 30)
            {
                LPCValue arr_mapping = LPCValueFactory.CreateArray();
                arr_mapping.AsArray.Add(LPCValueFactory.Create(2787));
                arr_mapping.AsArray.Add(LPCValueFactory.Create(v));
                LPCValue mapping = LPCValueFactory.CreateMapping();
                mapping.AsMapping.Add("prop", arr_mapping);
                mapping.AsMapping.Add("level", LPCValueFactory.Create(level));
                keys.Add(level);
                maps.Add(level, mapping);
            }
        }
        // As in the first method, only the lowest table-driven preview is added; at skill_level 0
        // this is the level-1 entry.
        if (matched_level != int.MaxValue)
        {
            keys.Add(matched_level);
        }
        // Ascending order gives 1, 5, 10 at skill_level 0.
        keys.Sort();
        for (int i = 0; i < keys.Count; i++)
        {
            results.AsArray.Add(maps[keys[i]]);
        }

        return results;
    }
    #endregion
}
