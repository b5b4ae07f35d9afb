/*
 * Builds, for a given integer level, lists of level-gated entries, one list per method, as an
 * array of mappings that each carry a "level" number and a "prop" array. Scaled entries compute
 * their second prop value from how far ilevel exceeds a threshold, and store the string "?" when
 * it does not. Fixed entries hold only constants. The three methods share no state: each call
 * creates new arrays and mappings through LPCValueFactory, appends them in the order written, and
 * returns the outer array typed as object.
 */
using System;
using Logic.LPC;

using CLAZZ = System.Int32;
using OBJECT = System.Object;

public partial class ScriptM
{
    /// <summary>
    /// Returns 19 mappings of the form {"level": n, "prop": [...]}, appended in non-decreasing
    /// level order from 1 to 60. Any ilevel is accepted: at or below an entry's threshold the
    /// scaled slot holds "?" rather than a zero or negative number. With ilevel 0, every scaled
    /// entry shows "?" and the fixed entries are unchanged.
    /// </summary>
    private static OBJECT CALC_BOOK_PONAPE_SCRIPTURE_PROP(CLAZZ ilevel)
    {
        // Each entry gets its own locals. temp_n holds the inner prop array as an LPCValue, and
        // arrN and mapN are the typed views used to fill it and its mapping. Only the last two
        // entries reuse earlier locals instead of declaring new ones.
        LPCValue result_1, prop_1, temp_0, prop_2, temp_1, prop_3, temp_2, prop_4, temp_3, prop_5, temp_4, prop_6, temp_5, prop_7, temp_6, prop_8, temp_7, prop_9, temp_8, prop_10, temp_9, prop_11, temp_10, prop_12, temp_11, prop_13, temp_12, prop_14, temp_13, prop_15, temp_14, prop_16, temp_15, prop_17, temp_16;
        LPCArray arr1, arr0, arr2, arr3, arr4, arr5, arr6, arr7, arr8, arr9, arr10, arr11, arr12, arr13, arr14, arr15, arr16, arr17;
        LPCMapping map1, map2, map3, map4, map5, map6, map7, map8, map9, map10, map11, map12, map13, map14, map15, map16, map17;
        // result_1 is the value returned. arr0 is the view through which every entry is appended,
        // so each arr0.Add below extends result_1.
        result_1 = LPCValueFactory.CreateArray(); arr0 = result_1.AsArray;
        temp_0 = LPCValueFactory.CreateArray(); arr1 = temp_0.AsArray;
        // Every prop array starts with a constant integer that does not depend on ilevel. Only the
        // element after it can vary between calls.
        arr1.Add(LPCValueFactory.Create(25));
        // The threshold in each test is one less than the entry's "level", and the test is strict.
        // Here any positive ilevel qualifies: ilevel 3 gives 3 * 50 = 150, while 0 or a negative
        // value takes the else branch.
        if (ilevel > 0)
        {
            arr1.Add(LPCValueFactory.Create(ilevel * 50));
        }
        else
        {
            // "?" occupies the same slot as the computed number, so this prop array holds an int
            // or a string depending on ilevel. Anything reading the second element has to handle
            // both types.
            arr1.Add(LPCValueFactory.Create("?"));
        }
        // The mapping is built only after its prop array is complete, then stored under "prop"
        // next to the entry's level.
        prop_1 = LPCValueFactory.CreateMapping(); map1 = prop_1.AsMapping;
        // The "level" value is written as a literal for each entry rather than derived from the
        // threshold. Changing a threshold therefore does not move the entry's level, and the two
        // must be kept in step by hand.
        map1.Add("level", LPCValueFactory.Create(1));
        map1.Add("prop", temp_0);
        // Appending here fixes the entry's position. The two level-1 entries sit side by side, so
        // the outer array holds duplicate levels and is an ordered list, not a lookup keyed by
        // level.
        arr0.Add(prop_1);

        temp_1 = LPCValueFactory.CreateArray(); arr2 = temp_1.AsArray;
        arr2.Add(LPCValueFactory.Create(26));
        if (ilevel > 0)
        {
            arr2.Add(LPCValueFactory.Create(ilevel * 50));
        }
        else
        {
            arr2.Add(LPCValueFactory.Create("?"));
        }
        prop_2 = LPCValueFactory.CreateMapping(); map2 = prop_2.AsMapping;
        map2.Add("level", LPCValueFactory.Create(1));
        map2.Add("prop", temp_1);
        arr0.Add(prop_2);

        temp_2 = LPCValueFactory.CreateArray(); arr3 = temp_2.AsArray;
        // This is a fixed entry with no ilevel test, so its prop array is the same on every call.
        // It has two elements, while the other fixed entries in this file carry three.
        arr3.Add(LPCValueFactory.Create(4016));
        arr3.Add(LPCValueFactory.Create(1));
        prop_3 = LPCValueFactory.CreateMapping(); map3 = prop_3.AsMapping;
        map3.Add("level", LPCValueFactory.Create(10));
        map3.Add("prop", temp_2);
        arr0.Add(prop_3);

        temp_3 = LPCValueFactory.CreateArray(); arr4 = temp_3.AsArray;
        arr4.Add(LPCValueFactory.Create(10));
        // From here the scaled value counts only the levels above 10. For example, ilevel 15 gives
        // (15 - 10) * 50 = 250, while ilevel 10 gives "?" because 10 > 10 is false.
        if (ilevel > 10)
        {
            // The next entry repeats this threshold and formula under a different leading
            // constant, so both level-11 entries always show the same second value.
            arr4.Add(LPCValueFactory.Create((ilevel - 10) * 50));
        }
        else
        {
            arr4.Add(LPCValueFactory.Create("?"));
        }
        prop_4 = LPCValueFactory.CreateMapping(); map4 = prop_4.AsMapping;
        map4.Add("level", LPCValueFactory.Create(11));
        map4.Add("prop", temp_3);
        arr0.Add(prop_4);

        temp_4 = LPCValueFactory.CreateArray(); arr5 = temp_4.AsArray;
        arr5.Add(LPCValueFactory.Create(2768));
        if (ilevel > 10)
        {
            arr5.Add(LPCValueFactory.Create((ilevel - 10) * 50));
        }
        else
        {
            arr5.Add(LPCValueFactory.Create("?"));
        }
        prop_5 = LPCValueFactory.CreateMapping(); map5 = prop_5.AsMapping;
        map5.Add("level", LPCValueFactory.Create(11));
        map5.Add("prop", temp_4);
        arr0.Add(prop_5);

        temp_5 = LPCValueFactory.CreateArray(); arr6 = temp_5.AsArray;
        arr6.Add(LPCValueFactory.Create(4015));
        arr6.Add(LPCValueFactory.Create(1));
        prop_6 = LPCValueFactory.CreateMapping(); map6 = prop_6.AsMapping;
        map6.Add("level", LPCValueFactory.Create(20));
        map6.Add("prop", temp_5);
        arr0.Add(prop_6);

        temp_6 = LPCValueFactory.CreateArray(); arr7 = temp_6.AsArray;
        arr7.Add(LPCValueFactory.Create(2978));
        if (ilevel > 20)
        {
            // The rate rises to 70 per level above 20. For example, ilevel 24 gives (24 - 20) * 70
            // = 280, and the following level-21 entry shows the same value.
            arr7.Add(LPCValueFactory.Create((ilevel - 20) * 70));
        }
        else
        {
            arr7.Add(LPCValueFactory.Create("?"));
        }
        prop_7 = LPCValueFactory.CreateMapping(); map7 = prop_7.AsMapping;
        map7.Add("level", LPCValueFactory.Create(21));
        map7.Add("prop", temp_6);
        arr0.Add(prop_7);

        temp_7 = LPCValueFactory.CreateArray(); arr8 = temp_7.AsArray;
        arr8.Add(LPCValueFactory.Create(2980));
        if (ilevel > 20)
        {
            arr8.Add(LPCValueFactory.Create((ilevel - 20) * 70));
        }
        else
        {
            arr8.Add(LPCValueFactory.Create("?"));
        }
        prop_8 = LPCValueFactory.CreateMapping(); map8 = prop_8.AsMapping;
        map8.Add("level", LPCValueFactory.Create(21));
        map8.Add("prop", temp_7);
        arr0.Add(prop_8);

        temp_8 = LPCValueFactory.CreateArray(); arr9 = temp_8.AsArray;
        arr9.Add(LPCValueFactory.Create(2979));
        if (ilevel > 25)
        {
            // Threshold 25, rate 80. For example, ilevel 30 gives (30 - 25) * 80 = 400. At ilevel
            // 25 both level-26 entries show "?", while the level-21 entries already show 5 * 70 =
            // 350.
            arr9.Add(LPCValueFactory.Create((ilevel- 25) * 80));
        }
        else
        {
            arr9.Add(LPCValueFactory.Create("?"));
        }
        prop_9 = LPCValueFactory.CreateMapping(); map9 = prop_9.AsMapping;
        map9.Add("level", LPCValueFactory.Create(26));
        map9.Add("prop", temp_8);
        arr0.Add(prop_9);

        temp_9 = LPCValueFactory.CreateArray(); arr10 = temp_9.AsArray;
        arr10.Add(LPCValueFactory.Create(2981));
        if (ilevel > 25)
        {
            arr10.Add(LPCValueFactory.Create((ilevel - 25) * 80));
        }
        else
        {
            arr10.Add(LPCValueFactory.Create("?"));
        }
        prop_10 = LPCValueFactory.CreateMapping(); map10 = prop_10.AsMapping;
        map10.Add("level", LPCValueFactory.Create(26));
        map10.Add("prop", temp_9);
        arr0.Add(prop_10);

        temp_10= LPCValueFactory.CreateArray(); arr11 = temp_10.AsArray;
        // This three-element fixed entry starts with 639 and 1 followed by a third constant. The
        // identical prop appears again at level 60, so the same prop can occur at more than one
        // level.
        arr11.Add(LPCValueFactory.Create(639));
        arr11.Add(LPCValueFactory.Create(1));
        arr11.Add(LPCValueFactory.Create(20530));
        prop_11 = LPCValueFactory.CreateMapping(); map11 = prop_11.AsMapping;
        map11.Add("level", LPCValueFactory.Create(30));
        map11.Add("prop", temp_10);
        arr0.Add(prop_11);

        temp_11 = LPCValueFactory.CreateArray(); arr12 = temp_11.AsArray;
        arr12.Add(LPCValueFactory.Create(3));
        if (ilevel > 30)
        {
            // Rate 150 per level above 30, shared by all three level-31 entries. For example,
            // ilevel 31 gives 1 * 150 = 150 in each of them, and ilevel 40 gives 10 * 150 = 1500.
            arr12.Add(LPCValueFactory.Create((ilevel - 30) * 150));
        }
        else
        {
            arr12.Add(LPCValueFactory.Create("?"));
        }
        prop_12 = LPCValueFactory.CreateMapping(); map12 = prop_12.AsMapping;
        map12.Add("level", LPCValueFactory.Create(31));
        map12.Add("prop", temp_11);
        arr0.Add(prop_12);

        temp_12 = LPCValueFactory.CreateArray(); arr13 = temp_12.AsArray;
        arr13.Add(LPCValueFactory.Create(2767));
        if (ilevel > 30)
        {
            arr13.Add(LPCValueFactory.Create((ilevel - 30) * 150));
        }
        else
        {
            arr13.Add(LPCValueFactory.Create("?"));
        }
        prop_13 = LPCValueFactory.CreateMapping(); map13 = prop_13.AsMapping;
        map13.Add("level", LPCValueFactory.Create(31));
        map13.Add("prop", temp_12);
        arr0.Add(prop_13);

        temp_13 = LPCValueFactory.CreateArray(); arr14 = temp_13.AsArray;
        arr14.Add(LPCValueFactory.Create(4));
        if (ilevel > 30)
        {
            arr14.Add(LPCValueFactory.Create((ilevel - 30) * 150));
        }
        else
        {
            arr14.Add(LPCValueFactory.Create("?"));
        }
        prop_14 = LPCValueFactory.CreateMapping(); map14 = prop_14.AsMapping;
        map14.Add("level", LPCValueFactory.Create(31));
        map14.Add("prop", temp_13);
        arr0.Add(prop_14);

        temp_14 = LPCValueFactory.CreateArray(); arr15 = temp_14.AsArray;
        arr15.Add(LPCValueFactory.Create(4016));
        arr15.Add(LPCValueFactory.Create(1));
        prop_15 = LPCValueFactory.CreateMapping(); map15 = prop_15.AsMapping;
        // The two-element fixed prop from level 10 is repeated here at level 40. The same
        // pair-for-pair repeat happens for the level-20 prop at level 50.
        map15.Add("level", LPCValueFactory.Create(40));
        map15.Add("prop", temp_14);
        arr0.Add(prop_15);

        temp_15 = LPCValueFactory.CreateArray(); arr16 = temp_15.AsArray;
        arr16.Add(LPCValueFactory.Create(13));
        if (ilevel > 40)
        {
            // Threshold 40, rate 100. For example, ilevel 45 gives (45 - 40) * 100 = 500.
            arr16.Add(LPCValueFactory.Create((ilevel - 40) * 100));
        }
        else
        {
            arr16.Add(LPCValueFactory.Create("?"));
        }
        prop_16 = LPCValueFactory.CreateMapping(); map16 = prop_16.AsMapping;
        map16.Add("level", LPCValueFactory.Create(41));
        map16.Add("prop", temp_15);
        arr0.Add(prop_16);

        temp_16 = LPCValueFactory.CreateArray(); arr17 = temp_16.AsArray;
        arr17.Add(LPCValueFactory.Create(4015));
        arr17.Add(LPCValueFactory.Create(1));
        prop_17 = LPCValueFactory.CreateMapping(); map17 = prop_17.AsMapping;
        map17.Add("level", LPCValueFactory.Create(50));
        map17.Add("prop", temp_16);
        arr0.Add(prop_17);

        // temp_0 and arr1 are pointed at a new array here. The level-1 entry appended earlier
        // keeps its own prop array. Without this CreateArray call, the Adds below would push 520
        // and a second value onto that first entry instead.
        temp_0 = LPCValueFactory.CreateArray(); arr1 = temp_0.AsArray;
        arr1.Add(LPCValueFactory.Create(520));
        if (ilevel > 50)
        {
            // Threshold 50, rate 100. For example, ilevel 55 gives 500. At ilevel 50 this is the
            // only scaled entry still showing "?".
            arr1.Add(LPCValueFactory.Create((ilevel - 50) * 100));
        }
        else
        {
            arr1.Add(LPCValueFactory.Create("?"));
        }
        // prop_1 and map1 are likewise replaced with a fresh mapping, so the first entry's "level"
        // of 1 is not overwritten with 51.
        prop_1 = LPCValueFactory.CreateMapping(); map1 = prop_1.AsMapping;
        map1.Add("level", LPCValueFactory.Create(51));
        map1.Add("prop", temp_0);
        arr0.Add(prop_1);

        temp_1 = LPCValueFactory.CreateArray(); arr2 = temp_1.AsArray;
        // temp_1, arr2, prop_2 and map2 are reused the same way. This last entry repeats the
        // level-30 fixed prop at level 60.
        arr2.Add(LPCValueFactory.Create(639));
        arr2.Add(LPCValueFactory.Create(1));
        arr2.Add(LPCValueFactory.Create(20530));
        prop_2 = LPCValueFactory.CreateMapping(); map2 = prop_2.AsMapping;
        map2.Add("level", LPCValueFactory.Create(60));
        map2.Add("prop", temp_1);
        arr0.Add(prop_2);

        // The array is returned as object, so callers must treat it as the LPCValue it is in order
        // to read the entries.
        return result_1;
    }

    /// <summary>
    /// Uses the same layout, the same 19 levels and the same scaled entries and rates as the method
    /// above. The difference is in the fixed entries: here all six are three-element arrays
    /// starting with 639 and 1, and only the third constant changes from level to level.
    /// </summary>
    private static OBJECT CALC_BOOK_RALEYE_CANON_PROP(CLAZZ ilevel)
    {
        // result_2 is this method's return value. The other locals mirror the first method, and
        // temp_0 and temp_1 are again reused for the final two entries.
        LPCValue result_2, prop_1, temp_0, prop_2, temp_1, prop_3, temp_2, prop_4, temp_3, prop_5, temp_4, prop_6, temp_5, prop_7, temp_6, prop_8, temp_7, prop_9, temp_8, prop_10, temp_9, prop_11, temp_10, prop_12, temp_11, prop_13, temp_12, prop_14, temp_13, prop_15, temp_14, prop_16, temp_15, prop_17, temp_16;
        LPCArray arr2, arr0, arr1, arr3, arr4, arr5, arr6, arr7, arr8, arr9, arr10, arr11, arr12, arr13, arr14, arr15, arr16, arr17;
        LPCMapping map1, map2, map3, map4, map5, map6, map7, map8, map9, map10, map11, map12, map13, map14, map15, map16, map17;
        result_2 = LPCValueFactory.CreateArray(); arr0 = result_2.AsArray;
        temp_0 = LPCValueFactory.CreateArray(); arr1 = temp_0.AsArray;
        arr1.Add(LPCValueFactory.Create(25));
        // For example, ilevel 2 gives 2 * 50 = 100, the same as the first method produces for this
        // entry.
        if (ilevel > 0)
        {
            arr1.Add(LPCValueFactory.Create(ilevel * 50));
        }
        else
        {
            arr1.Add(LPCValueFactory.Create("?"));
        }
        prop_1 = LPCValueFactory.CreateMapping(); map1 = prop_1.AsMapping;
        map1.Add("level", LPCValueFactory.Create(1));
        map1.Add("prop", temp_0);
        arr0.Add(prop_1);

        temp_1 = LPCValueFactory.CreateArray(); arr2 = temp_1.AsArray;
        arr2.Add(LPCValueFactory.Create(26));
        if (ilevel > 0)
        {
            arr2.Add(LPCValueFactory.Create(ilevel * 50));
        }
        else
        {
            arr2.Add(LPCValueFactory.Create("?"));
        }
        prop_2 = LPCValueFactory.CreateMapping(); map2 = prop_2.AsMapping;
        map2.Add("level", LPCValueFactory.Create(1));
        map2.Add("prop", temp_1);
        arr0.Add(prop_2);

        temp_2 = LPCValueFactory.CreateArray(); arr3 = temp_2.AsArray;
        // The fixed entries here use three third constants at levels 10, 20 and 30, then repeat
        // them in the same order at 40, 50 and 60. So level 10 matches level 40, and level 20
        // matches level 50.
        arr3.Add(LPCValueFactory.Create(639));
        arr3.Add(LPCValueFactory.Create(1));
        arr3.Add(LPCValueFactory.Create(20502));
        prop_3 = LPCValueFactory.CreateMapping(); map3 = prop_3.AsMapping;
        map3.Add("level", LPCValueFactory.Create(10));
        map3.Add("prop", temp_2);
        arr0.Add(prop_3);

        temp_3 = LPCValueFactory.CreateArray(); arr4 = temp_3.AsArray;
        arr4.Add(LPCValueFactory.Create(10));
        if (ilevel > 10)
        {
            // For example, ilevel 18 gives (18 - 10) * 50 = 400. At ilevel 10 or below it gives
            // "?".
            arr4.Add(LPCValueFactory.Create((ilevel - 10) * 50));
        }
        else
        {
            arr4.Add(LPCValueFactory.Create("?"));
        }
        prop_4 = LPCValueFactory.CreateMapping(); map4 = prop_4.AsMapping;
        map4.Add("level", LPCValueFactory.Create(11));
        map4.Add("prop", temp_3);
        arr0.Add(prop_4);

        temp_4 = LPCValueFactory.CreateArray(); arr5 = temp_4.AsArray;
        arr5.Add(LPCValueFactory.Create(2768));
        if (ilevel > 10)
        {
            arr5.Add(LPCValueFactory.Create((ilevel - 10) * 50));
        }
        else
        {
            arr5.Add(LPCValueFactory.Create("?"));
        }
        prop_5 = LPCValueFactory.CreateMapping(); map5 = prop_5.AsMapping;
        map5.Add("level", LPCValueFactory.Create(11));
        map5.Add("prop", temp_4);
        arr0.Add(prop_5);

        temp_5 = LPCValueFactory.CreateArray(); arr6 = temp_5.AsArray;
        arr6.Add(LPCValueFactory.Create(639));
        arr6.Add(LPCValueFactory.Create(1));
        arr6.Add(LPCValueFactory.Create(20503));
        prop_6 = LPCValueFactory.CreateMapping(); map6 = prop_6.AsMapping;
        map6.Add("level", LPCValueFactory.Create(20));
        map6.Add("prop", temp_5);
        arr0.Add(prop_6);

        temp_6 = LPCValueFactory.CreateArray(); arr7 = temp_6.AsArray;
        arr7.Add(LPCValueFactory.Create(2978));
        if (ilevel > 20)
        {
            // For example, ilevel 21 gives (21 - 20) * 70 = 70. The second level-21 entry below
            // always matches it.
            arr7.Add(LPCValueFactory.Create((ilevel - 20) * 70));
        }
        else
        {
            arr7.Add(LPCValueFactory.Create("?"));
        }
        prop_7 = LPCValueFactory.CreateMapping(); map7 = prop_7.AsMapping;
        map7.Add("level", LPCValueFactory.Create(21));
        map7.Add("prop", temp_6);
        arr0.Add(prop_7);

        temp_7 = LPCValueFactory.CreateArray(); arr8 = temp_7.AsArray;
        arr8.Add(LPCValueFactory.Create(2980));
        if (ilevel > 20)
        {
            arr8.Add(LPCValueFactory.Create((ilevel - 20) * 70));
        }
        else
        {
            arr8.Add(LPCValueFactory.Create("?"));
        }
        prop_8 = LPCValueFactory.CreateMapping(); map8 = prop_8.AsMapping;
        map8.Add("level", LPCValueFactory.Create(21));
        map8.Add("prop", temp_7);
        arr0.Add(prop_8);

        temp_8 = LPCValueFactory.CreateArray(); arr9 = temp_8.AsArray;
        arr9.Add(LPCValueFactory.Create(2979));
        if (ilevel > 25)
        {
            // For example, ilevel 26 gives (26 - 25) * 80 = 80. ilevel 25 is still "?" here.
            arr9.Add(LPCValueFactory.Create((ilevel - 25) * 80));
        }
        else
        {
            arr9.Add(LPCValueFactory.Create("?"));
        }
        prop_9 = LPCValueFactory.CreateMapping(); map9 = prop_9.AsMapping;
        map9.Add("level", LPCValueFactory.Create(26));
        map9.Add("prop", temp_8);
        arr0.Add(prop_9);

        temp_9 = LPCValueFactory.CreateArray(); arr10 = temp_9.AsArray;
        arr10.Add(LPCValueFactory.Create(2981));
        if (ilevel > 25)
        {
            arr10.Add(LPCValueFactory.Create((ilevel - 25) * 80));
        }
        else
        {
            arr10.Add(LPCValueFactory.Create("?"));
        }
        prop_10 = LPCValueFactory.CreateMapping(); map10 = prop_10.AsMapping;
        map10.Add("level", LPCValueFactory.Create(26));
        map10.Add("prop", temp_9);
        arr0.Add(prop_10);

        temp_10 = LPCValueFactory.CreateArray(); arr11 = temp_10.AsArray;
        arr11.Add(LPCValueFactory.Create(639));
        arr11.Add(LPCValueFactory.Create(1));
        // This third constant appears again in the level-60 entry, so the props at levels 30 and
        // 60 are identical.
        arr11.Add(LPCValueFactory.Create(20533));
        prop_11 = LPCValueFactory.CreateMapping(); map11 = prop_11.AsMapping;
        map11.Add("level", LPCValueFactory.Create(30));
        map11.Add("prop", temp_10);
        arr0.Add(prop_11);

        temp_11 = LPCValueFactory.CreateArray(); arr12 = temp_11.AsArray;
        arr12.Add(LPCValueFactory.Create(3));
        if (ilevel > 30)
        {
            // For example, ilevel 33 gives (33 - 30) * 150 = 450 in all three level-31 entries.
            arr12.Add(LPCValueFactory.Create((ilevel - 30) * 150));
        }
        else
        {
            arr12.Add(LPCValueFactory.Create("?"));
        }
        prop_12 = LPCValueFactory.CreateMapping(); map12 = prop_12.AsMapping;
        map12.Add("level", LPCValueFactory.Create(31));
        map12.Add("prop", temp_11);
        arr0.Add(prop_12);

        temp_12 = LPCValueFactory.CreateArray(); arr13 = temp_12.AsArray;
        arr13.Add(LPCValueFactory.Create(2767));
        if (ilevel > 30)
        {
            arr13.Add(LPCValueFactory.Create((ilevel - 30) * 150));
        }
        else
        {
            arr13.Add(LPCValueFactory.Create("?"));
        }
        prop_13 = LPCValueFactory.CreateMapping(); map13 = prop_13.AsMapping;
        map13.Add("level", LPCValueFactory.Create(31));
        map13.Add("prop", temp_12);
        arr0.Add(prop_13);

        temp_13 = LPCValueFactory.CreateArray(); arr14 = temp_13.AsArray;
        arr14.Add(LPCValueFactory.Create(4));
        if (ilevel > 30)
        {
            arr14.Add(LPCValueFactory.Create((ilevel - 30) * 150));
        }
        else
        {
            arr14.Add(LPCValueFactory.Create("?"));
        }
        prop_14 = LPCValueFactory.CreateMapping(); map14 = prop_14.AsMapping;
        map14.Add("level", LPCValueFactory.Create(31));
        map14.Add("prop", temp_13);
        arr0.Add(prop_14);

        temp_14 = LPCValueFactory.CreateArray(); arr15 = temp_14.AsArray;
        arr15.Add(LPCValueFactory.Create(639));
        arr15.Add(LPCValueFactory.Create(1));
        arr15.Add(LPCValueFactory.Create(20502));
        prop_15 = LPCValueFactory.CreateMapping(); map15 = prop_15.AsMapping;
        map15.Add("level", LPCValueFactory.Create(40));
        map15.Add("prop", temp_14);
        arr0.Add(prop_15);

        temp_15 = LPCValueFactory.CreateArray(); arr16 = temp_15.AsArray;
        arr16.Add(LPCValueFactory.Create(13));
        if (ilevel > 40)
        {
            // For example, ilevel 41 gives (41 - 40) * 100 = 100.
            arr16.Add(LPCValueFactory.Create((ilevel - 40) * 100));
        }
        else
        {
            arr16.Add(LPCValueFactory.Create("?"));
        }
        prop_16 = LPCValueFactory.CreateMapping(); map16 = prop_16.AsMapping;
        map16.Add("level", LPCValueFactory.Create(41));
        map16.Add("prop", temp_15);
        arr0.Add(prop_16);

        temp_16 = LPCValueFactory.CreateArray(); arr17 = temp_16.AsArray;
        arr17.Add(LPCValueFactory.Create(639));
        arr17.Add(LPCValueFactory.Create(1));
        arr17.Add(LPCValueFactory.Create(20503));
        prop_17 = LPCValueFactory.CreateMapping(); map17 = prop_17.AsMapping;
        map17.Add("level", LPCValueFactory.Create(50));
        map17.Add("prop", temp_16);
        arr0.Add(prop_17);

        // A new array for temp_0 and arr1 keeps the level-1 entry intact, exactly as in the first
        // method. Dropping the CreateArray call would corrupt that earlier entry.
        temp_0 = LPCValueFactory.CreateArray(); arr1 = temp_0.AsArray;
        arr1.Add(LPCValueFactory.Create(520));
        if (ilevel > 50)
        {
            // For example, ilevel 60 gives (60 - 50) * 100 = 1000.
            arr1.Add(LPCValueFactory.Create((ilevel - 50) * 100));
        }
        else
        {
            arr1.Add(LPCValueFactory.Create("?"));
        }
        prop_1 = LPCValueFactory.CreateMapping(); map1 = prop_1.AsMapping;
        map1.Add("level", LPCValueFactory.Create(51));
        map1.Add("prop", temp_0);
        arr0.Add(prop_1);

        temp_1 = LPCValueFactory.CreateArray(); arr2 = temp_1.AsArray;
        arr2.Add(LPCValueFactory.Create(639));
        arr2.Add(LPCValueFactory.Create(1));
        arr2.Add(LPCValueFactory.Create(20533));
        prop_2 = LPCValueFactory.CreateMapping(); map2 = prop_2.AsMapping;
        map2.Add("level", LPCValueFactory.Create(60));
        map2.Add("prop", temp_1);
        arr0.Add(prop_2);

        // Returns the 19-entry array as object.
        return result_2;
    }

    /// <summary>
    /// Builds only 15 entries, from level 1 to 40, at different rates: 40 per level above 0 and
    /// above 10, 75 above 20, and 100 above 25 and above 30. It stops at the level-40 fixed entry,
    /// so it has no entries past 40 and never reuses its locals.
    /// </summary>
    private static OBJECT CALC_BOOK_SHJSS_PROP(CLAZZ ilevel)
    {
        // result_3 is the return value. Each entry keeps its own temp and prop locals because none
        // are reused here.
        LPCValue result_3, prop_1, temp_0, prop_2, temp_1, prop_3, temp_2, prop_4, temp_3, prop_5, temp_4, prop_6, temp_5, prop_7, temp_6, prop_8, temp_7, prop_9, temp_8, prop_10, temp_9, prop_11, temp_10, prop_12, temp_11, prop_13, temp_12, prop_14, temp_13, prop_15, temp_14;
        LPCArray arr3, arr0, arr1, arr2, arr4, arr5, arr6, arr7, arr8, arr9, arr10, arr11, arr12, arr13, arr14, arr15;
        LPCMapping map1, map2, map3, map4, map5, map6, map7, map8, map9, map10, map11, map12, map13, map14, map15;
        result_3 = LPCValueFactory.CreateArray(); arr0 = result_3.AsArray;
        temp_0 = LPCValueFactory.CreateArray(); arr1 = temp_0.AsArray;
        arr1.Add(LPCValueFactory.Create(25));
        if (ilevel > 0)
        {
            // For example, ilevel 5 gives 5 * 40 = 200, compared with 5 * 50 = 250 from the other
            // two methods.
            arr1.Add(LPCValueFactory.Create(ilevel * 40));
        }
        else
        {
            arr1.Add(LPCValueFactory.Create("?"));
        }
        prop_1 = LPCValueFactory.CreateMapping(); map1 = prop_1.AsMapping;
        map1.Add("level", LPCValueFactory.Create(1));
        map1.Add("prop", temp_0);
        arr0.Add(prop_1);

        temp_1 = LPCValueFactory.CreateArray(); arr2 = temp_1.AsArray;
        arr2.Add(LPCValueFactory.Create(26));
        if (ilevel > 0)
        {
            arr2.Add(LPCValueFactory.Create(ilevel * 40));
        }
        else
        {
            arr2.Add(LPCValueFactory.Create("?"));
        }
        prop_2 = LPCValueFactory.CreateMapping(); map2 = prop_2.AsMapping;
        map2.Add("level", LPCValueFactory.Create(1));
        map2.Add("prop", temp_1);
        arr0.Add(prop_2);

        temp_2 = LPCValueFactory.CreateArray(); arr3 = temp_2.AsArray;
        // The three-element fixed prop appears at level 10 and again at level 30, with identical
        // contents.
        arr3.Add(LPCValueFactory.Create(639));
        arr3.Add(LPCValueFactory.Create(1));
        arr3.Add(LPCValueFactory.Create(20530));
        prop_3 = LPCValueFactory.CreateMapping(); map3 = prop_3.AsMapping;
        map3.Add("level", LPCValueFactory.Create(10));
        map3.Add("prop", temp_2);
        arr0.Add(prop_3);

        temp_3 = LPCValueFactory.CreateArray(); arr4 = temp_3.AsArray;
        arr4.Add(LPCValueFactory.Create(10));
        if (ilevel > 10)
        {
            // For example, ilevel 12 gives (12 - 10) * 40 = 80. ilevel 10 gives "?".
            arr4.Add(LPCValueFactory.Create((ilevel - 10) * 40));
        }
        else
        {
            arr4.Add(LPCValueFactory.Create("?"));
        }
        prop_4 = LPCValueFactory.CreateMapping(); map4 = prop_4.AsMapping;
        map4.Add("level", LPCValueFactory.Create(11));
        map4.Add("prop", temp_3);
        arr0.Add(prop_4);

        temp_4 = LPCValueFactory.CreateArray(); arr5 = temp_4.AsArray;
        arr5.Add(LPCValueFactory.Create(2768));
        if (ilevel > 10)
        {
            arr5.Add(LPCValueFactory.Create((ilevel - 10) * 40));
        }
        else
        {
            arr5.Add(LPCValueFactory.Create("?"));
        }
        prop_5 = LPCValueFactory.CreateMapping(); map5 = prop_5.AsMapping;
        map5.Add("level", LPCValueFactory.Create(11));
        map5.Add("prop", temp_4);
        arr0.Add(prop_5);

        temp_5 = LPCValueFactory.CreateArray(); arr6 = temp_5.AsArray;
        // The two-element fixed pair sits at level 20 here and repeats at level 40, while the
        // three-element prop occupies levels 10 and 30.
        arr6.Add(LPCValueFactory.Create(4016));
        arr6.Add(LPCValueFactory.Create(1));
        prop_6 = LPCValueFactory.CreateMapping(); map6 = prop_6.AsMapping;
        map6.Add("level", LPCValueFactory.Create(20));
        map6.Add("prop", temp_5);
        arr0.Add(prop_6);

        temp_6 = LPCValueFactory.CreateArray(); arr7 = temp_6.AsArray;
        arr7.Add(LPCValueFactory.Create(2978));
        if (ilevel > 20)
        {
            // Rate 75 per level above 20. For example, ilevel 22 gives (22 - 20) * 75 = 150.
            arr7.Add(LPCValueFactory.Create((ilevel - 20) * 75));
        }
        else
        {
            arr7.Add(LPCValueFactory.Create("?"));
        }
        prop_7 = LPCValueFactory.CreateMapping(); map7 = prop_7.AsMapping;
        map7.Add("level", LPCValueFactory.Create(21));
        map7.Add("prop", temp_6);
        arr0.Add(prop_7);
        
        temp_7 = LPCValueFactory.CreateArray(); arr8 = temp_7.AsArray;
        arr8.Add(LPCValueFactory.Create(2980));
        if (ilevel > 20)
        {
            arr8.Add(LPCValueFactory.Create((ilevel - 20) * 75));
        }
        else
        {
            arr8.Add(LPCValueFactory.Create("?"));
        }
        prop_8 = LPCValueFactory.CreateMapping(); map8 = prop_8.AsMapping;
        map8.Add("level", LPCValueFactory.Create(21));
        map8.Add("prop", temp_7);
        arr0.Add(prop_8);

        temp_8 = LPCValueFactory.CreateArray(); arr9 = temp_8.AsArray;
        arr9.Add(LPCValueFactory.Create(2979));
        if (ilevel > 25)
        {
            // Rate 100 per level above 25. For example, ilevel 27 gives 200. At ilevel 25 both
            // level-26 entries show "?", while the level-21 entries already show 5 * 75 = 375.
            arr9.Add(LPCValueFactory.Create((ilevel- 25) * 100));
        }
        else
        {
            arr9.Add(LPCValueFactory.Create("?"));
        }
        prop_9 = LPCValueFactory.CreateMapping(); map9 = prop_9.AsMapping;
        map9.Add("level", LPCValueFactory.Create(26));
        map9.Add("prop", temp_8);
        arr0.Add(prop_9);

        temp_9 = LPCValueFactory.CreateArray(); arr10 = temp_9.AsArray;
        arr10.Add(LPCValueFactory.Create(2981));
        if (ilevel > 25)
        {
            arr10.Add(LPCValueFactory.Create((ilevel - 25) * 100));
        }
        else
        {
            arr10.Add(LPCValueFactory.Create("?"));
        }
        prop_10 = LPCValueFactory.CreateMapping(); map10 = prop_10.AsMapping;
        map10.Add("level", LPCValueFactory.Create(26));
        map10.Add("prop", temp_9);
        arr0.Add(prop_10);

        temp_10= LPCValueFactory.CreateArray(); arr11 = temp_10.AsArray;
        arr11.Add(LPCValueFactory.Create(639));
        arr11.Add(LPCValueFactory.Create(1));
        arr11.Add(LPCValueFactory.Create(20530));
        prop_11 = LPCValueFactory.CreateMapping(); map11 = prop_11.AsMapping;
        map11.Add("level", LPCValueFactory.Create(30));
        map11.Add("prop", temp_10);
        arr0.Add(prop_11);

        temp_11 = LPCValueFactory.CreateArray(); arr12 = temp_11.AsArray;
        arr12.Add(LPCValueFactory.Create(3));
        if (ilevel > 30)
        {
            // The level-31 rate here is 100, not 150. For example, ilevel 35 gives 5 * 100 = 500,
            // where the other two methods give 750.
            arr12.Add(LPCValueFactory.Create((ilevel - 30) * 100));
        }
        else
        {
            arr12.Add(LPCValueFactory.Create("?"));
        }
        prop_12 = LPCValueFactory.CreateMapping(); map12 = prop_12.AsMapping;
        map12.Add("level", LPCValueFactory.Create(31));
        map12.Add("prop", temp_11);
        arr0.Add(prop_12);

        temp_12 = LPCValueFactory.CreateArray(); arr13 = temp_12.AsArray;
        arr13.Add(LPCValueFactory.Create(2767));
        if (ilevel > 30)
        {
            arr13.Add(LPCValueFactory.Create((ilevel - 30) * 100));
        }
        else
        {
            arr13.Add(LPCValueFactory.Create("?"));
        }
        prop_13 = LPCValueFactory.CreateMapping(); map13 = prop_13.AsMapping;
        map13.Add("level", LPCValueFactory.Create(31));
        map13.Add("prop", temp_12);
        arr0.Add(prop_13);

        temp_13 = LPCValueFactory.CreateArray(); arr14 = temp_13.AsArray;
        arr14.Add(LPCValueFactory.Create(4));
        if (ilevel > 30)
        {
            // All three level-31 entries share this formula, so for any ilevel their second values
            // are equal.
            arr14.Add(LPCValueFactory.Create((ilevel - 30) * 100));
        }
        else
        {
            arr14.Add(LPCValueFactory.Create("?"));
        }
        prop_14 = LPCValueFactory.CreateMapping(); map14 = prop_14.AsMapping;
        map14.Add("level", LPCValueFactory.Create(31));
        map14.Add("prop", temp_13);
        arr0.Add(prop_14);

        // This last entry repeats the level-20 fixed pair. No scaled entry follows it, so ilevel
        // has no further effect beyond the level-31 formulas.
        temp_14 = LPCValueFactory.CreateArray(); arr15 = temp_14.AsArray;
        arr15.Add(LPCValueFactory.Create(4016));
        arr15.Add(LPCValueFactory.Create(1));
        prop_15 = LPCValueFactory.CreateMapping(); map15 = prop_15.AsMapping;
        map15.Add("level", LPCValueFactory.Create(40));
        map15.Add("prop", temp_14);
        arr0.Add(prop_15);

        // Returns the 15-entry array as object.
        return result_3;
    }
}
