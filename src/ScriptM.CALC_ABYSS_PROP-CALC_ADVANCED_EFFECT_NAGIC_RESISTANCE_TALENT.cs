/*
 * Builds game tables as LPC values (arrays, mappings or plain ints) from int arguments and, in
 * some methods, from the current user or a lineage level. CALC_ABYSS_PROP assembles a
 * level-ordered list of property entries for a skill level. The talent methods and
 * CALC_ACCURACY_CHANGE all scale from Formula<int>("CALC_LEVEL_MAX_HP", …). The property ids the
 * talent methods emit (10, 25, 26, 2768) also appear in CALC_ABYSS_PROP. Prices come from COST
 * constants, and reward text comes from the localized L strings. None of these methods writes to
 * any field, so each call depends only on its arguments and the state it reads.
 */
using UnityEngine;
using System;
using Logic.LPC;

public partial class ScriptM {

  /// <summary>
  /// Returns an array of mappings, each holding a "level" int and a "prop" array. Regular entries
  /// are added in level order; their prop is a property id plus either a value that grows with
  /// skill_level past the entry's threshold or the string "?" when skill_level has not passed it.
  /// Five-value entries are parked in ret and added only by the checks that follow them. Those
  /// checks decide whether each five-value entry appears, in order or after the next regular entry,
  /// or not at all.
  /// </summary>
  static private object CALC_ABYSS_PROP(int skill_level) {
    LPCValue ret = null;
    // temp_prop3 is the value returned at the end, and prop_list2 is its array view, so every Add
    // on prop_list2 fills the result.
    LPCValue temp_prop3 = LPCValueFactory.CreateArray();
    LPCArray prop_list2 = temp_prop3.AsArray;
    {
      LPCValue temp_prop6 = LPCValueFactory.CreateArray();
      LPCValue temp_unit0 = LPCValueFactory.CreateMapping();

      temp_prop6.AsArray.Add(LPCValueFactory.Create(25));

      // The prop's first element is the property id and the second is the amount; level-1 entries
      // scale from the first skill level. For example, skill_level 4 stores 4 * 30 = 120, while 0
      // or a negative level stores "?".
      if (skill_level > 0) {
        temp_prop6.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
      }
      else {
        temp_prop6.AsArray.Add(LPCValueFactory.Create("?"));
      }

      temp_unit0.AsMapping.Add("level", LPCValueFactory.Create(1));
      temp_unit0.AsMapping.Add("prop", temp_prop6);
      prop_list2.Add(temp_unit0);
    }

    {
      LPCValue temp_prop7 = LPCValueFactory.CreateArray();
      LPCValue temp_unit1 = LPCValueFactory.CreateMapping();

      temp_prop7.AsArray.Add(LPCValueFactory.Create(26));

      if (skill_level > 0) {
        temp_prop7.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
      }
      else {
        temp_prop7.AsArray.Add(LPCValueFactory.Create("?"));
      }

      temp_unit1.AsMapping.Add("level", LPCValueFactory.Create(1));
      temp_unit1.AsMapping.Add("prop", temp_prop7);
      prop_list2.Add(temp_unit1);
    }

    {
      LPCValue temp_prop8 = LPCValueFactory.CreateArray();
      LPCValue temp_unit2 = LPCValueFactory.CreateMapping();

      temp_prop8.AsArray.Add(LPCValueFactory.Create(10));

      // Later thresholds subtract the previous band. Skill_level 7 gives (7 - 5) * 30 = 60 for
      // this level-6 entry, while skill_level 5 still gives "?".
      if (skill_level > 5) {
        temp_prop8.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
      }
      else {
        temp_prop8.AsArray.Add(LPCValueFactory.Create("?"));
      }

      temp_unit2.AsMapping.Add("level", LPCValueFactory.Create(6));
      temp_unit2.AsMapping.Add("prop", temp_prop8);
      prop_list2.Add(temp_unit2);
    }

    {
      LPCValue temp_prop9 = LPCValueFactory.CreateArray();
      LPCValue temp_unit3 = LPCValueFactory.CreateMapping();

      // In every five-value prop only the last number changes, counting from 1 at level 10 up to 9
      // at level 50.
      temp_prop9.AsArray.Add(LPCValueFactory.Create(4693));
      temp_prop9.AsArray.Add(LPCValueFactory.Create(200));
      temp_prop9.AsArray.Add(LPCValueFactory.Create(22016));
      temp_prop9.AsArray.Add(LPCValueFactory.Create(1));
      temp_prop9.AsArray.Add(LPCValueFactory.Create(1));

      temp_unit3.AsMapping.Add("level", LPCValueFactory.Create(10));
      temp_unit3.AsMapping.Add("prop", temp_prop9);
      // This entry is not added to the list yet; ret holds it until the checks below place it or
      // drop it.
      ret = temp_unit3;
    }

    // Adds the pending entry in level order when skill_level is at most its level (skill_level <
    // level + 1). Otherwise ret stays set and the next check, after the following regular entry,
    // gets a second chance.
    if (skill_level  < 11 && ret != null) {
      prop_list2.Add(ret);
      ret = null;
    }

    {
      LPCValue temp_prop10 = LPCValueFactory.CreateArray();
      LPCValue temp_unit4 = LPCValueFactory.CreateMapping();

      temp_prop10.AsArray.Add(LPCValueFactory.Create(2768));

      if (skill_level > 10) {
        temp_prop10.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 45));
      }
      else {
        temp_prop10.AsArray.Add(LPCValueFactory.Create("?"));
      }

      temp_unit4.AsMapping.Add("level", LPCValueFactory.Create(11));
      temp_unit4.AsMapping.Add("prop", temp_prop10);
      prop_list2.Add(temp_unit4);
    }

    // This is the second chance for the level-10 entry: with skill_level 11 to 14 it lands after
    // the level-11 entry. At 15 or more the check fails and the block below overwrites ret, so the
    // level-10 entry is dropped. The same two-step pattern repeats for every later five-value
    // entry.
    if (skill_level < 15 && ret != null) {
      prop_list2.Add(ret);
      ret = null;
    }

    {
      LPCValue temp_prop11 = LPCValueFactory.CreateArray();
      LPCValue temp_unit5 = LPCValueFactory.CreateMapping();

      temp_prop11.AsArray.Add(LPCValueFactory.Create(4693));
      temp_prop11.AsArray.Add(LPCValueFactory.Create(200));
      temp_prop11.AsArray.Add(LPCValueFactory.Create(22016));
      temp_prop11.AsArray.Add(LPCValueFactory.Create(1));
      temp_prop11.AsArray.Add(LPCValueFactory.Create(2));

      temp_unit5.AsMapping.Add("level", LPCValueFactory.Create(15));
      temp_unit5.AsMapping.Add("prop", temp_prop11);
      ret = temp_unit5;
    }

    // Trace for skill_level 16: level-10 is dropped, level-15 fails this check, the level-16 entry
    // is added, then the check below adds level-15 after it, and level-20 goes in order because 16
    // < 21.
    if (skill_level < 16 && ret != null) {
      prop_list2.Add(ret);
      ret = null;
    }

    {
      LPCValue temp_prop12 = LPCValueFactory.CreateArray();
      LPCValue temp_unit6 = LPCValueFactory.CreateMapping();

      temp_prop12.AsArray.Add(LPCValueFactory.Create(520));

      if (skill_level > 15) {
        // Skill_level 18 gives (18 - 15) * 20 = 60 for id 520; this band uses 20 per level instead
        // of 30.
        temp_prop12.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 20));
      }
      else {
        temp_prop12.AsArray.Add(LPCValueFactory.Create("?"));
      }

      temp_unit6.AsMapping.Add("level", LPCValueFactory.Create(16));
      temp_unit6.AsMapping.Add("prop", temp_prop12);
      prop_list2.Add(temp_unit6);
    }

    if (skill_level < 20 && ret != null) {
      prop_list2.Add(ret);
      ret = null;
    }

    {
      LPCValue temp_prop13 = LPCValueFactory.CreateArray();
      LPCValue temp_unit7 = LPCValueFactory.CreateMapping();

      temp_prop13.AsArray.Add(LPCValueFactory.Create(4693));
      temp_prop13.AsArray.Add(LPCValueFactory.Create(200));
      temp_prop13.AsArray.Add(LPCValueFactory.Create(22016));
      temp_prop13.AsArray.Add(LPCValueFactory.Create(1));
      temp_prop13.AsArray.Add(LPCValueFactory.Create(3));

      temp_unit7.AsMapping.Add("level", LPCValueFactory.Create(20));
      temp_unit7.AsMapping.Add("prop", temp_prop13);
      ret = temp_unit7;
    }

    if (skill_level < 21 && ret != null) {
      prop_list2.Add(ret);
      ret = null;
    }

    // From here on, each pair of entries is built only when GetLineageMaxLevel(9) reaches the
    // pair's top level. If the gate fails while ret still holds an earlier five-value entry, no
    // later code adds it, and it is missing from the result.
    if (Logic.LineageM.GetLineageMaxLevel(9) >= 25) {
      {
        LPCValue temp_prop14 = LPCValueFactory.CreateArray();
        LPCValue temp_unit8 = LPCValueFactory.CreateMapping();

        temp_prop14.AsArray.Add(LPCValueFactory.Create(2795));

        if (skill_level > 20) {
          temp_prop14.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
        }
        else {
          temp_prop14.AsArray.Add(LPCValueFactory.Create("?"));
        }

        temp_unit8.AsMapping.Add("level", LPCValueFactory.Create(21));
        temp_unit8.AsMapping.Add("prop", temp_prop14);
        prop_list2.Add(temp_unit8);
      }

      // With the gate passed and skill_level 21 to 24, the level-20 entry pending since the check
      // above is placed here, after the level-21 entry.
      if (skill_level < 25 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }

      {
        LPCValue temp_prop15 = LPCValueFactory.CreateArray();
        LPCValue temp_unit9 = LPCValueFactory.CreateMapping();

        temp_prop15.AsArray.Add(LPCValueFactory.Create(4693));
        temp_prop15.AsArray.Add(LPCValueFactory.Create(200));
        temp_prop15.AsArray.Add(LPCValueFactory.Create(22016));
        temp_prop15.AsArray.Add(LPCValueFactory.Create(1));
        temp_prop15.AsArray.Add(LPCValueFactory.Create(4));

        temp_unit9.AsMapping.Add("level", LPCValueFactory.Create(25));
        temp_unit9.AsMapping.Add("prop", temp_prop15);
        ret = temp_unit9;
      }

      if (skill_level < 26 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }
    }

    if (Logic.LineageM.GetLineageMaxLevel(9) >= 30) {
      {
        LPCValue temp_prop16 = LPCValueFactory.CreateArray();
        LPCValue temp_unit10 = LPCValueFactory.CreateMapping();

        temp_prop16.AsArray.Add(LPCValueFactory.Create(2796));

        if (skill_level > 25) {
          temp_prop16.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
        }
        else {
          temp_prop16.AsArray.Add(LPCValueFactory.Create("?"));
        }

        temp_unit10.AsMapping.Add("level", LPCValueFactory.Create(26));
        temp_unit10.AsMapping.Add("prop", temp_prop16);
        prop_list2.Add(temp_unit10);
      }

      if (skill_level < 30 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }

      {
        LPCValue temp_prop17 = LPCValueFactory.CreateArray();
        LPCValue temp_unit11 = LPCValueFactory.CreateMapping();

        temp_prop17.AsArray.Add(LPCValueFactory.Create(4693));
        temp_prop17.AsArray.Add(LPCValueFactory.Create(200));
        temp_prop17.AsArray.Add(LPCValueFactory.Create(22016));
        temp_prop17.AsArray.Add(LPCValueFactory.Create(1));
        temp_prop17.AsArray.Add(LPCValueFactory.Create(5));

        temp_unit11.AsMapping.Add("level", LPCValueFactory.Create(30));
        temp_unit11.AsMapping.Add("prop", temp_prop17);
        ret = temp_unit11;
      }

      if (skill_level < 31 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }
    }

    if (Logic.LineageM.GetLineageMaxLevel(9) >= 35) {
      {
        LPCValue temp_prop18 = LPCValueFactory.CreateArray();
        LPCValue temp_unit12 = LPCValueFactory.CreateMapping();

        temp_prop18.AsArray.Add(LPCValueFactory.Create(2866));

        if (skill_level > 30) {
          temp_prop18.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 30));
        }
        else {
          temp_prop18.AsArray.Add(LPCValueFactory.Create("?"));
        }

        temp_unit12.AsMapping.Add("level", LPCValueFactory.Create(31));
        temp_unit12.AsMapping.Add("prop", temp_prop18);
        prop_list2.Add(temp_unit12);
      }

      if (skill_level < 35 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }

      {
        LPCValue temp_prop19 = LPCValueFactory.CreateArray();
        LPCValue temp_unit13 = LPCValueFactory.CreateMapping();

        temp_prop19.AsArray.Add(LPCValueFactory.Create(4693));
        temp_prop19.AsArray.Add(LPCValueFactory.Create(200));
        temp_prop19.AsArray.Add(LPCValueFactory.Create(22016));
        temp_prop19.AsArray.Add(LPCValueFactory.Create(1));
        temp_prop19.AsArray.Add(LPCValueFactory.Create(6));

        temp_unit13.AsMapping.Add("level", LPCValueFactory.Create(35));
        temp_unit13.AsMapping.Add("prop", temp_prop19);
        ret = temp_unit13;
      }

      if (skill_level < 36 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }
    }

    if (Logic.LineageM.GetLineageMaxLevel(9) >= 40) {
      {
        LPCValue temp_prop20 = LPCValueFactory.CreateArray();
        LPCValue temp_unit14 = LPCValueFactory.CreateMapping();

        temp_prop20.AsArray.Add(LPCValueFactory.Create(2865));

        if (skill_level > 35) {
          // This band uses 40 per level: skill_level 38 gives (38 - 35) * 40 = 120.
          temp_prop20.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 40));
        }
        else {
          temp_prop20.AsArray.Add(LPCValueFactory.Create("?"));
        }

        temp_unit14.AsMapping.Add("level", LPCValueFactory.Create(36));
        temp_unit14.AsMapping.Add("prop", temp_prop20);
        prop_list2.Add(temp_unit14);
      }

      if (skill_level < 40 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }

      {
        LPCValue temp_prop21 = LPCValueFactory.CreateArray();
        LPCValue temp_unit15 = LPCValueFactory.CreateMapping();

        temp_prop21.AsArray.Add(LPCValueFactory.Create(4693));
        temp_prop21.AsArray.Add(LPCValueFactory.Create(200));
        temp_prop21.AsArray.Add(LPCValueFactory.Create(22016));
        temp_prop21.AsArray.Add(LPCValueFactory.Create(1));
        temp_prop21.AsArray.Add(LPCValueFactory.Create(7));

        temp_unit15.AsMapping.Add("level", LPCValueFactory.Create(40));
        temp_unit15.AsMapping.Add("prop", temp_prop21);
        ret = temp_unit15;
      }

      if (skill_level < 41 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }
    }

    if (Logic.LineageM.GetLineageMaxLevel(9) >= 45) {
      {
        LPCValue temp_prop22 = LPCValueFactory.CreateArray();
        LPCValue temp_unit16 = LPCValueFactory.CreateMapping();

        // Property id 10 appears again, here at 60 per level: skill_level 43 gives (43 - 40) * 60
        // = 180, while the level-6 entry uses 30 per level.
        temp_prop22.AsArray.Add(LPCValueFactory.Create(10));

        if (skill_level > 40) {
          temp_prop22.AsArray.Add(LPCValueFactory.Create((skill_level - 40) * 60));
        }
        else {
          temp_prop22.AsArray.Add(LPCValueFactory.Create("?"));
        }

        temp_unit16.AsMapping.Add("level", LPCValueFactory.Create(41));
        temp_unit16.AsMapping.Add("prop", temp_prop22);
        prop_list2.Add(temp_unit16);
      }

      if (skill_level < 45 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }

      {
        LPCValue temp_prop23 = LPCValueFactory.CreateArray();
        LPCValue temp_unit17 = LPCValueFactory.CreateMapping();

        temp_prop23.AsArray.Add(LPCValueFactory.Create(4693));
        temp_prop23.AsArray.Add(LPCValueFactory.Create(200));
        temp_prop23.AsArray.Add(LPCValueFactory.Create(22016));
        temp_prop23.AsArray.Add(LPCValueFactory.Create(1));
        temp_prop23.AsArray.Add(LPCValueFactory.Create(8));

        temp_unit17.AsMapping.Add("level", LPCValueFactory.Create(45));
        temp_unit17.AsMapping.Add("prop", temp_prop23);
        ret = temp_unit17;
      }

      if (skill_level < 46 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }
    }

    if (Logic.LineageM.GetLineageMaxLevel(9) >= 50) {
      {
        LPCValue temp_prop24 = LPCValueFactory.CreateArray();
        LPCValue temp_unit18 = LPCValueFactory.CreateMapping();

        // Id 2768 is reused from the level-11 entry, but at 30 per level instead of 45:
        // skill_level 48 gives 90.
        temp_prop24.AsArray.Add(LPCValueFactory.Create(2768));

        if (skill_level > 45) {
          temp_prop24.AsArray.Add(LPCValueFactory.Create((skill_level - 45) * 30));
        }
        else {
          temp_prop24.AsArray.Add(LPCValueFactory.Create("?"));
        }

        temp_unit18.AsMapping.Add("level", LPCValueFactory.Create(46));
        temp_unit18.AsMapping.Add("prop", temp_prop24);
        prop_list2.Add(temp_unit18);
      }

      if (skill_level < 50 && ret != null) {
        prop_list2.Add(ret);
        ret = null;
      }

      {
        LPCValue temp_prop25 = LPCValueFactory.CreateArray();
        LPCValue temp_unit19 = LPCValueFactory.CreateMapping();

        temp_prop25.AsArray.Add(LPCValueFactory.Create(4693));
        temp_prop25.AsArray.Add(LPCValueFactory.Create(200));
        temp_prop25.AsArray.Add(LPCValueFactory.Create(22016));
        temp_prop25.AsArray.Add(LPCValueFactory.Create(1));
        temp_prop25.AsArray.Add(LPCValueFactory.Create(9));

        temp_unit19.AsMapping.Add("level", LPCValueFactory.Create(50));
        temp_unit19.AsMapping.Add("prop", temp_prop25);
        // Unlike the other five-value entries, the level-50 one is added directly, so it is
        // present whenever this gate passes. With skill_level 50 or more, the pending level-45
        // entry failed both of its checks and is never added.
        prop_list2.Add(temp_unit19);
      }
    }

    // Any entry still held in ret at this point is discarded; only the list inside temp_prop3 is
    // returned.
    return temp_prop3;
  }

  static private object CALC_ACCURACY_CHANGE(int accuracy_value, LPCValue level) {
    int l = level.AsInt;
    // Divides 60 * accuracy_value by 2% of the max HP at level l, then multiplies by 40 / (l +
    // 40), a factor that shrinks as l grows. Example: accuracy_value 100, l 10 and a max HP of
    // 5000 give 6000 / 100 = 60, times 40 / 50, which is 48. The first product is int arithmetic;
    // the rest is double, and the cast truncates.
    return (int)(60 * accuracy_value / (0.02 * Formula<int>("CALC_LEVEL_MAX_HP", l)) * 40.0 / (l + 40));
  }

  /// <summary>
  /// Maps the colour codes 193, 194 and 195 to 1, 2 and 3, and any other value to 0. The tests are
  /// separate ifs, but the codes are distinct, so at most one matches.
  /// </summary>
  static private object CALC_ACTIVE_RECRUIT_EQUIP(int color) {
    int ret = 0;
    if (color == 193) {
      ret = 1;
    }
    if (color == 194) {
      ret = 2;
    }
    if (color == 195) {
      ret = 3;
    }
    return ret;
  }

  /// <summary>
  /// Returns a two-element array [cost type, amount] for mopUpTimes. Values up to 5, 6–10, and so
  /// on in bands of five up to 26–30, each cost "gem" at that band's COST constant. Any value above
  /// 30 falls through to ["money", 0]. Zero or a negative value lands in the first band, since only
  /// upper bounds are tested. Example: 12 gives ["gem", COST.ACTIVITY_MOP_UP_11_TO_15].
  /// </summary>
  static private object CALC_ACTIVITY_INSTANCE_MOP_UP_COST(int mopUpTimes) {
    LPCValue cost = LPCValueFactory.CreateArray();
    string costType = "money";
    int costAmount = 0;
    
    if (mopUpTimes <= 5)
    {
      costType = "gem";
      costAmount = COST.ACTIVITY_MOP_UP_1_TO_5;
    }
    else if (mopUpTimes <= 10)
    {
      costType = "gem";
      costAmount = COST.ACTIVITY_MOP_UP_6_TO_10;
    }
    else if (mopUpTimes <= 15)
    {
      costType = "gem";
      costAmount = COST.ACTIVITY_MOP_UP_11_TO_15;
    }
    else if (mopUpTimes <= 20)
    {
      costType = "gem";
      costAmount = COST.ACTIVITY_MOP_UP_16_TO_20;
    }
    else if (mopUpTimes <= 25)
    {
      costType = "gem";
      costAmount = COST.ACTIVITY_MOP_UP_21_TO_25;
    }
    else if (mopUpTimes <= 30)
    {
      costType = "gem";
      costAmount = COST.ACTIVITY_MOP_UP_26_TO_30;
    }

    cost.AsArray.Add(LPCValueFactory.Create(costType));
    cost.AsArray.Add(LPCValueFactory.Create(costAmount));
    return cost;
  }

  /// <summary>
  /// The cap of 30 matches the last priced band in CALC_ACTIVITY_INSTANCE_MOP_UP_COST. A higher cap
  /// without new bands would price the extra runs as ["money", 0].
  /// </summary>
  static private int CALC_ACTIVITY_INSTANCE_MOP_UP_MAX_TIMES() {
    return 30;
  }

  /// <summary>
  /// Returns four mappings in fixed order: three "equip" entries with type, icon, desc and color,
  /// then one "item" entry. Each description is concatenated from L strings in a fixed order. Parts
  /// of the second and third descriptions, and the third entry's icon, depend on the user's
  /// "style".
  /// </summary>
  static private object CALC_ACTIVITY_REWARD() {
    LPCValue prize = LPCValueFactory.CreateArray();

    // The first entry's description is the same for every style, since it uses no style strings.
    string total = string.Empty;
    total += L.CALC_ACTIVITY_REWARD_1;
    total += L.CALC_ACTIVITY_REWARD_2;
    total += L.CALC_ACTIVITY_REWARD_3;
    total += L.CALC_ACTIVITY_REWARD_4;
    total += L.CALC_ACTIVITY_REWARD_5;
    total += L.CALC_ACTIVITY_REWARD_6;
    total += L.CALC_ACTIVITY_REWARD_7;
    total += L.CALC_ACTIVITY_REWARD_8;
    total += L.CALC_ACTIVITY_REWARD_9;
    total += L.CALC_ACTIVITY_REWARD_10;
    total += L.CALC_ACTIVITY_REWARD_11;

    string a = string.Empty;
    string b = string.Empty;
    string stone = string.Empty;
    string c11 = string.Empty;
    string s11 = string.Empty;
    string c21 = string.Empty;
    string w21 = string.Empty;

    // Styles 1 to 5 each pick their own seven strings. Any other style leaves all seven empty, so
    // the second and third descriptions lose those pieces and the third entry's icon is an empty
    // string.
    switch (Logic.ME.user.Query<int>("style")) {
      case 5:
        c11 = L.CALC_ACTIVITY_REWARD_12;
        s11 = L.CALC_ACTIVITY_REWARD_13;
        a = L.CALC_ACTIVITY_REWARD_46;
        b = L.CALC_ACTIVITY_REWARD_47;
        stone = L.CALC_ACTIVITY_REWARD_57;
        c21 = L.CALC_ACTIVITY_REWARD_14;
        w21 = L.CALC_ACTIVITY_REWARD_15;
        break;
      case 3:
        c11 = L.CALC_ACTIVITY_REWARD_16;
        s11 = L.CALC_ACTIVITY_REWARD_17;
        a = L.CALC_ACTIVITY_REWARD_48;
        b = L.CALC_ACTIVITY_REWARD_49;
        stone = L.CALC_ACTIVITY_REWARD_58;
        c21 = L.CALC_ACTIVITY_REWARD_18;
        w21 = L.CALC_ACTIVITY_REWARD_19;
        break;
      case 1:
        c11 = L.CALC_ACTIVITY_REWARD_20;
        s11 = L.CALC_ACTIVITY_REWARD_21;
        a = L.CALC_ACTIVITY_REWARD_50;
        b = L.CALC_ACTIVITY_REWARD_51;
        stone = L.CALC_ACTIVITY_REWARD_59;
        c21 = L.CALC_ACTIVITY_REWARD_22;
        w21 = L.CALC_ACTIVITY_REWARD_23;
        break;
      case 4:
        c11 = L.CALC_ACTIVITY_REWARD_24;
        s11 = L.CALC_ACTIVITY_REWARD_25;
        a = L.CALC_ACTIVITY_REWARD_52;
        b = L.CALC_ACTIVITY_REWARD_53;
        stone = L.CALC_ACTIVITY_REWARD_60;
        c21 = L.CALC_ACTIVITY_REWARD_26;
        w21 = L.CALC_ACTIVITY_REWARD_27;
        break;
      case 2:
        c11 = L.CALC_ACTIVITY_REWARD_28;
        s11 = L.CALC_ACTIVITY_REWARD_29;
        a = L.CALC_ACTIVITY_REWARD_54;
        b = L.CALC_ACTIVITY_REWARD_55;
        stone = L.CALC_ACTIVITY_REWARD_61;
        c21 = L.CALC_ACTIVITY_REWARD_30;
        w21 = L.CALC_ACTIVITY_REWARD_31;
        break;
    }

    LPCValue equip1 = LPCValueFactory.CreateMapping();
    equip1.AsMapping.Add("type", LPCValueFactory.Create("equip"));
    equip1.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_ACTIVITY_REWARD_33));
    equip1.AsMapping.Add("desc", LPCValueFactory.Create(total));
    equip1.AsMapping.Add("color", LPCValueFactory.Create("暗金"));
    prize.AsArray.Add(equip1);

    // Ends with the same strings 42, 43, 44 and 45 as the third description and also uses 35 and
    // 37. The style strings c11 and s11 are spliced in where the third uses c21 and w21.
    string equip2_desc = string.Empty;
    equip2_desc += L.CALC_ACTIVITY_REWARD_34;
    equip2_desc += L.CALC_ACTIVITY_REWARD_35;
    equip2_desc += L.CALC_ACTIVITY_REWARD_36;
    equip2_desc += L.CALC_ACTIVITY_REWARD_37;
    equip2_desc += L.CALC_ACTIVITY_REWARD_38;
    equip2_desc += L.CALC_ACTIVITY_REWARD_39;
    equip2_desc += L.CALC_ACTIVITY_REWARD_40;
    equip2_desc += L.CALC_ACTIVITY_REWARD_41;
    equip2_desc += L.CALC_ACTIVITY_REWARD_42;
    equip2_desc += c11;
    equip2_desc += L.CALC_ACTIVITY_REWARD_43;
    equip2_desc += L.CALC_ACTIVITY_REWARD_44;
    equip2_desc += s11;
    equip2_desc += L.CALC_ACTIVITY_REWARD_45;

    LPCValue equip2 = LPCValueFactory.CreateMapping();
    equip2.AsMapping.Add("type", LPCValueFactory.Create("equip"));
    equip2.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_ACTIVITY_REWARD_56));
    equip2.AsMapping.Add("desc", LPCValueFactory.Create(equip2_desc));
    equip2.AsMapping.Add("color", LPCValueFactory.Create("暗金"));
    prize.AsArray.Add(equip2);

    string equip3_desc = string.Empty;
    // Where the second description has fixed strings 34, 36 and 38 to 41, this one uses the style
    // strings a and b and the fixed strings 62 to 65.
    equip3_desc += a;
    equip3_desc += L.CALC_ACTIVITY_REWARD_35;
    equip3_desc += b;
    equip3_desc += L.CALC_ACTIVITY_REWARD_37;
    equip3_desc += L.CALC_ACTIVITY_REWARD_62;
    equip3_desc += L.CALC_ACTIVITY_REWARD_63;
    equip3_desc += L.CALC_ACTIVITY_REWARD_64;
    equip3_desc += L.CALC_ACTIVITY_REWARD_65;
    equip3_desc += L.CALC_ACTIVITY_REWARD_42;
    equip3_desc += c21;
    equip3_desc += L.CALC_ACTIVITY_REWARD_43;
    equip3_desc += L.CALC_ACTIVITY_REWARD_44;
    equip3_desc += w21;
    equip3_desc += L.CALC_ACTIVITY_REWARD_45;

    LPCValue equip3 = LPCValueFactory.CreateMapping();
    equip3.AsMapping.Add("type", LPCValueFactory.Create("equip"));
    equip3.AsMapping.Add("icon", LPCValueFactory.Create(stone));
    equip3.AsMapping.Add("desc", LPCValueFactory.Create(equip3_desc));
    equip3.AsMapping.Add("color", LPCValueFactory.Create("暗金"));
    prize.AsArray.Add(equip3);

    // This is the only entry of type "item": its icon is the literal "money" and it carries no
    // "color" key.
    LPCValue item = LPCValueFactory.CreateMapping();
    item.AsMapping.Add("type", LPCValueFactory.Create("item"));
    item.AsMapping.Add("icon", LPCValueFactory.Create("money"));
    item.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_ACTIVITY_REWARD_32));
    prize.AsArray.Add(item);

    return prize;
  }

  /// <summary>
  /// Returns the price of the next vigor purchase from the user's buy_vigor_times attribute. The
  /// price steps every two purchases: counts 0–1 use BUY_ENERGY_1_2, 2–3 use BUY_ENERGY_3_4, and so
  /// on up to 8–9. Example: a count of 5 returns COST.BUY_ENERGY_5_6.
  /// </summary>
  static private object CALC_ADD_VIGOR() {
    int nVer;
    int count = Logic.ME.user.QueryAttrib("buy_vigor_times");
    switch (count) {
      case 0:
      case 1:
        nVer = COST.BUY_ENERGY_1_2;
        break;
      case 2:
      case 3:
        nVer = COST.BUY_ENERGY_3_4;
        break;
      case 4:
      case 5:
        nVer = COST.BUY_ENERGY_5_6;
        break;
      case 6:
      case 7:
        nVer = COST.BUY_ENERGY_7_8;
        break;
      case 8:
      case 9:
        nVer = COST.BUY_ENERGY_9_10;
        break;
      // Counts of 10 or more end here, and so does any negative count, which gets the same price
      // as 10 or more.
      default:
        nVer = COST.BUY_ENERGY_11;
        break;
    }
    return nVer;
  }

  /// <summary>
  /// Returns an array holding one [10, amount] pair. The amount is the max HP at user_level times a
  /// ratio that rises with talent level.
  /// </summary>
  static private object CALC_ADVANCED_EFFECT_DEFENCE_TALENT(int level, int user_level) {
    LPCValue prop_list = LPCValueFactory.CreateArray();
    int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    // Clamping to 0..99 keeps the tiered sum below inside its five tiers: 20 levels each at 0.002,
    // 0.0025, 0.003 and 0.0035, then 19 levels at 0.004.
    level = Math.Min(99, Math.Max(0, level));
    // Each Min/Max pair counts how many levels fall in one tier. Level 30 gives 0.002 * 20 +
    // 0.0025 * 10 = 0.065. Level 99 reaches 0.04 + 0.05 + 0.06 + 0.07 + 0.076 = 0.296, the largest
    // ratio this method can produce.
    float ratio = 0.002f * Math.Min(20, level) + 0.0025f * Math.Min(20, Math.Max(level - 20, 0)) + 0.003f * Math.Min(20, Math.Max(level - 40, 0)) + 0.0035f * Math.Min(20, Math.Max(level - 60, 0)) + 0.004f * Math.Min(19, Math.Max(level - 80, 0));
    LPCValue temp_unit5 = LPCValueFactory.CreateArray();
    temp_unit5.AsArray.Add(LPCValueFactory.Create(10));
    // The float product is truncated, so small products vanish: max HP 150 at level 1 gives about
    // 0.3, stored as 0.
    temp_unit5.AsArray.Add(LPCValueFactory.Create((int)((max_hp * ratio))));
    prop_list.AsArray.Add(temp_unit5);
    return prop_list;
  }

  /// <summary>
  /// Uses the same ratio as the defence talent, emitted under property id 25, which the level-1
  /// entries of CALC_ABYSS_PROP also use.
  /// </summary>
  static private object CALC_ADVANCED_EFFECT_FIGHT_TALENT(int level, int user_level) {
    LPCValue prop_list = LPCValueFactory.CreateArray();
    int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    level = Math.Min(99, Math.Max(0, level));
    float ratio = 0.002f * Math.Min(20, level) + 0.0025f * Math.Min(20, Math.Max(level - 20, 0)) + 0.003f * Math.Min(20, Math.Max(level - 40, 0)) + 0.0035f * Math.Min(20, Math.Max(level - 60, 0)) + 0.004f * Math.Min(19, Math.Max(level - 80, 0));
    LPCValue temp_unit5 = LPCValueFactory.CreateArray();
    temp_unit5.AsArray.Add(LPCValueFactory.Create(25));
    temp_unit5.AsArray.Add(LPCValueFactory.Create((int)((max_hp * ratio))));
    prop_list.AsArray.Add(temp_unit5);
    return prop_list;
  }

  static private object CALC_ADVANCED_EFFECT_LIFE_TALENT(int level, int user_level) {
    LPCValue prop_list = LPCValueFactory.CreateArray();
    int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    level = Math.Min(99, Math.Max(0, level));
    // Tier rates here are double the defence talent's (0.004 up to 0.008), so level 30 gives 0.13
    // and level 99 gives 0.592. The result is emitted under property id 3.
    float ratio = 0.004f * Math.Min(20, level) + 0.005f * Math.Min(20, Math.Max(level - 20, 0)) + 0.006f * Math.Min(20, Math.Max(level - 40, 0)) + 0.007f * Math.Min(20, Math.Max(level - 60, 0)) + 0.008f * Math.Min(19, Math.Max(level - 80, 0));
    LPCValue temp_unit7 = LPCValueFactory.CreateArray();
    temp_unit7.AsArray.Add(LPCValueFactory.Create(3));
    temp_unit7.AsArray.Add(LPCValueFactory.Create((int)((max_hp * ratio))));
    prop_list.AsArray.Add(temp_unit7);
    return prop_list;
  }

  /// <summary>
  /// Uses the same ratio as the defence talent, emitted under property id 26, the id of the second
  /// level-1 entry in CALC_ABYSS_PROP.
  /// </summary>
  static private object CALC_ADVANCED_EFFECT_MAGIC_POWER_TALENT(int level, int user_level) {
    LPCValue prop_list = LPCValueFactory.CreateArray();
    int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    level = Math.Min(99, Math.Max(0, level));
    float ratio = 0.002f * Math.Min(20, level) + 0.0025f * Math.Min(20, Math.Max(level - 20, 0)) + 0.003f * Math.Min(20, Math.Max(level - 40, 0)) + 0.0035f * Math.Min(20, Math.Max(level - 60, 0)) + 0.004f * Math.Min(19, Math.Max(level - 80, 0));
    LPCValue temp_unit5 = LPCValueFactory.CreateArray();
    temp_unit5.AsArray.Add(LPCValueFactory.Create(26));
    temp_unit5.AsArray.Add(LPCValueFactory.Create((int)((max_hp * ratio))));
    prop_list.AsArray.Add(temp_unit5);
    return prop_list;
  }

  /// <summary>
  /// Uses the same doubled tier rates as the life talent, emitted under property id 4.
  /// </summary>
  static private object CALC_ADVANCED_EFFECT_MAGIC_TALENT(int level, int user_level) {
    LPCValue prop_list = LPCValueFactory.CreateArray();
    int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    level = Math.Min(99, Math.Max(0, level));
    float ratio = 0.004f * Math.Min(20, level) + 0.005f * Math.Min(20, Math.Max(level - 20, 0)) + 0.006f * Math.Min(20, Math.Max(level - 40, 0)) + 0.007f * Math.Min(20, Math.Max(level - 60, 0)) + 0.008f * Math.Min(19, Math.Max(level - 80, 0));
    LPCValue temp_unit7 = LPCValueFactory.CreateArray();
    temp_unit7.AsArray.Add(LPCValueFactory.Create(4));
    temp_unit7.AsArray.Add(LPCValueFactory.Create((int)((max_hp * ratio))));
    prop_list.AsArray.Add(temp_unit7);
    return prop_list;
  }

  /// <summary>
  /// Uses the same ratio as the defence talent, emitted under property id 2768, the id the level-11
  /// and level-46 entries of CALC_ABYSS_PROP use.
  /// </summary>
  static private object CALC_ADVANCED_EFFECT_NAGIC_RESISTANCE_TALENT(int level, int user_level) {
    LPCValue prop_list = LPCValueFactory.CreateArray();
    int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    level = Math.Min(99, Math.Max(0, level));
    float ratio = 0.002f * Math.Min(20, level) + 0.0025f * Math.Min(20, Math.Max(level - 20, 0)) + 0.003f * Math.Min(20, Math.Max(level - 40, 0)) + 0.0035f * Math.Min(20, Math.Max(level - 60, 0)) + 0.004f * Math.Min(19, Math.Max(level - 80, 0));
    LPCValue temp_unit5 = LPCValueFactory.CreateArray();
    temp_unit5.AsArray.Add(LPCValueFactory.Create(2768));
    temp_unit5.AsArray.Add(LPCValueFactory.Create((int)((max_hp * ratio))));
    prop_list.AsArray.Add(temp_unit5);
    return prop_list;
  }
}
