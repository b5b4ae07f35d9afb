/*
 * Builds, for a given level, an LPC array of small fixed-shape rows and hands it back from the
 * partial ScriptM class as an object. Each method first asks Formula<int> for "CALC_LEVEL_MAX_HP"
 * at that level, then appends rows in a fixed order. Four-element rows hold a code, an amount
 * (either a constant or a truncated fraction of that max HP figure), a second code and a trailing
 * number. Three-element rows hold a leading code, a 1 and a trailing number. Across each method
 * the trailing numbers rise 1, 10, 11, 20, 21, 30, 31, 40, 41, 50, with the LUCIFER methods
 * repeating 1, 21, 31 and 41 for paired rows. The methods share no state, the level reaches the
 * output only through the max HP figure, and variants within one family differ only in the leading
 * code of their three-element rows.
 */
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Returns ten rows in which four-element rows alternate with three-element rows, starting with
    /// a four-element one. The value is built as an LPCValue but returned as object, so a caller
    /// must cast before it can reach AsArray.
    /// </summary>
    private static object LEVIATHAN_EQUIP_B_PROP(int level)
    {
        // result is the outer array. Each group below is built as its own inner array and appended
        // whole, so result ends up as an array of arrays rather than a flat list of numbers.
        LPCValue result = LPCValueFactory.CreateArray();
        // maxhp is read once and shared by every fractional amount below. Because the multipliers
        // are all below 1 and the int cast truncates toward zero, small values collapse: any maxhp
        // under 50 gives 0 for the 0.02 rows, and a negative figure such as -150 would give
        // (int)(-1.5) = -1 for the 0.01 rows.
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        // Four entries in this order: code 2885, the amount, the second code 23014 (shared by
        // every four-element row in this method), and the trailing 1.
        LPCValue row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2885));
        // Worked example: maxhp 1234 gives 1234 * 0.02 = 24.68, stored as 24. The cast drops the
        // fraction rather than rounding it.
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.02))); //maxhp * 0.02
        row.AsArray.Add(LPCValueFactory.Create(23014));
        row.AsArray.Add(LPCValueFactory.Create(1)); //1
        result.AsArray.Add(row);

        // row is pointed at a new array before each group. Appending more entries to the old one
        // instead would extend the row already added to result.
        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(8));
        row.AsArray.Add(LPCValueFactory.Create(1)); //1
        row.AsArray.Add(LPCValueFactory.Create(10)); //10
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4053));
        // Unlike the other four-element rows, this amount is a fixed 5 and does not change with
        // level.
        row.AsArray.Add(LPCValueFactory.Create(5)); //5
        row.AsArray.Add(LPCValueFactory.Create(23014));
        row.AsArray.Add(LPCValueFactory.Create(11)); //11
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(8));
        row.AsArray.Add(LPCValueFactory.Create(1)); //1
        row.AsArray.Add(LPCValueFactory.Create(20)); //20
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2885));
        // Half the first row's rate. With maxhp 1234, 12.34 truncates to 12, so the later 2885
        // rows get 12 against the first row's 24.
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01))); //maxhp * 0.01
        row.AsArray.Add(LPCValueFactory.Create(23014));
        row.AsArray.Add(LPCValueFactory.Create(21)); //21
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        // This is the only three-element row led by 118 rather than 8. It sits between the rows
        // ending in 21 and 31.
        row.AsArray.Add(LPCValueFactory.Create(118));
        row.AsArray.Add(LPCValueFactory.Create(1)); //1
        row.AsArray.Add(LPCValueFactory.Create(30)); //30
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2885));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01))); //maxhp * 0.01
        row.AsArray.Add(LPCValueFactory.Create(23014));
        row.AsArray.Add(LPCValueFactory.Create(31)); //31
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(8));
        row.AsArray.Add(LPCValueFactory.Create(1)); //1
        // The final row pairs 8 with 50, the largest trailing number in the method.
        row.AsArray.Add(LPCValueFactory.Create(40)); //40
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2885));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01))); //maxhp * 0.01
        row.AsArray.Add(LPCValueFactory.Create(23014));
        row.AsArray.Add(LPCValueFactory.Create(41)); //41
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(8));
        row.AsArray.Add(LPCValueFactory.Create(1)); //1
        row.AsArray.Add(LPCValueFactory.Create(50)); //50
        result.AsArray.Add(row);

        // result holds the ten rows in the order they were appended. A consumer reading by
        // position sees the 2885 row first and the 8/50 row last.
        return result;
    }

    /// <summary>
    /// Builds the same rows, values and order as LEVIATHAN_EQUIP_B_PROP, except that the
    /// three-element rows other than the 118 one lead with 7 instead of 8. A change to any shared
    /// row has to be made in both methods to keep them aligned.
    /// </summary>
    private static object LEVIATHAN_EQUIP_C_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // maxhp is computed again here rather than shared with the B variant, so each method
        // stands alone and the methods can be called in any order.
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2885));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.02)));
        row.AsArray.Add(LPCValueFactory.Create(23014));
        row.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        // The 7 here is the only value that separates this method from the B variant.
        row.AsArray.Add(LPCValueFactory.Create(7));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4053));
        row.AsArray.Add(LPCValueFactory.Create(5));
        row.AsArray.Add(LPCValueFactory.Create(23014));
        row.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(7));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2885));
        // With a small maxhp the two rates part ways. At maxhp 80, the first row gets (int)1.6 =
        // 1, while this row gets (int)0.8 = 0.
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23014));
        row.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(118));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2885));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23014));
        row.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(7));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2885));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23014));
        row.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(7));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(row);

        return result;
    }

    /// <summary>
    /// Builds fourteen rows. The four-element rows come in 4005/4006 pairs with equal amounts and
    /// equal trailing numbers, plus one unpaired 4087 row at 11. The three-element rows lead with
    /// 5, except the 118 row.
    /// </summary>
    private static object LUCIFER_EQUIP_A_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // Every four-element row in the LUCIFER methods uses 23009 as its second code, where the
        // LEVIATHAN methods use 23014.
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        // Both rows of the first pair take maxhp * 0.01, twice the 0.005 used by every later pair
        // and by the 4087 row.
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(5));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4087));
        // At 0.005, any maxhp under 200 gives 0, since 199 * 0.005 = 0.995 truncates to 0. A maxhp
        // of 1234 gives 6.17, stored as 6.
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(5));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        // A pair is two separate rows with the same amount, not one row carrying two codes, so a
        // consumer sees 4005 and then 4006, both ending in 21.
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(118));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(5));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(5));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(row);

        // result holds fourteen rows: five pairs' worth of four-element entries minus the single
        // 4087 row, plus five three-element rows.
        return result;
    }

    /// <summary>
    /// Matches LUCIFER_EQUIP_A_PROP row for row, except that the three-element rows other than 118
    /// lead with 8 instead of 5.
    /// </summary>
    private static object LUCIFER_EQUIP_B_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        // The 8 replaces the A variant's 5 in each of the four such rows, those ending in 10, 20,
        // 40 and 50.
        row.AsArray.Add(LPCValueFactory.Create(8));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4087));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(8));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(118));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(8));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(8));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(row);

        return result;
    }

    /// <summary>
    /// Third LUCIFER variant: the same fourteen rows, with 6 leading the three-element rows other
    /// than the 118 one.
    /// </summary>
    private static object LUCIFER_EQUIP_C_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        // The 6 here is also the leading code of the three-element rows in MAMMONS_EQUIP_A_PROP.
        row.AsArray.Add(LPCValueFactory.Create(6));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4087));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(6));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(118));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(6));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4005));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(4006));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        row.AsArray.Add(LPCValueFactory.Create(23009));
        row.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(6));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(row);

        return result;
    }

    /// <summary>
    /// Builds ten rows laid out like the LEVIATHAN methods, with 2887, 4055 and 23017 in place of
    /// 2885, 4053 and 23014. The three-element rows other than the 118 one lead with 6.
    /// </summary>
    private static object MAMMONS_EQUIP_A_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2887));
        // With maxhp 1234 this amount is 24, and the later 2887 rows ending in 21, 31 and 41 each
        // get 12.
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.02)));
        row.AsArray.Add(LPCValueFactory.Create(23017));
        row.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(6));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        // A fixed amount of 5, as in the LEVIATHAN 4053 row, so it does not vary with level.
        row.AsArray.Add(LPCValueFactory.Create(4055));
        row.AsArray.Add(LPCValueFactory.Create(5));
        row.AsArray.Add(LPCValueFactory.Create(23017));
        row.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(6));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2887));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23017));
        row.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        // As in every method shown, the 118 row holds the slot ending in 30, whatever leading code
        // the other three-element rows use.
        row.AsArray.Add(LPCValueFactory.Create(118));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2887));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23017));
        row.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(6));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(2887));
        row.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        row.AsArray.Add(LPCValueFactory.Create(23017));
        row.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(row);

        row = LPCValueFactory.CreateArray();
        row.AsArray.Add(LPCValueFactory.Create(6));
        row.AsArray.Add(LPCValueFactory.Create(1));
        row.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(row);

        // Nothing is cached between calls, so the Formula lookup and all of the array building run
        // again every time the method is invoked.
        return result;
    }
}
