/*
 * Computes values for named script formulas: costs, caps, stat amounts and description texts, each
 * handed back as a boxed System.Object. The identify formulas read the equipment's level_request
 * from EquipM's desc table. The cap check and its text also scale a base value by
 * CALC_IDENTIFY_EQUIP_COLOR as a percentage, so the two must keep the same arithmetic. The insect
 * formulas clamp a level to 0..99, turn it into a banded rate and apply it to max HP from the
 * CALC_LEVEL_MAX_HP formula, returning [id, amount] pairs as LPC arrays. Cost formulas choose
 * tiers from COST constants, InstanceM's gamble mapping, OptionM.gappMode or JigsawM chip counts,
 * and the jigsaw reward formulas join blocks of L strings chosen by own.
 */
using System;
using System.Collections.Generic;
using Logic;
using LPC = Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Maps the equipment's required level to an identify cost in steps of ten levels. Level 1
    /// costs 5, 2 to 10 costs 10, and the cost climbs to 120 for 111 to 120. Any level above 120,
    /// or at or below 0, matches no range and also returns 120. The result is a boxed int.
    /// </summary>
    private static System.Object CALC_IDENTIFY_EQUIP_COST_LEVEL(Property equip)
    {
        Dictionary<string, string> equipDescTable = EquipM.GetDescTable(equip.GetClassID());
        // The desc table maps strings to strings. A row without "level_request" throws
        // KeyNotFoundException, and a non-numeric value makes Convert.ToInt32 throw
        // FormatException; the same holds in the other two methods that read it.
        int level = Convert.ToInt32(equipDescTable["level_request"]);
        // Example: level_request "35" fails the earlier checks, falls in 31 to 40 and returns 25;
        // "101" returns 105.
        if (level == 1) return 5;
        if (level > 1 && level <= 10) return 10;
        if (level > 10 && level <= 20) return 15;
        if (level > 20 && level <= 30) return 20;
        if (level > 30 && level <= 40) return 25;
        if (level > 40 && level <= 50) return 30;
        if (level > 50 && level <= 60) return 40;
        if (level > 60 && level <= 70) return 50;
        if (level > 70 && level <= 80) return 60;
        if (level > 80 && level <= 90) return 75;
        if (level > 90 && level <= 100) return 90;
        if (level > 100 && level <= 110) return 105;
        if (level > 110 && level <= 120) return 120;
        return 120;
    }
    
    /// <summary>
    /// Returns a boxed bool telling whether the current value of an identify prop has already
    /// reached its cap. The cap is max's value scaled by the equipment's colour, and the result is
    /// true when that scaled cap is at or below the current value.
    /// </summary>
    private static System.Object CALC_IDENTIFY_MAX_VALUE(Property equip, LPC.LPCValue max, LPC.LPCValue prop)
    {
        float changedValue = 0;
        
        Dictionary<string, string> equipDescTable = EquipM.GetDescTable(equip.GetClassID());
        int level = Convert.ToInt32(equipDescTable["level_request"]);
        
        // max must be a mapping that holds an int under "value" (the unscaled cap) and a string
        // under "prop" (the key that selects the branch below).
        int value = max.AsMapping["value"].AsInt;
        string keyString = max.AsMapping["prop"].AsString;
        
        int originValue = 0;
        // The current value sits at index 1 of prop's array. A null or non-array prop counts as 0,
        // so a cap that scales to 0 or less returns true and any positive cap returns false.
        if (prop != null && prop.IsArray)
        {
            originValue = prop.AsArray[1].AsInt;
        }
        
        // The colour works as a percentage multiplier. GENERATE_IDENTIFY_EQUIP_PROPS makes the
        // same call, so the text built there and the cap tested here use the same number.
        int color = (int)CALC_IDENTIFY_EQUIP_COLOR(equip, level);
        
        if (keyString == L.GENERATE_IDENTIFY_EQUIP_PROPS_1)
        {
            // value * color / 100 is integer arithmetic finished before the float add, so the
            // fraction is dropped. Value 50 at colour 130 gives 6500 / 100 = 65, so a current
            // value of 65 or more returns true and 64 returns false.
            changedValue += (value * color / 100);
            
            if (changedValue <= originValue) return true;
            return false;
        }
        
        // Other prop keys get the same truncating scale directly on the int, e.g. value 7 at
        // colour 115 gives 805 / 100 = 8.
        value = value * color / 100;
        if (value <= originValue) return true;
        return false;
    }
    
    /// <summary>
    /// Picks a refresh cost for the given level by colour code: 193, 194 and 195 each select one
    /// COST refresh function. Any other code leaves the cost at 0. The checks are separate ifs, but
    /// the codes differ, so at most one assigns.
    /// </summary>
    private static System.Object CALC_INIT_RECRUIT_GEM(int level, int color)
    {
        int cost = 0;

        if(color == 193)
        {
            cost = COST.GetWhitePetRefreshCost(level);
        }
        if(color == 194)
        {
            cost = COST.GetBluePetRefreshCost(level);
        }
        if(color == 195)
        {
            cost = COST.GetGoldPetRefreshCost(level);
        }
        
        return cost;
    }
    
    /// <summary>
    /// Returns an LPC array of two [id, amount] pairs. The amounts are fractions of the max HP that
    /// the CALC_LEVEL_MAX_HP formula gives for user_level: the first pair uses the inc rate and the
    /// second the smaller inc1 rate.
    /// </summary>
    private static System.Object CALC_INSECT_BLADE_SEGMENTS(int level, int user_level)
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateArray();
        
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        // Clamping to 0..99 leaves the last band 19 levels wide, matching Math.Min(19, ...) below.
        // A negative level gives a rate of 0 and amounts of 0.
        level = Math.Min(99, Math.Max(0, level));
        
        // inc adds a rate per level within bands of 20: 0.0015 for levels 1 to 20, 0.0020 for 21
        // to 40, 0.0025, 0.0030, and 0.0035 for 81 to 99. Level 30 gives 20 * 0.0015 + 10 * 0.0020
        // = 0.05, roughly 500 from max HP 10000, and level 99 gives 0.2465. The (int) cast
        // truncates, so a float product just under a whole number loses one.
        float inc = (0.0015f * Math.Min(20, level)) + (0.0020f * Math.Min(20, Math.Max(level - 20, 0))) + (0.0025f * Math.Min(20, Math.Max(level - 40, 0))) + (0.0030f * Math.Min(20, Math.Max(level - 60, 0))) + (0.0035f * Math.Min(19, Math.Max(level - 80, 0)));
        // inc1 uses the same bands at 0.0009, 0.0012, 0.0015, 0.0018 and 0.0021 per level and
        // reaches 0.1479 at level 99. Level 30 gives 0.018 + 0.012 = 0.030, roughly 300 from max
        // HP 10000.
        float inc1 = (0.0009f * Math.Min(20, level)) + (0.0012f * Math.Min(20, Math.Max(level - 20, 0))) + (0.0015f * Math.Min(20, Math.Max(level - 40, 0))) + (0.0018f * Math.Min(20, Math.Max(level - 60, 0))) + (0.0021f * Math.Min(19, Math.Max(level - 80, 0)));
        
        LPC.LPCValue v1 = LPC.LPCValueFactory.CreateArray();
        v1.AsArray.Add(LPC.LPCValueFactory.Create(25));
        v1.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v1);
        
        LPC.LPCValue v2 = LPC.LPCValueFactory.CreateArray();
        v2.AsArray.Add(LPC.LPCValueFactory.Create(562));
        v2.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc1)));
        ret.AsArray.Add(v2);
        
        return ret;        
    }
    
    /// <summary>
    /// Builds the same two curves as CALC_INSECT_BLADE_SEGMENTS in the opposite order: the first
    /// pair's amount comes from inc1 and the second's from inc. Swapping these blocks would swap
    /// which id gets the larger share.
    /// </summary>
    private static System.Object CALC_INSECT_CRISIS(int level, int user_level)
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateArray();
        
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));
        
        float inc = (0.0015f * Math.Min(20, level)) + (0.0020f * Math.Min(20, Math.Max(level - 20, 0))) + (0.0025f * Math.Min(20, Math.Max(level - 40, 0))) + (0.0030f * Math.Min(20, Math.Max(level - 60, 0))) + (0.0035f * Math.Min(19, Math.Max(level - 80, 0)));
        float inc1 = (0.0009f * Math.Min(20, level)) + (0.0012f * Math.Min(20, Math.Max(level - 20, 0))) + (0.0015f * Math.Min(20, Math.Max(level - 40, 0))) + (0.0018f * Math.Min(20, Math.Max(level - 60, 0))) + (0.0021f * Math.Min(19, Math.Max(level - 80, 0)));
               
        LPC.LPCValue v1 = LPC.LPCValueFactory.CreateArray();
        v1.AsArray.Add(LPC.LPCValueFactory.Create(496));
        v1.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc1)));
        ret.AsArray.Add(v1);
        
        LPC.LPCValue v2 = LPC.LPCValueFactory.CreateArray();
        v2.AsArray.Add(LPC.LPCValueFactory.Create(2981));
        v2.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v2);
        
        return ret;        
    }
    
    /// <summary>
    /// Returns two [id, amount] pairs that both carry max HP times inc, with inc built from the
    /// band rates described for CALC_INSECT_BLADE_SEGMENTS. At level 20 and max HP 10000, each
    /// amount is about 300.
    /// </summary>
    private static System.Object CALC_INSECT_CRYSTAL_WING_MEMBRANE(int level, int user_level)
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateArray();
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));
        
        float inc = (0.0015f * Math.Min(20, level)) + (0.0020f * Math.Min(20, Math.Max(level - 20, 0))) + (0.0025f * Math.Min(20, Math.Max(level - 40, 0))) + (0.0030f * Math.Min(20, Math.Max(level - 60, 0))) + (0.0035f * Math.Min(19, Math.Max(level - 80, 0)));
               
        LPC.LPCValue v1 = LPC.LPCValueFactory.CreateArray();
        v1.AsArray.Add(LPC.LPCValueFactory.Create(10));
        v1.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v1);
        
        LPC.LPCValue v2 = LPC.LPCValueFactory.CreateArray();
        v2.AsArray.Add(LPC.LPCValueFactory.Create(2979));
        v2.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v2);
        
        return ret;        
    }
    
    /// <summary>
    /// Has the same structure: the level is clamped to 0..99 before the rate is built, and both
    /// pairs carry (int)(maxHp * inc).
    /// </summary>
    private static System.Object CALC_INSECT_GOLDER_EYE(int level, int user_level)
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateArray();
       
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));
        
        float inc = (0.0015f * Math.Min(20, level)) + (0.0020f * Math.Min(20, Math.Max(level - 20, 0))) + (0.0025f * Math.Min(20, Math.Max(level - 40, 0))) + (0.0030f * Math.Min(20, Math.Max(level - 60, 0))) + (0.0035f * Math.Min(19, Math.Max(level - 80, 0)));
               
        LPC.LPCValue v1 = LPC.LPCValueFactory.CreateArray();
        v1.AsArray.Add(LPC.LPCValueFactory.Create(495));
        v1.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v1);
        
        LPC.LPCValue v2 = LPC.LPCValueFactory.CreateArray();
        v2.AsArray.Add(LPC.LPCValueFactory.Create(2980));
        v2.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v2);
        
        return ret;        
    }
    
    /// <summary>
    /// Both pairs carry (int)(maxHp * inc). The pairs sit in the array in the order their ids are
    /// added, so callers reading by index depend on that order.
    /// </summary>
    private static System.Object CALC_INSECT_HEART_OF_THE_SWARM(int level, int user_level)
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateArray();
        
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));
        
        float inc = (0.0015f * Math.Min(20, level)) + (0.0020f * Math.Min(20, Math.Max(level - 20, 0))) + (0.0025f * Math.Min(20, Math.Max(level - 40, 0))) + (0.0030f * Math.Min(20, Math.Max(level - 60, 0))) + (0.0035f * Math.Min(19, Math.Max(level - 80, 0)));
               
        LPC.LPCValue v1 = LPC.LPCValueFactory.CreateArray();
        v1.AsArray.Add(LPC.LPCValueFactory.Create(2768));
        v1.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v1);
        
        LPC.LPCValue v2 = LPC.LPCValueFactory.CreateArray();
        v2.AsArray.Add(LPC.LPCValueFactory.Create(26));
        v2.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v2);
        
        return ret;        
    }
    
    /// <summary>
    /// These amounts do not depend on max HP: each pair carries 10 per clamped level. Level 42
    /// gives 420, level 150 clamps to 99 and gives 990, and a negative level gives 0.
    /// </summary>
    private static System.Object CALC_INSECT_PHAGOCYTOSIS_OF_PLANTS(int level, int user_level)
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateArray();
        
        level = Math.Min(99, Math.Max(0, level));
               
        LPC.LPCValue v1 = LPC.LPCValueFactory.CreateArray();
        v1.AsArray.Add(LPC.LPCValueFactory.Create(2802));
        v1.AsArray.Add(LPC.LPCValueFactory.Create(10 * level));
        ret.AsArray.Add(v1);
        
        LPC.LPCValue v2 = LPC.LPCValueFactory.CreateArray();
        v2.AsArray.Add(LPC.LPCValueFactory.Create(2783));
        v2.AsArray.Add(LPC.LPCValueFactory.Create(10 * level));
        ret.AsArray.Add(v2);
        
        return ret;        
    }
    
    /// <summary>
    /// Returns two pairs, both carrying (int)(maxHp * inc) from the shared banded rate, so they are
    /// always equal.
    /// </summary>
    private static System.Object CALC_INSECT_SUPER_DISTANCE_TOUCH(int level, int user_level)
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateArray();
        
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));
        
        float inc = (0.0015f * Math.Min(20, level)) + (0.0020f * Math.Min(20, Math.Max(level - 20, 0))) + (0.0025f * Math.Min(20, Math.Max(level - 40, 0))) + (0.0030f * Math.Min(20, Math.Max(level - 60, 0))) + (0.0035f * Math.Min(19, Math.Max(level - 80, 0)));
               
        LPC.LPCValue v1 = LPC.LPCValueFactory.CreateArray();
        v1.AsArray.Add(LPC.LPCValueFactory.Create(13));
        v1.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v1);
        
        LPC.LPCValue v2 = LPC.LPCValueFactory.CreateArray();
        v2.AsArray.Add(LPC.LPCValueFactory.Create(2978));
        v2.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v2);
        
        return ret;        
    }
    
    /// <summary>
    /// Builds a fixed list of seven {percent, content} mappings in rising percent order: 10, 25,
    /// 40, 55, 70, 85 and 99. Each mapping pairs a threshold with one L text, and nothing depends
    /// on input.
    /// </summary>
    private static System.Object CALC_INSECT_TALENT_DESC()
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateArray();
        
        int level = 10;
        string desc = L.CALC_INSECT_TALENT_DESC_1;
        LPC.LPCValue v1 = LPC.LPCValueFactory.CreateMapping();
        v1.AsMapping.Add("percent", LPC.LPCValueFactory.Create(level));
        v1.AsMapping.Add("content", LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(v1);
        
        level = 25;
        // string.Format with no arguments still parses its text. A literal brace in these L
        // strings must be doubled, and a {0} placeholder would throw FormatException. Entries 1,
        // 3, 5 and 7 are used as they are.
        desc = string.Format(L.CALC_INSECT_TALENT_DESC_2);
       LPC.LPCValue v2 = LPC.LPCValueFactory.CreateMapping();
        v2.AsMapping.Add("percent", LPC.LPCValueFactory.Create(level));
        v2.AsMapping.Add("content", LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(v2);
        
        level = 40;
       desc = L.CALC_INSECT_TALENT_DESC_3;
      LPC.LPCValue v3 = LPC.LPCValueFactory.CreateMapping();
        v3.AsMapping.Add("percent", LPC.LPCValueFactory.Create(level));
        v3.AsMapping.Add("content", LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(v3);
        
        level = 55;
       desc = string.Format(L.CALC_INSECT_TALENT_DESC_4);
      LPC.LPCValue v4 = LPC.LPCValueFactory.CreateMapping();
        v4.AsMapping.Add("percent", LPC.LPCValueFactory.Create(level));
        v4.AsMapping.Add("content", LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(v4);
        
        level = 70;
       desc = L.CALC_INSECT_TALENT_DESC_5;
      LPC.LPCValue v5 = LPC.LPCValueFactory.CreateMapping();
        v5.AsMapping.Add("percent", LPC.LPCValueFactory.Create(level));
        v5.AsMapping.Add("content", LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(v5);
        
        level = 85;
       desc = string.Format(L.CALC_INSECT_TALENT_DESC_6);
      LPC.LPCValue v6 = LPC.LPCValueFactory.CreateMapping();
        v6.AsMapping.Add("percent", LPC.LPCValueFactory.Create(level));
        v6.AsMapping.Add("content", LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(v6);
        
        level = 99;
       desc = L.CALC_INSECT_TALENT_DESC_7;
      LPC.LPCValue v7 = LPC.LPCValueFactory.CreateMapping();
        v7.AsMapping.Add("percent", LPC.LPCValueFactory.Create(level));
        v7.AsMapping.Add("content", LPC.LPCValueFactory.Create(desc));
        ret.AsArray.Add(v7);
        
        return ret;        
    }
    
    /// <summary>
    /// Returns two pairs whose amounts are both (int)(maxHp * inc), with level clamped to 0..99
    /// first.
    /// </summary>
    private static System.Object CALC_INSECT_TOXIC_SALIVA(int level, int user_level)
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateArray();
        
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
        level = Math.Min(99, Math.Max(0, level));
        
        float inc = (0.0015f * Math.Min(20, level)) + (0.0020f * Math.Min(20, Math.Max(level - 20, 0))) + (0.0025f * Math.Min(20, Math.Max(level - 40, 0))) + (0.0030f * Math.Min(20, Math.Max(level - 60, 0))) + (0.0035f * Math.Min(19, Math.Max(level - 80, 0)));
               
        LPC.LPCValue v1 = LPC.LPCValueFactory.CreateArray();
        v1.AsArray.Add(LPC.LPCValueFactory.Create(2866));
        v1.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v1);
        
        LPC.LPCValue v2 = LPC.LPCValueFactory.CreateArray();
        v2.AsArray.Add(LPC.LPCValueFactory.Create(2865));
        v2.AsArray.Add(LPC.LPCValueFactory.Create((int)(maxHp * inc)));
        ret.AsArray.Add(v2);
        
        return ret;        
    }
    
    /// <summary>
    /// Returns a {cost, tag} mapping for a gamble attempt count. It returns null when InstanceM has
    /// no gamble mapping or when times lies outside 2 to 7.
    /// </summary>
    private static System.Object CALC_INSTANCE_GAMBEL_COST(int times)
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateMapping();
        if(InstanceM.GetGambleCost() == null || !InstanceM.GetGambleCost().IsMapping)
        {
            return null;
        }
        
        // Only times 2 and 3 scale with this instance level.
        int instanceLv = InstanceM.GetGambleCost().AsMapping["level"].AsInt;
        
        int cost = 0;
        bool gappMode = OptionM.gappMode;
        string tag = string.Empty;
        
        // Times 2 and 3 scale with the instance level, so level 12 gives 1200 or 4800. Times 4 to
        // 7 are fixed. In gappMode they cost 150000, 450000, 950000 and 1950000, all tagged
        // CALC_INSTANCE_GAMBEL_COST_1; otherwise 15, 45, 95 and 195 with tags _3 to _6.
        if(times == 2)
        {
            cost = 100 * instanceLv;
            tag = L.CALC_INSTANCE_GAMBEL_COST_1;
        }
        else if(times == 3)
        {
            cost = 400 * instanceLv;
            tag = L.CALC_INSTANCE_GAMBEL_COST_2;
        }
        else if(times == 4)
        {
            cost = gappMode ? 150000 : 15;
            tag = gappMode ? L.CALC_INSTANCE_GAMBEL_COST_1 : L.CALC_INSTANCE_GAMBEL_COST_3;
        }
        else if(times == 5)
        {
            cost = gappMode ? 450000 : 45;
            tag = gappMode ? L.CALC_INSTANCE_GAMBEL_COST_1 : L.CALC_INSTANCE_GAMBEL_COST_4;
        }
        else if(times == 6)
        {
            cost = gappMode ? 950000 : 95;
            tag = gappMode ? L.CALC_INSTANCE_GAMBEL_COST_1 : L.CALC_INSTANCE_GAMBEL_COST_5;
        }
        else if(times == 7)
        {
            cost = gappMode ? 1950000 : 195;
            tag = gappMode ? L.CALC_INSTANCE_GAMBEL_COST_1 : L.CALC_INSTANCE_GAMBEL_COST_6;
        }
        else
        {
            ret = null;
        }
        
        // In the else branch ret is null and tag stays empty, so this check is what keeps the Add
        // calls from running on null. For times 2 or 3 with instance level 0, the cost is 0 and an
        // empty mapping comes back instead of null.
        if(!string.IsNullOrEmpty(tag) && cost > 0)
        {
            ret.AsMapping.Add("cost", LPC.LPCValueFactory.Create(cost));
            ret.AsMapping.Add("tag", LPC.LPCValueFactory.Create(tag));
        }
        
        return ret;
    }
    
    /// <summary>
    /// Returns an LPC array [type, cost] for the iCurNum-th mop-up. Counts 1 to 15 and 16 to 20
    /// charge "money" from COST functions of iInstanceLv. Counts 21 to 50 charge "gem" at a fixed
    /// COST constant per band.
    /// </summary>
    private static System.Object CALC_INSTANCE_MOP_UP_COST(int iCurNum, int iInstanceLv)
    {
        LPC.LPCValue ret = LPC.LPCValueFactory.CreateArray();
        
        string sType = "money";
        int cost = 0;
        if(iCurNum >= 1 && iCurNum <= 20)
        {
            sType = "money";
            if(iCurNum <= 15) { cost = COST.GetMopUpFrom_1_To_15(iInstanceLv); }
            else if(iCurNum <= 20) { cost = COST.GetMopUpFrom_16_To_20(iInstanceLv); }
        }
        else if(iCurNum >= 21 && iCurNum <= 25)
        {
            sType = "gem";
            cost = COST.MOP_UP_21_TO_25;
        }
        else if(iCurNum >= 26 && iCurNum <= 30)
        {
            sType = "gem";
            cost = COST.MOP_UP_26_TO_30;
        }
        else if(iCurNum >= 31 && iCurNum <= 35)
        {
            sType = "gem";
            cost = COST.MOP_UP_31_TO_35;
        }
        else if(iCurNum >= 36 && iCurNum <= 40)
        {
            sType = "gem";
            cost = COST.MOP_UP_36_TO_40;
        }
        else if(iCurNum >= 41 && iCurNum <= 50)
        {
            sType = "gem";
            cost = COST.MOP_UP_41_TO_50;
        }
        
        // Any iCurNum outside 1..50 matches no band and returns ["money", 0]. iCurNum 23 returns
        // ["gem", COST.MOP_UP_21_TO_25].
        ret.AsArray.Add(LPC.LPCValueFactory.Create(sType));
        ret.AsArray.Add(LPC.LPCValueFactory.Create(cost));
        
        return ret;
    }
    
    /// <summary>
    /// Returns the mop-up count limit for a VIP level: 15 at level 0, plus 5 per level up to level
    /// 7. Level 3 gives 30, and any level from 7 up gives 50. A negative level takes the formula
    /// branch and lowers the result, e.g. -2 gives 5.
    /// </summary>
    private static System.Object CALC_INSTANCE_MOP_UP_VIPNUM(int iVipLv)
    {
        int maxMopUpNum = 0;
        if(iVipLv == 0) { maxMopUpNum = 15; }
        else
        {
            maxMopUpNum = 15 + 5 * Math.Min(iVipLv, 7);
        }
        
        return maxMopUpNum;
    }
    
    /// <summary>
    /// Returns the gem cost of picking a chip. Suits 39, 40 and 41 cost 200 and suit 66 costs 150
    /// whatever their size. Every other suit is priced by its chip count from JigsawM.
    /// </summary>
    private static System.Object CALC_JIGSAW_PICK_GEM_COST(int suitID, int own)
    {
        if(suitID == 39 || suitID == 40 || suitID == 41)
        {
            return 200;
        }
        else if(suitID == 66)
        {
            return 150;
        }
        int chipNum = JigsawM.GetJigsawChipNum(suitID);
        switch(chipNum)
        {
        case 9: return COST.JIGSAW_PICK_GEM_COST_9;
        case 16: return COST.JIGSAW_PICK_GEM_COST_16;
        case 25: return COST.JIGSAW_PICK_GEM_COST_25;
        case 36: return COST.JIGSAW_PICK_GEM_COST_36;
        case 64: return COST.JIGSAW_PICK_GEM_COST_64;
        case 100: return COST.JIGSAW_PICK_GEM_COST_100;
        case 144: return COST.JIGSAW_PICK_GEM_COST_144;
        }
        
        // A chip count missing from the switch, such as 49 or 81, falls back to the 144-chip cost.
        return COST.JIGSAW_PICK_GEM_COST_144;
    }
    
    /// <summary>
    /// Returns 0 when times is 0. Any other times, negative included, gets the money cost for the
    /// suit's chip count, with no per-suit exceptions as in CALC_JIGSAW_PICK_GEM_COST.
    /// </summary>
    private static System.Object CALC_JIGSAW_PICK_MONEY_COST(int times, int suitID, int own)
    {
        if(times == 0) { return 0; }
        
        int chipNum = JigsawM.GetJigsawChipNum(suitID);
        switch(chipNum)
        {
        case 9: return COST.JIGSAW_PICK_MONEY_COST_9;
        case 16: return COST.JIGSAW_PICK_MONEY_COST_16;
        case 25: return COST.JIGSAW_PICK_MONEY_COST_25;
        case 36: return COST.JIGSAW_PICK_MONEY_COST_36;
        case 64: return COST.JIGSAW_PICK_MONEY_COST_64;
        case 100: return COST.JIGSAW_PICK_MONEY_COST_100;
        case 144: return COST.JIGSAW_PICK_MONEY_COST_144;
        }
        
        // Unlisted chip counts fall back to the 144-chip money cost, mirroring the gem cost
        // lookup.
        return COST.JIGSAW_PICK_MONEY_COST_144;
    }
    
    /// <summary>
    /// Joins one block of ten L strings chosen by own: 0 takes parts 1 to 10, 1 takes 11 to 20, and
    /// 2 or more takes 21 to 30. The three conditions exclude one another, so only one block is
    /// added. A negative own returns an empty string.
    /// </summary>
    private static System.Object CALC_JIGSAW_REWARD_SUIT_1(int own)
    {
        string desc = string.Empty;
        if(own == 0)
        {
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_1;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_2;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_3;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_4;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_5;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_6;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_7;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_8;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_9;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_10;
        }
        
        if(own == 1)
        {
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_11;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_12;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_13;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_14;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_15;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_16;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_17;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_18;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_19;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_20;
        }
        
        if(own >= 2)
        {
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_21;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_22;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_23;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_24;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_25;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_26;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_27;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_28;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_29;
            desc += L.CALC_JIGSAW_REWARD_SUIT_1_30;
        }
        
        return desc;
    }
    
    /// <summary>
    /// Follows the layout of CALC_JIGSAW_REWARD_SUIT_1 with blocks of thirteen. own 0 takes parts 1
    /// to 13, own 1 takes 14 to 26, and own 2 or more takes 27 to 39; a negative own returns an
    /// empty string.
    /// </summary>
    private static System.Object CALC_JIGSAW_REWARD_SUIT_10(int own)
    {
        string desc = string.Empty;
        if(own == 0)
        {
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_1;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_2;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_3;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_4;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_5;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_6;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_7;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_8;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_9;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_10;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_11;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_12;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_13;
        }
        
        if(own == 1)
        {
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_14;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_15;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_16;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_17;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_18;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_19;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_20;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_21;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_22;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_23;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_24;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_25;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_26;
        }
        
        if(own >= 2)
        {
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_27;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_28;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_29;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_30;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_31;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_32;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_33;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_34;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_35;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_36;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_37;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_38;
            desc += L.CALC_JIGSAW_REWARD_SUIT_10_39;
        }
        
        return desc;
    }
    
    /// <summary>
    /// Uses the same thirteen-part blocks over the CALC_JIGSAW_REWARD_SUIT_11 strings, selected by
    /// own as 0, 1, or 2 and above, with an empty string for a negative own.
    /// </summary>
    private static System.Object CALC_JIGSAW_REWARD_SUIT_11(int own)
    {
        string desc = string.Empty;
        if(own == 0)
        {
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_1;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_2;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_3;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_4;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_5;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_6;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_7;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_8;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_9;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_10;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_11;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_12;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_13;
        }
        
        if(own == 1)
        {
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_14;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_15;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_16;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_17;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_18;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_19;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_20;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_21;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_22;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_23;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_24;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_25;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_26;
        }
        
        if(own >= 2)
        {
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_27;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_28;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_29;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_30;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_31;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_32;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_33;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_34;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_35;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_36;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_37;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_38;
            desc += L.CALC_JIGSAW_REWARD_SUIT_11_39;
        }
        
        return desc;
    }


    /// <summary>
    /// The text of what an identify slot can give: the slot's prop (the blacksmith_identify row's
    /// {prop, value}) with the highest value it reaches on this equipment, scaled by its colour as
    /// CALC_IDENTIFY_MAX_VALUE scales it.
    /// </summary>
    private static System.Object GENERATE_IDENTIFY_EQUIP_PROPS(Property equip, LPC.LPCValue max)
    {
        Dictionary<string, string> equipDescTable = EquipM.GetDescTable(equip.GetClassID());
        int level = Convert.ToInt32(equipDescTable["level_request"]);
        int color = (int)CALC_IDENTIFY_EQUIP_COLOR(equip, level);
        // This repeats CALC_IDENTIFY_MAX_VALUE's integer scaling, so value 50 at colour 130 gives
        // 65 and the text reads as the prop string, a plus sign and 65. Changing one method
        // without the other makes the text disagree with the cap check.
        int value = max.AsMapping["value"].AsInt * color / 100;
        return string.Format("{0}+{1}", max.AsMapping["prop"].AsString, value);
    }
}
