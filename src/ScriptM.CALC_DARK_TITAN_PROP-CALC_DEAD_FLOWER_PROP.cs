/*
 * Builds per-level property tables for three skills and computes one level-scaled value. Each
 * table method returns an LPC array of mappings, each holding a "level" number and a "prop" array.
 * Regular entries at levels 1, 6, 11 and onward carry a code and a value that grows linearly with
 * skill_level, or "?" until that level is reached. Milestone entries every five levels from 10
 * carry five fixed numbers. The local prop_level carries the latest milestone between blocks, so
 * skill_level decides where it lands or whether it appears, and the blocks must stay in ascending
 * level order. CALC_DEADLY_CHANGE scales a value using the CALC_LEVEL_MAX_HP formula.
 */
using UnityEngine;

public partial class ScriptM {

	/// <summary>
	/// Returns the level table for skill_level, ending in a final milestone at 45. A milestone at
	/// level M (10, 15, ... 40) goes before the level M+1 entry when skill_level is M or less, and
	/// after it when skill_level is M+1 to M+4. It is left out when skill_level is M+5 or more,
	/// because the next milestone overwrites prop_level first. Example, skill_level 12: 1, 6, 11,
	/// 10, 15, 16, 20, 21 and so on. For skill_level 17: 1, 6, 11, 16, 15, 20, 21, with level 10
	/// gone.
	/// </summary>
	static object CALC_DARK_TITAN_PROP( int skill_level )
	{
        // The method returns this array value; entries are appended through its AsArray view,
        // skill_prop.
        var _skill_prop = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray skill_prop = _skill_prop.AsArray;
        
        // Holds a milestone entry that has been built but not yet appended; null means nothing is
        // pending. Each append below resets it to null, so the same entry is never appended twice.
        Logic.LPC.LPCValue prop_level = null;
        
		var prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		var prop = prop_value.AsArray;
		var level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		// Regular entry for level 1: a code followed by skill_level * 50, so skill_level 3 gives
		// 150.
		prop.Add(Logic.LPC.LPCValueFactory.Create(2774) );
		// A skill_level of zero or below stores the string "?" instead of a number, so the second
		// element may be either type.
		if( skill_level > 0 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create((skill_level * 50)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		// Every entry is a mapping with exactly the keys "level" and "prop".
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		// Each block gets a fresh array and mapping, so the Add calls that follow leave the
		// objects already stored in the previous entry unchanged.
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(520) );
		// The value counts only levels past 5: skill_level 8 gives (8 - 5) * 20 = 60, and 5 or
		// below gives "?".
		if( skill_level > 5 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 5) * 20)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		// Milestone prop: five numbers that are the same in every milestone of this method except
		// the last one. That last number is 1 here and rises by one at each later milestone,
		// reaching 8 at level 45.
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22170) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10) );
		level_entry.AsMapping.Add("prop", prop_value);
		// The entry is not appended yet; the checks that follow decide where it lands.
		prop_level = level_entry;
		// At skill_level 10 or lower, the level 10 milestone goes before the level 11 entry.
		if(skill_level < 11)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(2795) );
		// skill_level 14 gives (14 - 10) * 30 = 120.
		if( skill_level > 10 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 10) * 30)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		// If the level 10 milestone is still pending (skill_level 11 or more), it goes right after
		// the level 11 entry, but only while skill_level is below 15. Otherwise it stays pending
		// and is discarded when prop_level is overwritten.
		if(skill_level < 15)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22170) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(2) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15) );
		level_entry.AsMapping.Add("prop", prop_value);
		// Overwriting here discards any milestone still pending, so of the milestones already
		// passed only the latest is kept.
		prop_level = level_entry;
		if(skill_level < 16)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(13) );
		// Level 16 entry: skill_level 18 gives (18 - 15) * 30 = 90.
		if( skill_level > 15 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 15) * 30)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 20)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22170) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(3) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 21)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(2995) );
		if( skill_level > 20 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 20) * 30)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		// The level 20 milestone follows the level 21 entry only for skill_level 21 to 24.
		if(skill_level < 25)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22170) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(4) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 26)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(3) );
		// The multiplier rises to 60 here: skill_level 27 gives (27 - 25) * 60 = 120.
		if( skill_level > 25 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 25) * 60)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 30)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22170) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(5) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 31)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(2811) );
		// This is the largest step in this table: skill_level 33 gives (33 - 30) * 200 = 600.
		if( skill_level > 30 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 30) * 200)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(31) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 35)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22170) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(6) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(35) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 36)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(2774) );
		// The level 36 entry reuses the first entry's code and multiplier, counted from level 35:
		// skill_level 38 gives 150.
		if( skill_level > 35 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 35) * 50)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(36) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 40)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22170) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(7) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(40) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 41)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(2995) );
		if( skill_level > 40 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 40) * 50)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(41) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		// This is the last point where the level 40 milestone can be emitted. For skill_level 41
		// to 44 it goes after the level 41 entry; from 45 up it is omitted.
		if(skill_level < 45)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22170) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(8) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(45) );
		level_entry.AsMapping.Add("prop", prop_value);
		// The final milestone bypasses prop_level and is always appended last. For skill_level 50
		// the table ends 36, 41, 45, with no level 40 entry.
		skill_prop.Add(level_entry);
		// The element count depends on skill_level. It is 17 at skill_level 10 or below, where no
		// milestone is dropped, and 10 from skill_level 45 up.
		return _skill_prop;
	}

	/// <summary>
	/// Same scheme as the table above, with a different code and multiplier per entry and
	/// milestones whose third number is 22158. The final milestone is at level 40. Example,
	/// skill_level 22: 1, 6, 11, 16, 21, 20, 25, 26, 30, 31, 35, 36, 40.
	/// </summary>
	static object CALC_DAY_CURTAIN_BEHEMOTH_PROP( int skill_level )
	{
        var _skill_prop = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray skill_prop = _skill_prop.AsArray;
        
        Logic.LPC.LPCValue prop_level = null;
        
		var prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		var prop = prop_value.AsArray;
		var level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(3) );
		// The level 1 value is skill_level * 80, so 2 gives 160; zero or below gives "?".
		if( skill_level > 0 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create((skill_level * 80)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(10) );
		// skill_level 9 gives (9 - 5) * 40 = 160.
		if( skill_level > 5 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 5) * 40)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22158) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10) );
		level_entry.AsMapping.Add("prop", prop_value);
		// This pending milestone follows the same rule as before. It goes before level 11 when
		// skill_level is 10 or less, after it for 11 to 14, and is dropped from 15.
		prop_level = level_entry;
		if(skill_level < 11)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(2796) );
		// skill_level 13 gives (13 - 10) * 20 = 60.
		if( skill_level > 10 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 10) * 20)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 15)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22158) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(2) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 16)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(496) );
		if( skill_level > 15 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 15) * 30)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		// This appends the level 15 milestone after the level 16 entry for skill_level 16 to 19.
		if(skill_level < 20)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22158) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(3) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 21)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(13) );
		if( skill_level > 20 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 20) * 30)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 25)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22158) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(4) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 26)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(10) );
		// The level 26 entry uses the same code and multiplier as the level 6 entry, counted from
		// 25: skill_level 28 gives 120.
		if( skill_level > 25 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 25) * 40)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 30)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22158) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(5) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 31)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(2977) );
		if( skill_level > 30 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 30) * 30)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(31) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 35)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22158) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(6) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(35) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 36)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		// skill_level 40 gives (40 - 35) * 40 = 200.
		prop.Add(Logic.LPC.LPCValueFactory.Create(4716) );
		if( skill_level > 35 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 35) * 40)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(36) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		// The level 35 milestone follows the level 36 entry only for skill_level 36 to 39. At 40
		// or more, the level 40 milestone is the only one left.
		if(skill_level < 40)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22158) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(7) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(40) );
		level_entry.AsMapping.Add("prop", prop_value);
		// The level 40 milestone is appended unconditionally as the last element, whatever
		// skill_level is.
		skill_prop.Add(level_entry);
		// The table has 15 entries when skill_level is 10 or below and 9 from skill_level 40 up.
		return _skill_prop;
	}

	/// <summary>
	/// Scales deadly_value against the maximum HP at the given level, then multiplies by 40 /
	/// (level + 40), which is 1 at level 0 and 0.5 at level 40.
	/// </summary>
	static object CALC_DEADLY_CHANGE( int deadly_value, Logic.LPC.LPCValue level )
	{
		// level must hold an integer; its AsInt value is used both as the formula argument and in
		// the damping term.
		var character_level = level.AsInt;
		// 60 * deadly_value is computed in int arithmetic, then divided as a double by 2% of the
		// max HP, and the cast truncates toward zero. Example: if CALC_LEVEL_MAX_HP gave 1000 at
		// level 10 and deadly_value is 100, then 6000 / 20 = 300, and 300 * 40 / 50 = 240.
		int deadly_change = (int)(60 * deadly_value / (0.02 * Formula<int>("CALC_LEVEL_MAX_HP", character_level)) * 40d / (character_level + 40));
		// The int is boxed into the object return type.
		return deadly_change;
	}

	/// <summary>
	/// Same scheme with the shortest table. Regular entries sit at 1, 6, 11, 16 and 21, and
	/// milestones at 10, 15 and 20 have 22128 as their third number. The final milestone is at 25,
	/// giving 9 entries for skill_level 10 or below and 6 from 25 up.
	/// </summary>
	static object CALC_DEAD_FLOWER_PROP( int skill_level )
	{
        var _skill_prop = Logic.LPC.LPCValueFactory.CreateArray();
        Logic.LPC.LPCArray skill_prop = _skill_prop.AsArray;
        
        Logic.LPC.LPCValue prop_level = null;
        
		var prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		var prop = prop_value.AsArray;
		var level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(2775) );
		// The level 1 value is skill_level * 40, so 4 gives 160.
		if( skill_level > 0 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create((skill_level * 40)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(527) );
		// skill_level 7 gives (7 - 5) * 30 = 60.
		if( skill_level > 5 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 5) * 30)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22128) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 11)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(26) );
		// skill_level 12 gives (12 - 10) * 40 = 80.
		if( skill_level > 10 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 10) * 40)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 15)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22128) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(2) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15) );
		level_entry.AsMapping.Add("prop", prop_value);
		prop_level = level_entry;
		if(skill_level < 16)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4) );
		// This is the steepest multiplier in this table: skill_level 18 gives (18 - 15) * 80 =
		// 240.
		if( skill_level > 15 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 15) * 80)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 20)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22128) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(3) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20) );
		level_entry.AsMapping.Add("prop", prop_value);
		// The level 20 milestone goes before level 21 for skill_level 20 or less and after it for
		// 21 to 24. From 25 it is dropped.
		prop_level = level_entry;
		if(skill_level < 21)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(2866) );
		// skill_level 23 gives (23 - 20) * 30 = 90.
		if( skill_level > 20 )
			{prop.Add(Logic.LPC.LPCValueFactory.Create(((skill_level - 20) * 30)));}
		else
			{prop.Add(Logic.LPC.LPCValueFactory.Create("?"));}
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21) );
		level_entry.AsMapping.Add("prop", prop_value);
		skill_prop.Add(level_entry);
		if(skill_level < 25)
		{
			if( prop_level != null )
			{
				skill_prop.Add(prop_level);
				prop_level = null;
			}
		}
		prop_value = Logic.LPC.LPCValueFactory.CreateArray();
		prop = prop_value.AsArray;
		level_entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.Add(Logic.LPC.LPCValueFactory.Create(4693) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(200) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(22128) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(1) );
		prop.Add(Logic.LPC.LPCValueFactory.Create(4) );
		level_entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25) );
		level_entry.AsMapping.Add("prop", prop_value);
		// The level 25 milestone is appended last unconditionally. A level 20 milestone still held
		// in prop_level at this point is never appended.
		skill_prop.Add(level_entry);
		return _skill_prop;
	}
}
