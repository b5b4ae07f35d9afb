/*
 * Builds the value tables and numeric results that scripts look up by skill level, ladder rank or
 * a property's lineage, all as static members of the partial ScriptM class. The dragon and kylin
 * table builders share one pattern. Entries whose value grows with skill_level are always
 * appended. Milestone entries are placed according to where skill_level falls among the
 * SKILL_LEVEL values. The kingcrab builder returns a flat array of arrays instead of level-tagged
 * mappings, and the other methods reduce one integer or a mapping's size to a number.
 */
using Logic.LPC;
using Logic;

public partial class ScriptM
{
    /// <summary>
    /// Returns an array of mappings, each holding an int "level" taken from SKILL_LEVEL and a
    /// "prop" array. Eight scaling entries are always added, one each for LEVEL_1, 6, 11, 16, 21,
    /// 26, 31 and 36; their second element is computed from skill_level, or is the string "?" while
    /// skill_level is too low. Seven five-element milestone entries, LEVEL_10 through LEVEL_40, are
    /// interleaved by the tmp mechanism.
    /// </summary>
    static object CALC_KILLING_DRAGON_PROP(int skill_level)
    {
        // Holds a milestone entry that was built but not yet appended, so it can be inserted after
        // the next scaling entry or not at all. It is reset to null whenever it is appended.
        LPCValue tmp = null;

        // 製作奮戰之魂數值對應表
        LPCValue list = LPCValueFactory.CreateArray();
        // Entries are appended through mapping, and list is what the method returns.
        LPCArray mapping = list.AsArray;

        LPCValue sub_list = LPCValueFactory.CreateArray();
        LPCValue sub_map = LPCValueFactory.CreateMapping();
        // The first element is fixed and the second scales with skill_level: skill_level 3 gives
        // 3*40 = 120, while 0 or any negative level gives "?" instead of a number.
        sub_list.AsArray.Add(LPCValueFactory.Create(2865));
        if (skill_level > 0)
            sub_list.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        // The level is stored as the enum's integer value, so callers compare numbers, not enum
        // names.
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_1));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        // Starts counting above 5: skill_level 8 gives (8-5)*20 = 60, and any level up to 5 gives
        // "?".
        sub_list.AsArray.Add(LPCValueFactory.Create(527));
        if (skill_level > 5)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_6));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        // Milestone entries share their first four elements; only the fifth changes, running 1 to
        // 7 from LEVEL_10 to LEVEL_40.
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22160));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_10));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        // In-place rule: a skill_level not above LEVEL_10 appends the milestone right now, before
        // the LEVEL_11 entry. Setting tmp to null stops the check at the next slot from appending
        // it a second time.
        if (skill_level < (int)SKILL_LEVEL.LEVEL_10 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        // skill_level 12 gives (12-10)*30 = 60; 10 or lower gives "?".
        sub_list.AsArray.Add(LPCValueFactory.Create(13));
        if (skill_level > 10)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_11));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        // Deferred rule: a LEVEL_10 entry still held in tmp is appended after the LEVEL_11 entry,
        // but only while skill_level is below LEVEL_15. Otherwise tmp is overwritten when the next
        // milestone is built, so the LEVEL_10 entry never reaches the list.
        if (skill_level < (int)SKILL_LEVEL.LEVEL_15 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22160));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(2));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_15));
        sub_map.AsMapping.Add("prop", sub_list);
        // Replacing tmp here discards any earlier milestone that neither check appended. As a
        // result, at most one milestone below skill_level survives: the nearest one, and only when
        // skill_level is also below the next milestone.
        tmp = sub_map;
        // A skill_level exactly equal to LEVEL_15 appends this entry in place, and the held
        // LEVEL_10 entry was already skipped by the deferred check.
        if (skill_level < (int)SKILL_LEVEL.LEVEL_15 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(2795));
        // skill_level 18 gives (18-15)*30 = 90.
        if (skill_level > 15)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_16));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        // Same deferred check, now for the held LEVEL_15 entry, bounded by LEVEL_20.
        if (skill_level < (int)SKILL_LEVEL.LEVEL_20 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22160));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(3));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_20));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        if (skill_level < (int)SKILL_LEVEL.LEVEL_20 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(495));
        // skill_level 23 gives (23-20)*30 = 90.
        if (skill_level > 20)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_21));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        if (skill_level < (int)SKILL_LEVEL.LEVEL_25 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22160));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(4));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_25));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        if (skill_level < (int)SKILL_LEVEL.LEVEL_25 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(520));
        // skill_level 27 gives (27-25)*30 = 60.
        if (skill_level > 25)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_26));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        if (skill_level < (int)SKILL_LEVEL.LEVEL_30 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22160));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(5));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_30));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        if (skill_level < (int)SKILL_LEVEL.LEVEL_30 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(2813));
        // This scaling entry uses a much larger step: skill_level 32 gives (32-30)*300 = 600.
        if (skill_level > 30)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 300));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_31));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        if (skill_level < (int)SKILL_LEVEL.LEVEL_35 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22160));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(6));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_35));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        if (skill_level < (int)SKILL_LEVEL.LEVEL_35 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(2997));
        // skill_level 38 gives (38-35)*30 = 90.
        if (skill_level > 35)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 30));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_36));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        // Last deferred check, for a held LEVEL_35 entry. The LEVEL_40 milestone that follows
        // never passes through tmp, so it is always appended as the final entry.
        if (skill_level < (int)SKILL_LEVEL.LEVEL_40 && tmp != null) { mapping.Add(tmp); tmp = null; }
        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22160));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(7));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_40));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        // A skill_level at or below every milestone value passes each in-place check, giving all
        // 15 entries. Higher levels give fewer entries, because passed milestones are kept only by
        // the single deferred case.
        return list;
    }

    /// <summary>
    /// Returns four arrays. Three are pairs whose value is the adjusted level times 30, 20 and 10,
    /// and the last is a fixed five-element array whose final element is prop_level.
    /// </summary>
    static object CALC_KINGCRAB_PROP(int skill_level)
    {
        // Shifts the level down by one, so input 1 yields all-zero scaling values, and input 0
        // yields -30, -20 and -10.
        skill_level--;

        int prop_level = 0;
        // Only an input of 17 reaches this branch. It is capped back to 15 and prop_level becomes
        // 1: the values are 450, 300 and 150 with a final 1, whereas input 16 gives the same 450,
        // 300 and 150 with a final 0.
        if (skill_level == 16)
        {
            skill_level--;
            prop_level++;
        }

        //製作戰甲盔數值對應表
        //[property_id,value,item_id,ton,prop_level]
        LPCValue list = LPCValueFactory.CreateArray();
        // Each pair holds a fixed first element and a value scaled from the adjusted level; input
        // 10 (adjusted 9) gives 270, 180 and 90.
        LPCValue sub_list = LPCValueFactory.CreateArray();
        sub_list.AsArray.Add(LPCValueFactory.Create(10));
        sub_list.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
        list.AsArray.Add(sub_list);
        sub_list = LPCValueFactory.CreateArray();
        sub_list.AsArray.Add(LPCValueFactory.Create(2977));
        sub_list.AsArray.Add(LPCValueFactory.Create(skill_level * 20));
        list.AsArray.Add(sub_list);
        sub_list = LPCValueFactory.CreateArray();
        sub_list.AsArray.Add(LPCValueFactory.Create(2984));
        sub_list.AsArray.Add(LPCValueFactory.Create(skill_level * 10));
        list.AsArray.Add(sub_list);
        sub_list = LPCValueFactory.CreateArray();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22006));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        // prop_level is 0 for every input except 17.
        sub_list.AsArray.Add(LPCValueFactory.Create(prop_level));
        list.AsArray.Add(sub_list);

        return list;
    }

    /// <summary>
    /// Computes skill_level times 30 without the decrement used by CALC_KINGCRAB_PROP, so level 5
    /// gives 150 here but 120 in that method's first entry.
    /// </summary>
    static object CALC_KINGCRAB_UPGRADE_REQUEST(int skill_level, int rarity)
    {
        return skill_level * 30;
    }

    /// <summary>
    /// Builds a table with the same structure and tmp-based milestone placement as
    /// CALC_KILLING_DRAGON_PROP, with different fixed first elements, multipliers and a different
    /// shared milestone element. It returns 15 entries when skill_level is at or below every
    /// milestone value.
    /// </summary>
    static object CALC_KYLIN_PROP(int skill_level)
    {
        // Holds the latest milestone entry until the in-place or deferred check appends it; it is
        // cleared after each append so nothing is added twice.
        LPCValue tmp = null;

        // 製作麒麟盾數值對應表
        LPCValue list = LPCValueFactory.CreateArray();
        LPCArray mapping = list.AsArray;

        LPCValue sub_list = LPCValueFactory.CreateArray();
        LPCValue sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(3));
        // skill_level 4 gives 4*50 = 200; 0 or below gives "?".
        if (skill_level > 0)
            sub_list.AsArray.Add(LPCValueFactory.Create(skill_level * 50));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_1));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(2977));
        // skill_level 7 gives (7-5)*20 = 40.
        if (skill_level > 5)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_6));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22206));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_10));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        // Appended before the LEVEL_11 entry when skill_level is not above LEVEL_10; otherwise it
        // is held for the deferred check.
        if (skill_level < (int)SKILL_LEVEL.LEVEL_10 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(496));
        // skill_level 13 gives (13-10)*50 = 150.
        if (skill_level > 10)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 50));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_11));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        // Held LEVEL_10 entry goes after the LEVEL_11 entry only while skill_level is below
        // LEVEL_15; otherwise it is overwritten at the next milestone and left out.
        if (skill_level < (int)SKILL_LEVEL.LEVEL_15 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22206));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(2));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_15));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        if (skill_level < (int)SKILL_LEVEL.LEVEL_15 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(13));
        // skill_level 17 gives (17-15)*30 = 60.
        if (skill_level > 15)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_16));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        if (skill_level < (int)SKILL_LEVEL.LEVEL_20 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22206));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(3));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_20));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        if (skill_level < (int)SKILL_LEVEL.LEVEL_20 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(2787));
        // skill_level 22 gives (22-20)*50 = 100.
        if (skill_level > 20)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 50));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_21));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        if (skill_level < (int)SKILL_LEVEL.LEVEL_25 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22206));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(4));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_25));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        if (skill_level < (int)SKILL_LEVEL.LEVEL_25 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(10));
        // skill_level 28 gives (28-25)*30 = 90.
        if (skill_level > 25)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_26));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        if (skill_level < (int)SKILL_LEVEL.LEVEL_30 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22206));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(5));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_30));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        if (skill_level < (int)SKILL_LEVEL.LEVEL_30 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(2768));
        // Uses a step of 45: skill_level 33 gives (33-30)*45 = 135.
        if (skill_level > 30)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 45));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_31));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        if (skill_level < (int)SKILL_LEVEL.LEVEL_35 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22206));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(6));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_35));
        sub_map.AsMapping.Add("prop", sub_list);
        tmp = sub_map;
        if (skill_level < (int)SKILL_LEVEL.LEVEL_35 + 1 && tmp != null) { mapping.Add(tmp); tmp = null; }

        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(497));
        // skill_level 37 gives (37-35)*20 = 40.
        if (skill_level > 35)
            sub_list.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 20));
        else
            sub_list.AsArray.Add(LPCValueFactory.Create("?"));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_36));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        // After this check, the LEVEL_40 milestone is appended unconditionally as the last entry.
        if (skill_level < (int)SKILL_LEVEL.LEVEL_40 && tmp != null) { mapping.Add(tmp); tmp = null; }
        sub_list = LPCValueFactory.CreateArray();
        sub_map = LPCValueFactory.CreateMapping();
        sub_list.AsArray.Add(LPCValueFactory.Create(4693));
        sub_list.AsArray.Add(LPCValueFactory.Create(200));
        sub_list.AsArray.Add(LPCValueFactory.Create(22206));
        sub_list.AsArray.Add(LPCValueFactory.Create(1));
        sub_list.AsArray.Add(LPCValueFactory.Create(7));
        sub_map.AsMapping.Add("level", LPCValueFactory.Create((int)SKILL_LEVEL.LEVEL_40));
        sub_map.AsMapping.Add("prop", sub_list);
        mapping.Add(sub_map);

        return list;
    }

    /// <summary>
    /// Maps a ladder rank to a money amount through fixed bands tested from the top. Rank 3 gives
    /// 240000-60000 = 180000, and rank 7 gives 200000-70000 = 130000. Rank 0, negative ranks and
    /// ranks above 1000 fall through to the final 20000.
    /// </summary>
    static object CALC_LADDER_DAILY_MONEY_BOUNS(int rank)
    {
        // 1st       30w
        // 2~4       20w ~ 16w
        // 5~10      15w ~ 10w
        // 11~50     8w
        // 51~100    7w
        // 101~200   6w
        // 201~300   5w
        // 301~500   4w
        // 501~1000  3w
        // 1001~     2w
        if (rank == 1)
            return 300000;
        else if (rank <= 4 && rank >= 2)
            return 240000 - rank * 20000;
        else if (rank <= 10 && rank >= 5)
            return 200000 - rank * 10000;
        else if (rank <= 50 && rank >= 11)
            return 80000;
        else if (rank <= 100 && rank >= 51)
            return 70000;
        else if (rank <= 200 && rank >= 101)
            return 60000;
        else if (rank <= 300 && rank >= 201)
            return 50000;
        else if (rank <= 500 && rank >= 301)
            return 40000;
        else if (rank <= 1000 && rank >= 501)
            return 30000;
        else
            return 20000;
    }

    /// <summary>
    /// Uses the same rank bands as the money bonus with smaller amounts: rank 2 gives 1200-200 =
    /// 1000 and rank 4 gives 800, rank 5 gives 750 and rank 10 gives 500. Rank 0, negatives and
    /// ranks above 1000 give 100.
    /// </summary>
    static object CALC_LADDER_DAILY_REP_BOUNS(int rank)
    {
        if (rank == 1)
            return 2000;
        else if (rank <= 4 && rank >= 2)
            return 1200 - rank * 100;
        else if (rank <= 10 && rank >= 5)
            return 1000 - rank * 50;
        else if (rank <= 50 && rank >= 11)
            return 450;
        else if (rank <= 100 && rank >= 51)
            return 400;
        else if (rank <= 200 && rank >= 101)
            return 350;
        else if (rank <= 300 && rank >= 201)
            return 300;
        else if (rank <= 500 && rank >= 301)
            return 250;
        else if (rank <= 1000 && rank >= 501)
            return 200;
        else
            return 100;
    }

    /// <summary>
    /// Returns the skill level unchanged, so the learn level equals the skill level.
    /// </summary>
    static object CALC_LEARN_LEVEL_BY_SKILL(int skill_level)
    {
        return skill_level;
    }

    /// <summary>
    /// Looks up the lineage data for the property's rid and turns the number of entries in that
    /// mapping into a limit. A non-mapping or empty result gives 0, one entry gives 3, two give 5,
    /// and three or more give 7.
    /// </summary>
    static object CALC_LEARN_LINEAGE_MAX_TIMES(Property pro)
    {
        LPCValue info = LineageM.GetLineage(pro.GetRid());
        if (!info.IsMapping || info.AsMapping.Count == 0)
            return 0;
        else if (info.AsMapping.Count == 1)
            return 3;
        else if (info.AsMapping.Count == 2)
            return 5;
        else if (info.AsMapping.Count >= 3)
            return 7;

        return 7;
    }
}
