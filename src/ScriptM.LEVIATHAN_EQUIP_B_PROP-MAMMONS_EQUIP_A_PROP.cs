using Logic;
using Logic.LPC;

public partial class ScriptM
{
    /// <summary>
    /// Builds one level's bonus table as an LPC array of rows. Rows are appended in ascending order
    /// of their last element, the enhancement threshold. Fixed rows sit at multiples of ten (10 to
    /// 50) and scaled rows one step later (1, 11, 21, 31, 41), so the two kinds alternate. The
    /// return type is object, but the value is always the LPCValue array built here.
    /// </summary>
    private static object LEVIATHAN_EQUIP_B_PROP(int level)
    {
        LPCValue arr_0 = LPCValueFactory.CreateArray();
        // maxhp is fetched once per call, so every scaled row in this table uses the same level's
        // value. level goes to the formula as given, with no range check here.
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        // A four-element row holds an id, an amount, a second id and the threshold. The (int) cast
        // truncates toward zero: with maxhp 1999, 0.02 gives 39.98, stored as 39. Any maxhp under
        // 50 makes this amount 0.
        LPCValue sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2885));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.02))); //maxhp * 0.02
        sarr0.AsArray.Add(LPCValueFactory.Create(23014));
        sarr0.AsArray.Add(LPCValueFactory.Create(1)); //1
        arr_0.AsArray.Add(sarr0);

        // A three-element row holds only an id, the fixed amount 1 and the threshold, with no
        // second id. Rows of both lengths are mixed in one array.
        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(8));
        sarr0.AsArray.Add(LPCValueFactory.Create(1)); //1
        sarr0.AsArray.Add(LPCValueFactory.Create(10)); //10
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        // This threshold-11 amount is a flat 5, not derived from maxhp, so it stays the same at
        // every level.
        sarr0.AsArray.Add(LPCValueFactory.Create(4053));
        sarr0.AsArray.Add(LPCValueFactory.Create(5)); //5
        sarr0.AsArray.Add(LPCValueFactory.Create(23014));
        sarr0.AsArray.Add(LPCValueFactory.Create(11)); //11
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(8));
        sarr0.AsArray.Add(LPCValueFactory.Create(1)); //1
        sarr0.AsArray.Add(LPCValueFactory.Create(20)); //20
        arr_0.AsArray.Add(sarr0);

        // From threshold 21 on, the scaled rows use 0.01 of maxhp instead of 0.02. With maxhp 1999
        // that is 19.99, stored as 19, not half of 39. A maxhp under 100 gives 0.
        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2885));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01))); //maxhp * 0.01
        sarr0.AsArray.Add(LPCValueFactory.Create(23014));
        sarr0.AsArray.Add(LPCValueFactory.Create(21)); //21
        arr_0.AsArray.Add(sarr0);

        // Threshold 30 uses id 118 in every table in this file. The other fixed rows use one id
        // per table (8 here).
        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(118));
        sarr0.AsArray.Add(LPCValueFactory.Create(1)); //1
        sarr0.AsArray.Add(LPCValueFactory.Create(30)); //30
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2885));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01))); //maxhp * 0.01
        sarr0.AsArray.Add(LPCValueFactory.Create(23014));
        sarr0.AsArray.Add(LPCValueFactory.Create(31)); //31
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(8));
        sarr0.AsArray.Add(LPCValueFactory.Create(1)); //1
        sarr0.AsArray.Add(LPCValueFactory.Create(40)); //40
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2885));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01))); //maxhp * 0.01
        sarr0.AsArray.Add(LPCValueFactory.Create(23014));
        sarr0.AsArray.Add(LPCValueFactory.Create(41)); //41
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(8));
        sarr0.AsArray.Add(LPCValueFactory.Create(1)); //1
        sarr0.AsArray.Add(LPCValueFactory.Create(50)); //50
        arr_0.AsArray.Add(sarr0);

        // Ten rows in all: five scaled rows that share 23014 and five fixed rows.
        return arr_0;
    }

    /// <summary>
    /// Same layout, thresholds and maxhp shares as LEVIATHAN_EQUIP_B_PROP. Only the fixed rows at
    /// 10, 20, 40 and 50 use id 7 instead of 8.
    /// </summary>
    private static object LEVIATHAN_EQUIP_C_PROP(int level)
    {
        LPCValue arr_0 = LPCValueFactory.CreateArray();
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2885));
        // Truncated like the B table: maxhp 1999 gives 39 here and 19 in the later scaled rows.
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.02)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23014));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(7));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(10));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        // A flat 5 at threshold 11, as in the B table, independent of level.
        sarr0.AsArray.Add(LPCValueFactory.Create(4053));
        sarr0.AsArray.Add(LPCValueFactory.Create(5));
        sarr0.AsArray.Add(LPCValueFactory.Create(23014));
        sarr0.AsArray.Add(LPCValueFactory.Create(11));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(7));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(20));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2885));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23014));
        sarr0.AsArray.Add(LPCValueFactory.Create(21));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(118));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(30));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2885));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23014));
        sarr0.AsArray.Add(LPCValueFactory.Create(31));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(7));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(40));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2885));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23014));
        sarr0.AsArray.Add(LPCValueFactory.Create(41));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(7));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(50));
        arr_0.AsArray.Add(sarr0);

        return arr_0;
    }

    /// <summary>
    /// The LUCIFER tables grant 4005 and 4006 as a pair with equal amounts and the same threshold.
    /// Each scaled threshold except 11 therefore adds two rows, giving 14 rows instead of 10. All
    /// scaled rows share 23009.
    /// </summary>
    private static object LUCIFER_EQUIP_A_PROP(int level)
    {
        LPCValue arr_0 = LPCValueFactory.CreateArray();
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        // At threshold 1 each half of the pair gets 0.01 of maxhp. With maxhp 1999 that is 19.99,
        // stored as 19.
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        // The fixed rows at 10, 20, 40 and 50 use id 5 in this table. Threshold 30 still uses 118.
        sarr0.AsArray.Add(LPCValueFactory.Create(5));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(10));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4087));
        // The threshold-11 row is a single 4087 row scaled at 0.005 of maxhp, not a flat amount as
        // in the LEVIATHAN tables. With maxhp 1999 that is 9.995, stored as 9. Any maxhp under 200
        // gives 0.
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(11));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(5));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(20));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        // From threshold 21 on, each half of the pair drops to 0.005 of maxhp. With maxhp 1999
        // each row holds 9, so the pair adds 18, not 19.
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(21));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(21));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        // Same threshold-30 id as in every other table in this file.
        sarr0.AsArray.Add(LPCValueFactory.Create(118));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(30));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(31));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(31));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(5));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(40));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(41));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(41));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(5));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(50));
        arr_0.AsArray.Add(sarr0);

        return arr_0;
    }

    /// <summary>
    /// Identical to LUCIFER_EQUIP_A_PROP except that the fixed rows at 10, 20, 40 and 50 use id 8
    /// instead of 5.
    /// </summary>
    private static object LUCIFER_EQUIP_B_PROP(int level)
    {
        LPCValue arr_0 = LPCValueFactory.CreateArray();
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        // The threshold-1 pair is truncated separately. With maxhp 1999 each row holds 19.
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(8));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(10));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4087));
        // Scaled at 0.005, as in the A table: maxhp 1999 gives 9.
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(11));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(8));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(20));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(21));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(21));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(118));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(30));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(31));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(31));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(8));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(40));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(41));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(41));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(8));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(50));
        arr_0.AsArray.Add(sarr0);

        return arr_0;
    }

    /// <summary>
    /// Identical to LUCIFER_EQUIP_A_PROP except that the fixed rows at 10, 20, 40 and 50 use id 6
    /// instead of 5.
    /// </summary>
    private static object LUCIFER_EQUIP_C_PROP(int level)
    {
        LPCValue arr_0 = LPCValueFactory.CreateArray();
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(6));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(10));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4087));
        // Scaled at 0.005, as in the other LUCIFER tables. A maxhp under 200 makes this row's
        // amount 0.
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(11));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(6));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(20));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(21));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(21));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(118));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(30));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(31));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(31));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(6));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(40));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4005));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(41));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4006));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.005)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23009));
        sarr0.AsArray.Add(LPCValueFactory.Create(41));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(6));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(50));
        arr_0.AsArray.Add(sarr0);

        return arr_0;
    }

    /// <summary>
    /// Same layout and shares as the LEVIATHAN tables. It uses 2887, 23017 and 4055 where those use
    /// 2885, 23014 and 4053, and id 6 in the fixed rows.
    /// </summary>
    private static object MAMMONS_EQUIP_A_PROP(int level)
    {
        LPCValue arr_0 = LPCValueFactory.CreateArray();
        var maxhp = Formula<int>("CALC_LEVEL_MAX_HP", level);

        LPCValue sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2887));
        // 0.02 of maxhp, truncated: with maxhp 1999 it is 39, and any maxhp under 50 gives 0.
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.02)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23017));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(6));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(10));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(4055));
        // A flat 5 at threshold 11, independent of level, as in the LEVIATHAN tables.
        sarr0.AsArray.Add(LPCValueFactory.Create(5));
        sarr0.AsArray.Add(LPCValueFactory.Create(23017));
        sarr0.AsArray.Add(LPCValueFactory.Create(11));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(6));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(20));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2887));
        // 0.01 of maxhp from threshold 21 on: with maxhp 1999 it is 19.
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23017));
        sarr0.AsArray.Add(LPCValueFactory.Create(21));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(118));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(30));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2887));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23017));
        sarr0.AsArray.Add(LPCValueFactory.Create(31));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(6));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(40));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(2887));
        sarr0.AsArray.Add(LPCValueFactory.Create((int)(maxhp * 0.01)));
        sarr0.AsArray.Add(LPCValueFactory.Create(23017));
        sarr0.AsArray.Add(LPCValueFactory.Create(41));
        arr_0.AsArray.Add(sarr0);

        sarr0 = LPCValueFactory.CreateArray();
        sarr0.AsArray.Add(LPCValueFactory.Create(6));
        sarr0.AsArray.Add(LPCValueFactory.Create(1));
        sarr0.AsArray.Add(LPCValueFactory.Create(50));
        arr_0.AsArray.Add(sarr0);

        return arr_0;
    }
}
