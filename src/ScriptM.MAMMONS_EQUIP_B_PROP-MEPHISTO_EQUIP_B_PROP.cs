/*
 * Builds per-level property tables and a few numeric caps for the ScriptM script layer. Each
 * *_EQUIP_*_PROP method asks ScriptM.Formula for the "CALC_LEVEL_MAX_HP" value at the given level.
 * It then returns an LPC array of ten rows ordered by their last element, where four-element rows
 * ending in 1, 11, 21, 31 and 41 alternate with three-element rows ending in 10 through 50.
 * Four-element rows carry either a truncated share of that formula value or a fixed 5, and
 * three-element rows carry a fixed first value followed by 1. The cap methods return boxed ints,
 * and two of them depend on the rarity MiracleM reports for a rank. Every call builds its result
 * fresh and touches no shared state here, so the methods can be called in any order.
 */
using System;
using System.IO;

using Logic;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Builds the ten-row table for the given level. Every three-element row here starts with 7.
	/// The four-element rows use 2887 and 23017 as first and third values, except the row ending in
	/// 11, which uses 4055 with a fixed 5.
	/// </summary>
	static private System.Object MAMMONS_EQUIP_B_PROP(int level)
	{
		// A new LPC array is created on every call, so callers never share or mutate a previous
		// result. Rows are appended in order, so index order matches the ascending last elements
		// 1, 10, 11, 20 and so on up to 50.
		var result = LPCValueFactory.CreateArray();
		// The formula value is read once and reused by every scaled row, so all rows reflect the
		// same level. The (int) cast truncates toward zero. With lmm 1250, 0.02 gives 25 and 0.01
		// gives 12.5, which is stored as 12. Any lmm below 100 makes the 0.01 rows 0.
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		// The first row scales at twice the rate of the later 2887 rows, 0.02 against 0.01.
		var row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2887));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.02)))));
		row.AsArray.Add(LPCValueFactory.Create(23017));
		row.AsArray.Add(LPCValueFactory.Create(1));
		result.AsArray.Add(row);
		// `row` is pointed at a new array before each group. Without the reassignment, the
		// following Adds would extend a row already stored in result.
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(7));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(10));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		// This is the only four-element row whose second value does not depend on level. It stays
		// 5 whatever lmm is.
		row.AsArray.Add(LPCValueFactory.Create(4055));
		row.AsArray.Add(LPCValueFactory.Create(5));
		row.AsArray.Add(LPCValueFactory.Create(23017));
		row.AsArray.Add(LPCValueFactory.Create(11));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(7));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(20));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2887));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		row.AsArray.Add(LPCValueFactory.Create(23017));
		row.AsArray.Add(LPCValueFactory.Create(21));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		// The row ending in 30 is 118, 1, 30 in every table in this file. The other three-element
		// rows differ between variants only in their first value.
		row.AsArray.Add(LPCValueFactory.Create(118));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(30));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2887));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		row.AsArray.Add(LPCValueFactory.Create(23017));
		row.AsArray.Add(LPCValueFactory.Create(31));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(7));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(40));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2887));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		row.AsArray.Add(LPCValueFactory.Create(23017));
		row.AsArray.Add(LPCValueFactory.Create(41));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(7));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(50));
		result.AsArray.Add(row);
		
		// The LPC array is returned as System.Object, matching the return type the cap methods
		// below also use for plain ints.
		return result;
	}

	/// <summary>
	/// Same layout, ids and scaling as MAMMONS_EQUIP_B_PROP. The only change is that the rows
	/// ending in 10 and 20 start with 6 instead of 7, while the rows ending in 40 and 50 keep 7.
	/// </summary>
	static private System.Object MAMMONS_EQUIP_C_PROP(int level)
	{
		var result = LPCValueFactory.CreateArray();
		// Computed once and shared by all scaled rows. The casts truncate exactly as in the B
		// variant, so equal levels give equal scaled values in both tables.
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2887));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.02)))));
		row.AsArray.Add(LPCValueFactory.Create(23017));
		row.AsArray.Add(LPCValueFactory.Create(1));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		// 6 here, where the B variant uses 7. The row ending in 20 repeats this choice.
		row.AsArray.Add(LPCValueFactory.Create(6));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(10));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4055));
		row.AsArray.Add(LPCValueFactory.Create(5));
		row.AsArray.Add(LPCValueFactory.Create(23017));
		row.AsArray.Add(LPCValueFactory.Create(11));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(6));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(20));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2887));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		row.AsArray.Add(LPCValueFactory.Create(23017));
		row.AsArray.Add(LPCValueFactory.Create(21));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(118));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(30));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2887));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		row.AsArray.Add(LPCValueFactory.Create(23017));
		row.AsArray.Add(LPCValueFactory.Create(31));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		// From the row ending in 40 onward this table matches the B variant again.
		row.AsArray.Add(LPCValueFactory.Create(7));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(40));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2887));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		row.AsArray.Add(LPCValueFactory.Create(23017));
		row.AsArray.Add(LPCValueFactory.Create(41));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(7));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(50));
		result.AsArray.Add(row);
		
		return result;
	}

	/// <summary>
	/// Same ten-row shape, keyed on 2878 and 23012, with a lower scale. The first row takes 0.015
	/// of lmm and the rows ending in 21, 31 and 41 take 0.009. With lmm 2000 these give 30 and 18.
	/// All three-element rows start with 6.
	/// </summary>
	static private System.Object MASTEMA_EQUIP_A_PROP(int level)
	{
		var result = LPCValueFactory.CreateArray();
		// A single formula value feeds the 0.015 row and all three 0.009 rows. Each product is
		// truncated to int separately.
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(1));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(6));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(10));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		// The fixed-5 row here uses 2894 rather than the 2878 carried by the scaled rows.
		row.AsArray.Add(LPCValueFactory.Create(2894));
		row.AsArray.Add(LPCValueFactory.Create(5));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(11));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(6));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(20));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(21));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(118));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(30));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(31));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(6));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(40));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(41));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(6));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(50));
		result.AsArray.Add(row);
		
		// Returned as a fresh array, and the caller receives it as System.Object.
		return result;
	}

	/// <summary>
	/// Identical to MASTEMA_EQUIP_A_PROP in ids, scales and fixed values, except that every
	/// three-element row starts with 8.
	/// </summary>
	static private System.Object MASTEMA_EQUIP_B_PROP(int level)
	{
		var result = LPCValueFactory.CreateArray();
		// Same level-based value and truncation as the A variant, so equal levels give matching
		// scaled rows across A, B and C.
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(1));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		// 8 in this variant; A uses 6 and C uses 7 for the same rows.
		row.AsArray.Add(LPCValueFactory.Create(8));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(10));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2894));
		row.AsArray.Add(LPCValueFactory.Create(5));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(11));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(8));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(20));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(21));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(118));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(30));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(31));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(8));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(40));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(41));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(8));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(50));
		result.AsArray.Add(row);
		
		return result;
	}

	/// <summary>
	/// Identical to MASTEMA_EQUIP_A_PROP except that every three-element row starts with 7.
	/// </summary>
	static private System.Object MASTEMA_EQUIP_C_PROP(int level)
	{
		var result = LPCValueFactory.CreateArray();
		// Drives the 0.015 and 0.009 rows exactly as in the other MASTEMA tables.
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(1));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(7));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(10));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2894));
		row.AsArray.Add(LPCValueFactory.Create(5));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(11));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(7));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(20));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(21));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(118));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(30));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(31));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(7));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(40));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(2878));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		row.AsArray.Add(LPCValueFactory.Create(23012));
		row.AsArray.Add(LPCValueFactory.Create(41));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(7));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(50));
		result.AsArray.Add(row);
		
		return result;
	}

	/// <summary>
	/// Returns the constant 20, boxed into System.Object because of the shared return type.
	/// </summary>
	static private System.Object MAX_DAILY_FAITH_TIMES()
	{
		
		return 20;
	}

	/// <summary>
	/// Returns the constant 1 whichever user is passed.
	/// </summary>
	static private System.Object MAX_DAILY_IMMOLATE_TIMES(Logic.Property user)
	{
		
		return 1;
	}

	/// <summary>
	/// The rank's rarity picks the cap. Rarity 1 or lower gets a base of 15 plus a per-rank
	/// attribute, and any higher rarity gets a flat 50.
	/// </summary>
	static private System.Object MAX_MIRACLE_FAITH_LEVEL(int rank)
	{
		int r = MiracleM.GetRarity(rank);
		if ((r <= 1))
		{
			
			// The attribute key is built by appending the rank. For example, rank 7 reads
			// "miracle_level_add_7", and an attribute value of 3 yields a cap of 18. The result
			// follows ME.user's current attribute, so the same rank can give different caps at
			// different times.
			return 15 + ME.user.QueryAttrib("miracle_level_add_" + rank);
		}
		
		return 50;
	}

	static private System.Object MAX_MIRACLE_IMMOLATE_LEVEL(int rank)
	{
		// The cap grows by one per rarity step, so rarity 0 gives 4 and rarity 2 gives 6. No upper
		// bound is applied here.
		int r = MiracleM.GetRarity(rank);
		
		return r + 4;
	}

	/// <summary>
	/// Same ten-row shape keyed on 4006 and 23002, with the highest scale in this file. The first
	/// row takes 0.03 of lmm and the rows ending in 21, 31 and 41 take 0.015, so lmm 1000 gives 30
	/// and 15. The fixed-5 row uses 4032, and the three-element rows start with 6.
	/// </summary>
	static private System.Object MEPHISTO_EQUIP_A_PROP(int level)
	{
		var result = LPCValueFactory.CreateArray();
		// Read once per call and reused by all four scaled rows. Each is truncated separately, so
		// a small lmm can leave the 0.015 rows at 0 while the 0.03 row is positive.
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4006));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.03)))));
		row.AsArray.Add(LPCValueFactory.Create(23002));
		row.AsArray.Add(LPCValueFactory.Create(1));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(6));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(10));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4032));
		row.AsArray.Add(LPCValueFactory.Create(5));
		row.AsArray.Add(LPCValueFactory.Create(23002));
		row.AsArray.Add(LPCValueFactory.Create(11));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(6));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(20));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4006));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		row.AsArray.Add(LPCValueFactory.Create(23002));
		row.AsArray.Add(LPCValueFactory.Create(21));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(118));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(30));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4006));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		row.AsArray.Add(LPCValueFactory.Create(23002));
		row.AsArray.Add(LPCValueFactory.Create(31));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(6));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(40));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4006));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		row.AsArray.Add(LPCValueFactory.Create(23002));
		row.AsArray.Add(LPCValueFactory.Create(41));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(6));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(50));
		result.AsArray.Add(row);
		
		return result;
	}

	/// <summary>
	/// Identical to MEPHISTO_EQUIP_A_PROP except that every three-element row starts with 8,
	/// matching the pattern of MASTEMA_EQUIP_B_PROP.
	/// </summary>
	static private System.Object MEPHISTO_EQUIP_B_PROP(int level)
	{
		var result = LPCValueFactory.CreateArray();
		// Same formula call and truncation as the A variant, so the scaled rows of both tables
		// agree for a given level.
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4006));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.03)))));
		row.AsArray.Add(LPCValueFactory.Create(23002));
		row.AsArray.Add(LPCValueFactory.Create(1));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(8));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(10));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4032));
		row.AsArray.Add(LPCValueFactory.Create(5));
		row.AsArray.Add(LPCValueFactory.Create(23002));
		row.AsArray.Add(LPCValueFactory.Create(11));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(8));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(20));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4006));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		row.AsArray.Add(LPCValueFactory.Create(23002));
		row.AsArray.Add(LPCValueFactory.Create(21));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(118));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(30));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4006));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		row.AsArray.Add(LPCValueFactory.Create(23002));
		row.AsArray.Add(LPCValueFactory.Create(31));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(8));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(40));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(4006));
		row.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		row.AsArray.Add(LPCValueFactory.Create(23002));
		row.AsArray.Add(LPCValueFactory.Create(41));
		result.AsArray.Add(row);
		row = LPCValueFactory.CreateArray();
		row.AsArray.Add(LPCValueFactory.Create(8));
		row.AsArray.Add(LPCValueFactory.Create(1));
		row.AsArray.Add(LPCValueFactory.Create(50));
		result.AsArray.Add(row);
		
		// Returned as a freshly built array, and callers receive it as System.Object.
		return result;
	}
}
