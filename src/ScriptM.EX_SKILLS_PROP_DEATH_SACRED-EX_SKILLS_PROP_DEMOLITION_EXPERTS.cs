/*
 * Two static methods of the partial ScriptM class turn a skill level into an LPC array of
 * mappings, each holding a "prop" array (a fixed number, then a point amount) and a "level". Each
 * method runs a fixed series of blocks. The first half of each block adds an entry for the points
 * accumulated so far, read from a cumulative table. The second half builds a preview for the next
 * tier, taking its level and its step from an increment table. Previews wait in a dictionary keyed
 * by level, and tracked previews compete through process_level so only the lowest upcoming one
 * survives, while the last two blocks always keep theirs. At the end the kept preview levels are
 * sorted and their entries appended after the accumulated ones.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Returns the entries for skill_level as an LPCValue typed as object. Every table index stays
    /// in range for skill_level 0 through 30, and the integer divisions assume a non-negative
    /// level. Example, skill_level 0: no accumulated entry qualifies, so the result holds only the
    /// previews at level 1 (2773, 200), level 5 (2866, 200) and level 10 (527, 1000), in that
    /// order.
    /// </summary>
    private static object EX_SKILLS_PROP_DEATH_SACRED(int skill_level)
    {
        /////////////////////////////////////////////////////
        // 临时处理进度显示方式
        int process_level = int.MaxValue;
        // display_keys collects the preview levels that will be emitted. process_level starts at
        // int.MaxValue so the first tracked preview always passes the "smaller than" test, and it
        // stays there only if no tracked preview qualified.
        List<int> display_keys = new List<int>();
        // Maps a preview level to its entry. Dictionary.Add throws on a repeated key, so each
        // block's levels must form a sequence of their own (1, 6, 11… versus 3, 8, 13…), and here
        // they never overlap. Entries stored here but later beaten by a lower process_level are
        // never emitted.
        Dictionary<int, LPCValue> display_lpcvs = new Dictionary<int, LPCValue>();
        /////////////////////////////////////////////////////

        LPCValue entries = LPCValueFactory.CreateArray();
        // Reused by every block, first as an accumulated total and then as a next-tier step.
        int need_point;
        // (skill_level + 4) / 5 counts the five-level tiers reached, with tiers starting at 1, 6,
        // 11 and so on, and the table gives the total at that count. For skill_level 7 the index
        // is 2 and the total is 400. Index 0 and the trailing 0 both give no entry.
        need_point = (new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 0 })[(skill_level + 4) / 5];
        // Zero means no tier has been reached, or the index is on the trailing 0, so no
        // accumulated entry is added.
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2773));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            // The level stays at the block's starting level whatever skill_level is. Only preview
            // entries carry the next tier's level.
            entry.AsMapping.Add("level", LPCValueFactory.Create(1));
            entries.AsArray.Add(entry);
        }
        // Next tier's level: the start level plus five for each tier already reached. For
        // skill_level 7 the count is 2, giving 11.
        int display_level = 1 + (skill_level + 4) / 5 * 5;
        // (display_level + 4) / 5 equals the reached count plus one, so this table holds the step
        // between consecutive totals. For display_level 11 the index is 3 and the step is 300,
        // matching 700 − 400 in the cumulative table.
        need_point = (new int[] { 0, 200, 200, 300, 300, 500, 500, 0 })[(display_level + 4) / 5];
        // 26 is this sequence's last tier start, so nothing past it is previewed. The strict "<"
        // keeps a preview only if its level is lower than every one stored so far, so later blocks
        // with higher next levels are skipped.
        if (display_level <= 26 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2773));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            // Stored, but not listed in display_keys. Only the final process_level is listed at
            // the end.
            display_lpcvs.Add(display_level, entry);
        }
        // Twenty-level tiers starting at 2 and 22. (skill_level + 18) / 20 is 1 from level 2 and 2
        // from level 22, giving totals 200 and 700.
        need_point = (new int[] { 0, 200, 700, 0 })[(skill_level + 18) / 20];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(2));
            entries.AsArray.Add(entry);
        }
        display_level = 2 + (skill_level + 18) / 20 * 20;
        // The index is written as (display_level + 20) / 20, but with display_level = 2 + 20·b it
        // still equals b + 1. For example, display_level 22 gives index 2 and step 500.
        need_point = (new int[] { 0, 200, 500, 0 })[(display_level + 20) / 20];
        // For skill_level 1 the first block already set process_level to 6. This preview's level 2
        // is lower, so it replaces that one.
        if (display_level <= 22 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Same cumulative table as the first block, but the +2 offset makes tiers start at 3, 8,
        // 13 and so on.
        need_point = (new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 0 })[(skill_level + 2) / 5];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(26));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(3));
            entries.AsArray.Add(entry);
        }
        display_level = 3 + (skill_level + 2) / 5 * 5;
        need_point = (new int[] { 0, 200, 200, 300, 300, 500, 500, 0 })[(display_level + 2) / 5];
        // 28 is the last tier start of this sequence.
        if (display_level <= 28 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(26));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Ten-level tiers starting at 4, 14 and 24.
        need_point = (new int[] { 0, 200, 500, 1000, 0 })[(skill_level + 6) / 10];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(4));
            entries.AsArray.Add(entry);
        }
        display_level = 4 + (skill_level + 6) / 10 * 10;
        // For display_level 14 the index is 2 and the step is 300, which is 500 − 200.
        need_point = (new int[] { 0, 200, 300, 500, 0 })[(display_level + 6) / 10];
        if (display_level <= 24 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Twenty-level tiers at 7 and 27.
        need_point = (new int[] { 0, 200, 700, 0 })[(skill_level + 13) / 20];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(7));
            entries.AsArray.Add(entry);
        }
        display_level = 7 + (skill_level + 13) / 20 * 20;
        need_point = (new int[] { 0, 200, 500, 0 })[(display_level + 13) / 20];
        if (display_level <= 27 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Ten-level tiers at 9, 19 and 29.
        need_point = (new int[] { 0, 200, 500, 1000, 0 })[(skill_level + 1) / 10];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(9));
            entries.AsArray.Add(entry);
        }
        display_level = 9 + (skill_level + 1) / 10 * 10;
        need_point = (new int[] { 0, 200, 300, 500, 0 })[(display_level + 1) / 10];
        if (display_level <= 29 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Only one tier, at level 12. Indices 0 and 2 both give 0, so this entry exists only for
        // skill_level 12 through 31.
        need_point = (new int[] { 0, 300, 0 })[(skill_level + 8) / 20];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(12));
            entries.AsArray.Add(entry);
        }
        display_level = 12 + (skill_level + 8) / 20 * 20;
        need_point = (new int[] { 0, 300, 0 })[(display_level + 8) / 20];
        // The cap equals the single tier, so this preview (level 12) can appear only while
        // skill_level is below 12.
        if (display_level <= 12 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Single tier at 17, so the entry is present for skill_level 17 through 36.
        need_point = (new int[] { 0, 300, 0 })[(skill_level + 3) / 20];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(17));
            entries.AsArray.Add(entry);
        }
        display_level = 17 + (skill_level + 3) / 20 * 20;
        need_point = (new int[] { 0, 300, 0 })[(display_level + 3) / 20];
        if (display_level <= 17 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Ten-level tiers at 5, 15 and 25.
        need_point = (new int[] { 0, 200, 500, 1000, 0 })[(skill_level + 5) / 10];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2866));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(5));
            entries.AsArray.Add(entry);
        }
        display_level = 5 + (skill_level + 5) / 10 * 10;
        need_point = (new int[] { 0, 200, 300, 500, 0 })[(display_level + 5) / 10];
        // Not tracked by process_level and no need_point check. Whenever display_level is within
        // 25 it is listed directly, so it is emitted alongside the lowest tracked preview; within
        // the cap the step is always 200, 300 or 500.
        if (display_level <= 25)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2866));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            //> 用于处理进度显示方式 <//
            display_keys.Add(display_level);
            display_lpcvs.Add(display_level, entry);
        }
        // Tiers at 10, 20 and 30 come straight from skill_level / 10, with totals 1000, 2500 and
        // 4500.
        need_point = (new int[] { 0, 1000, 2500, 4500, 0 })[skill_level / 10];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(527));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(10));
            entries.AsArray.Add(entry);
        }
        display_level = 10 + skill_level / 10 * 10;
        // display_level / 10 is the reached count plus one. For skill_level 15 the preview is
        // level 20 with step 1500, which is 2500 − 1000.
        need_point = (new int[] { 0, 1000, 1500, 2000, 0 })[display_level / 10];
        // Like the block before, always listed while within 30.
        if (display_level <= 30)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(527));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            //> 用于处理进度显示方式 <//
            display_keys.Add(display_level);
            display_lpcvs.Add(display_level, entry);
        }

        /////////////////////////////////////////////////////
        // 临时处理进度显示方式
        if (process_level != int.MaxValue) display_keys.Add(process_level);
        // The winning tracked preview, if any, was appended just above. Sorting then puts all
        // listed previews in ascending level order after the accumulated entries.
        display_keys.Sort();
        for (int i = 0; i < display_keys.Count; i++)
        {
            // Each listed key was stored in display_lpcvs by the same block that listed it, so the
            // lookup always finds an entry.
            entries.AsArray.Add(display_lpcvs[display_keys[i]]);
        }
        /////////////////////////////////////////////////////
        return entries;
    }

    /// <summary>
    /// Same scheme as the first method with different tables. Each prop array carries a third
    /// number after the points, copied unchanged into both the accumulated entry and the preview
    /// entry of the same block. Table indices stay in range for skill_level 0 through 30.
    /// </summary>
    private static object EX_SKILLS_PROP_DEMOLITION_EXPERTS(int skill_level)
    {
        /////////////////////////////////////////////////////
        // 临时处理进度显示方式
        int process_level = int.MaxValue;
        List<int> display_keys = new List<int>();
        // Keys never repeat here either. The tracked sequences start at 1 and 2 (step 5) and at 3,
        // 4, 8 and 9 (step 10); the listed ones start at 5 and 10 (step 10).
        Dictionary<int, LPCValue> display_lpcvs = new Dictionary<int, LPCValue>();
        /////////////////////////////////////////////////////

        LPCValue entries = LPCValueFactory.CreateArray();
        int need_point;
        // Tiers at 1, 6, 11 and up to 26, with totals rising 10, 20, 40, 60, 80 and 100.
        need_point = (new int[] { 0, 10, 20, 40, 60, 80, 100, 0 })[(skill_level + 4) / 5];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4695));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            // The third number, repeated in this block's preview entry below.
            prop.AsArray.Add(LPCValueFactory.Create(20463));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(1));
            entries.AsArray.Add(entry);
        }
        int display_level = 1 + (skill_level + 4) / 5 * 5;
        // The steps are differences of the cumulative table: 10, 10, 20, 20, 20 and 20.
        need_point = (new int[] { 0, 10, 10, 20, 20, 20, 20, 0 })[(display_level + 4) / 5];
        if (display_level <= 26 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4695));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20463));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Same first number and cumulative table as the previous block, but the shift moves tiers
        // to 2, 7, 12 and so on, with a different third number.
        need_point = (new int[] { 0, 10, 20, 40, 60, 80, 100, 0 })[(skill_level + 3) / 5];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4695));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20169));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(2));
            entries.AsArray.Add(entry);
        }
        display_level = 2 + (skill_level + 3) / 5 * 5;
        // For skill_level 0 this preview lands at 2, but process_level is already 1, so it is
        // dropped.
        need_point = (new int[] { 0, 10, 10, 20, 20, 20, 20, 0 })[(display_level + 3) / 5];
        if (display_level <= 27 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4695));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20169));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Ten-level tiers at 3, 13 and 23.
        need_point = (new int[] { 0, 20, 50, 100, 0 })[(skill_level + 7) / 10];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4696));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20463));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(3));
            entries.AsArray.Add(entry);
        }
        display_level = 3 + (skill_level + 7) / 10 * 10;
        need_point = (new int[] { 0, 20, 30, 50, 0 })[(display_level + 7) / 10];
        if (display_level <= 23 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4696));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20463));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Ten-level tiers at 4, 14 and 24.
        need_point = (new int[] { 0, 30, 80, 150, 0 })[(skill_level + 6) / 10];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4735));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20169));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(4));
            entries.AsArray.Add(entry);
        }
        display_level = 4 + (skill_level + 6) / 10 * 10;
        need_point = (new int[] { 0, 30, 50, 70, 0 })[(display_level + 6) / 10];
        if (display_level <= 24 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4735));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20169));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Tiers at 8, 18 and 28. For skill_level 20 the index is 2 and the total is 1200.
        need_point = (new int[] { 0, 500, 1200, 2000, 0 })[(skill_level + 2) / 10];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4698));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20463));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(8));
            entries.AsArray.Add(entry);
        }
        display_level = 8 + (skill_level + 2) / 10 * 10;
        // For skill_level 20 the preview is level 28 with step 800, which is 2000 − 1200.
        need_point = (new int[] { 0, 500, 700, 800, 0 })[(display_level + 2) / 10];
        if (display_level <= 28 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4698));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20463));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // Tiers at 9, 19 and 29.
        need_point = (new int[] { 0, 1000, 2400, 4000, 0 })[(skill_level + 1) / 10];
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4698));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20169));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(9));
            entries.AsArray.Add(entry);
        }
        display_level = 9 + (skill_level + 1) / 10 * 10;
        need_point = (new int[] { 0, 1000, 1400, 1600, 0 })[(display_level + 1) / 10];
        if (display_level <= 29 && display_level < process_level && need_point > 0)
        {
            //> 用于处理进度显示方式 <//
            process_level = display_level;
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(4698));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20169));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            display_lpcvs.Add(display_level, entry);
        }
        // No table here: the amount is the tier count itself, 1 from level 5, 2 from 15, 3 from
        // 25, and it keeps growing with skill_level.
        need_point = (skill_level + 5) / 10;
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20463));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(5));
            entries.AsArray.Add(entry);
        }
        display_level = 5 + (skill_level + 5) / 10 * 10;
        // Each tier adds exactly 1, so the preview step is constant.
        need_point = 1;
        // Like the last two blocks of the first method, this is listed without process_level or a
        // need_point check.
        if (display_level <= 25)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20463));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            //> 用于处理进度显示方式 <//
            display_keys.Add(display_level);
            display_lpcvs.Add(display_level, entry);
        }
        // Count of ten-level tiers reached, 1 from level 10 onward.
        need_point = skill_level / 10;
        if (need_point > 0)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20169));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(10));
            entries.AsArray.Add(entry);
        }
        display_level = 10 + skill_level / 10 * 10;
        need_point = 1;
        // Previewed up to level 30.
        if (display_level <= 30)
        {
            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(639));
            prop.AsArray.Add(LPCValueFactory.Create(need_point));
            prop.AsArray.Add(LPCValueFactory.Create(20169));
            LPCValue entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(display_level));
            //> 用于处理进度显示方式 <//
            display_keys.Add(display_level);
            display_lpcvs.Add(display_level, entry);
        }

        /////////////////////////////////////////////////////
        // 临时处理进度显示方式
        if (process_level != int.MaxValue) display_keys.Add(process_level);
        // Same final step as in the first method: the lowest tracked preview joins the
        // always-listed ones, sorted by level.
        display_keys.Sort();
        for (int i = 0; i < display_keys.Count; i++)
        {
            entries.AsArray.Add(display_lpcvs[display_keys[i]]);
        }
        /////////////////////////////////////////////////////
        return entries;
    }
}
