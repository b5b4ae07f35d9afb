/*
 * Builds three static tables of level-gated property entries, all with one layout, for a given
 * ilevel. Each method allocates a fresh LPC array and appends mappings that hold a "level" key and
 * a "prop" key. Each prop is itself an LPC array whose first element is an integer code. Some
 * props hold only fixed integers; others hold a second element computed from ilevel once ilevel
 * reaches the entry's level, or the string "?" before that. The methods share no state and need no
 * call order, and ilevel changes only the computed values, never which entries exist or how many.
 */
using Logic.LPC;

public partial class ScriptM {
	/// <summary>
	/// Returns the LPCValue array boxed as object, so callers must cast it back. Every gated value
	/// follows one pattern: for an entry at level L, the test is ilevel &gt; L-1 and the value is
	/// (ilevel-(L-1)) times a step, so reaching L yields exactly one step. For ilevel 35 the
	/// level-1 entries hold 1750, the level-11 ones 1250, the level-21 ones 1200, the level-26 ones
	/// 960 and the level-31 ones 750. The level-41 entry still holds "?". Zero or negative ilevel
	/// leaves every gated entry at "?".
	/// </summary>
	private static object CALC_BOOK_WRAITH_PROP(int ilevel) {

  // The result is an LPC array, not a mapping. Entries go in in
  // ascending unlock-level order, and entries that share a level keep the order they are added in
  // here.
  LPCValue result=LPCValueFactory.CreateArray();
  LPCArray entries=result.AsArray;



  // Every block below creates prop and entry afresh before filling them, so each entry gets its
  // own pair.
  LPCValue prop = LPCValueFactory.CreateArray();
    // Each entry mapping gets exactly two keys, "level" and "prop", and readers look both up by
    // these string keys.
    LPCValue entry = LPCValueFactory.CreateMapping();
       // This entry and the next take ilevel times 50 with no offset, because their level is 1.
       prop.AsArray.Add(LPCValueFactory.Create(25));
       // At ilevel 1 the value is 50; at 0 or below the slot holds the string "?" instead. The
       // second element can therefore be an int or a string, and readers must handle both types.
       if(ilevel> 0)
          prop.AsArray.Add(LPCValueFactory.Create(ilevel*50));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       // The stored level is a constant, independent of ilevel; only the prop contents vary with
       // the argument.
       entry.AsMapping.Add("level",LPCValueFactory.Create(1));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
   
      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(26));
       if(ilevel> 0)
          prop.AsArray.Add(LPCValueFactory.Create(ilevel*50));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(1));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

      // This prop has no ilevel term: it holds three fixed integers and is identical for every
      // argument.
      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(639));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       prop.AsArray.Add(LPCValueFactory.Create(20500));
       entry.AsMapping.Add("level",LPCValueFactory.Create(10));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(10));
       // Offset 10 with step 50: ilevel 11 gives 50 and ilevel 20 gives 500, while ilevel 10 still
       // gives "?".
       if(ilevel> 10)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*50));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(11));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2768));
       if(ilevel> 10)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*50));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(11));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

     // A two-element prop with fixed values; the same pair is added again at level 40.
     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(4017));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       entry.AsMapping.Add("level",LPCValueFactory.Create(20));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
     

     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2978));
       // The step rises to 80 from level 21: ilevel 21 gives 80 and ilevel 30 gives 800.
       if(ilevel> 20)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*80));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(21));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2980));
       if(ilevel> 20)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*80));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(21));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2979));
       // Offset 25 with step 96: ilevel 26 gives 96 and ilevel 50 gives 2400.
       if(ilevel> 25)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*96));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(26));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
 
     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2981));
       if(ilevel> 25)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*96));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(26));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);




      // Same three integers as the level-10 entry, added again at level 30; nothing merges or
      // drops repeated props.
      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(639));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       prop.AsArray.Add(LPCValueFactory.Create(20500));
       entry.AsMapping.Add("level",LPCValueFactory.Create(30));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

  

        // The three level-31 entries share the gate and the step of 150, so for any ilevel they
        // hold the same number; ilevel 40 gives 1500 in each.
        prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(3));
       if(ilevel> 30)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-30)*150));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(31));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

       prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2767));
       if(ilevel> 30)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-30)*150));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(31));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

  prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(4));
       if(ilevel> 30)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-30)*150));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(31));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

      // Repeats the level-20 pair exactly.
      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(4017));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       entry.AsMapping.Add("level",LPCValueFactory.Create(40));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
     

      // The only level-41 entry uses step 100, so ilevel 50 gives 1000.
      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(13));
       if(ilevel> 40)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-40)*100));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(41));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);


       // The closing entry shares its first two integers with the level-10 and level-30 props but
       // has a different third value.
       prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(639));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       prop.AsArray.Add(LPCValueFactory.Create(20549));
       entry.AsMapping.Add("level",LPCValueFactory.Create(50));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
       

// The list holds 17 entries for every ilevel, in the order they were added.
return result;    
	}
/// <summary>
/// Same layout as the table above, but shorter, ending at level 20, and with smaller early steps.
/// For ilevel 18 the level-1 entries hold 450, the level-11 entries 400 and the level-16 entries
/// 300.
/// </summary>
private static object CALC_BOOK_YBEZS_PROP(int ilevel) {
  LPCValue result=LPCValueFactory.CreateArray();
  LPCArray entries=result.AsArray;



  LPCValue prop = LPCValueFactory.CreateArray();
    LPCValue entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(25));
       // The step here is 25 instead of 50, so ilevel 1 gives 25 and ilevel 20 gives 500.
       if(ilevel> 0)
          prop.AsArray.Add(LPCValueFactory.Create(ilevel*25));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(1));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
   
      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(26));
       if(ilevel> 0)
          prop.AsArray.Add(LPCValueFactory.Create(ilevel*25));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(1));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

      // Three fixed integers at level 10; a second prop of this shape, with a different third
      // value, closes the table at level 20.
      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(639));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       prop.AsArray.Add(LPCValueFactory.Create(20529));
       entry.AsMapping.Add("level",LPCValueFactory.Create(10));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2978));
       // Offset 10 with step 50: ilevel 11 gives 50 and ilevel 16 gives 300.
       if(ilevel> 10)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*50));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(11));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2980));
       if(ilevel> 10)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*50));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(11));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2979));
       // Offset 15 with step 100: ilevel 16 gives 100 and ilevel 20 gives 500.
       if(ilevel> 15)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-15)*100));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(16));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
     

     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2981));
       if(ilevel> 15)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-15)*100));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(16));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
 
     


      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(639));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       prop.AsArray.Add(LPCValueFactory.Create(20501));
       entry.AsMapping.Add("level",LPCValueFactory.Create(20));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);


// Eight entries, whatever ilevel is.
return result;    
	}
/// <summary>
/// Matches the first table's layout for its early levels, but extends to level 60 and uses steps 70
/// and 80 in the 21 to 26 band. For ilevel 55 the gated values are 2750 at level 1, 2250 at 11,
/// 2450 at 21, 2400 at 26, 3750 at 31, 1500 at 41 and 500 at 51.
/// </summary>
private static object CALC_BOOK_YELLOW_CANON_PROP(int ilevel) {
  LPCValue result=LPCValueFactory.CreateArray();
  LPCArray entries=result.AsArray;



  LPCValue prop = LPCValueFactory.CreateArray();
    LPCValue entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(25));
       if(ilevel> 0)
          prop.AsArray.Add(LPCValueFactory.Create(ilevel*50));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(1));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
   
      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(26));
       if(ilevel> 0)
          prop.AsArray.Add(LPCValueFactory.Create(ilevel*50));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(1));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

     // A fixed two-element prop, repeated unchanged at level 40.
     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(4021));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       entry.AsMapping.Add("level",LPCValueFactory.Create(10));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(10));
       if(ilevel> 10)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*50));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(11));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2768));
       if(ilevel> 10)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-10)*50));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(11));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);


      // The third value here matches the level-50 entry, while the level-30 and level-60 entries
      // share a different one.
      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(639));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       prop.AsArray.Add(LPCValueFactory.Create(20524));
       entry.AsMapping.Add("level",LPCValueFactory.Create(20));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);     


     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2978));
       // Step 70: ilevel 21 gives 70 and ilevel 30 gives 700.
       if(ilevel> 20)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*70));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(21));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2980));
       if(ilevel> 20)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-20)*70));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(21));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2979));
       // Step 80 from offset 25: ilevel 26 gives 80 and ilevel 40 gives 1200.
       if(ilevel> 25)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*80));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(26));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
 
     prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2981));
       if(ilevel> 25)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-25)*80));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(26));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);




      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(639));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       prop.AsArray.Add(LPCValueFactory.Create(20527));
       entry.AsMapping.Add("level",LPCValueFactory.Create(30));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

  

        // As in the first table, the three level-31 entries move together with step 150; ilevel 35
        // gives 750 in each.
        prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(3));
       if(ilevel> 30)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-30)*150));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(31));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

       prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(2767));
       if(ilevel> 30)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-30)*150));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(31));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

  prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(4));
       if(ilevel> 30)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-30)*150));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(31));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);

      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(4021));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       entry.AsMapping.Add("level",LPCValueFactory.Create(40));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
     

      // Step 100 from offset 40: ilevel 41 gives 100 and ilevel 50 gives 1000.
      prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(13));
       if(ilevel> 40)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-40)*100));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(41));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);


       prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(639));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       prop.AsArray.Add(LPCValueFactory.Create(20524));
       entry.AsMapping.Add("level",LPCValueFactory.Create(50));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
     
    prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(520));
       // The last gated entry has offset 50 and step 100, so ilevel 51 gives 100 and ilevel 60
       // gives 1000.
       if(ilevel> 50)
          prop.AsArray.Add(LPCValueFactory.Create((ilevel-50)*100));
       else
          prop.AsArray.Add(LPCValueFactory.Create("?"));
       entry.AsMapping.Add("level",LPCValueFactory.Create(51));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);


       prop = LPCValueFactory.CreateArray();
      entry = LPCValueFactory.CreateMapping();
       prop.AsArray.Add(LPCValueFactory.Create(639));
       prop.AsArray.Add(LPCValueFactory.Create(1));
       prop.AsArray.Add(LPCValueFactory.Create(20527));
       entry.AsMapping.Add("level",LPCValueFactory.Create(60));
       entry.AsMapping.Add("prop",prop);
  entries.Add(entry);
// Nineteen entries, fixed in count and order for every ilevel.
return result;    
	}
}
