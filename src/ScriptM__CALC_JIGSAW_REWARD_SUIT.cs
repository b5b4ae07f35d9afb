
public partial class ScriptM
{
    /// <summary>
    /// Builds one piece of text by joining ten L entries in order, picked by own. With own 0 it
    /// uses entries 1–10, with own 1 it uses entries 11–20, and with any own of 2 or more it uses
    /// entries 21–30, so own 5 gives the same text as own 2. A negative own matches no branch, and
    /// the method returns an empty string. The result is a string boxed as object, so callers must
    /// cast it or call ToString to use it as text.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_12(int own)
    {
        // d starts empty, not null, so every += has a string to extend and the negative-own case
        // still returns a usable empty string.
        string d = string.Empty;
        // The three tests are disjoint (exactly 0, exactly 1, at least 2), so only one block runs
        // for a non-negative own and entries from different tiers never mix in one result.
        if (own == 0)
        {
            // C# string concatenation treats a null operand as empty, so a null entry here would
            // drop out of the text instead of throwing.
            d += L.CALC_JIGSAW_REWARD_SUIT_12_1;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_2;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_3;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_4;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_5;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_6;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_7;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_8;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_9;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_10;
        }
        if (own == 1)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_12_11;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_12;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_13;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_14;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_15;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_16;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_17;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_18;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_19;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_20;
        }
        // Using >= instead of == makes this tier the catch-all for every higher own. For own 7 the
        // test 7 >= 2 passes and entries 21–30 are used.
        if (own >= 2)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_12_21;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_22;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_23;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_24;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_25;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_26;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_27;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_28;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_29;
            d += L.CALC_JIGSAW_REWARD_SUIT_12_30;
        }

        // For own −1 none of the three branches ran, so the value returned here is string.Empty.
        return d;
    }
    /// <summary>
    /// Uses the same three-tier layout as CALC_JIGSAW_REWARD_SUIT_12 with its own entries. own 0
    /// gives 13_1–13_10, own 1 gives 13_11–13_20, own 2 or more gives 13_21–13_30, and a negative
    /// own gives an empty string.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_13(int own)
    {
        string d = string.Empty;
        if (own == 0)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_13_1;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_2;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_3;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_4;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_5;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_6;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_7;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_8;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_9;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_10;
        }
        if (own == 1)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_13_11;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_12;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_13;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_14;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_15;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_16;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_17;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_18;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_19;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_20;
        }
        if (own >= 2)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_13_21;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_22;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_23;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_24;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_25;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_26;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_27;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_28;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_29;
            d += L.CALC_JIGSAW_REWARD_SUIT_13_30;
        }

        return d;
    }
    /// <summary>
    /// Each of the three tiers has thirteen entries instead of ten. own 0 takes 14_1–14_13, own 1
    /// takes 14_14–14_26, and own 2 or more takes 14_27–14_39. The numbers run on across tiers, so
    /// adding an entry to one tier shifts the ranges of every tier after it. A negative own returns
    /// an empty string.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_14(int own)
    {
        string d = string.Empty;
        if (own == 0)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_14_1;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_2;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_3;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_4;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_5;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_6;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_7;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_8;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_9;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_10;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_11;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_12;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_13;
        }
        if (own == 1)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_14_14;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_15;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_16;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_17;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_18;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_19;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_20;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_21;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_22;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_23;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_24;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_25;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_26;
        }
        // Any own from 2 upward lands here, so own 3 returns the same text as own 2.
        if (own >= 2)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_14_27;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_28;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_29;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_30;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_31;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_32;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_33;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_34;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_35;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_36;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_37;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_38;
            d += L.CALC_JIGSAW_REWARD_SUIT_14_39;
        }
        return d;
    }
    /// <summary>
    /// Follows the thirteen-per-tier pattern of CALC_JIGSAW_REWARD_SUIT_14 with the 15_ entries. It
    /// uses 1–13 for own 0, 14–26 for own 1 and 27–39 for own 2 or more, and returns empty text for
    /// a negative own.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_15(int own)
    {
        string d = string.Empty;
        if (own == 0)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_15_1;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_2;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_3;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_4;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_5;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_6;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_7;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_8;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_9;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_10;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_11;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_12;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_13;
        }
        if (own == 1)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_15_14;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_15;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_16;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_17;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_18;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_19;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_20;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_21;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_22;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_23;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_24;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_25;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_26;
        }
        if (own >= 2)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_15_27;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_28;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_29;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_30;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_31;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_32;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_33;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_34;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_35;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_36;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_37;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_38;
            d += L.CALC_JIGSAW_REWARD_SUIT_15_39;
        }
        return d;
    }
    /// <summary>
    /// Ignores own and joins entries 16_1 to 16_7 in order, so every value of own, negative ones
    /// included, yields the same text. The parameter only keeps the int-own signature shared by the
    /// other methods here.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_16(int own)
    {
        string d = string.Empty;

        d += L.CALC_JIGSAW_REWARD_SUIT_16_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_16_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_16_3;
        d += L.CALC_JIGSAW_REWARD_SUIT_16_4;
        d += L.CALC_JIGSAW_REWARD_SUIT_16_5;
        d += L.CALC_JIGSAW_REWARD_SUIT_16_6;
        d += L.CALC_JIGSAW_REWARD_SUIT_16_7;

        return d;
    }
    /// <summary>
    /// Ignores own and joins seventeen entries in a fixed order. Only entry 13 depends on the
    /// player: it is a format string filled with a hit-point threshold worked out from the current
    /// user's level. The threshold is recomputed on every call, so the text follows changes to the
    /// level or to the formula's result.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_17(int own)
    {
        string d = string.Empty;
        // Reads the int stored under the "level" key of the current user through Logic.ME.user.
        // This is the only input to the threshold computed below.
        int level = Logic.ME.user.Query<int>("level");
        // Formula<int> is given the formula name and the level, and its int result is used as the
        // maximum hit points for that level.
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        // Takes 35 percent of maxHp as a double, then casts back to int, which truncates toward
        // zero. maxHp 1000 gives 350, maxHp 999 gives 349.65 and becomes 349, and maxHp 2 gives
        // 0.7 and becomes 0.
        int triggerHepHp = (int)(0.35 * maxHp);

        d += L.CALC_JIGSAW_REWARD_SUIT_17_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_3;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_4;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_5;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_6;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_7;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_8;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_9;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_10;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_11;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_12;
        // string.Format puts triggerHepHp into the {0} placeholder of entry 13, formatted with the
        // current culture. Only one argument is passed, so a placeholder index above 0 in that
        // entry would make Format throw a FormatException.
        d += string.Format(L.CALC_JIGSAW_REWARD_SUIT_17_13, triggerHepHp);
        d += L.CALC_JIGSAW_REWARD_SUIT_17_14;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_15;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_16;
        d += L.CALC_JIGSAW_REWARD_SUIT_17_17;
        return d;
    }
    /// <summary>
    /// Ignores own and joins entries 18_1 to 18_7 in order, giving the same text for every own.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_18(int own)
    {
        string d = string.Empty;

        d += L.CALC_JIGSAW_REWARD_SUIT_18_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_18_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_18_3;
        d += L.CALC_JIGSAW_REWARD_SUIT_18_4;
        d += L.CALC_JIGSAW_REWARD_SUIT_18_5;
        d += L.CALC_JIGSAW_REWARD_SUIT_18_6;
        d += L.CALC_JIGSAW_REWARD_SUIT_18_7;

        return d;
    }
    /// <summary>
    /// Ignores own and joins just three entries, 19_1 to 19_3, in order.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_19(int own)
    {
        string d = string.Empty;

        d += L.CALC_JIGSAW_REWARD_SUIT_19_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_19_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_19_3;

        return d;
    }
    /// <summary>
    /// Chooses a tier of ten entries by own. It uses 2_1–2_10 for own 0, 2_11–2_20 for own 1 and
    /// 2_21–2_30 for own 2 or more, and returns empty text for a negative own.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_2(int own)
    {
        string d = string.Empty;
        if (own == 0)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_2_1;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_2;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_3;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_4;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_5;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_6;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_7;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_8;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_9;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_10;
        }
        if (own == 1)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_2_11;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_12;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_13;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_14;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_15;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_16;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_17;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_18;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_19;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_20;
        }
        if (own >= 2)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_2_21;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_22;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_23;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_24;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_25;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_26;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_27;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_28;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_29;
            d += L.CALC_JIGSAW_REWARD_SUIT_2_30;
        }
        return d;
    }
    /// <summary>
    /// Uses thirteen-entry tiers as in CALC_JIGSAW_REWARD_SUIT_14. It takes 20_1–20_13 for own 0,
    /// 20_14–20_26 for own 1 and 20_27–20_39 for own 2 or more, and returns an empty string for a
    /// negative own.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_20(int own)
    {
        string d = string.Empty;
        if (own == 0)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_20_1;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_2;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_3;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_4;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_5;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_6;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_7;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_8;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_9;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_10;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_11;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_12;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_13;
        }
        if (own == 1)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_20_14;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_15;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_16;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_17;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_18;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_19;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_20;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_21;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_22;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_23;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_24;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_25;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_26;
        }
        if (own >= 2)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_20_27;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_28;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_29;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_30;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_31;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_32;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_33;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_34;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_35;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_36;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_37;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_38;
            d += L.CALC_JIGSAW_REWARD_SUIT_20_39;
        }
        return d;
    }
    /// <summary>
    /// Same thirteen-entry tiers with the 21_ entries. It takes 21_1–21_13 for own 0, 21_14–21_26
    /// for own 1 and 21_27–21_39 for own 2 or more, and returns an empty string for a negative own.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_21(int own)
    {
        string d = string.Empty;
        if (own == 0)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_21_1;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_2;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_3;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_4;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_5;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_6;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_7;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_8;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_9;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_10;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_11;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_12;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_13;
        }
        if (own == 1)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_21_14;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_15;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_16;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_17;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_18;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_19;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_20;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_21;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_22;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_23;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_24;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_25;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_26;
        }
        if (own >= 2)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_21_27;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_28;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_29;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_30;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_31;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_32;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_33;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_34;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_35;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_36;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_37;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_38;
            d += L.CALC_JIGSAW_REWARD_SUIT_21_39;
        }
        return d;
    }
    /// <summary>
    /// Builds tiered text like the methods above, but splices two pieces, s1 and s2, chosen from
    /// the user's "style" value into whichever tier runs. So own decides the twelve fixed entries
    /// and style decides the two inserted pieces. The style lookup happens before the own tests, so
    /// it runs even when own is negative and the result is empty.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_22(int own)
    {
        string d = string.Empty;

        // s1 and s2 start empty, so a style the switch does not match adds nothing, and the tier's
        // fixed entries simply close up around the gaps.
        string s1 = string.Empty;
        string s2 = string.Empty;
        // The stored style is read as an int and compared with UserStyle members cast to int, so
        // the stored value must be the enum's numeric value for a case to match.
        int style = Logic.ME.user.Query<int>("style");
        // Each of the five named styles sets a pair of entries: Power takes 1 and 2, Fire 3 and 4,
        // Thunder 5 and 6, Ice 7 and 8, and Cabala 9 and 10. There is no default case, so any
        // other value leaves both pieces empty.
        switch (style)
        {
            case (int)UserStyle.Power:
                s1 = L.CALC_JIGSAW_REWARD_SUIT_22_1;
                s2 = L.CALC_JIGSAW_REWARD_SUIT_22_2;
                break;
            case (int)UserStyle.Fire:
                s1 = L.CALC_JIGSAW_REWARD_SUIT_22_3;
                s2 = L.CALC_JIGSAW_REWARD_SUIT_22_4;
                break;
            case (int)UserStyle.Thunder:
                s1 = L.CALC_JIGSAW_REWARD_SUIT_22_5;
                s2 = L.CALC_JIGSAW_REWARD_SUIT_22_6;
                break;
            case (int)UserStyle.Ice:
                s1 = L.CALC_JIGSAW_REWARD_SUIT_22_7;
                s2 = L.CALC_JIGSAW_REWARD_SUIT_22_8;
                break;
            case (int)UserStyle.Cabala:
                s1 = L.CALC_JIGSAW_REWARD_SUIT_22_9;
                s2 = L.CALC_JIGSAW_REWARD_SUIT_22_10;
                break;
        }

        // The own 0 tier joins entries 11–19, then s1, entries 20 and 21, then s2, and ends with
        // entry 22.
        if (own == 0)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_22_11;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_12;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_13;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_14;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_15;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_16;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_17;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_18;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_19;
            d += s1;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_20;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_21;
            d += s2;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_22;
        }
        // The own 1 tier keeps the same shape with entries 23–34. For the Fire style the result is
        // 22_23 through 22_31, then 22_3, 22_32, 22_33, 22_4 and 22_34.
        if (own == 1)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_22_23;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_24;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_25;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_26;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_27;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_28;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_29;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_30;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_31;
            // s1 always follows the ninth fixed entry of the tier and s2 follows two more, so the
            // style pieces sit at the same relative positions in all three tiers.
            d += s1;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_32;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_33;
            d += s2;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_34;
        }
        // The tier for own 2 or more puts entries 22_35–22_46 around the same s1 and s2, so the
        // style pieces do not vary by tier.
        if (own >= 2)
        {
            d += L.CALC_JIGSAW_REWARD_SUIT_22_35;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_36;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_37;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_38;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_39;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_40;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_41;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_42;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_43;
            d += s1;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_44;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_45;
            d += s2;
            d += L.CALC_JIGSAW_REWARD_SUIT_22_46;
        }
        return d;
    }
    /// <summary>
    /// Ignores own and joins entries 23_1 to 23_7 in order.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_23(int own)
    {
        string d = string.Empty;

        d += L.CALC_JIGSAW_REWARD_SUIT_23_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_23_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_23_3;
        d += L.CALC_JIGSAW_REWARD_SUIT_23_4;
        d += L.CALC_JIGSAW_REWARD_SUIT_23_5;
        d += L.CALC_JIGSAW_REWARD_SUIT_23_6;
        d += L.CALC_JIGSAW_REWARD_SUIT_23_7;

        return d;
    }
    /// <summary>
    /// Ignores own and joins entries 24_1 to 24_7 in order, giving the same text for every own.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_24(int own)
    {
        string d = string.Empty;

        d += L.CALC_JIGSAW_REWARD_SUIT_24_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_24_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_24_3;
        d += L.CALC_JIGSAW_REWARD_SUIT_24_4;
        d += L.CALC_JIGSAW_REWARD_SUIT_24_5;
        d += L.CALC_JIGSAW_REWARD_SUIT_24_6;
        d += L.CALC_JIGSAW_REWARD_SUIT_24_7;

        return d;
    }
    /// <summary>
    /// Ignores own and joins just four entries, 25_1 to 25_4, in order.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_25(int own)
    {
        string d = string.Empty;

        d += L.CALC_JIGSAW_REWARD_SUIT_25_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_25_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_25_3;
        d += L.CALC_JIGSAW_REWARD_SUIT_25_4;

        return d;
    }
    /// <summary>
    /// Ignores own and joins entries 26_1 to 26_7 in order.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_26(int own)
    {
        string d = string.Empty;

        d += L.CALC_JIGSAW_REWARD_SUIT_26_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_26_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_26_3;
        d += L.CALC_JIGSAW_REWARD_SUIT_26_4;
        d += L.CALC_JIGSAW_REWARD_SUIT_26_5;
        d += L.CALC_JIGSAW_REWARD_SUIT_26_6;
        d += L.CALC_JIGSAW_REWARD_SUIT_26_7;

        return d;
    }
    /// <summary>
    /// Ignores own and joins entries 27_1 to 27_7 in order, giving the same text for every own.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_27(int own)
    {
        string d = string.Empty;
        d += L.CALC_JIGSAW_REWARD_SUIT_27_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_27_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_27_3;
        d += L.CALC_JIGSAW_REWARD_SUIT_27_4;
        d += L.CALC_JIGSAW_REWARD_SUIT_27_5;
        d += L.CALC_JIGSAW_REWARD_SUIT_27_6;
        d += L.CALC_JIGSAW_REWARD_SUIT_27_7;

        return d;
    }
    /// <summary>
    /// Ignores own and joins entries 28_1 to 28_7 in order.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_28(int own)
    {
        string d = string.Empty;

        d += L.CALC_JIGSAW_REWARD_SUIT_28_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_28_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_28_3;
        d += L.CALC_JIGSAW_REWARD_SUIT_28_4;
        d += L.CALC_JIGSAW_REWARD_SUIT_28_5;
        d += L.CALC_JIGSAW_REWARD_SUIT_28_6;
        d += L.CALC_JIGSAW_REWARD_SUIT_28_7;

        return d;
    }
    /// <summary>
    /// Ignores own and joins four entries, 29_1 to 29_4, in order, giving the same text for every
    /// own.
    /// </summary>
    static private object CALC_JIGSAW_REWARD_SUIT_29(int own)
    {
        string d = string.Empty;

        d += L.CALC_JIGSAW_REWARD_SUIT_29_1;
        d += L.CALC_JIGSAW_REWARD_SUIT_29_2;
        d += L.CALC_JIGSAW_REWARD_SUIT_29_3;
        d += L.CALC_JIGSAW_REWARD_SUIT_29_4;

        return d;
    }
}
