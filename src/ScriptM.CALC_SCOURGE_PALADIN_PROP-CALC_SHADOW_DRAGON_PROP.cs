/*
 * Builds read-only LPC values for two level-based skill tables and for a seven-day task list, as
 * static members of the partial ScriptM class. Both skill methods return one LPC array of
 * mappings, each mapping holding a "level" and a "prop" array. Regular tiers get a number computed
 * from the requested skill level. Milestone tiers get a fixed five-number prop and are placed in
 * the list by the skill level, through one local pending slot. The seven-day methods map a task ID
 * to localized text from L, and a day number to an array of reward mappings; neither keeps state
 * between calls.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public partial class ScriptM
{

    /// <summary>
    /// Returns an LPC array of mappings built in a fixed order: regular tiers at levels 1, 6, 11,
    /// …, 41, and milestone tiers at 10, 15, …, 45. A regular tier's prop is [id, value], where
    /// value grows with how far skill_level is past the tier's start, or "?" if the tier is not
    /// reached. A milestone is added right where it falls only while skill_level is below it plus
    /// one. Otherwise it is held in v and may be added after the next regular tier, or dropped.
    /// </summary>
    private static object CALC_SCOURGE_PALADIN_PROP(int skill_level)
    {
        // Pending milestone mapping; it is non-null only between a milestone being built and the
        // next check that either adds it or lets the next milestone overwrite it.
        LPCValue v = null;

        // skill info
        LPCValue skill_info = LPCValueFactory.CreateArray();
        // skill_info_arr is the array inside skill_info, so every Add on it fills the value that
        // is returned at the end.
        LPCArray skill_info_arr = skill_info.AsArray;
        ////////////////////////////////////////////////
        // lvl:1
        LPCValue lvl_prop1 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict1 = LPCValueFactory.CreateMapping();

        // The first prop element is a fixed number; the second is derived from skill_level, e.g.
        // skill_level 3 gives 3 * 50 = 150.
        lvl_prop1.AsArray.Add(LPCValueFactory.Create(2775));
        // Zero or negative skill_level falls to "?", so the entry is still present but shows no
        // value.
        if (skill_level > 0)
            lvl_prop1.AsArray.Add(LPCValueFactory.Create((skill_level) * 50));
        else lvl_prop1.AsArray.Add(LPCValueFactory.Create("?"));

        // Each tier mapping always carries both keys; the tier number here is fixed and does not
        // depend on skill_level.
        lvl_dict1.AsMapping.Add("level", LPCValueFactory.Create(1));
        lvl_dict1.AsMapping.Add("prop", lvl_prop1);
        skill_info_arr.Add(lvl_dict1);

        ////////////////////////////////////////////////
        // lvl:6
        LPCValue lvl_prop2 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict2 = LPCValueFactory.CreateMapping();

        lvl_prop2.AsArray.Add(LPCValueFactory.Create(520));
        if (skill_level > 5)
            lvl_prop2.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
        else lvl_prop2.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict2.AsMapping.Add("level", LPCValueFactory.Create(6));
        lvl_dict2.AsMapping.Add("prop", lvl_prop2);
        skill_info_arr.Add(lvl_dict2);

        ////////////////////////////////////////////////
        // lvl:10
        LPCValue lvl_prop3 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict3 = LPCValueFactory.CreateMapping();

        // Milestone props are five constant integers; across the milestones of this method only
        // the last one changes, counting 1 at level 10 up to 8 at level 45.
        lvl_prop3.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop3.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop3.AsArray.Add(LPCValueFactory.Create(22172));
        lvl_prop3.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop3.AsArray.Add(LPCValueFactory.Create(1));

        lvl_dict3.AsMapping.Add("level", LPCValueFactory.Create(10));
        lvl_dict3.AsMapping.Add("prop", lvl_prop3);
        v = lvl_dict3;
        // With skill_level at most 10, milestone 10 is added straight after the level-6 tier and v
        // is cleared. With 11 or more, it stays parked in v for the check after the level-11 tier.
        if (skill_level < 11 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:11
        LPCValue lvl_prop4 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict4 = LPCValueFactory.CreateMapping();

        lvl_prop4.AsArray.Add(LPCValueFactory.Create(2795));
        // Example: skill_level 13 gives (13 - 10) * 30 = 90; at 10 or below the value is "?".
        if (skill_level > 10)
            lvl_prop4.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
        else lvl_prop4.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict4.AsMapping.Add("level", LPCValueFactory.Create(11));
        lvl_dict4.AsMapping.Add("prop", lvl_prop4);
        skill_info_arr.Add(lvl_dict4);

        // For skill_level 11 to 14, the parked milestone 10 is added after the level-11 tier. For
        // 15 or more, this check fails, and v is overwritten at the next milestone, so milestone
        // 10 is left out of the result.
        if (skill_level < 15 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:15
        LPCValue lvl_prop5 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict5 = LPCValueFactory.CreateMapping();

        lvl_prop5.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop5.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop5.AsArray.Add(LPCValueFactory.Create(22172));
        lvl_prop5.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop5.AsArray.Add(LPCValueFactory.Create(2));

        lvl_dict5.AsMapping.Add("level", LPCValueFactory.Create(15));
        lvl_dict5.AsMapping.Add("prop", lvl_prop5);
        // Assigning here replaces any milestone still parked in v; only the newest passed
        // milestone can survive to the next check.
        v = lvl_dict5;
        // Trace for skill_level 15: milestone 10 was dropped, and milestone 15 is added here,
        // right after the level-11 tier.
        if (skill_level < 16 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:16
        LPCValue lvl_prop6 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict6 = LPCValueFactory.CreateMapping();

        lvl_prop6.AsArray.Add(LPCValueFactory.Create(13));
        // Example: skill_level 17 gives (17 - 15) * 30 = 60.
        if (skill_level > 15)
            lvl_prop6.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
        else lvl_prop6.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict6.AsMapping.Add("level", LPCValueFactory.Create(16));
        lvl_dict6.AsMapping.Add("prop", lvl_prop6);
        skill_info_arr.Add(lvl_dict6);

        // Trace for skill_level 17: the list so far is levels 1, 6, 11, 16, and milestone 15 is
        // appended here after tier 16. Milestone 20 and every later tier then follow in order.
        if (skill_level < 20 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:20
        LPCValue lvl_prop7 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict7 = LPCValueFactory.CreateMapping();

        lvl_prop7.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop7.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop7.AsArray.Add(LPCValueFactory.Create(22172));
        lvl_prop7.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop7.AsArray.Add(LPCValueFactory.Create(3));

        lvl_dict7.AsMapping.Add("level", LPCValueFactory.Create(20));
        lvl_dict7.AsMapping.Add("prop", lvl_prop7);
        v = lvl_dict7;
        // A skill_level of 20 or lower adds milestone 20 immediately. A higher level defers it to
        // the check after the level-21 tier.
        if (skill_level < 21 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:21
        LPCValue lvl_prop8 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict8 = LPCValueFactory.CreateMapping();

        lvl_prop8.AsArray.Add(LPCValueFactory.Create(2996));
        // Example: skill_level 24 gives (24 - 20) * 30 = 120.
        if (skill_level > 20)
            lvl_prop8.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
        else lvl_prop8.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict8.AsMapping.Add("level", LPCValueFactory.Create(21));
        lvl_dict8.AsMapping.Add("prop", lvl_prop8);
        skill_info_arr.Add(lvl_dict8);

        // Milestone 20 is kept only for skill_level 21 to 24; from 25 on it is replaced at the
        // next milestone.
        if (skill_level < 25 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:25
        LPCValue lvl_prop9 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict9 = LPCValueFactory.CreateMapping();

        lvl_prop9.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop9.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop9.AsArray.Add(LPCValueFactory.Create(22172));
        lvl_prop9.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop9.AsArray.Add(LPCValueFactory.Create(4));

        lvl_dict9.AsMapping.Add("level", LPCValueFactory.Create(25));
        lvl_dict9.AsMapping.Add("prop", lvl_prop9);
        v = lvl_dict9;
        if (skill_level < 26 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:26
        LPCValue lvl_prop10 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict10 = LPCValueFactory.CreateMapping();

        lvl_prop10.AsArray.Add(LPCValueFactory.Create(3));
        // Example: skill_level 27 gives (27 - 25) * 60 = 120.
        if (skill_level > 25)
            lvl_prop10.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 60));
        else lvl_prop10.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict10.AsMapping.Add("level", LPCValueFactory.Create(26));
        lvl_dict10.AsMapping.Add("prop", lvl_prop10);
        skill_info_arr.Add(lvl_dict10);

        // Milestone 25 is appended after tier 26 only for skill_level 26 to 29.
        if (skill_level < 30 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:30
        LPCValue lvl_prop11 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict11 = LPCValueFactory.CreateMapping();

        lvl_prop11.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop11.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop11.AsArray.Add(LPCValueFactory.Create(22172));
        lvl_prop11.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop11.AsArray.Add(LPCValueFactory.Create(5));

        lvl_dict11.AsMapping.Add("level", LPCValueFactory.Create(30));
        lvl_dict11.AsMapping.Add("prop", lvl_prop11);
        v = lvl_dict11;
        if (skill_level < 31 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:31
        LPCValue lvl_prop12 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict12 = LPCValueFactory.CreateMapping();

        lvl_prop12.AsArray.Add(LPCValueFactory.Create(2811));
        // This tier scales by 200 per level, e.g. skill_level 33 gives (33 - 30) * 200 = 600.
        if (skill_level > 30)
            lvl_prop12.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 200));
        else lvl_prop12.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict12.AsMapping.Add("level", LPCValueFactory.Create(31));
        lvl_dict12.AsMapping.Add("prop", lvl_prop12);
        skill_info_arr.Add(lvl_dict12);

        // Milestone 30 is appended after tier 31 only for skill_level 31 to 34.
        if (skill_level < 35 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:35
        LPCValue lvl_prop13 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict13 = LPCValueFactory.CreateMapping();

        lvl_prop13.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop13.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop13.AsArray.Add(LPCValueFactory.Create(22172));
        lvl_prop13.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop13.AsArray.Add(LPCValueFactory.Create(6));

        lvl_dict13.AsMapping.Add("level", LPCValueFactory.Create(35));
        lvl_dict13.AsMapping.Add("prop", lvl_prop13);
        v = lvl_dict13;
        if (skill_level < 36 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:36
        LPCValue lvl_prop14 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict14 = LPCValueFactory.CreateMapping();

        lvl_prop14.AsArray.Add(LPCValueFactory.Create(2775));
        // Example: skill_level 38 gives (38 - 35) * 50 = 150.
        if (skill_level > 35)
            lvl_prop14.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 50));
        else lvl_prop14.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict14.AsMapping.Add("level", LPCValueFactory.Create(36));
        lvl_dict14.AsMapping.Add("prop", lvl_prop14);
        skill_info_arr.Add(lvl_dict14);

        // Milestone 35 is appended after tier 36 only for skill_level 36 to 39.
        if (skill_level < 40 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:40
        LPCValue lvl_prop15 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict15 = LPCValueFactory.CreateMapping();

        lvl_prop15.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop15.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop15.AsArray.Add(LPCValueFactory.Create(22172));
        lvl_prop15.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop15.AsArray.Add(LPCValueFactory.Create(7));

        lvl_dict15.AsMapping.Add("level", LPCValueFactory.Create(40));
        lvl_dict15.AsMapping.Add("prop", lvl_prop15);
        v = lvl_dict15;
        if (skill_level < 41 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:41
        LPCValue lvl_prop16 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict16 = LPCValueFactory.CreateMapping();

        lvl_prop16.AsArray.Add(LPCValueFactory.Create(2996));
        // Example: skill_level 42 gives (42 - 40) * 50 = 100.
        if (skill_level > 40)
            lvl_prop16.AsArray.Add(LPCValueFactory.Create((skill_level - 40) * 50));
        else lvl_prop16.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict16.AsMapping.Add("level", LPCValueFactory.Create(41));
        lvl_dict16.AsMapping.Add("prop", lvl_prop16);
        skill_info_arr.Add(lvl_dict16);

        // Milestone 40 is appended after tier 41 only for skill_level 41 to 44. At 45 or more,
        // nothing adds it, because the last milestone below does not pass through v.
        if (skill_level < 45 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:45
        LPCValue lvl_prop17 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict17 = LPCValueFactory.CreateMapping();

        lvl_prop17.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop17.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop17.AsArray.Add(LPCValueFactory.Create(22172));
        lvl_prop17.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop17.AsArray.Add(LPCValueFactory.Create(8));

        lvl_dict17.AsMapping.Add("level", LPCValueFactory.Create(45));
        lvl_dict17.AsMapping.Add("prop", lvl_prop17);
        // The last milestone is appended unconditionally and always ends the list, whatever
        // skill_level is; v is not read after this point.
        skill_info_arr.Add(lvl_dict17);

        // The returned array has between 10 and 17 entries, depending on how many milestones were
        // kept; regular tiers are always present.
        return skill_info;
    }

    /// <summary>
    /// Maps a task ID to a localized string from L. Any ID outside 1 to 28 returns the empty string
    /// rather than throwing.
    /// </summary>
    private static string CALC_SEVENDAYSTASK_DESC(int taskID)
    {
        string desc = string.Empty;
        switch (taskID)
        {
            case 1:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_1;
            }break;

            case 2:
            {
                string weaponName = string.Empty;
                // The current user's "style" is read only for task 2. A style outside 1 to 5
                // leaves weaponName empty, and that empty string is still formatted into the text.
                switch (Logic.ME.user.Query<int>("style"))
                {
                    case 1:
                    {
                        weaponName = L.CALC_SEVENDAYSTASK_DESC_29;
                    }break;
                    
                    case 2:
                    {
                        weaponName = L.CALC_SEVENDAYSTASK_DESC_30;
                    }break;

                    case 3:
                    {
                        weaponName = L.CALC_SEVENDAYSTASK_DESC_31;
                    }break;

                    case 4:
                    {
                        weaponName = L.CALC_SEVENDAYSTASK_DESC_32;
                    }break;

                    case 5:
                    {
                        weaponName = L.CALC_SEVENDAYSTASK_DESC_33;
                    }break;

                    default: break;
                }
                // The L.CALC_SEVENDAYSTASK_DESC_2 template receives the weapon name as its single
                // format argument.
                desc = string.Format(L.CALC_SEVENDAYSTASK_DESC_2, weaponName);
            }break;

            case 3:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_3;
            }break;

            case 4:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_4;
            }break;

            case 5:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_5;
            }break;

            case 6:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_6;
            }break;

            case 7:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_7;
            }break;

            case 8:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_8;
            }break;

            case 9:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_9;
            }break;

            case 10:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_10;
            }break;

            case 11:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_11;
            }break;

            case 12:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_12;
            }break;

            case 13:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_13;
            }break;

            case 14:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_14;
            }break;

            case 15:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_15;
            }break;

            case 16:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_16;
            }break;

            case 17:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_17;
            }break;

            case 18:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_18;
            }break;

            case 19:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_19;
            }break;

            case 20:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_20;
            }break;

            case 21:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_21;
            }break;

            case 22:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_22;
            }break;

            case 23:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_23;
            }break;

            case 24:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_24;
            }break;

            case 25:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_25;
            }break;

            case 26:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_26;
            }break;

            case 27:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_27;
            }break;

            case 28:
            {
                desc = L.CALC_SEVENDAYSTASK_DESC_28;
            }break;

            // Unlisted task IDs keep desc as string.Empty.
            default: break;

        }
        return desc;
    }

    /// <summary>
    /// Returns an LPC array of reward mappings for one day of the seven-day list. Each reward
    /// starts as a string triple [type, icon, desc] and is copied into a mapping with those three
    /// keys.
    /// </summary>
    private static object CALC_SEVENDAYSTASK_REWARD(int dayNum)
    {
        LPCValue rewardItems = LPCValueFactory.CreateArray();
        
        List<string[]> daysRews = null;

        // Day numbers below 1 or above 7 return an empty array. Because of this check, every later
        // branch assigns daysRews, so it is non-null past this point.
        if (dayNum < 1 || dayNum > 7)
        {
            return rewardItems;
        }

        if (dayNum == 1)
        {
            daysRews = new List<string[]>();
            // Each triple has the reward type first ("item" for every entry here), then the icon
            // key, then a localized description.
            daysRews.Add(new string[]{"item", "money", L.CALC_SEVENDAYSTASK_REWARD_1});
            daysRews.Add(new string[]{"item", "rep", L.CALC_SEVENDAYSTASK_REWARD_2});
            daysRews.Add(new string[]{"item", "faith", L.CALC_SEVENDAYSTASK_REWARD_3});
            daysRews.Add(new string[]{"item", "lineage_point", L.CALC_SEVENDAYSTASK_REWARD_4});
        }
        else if (dayNum == 2)
        {
            daysRews = new List<string[]>();
            daysRews.Add(new string[]{"item", "money", L.CALC_SEVENDAYSTASK_REWARD_5});
            daysRews.Add(new string[]{"item", "sp", L.CALC_SEVENDAYSTASK_REWARD_6});
            daysRews.Add(new string[]{"item", "bind_gem", L.CALC_SEVENDAYSTASK_REWARD_7});
            daysRews.Add(new string[]{"item", "gang_money", L.CALC_SEVENDAYSTASK_REWARD_8});
        }
        else if (dayNum == 3)
        {
            daysRews = new List<string[]>();
            daysRews.Add(new string[]{"item", "money", L.CALC_SEVENDAYSTASK_REWARD_9});
            daysRews.Add(new string[]{"item", "bsp", L.CALC_SEVENDAYSTASK_REWARD_10});
            daysRews.Add(new string[]{"item", "faith", L.CALC_SEVENDAYSTASK_REWARD_11});
            daysRews.Add(new string[]{"item", "rep", L.CALC_SEVENDAYSTASK_REWARD_12});
        }
        else if (dayNum == 4)
        {
            daysRews = new List<string[]>();
            daysRews.Add(new string[]{"item", "money", L.CALC_SEVENDAYSTASK_REWARD_13});
            daysRews.Add(new string[]{"item", "lineage_point", L.CALC_SEVENDAYSTASK_REWARD_14});
            daysRews.Add(new string[]{"item", "faith", L.CALC_SEVENDAYSTASK_REWARD_15});
            daysRews.Add(new string[]{"item", "talent", L.CALC_SEVENDAYSTASK_REWARD_16});
        }
        else if (dayNum == 5)
        {
            daysRews = new List<string[]>();
            daysRews.Add(new string[]{"item", "money", L.CALC_SEVENDAYSTASK_REWARD_17});
            daysRews.Add(new string[]{"item", "totem_chip", L.CALC_SEVENDAYSTASK_REWARD_18});
            daysRews.Add(new string[]{"item", "talent", L.CALC_SEVENDAYSTASK_REWARD_19});
            daysRews.Add(new string[]{"item", "skill_learn_point", L.CALC_SEVENDAYSTASK_REWARD_20});
        }
        else if (dayNum == 6)
        {
            daysRews = new List<string[]>();
            daysRews.Add(new string[]{"item", "money", L.CALC_SEVENDAYSTASK_REWARD_21});
            daysRews.Add(new string[]{"item", "bsp", L.CALC_SEVENDAYSTASK_REWARD_22});
            daysRews.Add(new string[]{"item", "gang_money", L.CALC_SEVENDAYSTASK_REWARD_23});
            daysRews.Add(new string[]{"item", "skill_learn_point", L.CALC_SEVENDAYSTASK_REWARD_24});
        }
        else if (dayNum == 7)
        {
            // Day 7 lists six rewards; days 1 to 6 list four each.
            daysRews = new List<string[]>();
            daysRews.Add(new string[]{"item", "money", L.CALC_SEVENDAYSTASK_REWARD_25});
            daysRews.Add(new string[]{"item", "totem_chip", L.CALC_SEVENDAYSTASK_REWARD_26});
            daysRews.Add(new string[]{"item", "bind_gem", L.CALC_SEVENDAYSTASK_REWARD_27});
            daysRews.Add(new string[]{"item", "talent", L.CALC_SEVENDAYSTASK_REWARD_28});
            daysRews.Add(new string[]{"item", "lineage_point", L.CALC_SEVENDAYSTASK_REWARD_29});
            daysRews.Add(new string[]{"item", "faith", L.CALC_SEVENDAYSTASK_REWARD_30});
        }

        // This guard only matters if a day branch yields no list or an empty list; the array is
        // then returned empty.
        if (daysRews != null && daysRews.Count > 0)
        {
            for (int i = 0; i < daysRews.Count; i++)
            {
                // A fresh mapping per reward, so entries share no state.
                LPCValue rewardValue = LPCValueFactory.CreateMapping();
                string[] rewardItem = daysRews[i];
                
                // The length checks let a shorter triple omit trailing keys. Every entry built
                // above has three elements, so each mapping gets type, icon and desc.
                if(rewardItem.Length > 0)
                {
                    rewardValue.AsMapping.Add("type", LPCValueFactory.Create(rewardItem[0]));
                }

                if (rewardItem.Length > 1)
                {
                    rewardValue.AsMapping.Add("icon", LPCValueFactory.Create(rewardItem[1]));
                }

                if (rewardItem.Length > 2)
                {
                    rewardValue.AsMapping.Add("desc", LPCValueFactory.Create(rewardItem[2]));
                }

                // Rewards are appended in list order, so money is always the first entry for each
                // day.
                rewardItems.AsArray.Add(rewardValue);
            }
        }

        return rewardItems;
    }

    /// <summary>
    /// Follows the same tier pattern as CALC_SCOURGE_PALADIN_PROP, but with fewer tiers: regular
    /// tiers at 1, 6, 11, 16 and 21, and milestones at 10, 15, 20 and 25. Each milestone's last
    /// number counts 1 to 4. The result has 6 to 9 entries; milestone 25 is always last.
    /// </summary>
    private static object CALC_SHADOW_DRAGON_PROP(int skill_level)
    {
        LPCValue v = null;

        // skill info
        LPCValue skill_info = LPCValueFactory.CreateArray();
        LPCArray skill_info_arr = skill_info.AsArray;
        ////////////////////////////////////////////////
        // lvl:1
        LPCValue lvl_prop1 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict1 = LPCValueFactory.CreateMapping();

        lvl_prop1.AsArray.Add(LPCValueFactory.Create(25));
        // Example: skill_level 5 gives 5 * 40 = 200; zero or less shows "?".
        if (skill_level > 0)
            lvl_prop1.AsArray.Add(LPCValueFactory.Create((skill_level) * 40));
        else lvl_prop1.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict1.AsMapping.Add("level", LPCValueFactory.Create(1));
        lvl_dict1.AsMapping.Add("prop", lvl_prop1);
        skill_info_arr.Add(lvl_dict1);

        ////////////////////////////////////////////////
        // lvl:6
        LPCValue lvl_prop2 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict2 = LPCValueFactory.CreateMapping();

        lvl_prop2.AsArray.Add(LPCValueFactory.Create(2996));
        // Example: skill_level 8 gives (8 - 5) * 30 = 90.
        if (skill_level > 5)
            lvl_prop2.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
        else lvl_prop2.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict2.AsMapping.Add("level", LPCValueFactory.Create(6));
        lvl_dict2.AsMapping.Add("prop", lvl_prop2);
        skill_info_arr.Add(lvl_dict2);

        ////////////////////////////////////////////////
        // lvl:10
        LPCValue lvl_prop3 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict3 = LPCValueFactory.CreateMapping();

        lvl_prop3.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop3.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop3.AsArray.Add(LPCValueFactory.Create(22136));
        lvl_prop3.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop3.AsArray.Add(LPCValueFactory.Create(1));

        lvl_dict3.AsMapping.Add("level", LPCValueFactory.Create(10));
        lvl_dict3.AsMapping.Add("prop", lvl_prop3);
        v = lvl_dict3;
        // Milestone 10 is added straight after the level-6 tier for skill_level up to 10;
        // otherwise it waits in v.
        if (skill_level < 11 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:11
        LPCValue lvl_prop4 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict4 = LPCValueFactory.CreateMapping();

        lvl_prop4.AsArray.Add(LPCValueFactory.Create(2775));
        // Example: skill_level 12 gives (12 - 10) * 40 = 80.
        if (skill_level > 10)
            lvl_prop4.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 40));
        else lvl_prop4.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict4.AsMapping.Add("level", LPCValueFactory.Create(11));
        lvl_dict4.AsMapping.Add("prop", lvl_prop4);
        skill_info_arr.Add(lvl_dict4);

        // For skill_level 11 to 14, milestone 10 is placed after tier 11. At 15 or more, it is
        // overwritten below and dropped.
        if (skill_level < 15 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:15
        LPCValue lvl_prop5 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict5 = LPCValueFactory.CreateMapping();

        lvl_prop5.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop5.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop5.AsArray.Add(LPCValueFactory.Create(22136));
        lvl_prop5.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop5.AsArray.Add(LPCValueFactory.Create(2));

        lvl_dict5.AsMapping.Add("level", LPCValueFactory.Create(15));
        lvl_dict5.AsMapping.Add("prop", lvl_prop5);
        // Overwrites any milestone still pending; the same one-slot rule as in the other skill
        // method.
        v = lvl_dict5;
        if (skill_level < 16 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:16
        LPCValue lvl_prop6 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict6 = LPCValueFactory.CreateMapping();

        lvl_prop6.AsArray.Add(LPCValueFactory.Create(2790));
        // This tier scales by 60, e.g. skill_level 18 gives (18 - 15) * 60 = 180.
        if (skill_level > 15)
            lvl_prop6.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 60));
        else lvl_prop6.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict6.AsMapping.Add("level", LPCValueFactory.Create(16));
        lvl_dict6.AsMapping.Add("prop", lvl_prop6);
        skill_info_arr.Add(lvl_dict6);

        // Milestone 15 is appended after tier 16 only for skill_level 16 to 19.
        if (skill_level < 20 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:20
        LPCValue lvl_prop7 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict7 = LPCValueFactory.CreateMapping();

        lvl_prop7.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop7.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop7.AsArray.Add(LPCValueFactory.Create(22136));
        lvl_prop7.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop7.AsArray.Add(LPCValueFactory.Create(3));

        lvl_dict7.AsMapping.Add("level", LPCValueFactory.Create(20));
        lvl_dict7.AsMapping.Add("prop", lvl_prop7);
        v = lvl_dict7;
        if (skill_level < 21 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:21
        LPCValue lvl_prop8 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict8 = LPCValueFactory.CreateMapping();

        lvl_prop8.AsArray.Add(LPCValueFactory.Create(559));
        // Example: skill_level 23 gives (23 - 20) * 10 = 30.
        if (skill_level > 20)
            lvl_prop8.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 10));
        else lvl_prop8.AsArray.Add(LPCValueFactory.Create("?"));

        lvl_dict8.AsMapping.Add("level", LPCValueFactory.Create(21));
        lvl_dict8.AsMapping.Add("prop", lvl_prop8);
        skill_info_arr.Add(lvl_dict8);

        // Milestone 20 is appended after tier 21 only for skill_level 21 to 24. At 25 or more, it
        // is never added.
        if (skill_level < 25 && v != null)
        {
            skill_info_arr.Add(v);
            v = null;
        }

        ////////////////////////////////////////////////
        // lvl:25
        LPCValue lvl_prop9 = LPCValueFactory.CreateArray();
        LPCValue lvl_dict9 = LPCValueFactory.CreateMapping();

        lvl_prop9.AsArray.Add(LPCValueFactory.Create(4693));
        lvl_prop9.AsArray.Add(LPCValueFactory.Create(200));
        lvl_prop9.AsArray.Add(LPCValueFactory.Create(22136));
        lvl_prop9.AsArray.Add(LPCValueFactory.Create(1));
        lvl_prop9.AsArray.Add(LPCValueFactory.Create(4));

        lvl_dict9.AsMapping.Add("level", LPCValueFactory.Create(25));
        lvl_dict9.AsMapping.Add("prop", lvl_prop9);
        // The final milestone is added regardless of skill_level, so it closes the list in every
        // case.
        skill_info_arr.Add(lvl_dict9);

        return skill_info;
    }
}
