/*
 * Builds player-facing text for two camp training skills and a level-by-level property list for a
 * champion skill. Both training methods read the current user's "level" attribute and pass it to
 * the CALC_LEVEL_MAX_HP formula. They scale the bonuses from that max HP, then join localized
 * strings from L chosen by skill level, basic level and gang level. The champion method builds an
 * LPC array of {level, prop} mappings. It uses a single pending slot to decide where, or whether,
 * each five-element entry goes. The methods share no state; each call rebuilds its result from
 * scratch.
 */
using System;
using UnityEngine;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Returns the joined description as a string typed as object. Skill level 0 gets a short "not
	/// learned" layout showing one level's bonus. Any other value gets a header picked from
	/// skillLevel, basic_level and gangLevel, followed by a common tail of cost, current bonus and
	/// next-level preview.
	/// </summary>
	static private object CALC_CAMP_SPEED_TRAINING(int gangLevel, int skillId, int skillLevel, int basic_level)
    {
        // Re-read on every call, so the figures follow the user's current level rather than
        // anything cached.
        int level = Logic.ME.user.QueryAttrib("level");
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        string desc = string.Empty;
        // The value of a single level (2% of max HP), shown only on the skill-level-0 path; with
        // max_hp 1000 it prints 20.
        float current = 0.02f * max_hp;
        // Combined level n = skillLevel + basic_level earns 2% of max HP per point, plus 0.5% for
        // each point above 1, 2, 3 and 4. With max_hp 1000 and n = 3 that is 20*3 + 5*(2+1+0+0) =
        // 75; with n = 6 it is 120 + 5*(5+4+3+2) = 190.
        float current_add = (0.02f * max_hp) * (skillLevel + basic_level) + (0.005f * max_hp) * (System.Math.Max((skillLevel + basic_level - 1), 0) + System.Math.Max((skillLevel + basic_level - 2), 0) + System.Math.Max((skillLevel + basic_level - 3), 0) + System.Math.Max((skillLevel + basic_level - 4), 0));
        // The same formula evaluated at n + 1, with every Max term shifted by one. With max_hp
        // 1000 and n = 3 it gives 20*4 + 5*(3+2+1+0) = 110.
        float next = (0.02f * max_hp) * (skillLevel + basic_level + 1) + (0.005f * max_hp) * (System.Math.Max((skillLevel + basic_level), 0) + System.Math.Max((skillLevel + basic_level - 1), 0) + System.Math.Max((skillLevel + basic_level - 2), 0) + System.Math.Max((skillLevel + basic_level - 3), 0));
        // Cost depends on skillLevel alone; basic_level does not change it.
        int cost = COST.GetSpeedTrainningCost(skillLevel);

        // Level 0 has a gang gate of 5 here, unlike the skillLevel + 1 gate used by levels 1 to 4
        // below.
        if (skillLevel == 0)
        {
            if (gangLevel >= 5)
            {
                desc += L.CALC_CAMP_SPEED_TRAINING_1;
            }
            else
            {
                desc += L.CALC_CAMP_SPEED_TRAINING_2;
            }

            desc += L.CALC_CAMP_SPEED_TRAINING_3;
            desc += L.CALC_CAMP_SPEED_TRAINING_4;
            desc += string.Format(L.CALC_CAMP_SPEED_TRAINING_5, (int)current);
            desc += L.CALC_CAMP_SPEED_TRAINING_6;
        }
        else
        {
            // Level 5 has no gang gate. Its header follows the same sequence as the gate-met
            // branches below, keyed by skillLevel + basic_level: 5→7, 6→23, 7→24, 8→25. A
            // basic_level outside 0..3 appends no header in any branch.
            if (skillLevel == 5)
            {
                if (basic_level == 0)
                {
                    desc += L.CALC_CAMP_SPEED_TRAINING_7;
                }

                if (basic_level == 1)
                {
                    desc += L.CALC_CAMP_SPEED_TRAINING_23;
                }

                if (basic_level == 2)
                {
                    desc += L.CALC_CAMP_SPEED_TRAINING_24;
                }

                if (basic_level == 3)
                {
                    desc += L.CALC_CAMP_SPEED_TRAINING_25;
                }
            }
            else if (skillLevel == 4)
            {
                // For skill levels 1 to 4 the gang gate is gangLevel ≥ skillLevel + 1, so it is 5
                // here, 4 for level 3, 3 for level 2 and 2 for level 1.
                if (gangLevel >= 5)
                {
                    // When the gate is met, the header depends only on the combined level: 1→14,
                    // 2→12, 3→10, 4→8, 5→7, 6→23, 7→24. For example, skillLevel 4 with basic_level
                    // 1 and skillLevel 2 with basic_level 3 both give string 7.
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_8;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_7;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_23;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_24;
                    }
                }
                else
                {
                    // When the gate is not met, each (skillLevel, basic_level) pair has its own
                    // string. Here that is 9, 26, 27, 28; level 3 uses 11, 29–31, level 2 uses 13,
                    // 32–34 and level 1 uses 15, 35–37.
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_9;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_26;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_27;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_28;
                    }
                }
            }
            else if (skillLevel == 3)
            {
                if (gangLevel >= 4)
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_10;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_8;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_7;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_23;
                    }
                }
                else
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_11;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_29;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_30;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_31;
                    }
                }
            }
            else if (skillLevel == 2)
            {
                if (gangLevel >= 3)
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_12;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_10;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_8;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_7;
                    }
                }
                else
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_13;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_32;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_33;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_34;
                    }
                }
            }
            else if (skillLevel == 1)
            {
                if (gangLevel >= 2)
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_14;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_12;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_10;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_8;
                    }
                }
                else
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_15;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_35;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_36;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_SPEED_TRAINING_37;
                    }
                }
            }

            // The common tail starts here. A skillLevel above 5 or below 0 still reaches it, with
            // no header in front.
            desc += L.CALC_CAMP_SPEED_TRAINING_16;

            // The cost line is omitted at skillLevel 5 and above, even though cost was computed.
            if (skillLevel <= 4)
            {
                desc += string.Format(L.CALC_CAMP_SPEED_TRAINING_17, cost);
            }

            // A combined level of 5 or more switches to strings 18 and 19 instead of 20. Both show
            // current_add truncated toward zero by the int cast.
            if (skillLevel + basic_level >= 5)
            {
                desc += string.Format(L.CALC_CAMP_SPEED_TRAINING_18, (int)current_add);
                desc += L.CALC_CAMP_SPEED_TRAINING_19;
            }
            else
            {
                desc += string.Format(L.CALC_CAMP_SPEED_TRAINING_20, (int)current_add);
            }

            // The preview shows the next combined level and its bonus. For example, skillLevel 2
            // with basic_level 1 prints 4 with next.
            if (skillLevel <=4)
            {
                desc += string.Format(L.CALC_CAMP_SPEED_TRAINING_21, (skillLevel + basic_level + 1), (int)next);
            }

            // This is keyed on the combined level, not skillLevel alone. With skillLevel 3 and
            // basic_level 2 the preview above still shows, but string 22 does not.
            if (skillLevel + basic_level <= 4)
            {
                desc += L.CALC_CAMP_SPEED_TRAINING_22;
            }
        }

        // desc is never null; it is at least string.Empty, and holds more whenever the level-0
        // path or the common tail runs.
        return desc;
    }

    /// <summary>
    /// Mirrors CALC_CAMP_SPEED_TRAINING step for step. It differs in the 1.2%/0.4% coefficients,
    /// the cost lookup, the THROUGH string set and a level-0 gang gate of 2 instead of 5.
    /// </summary>
    static private object CALC_CAMP_THROUGH_TRAINING(int gangLevel, int skillId, int skillLevel, int basic_level)
    {
        int level = Logic.ME.user.QueryAttrib("level");
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        string desc = string.Empty;
        // A single level is worth 1.2% of max HP; with max_hp 1000 this prints 12.
        float current = 0.012f * max_hp;
        // 1.2% per combined level plus 0.4% for each point above 1 through 4. With max_hp 1000 and
        // n = 3 that is 12*3 + 4*(2+1) = 48.
        float current_add = (0.012f * max_hp) * (skillLevel + basic_level) + (0.004f * max_hp) * (System.Math.Max((skillLevel + basic_level - 1), 0) + System.Math.Max((skillLevel + basic_level - 2), 0) + System.Math.Max((skillLevel + basic_level - 3), 0) + System.Math.Max((skillLevel + basic_level - 4), 0));
        // The n + 1 version of the bonus. With max_hp 1000 and n = 3 it gives 12*4 + 4*(3+2+1) =
        // 72.
        float next = (0.012f * max_hp) * (skillLevel + basic_level + 1) + (0.004f * max_hp) * (System.Math.Max((skillLevel + basic_level), 0) + System.Math.Max((skillLevel + basic_level - 1), 0) + System.Math.Max((skillLevel + basic_level - 2), 0) + System.Math.Max((skillLevel + basic_level - 3), 0));
        // Like the speed variant, this lookup ignores basic_level.
        int cost = COST.GetThroughTrainningCost(skillLevel);
        
        if (skillLevel == 0)
        {
            // The only structural difference from the speed method: here level 0 needs gangLevel ≥
            // 2 rather than 5.
            if (gangLevel >= 2)
            {
                desc += L.CALC_CAMP_THROUGH_TRAINING_1;
            }
            else
            {
                desc += L.CALC_CAMP_THROUGH_TRAINING_2;
            }

            desc += L.CALC_CAMP_THROUGH_TRAINING_3;
            desc += L.CALC_CAMP_THROUGH_TRAINING_4;
            desc += string.Format(L.CALC_CAMP_THROUGH_TRAINING_5, (int)current);
            desc += L.CALC_CAMP_THROUGH_TRAINING_6;
        }
        else
        {
            if (skillLevel == 5)
            {
                if (basic_level == 0)
                {
                    desc += L.CALC_CAMP_THROUGH_TRAINING_7;
                }

                if (basic_level == 1)
                {
                    desc += L.CALC_CAMP_THROUGH_TRAINING_23;
                }

                if (basic_level == 2)
                {
                    desc += L.CALC_CAMP_THROUGH_TRAINING_24;
                }

                if (basic_level == 3)
                {
                    desc += L.CALC_CAMP_THROUGH_TRAINING_25;
                }
            }
            else if (skillLevel == 4)
            {
                // Same gate rule as the speed method, gangLevel ≥ skillLevel + 1, and the same
                // string index tables.
                if (gangLevel >= 5)
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_8;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_7;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_23;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_24;
                    }
                }
                else
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_9;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_26;
                    }                   

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_27;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_28;
                    }                    
                }
            }
            else if (skillLevel == 3)
            {
                if (gangLevel >= 4)
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_10;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_8;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_7;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_23;
                    }
                }
                else
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_11;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_29;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_30;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_31;
                    }
                }
            }
            else if (skillLevel == 2)
            {
                if (gangLevel >= 3)
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_12;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_10;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_8;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_7;
                    }
                }
                else
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_13;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_32;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_33;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_34;
                    }
                }
            }
            else if (skillLevel == 1)
            {
                if (gangLevel >= 2)
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_14;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_12;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_10;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_8;
                    }
                }
                else
                {
                    if (basic_level == 0)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_15;
                    }

                    if (basic_level == 1)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_35;
                    }

                    if (basic_level == 2)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_36;
                    }

                    if (basic_level == 3)
                    {
                        desc += L.CALC_CAMP_THROUGH_TRAINING_37;
                    }
                }
            }

            
            // Tail identical in shape to the speed method: cost only while skillLevel ≤ 4, a 5+
            // combined-level switch, then preview and trailer.
            desc += L.CALC_CAMP_THROUGH_TRAINING_16;

            if (skillLevel <= 4)
            {
                desc += string.Format(L.CALC_CAMP_THROUGH_TRAINING_17, cost);
            }

            if (skillLevel + basic_level >= 5)
            {
                desc += string.Format(L.CALC_CAMP_THROUGH_TRAINING_18, (int)current_add);
                desc += L.CALC_CAMP_THROUGH_TRAINING_19;
            }
            else
            {
                desc += string.Format(L.CALC_CAMP_THROUGH_TRAINING_20, (int)current_add);
            }

            // Shows the combined level plus one alongside next. For skillLevel 1 with basic_level
            // 0 it prints 2 with next.
            if (skillLevel <= 4)
            {
                desc += string.Format(L.CALC_CAMP_THROUGH_TRAINING_21, (skillLevel + basic_level + 1), (int)next);
            }

            if (skillLevel + basic_level <= 4)
            {
                desc += L.CALC_CAMP_THROUGH_TRAINING_22;
            }
        }

        return desc;
    }

    /// <summary>
    /// Returns an LPC array of mappings, each holding an int "level" and a "prop" array. The
    /// two-element props hold a fixed number and a value scaled from skill_level, or "?" until
    /// skill_level passes that entry's level. The five-element props at levels 10, 15 and 20 are
    /// placed by skill_level: before the next entry, after it, or not at all.
    /// </summary>
    static private object CALC_CHAMPION_KNIGHT_PROP(int skill_level)
    {
        // Holds a five-element entry that has not yet been added; null means nothing is pending.
        // Each check below adds the pending entry and clears the slot.
        LPCValue sub_prop;

        // prop is what gets returned. myArr is its array view, and every entry is added through
        // it, so insertion order is the output order.
        LPCValue prop = LPCValueFactory.CreateArray();
        LPCArray myArr = prop.AsArray;

        LPCValue _prop1 = LPCValueFactory.CreateArray();
        LPCValue level1 = LPCValueFactory.CreateMapping();

        // The first element is fixed; only the second reacts to skill_level.
        _prop1.AsArray.Add(LPCValueFactory.Create(25));
        // For example, skill_level 3 gives 120; zero or negative gives "?".
        if (skill_level > 0)
        {
            _prop1.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
        }
        else
        {
            _prop1.AsArray.Add(LPCValueFactory.Create("?"));
        }

        level1.AsMapping.Add("level", LPCValueFactory.Create(1));
        level1.AsMapping.Add("prop", _prop1);

        myArr.Add(level1);

        LPCValue _prop2 = LPCValueFactory.CreateArray();
        LPCValue level2 = LPCValueFactory.CreateMapping();

        _prop2.AsArray.Add(LPCValueFactory.Create(13));
        // Counts only levels past 5; skill_level 8 gives (8-5)*40 = 120.
        if (skill_level > 5)
        {
            _prop2.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 40));
        }
        else
        {
            _prop2.AsArray.Add(LPCValueFactory.Create("?"));
        }

        level2.AsMapping.Add("level", LPCValueFactory.Create(6));
        level2.AsMapping.Add("prop", _prop2);

        myArr.Add(level2);

        LPCValue _prop3 = LPCValueFactory.CreateArray();
        LPCValue level3 = LPCValueFactory.CreateMapping();

        // Five fixed numbers. The entries at levels 15, 20 and 25 differ from this one only in the
        // last element (2, 3, 4).
        _prop3.AsArray.Add(LPCValueFactory.Create(4693));
        _prop3.AsArray.Add(LPCValueFactory.Create(200));
        _prop3.AsArray.Add(LPCValueFactory.Create(22108));
        _prop3.AsArray.Add(LPCValueFactory.Create(1));
        _prop3.AsArray.Add(LPCValueFactory.Create(1));

        level3.AsMapping.Add("level", LPCValueFactory.Create(10));
        level3.AsMapping.Add("prop", _prop3);

        // Parked rather than added, so its position can depend on skill_level.
        sub_prop = level3;

        // Below 11 the level-10 entry goes in natural order, ahead of the level-11 entry.
        if (skill_level < 11 && sub_prop != null)
        {
            myArr.Add(sub_prop);
            sub_prop = null;
        }

        LPCValue _prop4 = LPCValueFactory.CreateArray();
        LPCValue level4 = LPCValueFactory.CreateMapping();

        _prop4.AsArray.Add(LPCValueFactory.Create(2865));
        // Skill_level 12 gives (12-10)*30 = 60.
        if (skill_level > 10)
        {
            _prop4.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
        }
        else
        {
            _prop4.AsArray.Add(LPCValueFactory.Create("?"));
        }

        level4.AsMapping.Add("level", LPCValueFactory.Create(11));
        level4.AsMapping.Add("prop", _prop4);

        myArr.Add(level4);

        // For skill_level 11 to 14 the level-10 entry lands after the level-11 entry. At 15 or
        // more it stays pending, and the next assignment to sub_prop discards it.
        if (skill_level < 15 && sub_prop != null)
        {
            myArr.Add(sub_prop);
            sub_prop = null;
        }

        LPCValue _prop5 = LPCValueFactory.CreateArray();
        LPCValue level5 = LPCValueFactory.CreateMapping();

        _prop5.AsArray.Add(LPCValueFactory.Create(4693));
        _prop5.AsArray.Add(LPCValueFactory.Create(200));
        _prop5.AsArray.Add(LPCValueFactory.Create(22108));
        _prop5.AsArray.Add(LPCValueFactory.Create(1));
        _prop5.AsArray.Add(LPCValueFactory.Create(2));

        level5.AsMapping.Add("level", LPCValueFactory.Create(15));
        level5.AsMapping.Add("prop", _prop5);

        // Replaces whatever is pending. A level-10 entry still held here never reaches the array.
        sub_prop = level5;

        // Below 16 the level-15 entry precedes the level-16 entry.
        if (skill_level < 16 && sub_prop != null)
        {
            myArr.Add(sub_prop);
            sub_prop = null;
        }

        LPCValue _prop6 = LPCValueFactory.CreateArray();
        LPCValue level6 = LPCValueFactory.CreateMapping();

        _prop6.AsArray.Add(LPCValueFactory.Create(2795));
        if (skill_level > 15)
        {
            // Skill_level 18 gives (18-15)*30 = 90.
            _prop6.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        }
        else
        {
            _prop6.AsArray.Add(LPCValueFactory.Create("?"));
        }

        level6.AsMapping.Add("level", LPCValueFactory.Create(16));
        level6.AsMapping.Add("prop", _prop6);

        myArr.Add(level6);

        // For 16 to 19 the level-15 entry follows the level-16 entry. At 20 or more it is dropped
        // when sub_prop is reassigned below.
        if (skill_level < 20 && sub_prop != null)
        {
            myArr.Add(sub_prop);
            sub_prop = null;
        }

        LPCValue _prop7 = LPCValueFactory.CreateArray();
        LPCValue level7 = LPCValueFactory.CreateMapping();

        _prop7.AsArray.Add(LPCValueFactory.Create(4693));
        _prop7.AsArray.Add(LPCValueFactory.Create(200));
        _prop7.AsArray.Add(LPCValueFactory.Create(22108));
        _prop7.AsArray.Add(LPCValueFactory.Create(1));
        _prop7.AsArray.Add(LPCValueFactory.Create(3));

        level7.AsMapping.Add("level", LPCValueFactory.Create(20));
        level7.AsMapping.Add("prop", _prop7);

        // Overwrites any pending level-15 entry, as at level 15.
        sub_prop = level7;

        // Below 21 the level-20 entry precedes the level-21 entry.
        if (skill_level < 21 && sub_prop != null)
        {
            myArr.Add(sub_prop);
            sub_prop = null;
        }

        LPCValue _prop8 = LPCValueFactory.CreateArray();
        LPCValue level8 = LPCValueFactory.CreateMapping();

        _prop8.AsArray.Add(LPCValueFactory.Create(520));
        if (skill_level > 20)
        {
            // Skill_level 23 gives (23-20)*40 = 120.
            _prop8.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 40));
        }
        else
        {
            _prop8.AsArray.Add(LPCValueFactory.Create("?"));
        }

        level8.AsMapping.Add("level", LPCValueFactory.Create(21));
        level8.AsMapping.Add("prop", _prop8);

        myArr.Add(level8);

        // For 21 to 24 the level-20 entry follows the level-21 entry. At 25 or more nothing checks
        // sub_prop again, so it is left out.
        if (skill_level < 25 && sub_prop != null)
        {
            myArr.Add(sub_prop);
            sub_prop = null;
        }

        LPCValue _prop9 = LPCValueFactory.CreateArray();
        LPCValue level9 = LPCValueFactory.CreateMapping();

        _prop9.AsArray.Add(LPCValueFactory.Create(4693));
        _prop9.AsArray.Add(LPCValueFactory.Create(200));
        _prop9.AsArray.Add(LPCValueFactory.Create(22108));
        _prop9.AsArray.Add(LPCValueFactory.Create(1));
        _prop9.AsArray.Add(LPCValueFactory.Create(4));

        level9.AsMapping.Add("level", LPCValueFactory.Create(25));
        level9.AsMapping.Add("prop", _prop9);

        // The level-25 entry has no gate and is always last.
        myArr.Add(level9);

        // Examples of the resulting order by level. Skill_level 5 gives all nine entries in order.
        // Skill_level 12 gives 1, 6, 11, 10, 15, 16, 20, 21, 25. Skill_level 25 gives only 1, 6,
        // 11, 16, 21, 25.
        return prop;
    }
}
