/*
 * Builds the values that a set of static ScriptM helpers return as plain objects. Three preview
 * builders return an LPC array of mappings, each holding an integer "level" and a "prop" array. In
 * these builders, most entries are appended at once, with a number scaled by skill_level once it
 * reaches the entry's level or "?" below it. Five-element entries are held in a local Temp and
 * appended only if a later skill_level gate lets them through, so which ones appear, and in what
 * order, depends on skill_level. The other helpers map a result count onto bracketed multipliers,
 * or pass a value from COST through, ignoring their argument where the code shows it. Each call
 * builds fresh LPC values and keeps nothing between calls.
 */
using System;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    //领悟秘径之赐预览
    static private System.Object CALC_CHAOS_NEPTUNE_PROP(int skill_level)
    {
        // Temp holds at most one deferred five-element entry at a time. A later gate either
        // appends it and clears it, or the next deferred block overwrites it, which drops it from
        // the result.
        LPCValue Temp = null; // 临时
        // Entries are appended through ResultArray in the order the blocks run, and Result is what
        // the method returns.
        LPCValue Result = LPCValueFactory.CreateArray(); // 结果
        LPCArray ResultArray = Result.AsArray; // 结果

        {
            // Level-1 entry: prop is [2773, value], and the entry is present whatever skill_level
            // is.
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2773));
            // Any positive skill_level gives skill_level*50 (for example, 4 gives 200). Zero or
            // negative puts "?" in the value slot instead.
            if (skill_level > 0)
                temp_prop.AsArray.Add(LPCValueFactory.Create(skill_level * 50));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            // In every scaled entry, "level" is the smallest skill_level that yields a number
            // rather than "?". Here that is 1, because the test is skill_level > 0.
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(1));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(520));
            // Only the levels above 5 count here. For example, skill 8 gives (8-5)*20 = 60, and 5
            // or below gives "?".
            if (skill_level > 5)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(6));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        {
            // Deferred level-10 entry: five fixed integers ending in 1. The same shape recurs at
            // levels 15 to 40, with the last element running 2 to 7, and at 45 with 8.
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22168));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(10));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        // A deferred entry at level N survives only while skill_level < N+5. Below N+1 it is
        // appended here, right after the previous scaled entry. From N+1 to N+4 it waits for the
        // next gate. At N+5 or more, the next deferred block overwrites it.
        if (skill_level < 11)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2795));
            // Level-11 entry. For example, skill 13 gives (13-10)*30 = 90.
            if (skill_level > 10)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(11));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        // Second chance for the level-10 entry. With skill 11 to 14 it was skipped above, so it
        // lands after the level-11 entry: skill 12 yields levels 1, 6, 11, 10, 15, 16 and so on.
        if (skill_level < 15)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            // Assigning Temp here discards any level-10 entry still held, which is why it is
            // absent once skill_level is 15 or more.
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22168));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(2));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(15));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        // Below 16, the level-15 entry goes in before level 16. For 16 to 19 it is caught by the
        // gate after the level-16 entry. From 20 upward it is dropped.
        if (skill_level < 16)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(13));
            // Level-16 entry. For example, skill 18 gives (18-15)*30 = 90.
            if (skill_level > 15)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(16));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 20)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22168));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(3));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(20));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        // Same gate rule as above, for the level-20 entry: it is kept for skill_level up to 24.
        if (skill_level < 21)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2994));
            // Level-21 entry: (skill_level-20)*30, so 22 gives 60.
            if (skill_level > 20)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(21));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 25)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22168));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(4));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(25));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 26)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(3));
            // Level-26 entry, with the larger step of 60: skill 27 gives 120.
            if (skill_level > 25)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 60));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(26));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 30)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22168));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(5));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(30));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 31)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2811));
            // Level-31 entry with a step of 200: skill 33 gives (33-30)*200 = 600.
            if (skill_level > 30)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 200));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(31));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 35)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22168));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(6));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(35));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 36)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2773));
            // Level-36 entry reuses the first element of the level-1 entry, with its own offset:
            // skill 38 gives (38-35)*50 = 150.
            if (skill_level > 35)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 50));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(36));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 40)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22168));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(7));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(40));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 41)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2994));
            // Level-41 entry: (skill_level-40)*50, so 42 gives 100.
            if (skill_level > 40)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 40) * 50));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(41));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 45)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            // The level-45 five-element entry is appended directly, with no deferral. It therefore
            // appears for every skill_level and is always last.
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22168));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(8));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(45));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        // For skill 0 this returns 17 entries, all scaled values "?". For skill 30 it returns 13:
        // levels 1, 6, 11, 16, 21, 26, 30, 31, 35, 36, 40, 41 and 45, because the deferred 10, 15,
        // 20 and 25 entries were overwritten.
        return Result;
    }

    static private System.Object CALC_CHAR_LINEAGE_EXTRA_COST(int id)
    {
        // The id argument is not used, so every id gets the same COST.LINEAGE_EXTRA_COST value.
        return COST.LINEAGE_EXTRA_COST;
    }

    //计算剁手本20次给的活动积分
    static private System.Object CALC_CHOP_DAILY_CHIP_BOUNS(int result)
    {
        // 8 to 10 earns 30 per point, 3 to 7 earns 20, and everything else earns 10. For example,
        // 9 gives 270, 5 gives 100 and 2 gives 20. Values above 10 fall to the last branch too (11
        // gives 110), and negatives give negative results.
        if (result <= 10 && result >= 8)
        {
            return result * 30;
        }
        else if (result <= 7 && result >= 3)
        {
            return result * 20;
        }
        else
        {
            return result * 10;
        }
    }

    //计算剁手本20次给的活动声望
    static private System.Object CALC_CHOP_DAILY_REP_BOUNS(int result)
    {
        // Same brackets as the chip bonus, but with 70, 50 and 30 per point. For example, 9 gives
        // 630, 5 gives 250, 2 gives 60 and 11 gives 330.
        if (result <= 10 && result >= 8)
        {
            return result * 70;
        }
        else if (result <= 7 && result >= 3)
        {
            return result * 50;
        }
        else
        {
            return result * 30;
        }
    }

    //计算圣诞节道具的预览掉落
    static private System.Object CALC_CHRISTMAS_PROP(int skill_level)
    {
        // Follows the same deferral scheme as the chaos preview, but stops at level 25.
        LPCValue Temp = null; // 临时
        LPCValue Result = LPCValueFactory.CreateArray(); // 结果
        LPCArray ResultArray = Result.AsArray; // 结果

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2796));
            // Level-1 entry with a step of 40: skill 3 gives 120, and zero or negative gives "?".
            if (skill_level > 0)
                temp_prop.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(1));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(3));
            // Level-6 entry with a step of 100: skill 7 gives (7-5)*100 = 200.
            if (skill_level > 5)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 100));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(6));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            // Deferred level-10 entry. Its third element, 22180, differs from the chaos preview's,
            // and its last element counts 1 to 4 across levels 10, 15, 20 and 25.
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22180));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(10));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 11)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2787));
            // Level-11 entry: (skill_level-10)*30.
            if (skill_level > 10)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(11));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 15)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22180));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(2));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(15));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 16)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(496));
            // Level-16 entry: (skill_level-15)*50, so 17 gives 100.
            if (skill_level > 15)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 50));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(16));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 20)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22180));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(3));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(20));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 21)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2977));
            // Level-21 entry: (skill_level-20)*60.
            if (skill_level > 20)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 60));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(21));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 25)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            // The level-25 entry is appended directly and always closes the list, so no gate
            // follows it.
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22180));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(4));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(25));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        // Skill 22 yields levels 1, 6, 11, 16, 21, 20 and 25. The level-20 entry is placed after
        // level 21 by the skill_level < 25 gate, and the level-10 and level-15 entries are
        // dropped.
        return Result;
    }

    //计算圣诞节怪物的预览掉落
    static private System.Object CALC_CHRIST_ENEMY_PROP(int skill_level)
    {
        // Uses the same deferral scheme, ending at level 30 with a deferred-shape entry that is
        // appended directly.
        LPCValue Temp = null; // 临时
        LPCValue Result = LPCValueFactory.CreateArray(); // 结果
        LPCArray ResultArray = Result.AsArray; // 结果

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2774));
            // Level-1 entry: skill_level*40, so 2 gives 80.
            if (skill_level > 0)
                temp_prop.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(1));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2795));
            // Level-6 entry: (skill_level-5)*20, so 9 gives 80.
            if (skill_level > 5)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(6));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            // Deferred entries here carry 22146 as their third element, and the last element
            // counts 1 to 5 across levels 10 to 30.
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22146));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(10));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 11)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(520));
            // Level-11 entry: (skill_level-10)*20.
            if (skill_level > 10)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(11));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 15)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22146));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(2));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(15));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 16)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(13));
            // Level-16 entry: (skill_level-15)*30.
            if (skill_level > 15)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(16));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 20)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22146));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(3));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(20));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 21)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2774));
            // Level-21 entry reuses the level-1 first element: (skill_level-20)*40, so 23 gives
            // 120.
            if (skill_level > 20)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 40));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(21));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 25)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22146));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(4));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(25));
            temp_result.AsMapping.Add("prop", temp_prop);
            Temp = temp_result;
        }

        if (skill_level < 26)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            temp_prop.AsArray.Add(LPCValueFactory.Create(2995));
            // Level-26 entry: (skill_level-25)*60, so 28 gives 180.
            if (skill_level > 25)
                temp_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 60));
            else
                temp_prop.AsArray.Add(LPCValueFactory.Create("?"));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(26));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        if (skill_level < 30)
        {
            if (Temp != null)
            {
                ResultArray.Add(Temp);
                Temp = null;
            }
        }

        {
            LPCValue temp_prop = LPCValueFactory.CreateArray();
            LPCValue temp_result = LPCValueFactory.CreateMapping();
            // The level-30 entry is appended unconditionally and is always the final element.
            temp_prop.AsArray.Add(LPCValueFactory.Create(4693));
            temp_prop.AsArray.Add(LPCValueFactory.Create(200));
            temp_prop.AsArray.Add(LPCValueFactory.Create(22146));
            temp_prop.AsArray.Add(LPCValueFactory.Create(1));
            temp_prop.AsArray.Add(LPCValueFactory.Create(5));
            temp_result.AsMapping.Add("level", LPCValueFactory.Create(30));
            temp_result.AsMapping.Add("prop", temp_prop);
            ResultArray.Add(temp_result);
        }

        // For skill 0 the list has 11 entries: levels 1, 6, 10, 11, 15, 16, 20, 21, 25, 26 and 30.
        return Result;
    }

    //计算第几次研究知识库需要多少研究点数
    static private System.Object CALC_LEARNPOINT_FOR_EXTEND_LIBRARY(int LayerNum)
    {
        // LayerNum is passed through unchanged to COST, and no range check is made here.
        return COST.GetLearnPointExtendLibraryCost(LayerNum);
    }

    //计算第几次研究知识库需要多少符石
    static private System.Object CALC_GEM_FOR_EXTEND_LIBRARY(int LayerNum)
    {
        // Passes LayerNum straight to COST, in the same way as the learn-point cost.
        return COST.GetGemExtendLibraryCost(LayerNum);
    }

    //计算洗捕光之神火的费用
    static private System.Object CALC_COST_FOR_LIGHT_GOD_FIRE()
    {
        // Returns a mapping rather than a number: "cost" holds COST.LIGHT_GOD_FIRE, and "tag" is
        // added alongside it, so callers read both keys.
        LPCValue Temp = LPCValueFactory.CreateMapping(); // 临时
        Temp.AsMapping.Add("cost", LPCValueFactory.Create(COST.LIGHT_GOD_FIRE));
        Temp.AsMapping.Add("tag", LPCValueFactory.Create(L.CALC_COST_FOR_LIGHT_GOD_FIRE_1));
        return Temp;
    }


    //计算膜拜的费用（按今日膜拜次数）: the prices are written nowhere (COST.WORSHIP)
    static private System.Object CALC_WORSHIP_COST(int times)
    {
        // The times argument is not used, so every call returns the same COST.WORSHIP value.
        return COST.WORSHIP;
    }

    //膜拜要求神国等级高出用户等级的差值: written nowhere (WORSHIP_LEVEL_DIFFERENCE)
    const int WORSHIP_LEVEL_DIFFERENCE = 0;
    /// <summary>
    /// Returns the constant above boxed as an object, which is currently 0.
    /// </summary>
    static private System.Object CALC_WORSHIP_LEVEL_DEFFERENCE()
    {
        return WORSHIP_LEVEL_DIFFERENCE;
    }
}
