using System.IO;

using Logic;

#pragma warning disable 1591

public partial class ScriptM {

/// <summary>
/// Builds ten rows in a fixed order. Rows of four hold an id, an amount, a second id and a starting
/// value of 1, 11, 21, 31 or 41. Rows of three hold an id, 1 and a value of 10, 20, 30, 40 or 50.
/// The two kinds alternate, so the last element rises from 1 to 50 down the table.
/// </summary>
private static object SAGERAS_EQUIP_A_PROP(int level) {
    var rc_0 = Logic.LPC.LPCValueFactory.CreateArray();
    // Computed once and read by every scaled row below, so all of them follow the same level's max
    // health.
    var v__maxhp_1 = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var v_p_2 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    // The product is a double and the cast truncates toward zero, so 2% of a max health of 1234 is
    // 24.68, stored as 24. Any max health under 50 gives 0. Because the math is in double, a
    // product meant to be whole can land just below it and lose one after the cast.
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_1 * 0.02))));
    // Every row of four in the three SAGERAS tables carries 23016 in this slot.
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    rc_0.AsArray.Add(v_p_2);
    v_p_2 = Logic.LPC.LPCValueFactory.CreateArray();
    // The rows of three at 10, 20, 40 and 50 are the only rows that differ between the SAGERAS
    // tables. The first element is 5 here, 8 in B and 7 in C.
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    rc_0.AsArray.Add(v_p_2);
    v_p_2 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4054));
    // This amount is flat rather than tied to max health, so it stays 5 at every level.
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    rc_0.AsArray.Add(v_p_2);
    v_p_2 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    rc_0.AsArray.Add(v_p_2);
    v_p_2 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    // This is half the rate of the first row. 1% of 1234 is 12.34, stored as 12, and a max health
    // under 100 gives 0. The rows at 31 and 41 repeat this same amount.
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_1 * 0.01))));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    rc_0.AsArray.Add(v_p_2);
    v_p_2 = Logic.LPC.LPCValueFactory.CreateArray();
    // The row of 118, 1 and 30 is identical in every table in this file.
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    rc_0.AsArray.Add(v_p_2);
    v_p_2 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_1 * 0.01))));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    rc_0.AsArray.Add(v_p_2);
    v_p_2 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    rc_0.AsArray.Add(v_p_2);
    v_p_2 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_1 * 0.01))));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    rc_0.AsArray.Add(v_p_2);
    v_p_2 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    rc_0.AsArray.Add(v_p_2);
    // The finished array is returned as object, so callers have to treat it as the array value
    // built here.
    return rc_0;
}
/// <summary>
/// Same layout and amounts as SAGERAS_EQUIP_A_PROP. Only the rows of three at 10, 20, 40 and 50
/// start with 8 instead of 5.
/// </summary>
private static object SAGERAS_EQUIP_B_PROP(int level) {
    var rc_3 = Logic.LPC.LPCValueFactory.CreateArray();
    var v__maxhp_4 = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var v_p_5 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_4 * 0.02))));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    rc_3.AsArray.Add(v_p_5);
    v_p_5 = Logic.LPC.LPCValueFactory.CreateArray();
    // This is the only value that sets this table apart from SAGERAS_EQUIP_A_PROP.
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    rc_3.AsArray.Add(v_p_5);
    v_p_5 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4054));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    rc_3.AsArray.Add(v_p_5);
    v_p_5 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    rc_3.AsArray.Add(v_p_5);
    v_p_5 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_4 * 0.01))));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    rc_3.AsArray.Add(v_p_5);
    v_p_5 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    rc_3.AsArray.Add(v_p_5);
    v_p_5 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_4 * 0.01))));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    rc_3.AsArray.Add(v_p_5);
    v_p_5 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    rc_3.AsArray.Add(v_p_5);
    v_p_5 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_4 * 0.01))));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    rc_3.AsArray.Add(v_p_5);
    v_p_5 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_5.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    rc_3.AsArray.Add(v_p_5);
    return rc_3;
}
/// <summary>
/// Same layout and amounts as SAGERAS_EQUIP_A_PROP. Only the rows of three at 10, 20, 40 and 50
/// start with 7 instead of 5.
/// </summary>
private static object SAGERAS_EQUIP_C_PROP(int level) {
    var rc_6 = Logic.LPC.LPCValueFactory.CreateArray();
    var v__maxhp_7 = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var v_p_8 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_7 * 0.02))));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    rc_6.AsArray.Add(v_p_8);
    v_p_8 = Logic.LPC.LPCValueFactory.CreateArray();
    // Here it is 7, whereas the matching SAMAEL table uses 6 in this slot.
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(7));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    rc_6.AsArray.Add(v_p_8);
    v_p_8 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4054));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    rc_6.AsArray.Add(v_p_8);
    v_p_8 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(7));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    rc_6.AsArray.Add(v_p_8);
    v_p_8 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_7 * 0.01))));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    rc_6.AsArray.Add(v_p_8);
    v_p_8 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    rc_6.AsArray.Add(v_p_8);
    v_p_8 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_7 * 0.01))));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    rc_6.AsArray.Add(v_p_8);
    v_p_8 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(7));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    rc_6.AsArray.Add(v_p_8);
    v_p_8 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_7 * 0.01))));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    rc_6.AsArray.Add(v_p_8);
    v_p_8 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(7));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_8.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    rc_6.AsArray.Add(v_p_8);
    return rc_6;
}
/// <summary>
/// Same row layout as the SAGERAS tables, but the rows of four use 2884 and 23004, and the row at
/// 11 uses 2889. The scaled rates are half of those in SAGERAS: 1% in the first row and 0.5% from
/// 21 on.
/// </summary>
private static object SAMAEL_EQUIP_A_PROP(int level) {
    var rc_9 = Logic.LPC.LPCValueFactory.CreateArray();
    var v__maxhp_10 = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var v_p_11 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    // 1% of a max health of 1234 is 12.34, stored as 12. A max health under 100 gives 0.
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_10 * 0.01))));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    rc_9.AsArray.Add(v_p_11);
    v_p_11 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    rc_9.AsArray.Add(v_p_11);
    v_p_11 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2889));
    // This is a flat 5, the same amount the SAGERAS tables give at 11, so it does not change with
    // level.
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    rc_9.AsArray.Add(v_p_11);
    v_p_11 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    rc_9.AsArray.Add(v_p_11);
    v_p_11 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    // 0.5% truncates hard. A max health of 1234 gives 6.17, stored as 6, and anything under 200
    // gives 0. The rows at 31 and 41 repeat this amount.
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_10 * 0.005))));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    rc_9.AsArray.Add(v_p_11);
    v_p_11 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    rc_9.AsArray.Add(v_p_11);
    v_p_11 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_10 * 0.005))));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    rc_9.AsArray.Add(v_p_11);
    v_p_11 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    rc_9.AsArray.Add(v_p_11);
    v_p_11 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_10 * 0.005))));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    rc_9.AsArray.Add(v_p_11);
    v_p_11 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_11.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    rc_9.AsArray.Add(v_p_11);
    return rc_9;
}
/// <summary>
/// Same layout and amounts as SAMAEL_EQUIP_A_PROP. Only the rows of three at 10, 20, 40 and 50
/// start with 8 instead of 5.
/// </summary>
private static object SAMAEL_EQUIP_B_PROP(int level) {
    var rc_12 = Logic.LPC.LPCValueFactory.CreateArray();
    var v__maxhp_13 = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var v_p_14 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_13 * 0.01))));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    rc_12.AsArray.Add(v_p_14);
    v_p_14 = Logic.LPC.LPCValueFactory.CreateArray();
    // This is the only value that sets this table apart from SAMAEL_EQUIP_A_PROP.
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    rc_12.AsArray.Add(v_p_14);
    v_p_14 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2889));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    rc_12.AsArray.Add(v_p_14);
    v_p_14 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    rc_12.AsArray.Add(v_p_14);
    v_p_14 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_13 * 0.005))));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    rc_12.AsArray.Add(v_p_14);
    v_p_14 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    rc_12.AsArray.Add(v_p_14);
    v_p_14 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_13 * 0.005))));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    rc_12.AsArray.Add(v_p_14);
    v_p_14 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    rc_12.AsArray.Add(v_p_14);
    v_p_14 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_13 * 0.005))));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    rc_12.AsArray.Add(v_p_14);
    v_p_14 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_14.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    rc_12.AsArray.Add(v_p_14);
    return rc_12;
}
/// <summary>
/// Same layout and amounts as SAMAEL_EQUIP_A_PROP. Only the rows of three at 10, 20, 40 and 50
/// start with 6 instead of 5.
/// </summary>
private static object SAMAEL_EQUIP_C_PROP(int level) {
    var rc_15 = Logic.LPC.LPCValueFactory.CreateArray();
    var v__maxhp_16 = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var v_p_17 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_16 * 0.01))));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    rc_15.AsArray.Add(v_p_17);
    v_p_17 = Logic.LPC.LPCValueFactory.CreateArray();
    // Here it is 6, whereas the matching SAGERAS table uses 7, so the two C tables are not
    // interchangeable.
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    rc_15.AsArray.Add(v_p_17);
    v_p_17 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2889));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    rc_15.AsArray.Add(v_p_17);
    v_p_17 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    rc_15.AsArray.Add(v_p_17);
    v_p_17 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_16 * 0.005))));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    rc_15.AsArray.Add(v_p_17);
    v_p_17 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    rc_15.AsArray.Add(v_p_17);
    v_p_17 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_16 * 0.005))));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    rc_15.AsArray.Add(v_p_17);
    v_p_17 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    rc_15.AsArray.Add(v_p_17);
    v_p_17 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_16 * 0.005))));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    rc_15.AsArray.Add(v_p_17);
    v_p_17 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_17.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    rc_15.AsArray.Add(v_p_17);
    return rc_15;
}
/// <summary>
/// Same row layout as the other tables. Rows of four use 2878 and 23011, and three of those rows
/// scale with max health: 2% in the first row, 3% at 11 and 1.2% at 21, 31 and 41.
/// </summary>
private static object SARIEL_EQUIP_A_PROP(int level) {
    var rc_18 = Logic.LPC.LPCValueFactory.CreateArray();
    var v__maxhp_19 = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var v_p_20 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2878));
    // Same 2% truncation as SAGERAS_EQUIP_A_PROP. For example, 1234 gives 24.
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_19 * 0.02))));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23011));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    rc_18.AsArray.Add(v_p_20);
    v_p_20 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    rc_18.AsArray.Add(v_p_20);
    v_p_20 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4033));
    // Unlike the SAGERAS and SAMAEL tables, where the row at 11 carries a flat 5, this row scales
    // with max health. 3% of 1234 is 37.02, stored as 37, and a max health under 34 gives 0.
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_19 * 0.03))));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23011));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    rc_18.AsArray.Add(v_p_20);
    v_p_20 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    rc_18.AsArray.Add(v_p_20);
    v_p_20 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2878));
    // 1.2% of 1234 is 14.808, stored as 14. A max health of 83 gives 0.996 and so 0, while 84
    // gives 1. The rows at 31 and 41 repeat this amount.
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_19 * 0.012))));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23011));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    rc_18.AsArray.Add(v_p_20);
    v_p_20 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    rc_18.AsArray.Add(v_p_20);
    v_p_20 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2878));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_19 * 0.012))));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23011));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    rc_18.AsArray.Add(v_p_20);
    v_p_20 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    rc_18.AsArray.Add(v_p_20);
    v_p_20 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2878));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((v__maxhp_19 * 0.012))));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23011));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    rc_18.AsArray.Add(v_p_20);
    v_p_20 = Logic.LPC.LPCValueFactory.CreateArray();
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    v_p_20.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    rc_18.AsArray.Add(v_p_20);
    return rc_18;
}
}
