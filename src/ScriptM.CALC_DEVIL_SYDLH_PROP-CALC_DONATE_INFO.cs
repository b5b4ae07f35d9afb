/*
 * Builds fixed-shape LPC arrays and mappings of numbers for display and lookup; none of the
 * methods keep state between calls, and each call creates new values. The three devil methods
 * first find the lowest of the first seven or nine counts in devil_sub. If that lowest count is at
 * least 10, they emit an extra entry, and then they emit one "prop"/"dec" mapping per count. The
 * diablo methods scale one Formula result by per-level or fixed percentages and report tier
 * counts. CALC_DODGE_CHANGE is a single formula, and the two donate methods return constant tables
 * whose meaning comes from their position.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;
using UnityEngine;

public partial class ScriptM
{
	/// <summary>
	/// Returns an array of mappings for a seven-count devil_sub. Each piece mapping holds "prop" as
	/// a pair [number, value] and "dec" as an L text. The optional leading entry holds only "prop".
	/// </summary>
	private static object CALC_DEVIL_SYDLH_PROP(LPCArray devil_sub)
	{
		// prop is the array held inside res, so each prop.Add below fills the value that is
		// returned.
		LPCValue res = LPCValueFactory.CreateArray();
		LPCArray prop = res.AsArray;
		LPCValue tmp = LPCValueFactory.CreateArray();
		LPCValue prop_map = LPCValueFactory.CreateMapping();
		// 10000 is the start value for a minimum scan over pieces 0-6. If every piece were at
		// 10000 or more, minPiece would stay 10000.
		int minPiece = 10000;
		// Reads indices 0 through 6 only, so the caller must pass at least seven entries; any
		// entries after index 6 are ignored here.
		for (int i = 0; i < 7; ++i)
		{
			if (devil_sub[i].AsInt < minPiece)
			{
				minPiece = devil_sub[i].AsInt;
			}
		}
		// Example: counts 12, 15, 10, 20, 11, 30, 14 give minPiece 10, so the entry is added with
		// CALC_DEVIL_EQUIP_VALUE_1(10). If one count were 9, the entry would be skipped and every
		// later mapping would sit one position earlier.
		if (minPiece >= 10)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(3));
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_EQUIP_VALUE_1", new object[] { minPiece })));
			// This mapping gets no "dec" key, unlike the seven mappings that follow.
			prop_map.AsMapping.Add("prop", tmp);
			prop.Add(prop_map);
		}
		// A new array and mapping are needed before each entry, because the previous ones are
		// already inside prop and adding to them would change that entry.
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(13));
		// A count of zero or less puts the string "?" where the formula value would go, so the
		// second element of "prop" can be either an int or a string.
		if (devil_sub[0].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[0].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_1));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4727));
		if (devil_sub[1].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[1].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_3));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4728));
		// Counts at indices 2 and 3 use CALC_DEVIL_FORMULA_2; the other five use
		// CALC_DEVIL_FORMULA_1.
		if (devil_sub[2].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[2].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_4));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4729));
		if (devil_sub[3].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[3].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_5));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(2997));
		if (devil_sub[4].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[4].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_9));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4730));
		if (devil_sub[5].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[5].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_6));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4732));
		if (devil_sub[6].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[6].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_8));
		prop.Add(prop_map);
		// The result holds seven or eight mappings, depending on whether the minPiece entry was
		// added.
		return res;
	}

	/// <summary>
	/// Same construction as CALC_DEVIL_SYDLH_PROP, but over nine counts, with a different set of
	/// first numbers and L texts from index 4 onward.
	/// </summary>
	private static object CALC_DEVIL_ZSZHH_PROP(LPCArray devil_sub)
	{
		LPCValue res = LPCValueFactory.CreateArray();
		LPCArray prop = res.AsArray;
		LPCValue tmp = LPCValueFactory.CreateArray();
		LPCValue prop_map = LPCValueFactory.CreateMapping();
		int minPiece = 10000;
		// Scans indices 0 through 8, so devil_sub needs at least nine entries.
		for (int i = 0; i < 9; ++i)
		{
			if (devil_sub[i].AsInt < minPiece)
			{
				minPiece = devil_sub[i].AsInt;
			}
		}
		if (minPiece >= 10)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(3));
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_EQUIP_VALUE_1", new object[] { minPiece })));
			prop_map.AsMapping.Add("prop", tmp);
			prop.Add(prop_map);
		}
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(13));
		if (devil_sub[0].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[0].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_1));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4727));
		if (devil_sub[1].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[1].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_3));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4728));
		if (devil_sub[2].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[2].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_4));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4729));
		if (devil_sub[3].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[3].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_5));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		// From here the first numbers and texts differ from the seven-count variant: index 4 uses
		// 4730 with CALC_DEVIL_6, where that variant uses 2997 with CALC_DEVIL_9.
		tmp.AsArray.Add(LPCValueFactory.Create(4730));
		if (devil_sub[4].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[4].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_6));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4731));
		if (devil_sub[5].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[5].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_7));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4732));
		if (devil_sub[6].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[6].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_8));
		prop.Add(prop_map);
		// Indices 7 and 8 have mappings only in this nine-count variant, which gives nine or ten
		// mappings in total.
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4733));
		if (devil_sub[7].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[7].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_13));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4734));
		if (devil_sub[8].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[8].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_10));
		prop.Add(prop_map);
		return res;
	}

	/// <summary>
	/// Seven-count construction like CALC_DEVIL_SYDLH_PROP; only the mappings for indices 4 to 6
	/// use different first numbers and formulas.
	/// </summary>
	private static object CALC_DEVIL_ZYZW_PROP(LPCArray devil_sub)
	{
		LPCValue res = LPCValueFactory.CreateArray();
		LPCArray prop = res.AsArray;
		LPCValue tmp = LPCValueFactory.CreateArray();
		LPCValue prop_map = LPCValueFactory.CreateMapping();
		int minPiece = 10000;
		for (int i = 0; i < 7; ++i)
		{
			if (devil_sub[i].AsInt < minPiece)
			{
				minPiece = devil_sub[i].AsInt;
			}
		}
		if (minPiece >= 10)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(3));
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_EQUIP_VALUE_1", new object[] { minPiece })));
			prop_map.AsMapping.Add("prop", tmp);
			prop.Add(prop_map);
		}
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(13));
		if (devil_sub[0].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[0].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_1));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4727));
		if (devil_sub[1].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[1].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_3));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4728));
		if (devil_sub[2].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[2].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_4));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4729));
		if (devil_sub[3].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[3].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_5));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(2796));
		// Index 4 is the only piece in these three methods that uses CALC_DEVIL_FORMULA_3.
		if (devil_sub[4].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_3", new object[] { devil_sub[4].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_9));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4731));
		if (devil_sub[5].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[5].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_6));
		prop.Add(prop_map);
		tmp = LPCValueFactory.CreateArray();
		prop_map = LPCValueFactory.CreateMapping();
		tmp.AsArray.Add(LPCValueFactory.Create(4734));
		if (devil_sub[6].AsInt > 0)
		{
			tmp.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[6].AsInt })));
		}
		else
		{
			tmp.AsArray.Add(LPCValueFactory.Create("?"));
		}
		prop_map.AsMapping.Add("prop", tmp);
		prop_map.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_8));
		prop.Add(prop_map);
		return res;
	}

	/// <summary>
	/// Returns six entries in fixed positions: two accumulated amounts, two current tier entries
	/// and two next-tier previews. An entry that does not apply is an empty array, so callers can
	/// read by index.
	/// </summary>
	private static object CALC_DIABLO_FAITH_PROP(int level)
	{
		LPCValue value = LPCValueFactory.CreateArray();
		// All amounts scale with this one result, which is computed for the fixed argument 60 and
		// does not change with level.
		int quad = Formula<int>("CALC_LEVEL_MAX_HP", new object[] { 60 });
		List<float> buf_per = new List<float>
		{
			0.004f,
			0.005f,
			0.006f,
			0.007f,
			0.008f
		};
		List<float> hp_inc_per = new List<float>
		{
			0.004f,
			0.005f,
			0.006f,
			0.007f,
			0.008f
		};
		List<int> levelList = new List<int>
		{
			15,
			30,
			45
		};
		List<int> levelList2 = new List<int>
		{
			5,
			10,
			15,
			20,
			25,
			30,
			35,
			40,
			45,
			50
		};
		float bufTotal = 0f;
		float hpIncTotal = 0f;
		int i = 0;
		// Each level step adds quad times the rate for its band of ten: steps 0 to 9 use 0.004,
		// steps 10 to 19 use 0.005, and so on. Level 12 gives 10 × 0.004 + 2 × 0.005 = 0.05 ×
		// quad. With five rates, index stays in range while level is at most 50.
		for (; i < level; ++i)
		{
			int index = i / 10;
			bufTotal += (float)quad * buf_per[index];
			hpIncTotal += (float)quad * hp_inc_per[index];
		}
		// Level 0 would otherwise leave both totals at 0. Instead it gets one step at the first
		// rate, the same totals as level 1.
		if (level == 0)
		{
			bufTotal = (float)quad * buf_per[0];
			hpIncTotal = (float)quad * hp_inc_per[0];
		}
		i = 0;
		int tier = 0;
		// Counts how many thresholds the level has reached; that count is the tier. Example: level
		// 30 gives tier = 2 (15 and 30) and tier2 = 6.
		for (; i < levelList.Count; ++i)
		{
			if (level >= levelList[i])
			{
				tier++;
			}
		}
		i = 0;
		int tier2 = 0;
		for (; i < levelList2.Count; ++i)
		{
			if (level >= levelList2[i])
			{
				tier2++;
			}
		}
		// Entries 0 and 1 truncate the float totals toward zero; for example 12.9 becomes 12.
		LPCValue tmp = LPCValueFactory.CreateArray();
		tmp.AsArray.Add(LPCValueFactory.Create(25));
		tmp.AsArray.Add(LPCValueFactory.Create((int)bufTotal));
		value.AsArray.Add(tmp);
		tmp = LPCValueFactory.CreateArray();
		tmp.AsArray.Add(LPCValueFactory.Create(26));
		tmp.AsArray.Add(LPCValueFactory.Create((int)hpIncTotal));
		value.AsArray.Add(tmp);
		// An empty array holds position 2 when no threshold in levelList has been reached, for
		// example at level 10.
		if (tier != 0)
		{
			tmp = LPCValueFactory.CreateArray();
			tmp.AsArray.Add(LPCValueFactory.Create(639));
			tmp.AsArray.Add(LPCValueFactory.Create(tier));
			tmp.AsArray.Add(LPCValueFactory.Create(20544));
			value.AsArray.Add(tmp);
		}
		else
		{
			value.AsArray.Add(LPCValueFactory.CreateArray());
		}
		// The tier2 entry keeps 4000 and 23000 fixed and only varies the count. Level 0 or any
		// level below 5 gives an empty array here.
		if (tier2 != 0)
		{
			tmp = LPCValueFactory.CreateArray();
			tmp.AsArray.Add(LPCValueFactory.Create(4000));
			tmp.AsArray.Add(LPCValueFactory.Create(tier2));
			tmp.AsArray.Add(LPCValueFactory.Create(23000));
			value.AsArray.Add(tmp);
		}
		else
		{
			value.AsArray.Add(LPCValueFactory.CreateArray());
		}
		// Entry 5 is a preview of the next tier: its tier number, its value and the level that
		// unlocks it. When every threshold is met, tier2 equals Count, and an empty array keeps the
		// entry positions fixed.
		if (tier2 < levelList2.Count)
		{
			tmp = LPCValueFactory.CreateArray();
			tmp.AsArray.Add(LPCValueFactory.Create(4000));
			tmp.AsArray.Add(LPCValueFactory.Create(tier2 + 1));
			tmp.AsArray.Add(LPCValueFactory.Create(23000));
			tmp.AsArray.Add(LPCValueFactory.Create(levelList2[tier2]));
			value.AsArray.Add(tmp);
		}
		else
		{
			value.AsArray.Add(LPCValueFactory.CreateArray());
		}
		// The next-tier preview for the 639 bonus always shows tier 1, unlike the 4000 preview,
		// which shows tier2 + 1. levelList[tier] is only read while tier < Count, so it stays
		// inside the list.
		if (tier < levelList.Count)
		{
			tmp = LPCValueFactory.CreateArray();
			tmp.AsArray.Add(LPCValueFactory.Create(639));
			tmp.AsArray.Add(LPCValueFactory.Create(1));
			tmp.AsArray.Add(LPCValueFactory.Create(20544));
			tmp.AsArray.Add(LPCValueFactory.Create(levelList[tier]));
			value.AsArray.Add(tmp);
		}
		else
		{
			value.AsArray.Add(LPCValueFactory.CreateArray());
		}
		return value;
	}

	/// <summary>
	/// Returns five [number, amount] pairs. The first three amounts are 6% of quad and the last two
	/// are 4%; nothing in the result depends on level.
	/// </summary>
	private static object CALC_DIABLO_IMMOLATE_PROP(int level)
	{
		LPCValue value = LPCValueFactory.CreateArray();
		int quad = Formula<int>("CALC_LEVEL_MAX_HP", new object[] { 60 });
		LPCValue tmp = LPCValueFactory.CreateArray();
		tmp.AsArray.Add(LPCValueFactory.Create(3));
		// Example: quad 1234 gives 1234 × 0.06 = 74.04, which truncates to 74, and 1234 × 0.04 =
		// 49.36, which truncates to 49.
		tmp.AsArray.Add(LPCValueFactory.Create((int)((double)quad * 0.06)));
		value.AsArray.Add(tmp);
		tmp = LPCValueFactory.CreateArray();
		tmp.AsArray.Add(LPCValueFactory.Create(4));
		tmp.AsArray.Add(LPCValueFactory.Create((int)((double)quad * 0.06)));
		value.AsArray.Add(tmp);
		tmp = LPCValueFactory.CreateArray();
		tmp.AsArray.Add(LPCValueFactory.Create(2767));
		tmp.AsArray.Add(LPCValueFactory.Create((int)((double)quad * 0.06)));
		value.AsArray.Add(tmp);
		tmp = LPCValueFactory.CreateArray();
		tmp.AsArray.Add(LPCValueFactory.Create(2978));
		tmp.AsArray.Add(LPCValueFactory.Create((int)((double)quad * 0.04)));
		value.AsArray.Add(tmp);
		tmp = LPCValueFactory.CreateArray();
		tmp.AsArray.Add(LPCValueFactory.Create(2772));
		tmp.AsArray.Add(LPCValueFactory.Create((int)((double)quad * 0.04)));
		value.AsArray.Add(tmp);
		return value;
	}

	/// <summary>
	/// Converts a dodge value into an int that scales inversely with the level's CALC_LEVEL_MAX_HP
	/// result and is further reduced by the factor 40 / (level + 40).
	/// </summary>
	private static object CALC_DODGE_CHANGE(int dodge_value, LPCValue level)
	{
		int levelValue = level.AsInt;
		// 60 * dodge_value is int arithmetic, and dividing by the double makes the rest double. At
		// level 40 the last factor is 40 / 80 = 0.5. The final cast truncates toward zero, so a
		// result of 7.9 returns 7.
		return (int)(60 * dodge_value / (0.02 * Formula<int>("CALC_LEVEL_MAX_HP", new object[] { levelValue })) * 40.0 / (levelValue + 40));
	}

	/// <summary>
	/// Returns three donation options in a fixed order, each a mapping with the same five keys. The
	/// option's position in the array is its only identifier, and money costs come before the gem
	/// cost.
	/// </summary>
	private static object CALC_DONATE_CONDITION()
	{
		LPCValue con = LPCValueFactory.CreateArray();
		LPCArray item = con.AsArray;
		LPCValue tmp = LPCValueFactory.CreateMapping();
		// The "gambel" values 1, 2 and 3 match each option's position plus one; the contribution
		// and reputation amounts rise with the cost.
		tmp.AsMapping.Add("cost_type", LPCValueFactory.Create("money"));
		tmp.AsMapping.Add("cost_value", LPCValueFactory.Create(5000));
		tmp.AsMapping.Add("gambel", LPCValueFactory.Create(1));
		tmp.AsMapping.Add("contribution", LPCValueFactory.Create(100));
		tmp.AsMapping.Add("reputation", LPCValueFactory.Create(10));
		item.Add(tmp);
		tmp = LPCValueFactory.CreateMapping();
		tmp.AsMapping.Add("cost_type", LPCValueFactory.Create("money"));
		tmp.AsMapping.Add("cost_value", LPCValueFactory.Create(100000));
		tmp.AsMapping.Add("gambel", LPCValueFactory.Create(2));
		tmp.AsMapping.Add("contribution", LPCValueFactory.Create(1000));
		tmp.AsMapping.Add("reputation", LPCValueFactory.Create(100));
		item.Add(tmp);
		tmp = LPCValueFactory.CreateMapping();
		tmp.AsMapping.Add("cost_type", LPCValueFactory.Create("gem"));
		tmp.AsMapping.Add("cost_value", LPCValueFactory.Create(98));
		tmp.AsMapping.Add("gambel", LPCValueFactory.Create(3));
		tmp.AsMapping.Add("contribution", LPCValueFactory.Create(1500));
		tmp.AsMapping.Add("reputation", LPCValueFactory.Create(500));
		item.Add(tmp);
		return con;
	}

	/// <summary>
	/// Returns the same eight type/amount mappings on every call, whatever the level. The types
	/// "gem", "money", "rep" and "talent" each appear twice with different amounts, so entries must
	/// be read by position, not looked up by type.
	/// </summary>
	private static object CALC_DONATE_INFO(int level)
	{
		LPCValue info = LPCValueFactory.CreateArray();
		LPCArray array = info.AsArray;
		LPCValue item = LPCValueFactory.CreateMapping();
		// Entries 0 to 3 and entries 4 to 7 each contain all four types once, in a different order
		// and with different amounts.
		item.AsMapping.Add("type", LPCValueFactory.Create("gem"));
		item.AsMapping.Add("amount", LPCValueFactory.Create(10));
		array.Add(item);
		item = LPCValueFactory.CreateMapping();
		item.AsMapping.Add("type", LPCValueFactory.Create("money"));
		item.AsMapping.Add("amount", LPCValueFactory.Create(200000));
		array.Add(item);
		item = LPCValueFactory.CreateMapping();
		item.AsMapping.Add("type", LPCValueFactory.Create("rep"));
		item.AsMapping.Add("amount", LPCValueFactory.Create(30));
		array.Add(item);
		item = LPCValueFactory.CreateMapping();
		item.AsMapping.Add("type", LPCValueFactory.Create("talent"));
		item.AsMapping.Add("amount", LPCValueFactory.Create(2500));
		array.Add(item);
		item = LPCValueFactory.CreateMapping();
		item.AsMapping.Add("type", LPCValueFactory.Create("money"));
		item.AsMapping.Add("amount", LPCValueFactory.Create(50000));
		array.Add(item);
		item = LPCValueFactory.CreateMapping();
		item.AsMapping.Add("type", LPCValueFactory.Create("gem"));
		item.AsMapping.Add("amount", LPCValueFactory.Create(50));
		array.Add(item);
		item = LPCValueFactory.CreateMapping();
		item.AsMapping.Add("type", LPCValueFactory.Create("talent"));
		item.AsMapping.Add("amount", LPCValueFactory.Create(500));
		array.Add(item);
		item = LPCValueFactory.CreateMapping();
		item.AsMapping.Add("type", LPCValueFactory.Create("rep"));
		item.AsMapping.Add("amount", LPCValueFactory.Create(150));
		array.Add(item);
		return info;
	}
}
