/*
 * Builds the data that describes skill properties and a reward list, as LPC arrays and mappings,
 * for callers that receive them as plain objects. The skill-property builders each take a skill
 * level and return an array of mappings: a "level" is the threshold at which an entry applies, and
 * a "prop" is an array that starts with a numeric id and is followed by a value, or by "?" while
 * the threshold is not yet reached. Entries that form a numbered tier series are held in the local
 * result and added later, so that only the highest tier already reached appears, right after the
 * next ordinary entry. The faith builder instead sums per-level gains scaled by Formula and
 * reports current and next thresholds in fixed slots. The reward builder reads the current user's
 * level from ME.user and formats a localized description from the L strings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Returns, in this order, the entries for levels 1, 6, 10 and 11, then 15. The level-10 tier
    /// entry is deferred when skill_level is above 10. At skill_level 15 or more it is dropped,
    /// because the level-15 entry, the next tier of the same id, replaces it.
    /// </summary>
    private static object CALC_BEHEMOTH_PROP ( int skill_level )
    {
        // Holds a tier entry whose place in the output depends on skill_level; it is set back to
        // null once the entry has been added.
        LPCValue result = null;
        LPCValue output = LPCValueFactory.CreateArray();
        // Alias of the returned array; every entry below is appended through it.
        LPCArray output_array = output.AsArray;
        {
            {
                LPCValue t_0 = LPCValueFactory.CreateArray();
                LPCValue t_1 = LPCValueFactory.CreateMapping();
                t_0.AsArray.Add(LPCValueFactory.Create(3));
                // Value scales from level 1: skill_level 3 gives 3 * 60 = 180, while 0 or a
                // negative level gives "?".
                if (skill_level > 0)
                    t_0.AsArray.Add(LPCValueFactory.Create(skill_level * 60));
                else
                    t_0.AsArray.Add(LPCValueFactory.Create("?"));
                t_1.AsMapping.Add("level", LPCValueFactory.Create(1));
                t_1.AsMapping.Add("prop", t_0);
                output_array.Add(t_1);
            }

            {
                LPCValue t_2 = LPCValueFactory.CreateArray();
                LPCValue t_3 = LPCValueFactory.CreateMapping();
                t_2.AsArray.Add(LPCValueFactory.Create(2768));
                // Counts only the levels above 5: skill_level 8 gives (8 - 5) * 30 = 90.
                if (skill_level > 5)
                    t_2.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
                else
                    t_2.AsArray.Add(LPCValueFactory.Create("?"));
                t_3.AsMapping.Add("level", LPCValueFactory.Create(6));
                t_3.AsMapping.Add("prop", t_2);
                output_array.Add(t_3);
            }

            {
                LPCValue t_4 = LPCValueFactory.CreateArray();
                LPCValue t_5 = LPCValueFactory.CreateMapping();
                // A tier prop has five elements; the last one (1 here, 2 in the level-15 entry) is
                // the tier number, and the other four are the same in both tiers.
                t_4.AsArray.Add(LPCValueFactory.Create(4693));
                t_4.AsArray.Add(LPCValueFactory.Create(200));
                t_4.AsArray.Add(LPCValueFactory.Create(22038));
                t_4.AsArray.Add(LPCValueFactory.Create(1));
                t_4.AsArray.Add(LPCValueFactory.Create(1));
                t_5.AsMapping.Add("level", LPCValueFactory.Create(10));
                t_5.AsMapping.Add("prop", t_4);
                // At skill_level 10 or less the tier is not reached and keeps its natural place;
                // above 10 it is deferred so that it can follow the level-11 entry.
                if (skill_level <= 10)
                    output_array.Add(t_5);
                else
                    result = t_5;
            }

            if (skill_level < 11 && result != null)
            {
                output_array.Add( result );
                result = null;
            }
            
            {
                LPCValue t_6 = LPCValueFactory.CreateArray();
                LPCValue t_7 = LPCValueFactory.CreateMapping();
                t_6.AsArray.Add(LPCValueFactory.Create(2787));
                if (skill_level > 10)
                    t_6.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
                else
                    t_6.AsArray.Add(LPCValueFactory.Create("?"));
                t_7.AsMapping.Add("level", LPCValueFactory.Create(11));
                t_7.AsMapping.Add("prop", t_6);
                output_array.Add(t_7);
            }

            // For skill_level 11 to 14, tier 1 is the highest tier reached and goes after the
            // level-11 entry. From 15 on, result is left unused, so tier 1 is not output.
            if ( skill_level < 15 && result != null)
            {
                output_array.Add( result );
                result = null;
            }
            
            {
                LPCValue t_8 = LPCValueFactory.CreateArray();
                LPCValue t_9 = LPCValueFactory.CreateMapping();
                t_8.AsArray.Add(LPCValueFactory.Create(4693));
                t_8.AsArray.Add(LPCValueFactory.Create(200));
                t_8.AsArray.Add(LPCValueFactory.Create(22038));
                t_8.AsArray.Add(LPCValueFactory.Create(1));
                t_8.AsArray.Add(LPCValueFactory.Create(2));
                t_9.AsMapping.Add("level", LPCValueFactory.Create(15));
                t_9.AsMapping.Add("prop", t_8);
                // The last tier is always added at the end, whether or not it is reached.
                output_array.Add(t_9);
            }
        }

        // The caller always gets five entries, except at skill_level 15 or above, where it gets
        // four.
        return output;
    }

    /// <summary>
    /// Returns six slots in fixed order: two accumulated values, the current level-1 series entry,
    /// the current level-2 series entry, the next level-2 entry and the next level-1 entry. A slot
    /// that does not apply holds an empty array, so each slot keeps its position.
    /// </summary>
    private static object CALC_BERIAL_FAITH_PROP ( int level )
    {
        LPCValue output = LPCValueFactory.CreateArray();
        // The scale is always taken at argument 60, whatever the level passed in; only the
        // per-level rates below vary.
        int d = Formula<int>("CALC_LEVEL_MAX_HP", 60);
        // One rate per block of ten levels, chosen by i / 10, so the five entries cover levels 0
        // to 49. A level above 50 makes i reach 50, the index becomes 5, and the List indexer
        // throws.
        List<float> a1_values = new List<float>(){
            //[0     ,   9]
            0.008f/*\0.8\*/,
            //[10     , 19]
            0.009f/*\0.9\*/,
            //[20     , 29]
            0.010f/*\1.0\*/,
            //[30     , 39]
            0.011f/*\1.1\*/,
            //[40     , 49]
            0.012f/*\1.2\*/
            };
        // Same bucket layout as a1_values; only the fourth block (levels 30 to 39) has a different
        // rate.
        List<float> a3_values = new List<float>(){
            //[0     ,   9]
            0.015f/*\1.5\*/,
            //[10     , 19]
            0.015f/*\1.5\*/,
            //[20     , 29]
            0.015f/*\1.5\*/,
            //[30     , 39]
            0.05f/*\5\*/,
            //[40     , 49]
            0.015f/*\1.5\*/
            };
        // Thresholds for the first counter; a level at or above a threshold counts it as reached.
        List<int> level1_values = new List<int>(){
                15, 30, 45
            };
        // Ten thresholds, at steps of 5 up to 50.
        List<int> level2_values = new List<int>(){
                5,10,15,20,25,30,35,40,45,50
            };
        float a1_total = 0.0f;
        float a3_total = 0.0f;
        // Each level below the given one adds one step at its block's rate: level 12 gives
        // a1_total = d * (10 * 0.008 + 2 * 0.009) = d * 0.098.
        for(int i=0;i<level;++i){
            int v = i / 10;
            a1_total += d * (a1_values[v]);
            a3_total += d * (a3_values[v]);
        }
        //边界问题
        if(level == 0){
            // Level 0 would otherwise leave both totals at zero; instead they get one step of the
            // first block.
            a1_total = (d * (a1_values[0]));
            a3_total = (d * (a3_values[0]));
        }
        
        int l1 = 0;
        // Counts the thresholds reached, from 0 to 3; level 32 reaches 15 and 30, so l1 = 2.
        for(int i=0;i<level1_values.Count;++i){
            if(level >= level1_values[i])
                l1++;
        }
        int l2 = 0;
        // Level 32 reaches 5 through 30, so l2 = 6; level 4 gives 0, and 50 or more gives 10.
        for(int i=0;i<level2_values.Count;++i){
            if(level >= level2_values[i])
                l2++;
        }
        LPCValue t1 = LPCValueFactory.CreateArray();
        t1.AsArray.Add(LPCValueFactory.Create(2774));
        // The cast drops the fractional part of the float sum, toward zero.
        t1.AsArray.Add(LPCValueFactory.Create((int)a1_total));
        output.AsArray.Add(t1);
        LPCValue t2 = LPCValueFactory.CreateArray();
        t2.AsArray.Add(LPCValueFactory.Create(2980));
        t2.AsArray.Add(LPCValueFactory.Create((int)a3_total));
        output.AsArray.Add(t2);
        // The current entry reports the count l1 between the two ids; when no threshold has been
        // reached, the slot holds an empty array.
        if(l1 != 0){
            LPCValue t3 = LPCValueFactory.CreateArray();
            t3.AsArray.Add(LPCValueFactory.Create(639));
            t3.AsArray.Add(LPCValueFactory.Create(l1));
            t3.AsArray.Add(LPCValueFactory.Create(20551));
            output.AsArray.Add(t3);
        }else{
            //添加空数组
            output.AsArray.Add(LPCValueFactory.CreateArray());
        }
        if(l2 != 0){
            LPCValue t5 = LPCValueFactory.CreateArray();
            t5.AsArray.Add(LPCValueFactory.Create(4000));
            t5.AsArray.Add(LPCValueFactory.Create(l2));
            t5.AsArray.Add(LPCValueFactory.Create(23006));
            output.AsArray.Add(t5);
        }else{
            //添加空数组
            output.AsArray.Add(LPCValueFactory.CreateArray());
        }
        // While l2 is below 10, level2_values[l2] is the first threshold not yet reached: level 32
        // gives [4000, 7, 23006, 35].
        if(l2 < level2_values.Count){
            LPCValue t7 = LPCValueFactory.CreateArray();
            t7.AsArray.Add(LPCValueFactory.Create(4000));
            t7.AsArray.Add(LPCValueFactory.Create(l2+1));
            t7.AsArray.Add(LPCValueFactory.Create(23006));
            t7.AsArray.Add(LPCValueFactory.Create(level2_values[l2]));
            output.AsArray.Add(t7);
        }else{
            //添加空数组
            output.AsArray.Add(LPCValueFactory.CreateArray());
        }
        LPCValue t4 = LPCValueFactory.CreateArray();
        //有下一个级别
        if(l1 < level1_values.Count){
            t4.AsArray.Add(LPCValueFactory.Create(639));
            t4.AsArray.Add(LPCValueFactory.Create(1));
            t4.AsArray.Add(LPCValueFactory.Create(20551));
            t4.AsArray.Add(LPCValueFactory.Create(level1_values[l1]));
            output.AsArray.Add(t4);
        }else{
            //添加空数组
            output.AsArray.Add(LPCValueFactory.CreateArray());
        }

        return output;
    }

    /// <summary>
    /// Returns ordinary entries at levels 1, 6, 11, 16, 21 and 26, between five tiers of one prop
    /// at levels 10, 15, 20, 25 and 30. Each tier is built into result. A tier not yet reached is
    /// added in its own place. The highest tier reached is added after the next ordinary entry. A
    /// reached tier with a higher reached tier after it is overwritten and never added.
    /// </summary>
    private static object CALC_BIG_LICH_PROP ( int skill_level )
    {
        LPCValue result = null;
        LPCValue output = LPCValueFactory.CreateArray();
        LPCArray output_array = output.AsArray;
        
        {
            LPCValue t_0 = LPCValueFactory.CreateArray();
            LPCValue t_1 = LPCValueFactory.CreateMapping();
            t_0.AsArray.Add(LPCValueFactory.Create(2787));
            // skill_level 4 gives 4 * 30 = 120; any level of 0 or below shows "?".
            if (skill_level > 0)
                t_0.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
            else
                t_0.AsArray.Add(LPCValueFactory.Create("?"));
            t_1.AsMapping.Add("level", LPCValueFactory.Create(1));
            t_1.AsMapping.Add("prop", t_0);
            output_array.Add(t_1);
        }
        
        {
            LPCValue t_2 = LPCValueFactory.CreateArray();
            LPCValue t_3 = LPCValueFactory.CreateMapping();
            t_2.AsArray.Add(LPCValueFactory.Create(3));
            // skill_level 7 gives (7 - 5) * 100 = 200.
            if (skill_level > 5)
                t_2.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 100));
            else
                t_2.AsArray.Add(LPCValueFactory.Create("?"));
            t_3.AsMapping.Add("level", LPCValueFactory.Create(6));
            t_3.AsMapping.Add("prop", t_2);
            output_array.Add(t_3);
        }

        {
            LPCValue t_4 = LPCValueFactory.CreateArray();
            LPCValue t_5 = LPCValueFactory.CreateMapping();
            t_4.AsArray.Add(LPCValueFactory.Create(4693));
            t_4.AsArray.Add(LPCValueFactory.Create(200));
            t_4.AsArray.Add(LPCValueFactory.Create(22222));
            t_4.AsArray.Add(LPCValueFactory.Create(1));
            t_4.AsArray.Add(LPCValueFactory.Create(1));
            t_5.AsMapping.Add("level", LPCValueFactory.Create(10));
            t_5.AsMapping.Add("prop", t_4);
            // Always deferred; the check that follows decides whether it goes in now.
            result = t_5;
        }
        
        // At skill_level 10 or less, tier 1 is not surpassed and is added before the level-11
        // entry, in its natural place.
        if (skill_level < 11 && result != null)
        {
            output_array.Add( result );
            result = null;
        }
        
        {
            LPCValue t_6 = LPCValueFactory.CreateArray();
            LPCValue t_7 = LPCValueFactory.CreateMapping();
            t_6.AsArray.Add(LPCValueFactory.Create(2977));
            if (skill_level > 10)
                t_6.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
            else
                t_6.AsArray.Add(LPCValueFactory.Create("?"));
            t_7.AsMapping.Add("level", LPCValueFactory.Create(11));
            t_7.AsMapping.Add("prop", t_6);
            output_array.Add(t_7);
        }
        
        // For skill_level 11 to 14, tier 1 is the highest tier reached and goes after the level-11
        // entry; otherwise result still holds tier 1.
        if (skill_level < 15 && result != null)
        {
            output_array.Add( result );
            result = null;
        }
        
        {
            LPCValue t_8 = LPCValueFactory.CreateArray();
            LPCValue t_9 = LPCValueFactory.CreateMapping();
            t_8.AsArray.Add(LPCValueFactory.Create(4693));
            t_8.AsArray.Add(LPCValueFactory.Create(200));
            t_8.AsArray.Add(LPCValueFactory.Create(22222));
            t_8.AsArray.Add(LPCValueFactory.Create(1));
            t_8.AsArray.Add(LPCValueFactory.Create(2));
            t_9.AsMapping.Add("level", LPCValueFactory.Create(15));
            t_9.AsMapping.Add("prop", t_8);
            // Overwrites any tier 1 still held, which drops it once skill_level is 15 or more.
            result = t_9;
        }
        
        // Below 16 the level-15 tier goes in here: at 11 to 14 it is unreached and in order, and
        // at exactly 15 it is the highest tier reached. Either way the level-16 entry has not yet
        // been added.
        if (skill_level < 16 && result != null)
        {
            output_array.Add( result );
            result = null;
        }
        
        {
            LPCValue t_10 = LPCValueFactory.CreateArray();
            LPCValue t_11 = LPCValueFactory.CreateMapping();
            t_10.AsArray.Add(LPCValueFactory.Create(562));
            if (skill_level > 15)
                t_10.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 50));
            else
                t_10.AsArray.Add(LPCValueFactory.Create("?"));
            t_11.AsMapping.Add("level", LPCValueFactory.Create(16));
            t_11.AsMapping.Add("prop", t_10);
            output_array.Add(t_11);
        }
        
        // For skill_level 16 to 19, tier 2 goes after the level-16 entry: skill_level 17 gives the
        // order 1, 6, 11, 16, 15, 20, 21, 25, 26, 30.
        if (skill_level < 20 && result != null)
        {
            output_array.Add( result );
            result = null;
        }
        
        {
            LPCValue t_12 = LPCValueFactory.CreateArray();
            LPCValue t_13 = LPCValueFactory.CreateMapping();
            t_12.AsArray.Add(LPCValueFactory.Create(4693));
            t_12.AsArray.Add(LPCValueFactory.Create(200));
            t_12.AsArray.Add(LPCValueFactory.Create(22222));
            t_12.AsArray.Add(LPCValueFactory.Create(1));
            t_12.AsArray.Add(LPCValueFactory.Create(3));
            t_13.AsMapping.Add("level", LPCValueFactory.Create(20));
            t_13.AsMapping.Add("prop", t_12);
            // Overwrites tier 2 if it is still held, that is, when skill_level is 20 or more.
            result = t_13;
        }
        
        if (skill_level < 21 && result != null)
        {
            output_array.Add( result );
            result = null;
        }
        
        {
            LPCValue t_14 = LPCValueFactory.CreateArray();
            LPCValue t_15 = LPCValueFactory.CreateMapping();
            t_14.AsArray.Add(LPCValueFactory.Create(2768));
            if (skill_level > 20)
                t_14.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 100));
            else
                t_14.AsArray.Add(LPCValueFactory.Create("?"));
            t_15.AsMapping.Add("level", LPCValueFactory.Create(21));
            t_15.AsMapping.Add("prop", t_14);
            output_array.Add(t_15);
        }
        
        // Same rule one tier up: for skill_level 21 to 24, tier 3 goes after the level-21 entry.
        if (skill_level < 25 && result != null)
        {
            output_array.Add( result );
            result = null;
        }
        
        {
            LPCValue t_16 = LPCValueFactory.CreateArray();
            LPCValue t_17 = LPCValueFactory.CreateMapping();
            t_16.AsArray.Add(LPCValueFactory.Create(4693));
            t_16.AsArray.Add(LPCValueFactory.Create(200));
            t_16.AsArray.Add(LPCValueFactory.Create(22222));
            t_16.AsArray.Add(LPCValueFactory.Create(1));
            t_16.AsArray.Add(LPCValueFactory.Create(4));
            t_17.AsMapping.Add("level", LPCValueFactory.Create(25));
            t_17.AsMapping.Add("prop", t_16);
            result = t_17;
        }
        
        if (skill_level < 26 && result != null)
        {
            output_array.Add( result );
            result = null;
        }
        
        {
            LPCValue t_18 = LPCValueFactory.CreateArray();
            LPCValue t_19 = LPCValueFactory.CreateMapping();
            t_18.AsArray.Add(LPCValueFactory.Create(13));
            // skill_level 28 gives (28 - 25) * 100 = 300.
            if (skill_level > 25)
                t_18.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 100));
            else
                t_18.AsArray.Add(LPCValueFactory.Create("?"));
            t_19.AsMapping.Add("level", LPCValueFactory.Create(26));
            t_19.AsMapping.Add("prop", t_18);
            output_array.Add(t_19);
        }
        
        // For skill_level 26 to 29, tier 4 goes after the level-26 entry. At 30 or more it stays
        // in result and is not added.
        if (skill_level < 30 && result != null)
        {
            output_array.Add( result );
            result = null;
        }
        
        {
            LPCValue t_20 = LPCValueFactory.CreateArray();
            LPCValue t_21 = LPCValueFactory.CreateMapping();
            t_20.AsArray.Add(LPCValueFactory.Create(4693));
            t_20.AsArray.Add(LPCValueFactory.Create(200));
            t_20.AsArray.Add(LPCValueFactory.Create(22222));
            t_20.AsArray.Add(LPCValueFactory.Create(1));
            t_20.AsArray.Add(LPCValueFactory.Create(5));
            t_21.AsMapping.Add("level", LPCValueFactory.Create(30));
            t_21.AsMapping.Add("prop", t_20);
            // Tier 5 has no later tier to replace it, so it is always added last.
            output_array.Add(t_21);
        }

        return output;
    }

    /// <summary>
    /// Returns four reward mappings, each with "type" set to "item" plus an "icon" and a "desc".
    /// Only the first description depends on the user's level.
    /// </summary>
    private static object CALC_BINDING_PHONE_REWARD ( )
    {
        LPCValue output = LPCValueFactory.CreateArray();
        // let user's level affect the reward
        int level = ME.user.QueryAttrib("level");
        // The level is passed to Formula as its argument, so the reward amount grows with whatever
        // this formula yields for it.
        int d = Formula<int>("CALC_LEVEL_MAX_HP", level);
        // Example: if Formula returns 1000, d1 = 2000 + 1600 = 3600, and it is shown as the
        // integer 3600.
        float d1 = 2000 + 1.6f * d;
        string strDesc = string.Empty;
        strDesc += L.CALC_BINDING_PHONE_REWARD_1;
        strDesc += L.CALC_BINDING_PHONE_REWARD_2;
        strDesc += L.CALC_BINDING_PHONE_REWARD_3;
        strDesc += L.CALC_BINDING_PHONE_REWARD_4;
        // The fifth localized string is a format string with one placeholder, which receives the
        // truncated amount; the other parts are appended unchanged.
        strDesc += string.Format(L.CALC_BINDING_PHONE_REWARD_5, (int)d1);
        strDesc += L.CALC_BINDING_PHONE_REWARD_6;
        strDesc += L.CALC_BINDING_PHONE_REWARD_7;
        strDesc += L.CALC_BINDING_PHONE_REWARD_8;
        
        // The level-dependent description goes first, under the "mephisto" icon.
        LPCValue t1 = LPCValueFactory.CreateMapping();
        t1.AsMapping.Add("type", LPCValueFactory.Create("item"));
        t1.AsMapping.Add("icon", LPCValueFactory.Create("mephisto"));
        t1.AsMapping.Add("desc", LPCValueFactory.Create(strDesc));
        output.AsArray.Add(t1);
        LPCValue t2 = LPCValueFactory.CreateMapping();
        t2.AsMapping.Add("type", LPCValueFactory.Create("item"));
        t2.AsMapping.Add("icon", LPCValueFactory.Create("money"));
        // The other three entries use fixed localized descriptions and differ only by icon.
        t2.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_BINDING_PHONE_REWARD_9));
        output.AsArray.Add(t2);
        LPCValue t3 = LPCValueFactory.CreateMapping();
        t3.AsMapping.Add("type", LPCValueFactory.Create("item"));
        t3.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
        t3.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_BINDING_PHONE_REWARD_10));
        output.AsArray.Add(t3);
        LPCValue t4 = LPCValueFactory.CreateMapping();
        t4.AsMapping.Add("type", LPCValueFactory.Create("item"));
        t4.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
        t4.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_BINDING_PHONE_REWARD_11));
        output.AsArray.Add(t4);
        
        return output;
    }

    /// <summary>
    /// Follows the same structure as the level-10 and level-15 tier handling in CALC_BEHEMOTH_PROP,
    /// with different ids and multipliers. The level-10 tier is kept in place up to 10, moved after
    /// the level-11 entry for 11 to 14, and dropped from 15 on.
    /// </summary>
    private static object CALC_BLADEMASTER_PROP ( int skill_level )
    {
        LPCValue result = null;
        LPCValue output = LPCValueFactory.CreateArray();
        LPCArray output_array = output.AsArray;
        {
            {
                LPCValue t_0 = LPCValueFactory.CreateArray();
                LPCValue t_1 = LPCValueFactory.CreateMapping();
                t_0.AsArray.Add(LPCValueFactory.Create(25));
                // skill_level 5 gives 5 * 30 = 150.
                if (skill_level > 0)
                    t_0.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
                else
                    t_0.AsArray.Add(LPCValueFactory.Create("?"));
                t_1.AsMapping.Add("level", LPCValueFactory.Create(1));
                t_1.AsMapping.Add("prop", t_0);
                output_array.Add(t_1);
            }

            {
                LPCValue t_2 = LPCValueFactory.CreateArray();
                LPCValue t_3 = LPCValueFactory.CreateMapping();
                t_2.AsArray.Add(LPCValueFactory.Create(2767));
                if (skill_level > 5)
                    t_2.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 60));
                else
                    t_2.AsArray.Add(LPCValueFactory.Create("?"));
                t_3.AsMapping.Add("level", LPCValueFactory.Create(6));
                t_3.AsMapping.Add("prop", t_2);
                output_array.Add(t_3);
            }

            {
                LPCValue t_4 = LPCValueFactory.CreateArray();
                LPCValue t_5 = LPCValueFactory.CreateMapping();
                t_4.AsArray.Add(LPCValueFactory.Create(4693));
                t_4.AsArray.Add(LPCValueFactory.Create(200));
                t_4.AsArray.Add(LPCValueFactory.Create(22044));
                t_4.AsArray.Add(LPCValueFactory.Create(1));
                t_4.AsArray.Add(LPCValueFactory.Create(1));
                t_5.AsMapping.Add("level", LPCValueFactory.Create(10));
                t_5.AsMapping.Add("prop", t_4);

                // Deferring only above 10 keeps tier 1 in its natural place while it is unreached.
                if (skill_level <= 10)
                    output_array.Add(t_5);
                else
                    result = t_5;

            }

            if (skill_level < 11 && result != null)
            {
                output_array.Add( result );
                result = null;
            }

            {
                LPCValue t_6 = LPCValueFactory.CreateArray();
                LPCValue t_7 = LPCValueFactory.CreateMapping();
                t_6.AsArray.Add(LPCValueFactory.Create(520));
                // Only the levels above 10 count: skill_level 13 gives (13 - 10) * 15 = 45.
                if (skill_level > 10)
                    t_6.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 15));
                else
                    t_6.AsArray.Add(LPCValueFactory.Create("?"));
                t_7.AsMapping.Add("level", LPCValueFactory.Create(11));
                t_7.AsMapping.Add("prop", t_6);
                output_array.Add(t_7);
            }
            
            // For skill_level 11 to 14, tier 1 is placed after the level-11 entry. At 15 or more,
            // the deferred entry is never added.
            if (skill_level < 15 && result != null)
            {
                output_array.Add( result );
                result = null;
            }
            
            {
                LPCValue t_8 = LPCValueFactory.CreateArray();
                LPCValue t_9 = LPCValueFactory.CreateMapping();
                t_8.AsArray.Add(LPCValueFactory.Create(4693));
                t_8.AsArray.Add(LPCValueFactory.Create(200));
                t_8.AsArray.Add(LPCValueFactory.Create(22044));
                t_8.AsArray.Add(LPCValueFactory.Create(1));
                t_8.AsArray.Add(LPCValueFactory.Create(2));
                t_9.AsMapping.Add("level", LPCValueFactory.Create(15));
                t_9.AsMapping.Add("prop", t_8);
                // The level-15 tier is always appended last.
                output_array.Add(t_9);
            }
            }

        return output;
    }

    /// <summary>
    /// Uses the six-tier interleaving of CALC_BIG_LICH_PROP with its own ids and multipliers.
    /// Ordinary entries come at levels 1, 6, 11, 16, 21 and 26, tiers at 10 through 30, and only
    /// the highest tier reached is kept, moved after the next ordinary entry.
    /// </summary>
    private static object CALC_BLADE_MANTIS_PROP ( int skill_level )
    {
        LPCValue result = null;
        LPCValue output = LPCValueFactory.CreateArray();
        LPCArray output_array = output.AsArray;
        {
            {
                LPCValue t_0 = LPCValueFactory.CreateArray();
                LPCValue t_1 = LPCValueFactory.CreateMapping();
                t_0.AsArray.Add(LPCValueFactory.Create(25));
                // skill_level 2 gives 2 * 40 = 80.
                if (skill_level > 0)
                    t_0.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
                else
                    t_0.AsArray.Add(LPCValueFactory.Create("?"));
                t_1.AsMapping.Add("level", LPCValueFactory.Create(1));
                t_1.AsMapping.Add("prop", t_0);
                output_array.Add(t_1);
            }

            {
                LPCValue t_2 = LPCValueFactory.CreateArray();
                LPCValue t_3 = LPCValueFactory.CreateMapping();
                t_2.AsArray.Add(LPCValueFactory.Create(2865));
                if (skill_level > 5)
                    t_2.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
                else
                    t_2.AsArray.Add(LPCValueFactory.Create("?"));
                t_3.AsMapping.Add("level", LPCValueFactory.Create(6));
                t_3.AsMapping.Add("prop", t_2);
                output_array.Add(t_3);
            }

            {
                LPCValue t_4 = LPCValueFactory.CreateArray();
                LPCValue t_5 = LPCValueFactory.CreateMapping();
                t_4.AsArray.Add(LPCValueFactory.Create(4693));
                t_4.AsArray.Add(LPCValueFactory.Create(200));
                t_4.AsArray.Add(LPCValueFactory.Create(22198));
                t_4.AsArray.Add(LPCValueFactory.Create(1));
                t_4.AsArray.Add(LPCValueFactory.Create(1));
                t_5.AsMapping.Add("level", LPCValueFactory.Create(10));
                t_5.AsMapping.Add("prop", t_4);
                // Always deferred; it goes in at the next check when skill_level is 10 or less,
                // and at the check after that when it is 11 to 14.
                result = t_5;
            }

            if (skill_level < 11 && result != null)
            {
                output_array.Add( result );
                result = null;
            }

            {
                LPCValue t_6 = LPCValueFactory.CreateArray();
                LPCValue t_7 = LPCValueFactory.CreateMapping();
                t_6.AsArray.Add(LPCValueFactory.Create(2795));
                if (skill_level > 10)
                    t_6.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
                else
                    t_6.AsArray.Add(LPCValueFactory.Create("?"));
                t_7.AsMapping.Add("level", LPCValueFactory.Create(11));
                t_7.AsMapping.Add("prop", t_6);
                output_array.Add(t_7);
            }
            
            if (skill_level < 15 && result != null)
            {
                output_array.Add( result );
                result = null;
            }
            
            {
                LPCValue t_8 = LPCValueFactory.CreateArray();
                LPCValue t_9 = LPCValueFactory.CreateMapping();
                t_8.AsArray.Add(LPCValueFactory.Create(4693));
                t_8.AsArray.Add(LPCValueFactory.Create(200));
                t_8.AsArray.Add(LPCValueFactory.Create(22198));
                t_8.AsArray.Add(LPCValueFactory.Create(1));
                t_8.AsArray.Add(LPCValueFactory.Create(2));
                t_9.AsMapping.Add("level", LPCValueFactory.Create(15));
                t_9.AsMapping.Add("prop", t_8);
                // Overwrites an unplaced tier 1, so that tier is dropped for skill_level 15 and
                // above.
                result = t_9;
            }
            
            if (skill_level < 16 && result != null)
            {
                output_array.Add( result );
                result = null;
            }
            
            {
                LPCValue t_10 = LPCValueFactory.CreateArray();
                LPCValue t_11 = LPCValueFactory.CreateMapping();
                t_10.AsArray.Add(LPCValueFactory.Create(2866));
                if (skill_level > 15)
                    t_10.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
                else
                    t_10.AsArray.Add(LPCValueFactory.Create("?"));
                t_11.AsMapping.Add("level", LPCValueFactory.Create(16));
                t_11.AsMapping.Add("prop", t_10);
                output_array.Add(t_11);
            }
            
            // For skill_level 16 to 19, tier 2 is the highest tier reached and follows the
            // level-16 entry, whose value is then (skill_level - 15) * 30.
            if (skill_level < 20 && result != null)
            {
                output_array.Add( result );
                result = null;
            }
            
            {
                LPCValue t_12 = LPCValueFactory.CreateArray();
                LPCValue t_13 = LPCValueFactory.CreateMapping();
                t_12.AsArray.Add(LPCValueFactory.Create(4693));
                t_12.AsArray.Add(LPCValueFactory.Create(200));
                t_12.AsArray.Add(LPCValueFactory.Create(22198));
                t_12.AsArray.Add(LPCValueFactory.Create(1));
                t_12.AsArray.Add(LPCValueFactory.Create(3));
                t_13.AsMapping.Add("level", LPCValueFactory.Create(20));
                t_13.AsMapping.Add("prop", t_12);
                result = t_13;
            }
            
            if (skill_level < 21 && result != null)
            {
                output_array.Add( result );
                result = null;
            }
            
            {
                LPCValue t_14 = LPCValueFactory.CreateArray();
                LPCValue t_15 = LPCValueFactory.CreateMapping();
                t_14.AsArray.Add(LPCValueFactory.Create(2772));
                if (skill_level > 20)
                    t_14.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
                else
                    t_14.AsArray.Add(LPCValueFactory.Create("?"));
                t_15.AsMapping.Add("level", LPCValueFactory.Create(21));
                t_15.AsMapping.Add("prop", t_14);
                output_array.Add(t_15);
            }
            
            if (skill_level < 25 && result != null)
            {
                output_array.Add( result );
                result = null;
            }
            
            {
                LPCValue t_16 = LPCValueFactory.CreateArray();
                LPCValue t_17 = LPCValueFactory.CreateMapping();
                t_16.AsArray.Add(LPCValueFactory.Create(4693));
                t_16.AsArray.Add(LPCValueFactory.Create(200));
                t_16.AsArray.Add(LPCValueFactory.Create(22198));
                t_16.AsArray.Add(LPCValueFactory.Create(1));
                t_16.AsArray.Add(LPCValueFactory.Create(4));
                t_17.AsMapping.Add("level", LPCValueFactory.Create(25));
                t_17.AsMapping.Add("prop", t_16);
                // Overwrites tier 3 when it is still held, which happens from skill_level 21 on.
                result = t_17;
            }
            
            if (skill_level < 26 && result != null)
            {
                output_array.Add( result );
                result = null;
            }
            
            {
                LPCValue t_18 = LPCValueFactory.CreateArray();
                LPCValue t_19 = LPCValueFactory.CreateMapping();
                t_18.AsArray.Add(LPCValueFactory.Create(2993));
                if (skill_level > 25)
                    t_18.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 40));
                else
                    t_18.AsArray.Add(LPCValueFactory.Create("?"));
                t_19.AsMapping.Add("level", LPCValueFactory.Create(26));
                t_19.AsMapping.Add("prop", t_18);
                output_array.Add(t_19);
            }
            
            // For skill_level 26 to 29, tier 4 follows the level-26 entry; at 30 or more it is not
            // added.
            if (skill_level < 30 && result != null)
            {
                output_array.Add( result );
                result = null;
            }
            
            {
                LPCValue t_20 = LPCValueFactory.CreateArray();
                LPCValue t_21 = LPCValueFactory.CreateMapping();
                t_20.AsArray.Add(LPCValueFactory.Create(4693));
                t_20.AsArray.Add(LPCValueFactory.Create(200));
                t_20.AsArray.Add(LPCValueFactory.Create(22198));
                t_20.AsArray.Add(LPCValueFactory.Create(1));
                t_20.AsArray.Add(LPCValueFactory.Create(5));
                t_21.AsMapping.Add("level", LPCValueFactory.Create(30));
                t_21.AsMapping.Add("prop", t_20);
                // The level-30 tier is appended unconditionally, so at skill_level 30 or more it
                // is the only tier in the output.
                output_array.Add(t_21);
            }}

        return output;
    }
}
