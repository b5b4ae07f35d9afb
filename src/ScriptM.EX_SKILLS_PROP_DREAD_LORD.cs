/*
 * Builds the description of the DREAD_LORD skill's property bonuses for a given skill level, as an
 * LPC array of mappings, each holding a "prop" triple (apply type or attribute, amount, logic
 * type) and a "level". For each property it looks up the amount already earned in a tier table and
 * adds that to the result. It then works out the next level at which the amount grows and what the
 * increase will be. Upcoming entries go into a dictionary keyed by level, and only their sorted
 * keys are appended after all current entries. For the tiered properties, only the single lowest
 * upcoming level is kept.
 */
using Logic.LPC;
using System.Collections.Generic;

public partial class ScriptM {

	/// <summary>
	/// Returns the LPCValue array: first the entries for properties already earned, in the fixed
	/// order of the blocks below, then the upcoming entries in ascending level order. All table
	/// lookups stay in bounds for skill_level 0 through 50.
	/// </summary>
	static object EX_SKILLS_PROP_DREAD_LORD(int skill_level)
	{
		// Lowest upcoming level found so far among the min-gated blocks; int.MaxValue means none
		// has qualified yet.
		int min = int.MaxValue;
		// Levels whose entries in new_descs will be output. Each KAR and SPR upcoming level is
		// added directly, and at most one gated level (min) is added at the end.
		List<int> keys = new List<int>();
		// Upcoming entries keyed by level. Dictionary.Add throws on a repeated key, so levels must
		// stay distinct. Gated levels never end in 0 or 5, so they cannot coincide with the KAR or
		// SPR levels.
		Dictionary<int, LPCValue> new_descs = new Dictionary<int, LPCValue>();

		LPCValue desc = LPCValueFactory.CreateArray();
		LPCValue desc_item;
		LPCValue desc_item_prop;
		int prop_parameter;
		int lv;

		// Tier index is (skill_level+4)/5, so amounts rise at levels 1, 6, 11, 16, 21 and 26.
		// Example: skill_level 7 gives index 2, amount 20.
		prop_parameter = new int[] { 0, 10, 20, 40, 60, 80, 100, 100, 100, 100, 100, 0 }[(skill_level + 4) / 5];
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAGICATTACK_2_PHYSICALDODGE));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			// "level" here is the level at which this property first unlocks, not the current
			// skill level.
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(1));
			desc.AsArray.Add(desc_item);
		}


		// Next threshold of the same 5-level step. Example: skill_level 7 gives 1 + 2*5 = 11.
		lv = 1 + (skill_level + 4) / 5 * 5;
		// This table holds the increase at that threshold, i.e. the difference between
		// neighbouring entries of the table above. Example: lv 11 gives index 3, 20, since the
		// amount goes from 20 to 40.
		prop_parameter = new int[] { 0, 10, 10, 20, 20, 20, 20, 0, 0, 0, 0, 0 }[(lv + 4) / 5];
		// Only an entry strictly below the current min is added. The cap 26 is the last level
		// where the amount still rises.
		if (lv <= 26 && lv < min && prop_parameter > 0)
		{
			min = lv;
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAGICATTACK_2_PHYSICALDODGE));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			new_descs.Add(lv, desc_item);
		}


		// Offset +3 shifts the thresholds to levels 2, 7, 12, 17, 22 and 27.
		prop_parameter = new int[] { 0, 10, 20, 40, 60, 80, 100, 100, 100, 100, 100, 0 }[(skill_level + 3) / 5];
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAGICATTACK_2_PHYSICALDODGE));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_2));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(2));
			desc.AsArray.Add(desc_item);
		}


		// Same increase table as the first upcoming block, indexed with the +3 offset so it lines
		// up with this block's thresholds.
		lv = 2 + (skill_level + 3) / 5 * 5;
		prop_parameter = new int[] { 0, 10, 10, 20, 20, 20, 20, 0, 0, 0, 0, 0 }[(lv + 3) / 5];
		if (lv <= 27 && lv < min && prop_parameter > 0)
		{
			min = lv;
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAGICATTACK_2_PHYSICALDODGE));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_2));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			new_descs.Add(lv, desc_item);
		}


		// Ten-level steps with offset +7, so amounts rise at levels 3, 13 and 23. Indexes 3 to 5
		// stay at 150.
		prop_parameter = new int[] { 0, 30, 80, 150, 150, 150, 0 }[(skill_level + 7) / 10];
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.WI_2_MAGICATTACK));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(3));
			desc.AsArray.Add(desc_item);
		}


		// Example: skill_level 5 gives index 1, so lv = 13 with an increase of 50 (30 to 80).
		lv = 3 + (skill_level + 7) / 10 * 10;
		prop_parameter = new int[] { 0, 30, 50, 70, 0, 0, 0 }[(lv + 7) / 10];
		if (lv <= 23 && lv < min && prop_parameter > 0)
		{
			min = lv;
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.WI_2_MAGICATTACK));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			new_descs.Add(lv, desc_item);
		}


		// Offset +6: amounts rise at levels 4, 14 and 24.
		prop_parameter = new int[] { 0, 30, 80, 150, 150, 150, 0 }[(skill_level + 6) / 10];
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.ST_2_MAGICATTACK));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_2));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(4));
			desc.AsArray.Add(desc_item);
		}


		// Example: skill_level 0 gives lv = 4 with increase 30. It loses to lv 1 from the first
		// block, which already set min.
		lv = 4 + (skill_level + 6) / 10 * 10;
		prop_parameter = new int[] { 0, 30, 50, 70, 0, 0, 0 }[(lv + 6) / 10];
		if (lv <= 24 && lv < min && prop_parameter > 0)
		{
			min = lv;
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.ST_2_MAGICATTACK));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_2));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			new_descs.Add(lv, desc_item);
		}


		// Offset +2: MAX_HP amounts rise at levels 8, 18 and 28.
		prop_parameter = new int[] { 0, 500, 1200, 2000, 2000, 2000, 0 }[(skill_level + 2) / 10];
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAX_HP));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(8));
			desc.AsArray.Add(desc_item);
		}


		// Example: skill_level 10 gives index 1 and lv 18, adding 700 (500 to 1200).
		lv = 8 + (skill_level + 2) / 10 * 10;
		prop_parameter = new int[] { 0, 500, 700, 800, 0, 0, 0 }[(lv + 2) / 10];
		if (lv <= 28 && lv < min && prop_parameter > 0)
		{
			min = lv;
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAX_HP));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			new_descs.Add(lv, desc_item);
		}


		// Offset +1: amounts rise at levels 9, 19 and 29.
		prop_parameter = new int[] { 0, 1000, 2400, 4000, 4000, 4000, 0 }[(skill_level + 1) / 10];
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAX_HP));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_2));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(9));
			desc.AsArray.Add(desc_item);
		}


		lv = 9 + (skill_level + 1) / 10 * 10;
		prop_parameter = new int[] { 0, 1000, 1400, 1600, 0, 0, 0 }[(lv + 1) / 10];
		if (lv <= 29 && lv < min && prop_parameter > 0)
		{
			min = lv;
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAX_HP));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_2));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			new_descs.Add(lv, desc_item);
		}


		// Evaluated left to right as (skill_level/30 * (skill_level%30+4)) / 5. The index is 0
		// below 30, then rises at 31, 36, 41 and 46. Example: 37 gives 11/5 = 2, amount 40.
		prop_parameter = new int[] { 0, 20, 40, 70, 100 }[skill_level / 30 * (skill_level % 30 + 4) / 5];
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAGICATTACK_2_PHYSICALDODGE));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_3));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(31));
			desc.AsArray.Add(desc_item);
		}


		// Below 30 this gives 31. Example: at skill_level 29 all lower tiers have passed their
		// caps, so lv 31 with 20 becomes min, and 32 and 33 then fail lv < min.
		lv = 31 + skill_level / 30 * (skill_level % 30 + 4) / 5 * 5;
		// Holds the increases 20, 20, 30 and 30. The last entry is 0 so nothing is added once all
		// four steps are earned.
		prop_parameter = new int[] { 20, 20, 30, 30, 0 }[skill_level / 30 * (skill_level % 30 + 4) / 5];
		if (lv <= 46 && lv < min && prop_parameter > 0)
		{
			min = lv;
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAGICATTACK_2_PHYSICALDODGE));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_3));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			new_descs.Add(lv, desc_item);
		}


		// Within each 5 levels past 30, r%5/2 adds 1 from remainder 2 and 2 at remainder 4. So the
		// index rises at 32, 34, 37, 39, 42, 44, 47 and 49. Example: 44 gives 14/5*2 + 4/2 = 6,
		// amount 6000.
		prop_parameter = new int[] { 0, 800, 1600, 2600, 3600, 4800, 6000, 7500, 9000 }[skill_level / 30 * (skill_level % 30 / 5 * 2 + skill_level % 30 % 5 / 2)];
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAX_HP));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_3));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(32));
			desc.AsArray.Add(desc_item);
		}


		// Uses the same index as the current amount. The table gives the next threshold directly.
		// The final 0 pairs with an increase of 0, so the check below rejects it.
		lv = new int[] { 32, 34, 37, 39, 42, 44, 47, 49, 0 }[skill_level / 30 * (skill_level % 30 / 5 * 2 + skill_level % 30 % 5 / 2)];
		prop_parameter = new int[] { 800, 800, 1000, 1000, 1200, 1200, 1500, 1500, 0 }[skill_level / 30 * (skill_level % 30 / 5 * 2 + skill_level % 30 % 5 / 2)];
		if (lv <= 49 && lv < min && prop_parameter > 0)
		{
			min = lv;
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAX_HP));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_3));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			new_descs.Add(lv, desc_item);
		}


		// Rises at 33, 38, 43 and 48. Example: 40 gives (10+2)/5 = 2, amount 1800.
		prop_parameter = new int[] { 0, 800, 1800, 3000, 4500 }[skill_level / 30 * (skill_level % 30 + 2) / 5];
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAX_MP));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_3));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(33));
			desc.AsArray.Add(desc_item);
		}


		// Example: skill_level 40 gives index 2, so lv = 43 with increase 1200 (1800 to 3000).
		lv = 33 + skill_level / 30 * (skill_level % 30 + 2) / 5 * 5;
		prop_parameter = new int[] { 800, 1000, 1200, 1500, 0 }[skill_level / 30 * (skill_level % 30 + 2) / 5];
		if (lv <= 48 && lv < min && prop_parameter > 0)
		{
			min = lv;
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyApplyType.MAX_MP));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_3));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			new_descs.Add(lv, desc_item);
		}


		// KAR gains 1 at levels 5, 15 and 25, up to 3.
		prop_parameter = System.Math.Min((skill_level + 5) / 10, 3);
		if (prop_parameter > 3)
		{
			prop_parameter = 3;
		}
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)ATTRIB.KAR));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(5));
			desc.AsArray.Add(desc_item);
		}


		// Not gated by min: the next KAR step goes straight into keys. Example: skill_level 12
		// gives 5 + 10 = 15. At 25 or above this is 35 and is skipped.
		lv = 5 + (skill_level + 5) / 10 * 10;
		if (lv <= 25)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)ATTRIB.KAR));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(1));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			keys.Add(lv);
			new_descs.Add(lv, desc_item);
		}


		// KAR under the second logic type gains 1 at 10, 20 and 30.
		prop_parameter = System.Math.Min(skill_level / 10, 3);
		if (prop_parameter > 3)
		{
			prop_parameter = 3;
		}
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)ATTRIB.KAR));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_2));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(10));
			desc.AsArray.Add(desc_item);
		}


		// Example: skill_level 0 gives 10 and skill_level 29 gives 30. From 30 up lv is 40 and
		// nothing is added.
		lv = 10 + skill_level / 10 * 10;
		if (lv <= 30)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)ATTRIB.KAR));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(1));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_2));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			keys.Add(lv);
			new_descs.Add(lv, desc_item);
		}


		// skill_level/35 is 0 below 35. From 35 to 49 the value is (skill_level-30)/5, giving 1, 2
		// or 3. At 50 it is 4 and is clamped to 3 below.
		prop_parameter = skill_level / 35 * (skill_level % 30 / 5);
		if (prop_parameter > 3)
		{
			prop_parameter = 3;
		}
		if (prop_parameter > 0)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)ATTRIB.KAR));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(prop_parameter));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_3));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(35));
			desc.AsArray.Add(desc_item);
		}


		// Reduces to 35 + (skill_level/35 * (skill_level%30/5)) * 5. It gives 35 below 35, 40 for
		// 35 to 39, 45 for 40 to 44, and 50 for 45 to 49, which the cap skips.
		lv = 35 + (35 + skill_level - 35) / 35 * (skill_level % 30 / 5) * 5;
		if (lv <= 45)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)ATTRIB.KAR));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(1));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_3));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			keys.Add(lv);
			new_descs.Add(lv, desc_item);
		}


		// SPR +1 is a single step earned at 50.
		if (skill_level >= 50)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)ATTRIB.SPR));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(1));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_3));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(50));
			desc.AsArray.Add(desc_item);
		}


		// Until 50 is reached, the SPR step at 50 is always listed as upcoming.
		lv = 50;
		if (skill_level < 50)
		{
			desc_item_prop = LPCValueFactory.CreateArray();
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)ATTRIB.SPR));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create(1));
			desc_item_prop.AsArray.Add(LPCValueFactory.Create((int)SkillPropertyLogicType.ADD_MOD_MULTIPLY_3));
			desc_item = LPCValueFactory.CreateMapping();
			desc_item.AsMapping.Add("prop", desc_item_prop);
			desc_item.AsMapping.Add("level", LPCValueFactory.Create(lv));
			keys.Add(lv);
			new_descs.Add(lv, desc_item);
		}


		// Only the winning gated level is output. Other gated candidates added earlier stay in
		// new_descs but are never read.
		if (min != int.MaxValue)
		{
			keys.Add(min);
		}
		// Example: skill_level 0 gives keys 5, 10, 35, 50 and min 1, which sort to 1, 5, 10, 35,
		// 50.
		keys.Sort();
		for (int i = 0; i < keys.Count; i++)
		{
			desc.AsArray.Add(new_descs[keys[i]]);
		}
		// The result is typed as object but is the LPCValue array built above.
		return desc;
	}
}
