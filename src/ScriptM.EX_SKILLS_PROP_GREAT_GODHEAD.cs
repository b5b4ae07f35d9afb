/*
 * Builds an LPC array of property entries for one skill level, where each entry is a mapping with
 * a "prop" list of flat [id, amount, ...] pairs and an integer "level". The first part of the
 * result holds the bonuses already in effect at skill_level, each tagged with a fixed level
 * number. The tail holds upcoming thresholds at which a bonus grows, sorted by level. Thresholds
 * are gathered in dic_special_level by level, but only levels recorded in level_list reach the
 * output. Of the eight decade-stepped bonuses, only the single nearest threshold, tracked in
 * first, is recorded, and two bonuses that share threshold 50 are merged into one entry.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.IO.Compression;

using Logic;
using Logic.LPC;

public partial class ScriptM
{

    private static object EX_SKILLS_PROP_GREAT_GODHEAD(int skill_level)
    {
        // Nearest upcoming threshold found so far among the decade-stepped blocks; int.MaxValue
        // means none qualified, which the check before sorting relies on.
        int first = int.MaxValue;
        // Levels whose dictionary entries get appended; it can hold several fixed-table thresholds
        // but at most one decade-stepped threshold.
        List<int> level_list = new List<int>();
        // Dictionary.Add throws on a repeated key, so the blocks keep their levels apart. The
        // decade-stepped blocks use offsets 1, 2, 3, 4, 6, 7, 8 and 9, whose last digits never
        // match each other or the 0 and 5 endings of the fixed tables.
        Dictionary<int, LPCValue> dic_special_level = new Dictionary<int, LPCValue>();

        LPCValue props = LPCValueFactory.CreateArray();
        {
            // The index (skill_level + 9) / 10 rises by one at skill 1, 11, 21, 31 and 41, so the
            // amount is 1 from skill 1 and 5 from 41 to 50. From 51 the index hits the trailing 0
            // and no entry is added.
            int value = new int[] { 0, 1, 2, 3, 4, 5, 0 }[(skill_level + 9) / 10];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(5));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                // Current-bonus entries carry the block's fixed offset (1 here) as their level,
                // not the skill level.
                map.AsMapping.Add("level", LPCValueFactory.Create(1));
                props.AsArray.Add(map);
            }
            
            // Next threshold: offset 1 plus ten times the current index, which is the skill level
            // where the index next steps up; skill_level 5 gives index 1 and level 11.
            int level = 1 + ((skill_level + 9) / 10) * 10;
            // Evaluated at the threshold, the second table gives the gain there, one step of the
            // first table; (11 + 9) / 10 = 2 gives 1.
            value = new int[] { 0, 1, 1, 1, 1, 1, 0 }[(level + 9) / 10];
            // level <= 41 drops the threshold past the last step (51 for skill 41 to 50). level <
            // first keeps it only if no earlier block found a nearer one.
            if ( level <= 41 && level < first && value > 0 )
            {
                first = level;
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(5));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                // Stored even if a later block takes over first; only the entry keyed by the final
                // first is emitted.
                dic_special_level.Add(level, map);
            }
        }

        {
            // Same pattern with offset 2: the index steps at skill 2, 12, 22, 32 and 42, and the
            // amount feeds prop 6.
            int value = new int[] { 0, 1, 2, 3, 4, 5, 0 }[(skill_level + 8) / 10];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(6));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(2));
                props.AsArray.Add(map);
            }
            
            int level = 2 + ((skill_level + 8) / 10) * 10;
            value = new int[] { 0, 1, 1, 1, 1, 1, 0 }[(level + 8) / 10];
            // Offsets rise from block to block but stay below 10, so a later block beats first
            // only when its index is lower than the earlier block's.
            if ( level <= 42 && level < first && value > 0 )
            {
                first = level;
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(6));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                dic_special_level.Add(level, map);
            }
        }

        {
            // Offset 3: the index steps at skill 3, 13, 23, 33 and 43, and the amount feeds prop
            // 8.
            int value = new int[] { 0, 1, 2, 3, 4, 5, 0 }[(skill_level + 7) / 10];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(8));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(3));
                props.AsArray.Add(map);
            }
            
            int level = 3 + ((skill_level + 7) / 10) * 10;
            value = new int[] { 0, 1, 1, 1, 1, 1, 0 }[(level + 7) / 10];
            if ( level <= 48 && level < first && value > 0 )
            {
                first = level;
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(8));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                dic_special_level.Add(level, map);
            }
        }

        {
            // Offset 4: the index steps at skill 4, 14, 24, 34 and 44, and the amount feeds prop
            // 7.
            int value = new int[] { 0, 1, 2, 3, 4, 5, 0 }[(skill_level + 6) / 10];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(7));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(4));
                props.AsArray.Add(map);
            }
            
            int level = 4 + ((skill_level + 6) / 10) * 10;
            value = new int[] { 0, 1, 1, 1, 1, 1, 0 }[(level + 6) / 10];
            if ( level <= 44 && level < first && value > 0 )
            {
                first = level;
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(7));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                dic_special_level.Add(level, map);
            }
        }

        {
            // Amounts step by 30 up to 150. With offset 6 the index (skill_level + 4) / 10 steps
            // at skill 6, 16, 26, 36 and 46.
            int value = new int[] { 0, 30, 60, 90, 120, 150, 0 }[(skill_level + 4) / 10];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(2905));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(6));
                props.AsArray.Add(map);
            }
            
            int level = 6 + ((skill_level + 4) / 10) * 10;
            // The gain table holds 30 throughout, one step of the amount table.
            value = new int[] { 0, 30, 30, 30, 30, 30, 0 }[(level + 4) / 10];
            // For skill_level 5 the level is 6, which is below the 11 that first holds from the
            // offset-1 block, so this entry becomes the emitted threshold.
            if ( level <= 46 && level < first && value > 0 )
            {
                first = level;
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(2905));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                dic_special_level.Add(level, map);
            }
        }

        {
            // Offset 7: the index steps at skill 7, 17, 27, 37 and 47, with amounts for prop 2907.
            int value = new int[] { 0, 30, 60, 90, 120, 150, 0 }[(skill_level + 3) / 10];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(2907));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(7));
                props.AsArray.Add(map);
            }
            
            int level = 7 + ((skill_level + 3) / 10) * 10;
            value = new int[] { 0, 30, 30, 30, 30, 30, 0 }[(level + 3) / 10];
            if ( level <= 47 && level < first && value > 0 )
            {
                first = level;
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(2907));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                dic_special_level.Add(level, map);
            }
        }

        {
            // Offset 8: the index steps at skill 8, 18, 28, 38 and 48, with amounts for prop 2908.
            int value = new int[] { 0, 30, 60, 90, 120, 150, 0 }[(skill_level + 2) / 10];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(2908));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(8));
                props.AsArray.Add(map);
            }
            
            int level = 8 + ((skill_level + 2) / 10) * 10;
            value = new int[] { 0, 30, 30, 30, 30, 30, 0 }[(level + 2) / 10];
            if ( level <= 48 && level < first && value > 0 )
            {
                first = level;
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(2908));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                dic_special_level.Add(level, map);
            }
        }

        {
            // Offset 9: the index steps at skill 9, 19, 29, 39 and 49, with amounts for prop 2909.
            int value = new int[] { 0, 30, 60, 90, 120, 150, 0 }[(skill_level + 1) / 10];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(2909));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(9));
                props.AsArray.Add(map);
            }
            
            int level = 9 + ((skill_level + 1) / 10) * 10;
            value = new int[] { 0, 30, 30, 30, 30, 30, 0 }[(level + 1) / 10];
            if ( level <= 49 && level < first && value > 0 )
            {
                first = level;
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(2909));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                dic_special_level.Add(level, map);
            }
        }

        {
            // Indexed by five-level bands rather than decades, since skill_level / 5 truncates.
            // Skill 0 to 4 gives 0, 5 to 14 gives 1, 15 to 24 gives 2, and 45 to 54 gives 6.
            int value = new int[] { 0, 1, 1, 2, 2, 3, 4, 4, 5, 6, 6 }[skill_level / 5];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(4694));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(5));
                props.AsArray.Add(map);
            }
            
            // Gives the next band start where the amount rises by exactly one, hence the literal 1
            // below. For example, skill 20 to 24 (index 4) maps to 25, where the amount goes from
            // 2 to 3.
            int level = new int[] { 5, 15, 15, 25, 25, 30, 40, 40, 45, 50, 50 }[skill_level / 5];
            // This threshold bypasses first and is listed whenever it is within bound, so it can
            // appear beside the decade-stepped one; from skill 45 the next band, 50, is dropped.
            if ( level <= 45 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(4694));
                sub_array.AsArray.Add(LPCValueFactory.Create(1));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                level_list.Add(level);
                dic_special_level.Add(level, map);
            }
        }

        {
            // Amounts run 0 to 3 in five-level bands and are 0 below skill 10.
            int value = new int[] { 0, 0, 1, 1, 2, 2, 2, 3, 3, 3, 3 }[skill_level / 5];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(4692));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(10));
                props.AsArray.Add(map);
            }
            
            // The next rise is at 10 for skill 0 to 9, at 20 for 10 to 19, at 35 for 20 to 34, and
            // at 50 after that; only thresholds up to 35 are listed.
            int level = new int[] { 10, 10, 20, 20, 35, 35, 35, 50, 50, 50, 50, 70 }[skill_level / 5];
            if ( level <= 35 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(4692));
                sub_array.AsArray.Add(LPCValueFactory.Create(1));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                level_list.Add(level);
                dic_special_level.Add(level, map);
            }
        }
        // (skill_level - 40) / 10 is 0 for skill 40 to 49 and 1 for 50 to 59, so the bonus of 100
        // is active only from 50 and is tagged level 50.
        if ( skill_level >= 40 )
        {
            int value = new int[] { 0, 100 }[(skill_level - 40) / 10];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(497));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(50));
                props.AsArray.Add(map);
            }
            
            // For skill 40 to 49 the threshold is 50 and is listed; for 50 to 59 it is 60 and is
            // dropped.
            int level = new int[] { 50, 60 }[(skill_level - 40) / 10];
            if ( level <= 50 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(497));
                sub_array.AsArray.Add(LPCValueFactory.Create(100));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(level));
                level_list.Add(level);
                dic_special_level.Add(level, map);
            }
        }
        if ( skill_level >= 40 )
        {
            int value = new int[] { 0, 100 }[(skill_level - 40) / 10];
            if ( value > 0 )
            {
                LPCValue sub_array = LPCValueFactory.CreateArray();
                sub_array.AsArray.Add(LPCValueFactory.Create(2797));
                sub_array.AsArray.Add(LPCValueFactory.Create(value));
                LPCValue map = LPCValueFactory.CreateMapping();
                map.AsMapping.Add("prop", sub_array);
                map.AsMapping.Add("level", LPCValueFactory.Create(50));
                props.AsArray.Add(map);
            }
            
            int level = new int[] { 50, 60 }[(skill_level - 40) / 10];
            if ( level <= 50 )
            {
                // Threshold 50 can already be keyed by the 497 block under the same condition, and
                // Add would throw on it. In that case 2797 and 100 are appended to that entry's
                // prop list, giving [497, 100, 2797, 100].
                if ( dic_special_level.ContainsKey(level) )
                {
                    LPCValue sub_array = dic_special_level[level].AsMapping["prop"];
                    sub_array.AsArray.Add(LPCValueFactory.Create(2797));
                    sub_array.AsArray.Add(LPCValueFactory.Create(100));
                    dic_special_level[level].AsMapping["prop"] = sub_array;
                }
                else
                {
                    LPCValue sub_array = LPCValueFactory.CreateArray();
                    sub_array.AsArray.Add(LPCValueFactory.Create(2797));
                    sub_array.AsArray.Add(LPCValueFactory.Create(100));
                    LPCValue map = LPCValueFactory.CreateMapping();
                    map.AsMapping.Add("prop", sub_array);
                    map.AsMapping.Add("level", LPCValueFactory.Create(level));
                    // Only a new key is recorded here; a merged level is already in level_list.
                    level_list.Add(level);
                    dic_special_level.Add(level, map);
                }
            }
        }
        // Adds the single nearest decade-stepped threshold. Nothing is added when none qualified,
        // as at skill 50, where every decade-stepped threshold exceeds its bound.
        if ( first != int.MaxValue )
            level_list.Add(first);
        // Sorting places the threshold entries in ascending level order after the current-bonus
        // entries, whatever block produced them.
        level_list.Sort();
        for ( int i = 0; i < level_list.Count; i++ )
        {
            // Every level in level_list was added to the dictionary together with it, so this
            // lookup finds an entry.
            props.AsArray.Add(dic_special_level[level_list[i]]);
        }
        return props;
    }
}
