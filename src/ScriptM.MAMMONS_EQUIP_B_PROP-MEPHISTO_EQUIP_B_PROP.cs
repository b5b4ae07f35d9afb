using System;
using System.IO;

using Logic;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Builds a new ten-entry array on every call, so a caller that changes the result does not
	/// alter later results. Only the amounts scaled from CALC_LEVEL_MAX_HP depend on level, and
	/// every other element is fixed.
	/// </summary>
	static private System.Object MAMMONS_EQUIP_B_PROP(int level)
	{
		var __result0 = LPCValueFactory.CreateArray();
		// The formula is looked up by this string key, so renaming the key breaks every equipment
		// table here. Every scaled amount below comes from this one number.
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var __result1 = LPCValueFactory.CreateArray();
		__result1.AsArray.Add(LPCValueFactory.Create(2887));
		// The double product is cast back to int, which drops the fraction toward zero. Example:
		// lmm 1234 gives 24.68, stored as 24, and any lmm below 50 stores 0.
		__result1.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.02)))));
		__result1.AsArray.Add(LPCValueFactory.Create(23017));
		__result1.AsArray.Add(LPCValueFactory.Create(1));
		__result0.AsArray.Add(__result1);
		// Entries alternate between four-element and three-element arrays. The final element
		// climbs 1, 10, 11, 20, 21, 30, 31, 40, 41, 50, and the list is built in that ascending
		// order.
		__result1 = LPCValueFactory.CreateArray();
		__result1.AsArray.Add(LPCValueFactory.Create(7));
		__result1.AsArray.Add(LPCValueFactory.Create(1));
		__result1.AsArray.Add(LPCValueFactory.Create(10));
		__result0.AsArray.Add(__result1);
		__result1 = LPCValueFactory.CreateArray();
		__result1.AsArray.Add(LPCValueFactory.Create(4055));
		__result1.AsArray.Add(LPCValueFactory.Create(5));
		__result1.AsArray.Add(LPCValueFactory.Create(23017));
		__result1.AsArray.Add(LPCValueFactory.Create(11));
		__result0.AsArray.Add(__result1);
		__result1 = LPCValueFactory.CreateArray();
		__result1.AsArray.Add(LPCValueFactory.Create(7));
		__result1.AsArray.Add(LPCValueFactory.Create(1));
		__result1.AsArray.Add(LPCValueFactory.Create(20));
		__result0.AsArray.Add(__result1);
		__result1 = LPCValueFactory.CreateArray();
		__result1.AsArray.Add(LPCValueFactory.Create(2887));
		// Half the rate of the first entry. Example: lmm 1234 gives 12.34, stored as 12, and lmm
		// below 100 stores 0.
		__result1.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		__result1.AsArray.Add(LPCValueFactory.Create(23017));
		__result1.AsArray.Add(LPCValueFactory.Create(21));
		__result0.AsArray.Add(__result1);
		__result1 = LPCValueFactory.CreateArray();
		// The entry ending in 30 leads with 118 in every table in this file, while the other
		// three-element entries lead with 6, 7 or 8.
		__result1.AsArray.Add(LPCValueFactory.Create(118));
		__result1.AsArray.Add(LPCValueFactory.Create(1));
		__result1.AsArray.Add(LPCValueFactory.Create(30));
		__result0.AsArray.Add(__result1);
		__result1 = LPCValueFactory.CreateArray();
		__result1.AsArray.Add(LPCValueFactory.Create(2887));
		__result1.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		__result1.AsArray.Add(LPCValueFactory.Create(23017));
		__result1.AsArray.Add(LPCValueFactory.Create(31));
		__result0.AsArray.Add(__result1);
		__result1 = LPCValueFactory.CreateArray();
		__result1.AsArray.Add(LPCValueFactory.Create(7));
		__result1.AsArray.Add(LPCValueFactory.Create(1));
		__result1.AsArray.Add(LPCValueFactory.Create(40));
		__result0.AsArray.Add(__result1);
		__result1 = LPCValueFactory.CreateArray();
		__result1.AsArray.Add(LPCValueFactory.Create(2887));
		__result1.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		__result1.AsArray.Add(LPCValueFactory.Create(23017));
		__result1.AsArray.Add(LPCValueFactory.Create(41));
		__result0.AsArray.Add(__result1);
		__result1 = LPCValueFactory.CreateArray();
		__result1.AsArray.Add(LPCValueFactory.Create(7));
		__result1.AsArray.Add(LPCValueFactory.Create(1));
		__result1.AsArray.Add(LPCValueFactory.Create(50));
		__result0.AsArray.Add(__result1);
		
		return __result0;
	}

	/// <summary>
	/// Same layout and numbers as MAMMONS_EQUIP_B_PROP except the first element of the
	/// three-element entries: 6 in those ending in 10 and 20, and 7 in those ending in 40 and 50.
	/// </summary>
	static private System.Object MAMMONS_EQUIP_C_PROP(int level)
	{
		var __result3 = LPCValueFactory.CreateArray();
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var __result4 = LPCValueFactory.CreateArray();
		__result4.AsArray.Add(LPCValueFactory.Create(2887));
		__result4.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.02)))));
		__result4.AsArray.Add(LPCValueFactory.Create(23017));
		__result4.AsArray.Add(LPCValueFactory.Create(1));
		__result3.AsArray.Add(__result4);
		__result4 = LPCValueFactory.CreateArray();
		__result4.AsArray.Add(LPCValueFactory.Create(6));
		__result4.AsArray.Add(LPCValueFactory.Create(1));
		__result4.AsArray.Add(LPCValueFactory.Create(10));
		__result3.AsArray.Add(__result4);
		__result4 = LPCValueFactory.CreateArray();
		__result4.AsArray.Add(LPCValueFactory.Create(4055));
		__result4.AsArray.Add(LPCValueFactory.Create(5));
		__result4.AsArray.Add(LPCValueFactory.Create(23017));
		__result4.AsArray.Add(LPCValueFactory.Create(11));
		__result3.AsArray.Add(__result4);
		__result4 = LPCValueFactory.CreateArray();
		__result4.AsArray.Add(LPCValueFactory.Create(6));
		__result4.AsArray.Add(LPCValueFactory.Create(1));
		__result4.AsArray.Add(LPCValueFactory.Create(20));
		__result3.AsArray.Add(__result4);
		__result4 = LPCValueFactory.CreateArray();
		__result4.AsArray.Add(LPCValueFactory.Create(2887));
		__result4.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		__result4.AsArray.Add(LPCValueFactory.Create(23017));
		__result4.AsArray.Add(LPCValueFactory.Create(21));
		__result3.AsArray.Add(__result4);
		__result4 = LPCValueFactory.CreateArray();
		__result4.AsArray.Add(LPCValueFactory.Create(118));
		__result4.AsArray.Add(LPCValueFactory.Create(1));
		__result4.AsArray.Add(LPCValueFactory.Create(30));
		__result3.AsArray.Add(__result4);
		__result4 = LPCValueFactory.CreateArray();
		__result4.AsArray.Add(LPCValueFactory.Create(2887));
		__result4.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		__result4.AsArray.Add(LPCValueFactory.Create(23017));
		__result4.AsArray.Add(LPCValueFactory.Create(31));
		__result3.AsArray.Add(__result4);
		__result4 = LPCValueFactory.CreateArray();
		__result4.AsArray.Add(LPCValueFactory.Create(7));
		__result4.AsArray.Add(LPCValueFactory.Create(1));
		__result4.AsArray.Add(LPCValueFactory.Create(40));
		__result3.AsArray.Add(__result4);
		__result4 = LPCValueFactory.CreateArray();
		__result4.AsArray.Add(LPCValueFactory.Create(2887));
		__result4.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.01)))));
		__result4.AsArray.Add(LPCValueFactory.Create(23017));
		__result4.AsArray.Add(LPCValueFactory.Create(41));
		__result3.AsArray.Add(__result4);
		__result4 = LPCValueFactory.CreateArray();
		__result4.AsArray.Add(LPCValueFactory.Create(7));
		__result4.AsArray.Add(LPCValueFactory.Create(1));
		__result4.AsArray.Add(LPCValueFactory.Create(50));
		__result3.AsArray.Add(__result4);
		
		return __result3;
	}

	/// <summary>
	/// Same ten-entry layout as the MAMMONS tables, with rates 0.015 then 0.009 of lmm, and 6
	/// leading every three-element entry except the one ending in 30.
	/// </summary>
	static private System.Object MASTEMA_EQUIP_A_PROP(int level)
	{
		var __result6 = LPCValueFactory.CreateArray();
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var __result7 = LPCValueFactory.CreateArray();
		__result7.AsArray.Add(LPCValueFactory.Create(2878));
		// Example: lmm 1234 gives 18.51, stored as 18.
		__result7.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		__result7.AsArray.Add(LPCValueFactory.Create(23012));
		__result7.AsArray.Add(LPCValueFactory.Create(1));
		__result6.AsArray.Add(__result7);
		__result7 = LPCValueFactory.CreateArray();
		__result7.AsArray.Add(LPCValueFactory.Create(6));
		__result7.AsArray.Add(LPCValueFactory.Create(1));
		__result7.AsArray.Add(LPCValueFactory.Create(10));
		__result6.AsArray.Add(__result7);
		__result7 = LPCValueFactory.CreateArray();
		__result7.AsArray.Add(LPCValueFactory.Create(2894));
		__result7.AsArray.Add(LPCValueFactory.Create(5));
		__result7.AsArray.Add(LPCValueFactory.Create(23012));
		__result7.AsArray.Add(LPCValueFactory.Create(11));
		__result6.AsArray.Add(__result7);
		__result7 = LPCValueFactory.CreateArray();
		__result7.AsArray.Add(LPCValueFactory.Create(6));
		__result7.AsArray.Add(LPCValueFactory.Create(1));
		__result7.AsArray.Add(LPCValueFactory.Create(20));
		__result6.AsArray.Add(__result7);
		__result7 = LPCValueFactory.CreateArray();
		__result7.AsArray.Add(LPCValueFactory.Create(2878));
		// Example: lmm 1234 gives 11.106, stored as 11, and lmm below 112 stores 0.
		__result7.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		__result7.AsArray.Add(LPCValueFactory.Create(23012));
		__result7.AsArray.Add(LPCValueFactory.Create(21));
		__result6.AsArray.Add(__result7);
		__result7 = LPCValueFactory.CreateArray();
		__result7.AsArray.Add(LPCValueFactory.Create(118));
		__result7.AsArray.Add(LPCValueFactory.Create(1));
		__result7.AsArray.Add(LPCValueFactory.Create(30));
		__result6.AsArray.Add(__result7);
		__result7 = LPCValueFactory.CreateArray();
		__result7.AsArray.Add(LPCValueFactory.Create(2878));
		__result7.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		__result7.AsArray.Add(LPCValueFactory.Create(23012));
		__result7.AsArray.Add(LPCValueFactory.Create(31));
		__result6.AsArray.Add(__result7);
		__result7 = LPCValueFactory.CreateArray();
		__result7.AsArray.Add(LPCValueFactory.Create(6));
		__result7.AsArray.Add(LPCValueFactory.Create(1));
		__result7.AsArray.Add(LPCValueFactory.Create(40));
		__result6.AsArray.Add(__result7);
		__result7 = LPCValueFactory.CreateArray();
		__result7.AsArray.Add(LPCValueFactory.Create(2878));
		__result7.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		__result7.AsArray.Add(LPCValueFactory.Create(23012));
		__result7.AsArray.Add(LPCValueFactory.Create(41));
		__result6.AsArray.Add(__result7);
		__result7 = LPCValueFactory.CreateArray();
		__result7.AsArray.Add(LPCValueFactory.Create(6));
		__result7.AsArray.Add(LPCValueFactory.Create(1));
		__result7.AsArray.Add(LPCValueFactory.Create(50));
		__result6.AsArray.Add(__result7);
		
		return __result6;
	}

	/// <summary>
	/// Matches MASTEMA_EQUIP_A_PROP except that 8 leads the three-element entries ending in 10, 20,
	/// 40 and 50.
	/// </summary>
	static private System.Object MASTEMA_EQUIP_B_PROP(int level)
	{
		var __result9 = LPCValueFactory.CreateArray();
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var __result10 = LPCValueFactory.CreateArray();
		__result10.AsArray.Add(LPCValueFactory.Create(2878));
		__result10.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		__result10.AsArray.Add(LPCValueFactory.Create(23012));
		__result10.AsArray.Add(LPCValueFactory.Create(1));
		__result9.AsArray.Add(__result10);
		__result10 = LPCValueFactory.CreateArray();
		__result10.AsArray.Add(LPCValueFactory.Create(8));
		__result10.AsArray.Add(LPCValueFactory.Create(1));
		__result10.AsArray.Add(LPCValueFactory.Create(10));
		__result9.AsArray.Add(__result10);
		__result10 = LPCValueFactory.CreateArray();
		__result10.AsArray.Add(LPCValueFactory.Create(2894));
		__result10.AsArray.Add(LPCValueFactory.Create(5));
		__result10.AsArray.Add(LPCValueFactory.Create(23012));
		__result10.AsArray.Add(LPCValueFactory.Create(11));
		__result9.AsArray.Add(__result10);
		__result10 = LPCValueFactory.CreateArray();
		__result10.AsArray.Add(LPCValueFactory.Create(8));
		__result10.AsArray.Add(LPCValueFactory.Create(1));
		__result10.AsArray.Add(LPCValueFactory.Create(20));
		__result9.AsArray.Add(__result10);
		__result10 = LPCValueFactory.CreateArray();
		__result10.AsArray.Add(LPCValueFactory.Create(2878));
		__result10.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		__result10.AsArray.Add(LPCValueFactory.Create(23012));
		__result10.AsArray.Add(LPCValueFactory.Create(21));
		__result9.AsArray.Add(__result10);
		__result10 = LPCValueFactory.CreateArray();
		__result10.AsArray.Add(LPCValueFactory.Create(118));
		__result10.AsArray.Add(LPCValueFactory.Create(1));
		__result10.AsArray.Add(LPCValueFactory.Create(30));
		__result9.AsArray.Add(__result10);
		__result10 = LPCValueFactory.CreateArray();
		__result10.AsArray.Add(LPCValueFactory.Create(2878));
		__result10.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		__result10.AsArray.Add(LPCValueFactory.Create(23012));
		__result10.AsArray.Add(LPCValueFactory.Create(31));
		__result9.AsArray.Add(__result10);
		__result10 = LPCValueFactory.CreateArray();
		__result10.AsArray.Add(LPCValueFactory.Create(8));
		__result10.AsArray.Add(LPCValueFactory.Create(1));
		__result10.AsArray.Add(LPCValueFactory.Create(40));
		__result9.AsArray.Add(__result10);
		__result10 = LPCValueFactory.CreateArray();
		__result10.AsArray.Add(LPCValueFactory.Create(2878));
		__result10.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		__result10.AsArray.Add(LPCValueFactory.Create(23012));
		__result10.AsArray.Add(LPCValueFactory.Create(41));
		__result9.AsArray.Add(__result10);
		__result10 = LPCValueFactory.CreateArray();
		__result10.AsArray.Add(LPCValueFactory.Create(8));
		__result10.AsArray.Add(LPCValueFactory.Create(1));
		__result10.AsArray.Add(LPCValueFactory.Create(50));
		__result9.AsArray.Add(__result10);
		
		return __result9;
	}

	/// <summary>
	/// Matches MASTEMA_EQUIP_A_PROP except that 7 leads the three-element entries ending in 10, 20,
	/// 40 and 50.
	/// </summary>
	static private System.Object MASTEMA_EQUIP_C_PROP(int level)
	{
		var __result12 = LPCValueFactory.CreateArray();
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var __result13 = LPCValueFactory.CreateArray();
		__result13.AsArray.Add(LPCValueFactory.Create(2878));
		__result13.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		__result13.AsArray.Add(LPCValueFactory.Create(23012));
		__result13.AsArray.Add(LPCValueFactory.Create(1));
		__result12.AsArray.Add(__result13);
		__result13 = LPCValueFactory.CreateArray();
		__result13.AsArray.Add(LPCValueFactory.Create(7));
		__result13.AsArray.Add(LPCValueFactory.Create(1));
		__result13.AsArray.Add(LPCValueFactory.Create(10));
		__result12.AsArray.Add(__result13);
		__result13 = LPCValueFactory.CreateArray();
		__result13.AsArray.Add(LPCValueFactory.Create(2894));
		__result13.AsArray.Add(LPCValueFactory.Create(5));
		__result13.AsArray.Add(LPCValueFactory.Create(23012));
		__result13.AsArray.Add(LPCValueFactory.Create(11));
		__result12.AsArray.Add(__result13);
		__result13 = LPCValueFactory.CreateArray();
		__result13.AsArray.Add(LPCValueFactory.Create(7));
		__result13.AsArray.Add(LPCValueFactory.Create(1));
		__result13.AsArray.Add(LPCValueFactory.Create(20));
		__result12.AsArray.Add(__result13);
		__result13 = LPCValueFactory.CreateArray();
		__result13.AsArray.Add(LPCValueFactory.Create(2878));
		__result13.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		__result13.AsArray.Add(LPCValueFactory.Create(23012));
		__result13.AsArray.Add(LPCValueFactory.Create(21));
		__result12.AsArray.Add(__result13);
		__result13 = LPCValueFactory.CreateArray();
		__result13.AsArray.Add(LPCValueFactory.Create(118));
		__result13.AsArray.Add(LPCValueFactory.Create(1));
		__result13.AsArray.Add(LPCValueFactory.Create(30));
		__result12.AsArray.Add(__result13);
		__result13 = LPCValueFactory.CreateArray();
		__result13.AsArray.Add(LPCValueFactory.Create(2878));
		__result13.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		__result13.AsArray.Add(LPCValueFactory.Create(23012));
		__result13.AsArray.Add(LPCValueFactory.Create(31));
		__result12.AsArray.Add(__result13);
		__result13 = LPCValueFactory.CreateArray();
		__result13.AsArray.Add(LPCValueFactory.Create(7));
		__result13.AsArray.Add(LPCValueFactory.Create(1));
		__result13.AsArray.Add(LPCValueFactory.Create(40));
		__result12.AsArray.Add(__result13);
		__result13 = LPCValueFactory.CreateArray();
		__result13.AsArray.Add(LPCValueFactory.Create(2878));
		__result13.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.009)))));
		__result13.AsArray.Add(LPCValueFactory.Create(23012));
		__result13.AsArray.Add(LPCValueFactory.Create(41));
		__result12.AsArray.Add(__result13);
		__result13 = LPCValueFactory.CreateArray();
		__result13.AsArray.Add(LPCValueFactory.Create(7));
		__result13.AsArray.Add(LPCValueFactory.Create(1));
		__result13.AsArray.Add(LPCValueFactory.Create(50));
		__result12.AsArray.Add(__result13);
		
		return __result12;
	}

	/// <summary>
	/// Daily worship limit. It is a constant, the same for every player and every day, and is
	/// returned boxed as object like the other script values.
	/// </summary>
	static private System.Object MAX_DAILY_FAITH_TIMES()
	{
		
		return 20;
	}

	/// <summary>
	/// Daily sacrifice limit. It is the same for every user passed in.
	/// </summary>
	static private System.Object MAX_DAILY_IMMOLATE_TIMES(Logic.Property user)
	{
		
		return 1;
	}

	/// <summary>
	/// Highest level a relic can reach through worship. Low rarities get a base of 15 plus a
	/// per-rank attribute, and all others get a flat 50.
	/// </summary>
	static private System.Object MAX_MIRACLE_FAITH_LEVEL(int rank)
	{
		int r = MiracleM.GetRarity(rank);
		// Rarity 1 or lower, including 0 and negative values, takes this branch. Every higher
		// rarity gets the fixed cap of 50 and never reads the per-relic attribute.
		if ((r <= 1))
		{
			
			// The attribute name is built from rank, not rarity, so the bonus is looked up per
			// rank value rather than shared across a rarity. Example: rank 3 with
			// miracle_level_add_3 at 5 gives a cap of 20.
			return 15 + ME.user.QueryAttrib("miracle_level_add_" + rank);
		}
		
		return 50;
	}

	/// <summary>
	/// Highest level a relic can reach through sacrifice. It depends only on the rarity looked up
	/// from rank.
	/// </summary>
	static private System.Object MAX_MIRACLE_IMMOLATE_LEVEL(int rank)
	{
		int r = MiracleM.GetRarity(rank);
		
		// No clamp is applied, so the cap grows one for one with rarity. Example: rarity 2 gives
		// 6, and rarity 0 gives 4.
		return r + 4;
	}

	/// <summary>
	/// Highest rates of the three sets: 0.03 of lmm in the first entry and 0.015 in the later
	/// scaled entries, with 6 leading the three-element entries other than the one ending in 30.
	/// </summary>
	static private System.Object MEPHISTO_EQUIP_A_PROP(int level)
	{
		var __result20 = LPCValueFactory.CreateArray();
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var __result21 = LPCValueFactory.CreateArray();
		__result21.AsArray.Add(LPCValueFactory.Create(4006));
		// Example: lmm 1234 gives 37.02, stored as 37, and lmm below 34 stores 0.
		__result21.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.03)))));
		__result21.AsArray.Add(LPCValueFactory.Create(23002));
		__result21.AsArray.Add(LPCValueFactory.Create(1));
		__result20.AsArray.Add(__result21);
		__result21 = LPCValueFactory.CreateArray();
		__result21.AsArray.Add(LPCValueFactory.Create(6));
		__result21.AsArray.Add(LPCValueFactory.Create(1));
		__result21.AsArray.Add(LPCValueFactory.Create(10));
		__result20.AsArray.Add(__result21);
		__result21 = LPCValueFactory.CreateArray();
		__result21.AsArray.Add(LPCValueFactory.Create(4032));
		__result21.AsArray.Add(LPCValueFactory.Create(5));
		__result21.AsArray.Add(LPCValueFactory.Create(23002));
		__result21.AsArray.Add(LPCValueFactory.Create(11));
		__result20.AsArray.Add(__result21);
		__result21 = LPCValueFactory.CreateArray();
		__result21.AsArray.Add(LPCValueFactory.Create(6));
		__result21.AsArray.Add(LPCValueFactory.Create(1));
		__result21.AsArray.Add(LPCValueFactory.Create(20));
		__result20.AsArray.Add(__result21);
		__result21 = LPCValueFactory.CreateArray();
		__result21.AsArray.Add(LPCValueFactory.Create(4006));
		// Example: lmm 1234 gives 18.51, stored as 18.
		__result21.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		__result21.AsArray.Add(LPCValueFactory.Create(23002));
		__result21.AsArray.Add(LPCValueFactory.Create(21));
		__result20.AsArray.Add(__result21);
		__result21 = LPCValueFactory.CreateArray();
		__result21.AsArray.Add(LPCValueFactory.Create(118));
		__result21.AsArray.Add(LPCValueFactory.Create(1));
		__result21.AsArray.Add(LPCValueFactory.Create(30));
		__result20.AsArray.Add(__result21);
		__result21 = LPCValueFactory.CreateArray();
		__result21.AsArray.Add(LPCValueFactory.Create(4006));
		__result21.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		__result21.AsArray.Add(LPCValueFactory.Create(23002));
		__result21.AsArray.Add(LPCValueFactory.Create(31));
		__result20.AsArray.Add(__result21);
		__result21 = LPCValueFactory.CreateArray();
		__result21.AsArray.Add(LPCValueFactory.Create(6));
		__result21.AsArray.Add(LPCValueFactory.Create(1));
		__result21.AsArray.Add(LPCValueFactory.Create(40));
		__result20.AsArray.Add(__result21);
		__result21 = LPCValueFactory.CreateArray();
		__result21.AsArray.Add(LPCValueFactory.Create(4006));
		__result21.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		__result21.AsArray.Add(LPCValueFactory.Create(23002));
		__result21.AsArray.Add(LPCValueFactory.Create(41));
		__result20.AsArray.Add(__result21);
		__result21 = LPCValueFactory.CreateArray();
		__result21.AsArray.Add(LPCValueFactory.Create(6));
		__result21.AsArray.Add(LPCValueFactory.Create(1));
		__result21.AsArray.Add(LPCValueFactory.Create(50));
		__result20.AsArray.Add(__result21);
		
		return __result20;
	}

	/// <summary>
	/// Matches MEPHISTO_EQUIP_A_PROP except that 8 leads the three-element entries ending in 10,
	/// 20, 40 and 50.
	/// </summary>
	static private System.Object MEPHISTO_EQUIP_B_PROP(int level)
	{
		var __result23 = LPCValueFactory.CreateArray();
		int lmm = ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", level);
		
		var __result24 = LPCValueFactory.CreateArray();
		__result24.AsArray.Add(LPCValueFactory.Create(4006));
		__result24.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.03)))));
		__result24.AsArray.Add(LPCValueFactory.Create(23002));
		__result24.AsArray.Add(LPCValueFactory.Create(1));
		__result23.AsArray.Add(__result24);
		__result24 = LPCValueFactory.CreateArray();
		__result24.AsArray.Add(LPCValueFactory.Create(8));
		__result24.AsArray.Add(LPCValueFactory.Create(1));
		__result24.AsArray.Add(LPCValueFactory.Create(10));
		__result23.AsArray.Add(__result24);
		__result24 = LPCValueFactory.CreateArray();
		__result24.AsArray.Add(LPCValueFactory.Create(4032));
		__result24.AsArray.Add(LPCValueFactory.Create(5));
		__result24.AsArray.Add(LPCValueFactory.Create(23002));
		__result24.AsArray.Add(LPCValueFactory.Create(11));
		__result23.AsArray.Add(__result24);
		__result24 = LPCValueFactory.CreateArray();
		__result24.AsArray.Add(LPCValueFactory.Create(8));
		__result24.AsArray.Add(LPCValueFactory.Create(1));
		__result24.AsArray.Add(LPCValueFactory.Create(20));
		__result23.AsArray.Add(__result24);
		__result24 = LPCValueFactory.CreateArray();
		__result24.AsArray.Add(LPCValueFactory.Create(4006));
		__result24.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		__result24.AsArray.Add(LPCValueFactory.Create(23002));
		__result24.AsArray.Add(LPCValueFactory.Create(21));
		__result23.AsArray.Add(__result24);
		__result24 = LPCValueFactory.CreateArray();
		__result24.AsArray.Add(LPCValueFactory.Create(118));
		__result24.AsArray.Add(LPCValueFactory.Create(1));
		__result24.AsArray.Add(LPCValueFactory.Create(30));
		__result23.AsArray.Add(__result24);
		__result24 = LPCValueFactory.CreateArray();
		__result24.AsArray.Add(LPCValueFactory.Create(4006));
		__result24.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		__result24.AsArray.Add(LPCValueFactory.Create(23002));
		__result24.AsArray.Add(LPCValueFactory.Create(31));
		__result23.AsArray.Add(__result24);
		__result24 = LPCValueFactory.CreateArray();
		__result24.AsArray.Add(LPCValueFactory.Create(8));
		__result24.AsArray.Add(LPCValueFactory.Create(1));
		__result24.AsArray.Add(LPCValueFactory.Create(40));
		__result23.AsArray.Add(__result24);
		__result24 = LPCValueFactory.CreateArray();
		__result24.AsArray.Add(LPCValueFactory.Create(4006));
		__result24.AsArray.Add(LPCValueFactory.Create(((int)((lmm * 0.015)))));
		__result24.AsArray.Add(LPCValueFactory.Create(23002));
		__result24.AsArray.Add(LPCValueFactory.Create(41));
		__result23.AsArray.Add(__result24);
		__result24 = LPCValueFactory.CreateArray();
		__result24.AsArray.Add(LPCValueFactory.Create(8));
		__result24.AsArray.Add(LPCValueFactory.Create(1));
		__result24.AsArray.Add(LPCValueFactory.Create(50));
		__result23.AsArray.Add(__result24);
		
		return __result23;
	}
}
