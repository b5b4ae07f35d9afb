/*
 * Static formula methods on the partial ScriptM class, each turning parameters or live game state
 * into a cost, limit, rank, effect level or reward description. Results come back boxed as object,
 * either plain numbers or LPC arrays and mappings built with LPCValueFactory; CALC_EVOCATION_NEW
 * returns a string list. Item and pet formulas read dbase paths through Query; the reward lists
 * read holiday progress from ActivityM. CALC_EQUIP_MAX_DURABILITY uses the local helper
 * calc_equip_rank_effect, and CALC_EXTRA_PET_DIMENSIONS calls another formula by name through
 * Formula<int>.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
  /// <summary>
  /// Picks a COST constant by level bracket: level 1 alone, then ten-level bands up to 120, each
  /// band including its upper bound, so level 25 returns the 21-to-30 constant and level 30 still
  /// does.
  /// </summary>
  private static object CALC_ENCHANT_MATERIAL_MAX_NUM(int level)
  {
    if (level == 1)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_1;
    else if (level > 1 && level <= 10)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_2_TO_10;
    else if (level > 10 && level <= 20)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_11_TO_20;
    else if (level > 20 && level <= 30)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_21_TO_30;
    else if (level > 30 && level <= 40)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_31_TO_40;
    else if (level > 40 && level <= 50)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_41_TO_50;
    else if (level > 50 && level <= 60)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_51_TO_60;
    else if (level > 60 && level <= 70)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_61_TO_70;
    else if (level > 70 && level <= 80)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_71_TO_80;
    else if (level > 80 && level <= 90)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_81_TO_90;
    else if (level > 90 && level <= 100)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_91_TO_100;
    else if (level > 100 && level <= 110)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_101_TO_110;
    else if (level > 110 && level <= 120)
      return COST.ENCHANT_MATERIAL_MAX_COST_LV_111_TO_120;
    // Reached for level 0 or below and for levels above 120, so both ends take the 111-to-120
    // value.
    return COST.ENCHANT_MATERIAL_MAX_COST_LV_111_TO_120;
  }

  /// <summary>
  /// A null item costs 0; otherwise the cost is 60 per required level, so level_request 35 gives
  /// 2100.
  /// </summary>
  private static object CALC_ENCHASE_EQUIP_COST(Item equip_ob)
  {
    if (equip_ob == null)
      return 0;
    int equip_level = equip_ob.Query<int>("level_request");
    return 60 * equip_level;
  }

  /// <summary>
  /// Returns a two-element LPC array: index 0 is the cost of the next elite entry and index 1 is
  /// the remaining free count for the VIP level.
  /// </summary>
  private static object CALC_ENTER_INSTANCE_COST(int iVipLevel, int iFightedTimes)
  {
    LPCValue res = LPCValueFactory.CreateArray();
    int iActiveCost = 0;
    int iFreeTimes = 0;

    // VIP levels above 10 are clamped so they share the level 10 allowance in the switch below.
    if (iVipLevel > 10)
    {
      iVipLevel = 10;
    }

    // Only fight counts 3 to 7 carry a cost, taken from the constant numbered one higher than the
    // count; any other count leaves the cost at 0.
    switch (iFightedTimes)
    {
      case 3:
        iActiveCost = COST.ELITE_CHALLENGE_4; 
       break;
      case 4:
        iActiveCost = COST.ELITE_CHALLENGE_5; 
       break;
      case 5:
        iActiveCost = COST.ELITE_CHALLENGE_6; 
       break;
      case 6:
        iActiveCost = COST.ELITE_CHALLENGE_7; 
       break;
      case 7:
        iActiveCost = COST.ELITE_CHALLENGE_8; 
       break;
    }

    // The allowance is 4, 5, 6, 7 or 8 for VIP 3-4, 5-6, 7-8, 9 and 10, minus fights used; VIP
    // below 3 leaves 0, and the value goes negative past the allowance (VIP 3 with 6 fights gives
    // -2). Example: VIP 12 clamps to 10, 5 fights gives cost ELITE_CHALLENGE_6 and 3 free.
    switch (iVipLevel)
    {
      case 3:
      case 4:
        iFreeTimes = 4 - iFightedTimes; 
       break;
      case 5:
      case 6:
        iFreeTimes = 5 - iFightedTimes; 
       break;
      case 7:
      case 8:
        iFreeTimes = 6 - iFightedTimes; 
       break;
      case 9:
        iFreeTimes = 7 - iFightedTimes; 
       break;
      case 10:
        iFreeTimes = 8 - iFightedTimes; 
       break;
    }

    res.AsArray.Add(LPCValueFactory.Create(iActiveCost)); 
    res.AsArray.Add(LPCValueFactory.Create(iFreeTimes)); 

    return res;
  }

  private static object CALC_EQUIP_MAX_DURABILITY(Item item_ob, int args)
  {
    // A missing improvement mapping is replaced by an empty one so every stat lookup below falls
    // back to its default of 0.
    LPCValue times = item_ob.Query<LPCValue>("improvement");
    if (times == null)
      times = LPCValueFactory.CreateMapping();

    Dbase stat = new Dbase(times.AsMapping);
    // Infinite durability short-circuits with -1 before rank, level or type are read.
    if (stat.Query<int>("infinity_durability", 0) > 0)
      return -1;

    int level_request = item_ob.Query<int>("level_request");
    int rank = item_ob.QueryAttrib("rank", false);
    int rate_max_durability =
      stat.Query<int>("rate_max_durability", 0);
    int max_durability = stat.Query<int>("max_durability", 0);

    int base_type = item_ob.Query<int>("base_type", false);
    int multiplier;

    // Base types 1 and 3 use multiplier 8, types 2, 4, 5, 6, 8 and 9 use 6, and every other type
    // returns 0 durability.
    switch (base_type)
    {
      case 1:
      case 3:
        multiplier = 8;
        break;
      case 2:
      case 4:
      case 5:
      case 6:
      case 8:
      case 9:
        multiplier = 6;
        break;
      default:
        return 0;
    }

    // Integer arithmetic truncates at the division by 100; any rank outside 0 to 3 makes the rank
    // effect 0 and so the basic durability 0. Example: level_request 20, multiplier 6, rank 2
    // gives 100 * 6 * 130 / 100 = 780.
    int basic_durability = 0;
    basic_durability = (60 + 2 * level_request) * multiplier
      * calc_equip_rank_effect(rank) / 100;

    int bonus_durability = 0;
    // Kept scaled by 1000 so the following return can split it into the whole bonus and the
    // remainder passed to Sig.
    bonus_durability = basic_durability * rate_max_durability;

    // basic_durability * rate_max_durability is a per-mille bonus: dividing by 1000.0f gives the
    // fractional bonus, and Sig of the remainder is added before the floor. Example: level_request
    // 10, multiplier 8, rank 0 gives (60 + 20) * 8 * 100 / 100 = 640 basic; with rate 50, bonus is 32000,
    // so 640 + 32 + Sig(0) before flooring.
    return GameUtil.FormulaFloor(basic_durability + max_durability +
      bonus_durability / 1000.0f + GameUtil.Sig((bonus_durability % 1000)), 0);
  }

  /// <summary>
  /// Percentage multiplier for ranks 0 to 3 (100, 115, 130, 150); any other rank, including
  /// negative ones, yields 0.
  /// </summary>
  private static int calc_equip_rank_effect(int rank)
  {
    switch (rank)
    {
      case 0:
        return 100;
      case 1:
        return 115;
      case 2:
        return 130;
      case 3:
        return 150;
      default:
        return 0;
    }
  }

  /// <summary>
  /// Adds the totem enhancement stored for the item's equip position to the item's own rank; every
  /// failed lookup along the way returns the unmodified base rank.
  /// </summary>
  private static object CALC_EQUIP_RANK(Item item_ob, int args)
  {
    int base_rank;
    int total_rank;

    base_rank = item_ob.Query<int>("rank");
    total_rank = base_rank;

    String domain_address = item_ob.Query<string>("domain_address");
    // Only an empty address stops here; the address is then turned into a rid and the owning
    // object must still be found.
    if (domain_address == string.Empty)
      return base_rank;

    String rid = DomainAddress.GetRidByDomainAddress(domain_address);
    Property found_ob = Rid.FindObjectByRid(rid);
    if (found_ob == null)
      return base_rank;

    // The item must be equipment and currently equipped, because its position from move.GetPos is
    // the key into the totem mapping.
    if (!PropertyM.IsEquipment(item_ob))
      return base_rank;

    if (!item_ob.IsEquipped())
      return base_rank;

    string pos = item_ob.move.GetPos();

    LPCValue totem = null;
    // A User supplies its own totem; a Monster is resolved to the object named by its owner rid
    // and that object's totem is used; other property kinds leave totem null.
    if (found_ob is User)
    {
      totem = found_ob.dbase.Query("totem");
    }
    else if (found_ob is Monster)
    {
      string owner = found_ob.dbase.Query("owner").AsString;
      Property owner_ob = Rid.FindObjectByRid(owner);
      if (owner_ob != null)
      {
        totem = owner_ob.dbase.Query("totem");
      }
    }

    if (totem == null)
      return base_rank;

    LPCMapping mapping = totem.AsMapping;

    // The totem mapping is keyed by position string and its value is added as an int, so base rank
    // 2 with a totem entry of 1 at that position returns 3.
    if (!mapping.ContainsKey(pos))
      return base_rank;
    LPCValue enhance = mapping[pos];

    if (enhance == null)
      return base_rank;
    total_rank = base_rank + enhance.AsInt;

    return total_rank;
  }

  /// <summary>
  /// Piecewise linear percentage returned as a float: 100 plus 10 per rank up to 20, then 300 plus
  /// 15 per rank above 20 up to 60, then 900 plus 20 per rank above 60. Rank 20 gives 300, 21 gives
  /// 315 and 61 gives 920; negative ranks fall into the last branch.
  /// </summary>
  private static object CALC_EQUIP_RANK_EFFECT(int rank)
  {
    float result;

    if (rank >= 0 && rank <= 20)
      result = (float)(1 + 0.1 * rank) * 100;
    else if (rank >= 21 && rank <= 60)
      result = (float)(3 + 0.15 * (rank - 20)) * 100;
    else
      result = (float)(9 + 0.2 * (rank - 60)) * 100;

    return result;
  }

  /// <summary>
  /// Builds an array of mappings, each holding the unlock level and a prop array; scaled values use
  /// skill_level and show "?" until their unlock level is reached. The level 10 entry is held in
  /// slot_4 so its position depends on skill_level.
  /// </summary>
  private static object CALC_EVIL_BARON_PROP(int skill_level)
  {
    LPCValue slot_4 = null;
    LPCValue buff = LPCValueFactory.CreateArray();
    LPCArray skills = buff.AsArray;

    LPCValue prop;
    LPCValue skill_info;
    prop = LPCValueFactory.CreateArray();
    skill_info = LPCValueFactory.CreateMapping();
    // Example with skill_level 12: this entry gets 360, the level 6 entry gets 700 and the level
    // 11 entry gets 60.
    prop.AsArray.Add(LPCValueFactory.Create(25));     
    if (skill_level > 0)
      prop.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
    else
      prop.AsArray.Add(LPCValueFactory.Create("?"));
    skill_info.AsMapping.Add("level", LPCValueFactory.Create(1));
    skill_info.AsMapping.Add("prop", prop);
    skills.Add(skill_info); 

    prop = LPCValueFactory.CreateArray();
    skill_info = LPCValueFactory.CreateMapping();
    prop.AsArray.Add(LPCValueFactory.Create(2767));
    if (skill_level > 5) 
      prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 100));
    else 
      prop.AsArray.Add(LPCValueFactory.Create("?"));
    skill_info.AsMapping.Add("level", LPCValueFactory.Create(6)); 
    skill_info.AsMapping.Add("prop", prop);
    skills.Add(skill_info);

    prop = LPCValueFactory.CreateArray();
    skill_info = LPCValueFactory.CreateMapping();
    prop.AsArray.Add(LPCValueFactory.Create(4693));
    prop.AsArray.Add(LPCValueFactory.Create(200));
    prop.AsArray.Add(LPCValueFactory.Create(22090));
    prop.AsArray.Add(LPCValueFactory.Create(1));
    prop.AsArray.Add(LPCValueFactory.Create(1));
    skill_info.AsMapping.Add("level", LPCValueFactory.Create(10));
    skill_info.AsMapping.Add("prop", prop);
    slot_4 = skill_info;

    // Below level 11 the level 10 entry is placed right after the level 6 entry, giving the order
    // 1, 6, 10, 11, 15.
    if (skill_level < 11 && slot_4 != null) 
    {
      skills.Add(slot_4);
      slot_4 = null;
    }

    prop = LPCValueFactory.CreateArray();
    skill_info = LPCValueFactory.CreateMapping();
    prop.AsArray.Add(LPCValueFactory.Create(520));
    if (skill_level > 10) 
      prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
    else 
      prop.AsArray.Add(LPCValueFactory.Create("?"));
    skill_info.AsMapping.Add("level", LPCValueFactory.Create(11)); 
    skill_info.AsMapping.Add("prop", prop);
    skills.Add(skill_info);

    // Only skill levels 11 to 14 get here with slot_4 still set, placing the level 10 entry after
    // the level 11 one; from level 15 on it is never added and the level 15 entry, which differs
    // only in its last prop value, stands alone.
    if (skill_level < 15 && slot_4 != null) 
    {
      skills.Add(slot_4);
      slot_4 = null;
    }

    prop = LPCValueFactory.CreateArray();
    skill_info = LPCValueFactory.CreateMapping();
    prop.AsArray.Add(LPCValueFactory.Create(4693));
    prop.AsArray.Add(LPCValueFactory.Create(200));
    prop.AsArray.Add(LPCValueFactory.Create(22090));
    prop.AsArray.Add(LPCValueFactory.Create(1));
    prop.AsArray.Add(LPCValueFactory.Create(2));
    skill_info.AsMapping.Add("level", LPCValueFactory.Create(15));
    skill_info.AsMapping.Add("prop", prop);
    skills.Add(skill_info);

    return buff;
  }

  /// <summary>
  /// White ("sp") collection is free at count 0 and otherwise costs the white constant. Blue
  /// ("bsp") returns -1 below VIP 1 even at count 0, since that test comes first. "gsp" and unknown
  /// types return 0.
  /// </summary>
  private static object CALC_EVOCATION_COST(string strType, int iCurNum,
    int iVipLv)
  {
    int iCost = 0;

    if (strType == "sp")
    {
      if (iCurNum == 0)
        iCost = 0;
      else
        iCost = COST.COLLECT_1_WHITE_SOUL;
    }
    else if (strType == "bsp")
    {
      if (iVipLv < 1)
        iCost = -1;
      else if (iCurNum == 0)
        iCost = 0;
      else
        iCost = COST.COLLECT_1_BLUE_SOUL;
    }
    else if (strType == "gsp")
    {
    }

    return iCost;
  }

  /// <summary>
  /// Same branching as CALC_EVOCATION_COST, but using the FASTER cost constants.
  /// </summary>
  private static object CALC_FASTER_EVOCATION_COST(string strType, int iCurNum,
    int iVipLv)
  {
    int iCost = 0;

    if (strType == "sp")
    {
      if (iCurNum == 0)
        iCost = 0;
      else
        iCost = COST.FASTER_COLLECT_1_WHITE_SOUL;
    }
    else if (strType == "bsp")
    {
      if (iVipLv < 1)
        iCost = -1;
      else if (iCurNum == 0)
        iCost = 0;
      else
        iCost = COST.FASTER_COLLECT_1_BLUE_SOUL;
    }
    else if (strType == "gsp")
    {
    }

    return iCost;
  }

  /// <summary>
  /// Bands a count into effect levels: up to 3 (including negatives) gives 0, 4 to 6 gives 1, 7 to
  /// 11 gives 2 and 12 or more gives 3, so 8 yields 2.
  /// </summary>
  private static object CALC_EVOCATION_EFFECT(int iNum)
  {
    int iEffectLv = 0;
    if (iNum <= 3)
      iEffectLv = 0;
    else if (iNum >= 4 && iNum <= 6)
      iEffectLv = 1;
    else if (iNum >= 7 && iNum <= 11)
      iEffectLv = 2;
    else
      iEffectLv = 3;
    return iEffectLv;
  }

  /// <summary>
  /// Returns the same five localized lines, entries 28 to 32 in order, each prefixed with the same
  /// bracketed tag.
  /// </summary>
  private static List<string> CALC_EVOCATION_NEW(bool vip, bool wfree, bool bfree)
  {
    List<string> result = new List<string>();
    result.Add("[e4751b]" + L.Evocation_New_28);
    result.Add("[e4751b]" + L.Evocation_New_29);
    result.Add("[e4751b]" + L.Evocation_New_30);
    result.Add("[e4751b]" + L.Evocation_New_31);
    result.Add("[e4751b]" + L.Evocation_New_32);

    return result;
  }

  private static object CALC_EVOCATION_TOP_COST(string strType)
  {
    // The initial 0xF (15) is what "gsp" and any unrecognized type return.
    int iCost = 0xF;

    if (strType == "sp")
      iCost = COST.COLLECT_WHITE_SOUL_SPEED_UP;
    else if (strType == "bsp")
      iCost = COST.COLLECT_BLUE_SOUL_SPEED_UP;
    else if (strType == "gsp")
    {
    }

    return iCost;
  }

  private static object CALC_FASTER_EVOCATION_TOP_COST(string strType)
  {
    // Same defaulting as CALC_EVOCATION_TOP_COST, with the FASTER speed-up constants for "sp" and
    // "bsp".
    int iCost = 0xF;

    if (strType == "sp")
      iCost = COST.FASTER_COLLECT_WHITE_SOUL_SPEED_UP;
    else if (strType == "bsp")
      iCost = COST.FASTER_COLLECT_BLUE_SOUL_SPEED_UP;
    else if (strType == "gsp")
    {
    }

    return iCost;
  }

  private static object CALC_EVOCATION_UP_COST(string strType, int iCurNum)
  {
    // The count-based default survives only for "gsp" and unknown types (count 3 gives 1300); "sp"
    // and "bsp" replace it with fixed constants that ignore iCurNum.
    int iCost = 1000 + 100 * iCurNum;

    if (strType == "sp")
      iCost = COST.COLLECT_WHITE_SOUL_GLOW_UP;
    else if (strType == "bsp")
      iCost = COST.COLLECT_BLUE_SOUL_GLOW_UP;
    else if (strType == "gsp")
    {
    }

    return iCost;
  }

  private static object CALC_FASTER_EVOCATION_UP_COST(string strType, int iCurNum)
  {
    // Same rule as CALC_EVOCATION_UP_COST, but "sp" and "bsp" use the FASTER glow-up constants.
    int iCost = 1000 + 100 * iCurNum;

    if (strType == "sp")
      iCost = COST.FASTER_COLLECT_WHITE_SOUL_GLOW_UP;
    else if (strType == "bsp")
      iCost = COST.FASTER_COLLECT_BLUE_SOUL_GLOW_UP;
    else if (strType == "gsp")
    {
    }

    return iCost;
  }

  private static object CALC_EXCHANGE_CODE_REWARD()
  {
    // Single reward entry whose description joins three localized strings with no separator.
    LPCValue result = LPCValueFactory.CreateArray();
    string str = string.Empty;
    str += L.CALC_EXCHANGE_CODE_REWARD_1;
    str += L.CALC_EXCHANGE_CODE_REWARD_2;
    str += L.CALC_EXCHANGE_CODE_REWARD_3;
    LPCValue map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("type", LPCValueFactory.Create("item"));
    map.AsMapping.Add("icon", LPCValueFactory.Create("40517"));
    map.AsMapping.Add("desc", LPCValueFactory.Create(str));
    result.AsArray.Add(map);
    return result;
  }

  private static object CALC_EXPEND_GROWTH_POINT(int BookLevel, Property pet)
  {
    // A null pet needs 0 points.
    if (pet == null) 
      return 0;
    int skillpoint = 0;
    // Sums the current level of every skill the pet has.
    foreach (int id in pet.skill.GetAllSkills().Keys)
    {
      skillpoint += pet.GetSkill(id);
    }
    // Book level k needs k * skillpoint - (8k - 4) points, floored at 0; with 10 skill points,
    // level 3 needs 30 - 20 = 10. The list indexer throws for BookLevel outside 1 to 5.
    List<int> needGrowthPoints = new List<int> {
      System.Math.Max(0, skillpoint - 4),
      (int)System.Math.Ceiling((double)System.Math.Max(0, (skillpoint * 2) - 12)),
      System.Math.Max(0, (skillpoint * 3) - 20),
      System.Math.Max(0, (skillpoint * 4) - 28),
      System.Math.Max(0, (skillpoint * 5) - 36)
    };

    return needGrowthPoints[BookLevel - 1];
  }

  private static object CALC_EXTRA_PET_DIMENSIONS(Property pet, String dimension)
  {
    // Starts from the stored improvement for the dimension, then adds a skill bonus and removes
    // the growth_addon and ex_skills contributions.
    int improvement = 0;
    improvement += pet.Query<int>("improvement/" + dimension);

    LPCValue oskill = pet.Query("improvement/skill_" + dimension);

    //检查对于相应属性的技能，并计算其附加值
    if (oskill != null && oskill.IsMapping && oskill.AsMapping.ContainsKey("value"))
    {
      LPCValue bonus = oskill.AsMapping["value"];
      int skillId = oskill.AsMapping["skill_id"].AsInt;

      // The bonus is scaled by a percentage from CALC_SKILL_POWER_CO at the skill's fixed level,
      // with integer division: bonus 20 at coefficient 150 adds 30.
      improvement += bonus.AsInt *
        Formula<int>("CALC_SKILL_POWER_CO", pet.GetFixedSkill(skillId))
        / 100;
    }

    LPCValue addon = pet.Query("growth_addon");

    //这里减去的是由神兽附加上的属性
    if (addon != null && addon.IsMapping && addon.AsMapping.ContainsKey(dimension))
      improvement -= addon.AsMapping[dimension].AsInt;

    // Applies only when the pet's rid differs from the current user's and its color is 195; it
    // reads the ex_skills entry under integer key 1.
    if (pet.GetRid() != ME.user.GetRid() && pet.Query<int>("color") == 195
      && pet.Query("ex_skills") != null)
    {
      int skillLevel = pet.Query("ex_skills").AsMapping[1].AsInt;
      switch (dimension)
      {
        // The deductions step up by one every ten levels, starting at level 1 for str, 2 for int,
        // 3 for vit and 4 for dex; skill level 12 removes 2, 2, 1 and 1.
        case "str":
          if (skillLevel > 0)
            improvement -= (skillLevel + 9) / 10;
          break;
        case "int":
          if (skillLevel > 1)
            improvement -= (skillLevel + 8) / 10;
          break;
        case "vit":
          if (skillLevel > 2)
            improvement -= (skillLevel + 7) / 10;
          break;
        case "dex":
          if (skillLevel > 3)
            improvement -= (skillLevel + 6) / 10;
          break;
        default:
          break;
      }
    }

    // Same deduction for color 197, reading the ex_skills entry under integer key 20; a pet has
    // one color, so at most one of the two blocks applies.
    if (pet.GetRid() != ME.user.GetRid() && pet.Query<int>("color") == 197
      && pet.Query("ex_skills") != null)
    {
      int skillLevel = pet.Query("ex_skills").AsMapping[20].AsInt;
      switch (dimension)
      {
        case "str":
          if (skillLevel > 0)
            improvement -= (skillLevel + 9) / 10;
          break;
        case "int":
          if (skillLevel > 1)
            improvement -= (skillLevel + 8) / 10;
          break;
        case "vit":
          if (skillLevel > 2)
            improvement -= (skillLevel + 7) / 10;
          break;
        case "dex":
          if (skillLevel > 3)
            improvement -= (skillLevel + 6) / 10;
          break;
        default:
          break;
      }
    }

    return improvement;
  }

  private static object CALC_FBREQUEST_REWARD()
  {
    // Four reward entries sharing one icon and no "type" key; the first three carry one localized
    // string each, the last joins eight.
    LPCValue result = LPCValueFactory.CreateArray();

    LPCValue map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("icon", LPCValueFactory.Create("60037"));
    map.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_FBREQUEST_REWARD_1));
    result.AsArray.Add(map);

    map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("icon", LPCValueFactory.Create("60037"));
    map.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_FBREQUEST_REWARD_2));
    result.AsArray.Add(map);

    map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("icon", LPCValueFactory.Create("60037"));
    map.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_FBREQUEST_REWARD_3));
    result.AsArray.Add(map);

    map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("icon", LPCValueFactory.Create("60037"));
    string desc = L.CALC_FBREQUEST_REWARD_4;
    desc += L.CALC_FBREQUEST_REWARD_5;
    desc += L.CALC_FBREQUEST_REWARD_6;
    desc += L.CALC_FBREQUEST_REWARD_7;
    desc += L.CALC_FBREQUEST_REWARD_8;
    desc += L.CALC_FBREQUEST_REWARD_9;
    desc += L.CALC_FBREQUEST_REWARD_10;
    desc += L.CALC_FBREQUEST_REWARD_11;
    map.AsMapping.Add("desc", LPCValueFactory.Create(desc));
    result.AsArray.Add(map);

    return result;
  }

  private static object CALC_FEEDBACK_ACTIVITY_REWARD()
  {
    // Six entries, one per holiday index 0 to 5, each with id equal to index plus one and VIP
    // thresholds 3, 5, 7, 8, 9 and 10.
    LPCValue result = LPCValueFactory.CreateArray();

    bool check_finished = ActivityM.GetHolidayFinished(0);
    bool check_delivery = ActivityM.GetHolidayFBBonus(0);
    string str = string.Empty;

    // The first text set is used only when the holiday is both finished and its bonus flag is set;
    // otherwise the alternative set is shown. Each description is three strings, a newline, then
    // three more.
    if (check_finished && check_delivery)
    {
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_1;
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_2;
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_3;
      str += "\n";
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_4;
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_5;
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_6;
    }
    else
    {
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_7;
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_8;
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_9;
      str += "\n";
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_10;
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_11;
      str += L.CALC_FEEDBACK_ACTIVITY_REWARD_12;
    }

    LPCValue map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("id", LPCValueFactory.Create(1));
    map.AsMapping.Add("type", LPCValueFactory.Create("item"));
    map.AsMapping.Add("icon", LPCValueFactory.Create("60020"));
    map.AsMapping.Add("desc", LPCValueFactory.Create(str));
    map.AsMapping.Add("vip", LPCValueFactory.Create(3));
    result.AsArray.Add(map);

    bool check1_finished = ActivityM.GetHolidayFinished(1);
    bool check1_delivery = ActivityM.GetHolidayFBBonus(1);
    string str1 = string.Empty;

    if (check1_finished && check1_delivery)
    {
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_13;
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_14;
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_15;
      str1 += "\n";
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_16;
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_17;
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_18;
    }
    else
    {
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_19;
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_20;
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_21;
      str1 += "\n";
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_22;
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_23;
      str1 += L.CALC_FEEDBACK_ACTIVITY_REWARD_24;
    }

    map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("id", LPCValueFactory.Create(2));
    map.AsMapping.Add("type", LPCValueFactory.Create("item"));
    map.AsMapping.Add("icon", LPCValueFactory.Create("60020"));
    map.AsMapping.Add("desc", LPCValueFactory.Create(str1));
    map.AsMapping.Add("vip", LPCValueFactory.Create(5));
    result.AsArray.Add(map);

    bool check2_finished = ActivityM.GetHolidayFinished(2);
    bool check2_delivery = ActivityM.GetHolidayFBBonus(2);
    string str2 = string.Empty;

    if (check2_finished && check2_delivery)
    {
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_25;
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_26;
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_27;
      str2 += "\n";
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_28;
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_29;
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_30;
    }
    else
    {
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_31;
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_32;
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_33;
      str2 += "\n";
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_34;
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_35;
      str2 += L.CALC_FEEDBACK_ACTIVITY_REWARD_36;
    }

    map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("id", LPCValueFactory.Create(3));
    map.AsMapping.Add("type", LPCValueFactory.Create("item"));
    map.AsMapping.Add("icon", LPCValueFactory.Create("60020"));
    map.AsMapping.Add("desc", LPCValueFactory.Create(str2));
    map.AsMapping.Add("vip", LPCValueFactory.Create(7));
    result.AsArray.Add(map);

    bool check3_finished = ActivityM.GetHolidayFinished(3);
    bool check3_delivery = ActivityM.GetHolidayFBBonus(3);
    string str3 = string.Empty;

    if (check3_finished && check3_delivery)
    {
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_37;
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_38;
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_39;
      str3 += "\n";
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_40;
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_41;
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_42;
    }
    else
    {
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_43;
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_44;
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_45;
      str3 += "\n";
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_46;
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_47;
      str3 += L.CALC_FEEDBACK_ACTIVITY_REWARD_48;
    }

    map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("id", LPCValueFactory.Create(4));
    map.AsMapping.Add("type", LPCValueFactory.Create("item"));
    map.AsMapping.Add("icon", LPCValueFactory.Create("60020"));
    map.AsMapping.Add("desc", LPCValueFactory.Create(str3));
    map.AsMapping.Add("vip", LPCValueFactory.Create(8));
    result.AsArray.Add(map);

    bool check4_finished = ActivityM.GetHolidayFinished(4);
    bool check4_delivery = ActivityM.GetHolidayFBBonus(4);
    string str4 = string.Empty;

    if (check4_finished && check4_delivery)
    {
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_49;
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_50;
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_51;
      str4 += "\n";
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_52;
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_53;
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_54;
    }
    else
    {
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_55;
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_56;
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_57;
      str4 += "\n";
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_58;
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_59;
      str4 += L.CALC_FEEDBACK_ACTIVITY_REWARD_60;
    }

    map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("id", LPCValueFactory.Create(5));
    map.AsMapping.Add("type", LPCValueFactory.Create("item"));
    map.AsMapping.Add("icon", LPCValueFactory.Create("60020"));
    map.AsMapping.Add("desc", LPCValueFactory.Create(str4));
    map.AsMapping.Add("vip", LPCValueFactory.Create(9));
    result.AsArray.Add(map);

    bool check5_finished = ActivityM.GetHolidayFinished(5);
    bool check5_delivery = ActivityM.GetHolidayFBBonus(5);
    string str5 = string.Empty;

    // The last holiday's texts carry only two strings after the newline in both branches.
    if (check5_finished && check5_delivery)
    {
      str5 += L.CALC_FEEDBACK_ACTIVITY_REWARD_61;
      str5 += L.CALC_FEEDBACK_ACTIVITY_REWARD_62;
      str5 += L.CALC_FEEDBACK_ACTIVITY_REWARD_63;
      str5 += "\n";
      str5 += L.CALC_FEEDBACK_ACTIVITY_REWARD_64;
      str5 += L.CALC_FEEDBACK_ACTIVITY_REWARD_65;
    }
    else
    {
      str5 += L.CALC_FEEDBACK_ACTIVITY_REWARD_66;
      str5 += L.CALC_FEEDBACK_ACTIVITY_REWARD_67;
      str5 += L.CALC_FEEDBACK_ACTIVITY_REWARD_68;
      str5 += "\n";
      str5 += L.CALC_FEEDBACK_ACTIVITY_REWARD_69;
      str5 += L.CALC_FEEDBACK_ACTIVITY_REWARD_70;
    }

    map = LPCValueFactory.CreateMapping();
    map.AsMapping.Add("id", LPCValueFactory.Create(6));
    map.AsMapping.Add("type", LPCValueFactory.Create("item"));
    map.AsMapping.Add("icon", LPCValueFactory.Create("60020"));
    map.AsMapping.Add("desc", LPCValueFactory.Create(str5));
    map.AsMapping.Add("vip", LPCValueFactory.Create(10));
    result.AsArray.Add(map);

    return result;
  }
}
