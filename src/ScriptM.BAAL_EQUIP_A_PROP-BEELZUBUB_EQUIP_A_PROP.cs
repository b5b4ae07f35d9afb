/*
 * Builds fixed ten-entry tables of LPC arrays for a given level, across seven methods that fall
 * into three sets by name prefix; each method computes one HP value from the level and fills
 * everything else from constants. Every method calls Formula<int>("CALC_LEVEL_MAX_HP", level) once
 * and reuses that value for all HP-scaled entries, so the level affects nothing else in the table.
 * Entries alternate between four-element arrays at even positions and three-element arrays at odd
 * positions, and the last element of each rises 1, 10, 11, 20, 21, 30, 31, 40, 41, 50 in list
 * order. The methods share no state and can be called in any order, and each call builds new
 * arrays.
 */
using Logic.LPC;

public partial class ScriptM {
  /// <summary>
  /// Entry 0 carries 3% of maxHp and entries 4, 6 and 8 carry 1.5%, so the first HP-scaled amount
  /// uses twice the factor of each later one. Entry 2 holds the fixed amount 5 rather than an HP
  /// share. Odd entries 1, 3, 7 and 9 start with 5, and that is the only value that separates this
  /// method from BAAL_EQUIP_B_PROP and BAAL_EQUIP_C_PROP.
  /// </summary>
  static object BAAL_EQUIP_A_PROP(int level) {
    // Outer list. Each entry below is appended as its own nested array, so list order follows the
    // order of the Add calls and positions run 0 through 9.
    var ret = LPCValueFactory.CreateArray();
    // Computed once per call and shared by every HP-scaled entry below. If the formula yields 0,
    // every scaled amount becomes 0 while the fixed entries stay the same.
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);

    // Four-element form: first code, amount, code 23001, then a trailing value. The entry is
    // purely positional with no field names, so the element order must be kept.
    var new_ent0 = LPCValueFactory.CreateArray();
    new_ent0.AsArray.Add(LPCValueFactory.Create(4005));
    // An int times a double gives a double, and the cast truncates toward zero: maxHp 1234 gives
    // 37.02, which is stored as 37. Because the factor is below 1, the result's magnitude never
    // exceeds that of maxHp, so the cast cannot overflow.
    new_ent0.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.03)));
    new_ent0.AsArray.Add(LPCValueFactory.Create(23001));
    // The trailing values of the four-element entries run 1, 11, 21, 31, 41. After the first, each
    // is one above the 10, 20, 30 or 40 of the three-element entry just before it.
    new_ent0.AsArray.Add(LPCValueFactory.Create(1));
    ret.AsArray.Add(new_ent0);

    // Three-element form: code, the constant 1, and 10. It has no HP-based amount, so it is
    // identical at every level.
    var new_ent1 = LPCValueFactory.CreateArray();
    new_ent1.AsArray.Add(LPCValueFactory.Create(5));
    new_ent1.AsArray.Add(LPCValueFactory.Create(1));
    new_ent1.AsArray.Add(LPCValueFactory.Create(10));
    ret.AsArray.Add(new_ent1);

    // Unlike the other even entries, this one stores the literal 5 as its amount, so it does not
    // grow with level.
    var new_ent2 = LPCValueFactory.CreateArray();
    new_ent2.AsArray.Add(LPCValueFactory.Create(4031));
    new_ent2.AsArray.Add(LPCValueFactory.Create(5));
    new_ent2.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent2.AsArray.Add(LPCValueFactory.Create(11));
    ret.AsArray.Add(new_ent2);

    var new_ent3 = LPCValueFactory.CreateArray();
    new_ent3.AsArray.Add(LPCValueFactory.Create(5));
    new_ent3.AsArray.Add(LPCValueFactory.Create(1));
    new_ent3.AsArray.Add(LPCValueFactory.Create(20));
    ret.AsArray.Add(new_ent3);

    var new_ent4 = LPCValueFactory.CreateArray();
    new_ent4.AsArray.Add(LPCValueFactory.Create(4005));
    // Half the factor of entry 0: maxHp 1234 gives 18.51, truncated to 18, while entry 0 gives 37.
    // Small values round down to nothing, since maxHp 60 gives 0.9 and stores 0.
    new_ent4.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
    new_ent4.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent4.AsArray.Add(LPCValueFactory.Create(21));
    ret.AsArray.Add(new_ent4);

    // Entry 5 uses 118 in every method here instead of the method's own odd-entry code, so this
    // entry is the same in all seven tables.
    var new_ent5 = LPCValueFactory.CreateArray();
    new_ent5.AsArray.Add(LPCValueFactory.Create(118));
    new_ent5.AsArray.Add(LPCValueFactory.Create(1));
    new_ent5.AsArray.Add(LPCValueFactory.Create(30));
    ret.AsArray.Add(new_ent5);

    // Same amount as entry 4; only the trailing 31 differs. Entries 4, 6 and 8 therefore compute
    // identical values from one maxHp.
    var new_ent6 = LPCValueFactory.CreateArray();
    new_ent6.AsArray.Add(LPCValueFactory.Create(4005));
    new_ent6.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
    new_ent6.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent6.AsArray.Add(LPCValueFactory.Create(31));
    ret.AsArray.Add(new_ent6);

    var new_ent7 = LPCValueFactory.CreateArray();
    new_ent7.AsArray.Add(LPCValueFactory.Create(5));
    new_ent7.AsArray.Add(LPCValueFactory.Create(1));
    new_ent7.AsArray.Add(LPCValueFactory.Create(40));
    ret.AsArray.Add(new_ent7);

    var new_ent8 = LPCValueFactory.CreateArray();
    new_ent8.AsArray.Add(LPCValueFactory.Create(4005));
    new_ent8.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
    new_ent8.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent8.AsArray.Add(LPCValueFactory.Create(41));
    ret.AsArray.Add(new_ent8);

    var new_ent9 = LPCValueFactory.CreateArray();
    new_ent9.AsArray.Add(LPCValueFactory.Create(5));
    new_ent9.AsArray.Add(LPCValueFactory.Create(1));
    new_ent9.AsArray.Add(LPCValueFactory.Create(50));
    ret.AsArray.Add(new_ent9);

    // Returned as object even though it is the array built above. Nothing here branches, so every
    // call returns all ten entries.
    return ret;
  }
  /// <summary>
  /// Identical to BAAL_EQUIP_A_PROP except that odd entries 1, 3, 7 and 9 start with 8 instead of
  /// 5. Entry 5 keeps 118, and the HP shares stay at 3% and 1.5%.
  /// </summary>
  static object BAAL_EQUIP_B_PROP(int level) {
    var ret = LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);

    var new_ent0 = LPCValueFactory.CreateArray();
    new_ent0.AsArray.Add(LPCValueFactory.Create(4005));
    new_ent0.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.03)));
    new_ent0.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent0.AsArray.Add(LPCValueFactory.Create(1));
    ret.AsArray.Add(new_ent0);

    var new_ent1 = LPCValueFactory.CreateArray();
    new_ent1.AsArray.Add(LPCValueFactory.Create(8));
    new_ent1.AsArray.Add(LPCValueFactory.Create(1));
    new_ent1.AsArray.Add(LPCValueFactory.Create(10));
    ret.AsArray.Add(new_ent1);

    // Fixed amount 5 with code 4031, exactly as in the other two BAAL methods. Changing it here
    // alone would make this table differ from them in more than its odd-entry code.
    var new_ent2 = LPCValueFactory.CreateArray();
    new_ent2.AsArray.Add(LPCValueFactory.Create(4031));
    new_ent2.AsArray.Add(LPCValueFactory.Create(5));
    new_ent2.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent2.AsArray.Add(LPCValueFactory.Create(11));
    ret.AsArray.Add(new_ent2);

    var new_ent3 = LPCValueFactory.CreateArray();
    new_ent3.AsArray.Add(LPCValueFactory.Create(8));
    new_ent3.AsArray.Add(LPCValueFactory.Create(1));
    new_ent3.AsArray.Add(LPCValueFactory.Create(20));
    ret.AsArray.Add(new_ent3);

    var new_ent4 = LPCValueFactory.CreateArray();
    new_ent4.AsArray.Add(LPCValueFactory.Create(4005));
    new_ent4.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
    new_ent4.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent4.AsArray.Add(LPCValueFactory.Create(21));
    ret.AsArray.Add(new_ent4);

    var new_ent5 = LPCValueFactory.CreateArray();
    new_ent5.AsArray.Add(LPCValueFactory.Create(118));
    new_ent5.AsArray.Add(LPCValueFactory.Create(1));
    new_ent5.AsArray.Add(LPCValueFactory.Create(30));
    ret.AsArray.Add(new_ent5);

    var new_ent6 = LPCValueFactory.CreateArray();
    new_ent6.AsArray.Add(LPCValueFactory.Create(4005));
    new_ent6.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
    new_ent6.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent6.AsArray.Add(LPCValueFactory.Create(31));
    ret.AsArray.Add(new_ent6);

    var new_ent7 = LPCValueFactory.CreateArray();
    new_ent7.AsArray.Add(LPCValueFactory.Create(8));
    new_ent7.AsArray.Add(LPCValueFactory.Create(1));
    new_ent7.AsArray.Add(LPCValueFactory.Create(40));
    ret.AsArray.Add(new_ent7);

    var new_ent8 = LPCValueFactory.CreateArray();
    new_ent8.AsArray.Add(LPCValueFactory.Create(4005));
    new_ent8.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
    new_ent8.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent8.AsArray.Add(LPCValueFactory.Create(41));
    ret.AsArray.Add(new_ent8);

    var new_ent9 = LPCValueFactory.CreateArray();
    new_ent9.AsArray.Add(LPCValueFactory.Create(8));
    new_ent9.AsArray.Add(LPCValueFactory.Create(1));
    new_ent9.AsArray.Add(LPCValueFactory.Create(50));
    ret.AsArray.Add(new_ent9);

    return ret;
  }
  /// <summary>
  /// Third BAAL variant, whose odd entries 1, 3, 7 and 9 begin with 7. BALBERITH_EQUIP_C_PROP uses
  /// the same 7 for its odd entries.
  /// </summary>
  static object BAAL_EQUIP_C_PROP(int level) {
    var ret = LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);

    var new_ent0 = LPCValueFactory.CreateArray();
    new_ent0.AsArray.Add(LPCValueFactory.Create(4005));
    // Same 3% share as the other BAAL methods, so for one level all three BAAL tables give equal
    // HP-scaled amounts.
    new_ent0.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.03)));
    new_ent0.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent0.AsArray.Add(LPCValueFactory.Create(1));
    ret.AsArray.Add(new_ent0);

    var new_ent1 = LPCValueFactory.CreateArray();
    new_ent1.AsArray.Add(LPCValueFactory.Create(7));
    new_ent1.AsArray.Add(LPCValueFactory.Create(1));
    new_ent1.AsArray.Add(LPCValueFactory.Create(10));
    ret.AsArray.Add(new_ent1);

    var new_ent2 = LPCValueFactory.CreateArray();
    new_ent2.AsArray.Add(LPCValueFactory.Create(4031));
    new_ent2.AsArray.Add(LPCValueFactory.Create(5));
    new_ent2.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent2.AsArray.Add(LPCValueFactory.Create(11));
    ret.AsArray.Add(new_ent2);

    var new_ent3 = LPCValueFactory.CreateArray();
    new_ent3.AsArray.Add(LPCValueFactory.Create(7));
    new_ent3.AsArray.Add(LPCValueFactory.Create(1));
    new_ent3.AsArray.Add(LPCValueFactory.Create(20));
    ret.AsArray.Add(new_ent3);

    var new_ent4 = LPCValueFactory.CreateArray();
    new_ent4.AsArray.Add(LPCValueFactory.Create(4005));
    new_ent4.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
    new_ent4.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent4.AsArray.Add(LPCValueFactory.Create(21));
    ret.AsArray.Add(new_ent4);

    var new_ent5 = LPCValueFactory.CreateArray();
    new_ent5.AsArray.Add(LPCValueFactory.Create(118));
    new_ent5.AsArray.Add(LPCValueFactory.Create(1));
    new_ent5.AsArray.Add(LPCValueFactory.Create(30));
    ret.AsArray.Add(new_ent5);

    var new_ent6 = LPCValueFactory.CreateArray();
    new_ent6.AsArray.Add(LPCValueFactory.Create(4005));
    new_ent6.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
    new_ent6.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent6.AsArray.Add(LPCValueFactory.Create(31));
    ret.AsArray.Add(new_ent6);

    var new_ent7 = LPCValueFactory.CreateArray();
    new_ent7.AsArray.Add(LPCValueFactory.Create(7));
    new_ent7.AsArray.Add(LPCValueFactory.Create(1));
    new_ent7.AsArray.Add(LPCValueFactory.Create(40));
    ret.AsArray.Add(new_ent7);

    var new_ent8 = LPCValueFactory.CreateArray();
    new_ent8.AsArray.Add(LPCValueFactory.Create(4005));
    new_ent8.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
    new_ent8.AsArray.Add(LPCValueFactory.Create(23001));
    new_ent8.AsArray.Add(LPCValueFactory.Create(41));
    ret.AsArray.Add(new_ent8);

    var new_ent9 = LPCValueFactory.CreateArray();
    new_ent9.AsArray.Add(LPCValueFactory.Create(7));
    new_ent9.AsArray.Add(LPCValueFactory.Create(1));
    new_ent9.AsArray.Add(LPCValueFactory.Create(50));
    ret.AsArray.Add(new_ent9);

    return ret;
  }
  /// <summary>
  /// In the BALBERITH set, HP-scaled entries use code 4033, with 0.8% at entry 0 and 0.4% at
  /// entries 4, 6 and 8. Entry 2 also scales with HP, using code 2878 at 1%. Every even entry has
  /// 23003 in third place, and odd entries 1, 3, 7 and 9 start with 5.
  /// </summary>
  static object BALBERITH_EQUIP_A_PROP(int level) {
    var ret = LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);

    var new_ent0 = LPCValueFactory.CreateArray();
    new_ent0.AsArray.Add(LPCValueFactory.Create(4033));
    // Small factor: maxHp 1234 gives 9.872, which is stored as 9, and any maxHp of 124 or less
    // makes this 0.
    new_ent0.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.008)));
    new_ent0.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent0.AsArray.Add(LPCValueFactory.Create(1));
    ret.AsArray.Add(new_ent0);

    var new_ent1 = LPCValueFactory.CreateArray();
    new_ent1.AsArray.Add(LPCValueFactory.Create(5));
    new_ent1.AsArray.Add(LPCValueFactory.Create(1));
    new_ent1.AsArray.Add(LPCValueFactory.Create(10));
    ret.AsArray.Add(new_ent1);

    var new_ent2 = LPCValueFactory.CreateArray();
    new_ent2.AsArray.Add(LPCValueFactory.Create(2878));
    // Unlike the BAAL tables, entry 2 here scales with HP: maxHp 1234 gives 12.34, which is stored
    // as 12.
    new_ent2.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.01)));
    new_ent2.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent2.AsArray.Add(LPCValueFactory.Create(11));
    ret.AsArray.Add(new_ent2);

    var new_ent3 = LPCValueFactory.CreateArray();
    new_ent3.AsArray.Add(LPCValueFactory.Create(5));
    new_ent3.AsArray.Add(LPCValueFactory.Create(1));
    new_ent3.AsArray.Add(LPCValueFactory.Create(20));
    ret.AsArray.Add(new_ent3);

    var new_ent4 = LPCValueFactory.CreateArray();
    new_ent4.AsArray.Add(LPCValueFactory.Create(4033));
    // 0.4% of maxHp: 1234 gives 4.936, stored as 4, so truncation drops nearly a whole unit here.
    // Any maxHp of 249 or less yields 0.
    new_ent4.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.004)));
    new_ent4.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent4.AsArray.Add(LPCValueFactory.Create(21));
    ret.AsArray.Add(new_ent4);

    // The same 118 entry as in the BAAL tables, placed at the same position 5 with trailing value
    // 30.
    var new_ent5 = LPCValueFactory.CreateArray();
    new_ent5.AsArray.Add(LPCValueFactory.Create(118));
    new_ent5.AsArray.Add(LPCValueFactory.Create(1));
    new_ent5.AsArray.Add(LPCValueFactory.Create(30));
    ret.AsArray.Add(new_ent5);

    var new_ent6 = LPCValueFactory.CreateArray();
    new_ent6.AsArray.Add(LPCValueFactory.Create(4033));
    new_ent6.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.004)));
    new_ent6.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent6.AsArray.Add(LPCValueFactory.Create(31));
    ret.AsArray.Add(new_ent6);

    var new_ent7 = LPCValueFactory.CreateArray();
    new_ent7.AsArray.Add(LPCValueFactory.Create(5));
    new_ent7.AsArray.Add(LPCValueFactory.Create(1));
    new_ent7.AsArray.Add(LPCValueFactory.Create(40));
    ret.AsArray.Add(new_ent7);

    var new_ent8 = LPCValueFactory.CreateArray();
    new_ent8.AsArray.Add(LPCValueFactory.Create(4033));
    new_ent8.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.004)));
    new_ent8.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent8.AsArray.Add(LPCValueFactory.Create(41));
    ret.AsArray.Add(new_ent8);

    var new_ent9 = LPCValueFactory.CreateArray();
    new_ent9.AsArray.Add(LPCValueFactory.Create(5));
    new_ent9.AsArray.Add(LPCValueFactory.Create(1));
    new_ent9.AsArray.Add(LPCValueFactory.Create(50));
    ret.AsArray.Add(new_ent9);

    return ret;
  }
  /// <summary>
  /// Same as BALBERITH_EQUIP_A_PROP except that odd entries 1, 3, 7 and 9 start with 6. All HP
  /// factors, the 2878 entry and the 118 entry are unchanged.
  /// </summary>
  static object BALBERITH_EQUIP_B_PROP(int level) {
    var ret = LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);

    var new_ent0 = LPCValueFactory.CreateArray();
    new_ent0.AsArray.Add(LPCValueFactory.Create(4033));
    new_ent0.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.008)));
    new_ent0.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent0.AsArray.Add(LPCValueFactory.Create(1));
    ret.AsArray.Add(new_ent0);

    var new_ent1 = LPCValueFactory.CreateArray();
    new_ent1.AsArray.Add(LPCValueFactory.Create(6));
    new_ent1.AsArray.Add(LPCValueFactory.Create(1));
    new_ent1.AsArray.Add(LPCValueFactory.Create(10));
    ret.AsArray.Add(new_ent1);

    var new_ent2 = LPCValueFactory.CreateArray();
    // Same 1% share as the other BALBERITH methods. With maxHp 1234 all three store 12 here.
    new_ent2.AsArray.Add(LPCValueFactory.Create(2878));
    new_ent2.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.01)));
    new_ent2.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent2.AsArray.Add(LPCValueFactory.Create(11));
    ret.AsArray.Add(new_ent2);

    var new_ent3 = LPCValueFactory.CreateArray();
    new_ent3.AsArray.Add(LPCValueFactory.Create(6));
    new_ent3.AsArray.Add(LPCValueFactory.Create(1));
    new_ent3.AsArray.Add(LPCValueFactory.Create(20));
    ret.AsArray.Add(new_ent3);

    var new_ent4 = LPCValueFactory.CreateArray();
    new_ent4.AsArray.Add(LPCValueFactory.Create(4033));
    new_ent4.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.004)));
    new_ent4.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent4.AsArray.Add(LPCValueFactory.Create(21));
    ret.AsArray.Add(new_ent4);

    var new_ent5 = LPCValueFactory.CreateArray();
    new_ent5.AsArray.Add(LPCValueFactory.Create(118));
    new_ent5.AsArray.Add(LPCValueFactory.Create(1));
    new_ent5.AsArray.Add(LPCValueFactory.Create(30));
    ret.AsArray.Add(new_ent5);

    var new_ent6 = LPCValueFactory.CreateArray();
    new_ent6.AsArray.Add(LPCValueFactory.Create(4033));
    new_ent6.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.004)));
    new_ent6.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent6.AsArray.Add(LPCValueFactory.Create(31));
    ret.AsArray.Add(new_ent6);

    var new_ent7 = LPCValueFactory.CreateArray();
    new_ent7.AsArray.Add(LPCValueFactory.Create(6));
    new_ent7.AsArray.Add(LPCValueFactory.Create(1));
    new_ent7.AsArray.Add(LPCValueFactory.Create(40));
    ret.AsArray.Add(new_ent7);

    var new_ent8 = LPCValueFactory.CreateArray();
    new_ent8.AsArray.Add(LPCValueFactory.Create(4033));
    new_ent8.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.004)));
    new_ent8.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent8.AsArray.Add(LPCValueFactory.Create(41));
    ret.AsArray.Add(new_ent8);

    var new_ent9 = LPCValueFactory.CreateArray();
    new_ent9.AsArray.Add(LPCValueFactory.Create(6));
    new_ent9.AsArray.Add(LPCValueFactory.Create(1));
    new_ent9.AsArray.Add(LPCValueFactory.Create(50));
    ret.AsArray.Add(new_ent9);

    return ret;
  }
  /// <summary>
  /// Third BALBERITH variant, with 7 as the odd-entry code. Its scaled entries match the other two
  /// BALBERITH methods, so for the same level all three give equal amounts.
  /// </summary>
  static object BALBERITH_EQUIP_C_PROP(int level) {
    var ret = LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);

    var new_ent0 = LPCValueFactory.CreateArray();
    new_ent0.AsArray.Add(LPCValueFactory.Create(4033));
    new_ent0.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.008)));
    new_ent0.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent0.AsArray.Add(LPCValueFactory.Create(1));
    ret.AsArray.Add(new_ent0);

    // The 7 here, repeated at entries 3, 7 and 9, is the only value that differs from the other
    // BALBERITH tables.
    var new_ent1 = LPCValueFactory.CreateArray();
    new_ent1.AsArray.Add(LPCValueFactory.Create(7));
    new_ent1.AsArray.Add(LPCValueFactory.Create(1));
    new_ent1.AsArray.Add(LPCValueFactory.Create(10));
    ret.AsArray.Add(new_ent1);

    var new_ent2 = LPCValueFactory.CreateArray();
    new_ent2.AsArray.Add(LPCValueFactory.Create(2878));
    new_ent2.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.01)));
    new_ent2.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent2.AsArray.Add(LPCValueFactory.Create(11));
    ret.AsArray.Add(new_ent2);

    var new_ent3 = LPCValueFactory.CreateArray();
    new_ent3.AsArray.Add(LPCValueFactory.Create(7));
    new_ent3.AsArray.Add(LPCValueFactory.Create(1));
    new_ent3.AsArray.Add(LPCValueFactory.Create(20));
    ret.AsArray.Add(new_ent3);

    var new_ent4 = LPCValueFactory.CreateArray();
    new_ent4.AsArray.Add(LPCValueFactory.Create(4033));
    new_ent4.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.004)));
    new_ent4.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent4.AsArray.Add(LPCValueFactory.Create(21));
    ret.AsArray.Add(new_ent4);

    var new_ent5 = LPCValueFactory.CreateArray();
    new_ent5.AsArray.Add(LPCValueFactory.Create(118));
    new_ent5.AsArray.Add(LPCValueFactory.Create(1));
    new_ent5.AsArray.Add(LPCValueFactory.Create(30));
    ret.AsArray.Add(new_ent5);

    var new_ent6 = LPCValueFactory.CreateArray();
    new_ent6.AsArray.Add(LPCValueFactory.Create(4033));
    new_ent6.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.004)));
    new_ent6.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent6.AsArray.Add(LPCValueFactory.Create(31));
    ret.AsArray.Add(new_ent6);

    var new_ent7 = LPCValueFactory.CreateArray();
    new_ent7.AsArray.Add(LPCValueFactory.Create(7));
    new_ent7.AsArray.Add(LPCValueFactory.Create(1));
    new_ent7.AsArray.Add(LPCValueFactory.Create(40));
    ret.AsArray.Add(new_ent7);

    var new_ent8 = LPCValueFactory.CreateArray();
    new_ent8.AsArray.Add(LPCValueFactory.Create(4033));
    new_ent8.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.004)));
    new_ent8.AsArray.Add(LPCValueFactory.Create(23003));
    new_ent8.AsArray.Add(LPCValueFactory.Create(41));
    ret.AsArray.Add(new_ent8);

    var new_ent9 = LPCValueFactory.CreateArray();
    new_ent9.AsArray.Add(LPCValueFactory.Create(7));
    new_ent9.AsArray.Add(LPCValueFactory.Create(1));
    new_ent9.AsArray.Add(LPCValueFactory.Create(50));
    ret.AsArray.Add(new_ent9);

    return ret;
  }
  /// <summary>
  /// Single BEELZUBUB table. HP-scaled entries use code 2887, at 1% for entry 0 and 0.5% for
  /// entries 4, 6 and 8, with 23005 in third place. Entry 2 uses code 2890 with the fixed amount 5.
  /// Odd entries 1, 3, 7 and 9 start with 5, as in BAAL_EQUIP_A_PROP and BALBERITH_EQUIP_A_PROP.
  /// </summary>
  static object BEELZUBUB_EQUIP_A_PROP(int level) {
    var ret = LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);

    var new_ent0 = LPCValueFactory.CreateArray();
    new_ent0.AsArray.Add(LPCValueFactory.Create(2887));
    // maxHp 1234 gives 12.34, which is stored as 12. This equals the BALBERITH entry 2 amount for
    // the same level, since both use 0.01.
    new_ent0.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.01)));
    new_ent0.AsArray.Add(LPCValueFactory.Create(23005));
    new_ent0.AsArray.Add(LPCValueFactory.Create(1));
    ret.AsArray.Add(new_ent0);

    var new_ent1 = LPCValueFactory.CreateArray();
    new_ent1.AsArray.Add(LPCValueFactory.Create(5));
    new_ent1.AsArray.Add(LPCValueFactory.Create(1));
    new_ent1.AsArray.Add(LPCValueFactory.Create(10));
    ret.AsArray.Add(new_ent1);

    var new_ent2 = LPCValueFactory.CreateArray();
    // Fixed amount 5 like entry 2 of the BAAL tables, but with code 2890 and third element 23005.
    new_ent2.AsArray.Add(LPCValueFactory.Create(2890));
    new_ent2.AsArray.Add(LPCValueFactory.Create(5));
    new_ent2.AsArray.Add(LPCValueFactory.Create(23005));
    new_ent2.AsArray.Add(LPCValueFactory.Create(11));
    ret.AsArray.Add(new_ent2);

    var new_ent3 = LPCValueFactory.CreateArray();
    new_ent3.AsArray.Add(LPCValueFactory.Create(5));
    new_ent3.AsArray.Add(LPCValueFactory.Create(1));
    new_ent3.AsArray.Add(LPCValueFactory.Create(20));
    ret.AsArray.Add(new_ent3);

    var new_ent4 = LPCValueFactory.CreateArray();
    new_ent4.AsArray.Add(LPCValueFactory.Create(2887));
    // Half of entry 0's factor: maxHp 1234 gives 6.17, stored as 6, and any maxHp of 199 or less
    // gives 0.
    new_ent4.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.005)));
    new_ent4.AsArray.Add(LPCValueFactory.Create(23005));
    new_ent4.AsArray.Add(LPCValueFactory.Create(21));
    ret.AsArray.Add(new_ent4);

    var new_ent5 = LPCValueFactory.CreateArray();
    new_ent5.AsArray.Add(LPCValueFactory.Create(118));
    new_ent5.AsArray.Add(LPCValueFactory.Create(1));
    new_ent5.AsArray.Add(LPCValueFactory.Create(30));
    ret.AsArray.Add(new_ent5);

    var new_ent6 = LPCValueFactory.CreateArray();
    new_ent6.AsArray.Add(LPCValueFactory.Create(2887));
    new_ent6.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.005)));
    new_ent6.AsArray.Add(LPCValueFactory.Create(23005));
    new_ent6.AsArray.Add(LPCValueFactory.Create(31));
    ret.AsArray.Add(new_ent6);

    var new_ent7 = LPCValueFactory.CreateArray();
    new_ent7.AsArray.Add(LPCValueFactory.Create(5));
    new_ent7.AsArray.Add(LPCValueFactory.Create(1));
    new_ent7.AsArray.Add(LPCValueFactory.Create(40));
    ret.AsArray.Add(new_ent7);

    var new_ent8 = LPCValueFactory.CreateArray();
    new_ent8.AsArray.Add(LPCValueFactory.Create(2887));
    new_ent8.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.005)));
    new_ent8.AsArray.Add(LPCValueFactory.Create(23005));
    new_ent8.AsArray.Add(LPCValueFactory.Create(41));
    ret.AsArray.Add(new_ent8);

    // The last entry closes the list with 50, the largest trailing value, as in every table here.
    var new_ent9 = LPCValueFactory.CreateArray();
    new_ent9.AsArray.Add(LPCValueFactory.Create(5));
    new_ent9.AsArray.Add(LPCValueFactory.Create(1));
    new_ent9.AsArray.Add(LPCValueFactory.Create(50));
    ret.AsArray.Add(new_ent9);

    // As in the other methods, the result holds exactly ten entries: five of four elements and
    // five of three.
    return ret;
  }
}
