/*
 * Builds the numeric tables and text that skill, companion and library screens read. Both skill
 * tables return an LPC array of mappings, each holding "level" and "prop". In each, unlock entries
 * are always present, and damage-reduction tiers are held in one pending variable and either
 * placed or dropped as skill_level is compared at each checkpoint. The faith request totals
 * fractions of the level-60 value of CALC_LEVEL_MAX_HP, fetched through Formula. The library
 * description and the floor count both read SkillShopM.needLevel. The pet dimension sum feeds each
 * stored skill's fixed level through CALC_SKILL_POWER_CO.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using Logic;
using Logic.LPC;
using static Drawing;

using Math = System.Math;

public  partial class ScriptM
{
    /// <summary>
    /// Builds the per-level bonus table for this skill. Each entry is a mapping with "level"
    /// (unlock level) and "prop" (an array). Unlock entries keep their place even before they are
    /// reached, with "?" standing in for the amount.
    /// </summary>
    static object CALC_LEGENDARY_MAGE_PROP (int skill_level)
    {
        // Entries are appended in ascending "level" order. The reduction tiers are inserted
        // between the unlocks by the pending-tier checks further down, so their positions depend
        // on skill_level.
        LPCValue ret = LPCValueFactory.CreateArray() ;

        //1~6级；被动解锁技能
        LPCValue lv1_prop = LPCValueFactory.CreateMapping() ;
        
        // "level" is the skill level at which this entry takes effect. The branch below compares
        // skill_level against one less than it.
        lv1_prop.AsMapping.Add("level", LPCValueFactory.Create(1)) ;
        {
            LPCValue temp = LPCValueFactory.CreateArray() ;
            
            // The first element of every unlock "prop" is a fixed number copied as is. The second
            // element is the amount computed from skill_level.
            temp.AsArray.Add(LPCValueFactory.Create(26)) ;
            if(skill_level > 0)
            {
                // Scales linearly from level 1, e.g. skill_level 3 gives 120.
                temp.AsArray.Add(LPCValueFactory.Create(skill_level*40)) ;
            }
            else
            {
                // The second element is an int once the level is reached and a string otherwise,
                // so a reader of "prop" must accept both types.
                temp.AsArray.Add(LPCValueFactory.Create("?")) ;
            }
            lv1_prop.AsMapping.Add("prop", temp) ;
        }
        ret.AsArray.Add(lv1_prop) ;

        //7~11级；被动解锁技能
        LPCValue lv2_prop = LPCValueFactory.CreateMapping() ;
        
        // The amount starts counting at this entry's own level: skill_level 6 gives (6-5)*50 = 50.
        lv2_prop.AsMapping.Add("level", LPCValueFactory.Create(6)) ;
        {
            LPCValue temp = LPCValueFactory.CreateArray() ;
            
            temp.AsArray.Add(LPCValueFactory.Create(2774)) ;
            if(skill_level > 5)
            {
                // Counts only levels past 5, e.g. skill_level 8 gives (8-5)*50 = 150.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 5)*50)) ;
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?")) ;
            }
            lv2_prop.AsMapping.Add("prop", temp) ;
        }
        ret.AsArray.Add(lv2_prop) ;

         //10级减伤10%
         LPCValue lv3 = null ;
                
         {
             // A reduction tier's prop has five elements. Across the six tiers only the fifth
             // changes, running 1 to 6, and the first four are identical.
             LPCValue lv2_temp = LPCValueFactory.CreateArray() ;
             LPCValue lv2_prop_2 = LPCValueFactory.CreateMapping() ;
             
             lv2_temp.AsArray.Add(LPCValueFactory.Create(4693)) ;
             lv2_temp.AsArray.Add(LPCValueFactory.Create(200)) ;
             lv2_temp.AsArray.Add(LPCValueFactory.Create(22088)) ;
             lv2_temp.AsArray.Add(LPCValueFactory.Create(1)) ;
             lv2_temp.AsArray.Add(LPCValueFactory.Create(1)) ;
             
             lv2_prop_2.AsMapping.Add("level", LPCValueFactory.Create(10)) ;
             lv2_prop_2.AsMapping.Add("prop", lv2_temp) ;
             
             // lv3 holds at most one tier at a time. Each checkpoint either appends it and clears
             // it, or leaves it to be overwritten by the next tier.
             lv3 = lv2_prop_2 ;
         }

        //10级前要加入
        if(skill_level < 11  && lv3 != null)
        {
            // For skill_level 10 or below, the level-10 tier lands before the level-11 unlock. For
            // example, skill_level 5 gives level 1, 6, tier 10, then 11.
            ret.AsArray.Add(lv3) ;
            // Clearing lv3 stops a later checkpoint from appending the same mapping a second time.
            lv3 = null ;
        }

        //11~15级；被动解锁技能，主动技能伤害结算随着被动技能等级提升
        LPCValue lv4_prop = LPCValueFactory.CreateMapping() ;
        
        lv4_prop.AsMapping.Add("level", LPCValueFactory.Create(11)) ;
        {
            LPCValue temp = LPCValueFactory.CreateArray() ;
            
            temp.AsArray.Add(LPCValueFactory.Create(2866)) ;
            if(skill_level > 10)
            {
                // Amount counts levels past 10: skill_level 13 gives (13-10)*30 = 90.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 10)*30)) ;
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?")) ;
            }
            lv4_prop.AsMapping.Add("prop", temp) ;
        }
        ret.AsArray.Add(lv4_prop) ;

        //15级减伤20%
        if(skill_level < 15  && lv3 != null)
        {
            // skill_level 11 to 14 places the level-10 tier here, after the level-11 unlock. From
            // 15 up, neither check fires and the assignment below overwrites lv3, so the level-10
            // tier is left out. Net rule: of the tiers skill_level has reached, only the highest
            // is kept, while every tier above skill_level stays.
            ret.AsArray.Add(lv3) ;
            lv3 = null ;
        }
        {
                     LPCValue lv1_temp = LPCValueFactory.CreateArray() ;
                     LPCValue lv1_prop_2 = LPCValueFactory.CreateMapping() ;
                     
                     lv1_temp.AsArray.Add(LPCValueFactory.Create(4693)) ;
                     lv1_temp.AsArray.Add(LPCValueFactory.Create(200)) ;
                     lv1_temp.AsArray.Add(LPCValueFactory.Create(22088)) ;
                     lv1_temp.AsArray.Add(LPCValueFactory.Create(1)) ;
                     lv1_temp.AsArray.Add(LPCValueFactory.Create(2)) ;
                     
                     lv1_prop_2.AsMapping.Add("level", LPCValueFactory.Create(15)) ;
                     lv1_prop_2.AsMapping.Add("prop", lv1_temp) ;
                     
                     // Trace skill_level 17: the level-10 tier was just overwritten, this tier
                     // fails the <16 check, and it is appended after the level-16 unlock by the
                     // <20 check.
                     lv3 = lv1_prop_2 ;
        }
        //15级前要加入
        if(skill_level < 16  && lv3 != null)
        {
            // skill_level 15 puts this tier before the level-16 unlock, which it has not reached.
            ret.AsArray.Add(lv3) ;
            lv3 = null ;
        }


        //16~20级；被动解锁技能
        LPCValue lv5_prop = LPCValueFactory.CreateMapping() ;
        
        lv5_prop.AsMapping.Add("level", LPCValueFactory.Create(16)) ;
        {
            LPCValue temp = LPCValueFactory.CreateArray() ;
            
            temp.AsArray.Add(LPCValueFactory.Create(2995)) ;
            if(skill_level > 15)
            {
                // Amount counts levels past 15: skill_level 18 gives (18-15)*50 = 150.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 15)*50)) ;
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?")) ;
            }
            lv5_prop.AsMapping.Add("prop", temp) ;
        }
        ret.AsArray.Add(lv5_prop) ;

        //20级减伤30%
        if(skill_level < 20  && lv3 != null)
        {
            // skill_level 16 to 19 places the level-15 tier here. At 20 or above it is overwritten
            // next and omitted.
            ret.AsArray.Add(lv3) ;
            lv3 = null ;
        }
        {
                     LPCValue lv4_temp = LPCValueFactory.CreateArray() ;
                     LPCValue lv4_prop_2 = LPCValueFactory.CreateMapping() ;
                     
                     lv4_temp.AsArray.Add(LPCValueFactory.Create(4693)) ;
                     lv4_temp.AsArray.Add(LPCValueFactory.Create(200)) ;
                     lv4_temp.AsArray.Add(LPCValueFactory.Create(22088)) ;
                     lv4_temp.AsArray.Add(LPCValueFactory.Create(1)) ;
                     lv4_temp.AsArray.Add(LPCValueFactory.Create(3)) ;
                     
                     lv4_prop_2.AsMapping.Add("level", LPCValueFactory.Create(20)) ;
                     lv4_prop_2.AsMapping.Add("prop", lv4_temp) ;
                     
                     lv3 = lv4_prop_2 ;
        }

        //20级前要加入
        if(skill_level < 21  && lv3 != null)
        {
            // At skill_level 20 this is the highest reached tier and is placed before the level-21
            // unlock.
            ret.AsArray.Add(lv3) ;
            lv3 = null ;
        }

        //20~25级；被动解锁技能
        LPCValue lv6_prop = LPCValueFactory.CreateMapping() ;
        
        lv6_prop.AsMapping.Add("level", LPCValueFactory.Create(21)) ;
        {
            LPCValue temp = LPCValueFactory.CreateArray() ;
            
            temp.AsArray.Add(LPCValueFactory.Create(4)) ;
            if(skill_level > 20)
            {
                // Steeper slope than the earlier unlocks: skill_level 23 gives 240.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 20)*80)) ;
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?")) ;
            }
            lv6_prop.AsMapping.Add("prop", temp) ;
        }
        ret.AsArray.Add(lv6_prop) ;

        //25级减伤40%
        if(skill_level < 25  && lv3 != null)
        {
            // skill_level 21 to 24 places the level-20 tier after the level-21 unlock. From 25 up
            // it is replaced by the level-25 tier.
            ret.AsArray.Add(lv3) ;
            lv3 = null ;
        }
        {
                     LPCValue lv6_temp = LPCValueFactory.CreateArray() ;
                     LPCValue lv6_prop_2 = LPCValueFactory.CreateMapping() ;
                     
                     lv6_temp.AsArray.Add(LPCValueFactory.Create(4693)) ;
                     lv6_temp.AsArray.Add(LPCValueFactory.Create(200)) ;
                     lv6_temp.AsArray.Add(LPCValueFactory.Create(22088)) ;
                     lv6_temp.AsArray.Add(LPCValueFactory.Create(1)) ;
                     lv6_temp.AsArray.Add(LPCValueFactory.Create(4)) ;
                     
                     lv6_prop_2.AsMapping.Add("level", LPCValueFactory.Create(25)) ;
                     lv6_prop_2.AsMapping.Add("prop", lv6_temp) ;
                     
                     lv3 = lv6_prop_2 ;
        }

        //25级前要加入
        if(skill_level < 26  && lv3 != null)
        {
            // skill_level 25 or below appends the level-25 tier before the level-26 unlock.
            ret.AsArray.Add(lv3) ;
            lv3 = null ;
        }

        //25~30级；被动解锁技能，且主动技能CD-2
        LPCValue lv7_prop = LPCValueFactory.CreateMapping() ;
        
        lv7_prop.AsMapping.Add("level", LPCValueFactory.Create(26)) ;
        {
            LPCValue temp = LPCValueFactory.CreateArray() ;
            
            temp.AsArray.Add(LPCValueFactory.Create(2788)) ;
            if(skill_level > 25)
            {
                // Amount counts levels past 25: skill_level 28 gives (28-25)*20 = 60.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 25)*20)) ;
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?")) ;
            }
            lv7_prop.AsMapping.Add("prop", temp) ;
        }
       ret.AsArray.Add(lv7_prop) ;

        //30级减伤50%
        if(skill_level < 30  && lv3 != null)
        {
            // skill_level 26 to 29 places the level-25 tier after the level-26 unlock. At 30 or
            // more it is dropped.
            ret.AsArray.Add(lv3) ;
            lv3 = null ;
        }
        {
                     LPCValue lv5_temp = LPCValueFactory.CreateArray() ;
                     LPCValue lv5_prop_2 = LPCValueFactory.CreateMapping() ;
                     
                     lv5_temp.AsArray.Add(LPCValueFactory.Create(4693)) ;
                     lv5_temp.AsArray.Add(LPCValueFactory.Create(200)) ;
                     lv5_temp.AsArray.Add(LPCValueFactory.Create(22088)) ;
                     lv5_temp.AsArray.Add(LPCValueFactory.Create(1)) ;
                     lv5_temp.AsArray.Add(LPCValueFactory.Create(5)) ;
                     
                     lv5_prop_2.AsMapping.Add("level", LPCValueFactory.Create(30)) ;
                     lv5_prop_2.AsMapping.Add("prop", lv5_temp) ;
                     
                     lv3 = lv5_prop_2 ;
        }

        //30级前要加入
        if(skill_level < 31  && lv3 != null)
        {
            // skill_level 30 or below appends the level-30 tier before the level-31 unlock.
            ret.AsArray.Add(lv3) ;
            lv3 = null ;
        }

        //30~35级；被动解锁技能，且主动技能CD-2
        LPCValue lv8_prop = LPCValueFactory.CreateMapping() ;
        
        lv8_prop.AsMapping.Add("level", LPCValueFactory.Create(31)) ;
        {
            LPCValue temp = LPCValueFactory.CreateArray() ;
            
            temp.AsArray.Add(LPCValueFactory.Create(26)) ;
            if(skill_level > 30)
            {
                // Amount counts levels past 30: skill_level 33 gives (33-30)*40 = 120.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 30)*40)) ;
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?")) ;
            }
            lv8_prop.AsMapping.Add("prop", temp) ;
        }
        ret.AsArray.Add(lv8_prop) ;
        //35级减伤60%
        if(skill_level < 35  && lv3 != null)
        {
            // skill_level 31 to 34 places the level-30 tier here. From 35 up it is dropped, so
            // skill_level 40 yields the level-35 tier as the only reduction entry.
            ret.AsArray.Add(lv3) ;
            lv3 = null ;
        }
        {
                     // The last tier is appended directly, not through lv3. It is present for
                     // every skill_level, including levels above 35.
                     LPCValue lv7_temp = LPCValueFactory.CreateArray() ;
                     LPCValue lv7_prop_2 = LPCValueFactory.CreateMapping() ;
                     
                     lv7_temp.AsArray.Add(LPCValueFactory.Create(4693)) ;
                     lv7_temp.AsArray.Add(LPCValueFactory.Create(200)) ;
                     lv7_temp.AsArray.Add(LPCValueFactory.Create(22088)) ;
                     lv7_temp.AsArray.Add(LPCValueFactory.Create(1)) ;
                     lv7_temp.AsArray.Add(LPCValueFactory.Create(6)) ;
                     
                     lv7_prop_2.AsMapping.Add("level", LPCValueFactory.Create(35)) ;
                     lv7_prop_2.AsMapping.Add("prop", lv7_temp) ;
                     
                     ret.AsArray.Add(lv7_prop_2) ;
        }

        // The result always has seven unlock entries plus between one and six tiers: six for
        // skill_level up to 10 and one from 35 up.
        return ret ;
    }

    /// <summary>
    /// Max health grows geometrically with level: 1000 * 1.4774^((level-1)/10). Level 1 gives 1000
    /// and level 11 gives 1477. The cast truncates toward zero.
    /// </summary>
    static object CALC_LEVEL_MAX_HP(int level)
    {
        // The exponent is (level-1)/10, so each ten levels multiply health by 1.4774. Level 0
        // gives an exponent of -0.1 and about 961. Level 60 comes out at about 10000.
        double a = 1000*Math.Pow(1.4774, 0.1*(double)(level-1));
        // The cast drops the fraction, so the result is always rounded down for positive values.
        return (int)a;
    }

    /// <summary>
    /// Returns exactly six entries in a fixed order: health total, god-strength total, current
    /// strength faith, current life faith, next life unlock, next strength unlock. A tier that does
    /// not apply is an empty array, so every later entry keeps its position.
    /// </summary>
    static object CALC_LEVIATHAN_FAITH_REQUEST (int level)
    {
        LPCValue ret = LPCValueFactory.CreateArray();
        // All bonuses are fractions of the level-60 max health, not of the companion's own level.
        int bloodLineForLord = Formula<int>("CALC_LEVEL_MAX_HP", 60);
        // Coefficient index is the zero-based block of ten levels: levels 1 to 10 use 0.008 and
        // levels 41 to 50 use 0.012.
        List<float> hp = new List<float>() {0.008f, 0.009f, 0.010f, 0.011f, 0.012f};

        // Every coefficient is the same, so godStrengthTotal is simply level * 0.015 * base. Level
        // 15 gives about 2250 with a base near 10000.
        List<float> godStrength = new List<float>() {0.015f, 0.015f, 0.015f, 0.015f, 0.015f};

        // Both threshold lists must stay ascending. The counting loops below then give a count
        // that also indexes the next threshold.
        List<int> strengthLevelUp = new List<int>() { 15, 30, 45 };

        List<int> lifeLevelUp = new List<int>() { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };

        float hpTotal = 0, godStrengthTotal = 0;
        int i;
        // Each level adds the coefficient for its block of ten. Level 15 gives 10*0.008 + 5*0.009
        // = 0.125 of the base. Only five coefficients exist, so level must not exceed 50 or
        // hp[index] runs past the end.
        for (i = 0 ; i < level ; i++)    //累积总量
        {
            // Loop variable i is zero-based, so levels 1 to 10 map to i values 0 to 9 and index 0.
            int index = i / 10;   //每10级的系数对应数组中下标
            // Sums are kept in float and truncated only when written out, so small float error can
            // lower the result by one.
            hpTotal += bloodLineForLord * hp[index];
            godStrengthTotal += bloodLineForLord * godStrength[index];
        }
        // Level 0 would otherwise total zero; it is given one level's worth instead.
        if (level == 0)
        {
            // With a base near 10000, level 0 yields about 80 health and 150 god strength. A
            // negative level skips both the loop and this branch and leaves both totals at 0.
            hpTotal = bloodLineForLord * hp[0];
            godStrengthTotal = bloodLineForLord * godStrength[0];
        }

        int strengthLevel = 0;
        // Counts thresholds already reached, e.g. level 30 gives strengthLevel 2. The lists are
        // ascending, so this count is also the index of the next threshold.
        for (i = 0 ; i < strengthLevelUp.Count ; i++)
        {
            if (level >= strengthLevelUp [i] )
            {
                strengthLevel++;
            } 
        }

        int lifeLevel = 0;
        for ( i = 0 ; i < lifeLevelUp.Count ; i++ )
        {
            if (level >= lifeLevelUp [i])
            {
                // Level 12 has reached 5 and 10, so lifeLevel is 2.
                lifeLevel++;
            }
        }


        // First slot: a fixed number paired with the truncated health total.
        LPCValue hp1 = LPCValueFactory.CreateArray();
        hp1.AsArray.Add(LPCValueFactory.Create(2772));
        hp1.AsArray.Add(LPCValueFactory.Create((int)hpTotal));
        ret.AsArray.Add(hp1);

        // Second slot: the same shape, carrying the truncated god-strength total.
        LPCValue godStrengh1 = LPCValueFactory.CreateArray();
        godStrengh1.AsArray.Add(LPCValueFactory.Create(2978));
        godStrengh1.AsArray.Add(LPCValueFactory.Create((int)godStrengthTotal));
        ret.AsArray.Add(godStrengh1);

        // Below level 15 no strength threshold is reached, and the third slot is an empty array.
        if (strengthLevel != 0)
        {
            LPCValue faith1 = LPCValueFactory.CreateArray();
            faith1.AsArray.Add(LPCValueFactory.Create(639));
            // Carries the count of strength thresholds reached, from 1 to 3.
            faith1.AsArray.Add(LPCValueFactory.Create(strengthLevel));
            faith1.AsArray.Add(LPCValueFactory.Create(20505));
            ret.AsArray.Add(faith1);
        }
        else
        {
            ret.AsArray.Add(LPCValueFactory.CreateArray());
        }

        // Below level 5 the fourth slot is an empty array.
        if (lifeLevel != 0)
        {
            LPCValue faith2 = LPCValueFactory.CreateArray();
            faith2.AsArray.Add(LPCValueFactory.Create(4000));
            // Carries the count of life thresholds reached, from 1 to 10.
            faith2.AsArray.Add(LPCValueFactory.Create(lifeLevel));
            faith2.AsArray.Add(LPCValueFactory.Create(23014));
            ret.AsArray.Add(faith2);
        }
        else
        {
            ret.AsArray.Add(LPCValueFactory.CreateArray());
        }


        // lifeLevelUp[lifeLevel] is the next threshold not yet reached. At level 12 that is 15,
        // shown with rank lifeLevel + 1 = 3. Once all ten are reached, an empty array takes its
        // place.
        if (lifeLevel < lifeLevelUp.Count)
        {
            LPCValue faith3 = LPCValueFactory.CreateArray();
            faith3.AsArray.Add(LPCValueFactory.Create(4000));
            faith3.AsArray.Add(LPCValueFactory.Create(lifeLevel + 1));
            faith3.AsArray.Add(LPCValueFactory.Create(23014));
            faith3.AsArray.Add(LPCValueFactory.Create(lifeLevelUp[lifeLevel]));
            ret.AsArray.Add(faith3);
        }
        else
        {
            ret.AsArray.Add(LPCValueFactory.CreateArray());
        }


        // At level 45 or above all three strength thresholds are reached, and the last slot is
        // empty.
        if (strengthLevel < strengthLevelUp.Count)
        {
            LPCValue faith4 = LPCValueFactory.CreateArray();
            faith4.AsArray.Add(LPCValueFactory.Create(639));
            // The next strength unlock always shows rank 1, unlike the life entry, which shows
            // lifeLevel + 1.
            faith4.AsArray.Add(LPCValueFactory.Create(1));
            faith4.AsArray.Add(LPCValueFactory.Create(20505));
            // Next strength threshold not yet reached: level 20 has strengthLevel 1, which gives
            // 30.
            faith4.AsArray.Add(LPCValueFactory.Create(strengthLevelUp[strengthLevel]));
            ret.AsArray.Add(faith4);
        }
        else
        {
            ret.AsArray.Add(LPCValueFactory.CreateArray());
        }

        // The array always holds exactly six entries, in the order the six appends above were
        // made.
        return ret;
    }

    /// <summary>
    /// Builds the description text for library floor layerNum. layerNum is used directly to index
    /// layerName, and layerNum - 1 to index needLevel and warehouseCapacity. That needs layerNum of
    /// at least 1, and at most 4 for the capacity line, unless the early return is taken.
    /// </summary>
    static object CALC_LIBRARY_LAYER_DESC (bool canExpand, bool hasExpand, int layerNum, int gemCost, int learnPoint, string bookNames)
    {
        // The player's level is read from the current user and used only in the non-expandable
        // branch.
        int level = ME.user.QueryAttrib("level");
        // The same table is read by CALC_SCALABLE_LAYERS to count floors.
        int[] needLevel = SkillShopM.needLevel;

        // Seven names, indexed by layerNum and layerNum - 1. A layerNum above 6 fails at the name
        // lookup.
        string[] layerName = new string[7] { L.CALC_LIBRARY_LAYER_DESC_1, L.CALC_LIBRARY_LAYER_DESC_2, L.CALC_LIBRARY_LAYER_DESC_3, 
                                             L.CALC_LIBRARY_LAYER_DESC_4, L.CALC_LIBRARY_LAYER_DESC_5, L.CALC_LIBRARY_LAYER_DESC_6, L.CALC_LIBRARY_LAYER_DESC_7 };
        // Only four capacities exist, so the capacity line below needs layerNum between 1 and 4.
        int[] warehouseCapacity = new int[]{  10000,  20000,   30000,   50000};

        string desc = string.Empty;

        if (canExpand) //符合扩建条件
        {
            // An expanded floor returns early with only its name and book list. The cost and
            // capacity lines, and their layerNum - 1 lookups, are skipped.
            if (hasExpand)  //已经扩建过了
            {
                // The name comes from layerName[layerNum], one past the index used for needLevel
                // and warehouseCapacity.
                desc += string.Format(L.CALC_LIBRARY_LAYER_DESC_8, layerName[layerNum]);
                // The book list is the second and last line of the early result. Lines are joined
                // with "\n".
                desc += string.Format("\n{0}", string.Format(L.CALC_LIBRARY_LAYER_DESC_9, bookNames));
                return desc;
            }
            else  //符合扩建条件,但是还没有扩建
            {
                // This case falls through to the cost, capacity and book lines below.
                desc += string.Format(L.CALC_LIBRARY_LAYER_DESC_10, layerName[layerNum]);
            }
        }
        else //不符合扩建条件
        {
            // Not expandable: shows the level requirement if the player is below it. Otherwise the
            // reason is the previous floor, named by layerName[layerNum - 1].
            if (level < needLevel[layerNum - 1])
            {
                // For example, layerNum 2 compares the level against needLevel[1] and shows that
                // requirement.
                desc += string.Format(L.CALC_LIBRARY_LAYER_DESC_11, layerName[layerNum], needLevel[layerNum - 1]);
            }
            else
            {
                // The level requirement is met here, so the message names the floor below instead.
                desc += string.Format(L.CALC_LIBRARY_LAYER_DESC_12, layerName[layerNum], layerName[layerNum - 1]);
            }
        }

        // learnPoint fills the first format slot and gemCost the second.
        desc += "\n" + string.Format(L.CALC_LIBRARY_LAYER_DESC_13, learnPoint, gemCost);
        // The same capacity value fills both format slots.
        desc += "\n" + string.Format(L.CALC_LIBRARY_LAYER_DESC_14, warehouseCapacity[layerNum - 1], warehouseCapacity[layerNum - 1]);
        // The book list is the last line in every branch.
        desc += "\n" + string.Format(L.CALC_LIBRARY_LAYER_DESC_9, bookNames);

        return desc;
    }

    /// <summary>
    /// Totals one pet dimension from up to three optional sources: passive, annihilate and domain
    /// skills. Each found under "improvement/&lt;prefix&gt;_&lt;dimension&gt;_add" adds base +
    /// power * skillpower / 100. A missing entry, or one without "value", adds nothing, and the
    /// total is 0 when none exist.
    /// </summary>
    static object CALC_LIBRARY_PET_DIMENSIONS(Property pet, string dimension)
    {
        // The running sum starts at 0, so a pet with none of the three entries returns 0.
        int dimensionNum = 0;
        LPCValue dimensionSkill = null;

        //被动技能
        dimensionSkill = pet.Query("improvement/skill_" + dimension + "_add");
        // Only "value" is checked. "skill_id" and both "value" elements are read without checks
        // and must be present.
        if(dimensionSkill != null && dimensionSkill.AsMapping["value"] != null)
        {
            // skillID picks the pet's fixed skill, whose value goes through CALC_SKILL_POWER_CO
            // via Formula.
            int skillID = dimensionSkill.AsMapping["skill_id"].AsInt;
            int baseNum = dimensionSkill.AsMapping["value"].AsArray[0].AsInt;
            int powerNum = dimensionSkill.AsMapping["value"].AsArray[1].AsInt;

            int skillpower = Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skillID));
            // The multiply comes before the integer divide, so fractions are not lost early. Base
            // 50, power 20, skillpower 150 gives 50 + 3000/100 = 80. The remainder of the division
            // is truncated.
            int temp1 = baseNum + powerNum * skillpower / 100;
            dimensionNum += temp1;
        }

        //毁灭技能
        dimensionSkill = pet.Query("improvement/annihilate_skill_" + dimension + "_add");
        if(dimensionSkill != null && dimensionSkill.AsMapping["value"] != null)
        {
            int skillID = dimensionSkill.AsMapping["skill_id"].AsInt;
            int baseNum = dimensionSkill.AsMapping["value"].AsArray[0].AsInt;
            int powerNum = dimensionSkill.AsMapping["value"].AsArray[1].AsInt;

            int skillpower = Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skillID));
            int temp1 = baseNum + powerNum * skillpower / 100;
            dimensionNum += temp1;
        }

        //领域技能
        dimensionSkill = pet.Query("improvement/domain_skill_" + dimension + "_add");
        if(dimensionSkill != null && dimensionSkill.AsMapping["value"] != null)
        {
            int skillID = dimensionSkill.AsMapping["skill_id"].AsInt;
            int baseNum = dimensionSkill.AsMapping["value"].AsArray[0].AsInt;
            int powerNum = dimensionSkill.AsMapping["value"].AsArray[1].AsInt;

            int skillpower = Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skillID));
            int temp1 = baseNum + powerNum * skillpower / 100;
            dimensionNum += temp1;
        }
        
        // The sum is returned as a boxed int.
        return dimensionNum;
    }

    /// <summary>
    /// Same layout and pending-tier rules as CALC_LEGENDARY_MAGE_PROP, with different props and
    /// amounts.
    /// </summary>
    static object CALC_LICH_PROP(int skill_level)
    {
        // Same construction as the legendary mage table: six unlock entries plus one to five
        // reduction tiers, five for skill_level up to 10 and one from 30 up.
        LPCValue ret = LPCValueFactory.CreateArray();

        //1~6级；被动解锁技能
        LPCValue lv1_prop = LPCValueFactory.CreateMapping();

        lv1_prop.AsMapping.Add("level", LPCValueFactory.Create(1));
        {
            LPCValue temp = LPCValueFactory.CreateArray();

            // The first element is a fixed number, and the second is skill_level*40 or "?".
            temp.AsArray.Add(LPCValueFactory.Create(2775));
            if (skill_level > 0)
            {
                temp.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?"));
            }
            lv1_prop.AsMapping.Add("prop", temp);
        }
        ret.AsArray.Add(lv1_prop);

        //7~11级；被动解锁技能
        LPCValue lv2_prop = LPCValueFactory.CreateMapping();

        lv2_prop.AsMapping.Add("level", LPCValueFactory.Create(6));
        {
            LPCValue temp = LPCValueFactory.CreateArray();

            temp.AsArray.Add(LPCValueFactory.Create(26));
            if (skill_level > 5)
            {
                // skill_level 8 gives (8-5)*40 = 120.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 40));
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?"));
            }
            lv2_prop.AsMapping.Add("prop", temp);
        }
        ret.AsArray.Add(lv2_prop);

        //10级减伤10%
        LPCValue lv3 = null;

        {
            LPCValue lv2_temp = LPCValueFactory.CreateArray();
            LPCValue lv2_prop_2 = LPCValueFactory.CreateMapping();

            lv2_temp.AsArray.Add(LPCValueFactory.Create(4693));
            lv2_temp.AsArray.Add(LPCValueFactory.Create(200));
            // The third element of every tier here differs from the mage table. The others match,
            // and the fifth again counts up the tiers.
            lv2_temp.AsArray.Add(LPCValueFactory.Create(22184));
            lv2_temp.AsArray.Add(LPCValueFactory.Create(1));
            lv2_temp.AsArray.Add(LPCValueFactory.Create(1));

            lv2_prop_2.AsMapping.Add("level", LPCValueFactory.Create(10));
            lv2_prop_2.AsMapping.Add("prop", lv2_temp);

            lv3 = lv2_prop_2;
        }

        //10级前要加入
        if (skill_level < 11 && lv3 != null)
        {
            // skill_level 10 or below places the level-10 tier before the level-11 unlock.
            ret.AsArray.Add(lv3);
            lv3 = null;
        }

        //11~15级；被动解锁技能
        LPCValue lv4_prop = LPCValueFactory.CreateMapping();

        lv4_prop.AsMapping.Add("level", LPCValueFactory.Create(11));
        {
            LPCValue temp = LPCValueFactory.CreateArray();

            temp.AsArray.Add(LPCValueFactory.Create(2996));
            if (skill_level > 10)
            {
                // skill_level 14 gives (14-10)*40 = 160.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 40));
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?"));
            }
            lv4_prop.AsMapping.Add("prop", temp);
        }
        ret.AsArray.Add(lv4_prop);

        //15级减伤20%
        if (skill_level < 15 && lv3 != null)
        {
            // skill_level 11 to 14 places the level-10 tier after the level-11 unlock. From 15 up
            // it is overwritten and omitted.
            ret.AsArray.Add(lv3);
            lv3 = null;
        }
        {
            LPCValue lv1_temp = LPCValueFactory.CreateArray();
            LPCValue lv1_prop_2 = LPCValueFactory.CreateMapping();

            lv1_temp.AsArray.Add(LPCValueFactory.Create(4693));
            lv1_temp.AsArray.Add(LPCValueFactory.Create(200));
            lv1_temp.AsArray.Add(LPCValueFactory.Create(22184));
            lv1_temp.AsArray.Add(LPCValueFactory.Create(1));
            lv1_temp.AsArray.Add(LPCValueFactory.Create(2));

            lv1_prop_2.AsMapping.Add("level", LPCValueFactory.Create(15));
            lv1_prop_2.AsMapping.Add("prop", lv1_temp);

            lv3 = lv1_prop_2;
        }
        //15级前要加入
        if (skill_level < 16 && lv3 != null)
        {
            // skill_level 15 or below appends the level-15 tier before the level-16 unlock.
            ret.AsArray.Add(lv3);
            lv3 = null;
        }


        //16~20级；被动解锁技能
        LPCValue lv5_prop = LPCValueFactory.CreateMapping();

        lv5_prop.AsMapping.Add("level", LPCValueFactory.Create(16));
        {
            LPCValue temp = LPCValueFactory.CreateArray();

            temp.AsArray.Add(LPCValueFactory.Create(2866));
            if (skill_level > 15)
            {
                // skill_level 18 gives (18-15)*30 = 90.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?"));
            }
            lv5_prop.AsMapping.Add("prop", temp);
        }
        ret.AsArray.Add(lv5_prop);

        //20级减伤30%
        if (skill_level < 20 && lv3 != null)
        {
            // skill_level 16 to 19 places the level-15 tier here. At 20 or more it is dropped.
            ret.AsArray.Add(lv3);
            lv3 = null;
        }
        {
            LPCValue lv4_temp = LPCValueFactory.CreateArray();
            LPCValue lv4_prop_2 = LPCValueFactory.CreateMapping();

            lv4_temp.AsArray.Add(LPCValueFactory.Create(4693));
            lv4_temp.AsArray.Add(LPCValueFactory.Create(200));
            lv4_temp.AsArray.Add(LPCValueFactory.Create(22184));
            lv4_temp.AsArray.Add(LPCValueFactory.Create(1));
            lv4_temp.AsArray.Add(LPCValueFactory.Create(3));

            lv4_prop_2.AsMapping.Add("level", LPCValueFactory.Create(20));
            lv4_prop_2.AsMapping.Add("prop", lv4_temp);

            lv3 = lv4_prop_2;
        }

        //20级前要加入
        if (skill_level < 21 && lv3 != null)
        {
            // skill_level 20 or below places the level-20 tier before the level-21 unlock.
            ret.AsArray.Add(lv3);
            lv3 = null;
        }

        //20~25级；被动解锁技能
        LPCValue lv6_prop = LPCValueFactory.CreateMapping();

        lv6_prop.AsMapping.Add("level", LPCValueFactory.Create(21));
        {
            LPCValue temp = LPCValueFactory.CreateArray();

            temp.AsArray.Add(LPCValueFactory.Create(4));
            if (skill_level > 20)
            {
                // skill_level 23 gives (23-20)*100 = 300.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 100));
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?"));
            }
            lv6_prop.AsMapping.Add("prop", temp);
        }
        ret.AsArray.Add(lv6_prop);

        //25级减伤40%
        if (skill_level < 25 && lv3 != null)
        {
            // skill_level 21 to 24 places the level-20 tier after the level-21 unlock.
            ret.AsArray.Add(lv3);
            lv3 = null;
        }
        {
            LPCValue lv6_temp = LPCValueFactory.CreateArray();
            LPCValue lv6_prop_2 = LPCValueFactory.CreateMapping();

            lv6_temp.AsArray.Add(LPCValueFactory.Create(4693));
            lv6_temp.AsArray.Add(LPCValueFactory.Create(200));
            lv6_temp.AsArray.Add(LPCValueFactory.Create(22184));
            lv6_temp.AsArray.Add(LPCValueFactory.Create(1));
            lv6_temp.AsArray.Add(LPCValueFactory.Create(4));

            lv6_prop_2.AsMapping.Add("level", LPCValueFactory.Create(25));
            lv6_prop_2.AsMapping.Add("prop", lv6_temp);

            lv3 = lv6_prop_2;
        }

        //25级前要加入
        if (skill_level < 26 && lv3 != null)
        {
            // skill_level 25 or below places the level-25 tier before the level-26 unlock.
            ret.AsArray.Add(lv3);
            lv3 = null;
        }

        //25~30级；被动解锁技能，且主动技能CD-2
        LPCValue lv7_prop = LPCValueFactory.CreateMapping();

        lv7_prop.AsMapping.Add("level", LPCValueFactory.Create(26));
        {
            LPCValue temp = LPCValueFactory.CreateArray();

            temp.AsArray.Add(LPCValueFactory.Create(2811));
            if (skill_level > 25)
            {
                // Much larger step than the other unlocks: skill_level 27 gives (27-25)*600 =
                // 1200.
                temp.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 600));
            }
            else
            {
                temp.AsArray.Add(LPCValueFactory.Create("?"));
            }
            lv7_prop.AsMapping.Add("prop", temp);
        }
        ret.AsArray.Add(lv7_prop);

        //30级减伤50%
        if (skill_level < 30 && lv3 != null)
        {
            // skill_level 26 to 29 places the level-25 tier here. At 30 or more it is dropped,
            // leaving the level-30 tier as the only reduction entry.
            ret.AsArray.Add(lv3);
            lv3 = null;
        }
        {
            // The final tier here is level 30 and is appended directly, so it appears at every
            // skill_level. The table has no level-35 entry.
            LPCValue lv5_temp = LPCValueFactory.CreateArray();
            LPCValue lv5_prop_2 = LPCValueFactory.CreateMapping();

            lv5_temp.AsArray.Add(LPCValueFactory.Create(4693));
            lv5_temp.AsArray.Add(LPCValueFactory.Create(200));
            lv5_temp.AsArray.Add(LPCValueFactory.Create(22184));
            lv5_temp.AsArray.Add(LPCValueFactory.Create(1));
            lv5_temp.AsArray.Add(LPCValueFactory.Create(5));

            lv5_prop_2.AsMapping.Add("level", LPCValueFactory.Create(30));
            lv5_prop_2.AsMapping.Add("prop", lv5_temp);
            ret.AsArray.Add(lv5_prop_2);
        }

        // The return value is the LPC array built above, passed out as object.
        return ret;
    }

    /// <summary>
    /// Max energy by level. No file gives its curve (CALC_LEVEL_MAX_HP's is for health), so every
    /// level has the placeholder LEVEL_MAX_MP.
    /// </summary>
    const int LEVEL_MAX_MP = 0;
    static object CALC_LEVEL_MAX_MP(int level)
    {
        // The level argument is not read, so the result is the same for every level.
        return LEVEL_MAX_MP;
    }

    /// <summary>
    /// Library floors a user of this level may extend: one for each floor whose needed level
    /// (SkillShopM.needLevel, as CALC_LIBRARY_LAYER_DESC reads it) the level has reached.
    /// </summary>
    static object CALC_SCALABLE_LAYERS(int level)
    {
        // n counts floors from the first. The loop stops at the first needed level not reached,
        // even if a later one would be.
        int n = 0;
        // If needLevel were {1, 10, 20}, level 15 passes indices 0 and 1, fails at 2, and returns
        // 2. A level below the first entry returns 0.
        while (n < SkillShopM.needLevel.Length && level >= SkillShopM.needLevel[n])
            n++;
        // The result never exceeds needLevel.Length, which is reached once every needed level is
        // met.
        return n;
    }
}
