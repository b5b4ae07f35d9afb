/*
 * Builds, for a given ilevel, a fixed list of mappings. Each mapping pairs a constant "level" int
 * with a "prop" array whose first element is an integer. Three static methods of ScriptM each
 * build a different table of this form. They share no state, and each call creates new objects and
 * returns them typed as object. ilevel never changes how many entries are produced or their order.
 * It only decides the second element of the scaled props, which is either a computed int or the
 * string "?". Props made of fixed integers ignore ilevel entirely.
 */
using Logic;
using Logic.LPC;

public partial class ScriptM {
    /// <summary>
    /// Returns 19 mappings in ascending "level" order from 1 to 60, and several mappings share a
    /// level. For a scaled entry at level L, the second prop element is (ilevel - (L - 1)) * rate
    /// once ilevel reaches L, and "?" before that. Rates here are 50 at levels 1 and 11, 70 at 21,
    /// 80 at 26, 150 at 31, and 100 at 41 and 51. Levels 10, 20, 30, 40, 50 and 60 hold fixed
    /// three-integer props instead.
    /// </summary>
    private static object CALC_BOOK_G_HAHN_CANON_PROP(int ilevel) {
        // Every entry is added through entries, the array that result wraps and the method returns.
        LPCValue result = LPCValueFactory.CreateArray(); LPCArray entries = result.AsArray;
        // prop is the array stored under "prop", and entry is the mapping appended to entries.
        // Before each later entry is filled, both names are pointed at newly created objects
        // rather than cleared, so the objects already stored are left as they were.
        LPCValue prop = LPCValueFactory.CreateArray(); LPCValue entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(25));
        // The threshold is one below the entry's level, so the amount starts at 1 * 50 = 50 when
        // ilevel is 1. An ilevel of 0 or any negative value stores the string "?" instead. This
        // element is therefore an int in some calls and a string in others.
        if(ilevel > 0) { prop.AsArray.Add(LPCValueFactory.Create(ilevel * 50)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        // "level" is a literal, not ilevel, so callers see the same level values whatever ilevel
        // they pass. Only the prop contents move with ilevel.
        entry.AsMapping.Add("level", LPCValueFactory.Create(1)); entry.AsMapping.Add("prop", prop);
        // Mappings are appended in build order, so repeated levels, such as these two level 1
        // entries, stay as separate list items in this order.
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(26));
        if(ilevel > 0) { prop.AsArray.Add(LPCValueFactory.Create(ilevel * 50)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(1)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        // This fixed entry is three integers that do not depend on ilevel, so it has the same
        // content on every call. The same 639, 1 pattern recurs at each multiple of ten up to 60,
        // and only the third integer varies.
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20544));
        entry.AsMapping.Add("level", LPCValueFactory.Create(10)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(10));
        // Subtracting 10 restarts the count at this entry's level. For example, ilevel 15 gives
        // (15 - 10) * 50 = 250, while ilevel 10 is not greater than 10 and gives "?".
        if(ilevel > 10) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-10) * 50)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(11)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2768));
        // This entry shares the threshold and rate of the entry just above it, so both level 11
        // items always hold the same second element.
        if(ilevel > 10) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-10) * 50)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(11)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        // The third integer here is 20549, and level 50 repeats it. Levels 10 and 40 use 20544,
        // and levels 30 and 60 use 20543.
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20549));
        entry.AsMapping.Add("level", LPCValueFactory.Create(20)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2978));
        // The rate rises to 70. ilevel 24 gives (24 - 20) * 70 = 280, and at that same ilevel the
        // level 26 entries below still hold "?", because 24 is not greater than 25.
        if(ilevel > 20) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-20) * 70)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(21)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2980));
        if(ilevel > 20) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-20) * 70)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(21)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2979));
        // The threshold of 25 gives a half-step between the tens. ilevel 30 gives (30 - 25) * 80 =
        // 400, while the level 21 entries give (30 - 20) * 70 = 700 for the same call.
        if(ilevel > 25) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-25) * 80)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(26)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2981));
        if(ilevel > 25) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-25) * 80)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(26)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20543));
        entry.AsMapping.Add("level", LPCValueFactory.Create(30)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(3));
        // This is the steepest rate in the method. ilevel 35 gives (35 - 30) * 150 = 750. All
        // three level 31 entries receive that same amount because they share threshold and rate.
        if(ilevel > 30) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-30) * 150)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(31)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2767));
        if(ilevel > 30) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-30) * 150)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(31)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4));
        if(ilevel > 30) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-30) * 150)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(31)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20544));
        entry.AsMapping.Add("level", LPCValueFactory.Create(40)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(13));
        // The rate drops back to 100 here. ilevel 45 gives (45 - 40) * 100 = 500, and ilevel 40
        // gives "?".
        if(ilevel > 40) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-40) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(41)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20549));
        entry.AsMapping.Add("level", LPCValueFactory.Create(50)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(520));
        // This is the last scaled entry. With ilevel 60 it gives (60 - 50) * 100 = 1000, and the
        // fixed level 60 entry follows it. Nothing caps ilevel, so larger inputs keep growing
        // every scaled amount linearly.
        if(ilevel > 50) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-50) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(51)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20543));
        entry.AsMapping.Add("level", LPCValueFactory.Create(60)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        // result holds all nineteen entries for any ilevel, including 0, where every scaled prop
        // carries "?". The static return type is object, so callers must treat the value as the
        // LPC array built here.
        return result;
    }

    /// <summary>
    /// Uses the same entry layout and threshold rule as CALC_BOOK_G_HAHN_CANON_PROP, but returns 15
    /// mappings ending at level 40, with no entries for levels 41, 50, 51 or 60. Rates are 40 at
    /// levels 1 and 11, 75 at 21, and 100 at 26 and 31.
    /// </summary>
    private static object CALC_BOOK_HASJ_PROP(int ilevel) {
        LPCValue result = LPCValueFactory.CreateArray(); LPCArray entries = result.AsArray;
        LPCValue prop = LPCValueFactory.CreateArray(); LPCValue entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(25));
        // With rate 40, ilevel 3 gives 3 * 40 = 120. An ilevel of zero or below stores "?".
        if(ilevel > 0) { prop.AsArray.Add(LPCValueFactory.Create(ilevel * 40)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(1)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(26));
        if(ilevel > 0) { prop.AsArray.Add(LPCValueFactory.Create(ilevel * 40)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(1)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        // The third integer here is 20523, and level 30 repeats it. Levels 20 and 40 use 20408.
        // These values differ from the first method's triples even where the levels coincide.
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20523));
        entry.AsMapping.Add("level", LPCValueFactory.Create(10)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(10));
        // ilevel 12 gives (12 - 10) * 40 = 80, which is lower than the 100 the first method gives
        // for the same level-11 code.
        if(ilevel > 10) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-10) * 40)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(11)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2768));
        if(ilevel > 10) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-10) * 40)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(11)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        // This fixed entry sits between the level 11 and level 21 groups and keeps the list in
        // ascending level order.
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20408));
        entry.AsMapping.Add("level", LPCValueFactory.Create(20)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2978));
        // The rate is 75 here, against 70 in the first method. ilevel 22 gives (22 - 20) * 75 =
        // 150.
        if(ilevel > 20) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-20) * 75)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(21)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2980));
        if(ilevel > 20) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-20) * 75)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(21)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2979));
        // The boundary sits at ilevel 25, which still gives "?". ilevel 27 gives (27 - 25) * 100 =
        // 200.
        if(ilevel > 25) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-25) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(26)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2981));
        if(ilevel > 25) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-25) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(26)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20523));
        entry.AsMapping.Add("level", LPCValueFactory.Create(30)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(3));
        // The level 31 rate here is 100 rather than 150, so ilevel 35 gives (35 - 30) * 100 = 500
        // for each of the three level 31 entries.
        if(ilevel > 30) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-30) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(31)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2767));
        if(ilevel > 30) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-30) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(31)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4));
        if(ilevel > 30) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-30) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(31)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        // This is the final entry, so level 40 is the highest level this table returns.
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20408));
        entry.AsMapping.Add("level", LPCValueFactory.Create(40)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        // The returned array always has fifteen mappings.
        return result;
    }
    
    /// <summary>
    /// The scaled entries, thresholds and rates match CALC_BOOK_HASJ_PROP exactly. Only the fixed
    /// entries differ: levels 10 and 30 hold 639, 1, 20549, and levels 20 and 40 hold a shorter
    /// two-integer prop.
    /// </summary>
    private static object CALC_BOOK_HSDQMSD_PROP(int ilevel) {
        LPCValue result = LPCValueFactory.CreateArray(); LPCArray entries = result.AsArray;
        LPCValue prop = LPCValueFactory.CreateArray(); LPCValue entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(25));
        // As in the other methods, ilevel 1 is the first value that yields a number, here 40.
        // Everything at zero or below yields "?".
        if(ilevel > 0) { prop.AsArray.Add(LPCValueFactory.Create(ilevel * 40)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(1)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(26));
        if(ilevel > 0) { prop.AsArray.Add(LPCValueFactory.Create(ilevel * 40)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(1)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        // This is the same triple as the first method's level 20 and level 50 entries, repeated
        // here at levels 10 and 30.
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20549));
        entry.AsMapping.Add("level", LPCValueFactory.Create(10)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(10));
        // ilevel 11 gives (11 - 10) * 40 = 40, and ilevel 10 gives "?".
        if(ilevel > 10) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-10) * 40)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(11)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2768));
        if(ilevel > 10) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-10) * 40)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(11)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        // Unlike every other fixed entry in this document, this prop has length two, holding 4017
        // and 1. Anything that reads prop by position gets one element fewer here than from the
        // 639 triples.
        prop.AsArray.Add(LPCValueFactory.Create(4017));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsMapping.Add("level", LPCValueFactory.Create(20)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2978));
        // The rate is 75, the same as CALC_BOOK_HASJ_PROP. ilevel 30 gives (30 - 20) * 75 = 750.
        if(ilevel > 20) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-20) * 75)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(21)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2980));
        if(ilevel > 20) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-20) * 75)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(21)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2979));
        // ilevel 25 gives "?", and 26 gives (26 - 25) * 100 = 100.
        if(ilevel > 25) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-25) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(26)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2981));
        if(ilevel > 25) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-25) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(26)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(639));
        prop.AsArray.Add(LPCValueFactory.Create(1)); prop.AsArray.Add(LPCValueFactory.Create(20549));
        entry.AsMapping.Add("level", LPCValueFactory.Create(30)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(3));
        // The level 31 entries share rate 100, so ilevel 40 gives (40 - 30) * 100 = 1000 for each
        // of them.
        if(ilevel > 30) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-30) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(31)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2767));
        if(ilevel > 30) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-30) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(31)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4));
        if(ilevel > 30) { prop.AsArray.Add(LPCValueFactory.Create((ilevel-30) * 100)); } else { prop.AsArray.Add(LPCValueFactory.Create("?")); }
        entry.AsMapping.Add("level", LPCValueFactory.Create(31)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        prop = LPCValueFactory.CreateArray();  entry = LPCValueFactory.CreateMapping();
        // This repeats the two-integer prop from level 20 and closes the list at level 40.
        prop.AsArray.Add(LPCValueFactory.Create(4017));
        prop.AsArray.Add(LPCValueFactory.Create(1));
        entry.AsMapping.Add("level", LPCValueFactory.Create(40)); entry.AsMapping.Add("prop", prop);
        entries.Add(entry);
        
        // The result has fifteen mappings for every ilevel, as in CALC_BOOK_HASJ_PROP.
        return result;
    }

}
