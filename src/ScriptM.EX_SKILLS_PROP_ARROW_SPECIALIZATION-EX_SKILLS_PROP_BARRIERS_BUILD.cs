/*
 * Two methods turn a skill level into an LPC array of property bonuses. Each walks a fixed set of
 * slots, each tied to a base level and a repeat period of 5 or 10. A slot's current amount comes
 * from a cumulative table, indexed by how many of its levels skill_level has reached. Its next
 * gain comes from a delta table, indexed by the next such level. Current amounts are appended at
 * once; upcoming gains go into a dictionary keyed by level and are appended afterwards in
 * ascending level order. Both methods share this layout and differ only in slots, tables and ids.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;
using UnityEngine;


public partial class ScriptM
{
    //<FUNCTION>
    static LPCValue EX_SKILLS_PROP_ARROW_SPECIALIZATION(int skill_level)
    {
        // Holds the smallest upcoming level among the table-driven slots. Only that slot's next
        // gain is listed; the other table-driven slots' next gains are dropped. int.MaxValue means
        // no slot qualified.
        int nearest_level = int.MaxValue;
        // Levels whose entries in conditions will be output. The two count-based slots fill it,
        // and nearest_level is added at the end.
        List<int> levelsList = new List<int>();
        // Upcoming-gain entries keyed by level. Each slot's levels fall on its own residues mod 10
        // (1/6, 2/7, 3, 4, 8, 9, 5, 0), so Add never meets a duplicate key. An entry whose level
        // is later beaten by a smaller nearest_level stays here but is not output.
        Dictionary<int, LPCValue> conditions = new Dictionary<int, LPCValue>();
        // Output holds current bonuses first, in slot order, then the sorted upcoming entries.
        LPCValue result = LPCValueFactory.CreateArray();

        {
            LPCValue desc_single, desc;

            // (skill_level + 4) / 5 counts how many of levels 1, 6, 11, 16, 21, 26 are at or below
            // skill_level; 7 gives 2, so value is 20. For skill_level from 0 to 30, every table
            // index in this method stays in range.
            int value = new int[]{0, 10, 20, 40, 60, 80, 100, 0}[(skill_level + 4) / 5];
            if (value > 0)
            {
                // Each entry is a mapping. Its "prop" is a three-element array with the amount in
                // the middle, between two fixed ids, and its "level" is an int.
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4695));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20492));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                // Current entries carry the slot's base level, 1 here, not skill_level.
                desc.AsMapping.Add("level", LPCValueFactory.Create(1));
                result.AsArray.Add(desc);
            }

            // This is the next level at which the slot gains. Skill_level 7 gives 1 + 2 * 5 = 11;
            // skill_level 0 gives 1.
            int requirement = 1 + (skill_level + 4) / 5 * 5;
            // Uses the same indexing on requirement. Each entry is the step between neighbouring
            // cumulative values (20 to 40 is +20), so value is the gain reached at requirement.
            // For requirement 11 the index is 3 and value is 20.
            value = new int[]{0, 10, 10, 20, 20, 20, 20, 0}[(requirement + 4) / 5];
            // 26 is this slot's last level; past it nothing more is gained. The strict < keeps the
            // earliest upcoming level found so far.
            if (requirement <= 26 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4695));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20492));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                // Stored in conditions only. It reaches the output only if requirement is still
                // nearest_level after all table-driven slots.
                conditions.Add(requirement, desc);
            }


            // Slot with base level 2 and period 5 (levels 2, 7, ..., 27), using the same tables.
            // Skill_level 7 gives index 2 and value 20, and its requirement of 12 loses to 11.
            value = new int[]{0, 10, 20, 40, 60, 80, 100, 0}[(skill_level + 3) / 5];
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4695));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20493));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(2));
                result.AsArray.Add(desc);
            }

            requirement = 2 + (skill_level + 3) / 5 * 5;
            value = new int[]{0, 10, 10, 20, 20, 20, 20, 0}[(requirement + 3) / 5];
            if (requirement <= 27 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4695));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20493));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                conditions.Add(requirement, desc);
            }


            // Period 10 from here on. (skill_level + 7) / 10 counts levels 3, 13 and 23 reached,
            // so the index runs from 0 to 3.
            value = new int[]{0, 50, 120, 250, 0}[(skill_level + 7) / 10];
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4712));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20492));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(3));
                result.AsArray.Add(desc);
            }

            // Skill_level 7 gives 3 + 10 = 13. The delta table at index 2 then gives 70, which is
            // 120 minus 50.
            requirement = 3 + (skill_level + 7) / 10 * 10;
            value = new int[]{0, 50, 70, 130, 0}[(requirement + 7) / 10];
            if (requirement <= 23 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4712));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20492));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                conditions.Add(requirement, desc);
            }


            value = new int[]{0, 30, 80, 150, 0}[(skill_level + 6) / 10];
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4713));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20493));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(4));
                result.AsArray.Add(desc);
            }

            requirement = 4 + (skill_level + 6) / 10 * 10;
            value = new int[]{0, 30, 50, 70, 0}[(requirement + 6) / 10];
            if (requirement <= 24 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4713));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20493));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                conditions.Add(requirement, desc);
            }


            // Slot with base level 8, counting 8, 18 and 28. Skill_level 7 gives index 0, so no
            // current entry is added. The requirement below is 8 with gain 500, which beats 11 and
            // becomes nearest_level.
            value = new int[]{0, 500, 1200, 2000, 0}[(skill_level + 2) / 10];
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4698));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20492));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(8));
                result.AsArray.Add(desc);
            }

            requirement = 8 + (skill_level + 2) / 10 * 10;
            value = new int[]{0, 500, 700, 800, 0}[(requirement + 2) / 10];
            if (requirement <= 28 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4698));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20492));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                conditions.Add(requirement, desc);
            }


            // Base level 9, counting 9, 19 and 29.
            value = new int[]{0, 1000, 2400, 4000, 0}[(skill_level + 1) / 10];
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4698));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20493));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(9));
                result.AsArray.Add(desc);
            }

            requirement = 9 + (skill_level + 1) / 10 * 10;
            value = new int[]{0, 1000, 1400, 1600, 0}[(requirement + 1) / 10];
            if (requirement <= 29 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4698));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20493));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                conditions.Add(requirement, desc);
            }


            // Plain count of levels 5, 15 and 25 reached, with no table; each reached level adds
            // 1.
            value = (skill_level + 5) / 10;
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(639));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20492));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(5));
                result.AsArray.Add(desc);
            }

            requirement = 5 + (skill_level + 5) / 10 * 10;
            // No nearest_level check here. This slot's next level is always listed while it is 25
            // or less, alongside the table-driven winner. At skill_level 7, requirement is 15.
            if (requirement <= 25)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(639));
                desc_single.AsArray.Add(LPCValueFactory.Create(1));
                desc_single.AsArray.Add(LPCValueFactory.Create(20492));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));

                levelsList.Add(requirement);
                conditions.Add(requirement, desc);
            }


            // Counts levels 10, 20 and 30 reached. Below 10 the value is 0 and no current entry is
            // added.
            value = skill_level / 10;
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(639));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20493));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(10));
                result.AsArray.Add(desc);
            }

            // Skill_level 7 gives 10. Skill_level 30 gives 40, so the slot is finished.
            requirement = 10 + skill_level / 10 * 10;
            if (requirement <= 30)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(639));
                desc_single.AsArray.Add(LPCValueFactory.Create(1));
                desc_single.AsArray.Add(LPCValueFactory.Create(20493));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));

                levelsList.Add(requirement);
                conditions.Add(requirement, desc);
		    }

		    // Adds the table-driven winner only if some slot qualified; at skill_level 30 none
		    // does.
		    if (nearest_level != Int32.MaxValue)
            {
                levelsList.Add(nearest_level);
            }
		    
		    // Sorting puts upcoming entries in level order whatever the slot order. For
		    // skill_level 7 the list is 15, 10, 8 before sorting and 8, 10, 15 after.
		    levelsList.Sort();
		    for(int index = 0; index < levelsList.Count; index ++)
            {
                // Every level in levelsList was added to conditions in the same step, so this
                // lookup always finds it.
                result.AsArray.Add(conditions[levelsList[index]]);
            }
        }
        // For skill_level 7 the array holds current entries for levels 1, 2, 3, 4 and 5, then
        // upcoming entries for 8, 10 and 15. At 30 it holds all eight current entries and nothing
        // upcoming.
        return result;
    }

    //<FUNCTION>
    static LPCValue EX_SKILLS_PROP_BARRIERS_BUILD(int skill_level)
    {
        // Follows the same procedure as the method above with a different slot set. Base levels 1,
        // 2 and 3 repeat every 5; 4, 9, 5 and 10 repeat every 10. There is no base-8 slot because
        // base 3 already reaches 8, 18 and 28. Residues mod 10 stay distinct, so conditions keys
        // never collide. For skill_level 0 to 30 every table index stays in range.
        int nearest_level = int.MaxValue;
        List<int> levelsList = new List<int>();
        Dictionary<int, LPCValue> conditions = new Dictionary<int, LPCValue>();
        LPCValue result = LPCValueFactory.CreateArray();

        {
            LPCValue desc_single, desc;

            // Skill_level 7 gives index 2 and amount 1000.
            int value = new int[]{0, 500, 1000, 1800, 2600, 3800, 5000, 0}[(skill_level + 4) / 5];
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4706));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20391));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(1));
                result.AsArray.Add(desc);
            }

            int requirement = 1 + (skill_level + 4) / 5 * 5;
            // For skill_level 7, requirement 11 gives index 3 and gain 800, which is 1800 minus
            // 1000. It becomes nearest_level for now.
            value = new int[]{0, 500, 500, 800, 800, 1200, 1200, 0}[(requirement + 4) / 5];
            if (requirement <= 26 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4706));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20391));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                conditions.Add(requirement, desc);
            }


            // Base level 2, period 5. It uses the same two tables as the second slot of the method
            // above.
            value = new int[]{0, 10, 20, 40, 60, 80, 100, 0}[(skill_level + 3) / 5];
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4699));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20177));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(2));
                result.AsArray.Add(desc);
            }

            requirement = 2 + (skill_level + 3) / 5 * 5;
            value = new int[]{0, 10, 10, 20, 20, 20, 20, 0}[(requirement + 3) / 5];
            if (requirement <= 27 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4699));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20177));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                conditions.Add(requirement, desc);
            }


            // Period 5 here. (skill_level + 2) / 5 counts levels 3, 8, 13, 18, 23 and 28;
            // skill_level 7 gives index 1 and amount 10.
            value = new int[]{0, 10, 20, 40, 60, 100, 140, 0}[(skill_level + 2) / 5];
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4736));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20391));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(3));
                result.AsArray.Add(desc);
            }

            // Skill_level 7 gives 3 + 5 = 8 with gain 10, which is 20 minus 10. Since 8 beats 11,
            // it becomes nearest_level.
            requirement = 3 + (skill_level + 2) / 5 * 5;
            value = new int[]{0, 10, 10, 20, 20, 40, 40, 0}[(requirement + 2) / 5];
            if (requirement <= 28 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4736));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20391));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                conditions.Add(requirement, desc);
            }


            // Base level 4, period 10, counting 4, 14 and 24.
            value = new int[]{0, 2000, 5000, 10000, 0}[(skill_level + 6) / 10];
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4704));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20177));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(4));
                result.AsArray.Add(desc);
            }

            requirement = 4 + (skill_level + 6) / 10 * 10;
            value = new int[]{0, 2000, 3000, 5000, 0}[(requirement + 6) / 10];
            if (requirement <= 24 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4704));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20177));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                conditions.Add(requirement, desc);
            }


            // Base level 9, period 10, counting 9, 19 and 29.
            value = new int[]{0, 1000, 2400, 4000, 0}[(skill_level + 1) / 10];
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4707));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20177));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(9));
                result.AsArray.Add(desc);
            }

            // Skill_level 7 gives 9 + 0 = 9, which loses to 8.
            requirement = 9 + (skill_level + 1) / 10 * 10;
            value = new int[]{0, 1000, 1400, 1600, 0}[(requirement + 1) / 10];
            if (requirement <= 28 && requirement < nearest_level && value > 0)
            {
                nearest_level = requirement;
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(4707));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20177));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));
                conditions.Add(requirement, desc);
            }


            // Count-based slots work as in the method above. They use no tables, each reached
            // level adds 1, and their next levels skip the nearest_level contest.
            value = (skill_level + 5) / 10;
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(639));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20391));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(5));
                result.AsArray.Add(desc);
            }

            // At skill_level 7 this is 15; at 20 or more it passes 25 and is skipped.
            requirement = 5 + (skill_level + 5) / 10 * 10;
            if (requirement <= 25)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(639));
                desc_single.AsArray.Add(LPCValueFactory.Create(1));
                desc_single.AsArray.Add(LPCValueFactory.Create(20391));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));

                levelsList.Add(requirement);
                conditions.Add(requirement, desc);
            }


            value = skill_level / 10;
            if (value > 0)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(639));
                desc_single.AsArray.Add(LPCValueFactory.Create(value));
                desc_single.AsArray.Add(LPCValueFactory.Create(20177));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(10));
                result.AsArray.Add(desc);
            }

            // Skill_level 7 gives 10; 21 or more gives at least 30, and 30 is the last level
            // listed.
            requirement = 10 + skill_level / 10 * 10;
            if (requirement <= 30)
            {
                desc_single = LPCValueFactory.CreateArray();
                desc_single.AsArray.Add(LPCValueFactory.Create(639));
                desc_single.AsArray.Add(LPCValueFactory.Create(1));
                desc_single.AsArray.Add(LPCValueFactory.Create(20177));
                desc = LPCValueFactory.CreateMapping();
                desc.AsMapping.Add("prop", desc_single);
                desc.AsMapping.Add("level", LPCValueFactory.Create(requirement));

                levelsList.Add(requirement);
                conditions.Add(requirement, desc);
		    }

		    // The tail matches the method above. For skill_level 7 the upcoming levels are 8, 10
		    // and 15, sorted before their entries follow the current ones.
		    if (nearest_level != Int32.MaxValue)
            {
                levelsList.Add(nearest_level);
            }
		    
		    levelsList.Sort();
		    for(int index = 0; index < levelsList.Count; index ++)
            {
                result.AsArray.Add(conditions[levelsList[index]]);
            }
        }
        // At skill_level 7, current entries cover levels 1, 2, 3, 4 and 5. At 30 no slot has a
        // next level, so only current entries are returned.
        return result;
    }
};
