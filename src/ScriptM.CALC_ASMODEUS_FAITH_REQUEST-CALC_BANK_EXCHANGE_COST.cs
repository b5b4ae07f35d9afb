/*
 * Static formula methods on ScriptM that turn a level or a character into game data: LPC arrays
 * and mappings, a tag string, or an integer. The three faith methods follow one pattern. Each sums
 * a per-level amount scaled by the value returned from Formula<int>("CALC_LEVEL_MAX_HP", 60),
 * counts how many milestone thresholds the level has reached, and emits a six-slot array.
 * CALC_ASURA_PROP builds a list of level-gated property mappings, and some blocks run only when
 * LineageM.GetLineageMaxLevel(24) reaches a threshold. No state is shared between the methods, and
 * every call builds new values.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using Logic;
using Logic.LPC;

public partial class ScriptM
{

	/// <summary>
	/// Returns an array of exactly six elements in fixed order: two [id, amount] pairs, the
	/// reached-count entries for ope and then ope2, and the next-milestone entries for ope2 and
	/// then ope. A slot with nothing to report holds an empty array, so callers can read elements
	/// by position.
	/// </summary>
	static object CALC_ASMODEUS_FAITH_REQUEST (int level)
	{
		LPCValue result = LPCValueFactory.CreateArray ();
		int item_lev_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", 60);

		// The first five rates feed hp1 and the last five feed hp2. Index j = i/10 moves one rate
		// up every ten levels, and j + 5 must stay below ten, so only levels up to 50 keep pec[j +
		// 5] in range.
		List<float> pec = new List<float>() {
															0.004f, 0.005f, 0.006f, 0.007f, 0.008f,
															0.008f, 0.009f, 0.010f, 0.011f, 0.012f
                                                                                                                              };
		// Both threshold lists are ascending, so the number of thresholds reached is also the
		// index of the first one not yet reached. For level 32, cnt1 = 2 (15 and 30) and cnt2 = 6
		// (5 through 30).
		List<int> ope = new List<int>() { 15, 30, 45 };
		List<int> ope2 = new List<int>() { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };

		float hp1, hp2;
		hp1 = 0;
		hp2 = 0;
		int i;

		// Each level adds one rate times the max-HP value. With a max-HP value of 1000 and level
		// 12, levels 0–9 use 0.004 and 10–11 use 0.005, so hp1 is about 50. The same levels give
		// hp2 of about 98 from 0.008 and 0.009.
		for(i = 0; i < level; i++) {
			int j = i/10;
			hp1 += item_lev_max_hp * pec[j];
			hp2 += item_lev_max_hp * pec[j + 5];
		}

		// LEVEL 0 일 때 LEVEL 1의 보너스를 제공
		if(level == 0) {
			// Without this step the loop above runs zero times, and both amounts would stay 0.
			hp1 = item_lev_max_hp * pec[0];
			hp2 = item_lev_max_hp * pec[0 + 5];
		}

		int cnt1 = 0;
		for(i = 0; i < ope.Count; i++) {
			if(level >= ope[i])
				cnt1 ++;
		}

		int cnt2 = 0;
		for(i = 0; i < ope2.Count; i++) {
			if(level >= ope2[i])
				cnt2 ++;
		}

		// The float sums are truncated toward zero by the int casts. A total that lands just below
		// a whole number drops by one.
		LPCValue temp = LPCValueFactory.CreateArray();		
		temp.AsArray.Add(LPCValueFactory.Create(26));
		temp.AsArray.Add(LPCValueFactory.Create((int)hp1));
		result.AsArray.Add(temp);
		
		temp = LPCValueFactory.CreateArray();		
		temp.AsArray.Add(LPCValueFactory.Create(4));
		temp.AsArray.Add(LPCValueFactory.Create((int)hp2));
		result.AsArray.Add(temp);

		// The ope entry holds the count reached so far, for example [639, 2, 20501] at level 32.
		if(cnt1 != 0) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(639));
			temp.AsArray.Add(LPCValueFactory.Create(cnt1));			
			temp.AsArray.Add(LPCValueFactory.Create(20501));
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}

		if(cnt2 != 0) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(4000));
			temp.AsArray.Add(LPCValueFactory.Create(cnt2));			
			temp.AsArray.Add(LPCValueFactory.Create(23007));			
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}

		// This entry is filled only while an ope2 threshold remains. At level 12, cnt2 is 2, which
		// gives [4000, 3, 23007, 15]. From level 50 on, all ten thresholds are met and the slot is
		// empty.
		if(cnt2 < ope2.Count) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(4000));
			temp.AsArray.Add(LPCValueFactory.Create(cnt2 + 1));			
			temp.AsArray.Add(LPCValueFactory.Create(23007));			
			temp.AsArray.Add(LPCValueFactory.Create(ope2[cnt2]));
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}
		
		// Unlike the ope2 entry, this one always carries 1 rather than cnt1 + 1. At level 12 it is
		// [639, 1, 20501, 15], and from level 45 on the slot is empty.
		if(cnt1 < ope.Count) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(639));
			temp.AsArray.Add(LPCValueFactory.Create(1));			
			temp.AsArray.Add(LPCValueFactory.Create(20501));			
			temp.AsArray.Add(LPCValueFactory.Create(ope[cnt1]));
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}

		return result;
	}

	/// <summary>
	/// Returns an array of mappings, each with a "level" key and a "prop" array. A prop's second
	/// value is "?" until skill_level passes the entry's level. For example, at skill_level 8 the
	/// level-6 entry holds (8 - 5) * 30 = 90. The repeated [4693, 200, 22046, 1, n] entries are
	/// parked in add_props and inserted by the next check whose bound skill_level is below. If the
	/// next milestone overwrites add_props first, the parked entry is dropped. At skill_level 22
	/// with a max level of at least 25, the level-10 and level-15 entries are dropped. The level-20
	/// entry then lands after the level-21 entry.
	/// </summary>
	static object CALC_ASURA_PROP (int skill_level)
	{
		LPCValue add_props = null;
		LPCValue skill_props = LPCValueFactory.CreateArray();
		LPCArray temp = skill_props.AsArray;
		
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(25));
		// The first two entries both unlock at level 1 and scale by 30 per skill level. At level 0
		// or below they show "?".
		if(skill_level > 0) {
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
		}
		else {
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		temp.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(26));
		if(skill_level > 0) {
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
		}
		else {
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		temp.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(10));
		if(skill_level > 5) {
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
		}
		else {
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		temp.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22046));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		add_props = entry;

		// Below 11, the level-10 entry goes in right after the level-6 entry. Otherwise it stays
		// pending until after the level-11 entry.
		if(skill_level < 11 && add_props != null) {
			temp.Add(add_props);
			add_props = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2768));
		if(skill_level > 10) {
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 45));
		}
		else {
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		temp.Add(entry);

		// The pending entry survives only if skill_level is still below the next milestone (15).
		// The assignment a few lines down replaces it otherwise.
		if(skill_level < 15 && add_props != null){
			temp.Add(add_props);
			add_props = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22046));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		add_props = entry;

		if(skill_level < 16 && add_props != null) {
			temp.Add(add_props);
			add_props = null;
		}
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(520));
		if(skill_level > 15) {
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 20));
		}
		else {
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		temp.Add(entry);

		if(skill_level < 20 && add_props != null) {
			temp.Add(add_props);
			add_props = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
        prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22046));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		add_props = entry;

		if(skill_level < 21 && add_props != null) {
			temp.Add(add_props);
			add_props = null;
		}

		// Each of these blocks calls GetLineageMaxLevel(24) again and adds two more entries only
		// when the result reaches the block's threshold. If a block is skipped, any entry still
		// pending in add_props is never added.
		if(LineageM.GetLineageMaxLevel(24) >= 25) {
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(2795));
			if(skill_level > 20) {
				prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
			}
			else {
				prop.AsArray.Add(LPCValueFactory.Create("?"));
			}
			entry.AsMapping.Add("level", LPCValueFactory.Create(21));
			entry.AsMapping.Add("prop", prop);
			temp.Add(entry);

			// At skill_level 22 with this block running, the pending level-20 entry is added here,
			// after the level-21 entry. The level-25 entry is then added at the next check.
			if(skill_level < 25 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
						
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(4693));
            prop.AsArray.Add(LPCValueFactory.Create(200));
			prop.AsArray.Add(LPCValueFactory.Create(22046));
			prop.AsArray.Add(LPCValueFactory.Create(1));
			prop.AsArray.Add(LPCValueFactory.Create(4));
			entry.AsMapping.Add("level", LPCValueFactory.Create(25));
			entry.AsMapping.Add("prop", prop);
			add_props = entry;

			if(skill_level < 26 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
		}

		if(LineageM.GetLineageMaxLevel(24) >= 30) {
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(2796));
			if(skill_level > 25) {
				prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
			}
			else {
				prop.AsArray.Add(LPCValueFactory.Create("?"));
			}
			entry.AsMapping.Add("level", LPCValueFactory.Create(26));
			entry.AsMapping.Add("prop", prop);
			temp.Add(entry);

			if(skill_level < 30 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
						
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(4693));
            prop.AsArray.Add(LPCValueFactory.Create(200));
			prop.AsArray.Add(LPCValueFactory.Create(22046));
			prop.AsArray.Add(LPCValueFactory.Create(1));
			prop.AsArray.Add(LPCValueFactory.Create(5));
			entry.AsMapping.Add("level", LPCValueFactory.Create(30));
			entry.AsMapping.Add("prop", prop);
			add_props = entry;

			if(skill_level < 31 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
		}

		if(LineageM.GetLineageMaxLevel(24) >= 35) {
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(2866));
			if(skill_level > 30) {
				prop.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 30));
			}
			else {
				prop.AsArray.Add(LPCValueFactory.Create("?"));
			}
			entry.AsMapping.Add("level", LPCValueFactory.Create(31));
			entry.AsMapping.Add("prop", prop);
			temp.Add(entry);

			if(skill_level < 35 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
						
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(4693));
            prop.AsArray.Add(LPCValueFactory.Create(200));
			prop.AsArray.Add(LPCValueFactory.Create(22046));
			prop.AsArray.Add(LPCValueFactory.Create(1));
			prop.AsArray.Add(LPCValueFactory.Create(6));
			entry.AsMapping.Add("level", LPCValueFactory.Create(35));
			entry.AsMapping.Add("prop", prop);
			add_props = entry;

			if(skill_level < 36 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
		}

		if(LineageM.GetLineageMaxLevel(24) >= 40) {
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(2865));
			// This tier scales by 40 per level above 35. At skill_level 38 it gives 120.
			if(skill_level > 35) {
				prop.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 40));
			}
			else {
				prop.AsArray.Add(LPCValueFactory.Create("?"));
			}
			entry.AsMapping.Add("level", LPCValueFactory.Create(36));
			entry.AsMapping.Add("prop", prop);
			temp.Add(entry);

			if(skill_level < 40 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
						
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(4693));
            prop.AsArray.Add(LPCValueFactory.Create(200));
			prop.AsArray.Add(LPCValueFactory.Create(22046));
			prop.AsArray.Add(LPCValueFactory.Create(1));
			prop.AsArray.Add(LPCValueFactory.Create(7));
			entry.AsMapping.Add("level", LPCValueFactory.Create(40));
			entry.AsMapping.Add("prop", prop);
			add_props = entry;

			if(skill_level < 41 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
		}

		if(LineageM.GetLineageMaxLevel(24) >= 45) {
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(10));
			// This tier scales by 60 per level above 40.
			if(skill_level > 40) {
				prop.AsArray.Add(LPCValueFactory.Create((skill_level - 40) * 60));
			}
			else {
				prop.AsArray.Add(LPCValueFactory.Create("?"));
			}
			entry.AsMapping.Add("level", LPCValueFactory.Create(41));
			entry.AsMapping.Add("prop", prop);
			temp.Add(entry);

			if(skill_level < 45 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
						
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(4693));
            prop.AsArray.Add(LPCValueFactory.Create(200));
			prop.AsArray.Add(LPCValueFactory.Create(22046));
			prop.AsArray.Add(LPCValueFactory.Create(1));
			prop.AsArray.Add(LPCValueFactory.Create(8));
			entry.AsMapping.Add("level", LPCValueFactory.Create(45));
			entry.AsMapping.Add("prop", prop);
			add_props = entry;

			if(skill_level < 46 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
		}

		if(LineageM.GetLineageMaxLevel(24) >= 50) {
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(2768));
			if(skill_level > 45) {
				prop.AsArray.Add(LPCValueFactory.Create((skill_level - 45) * 30));
			}
			else {
				prop.AsArray.Add(LPCValueFactory.Create("?"));
			}
			entry.AsMapping.Add("level", LPCValueFactory.Create(46));
			entry.AsMapping.Add("prop", prop);
			temp.Add(entry);

			if(skill_level < 50 && add_props != null) {
				temp.Add(add_props);
				add_props = null;
			}
						
			prop = LPCValueFactory.CreateArray();
			entry = LPCValueFactory.CreateMapping();
			prop.AsArray.Add(LPCValueFactory.Create(4693));
            prop.AsArray.Add(LPCValueFactory.Create(200));
			prop.AsArray.Add(LPCValueFactory.Create(22046));
			prop.AsArray.Add(LPCValueFactory.Create(1));
			prop.AsArray.Add(LPCValueFactory.Create(9));
			entry.AsMapping.Add("level", LPCValueFactory.Create(50));
			entry.AsMapping.Add("prop", prop);
			// The last milestone is added directly instead of being parked, so it is present
			// whenever this block runs.
			temp.Add(entry);
		}

		return skill_props;
	}

	/// <summary>
	/// Returns points left to assign. The method adds 20 to the "max_imp_4d" attribute, subtracts
	/// the four stats, and clamps at zero.
	/// </summary>
	static object CALC_ATTRIB_LEFT (Property who)
	{
		// With an attribute of 2 and stats 5, 4, 6 and 3, the result is 20 + 2 - 18 = 4. Stats
		// that total 25 would give -3, which is returned as 0.
		int attrib_4d_plus = who.QueryAttrib("max_imp_4d");
		int attrib_left = 20 + attrib_4d_plus - who.Query("str").AsInt - who.Query("int").AsInt-
							   who.Query("dex").AsInt - who.Query("vit").AsInt;

		return (attrib_left < 0 ? 0 : attrib_left);
	}

	/// <summary>
	/// Same computation and six-slot layout as CALC_ASMODEUS_FAITH_REQUEST, with the same rate
	/// table and thresholds. Only the ids differ: the pairs use 25 and 2767, and the milestone
	/// entries use 20549 and 23001.
	/// </summary>
	static object CALC_BAAL_FAITH_PROP (int level)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		int item_lev_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", 60);

		List<float> pec = new List<float>() {
															0.004f, 0.005f, 0.006f, 0.007f, 0.008f,
															0.008f, 0.009f, 0.010f, 0.011f, 0.012f
                                                                                                                              };
		List<int> ope = new List<int>() { 15, 30, 45 };
		List<int> ope2 = new List<int>() { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };

		float hp1, hp2;
		hp1 = 0;
		hp2 = 0;
		int i;

		// Only levels up to 50 keep pec[j + 5] in range here as well.
		for(i = 0; i < level; i++) {
			int j = i/10;
			hp1 += item_lev_max_hp * pec[j];
			hp2 += item_lev_max_hp * pec[j + 5];
		}

		// LEVEL 0 일 때 LEVEL 1의 보너스를 제공
		if(level == 0) {
			hp1 = item_lev_max_hp * pec[0];
			hp2 = item_lev_max_hp * pec[0 + 5];
		}

		int cnt1 = 0;
		for(i = 0; i < ope.Count; i++) {
			if(level >= ope[i])
				cnt1 ++;
		}

		int cnt2 = 0;
		for(i = 0; i < ope2.Count; i++) {
			if(level >= ope2[i])
				cnt2 ++;
		}

		LPCValue temp = LPCValueFactory.CreateArray();		
		temp.AsArray.Add(LPCValueFactory.Create(25));
		temp.AsArray.Add(LPCValueFactory.Create((int)hp1));
		result.AsArray.Add(temp);
		
		temp = LPCValueFactory.CreateArray();		
		temp.AsArray.Add(LPCValueFactory.Create(2767));
		temp.AsArray.Add(LPCValueFactory.Create((int)hp2));
		result.AsArray.Add(temp);

		if(cnt1 != 0) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(639));
			temp.AsArray.Add(LPCValueFactory.Create(cnt1));			
			temp.AsArray.Add(LPCValueFactory.Create(20549));
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}

		if(cnt2 != 0) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(4000));
			temp.AsArray.Add(LPCValueFactory.Create(cnt2));			
			temp.AsArray.Add(LPCValueFactory.Create(23001));			
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}

		// At level 50 and above every ope2 threshold is met, so this slot becomes an empty array.
		if(cnt2 < ope2.Count) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(4000));
			temp.AsArray.Add(LPCValueFactory.Create(cnt2 + 1));			
			temp.AsArray.Add(LPCValueFactory.Create(23001));			
			temp.AsArray.Add(LPCValueFactory.Create(ope2[cnt2]));
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}
		
		if(cnt1 < ope.Count) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(639));
			temp.AsArray.Add(LPCValueFactory.Create(1));			
			temp.AsArray.Add(LPCValueFactory.Create(20549));			
			temp.AsArray.Add(LPCValueFactory.Create(ope[cnt1]));
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}

		return result;
	}

	/// <summary>
	/// Maps a level onto one of five 20-level bands and returns that band's tag string.
	/// </summary>
	static object CALC_BAG_TOTEM_COLOR (int iLevel)
	{
		// The default equals the first band's tag, so levels below 0 or above 99 get the same tag
		// as levels 0–19. For example, 45 falls in the 40–59 band, and 120 falls back to the
		// default.
		string szChapNameColor = "[d9d9d9]";

		if(0 <= iLevel && iLevel <= 19) {
			szChapNameColor = "[d9d9d9]";
		}
		else if(20 <= iLevel && iLevel <= 39) {
			szChapNameColor = "[46bfb8]";
		}
		else if(40 <= iLevel && iLevel <= 59) {
			szChapNameColor = "[ffc75a]";
		}
		else if(60 <= iLevel && iLevel <= 79) {
			szChapNameColor = "[e4751b]";
		}
		else if(80 <= iLevel && iLevel <= 99) {
			szChapNameColor = "[d64fb1]";
		}

		return szChapNameColor;
	}

	/// <summary>
	/// Same six-slot layout as the other faith methods, with pairs on 2768 and 10 and milestone ids
	/// 20502 and 23011.
	/// </summary>
	static object CALC_BALBERITH_FAITH_PROP (int level)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		int item_lev_max_hp = Formula<int>("CALC_LEVEL_MAX_HP", 60);

		// The second five rates repeat the first five. hp2 is built from the same products in the
		// same order, so it always equals hp1, level 0 included.
		List<float> pec = new List<float>() {
															0.004f, 0.005f, 0.006f, 0.007f, 0.008f,
															0.004f, 0.005f, 0.006f, 0.007f, 0.008f
                                                                                                                              };
		List<int> ope = new List<int>() { 15, 30, 45 };
		List<int> ope2 = new List<int>() { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };

		float hp1, hp2;
		hp1 = 0;
		hp2 = 0;
		int i;

		// Levels above 50 push j + 5 past the last index of pec, as in the other faith methods.
		for(i = 0; i < level; i++) {
			int j = i/10;
			hp1 += item_lev_max_hp * pec[j];
			hp2 += item_lev_max_hp * pec[j + 5];
		}

		// LEVEL 0 일 때 LEVEL 1의 보너스를 제공
		if(level == 0) {
			hp1 = item_lev_max_hp * pec[0];
			hp2 = item_lev_max_hp * pec[0 + 5];
		}

		int cnt1 = 0;
		for(i = 0; i < ope.Count; i++) {
			if(level >= ope[i])
				cnt1 ++;
		}

		int cnt2 = 0;
		for(i = 0; i < ope2.Count; i++) {
			if(level >= ope2[i])
				cnt2 ++;
		}

		LPCValue temp = LPCValueFactory.CreateArray();		
		temp.AsArray.Add(LPCValueFactory.Create(2768));
		temp.AsArray.Add(LPCValueFactory.Create((int)hp1));
		result.AsArray.Add(temp);
		
		temp = LPCValueFactory.CreateArray();		
		temp.AsArray.Add(LPCValueFactory.Create(10));
		temp.AsArray.Add(LPCValueFactory.Create((int)hp2));
		result.AsArray.Add(temp);

		if(cnt1 != 0) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(639));
			temp.AsArray.Add(LPCValueFactory.Create(cnt1));			
			temp.AsArray.Add(LPCValueFactory.Create(20502));
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}

		if(cnt2 != 0) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(4000));
			temp.AsArray.Add(LPCValueFactory.Create(cnt2));			
			temp.AsArray.Add(LPCValueFactory.Create(23011));			
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}

		if(cnt2 < ope2.Count) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(4000));
			temp.AsArray.Add(LPCValueFactory.Create(cnt2 + 1));			
			temp.AsArray.Add(LPCValueFactory.Create(23011));			
			temp.AsArray.Add(LPCValueFactory.Create(ope2[cnt2]));
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}
		
		if(cnt1 < ope.Count) {
			temp = LPCValueFactory.CreateArray();		
			temp.AsArray.Add(LPCValueFactory.Create(639));
			temp.AsArray.Add(LPCValueFactory.Create(1));			
			temp.AsArray.Add(LPCValueFactory.Create(20502));			
			temp.AsArray.Add(LPCValueFactory.Create(ope[cnt1]));
			result.AsArray.Add(temp);
		}
		else {
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}

		return result;
	}

	/// <summary>
	/// Picks a cost constant by tier of iCurNum. Zero and negative counts fall into the first tier,
	/// and every count above 100 uses the 101-to-200 constant. For example, 37 selects
	/// BANK_EXCHANGE_31_TO_40 and 5 selects BANK_EXCHANGE_2_TO_5.
	/// </summary>
	static object CALC_BANK_EXCHANGE_COST (int iCurNum)
	{
		int iExcCost = 0;
		
		// The else-if chain is checked top-down, so each upper bound is inclusive. A value exactly
		// on a boundary, such as 10 or 75, takes the lower tier.
		if(iCurNum <= 1)
			iExcCost = COST.BANK_EXCHANGE_1;
		else if(iCurNum <= 5)
			iExcCost = COST.BANK_EXCHANGE_2_TO_5;
		else if(iCurNum > 5 && iCurNum <= 10)
			iExcCost = COST.BANK_EXCHANGE_6_TO_10;
		else if(iCurNum > 10 && iCurNum <= 20)
			iExcCost = COST.BANK_EXCHANGE_11_TO_20;
		else if(iCurNum > 20 && iCurNum <= 25)
			iExcCost = COST.BANK_EXCHANGE_21_TO_25;
		else if(iCurNum > 25 && iCurNum <= 30)
			iExcCost = COST.BANK_EXCHANGE_26_TO_30;
		else if(iCurNum > 30 && iCurNum <= 40)
			iExcCost = COST.BANK_EXCHANGE_31_TO_40;
		else if(iCurNum > 40 && iCurNum <= 50)
			iExcCost = COST.BANK_EXCHANGE_41_TO_50;
		else if(iCurNum > 50 && iCurNum <= 75)
			iExcCost = COST.BANK_EXCHANGE_51_TO_75;
		else if(iCurNum > 75 && iCurNum <= 100)
			iExcCost = COST.BANK_EXCHANGE_76_TO_100;
		else
			iExcCost = COST.BANK_EXCHANGE_101_TO_200;

		return iExcCost;
	}
}
