/*
 * Builds level-ordered tables of property entries for three skills, each returned as an LPC array
 * of mappings with a "level" key and a "prop" key. Each method takes a skill level and adds
 * property pairs of an id and a value; the value grows with how far skill_level has passed that
 * entry's level, and is "?" when skill_level has not reached it. Five-number modifier entries are
 * placed between them at levels 10, 15, 20 and so on. In each method a local, tmp, carries the
 * modifier tier the skill level has most recently passed, so that tier comes after the next
 * property entry and older passed tiers are dropped. The first method also calls
 * LineageM.GetLineageMaxLevel(33) before each block past level 10, so its table ends where that
 * value stops it.
 */
using Logic;
using Logic.LPC;

public partial class ScriptM
{
    #region Internal And Private Methods

    /// <summary>
    /// 术士
    /// </summary>
    private static object CALC_HELL_WITCH_PROP(int skill_level){
        // tmp holds a modifier mapping whose level skill_level has already passed. It stays here
        // until the next block adds it after its property entry. When a newer passed tier replaces
        // it, it is lost. For every value of skill_level, the table keeps the modifier tier with
        // the highest level not above skill_level, plus every tier above it. When skill_level is
        // below 10, it keeps every tier.
        LPCValue tmp = null;
        
        // Entries are added in the order the code reaches them, so the table's order is fixed by
        // the order of the blocks below. Callers get the entries in that order, not sorted by
        // "level".
        LPCValue prop_data = Logic.LPC.LPCValueFactory.CreateArray(); 
        LPCArray prop_data_as_array = prop_data.AsArray;
        
        LPCValue one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        LPCValue one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        
        // A property pair is always two elements: an id first, then either an int value or the
        // string "?". The ids are passed along as they stand.
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        // The level-1 value is skill_level times 60. For skill_level 3 that gives 180. A
        // skill_level of 0 or below falls to the "?" branch.
        if(skill_level>0){
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level*60));
        }else{
            // A "?" marks a property whose level is not yet reached. Because of it, the second
            // element of a pair can be a string as well as an int, and readers must handle both.
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        // "level" is the skill level at which the entry applies. It is set by hand in each block
        // and must stay in step with the threshold used in that block's value test.
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(1));
        one_info.AsMapping.Add("prop",one_prop_info);
        
        prop_data_as_array.Add(one_info);
        
        
        one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2977));
        // This test is strict, so the level-6 entry gets a number only from skill_level 6 up. For
        // skill_level 8 the value is (8-5)*20 = 60.
        if(skill_level>5){
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-5)*20));
        }else{
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(6));
        one_info.AsMapping.Add("prop",one_prop_info);
        prop_data_as_array.Add(one_info);
        
        
        // A modifier array holds five ints. Across the tiers of one method, only the fifth
        // changes: 1 at level 10, then one more for each five levels. The other four numbers are
        // copied into every tier.
        LPCValue magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
        
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22064));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(10));
        one_info.AsMapping.Add("prop",magic_damage_mod);
        tmp = one_info;
        // skill_level<11 means skill_level is at most 10, so the level-10 tier is added right
        // away. For larger skill levels it stays in tmp. The next block adds it only if
        // skill_level is still below the next tier's level.
        if(skill_level<11 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
        // Gate for everything from level 11 up. If GetLineageMaxLevel(33) is below 15, the method
        // returns after the level-10 tier. In that case, when skill_level is above 10, the tier
        // left in tmp is not added.
        if(LineageM.GetLineageMaxLevel(33)>=15){
            one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(13));
            if(skill_level>10){
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-10)*20));
            }else{
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
            }
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(11));
            one_info.AsMapping.Add("prop",one_prop_info);
            // The level-11 property is always added once this gate passes, whether its value is a
            // number or "?". For skill_level 12 it is (12-10)*20 = 40.
            prop_data_as_array.Add(one_info);
            
            
         
            // A deferred tier is added only while skill_level is below this block's own tier
            // level. Trace for 12: level 10 was deferred, so the order becomes the level-11
            // property, the level-10 tier, then the level-15 tier.
            if(skill_level<15 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
            
            magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
            
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22064));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(15));
            one_info.AsMapping.Add("prop",magic_damage_mod);
            // Here tmp is overwritten. A level-10 tier still held here is dropped. Trace for 17:
            // the level-10 tier is deferred at the start, then replaced by the level-15 tier
            // because 17<16 fails. The block after this one then adds the level-15 tier behind its
            // level-16 property.
            tmp = one_info;
            // When skill_level equals 15, this check adds the level-15 tier right away. The
            // level-10 tier that was replaced just above never appears, so the current tier is 15
            // and the one before it is gone.
            if(skill_level<16 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
        }
        // Each block calls GetLineageMaxLevel(33) again instead of reusing one result. The
        // thresholds climb by 5, so a later gate passing means every earlier one passed too, as
        // long as the call returns the same value each time.
        if(LineageM.GetLineageMaxLevel(33)>=20){
            one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(520));
            if(skill_level>15){
                // From here through level 36 each property value adds 20 per level past the
                // block's start. For skill_level 18 the level-16 entry is (18-15)*20 = 60.
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-15)*20));
            }else{
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
            }
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(16));
            one_info.AsMapping.Add("prop",one_prop_info);
            prop_data_as_array.Add(one_info);
            
               
            // Same hand-off as the earlier blocks. For skill_level 17, tmp holds the level-15 tier
            // here and it is added, so it follows the level-16 property.
            if(skill_level<20 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
            
            magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
            
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22064));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(20));
            one_info.AsMapping.Add("prop",magic_damage_mod);
            // For skill_level 20 exactly, this tier is added at once by the next check. The
            // level-15 tier, if deferred, was already placed after the level-16 entry only when
            // skill_level was below 20.
            tmp = one_info;
            if(skill_level<21 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
        }
        
        
        // Gate for levels 21 to 25. Its tier arrays differ from the previous tier only in the
        // fifth number, which is 4 here.
        if(LineageM.GetLineageMaxLevel(33)>=25){
            one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2865));
            if(skill_level>20){
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-20)*20));
            }else{
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
            }
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(21));
            one_info.AsMapping.Add("prop",one_prop_info);
            prop_data_as_array.Add(one_info);
            
                
            // Trace for 23: the level-20 tier sits in tmp and is added after the level-21
            // property, whose value is (23-20)*20 = 60.
            if(skill_level<25 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
            
            magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
            
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22064));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(25));
            one_info.AsMapping.Add("prop",magic_damage_mod);
            tmp = one_info;
            if(skill_level<26 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
        }
        // Gate for levels 26 to 30. It follows the same steps: add the property, release the
        // deferred tier, then add or defer the new tier.
        if(LineageM.GetLineageMaxLevel(33)>=30){
            one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2866));
            if(skill_level>25){
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-25)*20));
            }else{
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
            }
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(26));
            one_info.AsMapping.Add("prop",one_prop_info);
            prop_data_as_array.Add(one_info);
            
               
            // For skill_level 26 the level-25 tier was deferred, since 26<26 fails. It is added
            // here after the level-26 property with value 20.
            if(skill_level<30 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
            
            magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
            
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22064));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(30));
            one_info.AsMapping.Add("prop",magic_damage_mod);
            tmp = one_info;
            if(skill_level<31 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
        }
        
        // Gate for levels 31 to 35. The property id differs from the others, but the value rule is
        // the same 20 per level.
        if(LineageM.GetLineageMaxLevel(33)>=35){
            one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2796));
            if(skill_level>30){
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-30)*20));
            }else{
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
            }
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(31));
            one_info.AsMapping.Add("prop",one_prop_info);
            prop_data_as_array.Add(one_info);
            
                
            // Between 31 and 34 the deferred level-30 tier lands after the level-31 property. At
            // exactly 35 it was already replaced and is dropped.
            if(skill_level<35 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
            
            magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
            
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22064));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(35));
            one_info.AsMapping.Add("prop",magic_damage_mod);
            tmp = one_info;
            if(skill_level<36 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
        }
        // Gate for levels 36 to 40. It is the last block using the 20-per-level rate.
        if(LineageM.GetLineageMaxLevel(33)>=40){
            one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2795));
            if(skill_level>35){
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-35)*20));
            }else{
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
            }
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(36));
            one_info.AsMapping.Add("prop",one_prop_info);
            prop_data_as_array.Add(one_info);
            
               
            // Trace for 38: the level-35 tier is released here. The level-40 tier below is also
            // added, because 38<41.
            if(skill_level<40 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
            
            magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
            
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22064));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(7));
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(40));
            one_info.AsMapping.Add("prop",magic_damage_mod);
            tmp = one_info;
            if(skill_level<41 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
        }
        
        if(LineageM.GetLineageMaxLevel(33)>=45){
            one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
            // This level-41 entry reuses the first entry's id at a different rate of 120 per
            // level. For skill_level 43 it gives (43-40)*120 = 360.
            if(skill_level>40){
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-40)*120));
            }else{
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
            }
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(41));
            one_info.AsMapping.Add("prop",one_prop_info);
            prop_data_as_array.Add(one_info);
            
               
            // Trace for 42: the level-40 tier is added after the level-41 property. The level-45
            // tier then follows, because 42<46.
            if(skill_level<45 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
            
            magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
            
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22064));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(45));
            one_info.AsMapping.Add("prop",magic_damage_mod);
            tmp = one_info;
            if(skill_level<46 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
        }
        // Final gate, for levels 46 to 50. It reuses the level-6 property id, again at 20 per
        // level.
        if(LineageM.GetLineageMaxLevel(33)>=50){
            one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2977));
            if(skill_level>45){
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-45)*20));
            }else{
                one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
            }
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(46));
            one_info.AsMapping.Add("prop",one_prop_info);
            prop_data_as_array.Add(one_info);
            
                
            // This is the last chance for a deferred level-45 tier. At skill_level 47 it is added
            // here, after the level-46 property with value 40.
            if(skill_level<50 && tmp!=null){  
                prop_data_as_array.Add(tmp);
                tmp = null;
            }
            
            magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
            
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22064));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
            magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(9));
            one_info = Logic.LPC.LPCValueFactory.CreateMapping();
            one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(50));
            one_info.AsMapping.Add("prop",magic_damage_mod);
            // The level-50 tier is added with no skill_level test and never goes through tmp. So
            // it is present whenever this gate passes, even for skill levels above 50.
            prop_data_as_array.Add(one_info);
        }
        // The returned array has fewer entries when a gate fails. Its length also depends on
        // skill_level, because passed tiers other than the current one are dropped.
        return prop_data;
    }

    /// <summary>
    /// 苍鹭喙
    /// </summary>
    private static object CALC_HERONSBILL_PROP(int skill_level)
    {
        // Same build as the first method, but with no gate. Every block runs, and the table always
        // reaches level 20. Property rates are 80 at level 1, 30 at levels 6 and 11, and 60 at
        // level 16.
        LPCValue tmp = null;
            
        LPCValue prop_data = Logic.LPC.LPCValueFactory.CreateArray(); 
        LPCArray prop_data_as_array = prop_data.AsArray;
        
        LPCValue one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        LPCValue one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        if(skill_level>0){
            // For skill_level 4 the level-1 value is 4*80 = 320. For zero or negative input it is
            // "?".
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level*80));
        }else{
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(1));
        one_info.AsMapping.Add("prop",one_prop_info);
        
        prop_data_as_array.Add(one_info);
        
        
        one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
        if(skill_level>5){
            // For skill_level 9 the value is (9-5)*30 = 120.
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-5)*30));
        }else{
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(6));
        one_info.AsMapping.Add("prop",one_prop_info);
        
        prop_data_as_array.Add(one_info);
        
        LPCValue magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
        
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22094));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(10));
        one_info.AsMapping.Add("prop",magic_damage_mod);
        tmp = one_info;
        // Added at once for skill_level up to 10. Otherwise it waits in tmp for the level-11 entry
        // below.
        if(skill_level<11 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
        one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
        if(skill_level>10){
            // This block always runs here. For skill_level 12 the level-11 value is (12-10)*30 =
            // 60.
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-10)*30));
        }else{
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(11));
        one_info.AsMapping.Add("prop",one_prop_info);
        prop_data_as_array.Add(one_info);
        
        
        // Trace for 12: the level-10 tier is added now, after the level-11 property. For 15 and up
        // it stays in tmp until the next assignment replaces it.
        if(skill_level<15 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
            
        magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
        
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22094));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(15));
        one_info.AsMapping.Add("prop",magic_damage_mod);
        tmp = one_info;
        // The level-15 tier is added right away when skill_level is at most 15. Above that it
        // replaces the level-10 tier in tmp.
        if(skill_level<16 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
        
        one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
        if(skill_level>15){
            // For skill_level 18 the level-16 value is (18-15)*60 = 180.
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-15)*60));
        }else{
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
            
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(16));
        one_info.AsMapping.Add("prop",one_prop_info);
        prop_data_as_array.Add(one_info);
        
        
        // Trace for 18: the level-15 tier is released after the level-16 property. At 20 or more
        // it is left in tmp and dropped.
        if(skill_level<20 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
        
        magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22094));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(20));
        one_info.AsMapping.Add("prop",magic_damage_mod);
        // The level-20 tier is added with no test and never goes through tmp, so it closes the
        // table for every skill_level.
        prop_data_as_array.Add(one_info);
        
        // The smallest table comes from a skill_level of 20 or more. It has the four property
        // entries plus only the level-20 tier.
        return prop_data;
    }

    /// <summary>
    /// 高等死亡骑士
    /// </summary>
    private static object CALC_HIGHER_DEATH_KNIGHT_PROP(int skill_level)
    {
        // Same build again with no gate and tiers up to level 25. Property rates are 40 at levels
        // 1 and 6, 30 at 11, 50 at 16 and 60 at 21.
        LPCValue tmp = null;
        
        LPCValue prop_data = Logic.LPC.LPCValueFactory.CreateArray(); 
        LPCArray prop_data_as_array = prop_data.AsArray;
        
        LPCValue one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        LPCValue one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
        
        if(skill_level>0){
            // For skill_level 5 the level-1 value is 5*40 = 200.
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level*40));
        }else{
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(1));
        one_info.AsMapping.Add("prop",one_prop_info);
        
        prop_data_as_array.Add(one_info);
        
        
        one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
        if(skill_level>5){
            // This property id also appears in the level-16 entry of the previous method. Here it
            // has its own rate: skill_level 7 gives (7-5)*40 = 80.
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-5)*40));
        }else{
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(6));
        one_info.AsMapping.Add("prop",one_prop_info);
        prop_data_as_array.Add(one_info);
        
        LPCValue magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
        
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22174));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(10));
        one_info.AsMapping.Add("prop",magic_damage_mod);
        tmp = one_info;
        // Same deferral as the other methods. At 11 and above, the level-10 tier waits for the
        // level-11 property.
        if(skill_level<11 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
        one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2977));
        if(skill_level>10){
            // For skill_level 14 the level-11 value is (14-10)*30 = 120.
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-10)*30));
        }else{
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(11));
        one_info.AsMapping.Add("prop",one_prop_info);
        prop_data_as_array.Add(one_info);
        
        
        // Trace for 14: the level-10 tier follows the level-11 property. The level-15 tier is then
        // added too, because 14<16.
        if(skill_level<15 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
            
        magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
        
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22174));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(15));
        one_info.AsMapping.Add("prop",magic_damage_mod);
        tmp = one_info;
        // At exactly 15 this tier goes in at once, and the level-10 tier held in tmp before is
        // dropped.
        if(skill_level<16 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
        one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(562));
        if(skill_level>15){
            // For skill_level 19 the level-16 value is (19-15)*50 = 200.
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-15)*50));
        }else{
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(16));
        one_info.AsMapping.Add("prop",one_prop_info);
        prop_data_as_array.Add(one_info);
        
        
        if(skill_level<20 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
        
        magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
        
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22174));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(20));
        one_info.AsMapping.Add("prop",magic_damage_mod);
        tmp = one_info;
        // Trace for 22: this tier is deferred because 22<21 fails. It replaces the level-15 tier,
        // which was also passed.
        if(skill_level<21 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
        one_prop_info = Logic.LPC.LPCValueFactory.CreateArray();
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2787));
        if(skill_level>20){
            // For skill_level 22 the level-21 value is (22-20)*60 = 120.
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level-20)*60));
        }else{
            one_prop_info.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
        }
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(21));
        one_info.AsMapping.Add("prop",one_prop_info);
        prop_data_as_array.Add(one_info);
        
        // Trace for 22, continued: the level-20 tier is added here after the level-21 property. At
        // 25 or more it is dropped.
        if(skill_level<25 && tmp!=null){  
            prop_data_as_array.Add(tmp);
            tmp = null;
        }
        
        magic_damage_mod = Logic.LPC.LPCValueFactory.CreateArray();
        
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22174));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
        magic_damage_mod.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
        one_info = Logic.LPC.LPCValueFactory.CreateMapping();
        one_info.AsMapping.Add("level",Logic.LPC.LPCValueFactory.Create(25));
        one_info.AsMapping.Add("prop",magic_damage_mod);
        // The level-25 tier is added with no test and never goes through tmp, so it ends every
        // table from this method.
        prop_data_as_array.Add(one_info);
        
        // For skill_level 22 the result is the five property entries, followed in order by the
        // level-20 and level-25 tiers.
        return prop_data;
    }
    #endregion
}
