/*
 * Holds shared static state and fixed tables for ScriptM, along with builders that return LPC
 * data. The static fields hold strings, counters and LPC arrays that every caller shares, plus
 * integer bonus tables that are read by position. Six builder methods each call Formula with
 * "CALC_LEVEL_MAX_HP" and a level, then assemble a ten-entry LPC array of small arrays. Some
 * amounts in those arrays are constants and others are fixed fractions of the formula result.
 * ARENA_TITLE_INFO returns a fresh dictionary that pairs twelve ascending thresholds with L
 * entries. None of these methods reads or writes the static fields, so they carry no call-order
 * requirement.
 */
using Logic;
using Logic.LPC;
using System.Collections.Generic;

public partial class ScriptM
{
    /// <summary>
    /// Created once when the type initializes and shared by every caller. Anything added to it
    /// stays there until something clears it or replaces the array.
    /// </summary>
    private static LPCValue reward = LPCValueFactory.CreateArray();

    /// <summary>
    /// firstName and firstCredit, and the second and third pairs below, start as empty strings and
    /// zeros. Because they are static, a value stored by one caller is seen by all callers until
    /// overwritten.
    /// </summary>
    private static string firstName = string.Empty;

    private static int firstCredit = 0;

    private static string secondName = string.Empty;

    private static int secondCredit = 0;

    private static string thirdName = string.Empty;

    private static int thirdCredit = 0;

    /// <summary>
    /// These text fields start empty rather than null, so string operations on them work before
    /// anything assigns a value.
    /// </summary>
    private static string name = string.Empty;

    private static string need = string.Empty;

    private static string rank = string.Empty;

    private static string explain = string.Empty;

    private static string rewards = string.Empty;

    private static string item1 = string.Empty;

    private static string item2 = string.Empty;

    private static string desc = string.Empty;

    /// <summary>
    /// The six counters start at zero. Like the other statics, they keep their values between
    /// calls, so a caller that needs a fresh count must reset them itself.
    /// </summary>
    private static int cnt1 = 0;

    private static int cnt2 = 0;

    private static int cnt3 = 0;

    private static int cnt4 = 0;

    private static int cnt5 = 0;

    private static int cnt6 = 0;

    /// <summary>
    /// Starts at zero and is shared by all callers, like the credit fields above.
    /// </summary>
    private static int myCredit = 0;

    /// <summary>
    /// A second shared LPC array, separate from reward. Both start empty and are created during
    /// type initialization.
    /// </summary>
    private static LPCValue rankRewards = LPCValueFactory.CreateArray();

    /// <summary>
    /// Six entries that fall from 200000 to 70000, so index 0 holds the largest value. Reads must
    /// use an index from 0 to 5; any other index makes the runtime throw IndexOutOfRangeException.
    /// </summary>
    private static int[] Tournament_Rank_Money_Bonus = new int[]
    {
        200000,
        150000,
        130000,
        110000,
        90000,
        70000
    };

    /// <summary>
    /// Six entries that line up position by position with the money table: 5 at index 0, 4 at
    /// indexes 1–2 and 3 at indexes 3–5. Valid indexes are 0 to 5.
    /// </summary>
    private static int[] Tournament_Rank_Heraldry_Bonus = new int[]
    {
        5,
        4,
        4,
        3,
        3,
        3
    };

    /// <summary>
    /// Also six entries, matching the other per-position tables: 3 at index 0, 2 at indexes 1–2 and
    /// 1 at indexes 3–5.
    /// </summary>
    private static int[] Tournament_enchant_Bouns = new int[]
    {
        3,
        2,
        2,
        1,
        1,
        1
    };

    /// <summary>
    /// Unlike the six-entry tables, this one has nineteen entries and rises from 20 to 880, so
    /// valid indexes are 0 to 18. The gaps between neighbours grow, for example 20→30→40→60, and
    /// the last step is 780→880.
    /// </summary>
    private static int[] Tournament_Rank_Rep_Bonus = new int[]
    {
        20,
        30,
        40,
        60,
        80,
        110,
        140,
        180,
        220,
        270,
        320,
        380,
        440,
        500,
        560,
        620,
        700,
        780,
        880
    };

    /// <summary>
    /// Another shared LPC array that is created empty at type initialization.
    /// </summary>
    private static LPCValue weekRebates = LPCValueFactory.CreateArray();

    /// <summary>
    /// A single ScriptM object created during static initialization. Static initializers run in the
    /// order they are written, so the tables above already exist by the time it is built.
    /// </summary>
    private static ScriptM instance = new ScriptM();

    /// <summary>
    /// Returns, typed as object, an LPC array of ten entries, so callers must treat the result as
    /// an LPCValue. Entries alternate between four-element arrays (4005 or 4051, an amount, 23013,
    /// a step) and three-element arrays (a code, 1, a step). The steps run 1, 10, 11, 20, 21, 30,
    /// 31, 40, 41, 50 in that order.
    /// </summary>
    private static object ABADON_EQUIP_A_PROP(int level)
    {
        // A new array on every call, so each caller gets its own result and the statics are never
        // touched.
        LPCValue result = LPCValueFactory.CreateArray();
        // The level goes straight to Formula, and the int it returns is the base for the
        // fractional amounts below.
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
        {
            level
        });
        // Each entry gets its own array from CreateArray, and prop is reassigned before every new
        // entry so the entries' values stay separate.
        LPCValue prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        // The amount is 3% of the formula result, truncated by the int cast. For a result of 10000
        // this gives 300; for 1001, 30.03 becomes 30.
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.03)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // In the three-element entries of this method, the first value is 5. The B and C builders
        // use 8 and 7 in this position instead, and that first value is the only difference
        // between the three builders.
        prop.AsArray.Add(LPCValueFactory.Create(5));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // This entry uses 4051 with a fixed amount of 5 rather than a fraction of the formula
        // result.
        prop.AsArray.Add(LPCValueFactory.Create(4051));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(5));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        // Later entries of this kind use 1.5% instead of 3%. For a result of 10000 that is 150,
        // and for 1001, 15.015 truncates to 15.
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // The entry at step 30 uses 118 in every builder here, whatever the variant.
        prop.AsArray.Add(LPCValueFactory.Create(118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(5));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(5));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(prop);
        return result;
    }

    /// <summary>
    /// Built the same way as ABADON_EQUIP_A_PROP, with the same 4005/4051/23013 codes and the same
    /// 3% and 1.5% amounts. Only the first value of the three-element entries changes, to 8.
    /// </summary>
    private static object ABADON_EQUIP_B_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
        {
            level
        });
        LPCValue prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.03)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // 8 replaces the 5 used by the A builder in this position. The step values 10, 20, 40 and
        // 50 are unchanged.
        prop.AsArray.Add(LPCValueFactory.Create(8));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4051));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(8));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        // The same truncated 1.5% of the formula result as the A builder, so for equal levels the
        // amounts in the two results match.
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // 118 again at step 30, matching the other builders.
        prop.AsArray.Add(LPCValueFactory.Create(118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(8));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(8));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(prop);
        return result;
    }

    /// <summary>
    /// The third ABADON variant. It keeps the A builder's codes and fractions and uses 7 as the
    /// first value of the three-element entries.
    /// </summary>
    private static object ABADON_EQUIP_C_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
        {
            level
        });
        LPCValue prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        // For a formula result of 5000 this stores 150, and the 1.5% entries store 75.
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.03)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // 7 here, where A uses 5 and B uses 8.
        prop.AsArray.Add(LPCValueFactory.Create(7));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4051));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(7));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(7));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4005));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23013));
        prop.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(7));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(prop);
        return result;
    }

    /// <summary>
    /// Returns, typed as object, a new Dictionary&lt;int, object[]&gt; on each call, so callers
    /// must cast it and may change their copy freely. Keys 1 to 12 each map to a two-element array:
    /// an int at index 0 and an L entry at index 1.
    /// </summary>
    private static object ARENA_TITLE_INFO()
    {
        // The thresholds at index 0 rise strictly with the key, from 0 at key 1 to 200000 at key
        // 12. A lookup for a key outside 1–12 throws KeyNotFoundException when the indexer is
        // used.
        return new Dictionary<int, object[]>
        {

            [1] = new object[]
            {
                0,
                L.ARENA_TITLE_INFO_1
            },
            [2] = new object[]
            {
                50,
                L.ARENA_TITLE_INFO_2
            },
            [3] = new object[]
            {
                200,
                L.ARENA_TITLE_INFO_3
            },
            [4] = new object[]
            {
                500,
                L.ARENA_TITLE_INFO_4
            },
            [5] = new object[]
            {
                1000,
                L.ARENA_TITLE_INFO_5
            },
            [6] = new object[]
            {
                2000,
                L.ARENA_TITLE_INFO_6
            },
            [7] = new object[]
            {
                5000,
                L.ARENA_TITLE_INFO_7
            },
            [8] = new object[]
            {
                10000,
                L.ARENA_TITLE_INFO_8
            },
            [9] = new object[]
            {
                20000,
                L.ARENA_TITLE_INFO_9
            },
            [10] = new object[]
            {
                50000,
                L.ARENA_TITLE_INFO_10
            },
            [11] = new object[]
            {
                100000,
                L.ARENA_TITLE_INFO_11
            },
            [12] = new object[]
            {
                200000,
                L.ARENA_TITLE_INFO_12
            }
        };
    }

    /// <summary>
    /// Has the same ten-entry shape and step sequence as the ABADON builders. The four-element
    /// entries use 4006 and 23007 instead of 4005 and 23013, and 4697 instead of 4051. The
    /// three-element entries start with 6.
    /// </summary>
    private static object ASMODEUS_EQUIP_A_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
        {
            level
        });
        LPCValue prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        // 3% of the formula result, truncated. For 20000 this is 600.
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.03)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // 6 is the first value for this A variant. The B and C variants below use 8 and 7.
        prop.AsArray.Add(LPCValueFactory.Create(6));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // Fixed amount of 5, as in the ABADON builders' step-11 entry, but with 4697 and 23007.
        prop.AsArray.Add(LPCValueFactory.Create(4697));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(6));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        // 1.5% of the formula result, truncated. For 20000 this is 300.
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // The step-30 entry is 118, the same as in all six builders.
        prop.AsArray.Add(LPCValueFactory.Create(118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(6));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(6));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(prop);
        return result;
    }

    /// <summary>
    /// Shares the ASMODEUS codes (4006, 4697, 23007) with the A variant. The three-element entries
    /// start with 8, the same value the ABADON B builder uses.
    /// </summary>
    private static object ASMODEUS_EQUIP_B_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
        {
            level
        });
        LPCValue prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.03)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // 8 in this position, where the ASMODEUS A builder uses 6.
        prop.AsArray.Add(LPCValueFactory.Create(8));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4697));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(8));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        // Same truncated 1.5% as elsewhere. For 999, 14.985 becomes 14.
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(8));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(8));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(prop);
        return result;
    }

    /// <summary>
    /// The last variant. It uses the ASMODEUS codes, and its three-element entries start with 7,
    /// matching the ABADON C builder.
    /// </summary>
    private static object ASMODEUS_EQUIP_C_PROP(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
        {
            level
        });
        LPCValue prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.03)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        // 7 here. The A and B variants of this group use 6 and 8.
        prop.AsArray.Add(LPCValueFactory.Create(7));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(10));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4697));
        prop.AsArray.Add(LPCValueFactory.Create(5));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(11));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(7));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(20));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        // The fractions stay fixed across all variants. Only the level passed in changes the
        // amounts, through Formula's result.
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(21));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(118));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(30));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(31));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(7));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(4006));
        prop.AsArray.Add(LPCValueFactory.Create((int)(maxHp * 0.015)));
        prop.AsArray.Add(LPCValueFactory.Create(23007));
        prop.AsArray.Add(LPCValueFactory.Create(41));
        result.AsArray.Add(prop);
        prop = LPCValueFactory.CreateArray();
        prop.AsArray.Add(LPCValueFactory.Create(7));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        prop.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(prop);
        // Like the other builders, this returns the LPC array as object. Nothing is cached, so
        // each call recomputes Formula and builds new arrays.
        return result;
    }
}
