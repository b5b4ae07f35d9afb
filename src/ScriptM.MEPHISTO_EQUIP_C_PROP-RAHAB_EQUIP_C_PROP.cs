/*
 * Builds fixed per-level tables of LPC arrays, each returned as an object, one per equipment
 * variant. Each of the seven static methods starts from an empty outer array and asks the class's
 * Formula helper for CALC_LEVEL_MAX_HP at the given level. It then appends ten entries in a set
 * order. Entries alternate between four fields (a code, an amount that is either a share of that
 * max HP or the constant 5, a second code that stays the same within the method, and one of 1, 11,
 * 21, 31, 41) and three fields (a code, 1, and one of 10, 20, 30, 40, 50). The methods share no
 * state, and level is their only input.
 */
using UnityEngine;
using Logic.LPC;



public partial class ScriptM
{

    /// <summary>
    /// Returns an outer LPC array of ten entries for the given level. Positions 0, 2, 4, 6 and 8
    /// hold four-field entries keyed by 23002, and positions 1, 3, 5, 7 and 9 hold three-field
    /// entries. The LPCValue is returned typed as object, so callers must cast it back before
    /// reading AsArray.
    /// </summary>
    private static object MEPHISTO_EQUIP_C_PROP(int level)
    {

        // The outer array starts empty and only grows by the Add calls below, so its final length
        // is always ten and its order is the order of those calls.
        LPCValue value = LPCValueFactory.CreateArray();
        // Formula is called once per method, and its result feeds every HP-scaled amount below. A
        // different level changes only those amounts, never the codes or the count of entries.
        int lifeMax = Formula<int>("CALC_LEVEL_MAX_HP", level);

        // The first four-field entry is code 4006, an amount taken from max HP, shared code 23002,
        // and trailing number 1.
        LPCValue entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(4006));
        // The cast truncates toward zero rather than rounding. For lifeMax 1234, 1234*0.03 = 37.02
        // becomes 37. For any lifeMax of 33 or less the product stays below 1 and the amount is 0.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.03)));
        entry.AsArray.Add(LPCValueFactory.Create(23002));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        value.AsArray.Add(entry);

        // Each entry begins from a new array from CreateArray. The entry variable is reassigned
        // rather than reused, so later Adds do not go into an entry that has already been placed
        // in the outer array.
        entry = LPCValueFactory.CreateArray();
        // Three-field entries in this method lead with 7, carry 1 in the middle, and end with the
        // next multiple of ten (10 here, then 20 through 50).
        entry.AsArray.Add(LPCValueFactory.Create(7));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(10));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        // The second four-field entry holds a different code, 4032, and a flat amount of 5 that
        // does not depend on level, still under shared code 23002.
        entry.AsArray.Add(LPCValueFactory.Create(4032));
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(23002));
        entry.AsArray.Add(LPCValueFactory.Create(11));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(7));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(20));
        value.AsArray.Add(entry);

        // From here on, the HP-scaled entries under 4006 use half the first share. For lifeMax
        // 1234, 1234*0.015 = 18.51 truncates to 18. For lifeMax 66, 0.99 truncates to 0.
        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(4006));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.015)));
        entry.AsArray.Add(LPCValueFactory.Create(23002));
        entry.AsArray.Add(LPCValueFactory.Create(21));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        // The middle three-field entry leads with 118 instead of 7. Every method in this class
        // puts 118 at this fifth position with trailing 30.
        entry.AsArray.Add(LPCValueFactory.Create(118));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(30));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(4006));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.015)));
        entry.AsArray.Add(LPCValueFactory.Create(23002));
        // The trailing numbers of the four-field entries step by ten (1, 11, 21, 31, 41), one
        // below the following three-field entry's 10, 20, 30, 40, 50.
        entry.AsArray.Add(LPCValueFactory.Create(31));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(7));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(40));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(4006));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.015)));
        entry.AsArray.Add(LPCValueFactory.Create(23002));
        entry.AsArray.Add(LPCValueFactory.Create(41));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(7));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(50));
        value.AsArray.Add(entry);

        // The same LPCValue built above is handed back. Each call builds a new table.
        return value;
    }
    /// <summary>
    /// Same layout as the 4006 table above, but the four-field entries use codes 2885 and 2891
    /// under shared code 23008, the three-field entries lead with 5, and the HP shares are 1
    /// percent and then 0.5 percent.
    /// </summary>
    private static object RAGNAROS_EQUIP_A_PROP(int level)
    {

        LPCValue value = LPCValueFactory.CreateArray();

        // The max HP is fetched before the first entry is built. In this method, unlike the one
        // above, it comes after the outer array is created, which changes nothing because the two
        // steps are independent.
        int lifeMax = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        // For lifeMax 1234, 1234*0.01 = 12.34 truncates to 12. For lifeMax below 100 the amount is
        // 0.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        // This variant's three-field entries lead with 5. The B and C variants below differ from
        // it in this leading value and nowhere else.
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(10));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        // The 2891 entry carries a flat 5 under 23008, matching the constant second entry of every
        // table in this class.
        entry.AsArray.Add(LPCValueFactory.Create(2891));
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(11));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(20));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        // Half the opening share. For lifeMax 1234, 6.17 becomes 6, and any lifeMax below 200
        // gives 0, so at low levels these three later entries can carry a zero amount.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.005)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(21));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(118));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(30));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.005)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(31));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(40));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.005)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(41));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(50));
        value.AsArray.Add(entry);
        // The returned table has ten entries, five four-field and five three-field, in alternating
        // order.
        return value;
    }
    /// <summary>
    /// Identical to the 2885 table above except that each three-field entry leads with 6 instead of
    /// 5. The HP shares, codes and trailing numbers are the same.
    /// </summary>
    private static object RAGNAROS_EQUIP_B_PROP(int level)
    {

        LPCValue value = LPCValueFactory.CreateArray();

        int lifeMax = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        // The opening amount uses 1 percent of max HP, truncated. For lifeMax 500 this gives 5.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        // The only field that separates this variant from the previous one is this leading 6,
        // repeated at positions 3, 7 and 9, while position 5 keeps 118.
        entry.AsArray.Add(LPCValueFactory.Create(6));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(10));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2891));
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(11));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(6));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(20));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        // 0.5 percent of max HP. For lifeMax 500, 2.5 truncates to 2.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.005)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(21));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(118));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(30));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.005)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(31));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(6));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(40));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.005)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(41));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(6));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(50));
        value.AsArray.Add(entry);

        // Returned as object like the others, with ten entries.
        return value;
    }
    /// <summary>
    /// Third variant of the 2885/23008 table. Its three-field entries lead with 7, the same leading
    /// value as the 4006 table at the top of the class.
    /// </summary>
    private static object RAGNAROS_EQUIP_C_PROP(int level)
    {

        LPCValue value = LPCValueFactory.CreateArray();

        int lifeMax = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        // For lifeMax 1999, 19.99 truncates to 19, not 20, because the cast drops the fraction.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        // Leading 7 here and at positions 3, 7 and 9. Changing it alters only the three-field
        // entries, not the HP-scaled ones.
        entry.AsArray.Add(LPCValueFactory.Create(7));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(10));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2891));
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(11));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(7));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(20));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        // For lifeMax 1999, 9.995 truncates to 9.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.005)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(21));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(118));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(30));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.005)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(31));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(7));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(40));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2885));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.005)));
        entry.AsArray.Add(LPCValueFactory.Create(23008));
        entry.AsArray.Add(LPCValueFactory.Create(41));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(7));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(50));
        value.AsArray.Add(entry);

        // The C variant shares every four-field entry with the A and B variants of this code
        // group.
        return value;
    }

    /// <summary>
    /// Table built around codes 2884 and 4052 under shared code 23015. Its HP shares are 2 percent
    /// for the first entry and 1 percent for the three later ones, and its three-field entries lead
    /// with 5.
    /// </summary>
    private static object RAHAB_EQUIP_A_PROP(int level)
    {
        LPCValue value = LPCValueFactory.CreateArray();

        // As in the other methods, the level reaches the result only through this max HP value.
        int lifeMax = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        // For lifeMax 1234, 24.68 truncates to 24. For lifeMax below 50 it is 0.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.02)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(10));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        // The constant-5 entry uses 4052 here, while the HP-scaled entries use 2884.
        entry.AsArray.Add(LPCValueFactory.Create(4052));
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(11));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(20));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        // Half the opening share. For lifeMax 1234, 12.34 becomes 12, so the later scaled entries
        // are about half the first, give or take one from truncation.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(21));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(118));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(30));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(31));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(40));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(41));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(50));
        value.AsArray.Add(entry);

        // Ten entries in the fixed alternating order.
        return value;
    }
    /// <summary>
    /// Same as the 2884/23015 table above except that its three-field entries lead with 8.
    /// </summary>
    private static object RAHAB_EQUIP_B_PROP(int level)
    {
        LPCValue value = LPCValueFactory.CreateArray();

        int lifeMax = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        // 2 percent of max HP, truncated. For lifeMax 750 this is exactly 15.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.02)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        // Leading 8, repeated at positions 3, 7 and 9. Position 5 still carries 118.
        entry.AsArray.Add(LPCValueFactory.Create(8));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(10));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(4052));
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(11));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(8));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(20));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        // 1 percent of max HP. For lifeMax 750, 7.5 truncates to 7.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(21));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(118));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(30));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(31));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(8));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(40));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(41));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(8));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(50));
        value.AsArray.Add(entry);

        // Returns the finished array as object.
        return value;
    }
    /// <summary>
    /// Third 2884/23015 table. Its three-field entries lead with 6, and everything else matches the
    /// two tables before it.
    /// </summary>
    private static object RAHAB_EQUIP_C_PROP(int level)
    {
        LPCValue value = LPCValueFactory.CreateArray();

        int lifeMax = Formula<int>("CALC_LEVEL_MAX_HP", level);
        LPCValue entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        // For lifeMax 49, 0.98 truncates to 0, so very low max HP leaves even the largest share of
        // this table at zero.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.02)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        // Leading 6 here and at positions 3, 7 and 9, in place of 5 or 8 in the sibling tables.
        entry.AsArray.Add(LPCValueFactory.Create(6));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(10));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(4052));
        entry.AsArray.Add(LPCValueFactory.Create(5));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(11));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(6));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(20));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        // 1 percent share. For lifeMax 49 it is 0, and for lifeMax 150 it is 1.
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(21));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(118));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(30));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(31));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(6));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(40));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(2884));
        entry.AsArray.Add(LPCValueFactory.Create((int)(lifeMax*0.01)));
        entry.AsArray.Add(LPCValueFactory.Create(23015));
        entry.AsArray.Add(LPCValueFactory.Create(41));
        value.AsArray.Add(entry);

        entry = LPCValueFactory.CreateArray();
        entry.AsArray.Add(LPCValueFactory.Create(6));
        entry.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsArray.Add(LPCValueFactory.Create(50));
        value.AsArray.Add(entry);

        // The caller receives the outer LPC array of ten entries as an object.
        return value;
    }

}
