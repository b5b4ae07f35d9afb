/*
 * Builds the data a script layer reads for skill and faith screens. The three skill methods each
 * return an LPC array of mappings; each mapping has a "level" for its row and a "prop" array. That
 * array starts with a numeric code, followed by either a value scaled from skill_level or "?" when
 * the skill has not yet passed the row's level. Five-item milestone rows at levels 10, 15, 20 and
 * on go through a pending_level_value slot, so that of the milestones the skill has already passed
 * only the latest is kept, listed after the next regular row. The faith cost method picks a COST
 * constant by level band, and the talent description method returns seven fixed percent thresholds
 * with localized text. No method keeps state between calls; each builds fresh LPC values every
 * time.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
public partial class ScriptM
{
    /// <summary>
    /// Rows come out in level order 1, 6, 10, 11, 15 unless the level-10 milestone is deferred.
    /// Trace for skill 12: level 1 gives 12*20 = 240, level 6 gives (12-5)*30 = 210, level 11 gives
    /// (12-10)*45 = 90, then the deferred level-10 row, then the level-15 row last.
    /// </summary>
    private static object CALC_DEATH_KNIGHT_PROP(int skill_level)
    {
        // Holds a milestone row the skill has already passed, so it can go in after the next
        // regular row instead of in level order. Null means nothing is waiting.
        LPCValue pending_level_value = null;
        // props_list_array is the same array as props_list, so rows added through it end up in the
        // returned value.
        LPCValue props_list = LPCValueFactory.CreateArray();
        LPCArray props_list_array = props_list.AsArray;
        LPCValue props = LPCValueFactory.CreateArray();
        LPCValue prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(520));
        // The value counts from the row's own level, so skill 3 gives 3*20 = 60. Zero or a
        // negative skill_level shows "?" instead.
        if (skill_level > 0)
        {
            props.AsArray.Add(LPCValueFactory.Create((skill_level) * 20));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(1));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        // props and prop are rebound to fresh values for every row. Adding to the old ones would
        // change a row already placed in the list.
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(2768));
        // This row unlocks above 5: skill 8 gives (8-5)*30 = 90, and skill 5 or less shows "?".
        if (skill_level > 5)
        {
            props.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(6));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        // Milestone row: all five items are fixed and do not depend on skill_level; only its
        // position in the list does. The last item is 1 here and 2 in the level-15 row.
        props.AsArray.Add(LPCValueFactory.Create(4693));
        props.AsArray.Add(LPCValueFactory.Create(200));
        props.AsArray.Add(LPCValueFactory.Create(22022));
        props.AsArray.Add(LPCValueFactory.Create(1));
        props.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsMapping.Add("level", LPCValueFactory.Create(10));
        prop.AsMapping.Add("prop", props);

        // At skill 10 or less the milestone is not yet passed and goes in level order; above 10 it
        // waits for the level-11 row.
        if (skill_level <= 10)
        {
            props_list_array.Add(prop);
        }
        else
        {
            pending_level_value = prop;
        }
        if ((skill_level < 11) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(2775));
        // Skill 13 gives (13-10)*45 = 135 for the level-11 row.
        if (skill_level > 10)
        {
            props.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 45));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(11));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        // The held level-10 row follows the level-11 row only for skill 11 to 14. From 15 on it is
        // left out, and the level-15 row is the only milestone shown.
        if ((skill_level < 15) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(4693));
        props.AsArray.Add(LPCValueFactory.Create(200));
        props.AsArray.Add(LPCValueFactory.Create(22022));
        props.AsArray.Add(LPCValueFactory.Create(1));
        props.AsArray.Add(LPCValueFactory.Create(2));
        prop.AsMapping.Add("level", LPCValueFactory.Create(15));
        prop.AsMapping.Add("prop", props);
        // The level-15 row is the final row and goes in whatever the skill is, since no later row
        // exists for it to follow.
        props_list_array.Add(prop);
        return props_list;
    }

    /// <summary>
    /// Rows for levels 1 through 20 are always built; rows from 21 up come in five-level bands,
    /// each gated on lv, and every band ends in a milestone row. Milestones use the same placement
    /// rule as the other skill methods, through pending_level_value.
    /// </summary>
    private static object CALC_DEATH_PROP(int skill_level)
    {
        // Set once from the lineage lookup further down, and compared against each band's
        // milestone level.
        int lv;

        LPCValue pending_level_value = null;
        LPCValue props_list = LPCValueFactory.CreateArray();
        LPCArray props_list_array = props_list.AsArray;
        LPCValue props = LPCValueFactory.CreateArray();
        LPCValue prop = LPCValueFactory.CreateMapping();
        // This row and the next are both level 1 with codes 25 and 26, and both scale as skill*30,
        // so skill 4 gives 120 in each.
        props.AsArray.Add(LPCValueFactory.Create(25));
        if (skill_level > 0)
        {
            props.AsArray.Add(LPCValueFactory.Create((skill_level) * 30));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(1));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(26));
        if (skill_level > 0)
        {
            props.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(1));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        // Skill 9 gives (9-5)*30 = 120; skill 5 or less shows "?".
        props.AsArray.Add(LPCValueFactory.Create(10));
        if (skill_level > 5)
        {
            props.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(6));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(4693));
        props.AsArray.Add(LPCValueFactory.Create(200));
        props.AsArray.Add(LPCValueFactory.Create(22066));
        props.AsArray.Add(LPCValueFactory.Create(1));
        props.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsMapping.Add("level", LPCValueFactory.Create(10));
        prop.AsMapping.Add("prop", props);
        // From here every milestone is first put in pending; the check just after adds it at once
        // only if skill_level does not exceed its level, here 10 or less.
        pending_level_value = prop;
        if ((skill_level < 11) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(2768));
        if (skill_level > 10)
        {
            props.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 45));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(11));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        // For skill 11 to 14 the level-10 row goes in after the level-11 row. At 15 or more it
        // stays pending and is overwritten by the level-15 row, so it is not listed.
        if ((skill_level < 15) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(4693));
        props.AsArray.Add(LPCValueFactory.Create(200));
        props.AsArray.Add(LPCValueFactory.Create(22066));
        props.AsArray.Add(LPCValueFactory.Create(1));
        props.AsArray.Add(LPCValueFactory.Create(2));
        prop.AsMapping.Add("level", LPCValueFactory.Create(15));
        prop.AsMapping.Add("prop", props);
        pending_level_value = prop;
        // Trace for skill 16: the level-15 row is not added here but after the level-16 row, since
        // 16 < 20, and the level-20 row then goes in place since 16 < 21.
        if ((skill_level < 16) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }

        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(520));
        // Skill 18 gives (18-15)*20 = 60.
        if (skill_level > 15)
        {
            props.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 20));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(16));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        if ((skill_level < 20) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(4693));
        props.AsArray.Add(LPCValueFactory.Create(200));
        props.AsArray.Add(LPCValueFactory.Create(22066));
        props.AsArray.Add(LPCValueFactory.Create(1));
        props.AsArray.Add(LPCValueFactory.Create(3));
        prop.AsMapping.Add("level", LPCValueFactory.Create(20));
        prop.AsMapping.Add("prop", props);
        pending_level_value = prop;
        if ((skill_level < 21) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }
        // lv decides how many bands past level 20 get built: each band needs lv at or above its
        // milestone level. So lv 27 builds only the 21–25 band, and lv below 25 builds no row
        // above level 20.
        lv = LineageM.GetLineageMaxLevel(34);
        if (lv >= 25)
        {
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(2795));
            // Trace for skill 22 with lv 30: the level-21 row gets (22-20)*30 = 60, the pending
            // level-20 row follows it, then the level-25 milestone goes in place since 22 < 26.
            if (skill_level > 20)
            {
                props.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
            }
            else
            {
                props.AsArray.Add(LPCValueFactory.Create("?"));
            }
            prop.AsMapping.Add("level", LPCValueFactory.Create(21));
            prop.AsMapping.Add("prop", props);
            props_list_array.Add(prop);
            // Within a band, this places the earlier milestone that the skill has passed behind
            // the band's first row, while the skill is still below this band's milestone.
            if ((skill_level < 25) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(4693));
            props.AsArray.Add(LPCValueFactory.Create(200));
            props.AsArray.Add(LPCValueFactory.Create(22066));
            props.AsArray.Add(LPCValueFactory.Create(1));
            props.AsArray.Add(LPCValueFactory.Create(4));
            prop.AsMapping.Add("level", LPCValueFactory.Create(25));
            prop.AsMapping.Add("prop", props);
            pending_level_value = prop;
            if ((skill_level < 26) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
        }
        if (lv >= 30)
        {
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(2796));
            if (skill_level > 25)
            {
                // Skill 28 gives (28-25)*30 = 90; 25 or less shows "?".
                props.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
            }
            else
            {
                props.AsArray.Add(LPCValueFactory.Create("?"));
            }
            prop.AsMapping.Add("level", LPCValueFactory.Create(26));
            prop.AsMapping.Add("prop", props);
            props_list_array.Add(prop);
            if ((skill_level < 30) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(4693));
            props.AsArray.Add(LPCValueFactory.Create(200));
            props.AsArray.Add(LPCValueFactory.Create(22066));
            props.AsArray.Add(LPCValueFactory.Create(1));
            props.AsArray.Add(LPCValueFactory.Create(5));
            prop.AsMapping.Add("level", LPCValueFactory.Create(30));
            prop.AsMapping.Add("prop", props);
            pending_level_value = prop;
            if ((skill_level < 31) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
        }
        if (lv >= 35)
        {
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(2866));
            if (skill_level > 30)
            {
                props.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 30));
            }
            else
            {
                props.AsArray.Add(LPCValueFactory.Create("?"));
            }
            prop.AsMapping.Add("level", LPCValueFactory.Create(31));
            prop.AsMapping.Add("prop", props);
            props_list_array.Add(prop);
            if ((skill_level < 35) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(4693));
            props.AsArray.Add(LPCValueFactory.Create(200));
            props.AsArray.Add(LPCValueFactory.Create(22066));
            props.AsArray.Add(LPCValueFactory.Create(1));
            props.AsArray.Add(LPCValueFactory.Create(6));
            prop.AsMapping.Add("level", LPCValueFactory.Create(35));
            prop.AsMapping.Add("prop", props);
            pending_level_value = prop;
            if ((skill_level < 36) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
        }
        if (lv >= 40)
        {
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(2865));
            if (skill_level > 35)
            {
                // This band scales by 40: skill 38 gives (38-35)*40 = 120.
                props.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 40));
            }
            else
            {
                props.AsArray.Add(LPCValueFactory.Create("?"));
            }
            prop.AsMapping.Add("level", LPCValueFactory.Create(36));
            prop.AsMapping.Add("prop", props);
            props_list_array.Add(prop);
            if ((skill_level < 40) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(4693));
            props.AsArray.Add(LPCValueFactory.Create(200));
            props.AsArray.Add(LPCValueFactory.Create(22066));
            props.AsArray.Add(LPCValueFactory.Create(1));
            props.AsArray.Add(LPCValueFactory.Create(7));
            prop.AsMapping.Add("level", LPCValueFactory.Create(40));
            prop.AsMapping.Add("prop", props);
            pending_level_value = prop;
            if ((skill_level < 41) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
        }
        if (lv >= 45)
        {
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(10));
            if (skill_level > 40)
            {
                // This band scales by 60: skill 43 gives (43-40)*60 = 180.
                props.AsArray.Add(LPCValueFactory.Create((skill_level - 40) * 60));
            }
            else
            {
                props.AsArray.Add(LPCValueFactory.Create("?"));
            }
            prop.AsMapping.Add("level", LPCValueFactory.Create(41));
            prop.AsMapping.Add("prop", props);
            props_list_array.Add(prop);
            if ((skill_level < 45) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(4693));
            props.AsArray.Add(LPCValueFactory.Create(200));
            props.AsArray.Add(LPCValueFactory.Create(22066));
            props.AsArray.Add(LPCValueFactory.Create(1));
            props.AsArray.Add(LPCValueFactory.Create(8));
            prop.AsMapping.Add("level", LPCValueFactory.Create(45));
            prop.AsMapping.Add("prop", props);
            pending_level_value = prop;
            if ((skill_level < 46) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
        }
        if (lv >= 50)
        {
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(2768));
            if (skill_level > 45)
            {
                props.AsArray.Add(LPCValueFactory.Create((skill_level - 45) * 30));
            }
            else
            {
                props.AsArray.Add(LPCValueFactory.Create("?"));
            }
            prop.AsMapping.Add("level", LPCValueFactory.Create(46));
            prop.AsMapping.Add("prop", props);
            props_list_array.Add(prop);
            if ((skill_level < 50) && (pending_level_value != null))
            {
                props_list_array.Add(pending_level_value);
                pending_level_value = null;
            }
            props = LPCValueFactory.CreateArray();
            prop = LPCValueFactory.CreateMapping();
            props.AsArray.Add(LPCValueFactory.Create(4693));
            props.AsArray.Add(LPCValueFactory.Create(200));
            props.AsArray.Add(LPCValueFactory.Create(22066));
            props.AsArray.Add(LPCValueFactory.Create(1));
            props.AsArray.Add(LPCValueFactory.Create(9));
            prop.AsMapping.Add("level", LPCValueFactory.Create(50));
            prop.AsMapping.Add("prop", props);
            // The level-50 milestone is the final row and goes in directly, with no pending step.
            props_list_array.Add(prop);
        }
        return props_list;
    }

    /// <summary>
    /// Maps a level to a COST constant by band: 0 to 5 is six levels wide and each later band is
    /// five. For example level 23 falls in 21 to 25 and returns GROW_FAITH_LV_21_TO_25.
    /// </summary>
    private static object CALC_DEEPEN_FAITH_COST(int level)
    {
        if ((level >= 0) && (level <= 5))
        {
            return COST.GROW_FAITH_LV_1_TO_5;
        }
        if ((level >= 6) && (level <= 10))
        {
            return COST.GROW_FAITH_LV_6_TO_10;
        }
        if ((level >= 11) && (level <= 15))
        {
            return COST.GROW_FAITH_LV_11_TO_15;
        }
        if ((level >= 16) && (level <= 20))
        {
            return COST.GROW_FAITH_LV_16_TO_20;
        }
        if ((level >= 21) && (level <= 25))
        {
            return COST.GROW_FAITH_LV_21_TO_25;
        }
        if ((level >= 26) && (level <= 30))
        {
            return COST.GROW_FAITH_LV_26_TO_30;
        }
        if ((level >= 31) && (level <= 35))
        {
            return COST.GROW_FAITH_LV_31_TO_35;
        }
        if ((level >= 36) && (level <= 40))
        {
            return COST.GROW_FAITH_LV_36_TO_40;
        }
        if ((level >= 41) && (level <= 45))
        {
            return COST.GROW_FAITH_LV_41_TO_45;
        }
        if ((level >= 46) && (level <= 50))
        {
            return COST.GROW_FAITH_LV_46_TO_50;
        }

        // A negative level or one above 50 matches no band and returns 0 as a boxed int.
        return 0;
    }

    /// <summary>
    /// Returns seven mappings, each with a "percent" and a localized "content", in rising percent
    /// order 10, 25, 40, 55, 70, 85, 99.
    /// </summary>
    private static object CALC_DEITY_TALENT_DESC()
    {
        LPCValue list = LPCValueFactory.CreateArray();
        int percent = 10;
        string content = L.CALC_DEITY_TALENT_DESC_1;
        // A new mapping is made for each entry, because the one before is already in the list and
        // adding to it again would change it.
        LPCValue map = LPCValueFactory.CreateMapping();
        map.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        map.AsMapping.Add("content", LPCValueFactory.Create(content));
        list.AsArray.Add(map);

        percent = 25;
        // string.Format with no arguments still parses the text, so doubled braces come out single
        // and a {0}-style placeholder would throw FormatException. The entries read straight from
        // L skip this step.
        content = string.Format(L.CALC_DEITY_TALENT_DESC_2);
        map = LPCValueFactory.CreateMapping();
        map.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        map.AsMapping.Add("content", LPCValueFactory.Create(content));
        list.AsArray.Add(map);

        percent = 40;
        content = L.CALC_DEITY_TALENT_DESC_3;
        map = LPCValueFactory.CreateMapping();
        map.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        map.AsMapping.Add("content", LPCValueFactory.Create(content));
        list.AsArray.Add(map);

        percent = 55;
        content = string.Format(L.CALC_DEITY_TALENT_DESC_4);
        map = LPCValueFactory.CreateMapping();
        map.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        map.AsMapping.Add("content", LPCValueFactory.Create(content));
        list.AsArray.Add(map);

        percent = 70;
        content = L.CALC_DEITY_TALENT_DESC_5;
        map = LPCValueFactory.CreateMapping();
        map.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        map.AsMapping.Add("content", LPCValueFactory.Create(content));
        list.AsArray.Add(map);

        percent = 85;
        content = string.Format(L.CALC_DEITY_TALENT_DESC_6);
        map = LPCValueFactory.CreateMapping();
        map.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        map.AsMapping.Add("content", LPCValueFactory.Create(content));
        list.AsArray.Add(map);

        // The last threshold is 99 rather than following the step of 15 the earlier ones keep.
        percent = 99;
        content = L.CALC_DEITY_TALENT_DESC_7;
        map = LPCValueFactory.CreateMapping();
        map.AsMapping.Add("percent", LPCValueFactory.Create(percent));
        map.AsMapping.Add("content", LPCValueFactory.Create(content));
        list.AsArray.Add(map);

        return list;
    }

    /// <summary>
    /// Rows at levels 1, 6, 10, 11, 15, 16 and 20 with the same placement rule. Trace for skill 17:
    /// level 1 gives 340 and level 6 gives (17-5)*30 = 360, and the level-10 row is not listed.
    /// Level 11 gives (17-10)*20 = 140, level 16 gives (17-15)*30 = 60, then the deferred level-15
    /// row, then the level-20 row last.
    /// </summary>
    private static object CALC_DEMON_HELL_PROP(int skill_level)
    {
        LPCValue pending_level_value = null;
        LPCValue props_list = LPCValueFactory.CreateArray();
        LPCArray props_list_array = props_list.AsArray;
        LPCValue props = LPCValueFactory.CreateArray();
        LPCValue prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(2977));
        if (skill_level > 0)
        {
            // Skill 4 gives 4*20 = 80; zero or less shows "?".
            props.AsArray.Add(LPCValueFactory.Create((skill_level) * 20));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(1));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(10));
        if (skill_level > 5)
        {
            props.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(6));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(4693));
        props.AsArray.Add(LPCValueFactory.Create(200));
        props.AsArray.Add(LPCValueFactory.Create(22050));
        props.AsArray.Add(LPCValueFactory.Create(1));
        props.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsMapping.Add("level", LPCValueFactory.Create(10));
        prop.AsMapping.Add("prop", props);
        // The milestone goes in at once only for skill 10 or less; otherwise it waits in pending.
        pending_level_value = prop;
        if ((skill_level < 11) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(2796));
        if (skill_level > 10)
        {
            // Skill 14 gives (14-10)*20 = 80.
            props.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(11));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        // For skill 11 to 14 the level-10 row follows the level-11 row. At 15 or more it is
        // overwritten in pending by the level-15 row just below.
        if ((skill_level < 15) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(4693));
        props.AsArray.Add(LPCValueFactory.Create(200));
        props.AsArray.Add(LPCValueFactory.Create(22050));
        props.AsArray.Add(LPCValueFactory.Create(1));
        props.AsArray.Add(LPCValueFactory.Create(2));
        prop.AsMapping.Add("level", LPCValueFactory.Create(15));
        prop.AsMapping.Add("prop", props);
        pending_level_value = prop;
        // The level-15 row goes in place for skill 15 or less; above that it waits for the
        // level-16 row.
        if ((skill_level < 16) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 15)
        {
            props.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        }
        else
        {
            props.AsArray.Add(LPCValueFactory.Create("?"));
        }
        prop.AsMapping.Add("level", LPCValueFactory.Create(16));
        prop.AsMapping.Add("prop", props);
        props_list_array.Add(prop);
        // The held level-15 row follows the level-16 row only for skill 16 to 19.
        if ((skill_level < 20) && (pending_level_value != null))
        {
            props_list_array.Add(pending_level_value);
            pending_level_value = null;
        }
        props = LPCValueFactory.CreateArray();
        prop = LPCValueFactory.CreateMapping();
        props.AsArray.Add(LPCValueFactory.Create(4693));
        props.AsArray.Add(LPCValueFactory.Create(200));
        props.AsArray.Add(LPCValueFactory.Create(22050));
        props.AsArray.Add(LPCValueFactory.Create(1));
        props.AsArray.Add(LPCValueFactory.Create(3));
        prop.AsMapping.Add("level", LPCValueFactory.Create(20));
        prop.AsMapping.Add("prop", props);
        // The level-20 milestone is the final row and is always added.
        props_list_array.Add(prop);
        return props_list;
    }
}
