/*
 * Builds level-dependent LPC value lists for game scripts: two equipment attribute lists scaled by
 * a level's maximum HP, a test for three effect ids, and a list of accumulated and upcoming skill
 * bonuses for a skill level. The equipment builders call the CALC_LEVEL_MAX_HP formula once and
 * pack each attribute as a small LPC array. The skill builder runs ten bonus tracks in a fixed
 * order. Each track appends the total it has already reached straight to the result and stores its
 * next step in a level-keyed map. A local base_skill_level carries the smallest upcoming level
 * found by eight of the tracks, and only after every track has run are the chosen upcoming entries
 * sorted and appended.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class ScriptM
{
#region Fighting
    /// <summary>
    /// Returns the LPCValue array itself, holding ten entries in pairs. Each pair is a four-element
    /// entry (attribute id, amount, value type 23000, event key 1, 11, 21, 31 or 41) followed by a
    /// three-element entry whose third element steps 10, 20, 30, 40, 50.
    /// </summary>
    static object DIABLO_EQUIP_B_PROP(int level)
    {
        Logic.LPC.LPCValue attr_ret = Logic.LPC.LPCValueFactory.CreateArray();
        // Only the 4010 entries read max_hp. The int cast truncates, so with max_hp 12345 the 1%
        // entry becomes 123 and each 0.5% entry becomes 61.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        {
            // The event-key-1 entry gets 1% of max_hp, twice the 0.5% used at event keys 21, 31
            // and 41.
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4010)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(max_hp * 0.010))); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23000)); // attr value type
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // event_key
            attr_ret.AsArray.Add(attr);
        }
        {
            // Three-element entries carry no value type or event key. Only the step-30 entry uses
            // attribute 118 instead of 8.
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
            attr_ret.AsArray.Add(attr);
        }
        {
            // The event-key-11 entry is a flat 5 of attribute 2869 rather than a share of max_hp,
            // so it does not change with level.
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2869)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23000)); // attr value type
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11)); // event_key
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4010)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(max_hp * 0.005))); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23000)); // attr value type
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21)); // event_key
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4010)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(max_hp * 0.005))); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23000)); // attr value type
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31)); // event_key
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
            attr_ret.AsArray.Add(attr);
        }
        {
            // This closes the fifth pair. Entries keep the order of the blocks, so moving a block
            // changes each entry's position in the result.
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4010)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(max_hp * 0.005))); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23000)); // attr value type
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41)); // event_key
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
            attr_ret.AsArray.Add(attr);
        }
        return attr_ret;
    }

    /// <summary>
    /// Same layout, amounts and event keys as DIABLO_EQUIP_B_PROP, except that the three-element
    /// entries use attribute 6 where B uses 8. The step-30 entry is 118 in both.
    /// </summary>
    static object DIABLO_EQUIP_C_PROP(int level)
    {
        Logic.LPC.LPCValue attr_ret = Logic.LPC.LPCValueFactory.CreateArray();
        // Computed once per call and shared by the four 4010 entries. With max_hp 200 they get 2,
        // 1, 1 and 1.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4010)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(max_hp * 0.010))); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23000)); // attr value type
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // event_key
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2869)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23000)); // attr value type
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11)); // event_key
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4010)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(max_hp * 0.005))); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23000)); // attr value type
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21)); // event_key
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4010)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(max_hp * 0.005))); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23000)); // attr value type
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31)); // event_key
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4010)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(max_hp * 0.005))); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23000)); // attr value type
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41)); // event_key
            attr_ret.AsArray.Add(attr);
        }
        {
            Logic.LPC.LPCValue attr = Logic.LPC.LPCValueFactory.CreateArray();
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6)); // attr name
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); // attr value
            attr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
            attr_ret.AsArray.Add(attr);
        }
        return attr_ret;
    }
    /// <summary>
    /// True only for effect ids 20089, 20092 and 20096. Every other id, including 0 and negatives,
    /// gives false.
    /// </summary>
    static bool EFFECT_NEED_CAMP_ROTATE(int effect_id)
    {
        if (effect_id == 20089 || effect_id == 20092 || effect_id == 20096)
            return true;
        return false;
    }

    /// <summary>
    /// Returns an LPC array of mappings, each with a "prop" pair [property id, amount] and a
    /// "level". Tables stay in bounds for skill_level 0 to 50. At 51 the 2772 next-step lookup
    /// computes index 12 in a 12-entry table and throws IndexOutOfRangeException.
    /// </summary>
    static object EX_SKILLS_PROP_ABADDON(int skill_level)
    {
        // int.MaxValue means no gated track has offered an upcoming step yet. Each of the eight
        // gated tracks lowers this value when its next level is smaller, so it ends as the
        // earliest next level among them.
        int base_skill_level = int.MaxValue;
        // Upcoming levels to emit. The two ungated tracks (props 3 and 2865) fill it, and
        // base_skill_level joins it at the end.
        var prop_skill_id_list = new List<int>();
        // Upcoming entries keyed by unlock level. The tracks' level sets never overlap (1+5k; 2,
        // 22, 32; 3+5k; 4+10k; 5+10k; …), so Add never meets a repeated key. Entries from gated
        // tracks later beaten by a lower level stay here but are never listed.
        var prop_skill_id_map = new Dictionary<int, Logic.LPC.LPCValue>();
        Logic.LPC.LPCValue list = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue prop; Logic.LPC.LPCValue entry;
        // Track 2772 total: (skill_level+4)/5 counts the thresholds 1, 6, 11, … 46 already
        // reached, and the table holds running totals. For example, skill_level 10 gives index 2,
        // so 400. The entry's level is always 1, the first threshold.
        int add = (new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 2750, 3500, 4500, 5500, 0 })[(skill_level + 4) / 5];
        // At skill_level 0 the total is 0, so no accumulated entry is added.
        if (add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2772));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
            list.AsArray.Add(entry);
        }
        // The next threshold after skill_level: 10 gives 1 + 2*5 = 11. The second table holds the
        // increment at each threshold (the differences of the totals), and index 3 gives 300 for
        // level 11.
        Int32 level = 1 + (skill_level + 4) / 5 * 5;
        add = (new int[] { 0, 200, 200, 300, 300, 500, 500, 750, 750, 1000, 1000, 0 })[(level + 4) / 5];
        // The cap of 46 and the trailing 0 stop any step past the last threshold. The
        // base_skill_level test keeps the entry only if no earlier gated track offered a lower
        // level; a kept entry then lowers the bound for later tracks.
        if (level <= 46 && level < base_skill_level && add > 0)
        {
            base_skill_level = level;
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2772));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
            prop_skill_id_map.Add(level, entry);
        }
        // Track 2978 unlocks only at 2, 22 and 32. (skill_level+18)/10-1 maps 0–1 to 0, 2–21 to 1
        // or 2, 22–31 to 3 and 32 up to 4 or 5, giving totals 0, 200, 700 and 1450.
        add = (new int[] { 0, 200, 200, 700, 1450, 1450 })[(skill_level + 18) / 10 - 1];
        if (add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(2));
            list.AsArray.Add(entry);
        }
        // The next level and its increment share one index, and from skill_level 32 both give 0.
        // For example, skill_level 10 gives index 1, so level 22 and add 500.
        level = (new int[] { 2, 22, 22, 32, 0, 0 })[(skill_level + 18) / 10 - 1];
        add = (new int[] { 200, 500, 500, 750, 0, 0 })[(skill_level + 18) / 10 - 1];
        // At skill_level 10, track 2772 has already set base_skill_level to 11, so 22 is rejected
        // here.
        if (level <= 32 && level < base_skill_level && add > 0)
        {
            base_skill_level = level;
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
            prop_skill_id_map.Add(level, entry);
        }
        // Track 25 is track 2772 shifted by two: thresholds 3, 8, … 48 with the same totals.
        add = (new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 2750, 3500, 4500, 5500, 0 })[(skill_level + 2) / 5];
        if (add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(3));
            list.AsArray.Add(entry);
        }
        // The next threshold is 3+5k, where k is the current index, and its increment sits at k+1.
        // For example, skill_level 10 gives k 2, level 13 and add 300.
        level = 3 + (skill_level + 2) / 5 * 5;
        add = (new int[] { 0, 200, 200, 300, 300, 500, 500, 750, 750, 1000, 1000, 0 })[(level + 2) / 5];
        if (level <= 48 && level < base_skill_level && add > 0)
        {
            base_skill_level = level;
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
            prop_skill_id_map.Add(level, entry);
        }
        // Track 10 has thresholds 4, 14, 24, 34 and 44, with totals 200, 500, 1000, 1750 and 2750.
        // Its increments of 200, 300, 500, 750 and 1000 sit in the next-step table.
        add = (new int[] { 0, 200, 500, 1000, 1750, 2750, 0 })[(skill_level + 6) / 10];
        if (add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(4));
            list.AsArray.Add(entry);
        }
        // From skill_level 44, level becomes 54, and both the cap and the 0 at index 6 block the
        // entry.
        level = 4 + (skill_level + 6) / 10 * 10;
        add = (new int[] { 0, 200, 300, 500, 750, 1000, 0 })[(level + 6) / 10];
        if (level <= 44 && level < base_skill_level && add > 0)
        {
            base_skill_level = level;
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
            prop_skill_id_map.Add(level, entry);
        }
        // Track 2980 is track 2978 five levels later, unlocking at 7, 27 and 37.
        add = (new int[] { 0, 200, 200, 700, 1450, 1450 })[(skill_level + 13) / 10 - 1];
        if (add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(7));
            list.AsArray.Add(entry);
        }
        level = (new int[] { 7, 27, 27, 37, 0, 0 })[(skill_level + 13) / 10 - 1];
        add = (new int[] { 200, 500, 500, 750, 0, 0 })[(skill_level + 13) / 10 - 1];
        if (level <= 37 && level < base_skill_level && add > 0)
        {
            base_skill_level = level;
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
            prop_skill_id_map.Add(level, entry);
        }
        // Track 2768 has thresholds 9, 19, … 49 and the same totals as track 10.
        add = (new int[] { 0, 200, 500, 1000, 1750, 2750, 0 })[(skill_level + 1) / 10];
        if (add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(9));
            list.AsArray.Add(entry);
        }
        level = 9 + (skill_level + 1) / 10 * 10;
        add = (new int[] { 0, 200, 300, 500, 750, 1000, 0 })[(level + 1) / 10];
        if (level <= 49 && level < base_skill_level && add > 0)
        {
            base_skill_level = level;
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
            prop_skill_id_map.Add(level, entry);
        }
        // Track 2979 unlocks at 12 (300) and at 42 (1000 more, total 1300). (skill_level+18)/30 is
        // 0 below 12, 1 for 12–41 and 2 from 42.
        add = (new int[] { 0, 300, 1300, 0 })[(skill_level + 18) / 30];
        if (add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(12));
            list.AsArray.Add(entry);
        }
        // The next level is 12+30k, and (level+30)/30 equals k+1. So level 12 reads 300, level 42
        // reads 1000, and level 72 exceeds the cap of 42.
        level = 12 + (skill_level + 18) / 30 * 30;
        add = (new int[] { 0, 300, 1000, 0 })[(level + 30) / 30];
        if (level <= 42 && level < base_skill_level && add > 0)
        {
            base_skill_level = level;
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
            prop_skill_id_map.Add(level, entry);
        }
        // Track 2981 is track 2979 five levels later, unlocking at 17 and 47.
        add = (new int[] { 0, 300, 1300, 0 })[(skill_level + 13) / 30];
        if (add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(17));
            list.AsArray.Add(entry);
        }
        level = 17 + (skill_level + 13) / 30 * 30;
        add = (new int[] { 0, 300, 1000, 0 })[(level + 30) / 30];
        if (level <= 47 && level < base_skill_level && add > 0)
        {
            base_skill_level = level;
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
            prop_skill_id_map.Add(level, entry);
        }
        // Track 3 has thresholds 5, 15, 25, 35 and 45, with totals from 2000 to 27500.
        add = (new int[] { 0, 2000, 5000, 10000, 17500, 27500, 0 })[(skill_level + 5) / 10];
        if (add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(5));
            list.AsArray.Add(entry);
        }
        // This step ignores base_skill_level. When it is in range it is always queued, so its
        // upcoming entry appears alongside the earliest gated one.
        level = 5 + (skill_level + 5) / 10 * 10;
        add = (new int[] { 0, 2000, 3000, 5000, 7500, 10000, 0 })[(level + 5) / 10];
        if (level <= 45 && add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
            prop_skill_id_list.Add(level);
            prop_skill_id_map.Add(level, entry);
        }
        // Track 2865 has thresholds 10, 20, … 50 and is indexed by skill_level/10.
        add = (new int[] { 0, 200, 500, 1000, 1750, 2750, 0 })[skill_level / 10];
        if (add > 0)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2865));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
            list.AsArray.Add(entry);
        }
        level = 10 + skill_level / 10 * 10;
        add = (new int[] { 0, 200, 300, 500, 750, 1000, 0 })[(level) / 10];
        // Only the level cap guards this step. For levels 10 to 50 the increment read is at least
        // 200.
        if (level <= 50)
        {
            prop = Logic.LPC.LPCValueFactory.CreateArray();
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2865));
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(add));
            entry = Logic.LPC.LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
            prop_skill_id_list.Add(level);
            prop_skill_id_map.Add(level, entry);
        }
        // Only the earliest gated upcoming level joins the list. Map entries left by other gated
        // tracks are skipped.
        if (base_skill_level != int.MaxValue) prop_skill_id_list.Add(base_skill_level);
        // Upcoming entries are sorted by unlock level. For skill_level 10, the list holds 15
        // (track 3), 20 (track 2865) and 11 from base_skill_level, which sorts to 11, 15, 20.
        prop_skill_id_list.Sort();
        for (int i = 0; i < prop_skill_id_list.Count; i++)
        {
            // Upcoming entries follow every accumulated entry. The accumulated entries keep track
            // order (levels 1, 2, 3, 4, 7, 9, 12, 17, 5, 10) rather than sorted order.
            list.AsArray.Add(prop_skill_id_map[prop_skill_id_list[i]]);
        }
        // For skill_level 10, the result holds eight accumulated entries (tracks 2979 and 2981
        // have none yet), then the entries at levels 11, 15 and 20.
        return list;
    }
#endregion
}
