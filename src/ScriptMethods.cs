/*
 * Builds skill display data and small game formulas for the partial ScriptM class, each as a
 * separate static method that returns its result boxed as object. The four *_PROP methods return
 * an LPC array of mappings, each with a "level" key and a "prop" array. In regular entries, prop
 * pairs a number with a value scaled from skill_level once skill_level reaches that entry's
 * "level", and with "?" before that; milestone entries are fixed five-element arrays. Milestones
 * pass through a local pending slot, so where they land in the list, or whether they appear at
 * all, depends on skill_level. The other methods compute a float multiplier, an integer rate and
 * six description strings, and no method shares state with another.
 */
using System;
using System.Xml.Serialization;
using Logic;
using Logic.LPC;
#pragma warning disable 162 //Unreachable code

public partial class ScriptM 
{
	/// <summary>
	/// Builds a table of up to seven entries ending at level 20: sl*80 at level 1, then 30 per
	/// level past 5, 10 and 15. Milestones at 10 and 15 are held in pending, while the one at 20 is
	/// appended unconditionally. With skill_level 0 the list is 1, 6, 10, 11, 15, 16, 20 in level
	/// order. With 25 it shrinks to 1, 6, 11, 16, 20, because both held milestones are dropped.
	/// </summary>
	private static object CALC_SKULL_LORD_PROP(Int32 skill_level)
	{
		// Holds at most one milestone mapping that is built but not yet added. Assigning a new
		// milestone while it still holds one discards the old one, and that is how a milestone
		// disappears at higher skill levels.
		LPCValue pending = null;
		// entries aliases this array, so every entries.Add below fills the returned result.
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray entries = result.AsArray;
		{
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2767));
		// skill_level 0 or negative gives "?" instead of a zero or negative amount; skill_level 3
		// gives 240.
		if (skill_level > 0)
		{
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 80));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		// The > 5 guard means the subtraction never emits zero or a negative value; skill_level 8
		// gives (8 - 5) * 30 = 90.
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22074));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		// Below 11, the level 10 milestone is added right after the level 6 entry. From 11 upward
		// it stays in pending for the check after the level 11 entry.
		if (skill_level < 11 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(25));
		if (skill_level > 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		// For skill_level 11 to 14 the level 10 milestone is added here, after the level 11 entry,
		// so the table is not sorted by "level". At 15 or more it is dropped when pending is
		// reassigned below. For example, skill_level 12 gives levels 1, 6, 11, 10, 15, 16, 20.
		if (skill_level < 15 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		// prop and entry are pointed at fresh objects rather than cleared, because the previous
		// ones are already referenced from entries or pending and must keep their contents.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22074));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		// The level 15 milestone goes in here for skill_level up to 15, after the level 16 entry
		// for 16 to 19, and never from 20 up, since nothing after that check reads pending again.
		// skill_level 17 gives 1, 6, 11, 16, 15, 20.
		if (skill_level < 16 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(10));
		if (skill_level > 15)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 20 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		// Unlike the earlier milestones, level 20 bypasses pending, so it is the last entry at
		// every skill_level.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22074));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}}{}return result;
	}

	/// <summary>
	/// Same layout as the skull lord table, extended to level 25: milestones at 10, 15 and 20 pass
	/// through pending, and the one at 25 always comes last. Each held milestone is placed in order
	/// while skill_level is below the next regular level. It then follows that regular entry until
	/// skill_level reaches the next milestone level, and from there on it is dropped. skill_level
	/// 22 gives 1, 6, 11, 16, 21, 20, 25: the 10 and 15 milestones are gone and 20 follows 21.
	/// </summary>
	private static object CALC_SPEAR_KNIGHT_PROP(Int32 skill_level)
	{
		LPCValue pending = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray entries = result.AsArray;
		{
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2774));
		// skill_level 4 gives 200; zero or negative gives "?".
		if (skill_level > 0)
		{
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 50));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22080));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 11 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(495));
		// Past level 10 this grows by 50 per level, so skill_level 13 gives 150.
		if (skill_level > 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 50));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 15 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22080));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 16 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2865));
		if (skill_level > 15)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 20 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22080));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		// Here level 20 is held like the others: it is added in order up to 20, after the level 21
		// entry for 21 to 24, and not at all from 25 up, when the check below fails and pending is
		// never read again.
		pending = entry;
		if (skill_level < 21 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(520));
		// (skill_level - 20) * 20, so skill_level 23 gives 60.
		if (skill_level > 20)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 20));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 25 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		// Level 25 is appended without pending, so it always closes the list.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22080));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(4));
		entry.AsMapping.Add("level", LPCValueFactory.Create(25));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}}{}return result;
	}

	/// <summary>
	/// Returns a float multiplier: a base taken from the last element of script_arg, then scaled by
	/// who's "color" query. A script_arg that is not an array, or is an empty one, leaves the base
	/// at 1.0, and a null who skips the colour step.
	/// </summary>
	private static object CALC_SPECIAL_DO(Logic.Char who, LPCValue script_arg)
	{
		float multi = 1.0f;
		// The base is 1 plus 0.5 per step above 1 in the last element: last 3 gives 2.0, last 1
		// gives 1.0 and last 0 gives 0.5. The subtraction is done in integers, and only the
		// multiply is in float.
		if (script_arg.IsArray && script_arg.AsArray.Count > 0) {
			  multi = 0.5f * (script_arg.AsArray[script_arg.AsArray.Count-1].AsInt-1) + 1;
		}
		if (who != null) {
		int color = who.Query("color").AsInt;
		// Only the first matching colour applies, and each comparison looks its alias up again.
		// For example, base 2.0 with NC_GOLD gives 2.4, while a colour matching none of the three
		// leaves multi unchanged.
		if (color == Logic.AliasM.GetInt("NC_BLUE")) {
			multi *= 1.1f;
		} else if (color == Logic.AliasM.GetInt("NC_GOLD")) {
			multi *= 1.2f;
		} else if (color == Logic.AliasM.GetInt("NC_DARKGOLDENROD")) {
			multi *= 1.5f;
		}
	}
	// The float is boxed into the object result, so a caller unboxing it has to unbox it as float.
	return multi;
	}

	/// <summary>
	/// Computes an integer rate of 100 + 400 * lvl, and who is not read. lvl grows by 0.2 per level
	/// up to 5 and by 0.25 per level after that. skill_level 0 gives 100, 5 gives 500, 6 gives 600
	/// and 9 gives 900, so each level adds 80 up to 5 and 100 after.
	/// </summary>
	private static object CALC_STEAL_RETE(Property who, Int32 skill_level)
	{
		float lvl = 0.2f * skill_level;
	  	// This branch starts from lvl 1.0 at skill_level 5, so the curve has no jump there. A
	  	// negative skill_level stays on the first branch and yields a rate below 100.
	  	if (skill_level > 5) lvl = 1f + 0.25f * (skill_level - 5);  
	  	// The cast truncates toward zero, so any fractional part left by float rounding is cut
	  	// off, not rounded.
	  	int rate = (int)(100 + 400f*lvl);
	  	return rate;
	}

	/// <summary>
	/// Each of the six CALC_STONE_DESC methods returns its matching StoneDescribe value from L
	/// appended to an empty string. String concatenation turns a null value into an empty string,
	/// so the result is never null.
	/// </summary>
	private static object CALC_STONE_DESC_1()
	{
		string msg = System.String.Empty;
		{
				msg += L.StoneDescribe_1;
 		}
		return msg;
	}

	private static object CALC_STONE_DESC_2()
	{
		string msg = System.String.Empty;
		{
				msg += L.StoneDescribe_2;
 		}
		return msg;
	}

	private static object CALC_STONE_DESC_3()
	{
		string msg = System.String.Empty;
		{
				msg += L.StoneDescribe_3;
 		}
		return msg;
	}

	private static object CALC_STONE_DESC_4()
	{
		string msg = System.String.Empty;
		{
				msg += L.StoneDescribe_4;
 		}
		return msg;
	}

	private static object CALC_STONE_DESC_5()
	{
		string msg = System.String.Empty;
		{
				msg += L.StoneDescribe_5;
 		}
		return msg;
	}

	private static object CALC_STONE_DESC_6()
	{
		string msg = System.String.Empty;
		{
				msg += L.StoneDescribe_6;
 		}
		return msg;
	}

	/// <summary>
	/// Runs to level 30, with milestones at 10, 15, 20 and 25 passing through pending and the level
	/// 30 milestone always last. skill_level 0 yields all eleven entries in level order, with "?"
	/// in every regular one. skill_level 27 yields 1, 6, 11, 16, 21, 26, 25, 30, because each
	/// milestone before 25 was replaced in pending before it could be added.
	/// </summary>
	private static object CALC_STORM_DRAGON_PROP(Int32 skill_level)
	{
		LPCValue pending = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray entries = result.AsArray;
		{
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2774));
		if (skill_level > 0)
		{
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 50));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(26));
		// Grows by 40 per level past 5, so skill_level 9 gives 160.
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 40));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22210));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 11 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		if (skill_level > 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 15 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22210));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 16 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2995));
		// Grows by 50 per level past 15, so skill_level 18 gives 150.
		if (skill_level > 15)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 50));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 20 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22210));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 21 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(520));
		if (skill_level > 20)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 25 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22210));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(4));
		entry.AsMapping.Add("level", LPCValueFactory.Create(25));
		entry.AsMapping.Add("prop", prop);
		// The level 25 milestone follows the same rule one step later: it is added in order up to
		// 25, after the level 26 entry for 26 to 29, and not at all from 30 on.
		pending = entry;
		if (skill_level < 26 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2866));
		if (skill_level > 25)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 30 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		// Level 30 skips pending and is always the final entry.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22210));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(5));
		entry.AsMapping.Add("level", LPCValueFactory.Create(30));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}}{}return result;
	}

	/// <summary>
	/// Structured like the spear knight table and ending with the level 25 milestone, but with its
	/// own numbers and scales: 40 per level at level 1, 30 per level past 5, 10 and 15, and 60 per
	/// level past 20. skill_level 23 gives 1, 6, 11, 16, 21, 20, 25, with 180 as the level 21
	/// value.
	/// </summary>
	private static object CALC_STORM_GRIFFIN_PROP(Int32 skill_level)
	{
		LPCValue pending = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray entries = result.AsArray;
		{
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2774));
		if (skill_level > 0)
		{
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(495));
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22176));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		// As in the other tables, the level 10 milestone is added at once only when skill_level is
		// below 11; otherwise it waits in pending.
		pending = entry;
		if (skill_level < 11 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
			}
			{
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		if (skill_level > 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 15 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22176));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 16 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2995));
		if (skill_level > 15)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 20 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22176));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 21 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(496));
		// The steepest step in this table: skill_level 22 gives (22 - 20) * 60 = 120.
		if (skill_level > 20)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 60));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 25 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		// Level 25 is appended directly and always ends the list.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22176));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(4));
		entry.AsMapping.Add("level", LPCValueFactory.Create(25));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
			}}{}return result;
	}
}
