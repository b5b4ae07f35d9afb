/*
 * Builds LPC lists that describe stat entries for several calculations, as static members of
 * ScriptM that keep no shared state and build new values on each call. Three methods take an
 * LPCArray of per-slot integers and return a list of mappings, each holding "prop" as a [code,
 * value] pair and, for slot entries, a "dec" value. The remaining methods take level and
 * user_level and return two [code, value] pairs. Most of those scale a Formula<int> max-HP figure
 * by a tiered percentage of the clamped level; one uses a flat ten per level.
 */
using System;
using UnityEngine;
using Logic;
using Logic.LPC;

public partial class ScriptM
{	

    /// <summary>
    /// Reads the first nine integers of devil_sub and returns a list of mappings. An optional
    /// leading entry with code 3 is added only when the smallest of the nine is at least 10; its
    /// value is CALC_DEVIL_EQUIP_VALUE_1 of that minimum. Nine slot entries follow in slot order,
    /// each pairing a fixed code with a formula result or "?". devil_sub must hold at least nine
    /// entries, because both the loop and the later reads index up to 8.
    /// </summary>
    private static object CALC_DEVIL_HDZZ_PROP(LPCArray devil_sub)
    { 
        // result is the value returned, and props is its array view, so each props.Add below fills
        // result.
        LPCValue result = LPCValueFactory.CreateArray(); 
        LPCArray props = result.AsArray;
        // This first prop/subprop pair is used only by the optional leading entry. When that entry
        // is skipped, the pair is dropped without being added anywhere.
        LPCValue prop = LPCValueFactory.CreateArray();
        LPCValue subprop = LPCValueFactory.CreateMapping();

        // The search starts at 10000, so any slot below it replaces it. If all nine slots are
        // 10000 or more, min stays 10000 and the leading entry still appears.
        int min = 10000; 

        for (int i = 0; i < 9; ++i)
        {
            if (devil_sub[i].AsInt < min)
            {
                min = devil_sub[i].AsInt;
            }
        }
         
        // Example: with slots 12, 15, 10 and the rest at least 10, min is 10 and the entry is
        // added. If any one slot is 9, 0 or negative, there is no leading entry.
        if (min >= 10)
        {
            // Unlike the slot entries below, this entry gets no "dec" key, so readers of the list
            // must tolerate its absence.
            prop.AsArray.Add(LPCValueFactory.Create(3));
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_EQUIP_VALUE_1", min)));
            subprop.AsMapping.Add("prop", prop);
            props.Add(subprop);
        } 
           
        
        // Each slot entry is built from a new array and mapping, so no two entries in props hold
        // the same objects.
        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(13));
        // Only a positive slot gets a formula value. At 0 or below, the second element is the
        // string "?", so the value position holds either an int or a string.
        if (devil_sub[0].AsInt > 0)
        { 
            // Slot 0 and most other slots use CALC_DEVIL_FORMULA_1. The slots with codes 4728 and
            // 4729 use CALC_DEVIL_FORMULA_2.
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[0].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_1));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4727));
        if (devil_sub[1].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[1].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_3));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray(); 
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4728));
        if (devil_sub[2].AsInt > 0)
        {
            // Slot 2 switches to CALC_DEVIL_FORMULA_2, as slot 3 does next, while the code and
            // "dec" pattern stay the same.
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", devil_sub[2].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_4));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();       
        prop.AsArray.Add(LPCValueFactory.Create(4729));
        if (devil_sub[3].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2",devil_sub[3].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop); 
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_5));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2997));
        if (devil_sub[4].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[4].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_9));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2795));
        if (devil_sub[5].AsInt > 0)
        {
            // Slot 5 here is the only entry in the file that calls CALC_DEVIL_FORMULA_3, with code
            // 2795.
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_3",devil_sub[5].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_14));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4730));
        if (devil_sub[6].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1",devil_sub[6].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_6));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4734));
        if (devil_sub[7].AsInt > 0)
        {
            // Slots 7 and 8 are read only by this method; the other two prop builders stop at slot
            // 6 or slot 7.
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1",devil_sub[7].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_10));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4733));
        if (devil_sub[8].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1",devil_sub[8].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_13));
        props.Add(subprop);

        // The list holds ten entries when the leading code-3 entry was added, otherwise nine.
        return result;
    }

    /// <summary>
    /// Returns two [code, value] pairs carrying the same value: the max-HP figure for user_level
    /// multiplied by a percentage that rises with level. user_level itself is passed to the formula
    /// unclamped.
    /// </summary>
    private static object CALC_DEVIL_HELL(int level, int user_level)
    { 
        LPCValue result = LPCValueFactory.CreateArray(); 
        int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        // The clamp to 0..99 comes before the tier terms, so each level - 20 style difference
        // stays within range. A level of -5 becomes 0, giving percent 0 and both values 0.
        level = Math.Min(99, Math.Max(0, level));
        // Each of the first four bands adds a fixed rate per level over 20 levels: 0.0015, 0.002,
        // 0.0025 and 0.003. The last band adds 0.0035 over 19 levels, up to 99. For level 45 this
        // gives 0.03 + 0.04 + 0.0125 = 0.0825, and for level 99 it gives 0.2465.
        float percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));
        LPCValue subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(25));
        // The float product is cast to int, which truncates toward zero. For example, maxhp 1000
        // at level 45 gives 82.5, stored as 82.
        subresult.AsArray.Add(LPCValueFactory.Create((int)((float)maxhp * percent)));
        result.AsArray.Add(subresult);

        subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(2772));
        // The second pair repeats the same expression, so both pairs always carry equal values.
        subresult.AsArray.Add(LPCValueFactory.Create((int)((float)maxhp * percent)));
        result.AsArray.Add(subresult);
        return result;
    }

    /// <summary>
    /// Uses the same clamp and tiered percentage as CALC_DEVIL_HELL, with codes 13 and 2865. At
    /// level 99 with maxhp 1000, each value is 246 after truncation of about 246.5.
    /// </summary>
    private static object CALC_DEVIL_LEVEL_WALKING(int level, int user_level)
    { 
        LPCValue result = LPCValueFactory.CreateArray(); 
        int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));
        float percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));
        LPCValue subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(13));
        subresult.AsArray.Add(LPCValueFactory.Create((int)((float)maxhp * percent))); 
        result.AsArray.Add(subresult);

        subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(2865));
        subresult.AsArray.Add(LPCValueFactory.Create((int)((float)maxhp * percent))); 
        result.AsArray.Add(subresult); 
        return result;
    }

    /// <summary>
    /// Uses the same max-HP and percentage curve as the methods above, with codes 521 and 2866.
    /// </summary>
    private static object CALC_DEVIL_LORD_OF_CHAOS(int level, int user_level)
    { 
        LPCValue result = LPCValueFactory.CreateArray(); 
        int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));
        float percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));
        LPCValue subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(521));
        subresult.AsArray.Add(LPCValueFactory.Create((int)((float)maxhp * percent)));
        result.AsArray.Add(subresult);

        subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(2866));
        subresult.AsArray.Add(LPCValueFactory.Create((int)((float)maxhp * percent)));
        result.AsArray.Add(subresult);
         
        return result;
    }

    /// <summary>
    /// Unlike its neighbours, this method makes no max-HP lookup and does not read user_level. Each
    /// value is 10 times the clamped level, so level 99 gives 990 and any level at or below 0 gives
    /// 0.
    /// </summary>
    private static object CALC_DEVIL_MENTAL_POLLUTION(int level, int user_level)
    { 
        LPCValue result = LPCValueFactory.CreateArray(); 
        level = Math.Min(99, Math.Max(0, level)); 
        LPCValue subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(2799));
        // Multiplying after the clamp keeps the product within 0..990.
        subresult.AsArray.Add(LPCValueFactory.Create(10*level));
        result.AsArray.Add(subresult);

        subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(2780));
        subresult.AsArray.Add(LPCValueFactory.Create(10*level));
        result.AsArray.Add(subresult);

        return result;
    }

    /// <summary>
    /// Follows the same layout as CALC_DEVIL_HELL's prop builder above but reads eight slots, 0 to
    /// 7, so devil_sub needs at least eight entries. Slot 5 uses CALC_DEVIL_FORMULA_1 with code
    /// 4730, and slot 6 carries code 4732.
    /// </summary>
    private static object CALC_DEVIL_MRZR_PROP(LPCArray devil_sub)
    { 
        LPCValue result = LPCValueFactory.CreateArray(); 
        LPCArray props = result.AsArray;
        LPCValue prop = LPCValueFactory.CreateArray();
        LPCValue subprop = LPCValueFactory.CreateMapping();

        int min = 10000; 

        // The bound of 8 matches the eight slot entries built below, so the code-3 entry depends
        // on exactly the slots shown.
        for (int i = 0; i < 8; ++i)
        {
            if (devil_sub[i].AsInt < min)
            {
                min = devil_sub[i].AsInt;
            }
        }
         
        // Example: slots 20, 11 and 30, with the rest at least 10, give min 11 and a leading entry
        // valued by CALC_DEVIL_EQUIP_VALUE_1 of 11.
        if (min >= 10)
        {
            prop.AsArray.Add(LPCValueFactory.Create(3));
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_EQUIP_VALUE_1", min)));
            subprop.AsMapping.Add("prop", prop);
            props.Add(subprop);
        } 
           
        
        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(13));
        if (devil_sub[0].AsInt > 0)
        { 
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[0].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_1));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4727));
        if (devil_sub[1].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[1].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_3));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray(); 
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4728));
        if (devil_sub[2].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", devil_sub[2].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_4));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();       
        prop.AsArray.Add(LPCValueFactory.Create(4729));
        if (devil_sub[3].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", devil_sub[3].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop); 
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_5));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2997));
        if (devil_sub[4].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[4].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_9));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4730));
        if (devil_sub[5].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[5].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_6));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        // Code 4732 here takes slot 6, the position that holds code 4730 in the nine-slot method.
        prop.AsArray.Add(LPCValueFactory.Create(4732));
        if (devil_sub[6].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[6].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_8));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4733));
        if (devil_sub[7].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[7].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_13));
        props.Add(subprop);

        // The list holds nine entries with the leading entry, otherwise eight.
        return result;
    }

    /// <summary>
    /// Uses the same curve as CALC_DEVIL_HELL, with codes 495 and 520. Because maxhp comes from
    /// user_level and percent from level, the two inputs can be raised separately.
    /// </summary>
    private static object CALC_DEVIL_NUCLEI(int level, int user_level)
    { 
        LPCValue result = LPCValueFactory.CreateArray(); 
        int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));
        float percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));
        LPCValue subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(495));
        subresult.AsArray.Add(LPCValueFactory.Create((int)((float)maxhp * percent)));
        result.AsArray.Add(subresult);

        subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(520));
        subresult.AsArray.Add(LPCValueFactory.Create((int)((float)maxhp * percent)));
        result.AsArray.Add(subresult);
        return result;
    }

    /// <summary>
    /// Each band's per-level rate is double the rate in the other max-HP methods, so the percentage
    /// is twice theirs at every level.
    /// </summary>
    private static object CALC_DEVIL_PAGANISM(int level, int user_level)
    { 
        LPCValue result = LPCValueFactory.CreateArray(); 
        int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));
        // Level 45 gives 0.06 + 0.08 + 0.025 = 0.165, and level 99 gives 0.493. With maxhp 1000 at
        // level 45, the value is about 165 before truncation.
        float percent = 0.003f * Math.Min(20, level) + 0.004f * Math.Min(20, Math.Max(level - 20, 0)) + 0.005f * Math.Min(20, Math.Max(level - 40, 0)) + 0.006f * Math.Min(20, Math.Max(level - 60, 0)) + 0.007f * Math.Min(19, Math.Max(level - 80, 0));
        LPCValue subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(2767));
        subresult.AsArray.Add(LPCValueFactory.Create((int)((float)maxhp * percent))); 
        result.AsArray.Add(subresult);

        subresult = LPCValueFactory.CreateArray();
        subresult.AsArray.Add(LPCValueFactory.Create(4));
        // Both pairs again share the single percentage, with codes 2767 and 4.
        subresult.AsArray.Add(LPCValueFactory.Create((int)((float)maxhp * percent))); 
        result.AsArray.Add(subresult); 
        return result;
    }

    /// <summary>
    /// Follows the same layout again but reads seven slots, 0 to 6, so devil_sub needs at least
    /// seven entries. The code-3 entry requires only those seven slots to be at least 10.
    /// </summary>
    private static object CALC_DEVIL_SLWZ_PROP(LPCArray devil_sub)
    { 
        LPCValue result = LPCValueFactory.CreateArray(); 
        LPCArray props = result.AsArray;
        LPCValue prop = LPCValueFactory.CreateArray();
        LPCValue subprop = LPCValueFactory.CreateMapping();

        int min = 10000; 

        // The bound of 7 matches the seven slot entries below; slots beyond index 6 have no effect
        // here.
        for (int i = 0; i < 7; ++i)
        {
            if (devil_sub[i].AsInt < min)
            {
                min = devil_sub[i].AsInt;
            }
        }
         
        if (min >= 10)
        {
            prop.AsArray.Add(LPCValueFactory.Create(3));
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_EQUIP_VALUE_1", min)));
            subprop.AsMapping.Add("prop", prop);
            props.Add(subprop);
        } 
           
        
        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(13));
        if (devil_sub[0].AsInt > 0)
        { 
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[0].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_1));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4727));
        if (devil_sub[1].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[1].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_3));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray(); 
        subprop = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4728));
        if (devil_sub[2].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", devil_sub[2].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_4));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();       
        prop.AsArray.Add(LPCValueFactory.Create(4729));
        if (devil_sub[3].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", devil_sub[3].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop); 
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_5));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        // Code 2997 takes slot 4 here as in the other builders, but its "dec" is L.CALC_DEVIL_11
        // rather than L.CALC_DEVIL_9.
        prop.AsArray.Add(LPCValueFactory.Create(2997));
        if (devil_sub[4].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[4].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_11));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        // Slot 5 takes code 4730 as in the eight-slot method, but with L.CALC_DEVIL_7 as its
        // "dec".
        prop.AsArray.Add(LPCValueFactory.Create(4730));
        if (devil_sub[5].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[5].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_7));
        props.Add(subprop);

        prop = LPCValueFactory.CreateArray();
        subprop = LPCValueFactory.CreateMapping();
        // The last slot, 6, carries code 4732 with L.CALC_DEVIL_10.
        prop.AsArray.Add(LPCValueFactory.Create(4732));
        if (devil_sub[6].AsInt > 0)
        {
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", devil_sub[6].AsInt)));
        }
        else
        {
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        }
        subprop.AsMapping.Add("prop", prop);
        subprop.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_10));
        props.Add(subprop);

        // The list holds eight entries when the code-3 entry was added, otherwise seven.
        return result;
    }
}
