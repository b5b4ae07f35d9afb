/*
 * For a given level, builds a fixed table of rows as nested LPC arrays, with one method per name
 * and no state shared between methods. Each method asks the CALC_LEVEL_MAX_HP formula once for a
 * max HP figure. It then appends ten rows in a fixed order, alternating four-value rows with
 * three-value rows. The last element of the rows runs 1, 10, 11, 20, 21, 30, 31, 40, 41, 50. Some
 * four-value rows carry a whole-number share of that max HP in their second slot, so the table
 * changes with level only through those entries.
 */
using System.IO;

using Logic;

#pragma warning disable 1591

public partial class ScriptM {

/// <summary>
/// Returns ten rows in the order described above. The max HP share is 2% in the first row and 1% in
/// the later HP rows. The three-value rows here all start with 5, and that first value is the only
/// thing SAGERAS_EQUIP_B_PROP and SAGERAS_EQUIP_C_PROP change.
/// </summary>
private static object SAGERAS_EQUIP_A_PROP(int level) {
    // Outer array that receives every row in append order. Callers that read rows by position
    // depend on this order staying as written.
    var result = Logic.LPC.LPCValueFactory.CreateArray();
    // Computed once and reused by every scaled row below, so all shares in one table come from the
    // same max HP value.
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    // The int-by-double product is truncated toward zero by the cast, not rounded. For example,
    // maxHp 1234 gives 24.68, stored as 24. Any maxHp below 50 gives 0 here.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.02))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    result.AsArray.Add(row);
    // Reassigning row only rebinds the local variable. The row already appended to result keeps
    // its contents, so the same name can safely build the next row.
    row = Logic.LPC.LPCValueFactory.CreateArray();
    // Three-value row: a leading value, a 1, and a step value of 10. The 20, 30, 40 and 50 rows
    // below keep this shape.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    // Unlike the surrounding four-value rows, the second slot here is the constant 5, not a share
    // of max HP, so this row is the same at every level.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4054));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    // 1% share, truncated the same way. For example, maxHp 1234 gives 12.34, stored as 12, and
    // anything under 100 gives 0. Rows 31 and 41 repeat this value.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    // This (118, 1, 30) row has the same values in every method in this class, so changing it
    // means changing it in each method.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    result.AsArray.Add(row);
    // The array is returned as object, so the caller must cast or unwrap it before reading rows.
    return result;
}
/// <summary>
/// Same layout and HP shares as SAGERAS_EQUIP_A_PROP. The only difference is that each three-value
/// row starts with 8 instead of 5.
/// </summary>
private static object SAGERAS_EQUIP_B_PROP(int level) {
    var result = Logic.LPC.LPCValueFactory.CreateArray();
    // Each method calls the formula itself; nothing caches the result between methods or between
    // calls.
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    // 2% share with truncation. For example, maxHp 980 gives 19.6, stored as 19.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.02))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    // Leading value 8 sets this variant apart. The same value is repeated in the 20, 40 and 50
    // rows, and all four must change together to keep the variant consistent.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4054));
    // Fixed 5 again, so this row does not vary with level.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    // 1% share, for example maxHp 980 gives 9.8, stored as 9.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    // Final row with step value 50, which closes the ten-row table.
    result.AsArray.Add(row);
    return result;
}
/// <summary>
/// Third SAGERAS table, the same as the other two except that the three-value rows start with 7.
/// </summary>
private static object SAGERAS_EQUIP_C_PROP(int level) {
    var result = Logic.LPC.LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    // The opening row uses twice the share of the later HP rows. For example, maxHp 1500 gives 30
    // here and 15 in rows 21, 31 and 41.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.02))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    // Leading value 7, repeated in each three-value row of this method.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(7));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4054));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(7));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    // 1% share. A maxHp of 1500 yields exactly 15.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(7));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2886));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23016));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(7));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    result.AsArray.Add(row);
    return result;
}
/// <summary>
/// Same ten-row shape as the SAGERAS methods, but with different constants in the four-value rows
/// (2884, 23004 and 2889). The max HP shares are also halved: 1% in the first row and 0.5% in the
/// later HP rows.
/// </summary>
private static object SAMAEL_EQUIP_A_PROP(int level) {
    var result = Logic.LPC.LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    // 1% share, for example maxHp 1234 gives 12.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    // Second slot is the constant 5, so this row carries no HP share, as in the SAGERAS tables.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2889));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    // 0.5% share, truncated toward zero. For example, maxHp 1234 gives 6.17, stored as 6. Any
    // maxHp below 200, such as 150 giving 0.75, yields 0. Rows 31 and 41 repeat this value.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.005))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    // The shared (118, 1, 30) row, identical to the other methods.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.005))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.005))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    result.AsArray.Add(row);
    return result;
}
/// <summary>
/// Matches SAMAEL_EQUIP_A_PROP row for row except that the three-value rows start with 8.
/// </summary>
private static object SAMAEL_EQUIP_B_PROP(int level) {
    var result = Logic.LPC.LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    // 1% share. For example, maxHp 2000 gives 20, and the 0.5% rows below give 10.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    // Leading value 8, repeated in the 20, 40 and 50 rows of this method.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2889));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    // 0.5% share, for example maxHp 2000 gives exactly 10.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.005))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.005))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.005))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    result.AsArray.Add(row);
    return result;
}
/// <summary>
/// Third SAMAEL table, the same as the other two except that the three-value rows start with 6.
/// </summary>
private static object SAMAEL_EQUIP_C_PROP(int level) {
    var result = Logic.LPC.LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    // The first row takes twice the share of rows 21, 31 and 41. For example, maxHp 800 gives 8
    // here and 4 in each of those rows.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.01))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    // Leading value 6, which is only seen in this method among those shown.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2889));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    // 0.5% share. With maxHp 800 the product is 4.0, stored as 4.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.005))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.005))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2884));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.005))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23004));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    // Step value 50 ends the table; every method here stops at ten rows.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    result.AsArray.Add(row);
    return result;
}
/// <summary>
/// Same ten-row shape, but every four-value row scales with max HP. There is no fixed 5: the shares
/// are 2% in the first row, 3% in the 11 row and 1.2% in the 21, 31 and 41 rows.
/// </summary>
private static object SARIEL_EQUIP_A_PROP(int level) {
    var result = Logic.LPC.LPCValueFactory.CreateArray();
    var maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);
    var row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2878));
    // 2% share. For example, maxHp 1234 gives 24.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.02))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23011));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    // Three-value rows here start with 5, like SAGERAS_EQUIP_A_PROP and SAMAEL_EQUIP_A_PROP.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4033));
    // 3% share where the other methods use a constant 5. For example, maxHp 1234 gives 37.02,
    // stored as 37, and any maxHp below 34 gives 0.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.03))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23011));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2878));
    // 1.2% share, truncated. For example, maxHp 1234 gives 14.808, stored as 14, not 15.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.012))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23011));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2878));
    // Repeats the 1.2% share. All three of these rows must change together to keep the table
    // uniform.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.012))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23011));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2878));
    // Last scaled row, computed from the same maxHp as the earlier rows.
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((maxHp * 0.012))));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23011));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
    result.AsArray.Add(row);
    row = Logic.LPC.LPCValueFactory.CreateArray();
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
    row.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
    result.AsArray.Add(row);
    // Returns the ten rows; nothing is stored, so every call recomputes the table from level.
    return result;
}
}
