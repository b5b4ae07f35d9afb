/*
 * Builds per-skill-level tables as LPC arrays of mappings, each mapping holding a "level" number
 * and a "prop" array, and returns a fixed compose cost. Each table method appends two kinds of
 * entries in ascending "level" order. Stat entries pair an identifier with a number scaled by
 * skill_level, or "?" below their threshold. Five-element milestone entries are parked in the
 * local SubValue and appended only if skill_level still falls inside a window, so their position
 * depends on skill_level and some are never emitted. The methods share no state and can be called
 * in any order.
 */
using Logic;

public partial class ScriptM
{
    /// <summary>
    /// Returns an LPCValue array boxed as object, built fresh on each call. For skill_level &lt;= 0
    /// every stat value is "?" and every milestone lands before its following stat entry, giving
    /// levels 1, 6, 10, 11, 15, 16, 20, 21, 25, 26, 30 in that order.
    /// </summary>
    private static object CALC_FLAME_TYRANT_PROP(int skill_level) {
        // Holds the most recent milestone mapping until it is appended; null means nothing is
        // pending, which the later checks test so that an entry is not added twice.
        Logic.LPC.LPCValue SubValue = null;
        Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
        // Appends go through retArray, but ret is what the method returns, so both must refer to
        // the same array.
        Logic.LPC.LPCArray retArray = ret.AsArray;
        // sub and mapping are replaced with new objects before each later entry rather than
        // cleared and reused.
        Logic.LPC.LPCValue sub = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue mapping = Logic.LPC.LPCValueFactory.CreateMapping();

        // Each stat "prop" is a two-element array: an identifier first, then the computed number
        // or the "?" placeholder.
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2772));
        // The value appears as a number exactly when skill_level reaches the entry's "level"; for
        // example, skill_level 7 gives 7 * 40 = 280, while 0 or a negative level gives "?".
        if (skill_level > 0)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 40));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2795));
        // The amount counts only the levels above 5, so skill_level 12 gives (12 - 5) * 20 = 140,
        // and skill_level 5 still shows "?".
        if (skill_level > 5)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 20));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        // Milestone "prop" arrays have five elements. Within this method only the last element
        // changes, counting 1 to 5 across the levels 10, 15, 20, 25 and 30.
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22142));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
        mapping.AsMapping.Add("prop", sub);
        // Parked instead of appended, so that it can land either before or after the level-11 stat
        // entry depending on skill_level.
        SubValue = mapping;
        // For skill_level <= 10 the level-10 entry goes in before the level-11 entry, keeping
        // "level" values ascending.
        if (skill_level < 11 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(520));
        if (skill_level > 10)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 20));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // For skill_level 11 to 14 the parked level-10 entry is placed right after the level-11
        // entry; for example, 12 yields 1, 6, 11, 10, 15, and so on. From 15 upward it is still
        // pending when SubValue is reassigned below, so it never reaches the result.
        if (skill_level < 15 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22142));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
        mapping.AsMapping.Add("prop", sub);
        // Overwrites any still-pending level-10 entry, which is how that entry drops out for
        // skill_level >= 15.
        SubValue = mapping;
        if (skill_level < 16 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(13));
        // skill_level 18 gives (18 - 15) * 30 = 90; at 15 or below the entry shows "?".
        if (skill_level > 15)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 15) * 30));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // Same window rule: for skill_level 16 to 19 the level-15 entry follows the level-16
        // entry. At 20 or above it is replaced by the level-20 entry and omitted.
        if (skill_level < 20 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22142));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
        mapping.AsMapping.Add("prop", sub);
        SubValue = mapping;
        // For skill_level <= 20 the level-20 entry precedes the level-21 entry; for 21 to 24 it is
        // placed after it by the check below.
        if (skill_level < 21 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2772));
        // skill_level 23 gives (23 - 20) * 40 = 120.
        if (skill_level > 20)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 20) * 40));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // For skill_level 25 or above the level-20 entry is still pending and is overwritten next,
        // so it is dropped.
        if (skill_level < 25 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22142));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25));
        mapping.AsMapping.Add("prop", sub);
        SubValue = mapping;
        // For skill_level <= 25 the level-25 entry goes in now; for 26 to 29 it follows the
        // level-26 entry.
        if (skill_level < 26 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2993));
        // Steps of 60 per level above 25, so skill_level 27 gives 120.
        if (skill_level > 25)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 25) * 60));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // Upper bound 30 matches the final entry's level. For skill_level 30 or more the level-25
        // entry stays in SubValue and is never appended.
        if (skill_level < 30 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22142));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
        mapping.AsMapping.Add("prop", sub);
        // The level-30 entry bypasses SubValue and is appended for every skill_level, which makes
        // it the last element. For skill_level 30 the whole result is levels 1, 6, 11, 16, 21, 26,
        // 30, because none of the earlier milestones fall inside their windows.
        retArray.Add(mapping);
        return ret;
    }

    //烈天使的增加属性
    private static object CALC_FLAMING_ANGEL_PROP(int skill_level) {
        Logic.LPC.LPCValue SubValue = null;
        Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray retArray = ret.AsArray;
        Logic.LPC.LPCValue sub = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue mapping = Logic.LPC.LPCValueFactory.CreateMapping();

        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
        // skill_level 4 gives 4 * 50 = 200; 0 or below gives "?".
        if (skill_level > 0)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 50));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(13));
        // skill_level 9 gives (9 - 5) * 30 = 120.
        if (skill_level > 5)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 30));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22220));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
        mapping.AsMapping.Add("prop", sub);
        SubValue = mapping;
        // For skill_level <= 10 the milestone precedes the level-11 stat entry; otherwise it waits
        // for the check after that entry.
        if (skill_level < 11 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(495));
        if (skill_level > 10)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 30));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // A pending level-10 entry is appended only for skill_level 11 to 14. At 15 or above the
        // reassignment below discards it.
        if (skill_level < 15 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22220));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
        mapping.AsMapping.Add("prop", sub);
        SubValue = mapping;
        if (skill_level < 16 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2772));
        // skill_level 17 gives (17 - 15) * 50 = 100.
        if (skill_level > 15)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 15) * 50));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // For skill_level 16 to 19 the level-15 milestone follows the level-16 stat entry; at 20
        // or above it is lost.
        if (skill_level < 20 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22220));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
        mapping.AsMapping.Add("prop", sub);
        SubValue = mapping;
        if (skill_level < 21 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2993));
        // skill_level 22 gives (22 - 20) * 50 = 100.
        if (skill_level > 20)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 20) * 50));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // For skill_level 21 to 24 the level-20 milestone follows the level-21 entry; at 25 or
        // above it is lost.
        if (skill_level < 25 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22220));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25));
        mapping.AsMapping.Add("prop", sub);
        SubValue = mapping;
        if (skill_level < 26 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
        // The steepest step in this method: skill_level 28 gives (28 - 25) * 100 = 300.
        if (skill_level > 25)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 25) * 100));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // For skill_level 26 to 29 the level-25 milestone precedes the level-30 entry; at 30 or
        // above it is never appended.
        if (skill_level < 30 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22220));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
        mapping.AsMapping.Add("prop", sub);
        // Appended for every skill_level, so this entry is always last.
        retArray.Add(mapping);
        return ret;
    }

    //科学怪人的增加属性
    private static object CALC_FRANKENSTEIN_PROP(int skill_level) {
        Logic.LPC.LPCValue SubValue = null;
        Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray retArray = ret.AsArray;
        Logic.LPC.LPCValue sub = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue mapping = Logic.LPC.LPCValueFactory.CreateMapping();

        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        // The largest per-level step among the level-1 entries: skill_level 3 gives 240.
        if (skill_level > 0)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 80));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2774));
        if (skill_level > 5)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 40));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        // This method's milestones carry 22130 as their third element; the fifth element counts 1
        // to 4.
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22130));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
        mapping.AsMapping.Add("prop", sub);
        SubValue = mapping;
        if (skill_level < 11 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(520));
        if (skill_level > 10)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 30));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // For skill_level 11 to 14 the parked level-10 entry follows the level-11 entry; from 15
        // up it is overwritten below.
        if (skill_level < 15 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22130));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
        mapping.AsMapping.Add("prop", sub);
        SubValue = mapping;
        if (skill_level < 16 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2865));
        // skill_level 19 gives (19 - 15) * 30 = 120.
        if (skill_level > 15)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 15) * 30));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // For skill_level 16 to 19 the level-15 milestone follows the level-16 entry.
        if (skill_level < 20 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22130));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
        mapping.AsMapping.Add("prop", sub);
        SubValue = mapping;
        if (skill_level < 21 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2795));
        // skill_level 24 gives (24 - 20) * 40 = 160.
        if (skill_level > 20)
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 20) * 40));
        else
            sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        mapping.AsMapping.Add("prop", sub);
        retArray.Add(mapping);

        // For skill_level 21 to 24 the level-20 milestone follows the level-21 entry. At 25 or
        // more it stays in SubValue, and since nothing below reads SubValue it is never added.
        if (skill_level < 25 && SubValue != null)
        {
            retArray.Add(SubValue);
            SubValue = null;
        }

        sub = Logic.LPC.LPCValueFactory.CreateArray();
        mapping = Logic.LPC.LPCValueFactory.CreateMapping();
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22130));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        sub.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
        mapping.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25));
        mapping.AsMapping.Add("prop", sub);
        // Added directly, not through SubValue, so the level-25 entry ends the array for every
        // skill_level. For skill_level 25 or more the result is levels 1, 6, 11, 16, 21, 25.
        retArray.Add(mapping);
        return ret;
    }

    /// <summary>
    /// Takes no input and returns COST.PET_COMPOSE_COST unchanged, with no calculation of its own.
    /// </summary>
    private static object CALC_GEM_COST_FOR_COMPOSE_PET() {
        return COST.PET_COMPOSE_COST;
    }
}
