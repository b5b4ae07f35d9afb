/*
 * Turns a skill level into an LPC array of property bonuses for two skill kinds; each method
 * builds its own result and they share no state. Ten groups each pair a property id with a tier
 * table. The first pass of a group adds the bonus the current level already grants, tagged with
 * the group's fixed unlock level. The second pass works out the next level at which that group's
 * bonus grows, and by how much. Of those upcoming steps, only the nearest among the first eight
 * groups is kept, while the last two groups always report theirs; these are sorted by level and
 * appended after the current bonuses.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;

public partial class ScriptM {

    /// <summary>
    /// Returns an LPC array of mappings, each holding "prop" as a two-element array [property id,
    /// amount] plus "level". Every table lookup stays in bounds for skill_level 0 through 30. At 31
    /// the first group's next-step lookup reads index 8 of an eight-entry table and throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static object EX_SKILLS_PROP_LEARNING_ERUDITE(int skill_level)
    {
        // Smallest upcoming level found so far among the first eight groups. Int32.MaxValue means
        // none has qualified yet, so the first qualifying group always replaces it.
        int defaultPropLevel = Int32.MaxValue;
        // Levels of the upcoming-step entries to emit. The last two groups add to it directly,
        // defaultPropLevel is added at the end, and then it is sorted.
        List<int> propLevels = new List<int>();
        // Upcoming-step entries keyed by level. Within their caps the groups' next levels fall in
        // disjoint sets (1,6,…,26; 2,22; 3,…,28; 4,14,24; 7,27; 9,19,29; 12; 17; 5,15,25;
        // 10,20,30), so Add never meets a duplicate key. An entry stored for a group that a nearer
        // level later beats stays here unused.
        Dictionary<int, LPCValue> propLevelValue = new Dictionary<int, LPCValue>();

        // Current bonuses are appended first, in group order rather than level order, and the
        // upcoming steps follow in the loop at the end.
        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue prop;
        LPCValue entry;
        int propLevel;
        int value;

        // The tier index is (skill_level + 4) / 5, so tiers begin at levels 1, 6, 11, …, 26. For
        // skill_level 10 the index is 14 / 5 = 2, giving 400. Index 0 yields 0, so nothing is
        // added below level 1.
        value = new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 0 }[(skill_level + 4) / 5];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            // Property id comes first and amount second; every entry in both methods uses this
            // two-element shape.
            prop.AsArray.Add(LPCValueFactory.Create(2774));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            // The level here is this group's fixed first unlock level, not the start of the
            // current tier.
            entry.AsMapping.Add("level", LPCValueFactory.Create(1));
            result.AsArray.Add(entry);
        }

        // Rounds up to the next tier boundary. For skill_level 10 this is 1 + 2 * 5 = 11, the
        // first level that gives index 3. For skill_level 6, which already sits on a boundary, it
        // is also 11.
        propLevel = 1 + (skill_level + 4) / 5 * 5;//26
        // Each entry of this table is the step between neighbouring entries of the tier table (400
        // − 200 = 200, 700 − 400 = 300, …). (propLevel + 4) / 5 is always the current index plus
        // one, so value is the gain reached at propLevel; for level 11 that is 300.
        value = new int[] { 0, 200, 200, 300, 300, 500, 500, 0 }[(propLevel + 4) / 5];
        // A step is kept only if it is no later than the last boundary and nearer than the best
        // step from earlier groups. Because the comparison is strict and groups run in order, a
        // group can only take over by being nearer.
        if (propLevel <= 26 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2774));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            // Stored by level but not yet listed. Only the final defaultPropLevel is added to
            // propLevels, after every group has run.
            propLevelValue.Add(propLevel, entry);
        }


        // Three-tier group stepping every 20 levels from level 2. For skill_level 10, 28 / 20 = 1
        // gives 200, and from level 22 up it gives 700.
        value = new int[] { 0, 200, 700, 0 }[(skill_level + 18) / 20];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(2));
            result.AsArray.Add(entry);
        }

        propLevel = 2 + (skill_level + 18) / 20 * 20;//22
        // propLevel is 2 + 20k, so (propLevel + 20) / 20 is k + 1. For skill_level 10, propLevel
        // 22 gives index 2 and a gain of 500, but 22 is not nearer than the first group's 11, so
        // it is not stored.
        value = new int[] { 0, 200, 500, 0 }[(propLevel + 20) / 20];
        if (propLevel <= 22 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        // Same tiers as the first group, shifted to start at level 3 (boundaries 3, 8, …, 28), for
        // property 26.
        value = new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 0 }[(skill_level + 2) / 5];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(26));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(3));
            result.AsArray.Add(entry);
        }

        propLevel = 3 + (skill_level + 2) / 5 * 5;//28
        value = new int[] { 0, 200, 200, 300, 300, 500, 500, 0 }[(propLevel + 2) / 5];
        if (propLevel <= 28 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(26));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        // Steps of ten starting at level 4 (4, 14, 24). For skill_level 10, 16 / 10 = 1 gives 200.
        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level + 6) / 10];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(4));
            result.AsArray.Add(entry);
        }

        propLevel = 4 + (skill_level + 6) / 10 * 10;//24
        value = new int[] { 0, 200, 300, 500, 0 }[(propLevel + 6) / 10];
        if (propLevel <= 24 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        // Two tiers, at levels 7 and 27.
        value = new int[] { 0, 200, 700, 0 }[(skill_level + 13) / 20];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(7));
            result.AsArray.Add(entry);
        }

        propLevel = 7 + (skill_level + 13) / 20 * 20;//27
        value = new int[] { 0, 200, 500, 0 }[(propLevel + 13) / 20];
        if (propLevel <= 27 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        // Steps at levels 9, 19 and 29; at skill_level 9, 10 / 10 = 1 already grants 200.
        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level + 1) / 10];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(9));
            result.AsArray.Add(entry);
        }

        propLevel = 9 + (skill_level + 1) / 10 * 10;//29
        value = new int[] { 0, 200, 300, 500, 0 }[(propLevel + 1) / 10];
        if (propLevel <= 29 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        // Single-tier group: (skill_level + 8) / 20 is 1 for levels 12 to 31, granting 300 there.
        value = new int[] { 0, 300, 0 }[(skill_level + 8) / 20];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(12));
            result.AsArray.Add(entry);
        }

        // With one tier, propLevel is 12 only below level 12 and 32 after that. The cap of 12
        // therefore offers this step only to skill levels under 12.
        propLevel = 12 + (skill_level + 8) / 20 * 20;//12
        value = new int[] { 0, 300, 0 }[(propLevel + 8) / 20];
        if (propLevel <= 12 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        // Single tier of 300 from level 17. As with the group above, its upcoming step only
        // appears for skill levels under 17.
        value = new int[] { 0, 300, 0 }[(skill_level + 3) / 20];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(17));
            result.AsArray.Add(entry);
        }

        propLevel = 17 + (skill_level + 3) / 20 * 20;//17
        value = new int[] { 0, 300, 0 }[(propLevel + 3) / 20];
        if (propLevel <= 17 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        // Four tiers starting at level 5 (5, 15, 25).
        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level + 5) / 10];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2865));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(5));
            result.AsArray.Add(entry);
        }

        propLevel = 5 + (skill_level + 5) / 10 * 10;//25
        value = new int[] { 0, 200, 300, 500, 0 }[(propLevel + 5) / 10];
        // This step neither competes for defaultPropLevel nor tests value > 0; it is listed
        // whenever propLevel is at most 25. Its value cannot be 0 here, because the index is the
        // tier plus one and reaches the trailing 0 only when propLevel is 35.
        if (propLevel <= 25) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2865));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevels.Add(propLevel);//25
            propLevelValue.Add(propLevel, entry);
        }


        // No offset here, so tiers begin at 10, 20 and 30, and skill_level below 10 grants
        // nothing.
        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level) / 10];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2866));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(10));
            result.AsArray.Add(entry);
        }

        propLevel = 10 + (skill_level) / 10 * 10;//30
        value = new int[] { 0, 200, 300, 500, 0 }[(propLevel) / 10];
        // Also always listed while propLevel is at most 30. For skill_level 0 it is 10, with a
        // gain of 200.
        if (propLevel <= 30) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2866));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevels.Add(propLevel);//30
            propLevelValue.Add(propLevel, entry);
        }


        // Adds the one nearest upcoming step among the first eight groups, if any group qualified.
        // At skill_level 30 none does, and the last two groups add nothing either, so the result
        // holds only current bonuses.
        if (defaultPropLevel != Int32.MaxValue) {
            propLevels.Add(defaultPropLevel);
        }


        // Orders the up to three upcoming steps by level. For skill_level 10, propLevels holds 15,
        // 20, 11 and becomes 11, 15, 20.
        propLevels.Sort();

        // Every listed level has a dictionary entry, so the indexer finds it. For skill_level 10
        // this appends [2774, 300] at 11, then gains of 300 at 15 and 20, after eight current
        // bonuses.
        for (int i = 0; i < propLevels.Count; i++) {
            result.AsArray.Add(propLevelValue[propLevels[i]]);
        }

        // The LPCValue array is returned typed as object.
        return result;
    }

    /// <summary>
    /// Same procedure and tables as EX_SKILLS_PROP_LEARNING_ERUDITE, except that the last two
    /// groups carry property ids 2995 and 520. Both methods therefore give the same levels and
    /// amounts for the same skill_level.
    /// </summary>
    private static object EX_SKILLS_PROP_LIGHTNING(int skill_level)
    {
        int defaultPropLevel = Int32.MaxValue;
        List<int> propLevels = new List<int>();
        Dictionary<int, LPCValue> propLevelValue = new Dictionary<int, LPCValue>();

        LPCValue result = LPCValueFactory.CreateArray();
        LPCValue prop;
        LPCValue entry;
        int propLevel;
        int value;

        // Five-level tiers from level 1. For skill_level 22, 26 / 5 = 5 gives 1500.
        value = new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 0 }[(skill_level + 4) / 5];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2774));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(1));
            result.AsArray.Add(entry);
        }

        // For skill_level 22 this is 26, the last boundary the cap allows, and the gain there is
        // 2000 − 1500 = 500.
        propLevel = 1 + (skill_level + 4) / 5 * 5;//26
        value = new int[] { 0, 200, 200, 300, 300, 500, 500, 0 }[(propLevel + 4) / 5];
        if (propLevel <= 26 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2774));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        value = new int[] { 0, 200, 700, 0 }[(skill_level + 18) / 20];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(2));
            result.AsArray.Add(entry);
        }

        propLevel = 2 + (skill_level + 18) / 20 * 20;//22
        value = new int[] { 0, 200, 500, 0 }[(propLevel + 20) / 20];
        if (propLevel <= 22 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2980));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        value = new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 0 }[(skill_level + 2) / 5];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(26));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(3));
            result.AsArray.Add(entry);
        }

        propLevel = 3 + (skill_level + 2) / 5 * 5;//28
        value = new int[] { 0, 200, 200, 300, 300, 500, 500, 0 }[(propLevel + 2) / 5];
        // For skill_level 22 this group's 23 is nearer than the first group's 26, so it becomes
        // defaultPropLevel with a gain of 500.
        if (propLevel <= 28 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(26));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level + 6) / 10];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(4));
            result.AsArray.Add(entry);
        }

        propLevel = 4 + (skill_level + 6) / 10 * 10;//24
        value = new int[] { 0, 200, 300, 500, 0 }[(propLevel + 6) / 10];
        if (propLevel <= 24 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(10));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        value = new int[] { 0, 200, 700, 0 }[(skill_level + 13) / 20];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(7));
            result.AsArray.Add(entry);
        }

        propLevel = 7 + (skill_level + 13) / 20 * 20;//27
        value = new int[] { 0, 200, 500, 0 }[(propLevel + 13) / 20];
        if (propLevel <= 27 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2979));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level + 1) / 10];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(9));
            result.AsArray.Add(entry);
        }

        propLevel = 9 + (skill_level + 1) / 10 * 10;//29
        value = new int[] { 0, 200, 300, 500, 0 }[(propLevel + 1) / 10];
        if (propLevel <= 29 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2768));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        value = new int[] { 0, 300, 0 }[(skill_level + 8) / 20];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(12));
            result.AsArray.Add(entry);
        }

        propLevel = 12 + (skill_level + 8) / 20 * 20;//12
        value = new int[] { 0, 300, 0 }[(propLevel + 8) / 20];
        // Only skill levels below 12 reach this, as in the first method.
        if (propLevel <= 12 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2978));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        value = new int[] { 0, 300, 0 }[(skill_level + 3) / 20];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(17));
            result.AsArray.Add(entry);
        }

        propLevel = 17 + (skill_level + 3) / 20 * 20;//17
        value = new int[] { 0, 300, 0 }[(propLevel + 3) / 20];
        if (propLevel <= 17 && propLevel < defaultPropLevel && value > 0) {
            defaultPropLevel = propLevel;
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2981));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevelValue.Add(propLevel, entry);
        }


        // Property 2995 in this method, with tiers at 5, 15 and 25.
        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level + 5) / 10];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2995));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(5));
            result.AsArray.Add(entry);
        }

        propLevel = 5 + (skill_level + 5) / 10 * 10;//25
        value = new int[] { 0, 200, 300, 500, 0 }[(propLevel + 5) / 10];
        // Listed directly while propLevel is at most 25. For skill_level 22, propLevel is 25 and
        // the gain is 500.
        if (propLevel <= 25) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(2995));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevels.Add(propLevel);//25
            propLevelValue.Add(propLevel, entry);
        }


        // Property 520 in this method, with tiers at 10, 20 and 30.
        value = new int[] { 0, 200, 500, 1000, 0 }[(skill_level) / 10];
        if (value > 0) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(520));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(10));
            result.AsArray.Add(entry);
        }

        propLevel = 10 + (skill_level) / 10 * 10;//30
        value = new int[] { 0, 200, 300, 500, 0 }[(propLevel) / 10];
        // For skill_level 22, propLevel is 30 and the gain is 500.
        if (propLevel <= 30) {
            prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(520));
            prop.AsArray.Add(LPCValueFactory.Create(value));
            entry = LPCValueFactory.CreateMapping();
            entry.AsMapping.Add("prop", prop);
            entry.AsMapping.Add("level", LPCValueFactory.Create(propLevel));
            propLevels.Add(propLevel);//30
            propLevelValue.Add(propLevel, entry);
        }


        // For skill_level 22 this adds 23, from the shifted five-level group.
        if (defaultPropLevel != Int32.MaxValue) {
            propLevels.Add(defaultPropLevel);
        }

        // For skill_level 22 the order becomes 23, 25, 30.
        propLevels.Sort();

        // Appends each upcoming step after the current bonuses, nearest first.
        for (int i = 0; i < propLevels.Count; i++) {
            result.AsArray.Add(propLevelValue[propLevels[i]]);
        }

        return result;
    }

}
