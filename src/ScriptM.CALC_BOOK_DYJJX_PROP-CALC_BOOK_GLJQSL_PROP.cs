public partial class ScriptM
{
    /// <summary>
    /// Builds and returns, boxed as object, a list of LPC mappings that each hold an int "level"
    /// and a "prop" array. The same eleven entries are always produced, in ascending "level" order
    /// (1,1,10,11,11,20,21,21,26,26,30). ilevel only decides the second element of the scaled
    /// entries. For a scaled entry keyed L, that element is (ilevel - (L-1)) times a per-band rate,
    /// or the string "?" when ilevel has not passed L-1. With ilevel 24, the level-1 pair gets 720,
    /// the level-11 pair 420, the level-21 pair 300 and the level-26 pair "?".
    /// </summary>
    private static object CALC_BOOK_DYJJX_PROP(int ilevel)
    {
        // result is the value handed back. entries is its array view, kept as a shorthand for
        // appending each finished mapping.
        Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray entries = result.AsArray;
        // prop and entry are reused through the whole method. Both are reassigned to newly created
        // containers before each later block, so every entry gets its own prop array and mapping.
        Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
        // The threshold for the level-1 band is 0, so any ilevel of 1 or more yields ilevel*30
        // (ilevel 3 gives 90). Zero and negative ilevel take the "?" branch.
        if (ilevel > 0)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 30));
        }
        else
        {
            // The placeholder is a string, so the second prop element is either an integer or "?"
            // depending on ilevel. It is never left out, and a scaled prop array always has two
            // elements.
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        // The stored "level" is a constant, not derived from ilevel. It is one more than the
        // threshold tested just above.
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        // Entries are appended in ascending "level" order, so their position in the returned array
        // follows that order. Several entries can share one "level" value.
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // The second level-1 entry uses the same rate and threshold as the first and differs only
        // in its leading number, so both always carry the same second value.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(26));
        if (ilevel > 0)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 30));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // This entry holds three constant integers and no ilevel-based value. It is emitted
        // unchanged for every ilevel, including those below its "level" of 10.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20391));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
        // The band keyed 11 counts only the part of ilevel above 10. ilevel 14 gives (14-10)*30 =
        // 120, while ilevel 10 gives "?" rather than 0.
        if (ilevel > 10)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 30));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Shares threshold 10 and rate 30 with the entry before it, so the two always hold the
        // same value or both hold "?".
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
        if (ilevel > 10)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 30));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Same three-integer constant shape as the level-10 entry, with a different last number,
        // keyed 20.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20530));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
        // From "level" 21 the rate rises to 75 per step past 20. ilevel 22 gives 150, and ilevel
        // 20 or below gives "?".
        if (ilevel > 20)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 20) * 75));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Pairs with the previous entry on the same threshold 20 and rate 75, so both show the
        // same number or both show "?".
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
        if (ilevel > 20)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 20) * 75));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
        // The last scaled band counts from 25 at 150 per step. ilevel 27 gives 300 here, while the
        // level-21 entries give (27-20)*75 = 525.
        if (ilevel > 25)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 25) * 150));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981));
        if (ilevel > 25)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 25) * 150));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Repeats the exact three integers of the level-10 entry, now keyed 30. It is the final
        // entry, so no scaled band starts above 25.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20391));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        // The LPCValue wrapper is returned rather than the entries array, matching the object
        // return type.
        return result;
    }
    /// <summary>
    /// Built the same way as the method above, but with fifteen entries (levels
    /// 1,1,10,11,11,20,21,21,26,26,30,31,31,31,40) and different rates. The bands from 1 and 11 use
    /// 40, the band from 21 uses 75, and the bands from 26 and 31 use 100. With ilevel 28, the
    /// level-1 entries get 1120, level-11 720, level-21 600, level-26 300, and the three level-31
    /// entries "?".
    /// </summary>
    private static object CALC_BOOK_DZZS_PROP(int ilevel)
    {
        Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray entries = result.AsArray;
        Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
        if (ilevel > 0)
        {
            // At 40 per step, ilevel 5 gives 200, while ilevel 0 gives "?".
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 40));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(26));
        if (ilevel > 0)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 40));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Constant three-integer entry keyed 10. Its last number reappears in the level-30 entry.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20543));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
        if (ilevel > 10)
        {
            // Counts only ilevel above 10 at 40 each, so ilevel 12 gives 80.
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 40));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
        if (ilevel > 10)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 40));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // This constant entry has two elements rather than three. Code reading these prop arrays
        // cannot assume one fixed length even among ilevel-independent entries.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4015));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
        // The level-21 band keeps the same threshold and 75 rate as in the method above; only the
        // later bands differ.
        if (ilevel > 20)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 20) * 75));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
        if (ilevel > 20)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 20) * 75));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
        if (ilevel > 25)
        {
            // 100 per step past 25, so ilevel 30 gives 500.
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 25) * 100));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Same formula as the previous entry, so the two level-26 values always match.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981));
        if (ilevel > 25)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 25) * 100));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20543));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Three entries share the level-31 band, each computing (ilevel-30)*100. ilevel 35 gives
        // 500 in all three, and ilevel 30 gives "?" in all three.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        if (ilevel > 30)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 30) * 100));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(31));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Shares the level-31 formula; only its leading number differs from the entries on either
        // side.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2767));
        if (ilevel > 30)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 30) * 100));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(31));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
        if (ilevel > 30)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 30) * 100));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(31));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Same two-element constant as the level-20 entry, keyed 40, closing the list.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4015));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(40));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        return result;
    }
    /// <summary>
    /// The shortest of these builders, with eight entries at levels 1,1,10,11,11,16,16,20. Rates
    /// are 25 from level 1, 50 from level 11 and 100 from level 16. Its bands start earlier than in
    /// the other builders, so ilevel 18 already fills every scaled slot: 450 for level 1, 400 for
    /// level 11 and 300 for level 16.
    /// </summary>
    private static object CALC_BOOK_GHEDZ_PROP(int ilevel)
    {
        Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray entries = result.AsArray;
        Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
        if (ilevel > 0)
        {
            // At 25 per step, ilevel 4 gives 100, and anything at or below 0 gives "?".
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 25));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(26));
        if (ilevel > 0)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 25));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20367));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // The level-11 band here uses the leading numbers that the other builders place at level
        // 21, at 50 per step past 10. ilevel 13 gives 150.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
        if (ilevel > 10)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 50));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Same 50 rate and threshold as the previous entry, so both carry an identical value.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
        if (ilevel > 10)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 50));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
        // Threshold 15, rate 100: ilevel 16 gives 100, while ilevel 15 gives "?".
        if (ilevel > 15)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 15) * 100));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981));
        if (ilevel > 15)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 15) * 100));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Final constant entry, keyed 20. Nothing in this list scales with ilevel beyond the
        // level-16 band.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20530));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        return result;
    }
    /// <summary>
    /// The longest list, with seventeen entries up to "level" 50. Rates are 50 from levels 1 and
    /// 11, 80 from 21, 96 from 26, 150 from 31 and 100 from 41. Constant three-integer entries sit
    /// at levels 10, 20, 30, 40 and 50; level 30 repeats the level-10 numbers and level 40 repeats
    /// level 20. With ilevel 33, level 1 gives 1650, level 11 1150, level 21 1040, level 26 768,
    /// level 31 450, and level 41 "?".
    /// </summary>
    private static object CALC_BOOK_GLJQSL_PROP(int ilevel)
    {
        Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray entries = result.AsArray;
        Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCValue entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
        if (ilevel > 0)
        {
            // At 50 per step, ilevel 2 gives 100.
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 50));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(26));
        if (ilevel > 0)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(ilevel * 50));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20502));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
        if (ilevel > 10)
        {
            // Only ilevel above 10 counts, so ilevel 11 gives 50 and ilevel 10 gives "?".
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 50));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
        if (ilevel > 10)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 10) * 50));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20503));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
        if (ilevel > 20)
        {
            // 80 per step past 20, so ilevel 25 gives 400.
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 20) * 80));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
        if (ilevel > 20)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 20) * 80));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
        if (ilevel > 25)
        {
            // 96 per step past 25. ilevel 26 gives 96, the smallest non-placeholder value this
            // band can produce.
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 25) * 96));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981));
        if (ilevel > 25)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 25) * 96));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        // Same three integers as the level-10 entry, keyed 30.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20502));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        if (ilevel > 30)
        {
            // Three level-31 entries each use 150 per step past 30, so ilevel 32 gives 300 in all
            // three.
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 30) * 150));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(31));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2767));
        if (ilevel > 30)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 30) * 150));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(31));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
        if (ilevel > 30)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 30) * 150));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(31));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // Repeats the level-20 constants, keyed 40.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20503));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(40));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // The only band in these builders that starts at "level" 41, computing (ilevel-40)*100.
        // ilevel 45 gives 500, and anything up to 40 gives "?".
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(13));
        if (ilevel > 40)
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((ilevel - 40) * 100));
        }
        else
        {
            prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(41));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        prop = Logic.LPC.LPCValueFactory.CreateArray();
        entry = Logic.LPC.LPCValueFactory.CreateMapping();
        // The last entry is constant and keyed 50. No band begins after 41, so an ilevel above 50
        // only raises the existing scaled values.
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(639));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20524));
        entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(50));
        entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        return result;
    }
}
