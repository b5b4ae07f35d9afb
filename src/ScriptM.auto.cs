/*
 * Builds LPC arrays and mappings from a level number, through LPCValueFactory, for three
 * independent static methods that share no state and build fresh lists on every call. The first
 * returns a level-ordered list of effect entries: some carry a value scaled by how far the level
 * exceeds a threshold, and fixed milestone entries are slotted in around them or dropped,
 * depending on the level. The other two run the same calculation: they sum a per-level share of
 * one hp figure, count reached level thresholds and emit six fixed-position slots. The two differ
 * only in the ids they write.
 */
using Logic;
using System;
public partial class ScriptM
{
    /// <summary>
    /// Returns an array of mappings, each with an int "level" and a "prop" array. Scaled entries
    /// hold an id and either a number or "?". Milestone entries hold a fixed five-element array.
    /// Milestones wait in temp1 so they can be placed just before or just after the next scaled
    /// entry, or not at all.
    /// </summary>
    private static object CALC_SACRED_PHOENIX_PROP(int skill_level)
    {
        Logic.LPC.LPCValue temp1 = null;

        // Entries are appended through effs1, while temp2 is the value handed back at the end.
        Logic.LPC.LPCValue temp2 = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray effs1 = temp2.AsArray;

        Logic.LPC.LPCValue temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(562));
        // Each scaled entry follows this pattern. Above its threshold the value is the excess
        // times a multiplier; otherwise the value is the string "?". A skill_level of zero or
        // below therefore gives "?" everywhere. For example, skill_level 17 gives 17 * 30 = 510.
        if (skill_level > 0) {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 30));
        } else {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        temp4.AsMapping.Add("prop", temp3);
        effs1.Add(temp4);
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2977));
        // With skill_level 17 this gives (17 - 5) * 30 = 360. At 5 or below it gives "?".
        if (skill_level > 5) {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 30));
        } else {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
        temp4.AsMapping.Add("prop", temp3);
        effs1.Add(temp4);
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        // Milestone entries share this shape and differ only in their last element, which runs 1
        // to 6 for levels 10 to 35.
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22114));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
        temp4.AsMapping.Add("prop", temp3);
        // The milestone is held in temp1 rather than appended, so its position can depend on
        // skill_level.
        temp1 = temp4;
        // At skill_level 10 or below, the milestone goes in before the level-11 entry. The null
        // check, together with resetting temp1 afterwards, stops the same milestone from being
        // added a second time at a later check.
        if ((skill_level < 11) && ((object )temp1 != null)) {
            effs1.Add(temp1);
            temp1 = null;
        }
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2787));
        if (skill_level > 10) {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 40));
        } else {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        temp4.AsMapping.Add("prop", temp3);
        effs1.Add(temp4);
        // This is the second chance for a held milestone. For skill_level 11 to 14, the level-10
        // milestone lands after the level-11 entry. At 15 or more it is still held and is lost
        // when temp1 is overwritten below.
        if ((skill_level < 15) && ((object )temp1 != null)) {
            effs1.Add(temp1);
            temp1 = null;
        }
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22114));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
        temp4.AsMapping.Add("prop", temp3);
        // This assignment discards any level-10 milestone still held. For skill_level 17, the list
        // ends up with no level-10 entry at all.
        temp1 = temp4;
        if ((skill_level < 16) && ((object )temp1 != null)) {
            effs1.Add(temp1);
            temp1 = null;
        }
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
        // For skill_level 17 the value is (17 - 15) * 50 = 100. The multipliers rise by bracket:
        // 30, 30, 40, 50, 100, 30, 40.
        if (skill_level > 15) {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 15) * 50));
        } else {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
        temp4.AsMapping.Add("prop", temp3);
        effs1.Add(temp4);
        // For skill_level 16 to 19, the level-15 milestone follows the level-16 entry. From 20 on,
        // the milestone is overwritten and dropped.
        if ((skill_level < 20) && ((object )temp1 != null)) {
            effs1.Add(temp1);
            temp1 = null;
        }
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22114));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
        temp4.AsMapping.Add("prop", temp3);
        temp1 = temp4;
        if ((skill_level < 21) && ((object )temp1 != null)) {
            effs1.Add(temp1);
            temp1 = null;
        }
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        // This bracket uses the largest multiplier. Skill_level 22 gives (22 - 20) * 100 = 200.
        if (skill_level > 20) {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 20) * 100));
        } else {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        temp4.AsMapping.Add("prop", temp3);
        effs1.Add(temp4);
        // The same before, after or drop rule applies here for the level-20 milestone. Within the
        // window of 21 to 24, it lands after the level-21 entry.
        if ((skill_level < 25) && ((object )temp1 != null)) {
            effs1.Add(temp1);
            temp1 = null;
        }
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22114));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25));
        temp4.AsMapping.Add("prop", temp3);
        temp1 = temp4;
        if ((skill_level < 26) && ((object )temp1 != null)) {
            effs1.Add(temp1);
            temp1 = null;
        }
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
        if (skill_level > 25) {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 25) * 30));
        } else {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
        temp4.AsMapping.Add("prop", temp3);
        effs1.Add(temp4);
        // This is the level-25 milestone's last chance, for skill_level 26 to 29.
        if ((skill_level < 30) && ((object )temp1 != null)) {
            effs1.Add(temp1);
            temp1 = null;
        }
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22114));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
        temp4.AsMapping.Add("prop", temp3);
        temp1 = temp4;
        if ((skill_level < 31) && ((object )temp1 != null)) {
            effs1.Add(temp1);
            temp1 = null;
        }
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2796));
        if (skill_level > 30) {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 30) * 40));
        } else {
            temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(31));
        temp4.AsMapping.Add("prop", temp3);
        effs1.Add(temp4);
        // The level-30 milestone is placed after the level-31 entry only for skill_level 31 to 34.
        // Otherwise it was already added or is dropped once the method ends.
        if ((skill_level < 35) && ((object )temp1 != null)) {
            effs1.Add(temp1);
            temp1 = null;
        }
        temp3 = Logic.LPC.LPCValueFactory.CreateArray();
        temp4 = Logic.LPC.LPCValueFactory.CreateMapping();
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22114));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        temp3.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
        temp4.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(35));
        temp4.AsMapping.Add("prop", temp3);
        // The level-35 milestone skips the hold step and is always the final element.
        effs1.Add(temp4);
        // Full trace for skill_level 17, giving twelve entries in this order: levels 1 (510), 6
        // (360), 11 (280), 16 (100), the level-15 milestone, the level-20 milestone, 21 ("?"), the
        // level-25 milestone, 26 ("?"), the level-30 milestone, 31 ("?") and the level-35
        // milestone.
        return temp2;
    }
    /// <summary>
    /// Returns six slots in a fixed order. Slots 0 and 1 hold an id with an accumulated hp figure.
    /// Slots 2 and 3 hold the current counts of reached levels1 and levels2 thresholds. Slots 4 and
    /// 5 hold the next unreached step of each. A slot with nothing to report is an empty array, so
    /// every slot keeps its index at any level.
    /// </summary>
    private static object CALC_SAGERAS_FAITH_REQUEST(int level)
    {
        Logic.LPC.LPCValue reqs1 = Logic.LPC.LPCValueFactory.CreateArray();
        // This is the number Formula returns for "CALC_LEVEL_MAX_HP" with argument 60. Every hp
        // figure below is a fraction of it.
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", 60);
        // The rates are indexed by bracket, which covers ten levels each. The five entries cover
        // loop indexes 0 to 49, so level must not exceed 50. At 51, i = 50 gives bracket 5, and
        // List indexing throws ArgumentOutOfRangeException.
        System.Collections.Generic.List<float> rates1 = new System.Collections.Generic.List<float>();
        System.Collections.Generic.List<float> rates2 = new System.Collections.Generic.List<float>();

        System.Collections.Generic.List<int> levels1 = new System.Collections.Generic.List<int>();
        System.Collections.Generic.List<int> levels2 = new System.Collections.Generic.List<int>();

        float main_hp1 = (float)(0);
        float main_hp2 = (float)(0);
        int i = 0;
        int bracket = 0;
        int reached1 = 0;
        int reached2 = 0;
        Logic.LPC.LPCValue temp1;
        rates1.Add((float)(0.008));
        rates1.Add((float)(0.009));
        rates1.Add((float)(0.01));
        rates1.Add((float)(0.011));
        rates1.Add((float)(0.012));
        rates2.Add((float)(0.015));
        rates2.Add((float)(0.015));
        rates2.Add((float)(0.015));
        rates2.Add((float)(0.015));
        rates2.Add((float)(0.015));
        levels1.Add(15);
        levels1.Add(30);
        levels1.Add(45);
        levels2.Add(5);
        levels2.Add(10);
        levels2.Add(15);
        levels2.Add(20);
        levels2.Add(25);
        levels2.Add(30);
        levels2.Add(35);
        levels2.Add(40);
        levels2.Add(45);
        levels2.Add(50);
        main_hp1 = (float)(0);
        main_hp2 = (float)(0);
        i = 0;
        // Each of the first level steps adds max_hp times that step's bracket rate. If max_hp were
        // 1000, level 20 would give about 10 * 8 + 10 * 9 = 170 for main_hp1 and 20 * 15 = 300 for
        // main_hp2. The int cast later truncates any float shortfall.
        for (i = 0; i < level; i++)
        {
            bracket = i / 10;
            main_hp1 = (float)(main_hp1 + (max_hp * rates1[bracket]));
            main_hp2 = (float)(main_hp2 + (max_hp * rates2[bracket]));
        }
        // Level 0 would leave both sums at zero, so it is given one step's worth instead, the same
        // as level 1. A negative level skips both the loop and this branch, so both figures stay
        // 0.
        if (level == 0)
        {
            main_hp1 = (float)(max_hp * rates1[0]);
            main_hp2 = (float)(max_hp * rates2[0]);
        }

        reached1 = 0;
        i = 0;
        // Counts how many thresholds have been reached, which gives 0 to 3. For example, level 30
        // gives reached1 = 2.
        for (i = 0; i < levels1.Count; i++)
            if (level >= levels1[i])
                reached1++;

        reached2 = 0;
        i = 0;
        // Counts the thresholds reached, which gives 0 to 10. For example, level 12 gives reached2 =
        // 2.
        for (i = 0; i < levels2.Count; i++)
            if (level >= levels2[i])
                reached2++;

        // Slots 0 and 1 hold an id paired with the truncated hp sums.
        temp1 = Logic.LPC.LPCValueFactory.CreateArray();
        temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2774));
        temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(main_hp1)));
        reqs1.AsArray.Add(temp1);
        temp1 = Logic.LPC.LPCValueFactory.CreateArray();
        temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
        temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(main_hp2)));
        reqs1.AsArray.Add(temp1);
        // Slot 2 appears only once level reaches 15. Level 20 gives [639, 1, 20506].
        if (reached1 != 0)
        {
            temp1 = Logic.LPC.LPCValueFactory.CreateArray();
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(reached1));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20506));
            reqs1.AsArray.Add(temp1);
        }
        else
        {
            reqs1.AsArray.Add(Logic.LPC.LPCValueFactory.CreateArray());
        }

        // Slot 3 holds the count of levels2 thresholds reached. Level 20 gives [4000, 4, 23016],
        // and levels below 5 leave the slot empty.
        if (reached2 != 0)
        {
            temp1 = Logic.LPC.LPCValueFactory.CreateArray();
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4000));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(reached2));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
            reqs1.AsArray.Add(temp1);
        }
        else
        {
            reqs1.AsArray.Add(Logic.LPC.LPCValueFactory.CreateArray());
        }

        // Slot 5 gives the next tier: the count it would become and the level at which it unlocks.
        // Because reached2 counts the thresholds already reached, levels2[reached2] is the first one not
        // yet reached. For example, level 12 gives count 3 at level 15. At level 50 or higher
        // every tier has been reached, so the slot is empty.
        if (reached2 < levels2.Count)
        {
            temp1 = Logic.LPC.LPCValueFactory.CreateArray();
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4000));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(reached2 + 1));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(levels2[reached2]));
            reqs1.AsArray.Add(temp1);
        }
        else
        {
            reqs1.AsArray.Add(Logic.LPC.LPCValueFactory.CreateArray());
        }

        // Unlike the slot above, this one always asks for a count of 1, and only the unlock level
        // moves with reached1. For example, level 20 gives count 1 at level 30. At level 45 or higher,
        // levels1 is exhausted and the slot is empty.
        if (reached1 < levels1.Count)
        {
            temp1 = Logic.LPC.LPCValueFactory.CreateArray();
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20506));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(levels1[reached1]));
            reqs1.AsArray.Add(temp1);
        }
        else
        {
            reqs1.AsArray.Add(Logic.LPC.LPCValueFactory.CreateArray());

        }

        // Trace for level 20: [2774, hp1], [2980, hp2], [639, 1, 20506], [4000, 4, 23016], [4000,
        // 5, 23016, 25], [639, 1, 20506, 30].
        return reqs1;
    }
    /// <summary>
    /// Builds the same six-slot layout, with the same rates, thresholds and accumulation as
    /// CALC_SAGERAS_FAITH_REQUEST. Only the ids differ: 2773 and 2979 for the hp slots, 20553 with
    /// 639, and 23004 with 4000.
    /// </summary>
    private static object CALC_SAMAEL_FAITH_PROP(int level)
    {
        Logic.LPC.LPCValue reqs1 = Logic.LPC.LPCValueFactory.CreateArray();
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", 60);
        System.Collections.Generic.List<float> rates1 = new System.Collections.Generic.List<float>();
        System.Collections.Generic.List<float> rates2 = new System.Collections.Generic.List<float>();

        System.Collections.Generic.List<int> levels1 = new System.Collections.Generic.List<int>();
        System.Collections.Generic.List<int> levels2 = new System.Collections.Generic.List<int>();


        float main_hp1 = (float)(0);
        float main_hp2 = (float)(0);
        int i = 0;
        int bracket = 0;
        int reached1 = 0;
        int reached2 = 0;
        Logic.LPC.LPCValue temp1;
        rates1.Add((float)(0.008));
        rates1.Add((float)(0.009));
        rates1.Add((float)(0.01));
        rates1.Add((float)(0.011));
        rates1.Add((float)(0.012));
        rates2.Add((float)(0.015));
        rates2.Add((float)(0.015));
        rates2.Add((float)(0.015));
        rates2.Add((float)(0.015));
        rates2.Add((float)(0.015));
        levels1.Add(15);
        levels1.Add(30);
        levels1.Add(45);
        levels2.Add(5);
        levels2.Add(10);
        levels2.Add(15);
        levels2.Add(20);
        levels2.Add(25);
        levels2.Add(30);
        levels2.Add(35);
        levels2.Add(40);
        levels2.Add(45);
        levels2.Add(50);
        main_hp1 = (float)(0);
        main_hp2 = (float)(0);
        i = 0;
        // As in the request method, level is capped at 50 by the five-entry rate tables. Any
        // higher value makes rates1[5] throw.
        for (i = 0; i < level; i++)
        {
            bracket = i / 10;
            main_hp1 = (float)(main_hp1 + (max_hp * rates1[bracket]));
            main_hp2 = (float)(main_hp2 + (max_hp * rates2[bracket]));
        }
        // Levels 0 and 1 yield the same hp figures here too, and negative levels yield 0 for both.
        if (level == 0)
        {
            main_hp1 = (float)(max_hp * rates1[0]);
            main_hp2 = (float)(max_hp * rates2[0]);
        }
        reached1 = 0;
        i = 0;
        // This counts reached levels1 thresholds (0 to 3) and levels2 thresholds (0 to 10). Level
        // 33 gives 2 and 6.
        for (i = 0; i < levels1.Count; i++)
            if (level >= levels1[i])
                reached1++;
        reached2 = 0;
        i = 0;
        for (i = 0; i < levels2.Count; i++)
            if (level >= levels2[i])
                reached2++;
        // Slot 0 pairs 2773 with the rates1 sum, and slot 1 pairs 2979 with the flat 0.015 sum.
        temp1 = Logic.LPC.LPCValueFactory.CreateArray();
        temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2773));
        temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(main_hp1)));
        reqs1.AsArray.Add(temp1);
        temp1 = Logic.LPC.LPCValueFactory.CreateArray();
        temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
        temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)(main_hp2)));
        reqs1.AsArray.Add(temp1);
        // Slot 2 is filled from level 15 on. Level 33 gives [639, 2, 20553]. Below that, an empty
        // array holds the position.
        if (reached1 != 0)
        {
            temp1 = Logic.LPC.LPCValueFactory.CreateArray();
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(reached1));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20553));
            reqs1.AsArray.Add(temp1);
        }
        else
        {
            reqs1.AsArray.Add(Logic.LPC.LPCValueFactory.CreateArray());
        }

        // Slot 3 is filled from level 5 on. Level 33 gives [4000, 6, 23004].
        if (reached2 != 0)
        {
            temp1 = Logic.LPC.LPCValueFactory.CreateArray();
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4000));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(reached2));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
            reqs1.AsArray.Add(temp1);
        }
        else
        {
            reqs1.AsArray.Add(Logic.LPC.LPCValueFactory.CreateArray());
        }

        // This is the next 4000 tier, with a count of reached2 + 1 at levels2[reached2]. The slot is empty
        // once all ten tiers have been reached.
        if (reached2 < levels2.Count)
        {
            temp1 = Logic.LPC.LPCValueFactory.CreateArray();
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4000));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(reached2 + 1));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(levels2[reached2]));
            reqs1.AsArray.Add(temp1);
        }
        else
        {
            reqs1.AsArray.Add(Logic.LPC.LPCValueFactory.CreateArray());
        }

        // This is the next 639 step, which always has a count of 1 at levels1[reached1]. The slot is
        // empty from level 45 onward.
        if (reached1 < levels1.Count)
        {
            temp1 = Logic.LPC.LPCValueFactory.CreateArray();
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20553));
            temp1.AsArray.Add(Logic.LPC.LPCValueFactory.Create(levels1[reached1]));
            reqs1.AsArray.Add(temp1);
        }
        else
        {
            reqs1.AsArray.Add(Logic.LPC.LPCValueFactory.CreateArray());
        }

        // For level 33 the last two slots are [4000, 7, 23004, 35] and [639, 1, 20553, 45].
        return reqs1;
    }
}
