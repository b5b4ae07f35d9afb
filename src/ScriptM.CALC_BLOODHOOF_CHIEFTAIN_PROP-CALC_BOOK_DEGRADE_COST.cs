/*
 * Builds per-level property tables as arrays of mappings, each mapping holding an integer "level"
 * and a "prop" array whose first element is an integer code and whose later elements are fixed
 * integers or values scaled from the method's argument. Each CALC_*_PROP method creates a new
 * array on every call, shares no state with the others, and returns it as an LPCValue typed as
 * object, so callers must cast it back. A scaled value is computed only once the argument passes
 * that tier's threshold; below it, the slot holds the string "?". The chieftain table also uses
 * the argument to decide which fixed five-element entries to include and where to place them,
 * while the book tables always emit every entry in the same order. The degrade cost ignores its
 * argument.
 */
using UnityEngine;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Returns between seven and eleven mappings, depending on skill_level. Six scaled entries
	/// (levels 1, 6, 11, 16, 21 and 26) are always present. The fixed five-element entries at
	/// levels 10, 15, 20, 25 and 30 are filtered and sometimes moved by the hold-and-place logic
	/// that uses v.
	/// </summary>
	static private object CALC_BLOODHOOF_CHIEFTAIN_PROP(int skill_level)
	{
		// Holds a fixed entry that has been built but not yet added. It is set back to null once
		// added, so the later null checks cannot add it twice. Assigning the next fixed entry to v
		// throws away any entry still waiting, which is how older fixed tiers get dropped.
		LPCValue v = null;
		LPCValue data_BLOODHOOF_CHIEFTAIN_PROP = LPCValueFactory.CreateArray();
		LPCArray BLOODHOOF_CHIEFTAIN_PROP = data_BLOODHOOF_CHIEFTAIN_PROP.AsArray;

		LPCValue data_TEMP = LPCValueFactory.CreateArray();
		// data_TEMP and _prop are replaced with new objects before every entry, so each mapping
		// gets its own "level" value and its own "prop" array.
		LPCValue _prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(3));
		// Tier 1 stores skill_level*80 for any positive level (skill_level 3 gives 240).
		if (skill_level > 0)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create(skill_level*80));
		}
		else
		{
			// A zero or negative skill_level stores the string "?" here. The second slot can
			// therefore be a string rather than an integer, and readers of "prop" must handle
			// both.
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(1));
		_prop.AsMapping.Add("prop", data_TEMP);
		BLOODHOOF_CHIEFTAIN_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2977));
		// Later scaled tiers subtract their threshold first, so the value counts levels past it.
		// skill_level 8 gives (8-5)*20 = 60 here, while 5 or less gives "?".
		if (skill_level > 5)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((skill_level-5)*20));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(6));
		_prop.AsMapping.Add("prop", data_TEMP);
		BLOODHOOF_CHIEFTAIN_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(4693));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(200));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(22084));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(10));
		_prop.AsMapping.Add("prop", data_TEMP);
		// The level-10 entry is added right after the level-6 entry only while skill_level is 10
		// or less. Otherwise it stays in v until the level-11 entry has been added.
		v = _prop;
		if (skill_level < 11 && v != null)
		{
			BLOODHOOF_CHIEFTAIN_PROP.Add(v);
			v = null;
		}
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2796));
		if (skill_level > 10)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((skill_level-10)*30));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(11));
		_prop.AsMapping.Add("prop", data_TEMP);
		BLOODHOOF_CHIEFTAIN_PROP.Add(_prop);
		// A held level-10 entry is placed after the level-11 entry when skill_level is 11 to 14.
		// From 15 up, v is overwritten by the level-15 entry below, so the level-10 entry is left
		// out entirely.
		if (skill_level < 15 && v != null)
		{
			BLOODHOOF_CHIEFTAIN_PROP.Add(v);
			v = null;
		}
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(4693));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(200));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(22084));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(15));
		_prop.AsMapping.Add("prop", data_TEMP);
		// Each later fixed entry repeats the same hold-and-place pattern with thresholds five
		// levels higher. For example, skill_level 17 drops the level-10 entry, puts the level-15
		// entry after the level-16 entry, and adds the level-20 and level-25 entries in level
		// order, giving ten entries.
		v = _prop;
		if (skill_level < 16 && v != null)
		{
			BLOODHOOF_CHIEFTAIN_PROP.Add(v);
			v = null;
		}
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(3));
		if (skill_level > 15)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((skill_level-15)*80));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(16));
		_prop.AsMapping.Add("prop", data_TEMP);
		BLOODHOOF_CHIEFTAIN_PROP.Add(_prop);
		// The held entry must be flushed here, after its following scaled entry and before v is
		// reassigned at the next fixed tier. Moving this check below that assignment would lose
		// the held entry even when skill_level is in range.
		if (skill_level < 20 && v != null)
		{
			BLOODHOOF_CHIEFTAIN_PROP.Add(v);
			v = null;
		}
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(4693));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(200));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(22084));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(3));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(20));
		_prop.AsMapping.Add("prop", data_TEMP);
		v = _prop;
		if (skill_level < 21 && v != null)
		{
			BLOODHOOF_CHIEFTAIN_PROP.Add(v);
			v = null;
		}
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2768));
		if (skill_level > 20)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((skill_level-20)*60));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(21));
		_prop.AsMapping.Add("prop", data_TEMP);
		BLOODHOOF_CHIEFTAIN_PROP.Add(_prop);
		if (skill_level < 25 && v != null)
		{
			BLOODHOOF_CHIEFTAIN_PROP.Add(v);
			v = null;
		}
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(4693));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(200));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(22084));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(4));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(25));
		_prop.AsMapping.Add("prop", data_TEMP);
		v = _prop;
		if (skill_level < 26 && v != null)
		{
			BLOODHOOF_CHIEFTAIN_PROP.Add(v);
			v = null;
		}
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2797));
		if (skill_level > 25)
		{
			// The smallest multiplier in the table: skill_level 28 gives (28-25)*5 = 15, and
			// skill_level 26 gives 5.
			data_TEMP.AsArray.Add(LPCValueFactory.Create((skill_level-25)*5));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(26));
		_prop.AsMapping.Add("prop", data_TEMP);
		BLOODHOOF_CHIEFTAIN_PROP.Add(_prop);
		if (skill_level < 30 && v != null)
		{
			BLOODHOOF_CHIEFTAIN_PROP.Add(v);
			v = null;
		}
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(4693));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(200));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(22084));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(5));
		// The level-30 entry is added unconditionally as the last element, so every skill_level
		// gets it. Taken together, the rules give eleven entries up to skill_level 14, one fewer
		// for each further band of five levels, and seven from 30 onward.
		_prop.AsMapping.Add("level", LPCValueFactory.Create(30));
		_prop.AsMapping.Add("prop", data_TEMP);
		BLOODHOOF_CHIEFTAIN_PROP.Add(_prop);
		return data_BLOODHOOF_CHIEFTAIN_PROP;
	}

	/// <summary>
	/// Builds an eight-entry table in a fixed order for any ilevel. Unlike the chieftain table,
	/// nothing is held back or dropped. Two entries each share levels 1, 11 and 16 but start with
	/// different codes, so a lookup by "level" alone finds more than one match.
	/// </summary>
	static private object CALC_BOOK_AETDTP_PROP(int ilevel)
	{
		LPCValue data_BOOK_AETDTP_PROP = LPCValueFactory.CreateArray();
		LPCArray BOOK_AETDTP_PROP = data_BOOK_AETDTP_PROP.AsArray;

		LPCValue data_TEMP = LPCValueFactory.CreateArray();
		LPCValue _prop = LPCValueFactory.CreateMapping();
		// Both level-1 entries use ilevel*25, so ilevel 4 puts 100 in each, and ilevel 0 or below
		// puts "?" in both.
		data_TEMP.AsArray.Add(LPCValueFactory.Create(25));
		if (ilevel > 0)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create(ilevel*25));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(1));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_AETDTP_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(26));
		if (ilevel > 0)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create(ilevel*25));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(1));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_AETDTP_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		// The fixed three-element entries at levels 10 and 20 have no ilevel-scaled value and are
		// added even when ilevel is below their level.
		data_TEMP.AsArray.Add(LPCValueFactory.Create(639));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(20528));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(10));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_AETDTP_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2978));
		// ilevel 12 gives (12-10)*50 = 100 in both level-11 entries. The level-16 pair below stays
		// "?" until ilevel reaches 16, where (16-15)*100 = 100.
		if (ilevel > 10)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel -10)*50));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(11));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_AETDTP_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2980));
		if (ilevel > 10)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-10)*50));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(11));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_AETDTP_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2979));
		if (ilevel > 15)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-15)*100));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(16));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_AETDTP_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2981));
		if (ilevel > 15)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-15)*100));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(16));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_AETDTP_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(639));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(20500));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(20));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_AETDTP_PROP.Add(_prop);
		return data_BOOK_AETDTP_PROP;
	}

	/// <summary>
	/// Same construction as the previous table but with eleven entries: paired scaled entries at
	/// levels 1, 11, 21 and 26, and fixed three-element entries at 10, 20 and 30. All are always
	/// added in the order written.
	/// </summary>
	static private object CALC_BOOK_ASTSZS_PROP(int ilevel)
	{
		LPCValue data_BOOK_ASTSZS_PROP = LPCValueFactory.CreateArray();
		LPCArray BOOK_ASTSZS_PROP = data_BOOK_ASTSZS_PROP.AsArray;

		LPCValue data_TEMP = LPCValueFactory.CreateArray();
		LPCValue _prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(25));
		if (ilevel > 0)
		{
			// Both level-1 entries use ilevel*30, so ilevel 5 gives 150 in each.
			data_TEMP.AsArray.Add(LPCValueFactory.Create(ilevel*30));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(1));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(26));
		if (ilevel > 0)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create(ilevel*30));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(1));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(639));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(20269));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(10));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		// The level-11 pair uses (ilevel-10)*30 for both of its starting codes, so ilevel 14 gives
		// 120 in each.
		data_TEMP.AsArray.Add(LPCValueFactory.Create(10));
		if (ilevel > 10)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel -10)*30));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(11));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2768));
		if (ilevel > 10)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-10)*30));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(11));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(639));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(20543));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(20));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2978));
		// The higher tiers grow faster. ilevel 23 gives (23-20)*75 = 225 in both level-21 entries.
		// ilevel 27 gives (27-25)*150 = 300 in both level-26 entries and (27-20)*75 = 525 at level
		// 21.
		if (ilevel > 20)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel -20)*75));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(21));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2980));
		if (ilevel > 20)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-20)*75));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(21));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2979));
		if (ilevel > 25)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-25)*150));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(26));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2981));
		if (ilevel > 25)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-25)*150));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(26));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		// The level-30 entry repeats the level-10 entry's values exactly, so the list holds two
		// identical props at different levels.
		data_TEMP.AsArray.Add(LPCValueFactory.Create(639));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(20269));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(30));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_ASTSZS_PROP.Add(_prop);
		return data_BOOK_ASTSZS_PROP;
	}

	/// <summary>
	/// Follows the previous table's eleven-entry layout, thresholds and multipliers. Only the third
	/// values of the fixed entries at levels 10, 20 and 30 differ, and here too the level-10 and
	/// level-30 props are identical.
	/// </summary>
	static private object CALC_BOOK_BXNSJY_PROP(int ilevel)
	{
		LPCValue data_BOOK_BXNSJY_PROP = LPCValueFactory.CreateArray();
		LPCArray BOOK_BXNSJY_PROP = data_BOOK_BXNSJY_PROP.AsArray;

		LPCValue data_TEMP = LPCValueFactory.CreateArray();
		LPCValue _prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(25));
		// With ilevel 0 or below, every threshold test in this method fails and each scaled slot
		// is "?". The fixed entries are still added, so the array always has eleven elements.
		if (ilevel > 0)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create(ilevel*30));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(1));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(26));
		if (ilevel > 0)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create(ilevel *30));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(1));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(639));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(20817));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(10));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(10));
		if (ilevel > 10)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-10)*30));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(11));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2768));
		if (ilevel > 10)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-10)*30));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(11));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(639));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(20432));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(20));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2978));
		if (ilevel > 20)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-20)*75));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(21));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2980));
		if (ilevel > 20)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-20)*75));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(21));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2979));
		if (ilevel > 25)
		{
			// ilevel 30 gives (30-25)*150 = 750 in both level-26 entries and (30-20)*75 = 750 in
			// both level-21 entries, so the two pairs meet at that level.
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-25)*150));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(26));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(2981));
		if (ilevel > 25)
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create((ilevel-25)*150));
		}
		else
		{
			data_TEMP.AsArray.Add(LPCValueFactory.Create("?"));
		}

		_prop.AsMapping.Add("level", LPCValueFactory.Create(26));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		data_TEMP = LPCValueFactory.CreateArray();
		_prop = LPCValueFactory.CreateMapping();
		data_TEMP.AsArray.Add(LPCValueFactory.Create(639));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(1));
		data_TEMP.AsArray.Add(LPCValueFactory.Create(20817));
		_prop.AsMapping.Add("level", LPCValueFactory.Create(30));
		_prop.AsMapping.Add("prop", data_TEMP);
		BOOK_BXNSJY_PROP.Add(_prop);
		return data_BOOK_BXNSJY_PROP;
	}

	/// <summary>
	/// Returns COST.BOOK_DEGRADE_COST_GEM for every BookLevel, since the argument is never read.
	/// The value is typed as object, like the property tables, so callers cast it.
	/// </summary>
	static private object CALC_BOOK_DEGRADE_COST(int BookLevel)
	{
		return COST.BOOK_DEGRADE_COST_GEM; ;
	}

}
