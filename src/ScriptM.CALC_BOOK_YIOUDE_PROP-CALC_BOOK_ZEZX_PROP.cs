/*
 * Builds per-level tables for four variants, each one an LPC array of mappings whose "level" key
 * holds a fixed tier and whose "prop" key holds an array. Each method takes ilevel and fills some
 * entries with a scaled second element, based on how far ilevel is past that tier's threshold, or
 * with the string "?" when ilevel has not reached the tier. The other entries hold constants that
 * ilevel never changes. Every entry is appended in ascending level order whatever ilevel is, so
 * the caller gets the full table and must compare ilevel with each "level" itself. The methods
 * share no state and can be called in any order.
 */
using Logic;
using Logic.LPC;

public partial class ScriptM {
	/// <summary>
	/// Returns a 17-entry table covering levels 1 through 50, the widest of the four. Its scaled
	/// entries use the factors 50, 80, 96, 150 and 100, depending on the tier. The result is the
	/// LPCValue array itself, typed as object, so callers must cast or unwrap it.
	/// </summary>
	private static object CALC_BOOK_YIOUDE_PROP(int ilevel) {
		// ret wraps the array, and arr is the inner list that every block appends to, so entries
		// land in ret in the order the blocks run.
		LPCValue ret = LPCValueFactory.CreateArray();
		LPCArray arr = ret.AsArray;
		LPCValue prop;
		LPCValue entry;
		
		// Each block builds a fresh prop array and a fresh mapping before filling them, so no two
		// entries share a prop or mapping object.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(25));
		// For the level-1 entries the test is ilevel > 0: ilevel 4 gives 4*50 = 200, while ilevel
		// 0 or any negative value gives the string "?". Because prop[1] is either an int or "?",
		// readers must check its type before doing arithmetic on it.
		if( ilevel > 0 )
			prop.AsArray.Add(LPCValueFactory.Create(ilevel*50));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		// level is the tier at which this entry starts to count and does not depend on ilevel.
		// Both level-1 entries share it and differ only in their first element.
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(26));
		if( ilevel > 0 )
			prop.AsArray.Add(LPCValueFactory.Create(ilevel*50));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		// This fixed three-element entry at level 10 has no value that depends on ilevel, so it is
		// identical on every call.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20501));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(10));
		// From level 11 on, the multiplier applies only to the levels past 10: ilevel 15 gives
		// (15-10)*50 = 250, and ilevel 10 gives "?" because the test is strict. Since ilevel is an
		// int, ilevel > 10 is the same as ilevel >= 11, which matches the entry's level value.
		if( ilevel > 10 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*50));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2768));
		if( ilevel > 10 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*50));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		
		// This fixed entry has two elements, unlike the three-element ones at levels 10, 30 and
		// 50, so callers reading prop must not assume a fixed length.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4015));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);		
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2978));
		// Tier 21 switches to 80 per level past 20: ilevel 23 gives 3*80 = 240.
		if( ilevel > 20 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*80));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2980));
		if( ilevel > 20 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*80));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2979));
		// Tier 26 uses 96 per level past 25. For ilevel 30 this gives 5*96 = 480, while the
		// tier-21 entries above give (30-20)*80 = 800 on the same call.
		if( ilevel > 25 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*96));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2981));
		if( ilevel > 25 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*96));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
				
		// Same contents as the level-10 fixed entry, repeated at level 30 as a separate object.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20501));
		entry.AsMapping.Add("level", LPCValueFactory.Create(30));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(3));
		// Three entries share level 31 and the factor 150: ilevel 32 gives (32-30)*150 = 300 in
		// each of them.
		if( ilevel > 30 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-30)*150));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(31));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2767));
		if( ilevel > 30 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-30)*150));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(31));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4));
		if( ilevel > 30 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-30)*150));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(31));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);		
		
		// Repeats the two-element level-20 entry at level 40.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4015));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(40));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);		
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		// Level 41 uses 100 per level past 40, so ilevel 45 gives 500. No scaled tier starts above
		// 41, so an ilevel above 50 only keeps raising these values.
		if( ilevel > 40 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-40)*100));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(41));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		// Last fixed entry, at level 50. Its third element differs from the one in the level-10
		// and level-30 entries.
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20543));
		entry.AsMapping.Add("level", LPCValueFactory.Create(50));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		// Returns all 17 entries for any ilevel and filters none out. A caller that wants only the
		// tiers already reached must compare each "level" with ilevel itself.
		return ret;
	}
	
	/// <summary>
	/// Returns an 11-entry table for levels 1 to 30, laid out like the method above but with
	/// smaller factors: 30 for tiers 1 and 11, 75 for tier 21 and 150 for tier 26. Its fixed
	/// entries at levels 10, 20 and 30 carry their own third values.
	/// </summary>
	private static object CALC_BOOK_YSTZG_PROP(int ilevel) {
		LPCValue ret = LPCValueFactory.CreateArray();
		LPCArray arr = ret.AsArray;
		LPCValue prop;
		LPCValue entry;
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(25));
		// With ilevel 7, both level-1 entries get 7*30 = 210; ilevel 0 or below gives "?".
		if( ilevel > 0 )
			prop.AsArray.Add(LPCValueFactory.Create(ilevel*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(26));
		if( ilevel > 0 )
			prop.AsArray.Add(LPCValueFactory.Create(ilevel*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20530));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(10));
		// ilevel 12 gives (12-10)*30 = 60, and any ilevel up to 10 gives "?".
		if( ilevel > 10 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2768));
		if( ilevel > 10 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		// Here the level-20 entry is a fixed three-element entry, not the two-element one the
		// first method uses at this level.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20524));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2978));
		// Tier 21 uses 75 per level past 20: ilevel 24 gives (24-20)*75 = 300.
		if( ilevel > 20 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*75));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2980));
		if( ilevel > 20 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*75));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2979));
		// ilevel 27 gives (27-25)*150 = 300 here, while the tier-21 entries give (27-20)*75 = 525
		// on the same call.
		if( ilevel > 25 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*150));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2981));
		if( ilevel > 25 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*150));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		// This closing fixed entry matches the level-10 one. Unlike the first method, the table
		// stops at level 30, so an ilevel above 30 only raises the scaled values.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20530));
		entry.AsMapping.Add("level", LPCValueFactory.Create(30));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		return ret;
	}
	
	/// <summary>
	/// Same shape, factors and thresholds as the previous method; only the third values of the
	/// fixed entries at levels 10, 20 and 30 differ. A change to the shared scaling therefore has
	/// to be made in each copy.
	/// </summary>
	private static object CALC_BOOK_YWMJD_PROP(int ilevel) {
		LPCValue ret = LPCValueFactory.CreateArray();
		LPCArray arr = ret.AsArray;
		LPCValue prop;
		LPCValue entry;
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(25));
		// At ilevel 1, the smallest value that passes this test, the level-1 entries hold 30.
		if( ilevel > 0 )
			prop.AsArray.Add(LPCValueFactory.Create(ilevel*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(26));
		if( ilevel > 0 )
			prop.AsArray.Add(LPCValueFactory.Create(ilevel*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20501));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(10));
		// ilevel 20 gives (20-10)*30 = 300 in both level-11 entries.
		if( ilevel > 10 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2768));
		if( ilevel > 10 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		// Level-20 fixed entry, whose third value is specific to this method.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20533));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2978));
		// ilevel 21, the first value that passes, gives 75; ilevel 20 still gives "?".
		if( ilevel > 20 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*75));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2980));
		if( ilevel > 20 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*75));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2979));
		// ilevel 25 leaves both tier-26 entries as "?", even though the tier-21 entries already
		// hold (25-20)*75 = 375.
		if( ilevel > 25 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*150));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2981));
		if( ilevel > 25 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*150));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		// The level-30 fixed entry repeats the level-10 contents.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20501));
		entry.AsMapping.Add("level", LPCValueFactory.Create(30));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		return ret;
	}
	
	/// <summary>
	/// Fourth copy of the 11-entry layout, with the factors 30, 30, 75 and 150. Its fixed entries
	/// at levels 10 and 30 share one third value, and the level-20 entry uses another.
	/// </summary>
	private static object CALC_BOOK_ZEZX_PROP(int ilevel) {
		LPCValue ret = LPCValueFactory.CreateArray();
		LPCArray arr = ret.AsArray;
		LPCValue prop;
		LPCValue entry;
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(25));
		// ilevel 3 gives 3*30 = 90 in both level-1 entries.
		if( ilevel > 0 )
			prop.AsArray.Add(LPCValueFactory.Create(ilevel*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(26));
		if( ilevel > 0 )
			prop.AsArray.Add(LPCValueFactory.Create(ilevel*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20390));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(10));
		// The level-11 pair uses (ilevel-10)*30, so ilevel 18 gives 240.
		if( ilevel > 10 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2768));
		if( ilevel > 10 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		// Level-20 fixed entry with its own third value.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20501));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2978));
		// ilevel 30 gives (30-20)*75 = 750 here.
		if( ilevel > 20 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*75));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2980));
		if( ilevel > 20 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*75));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2979));
		// At ilevel 30 this gives (30-25)*150 = 750 as well, so the tier-21 and tier-26 entries
		// hold equal values exactly at ilevel 30.
		if( ilevel > 25 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*150));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2981));
		if( ilevel > 25 )
			prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*150));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);

		// Final fixed entry at level 30, with the same contents as the level-10 one.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(639));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(20390));
		entry.AsMapping.Add("level", LPCValueFactory.Create(30));
		entry.AsMapping.Add("prop", prop);
		arr.Add(entry);
		
		// Returns all 11 entries for any ilevel, each with either a scaled value or "?".
		return ret;
	}
}
