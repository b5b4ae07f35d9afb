/*
 * Static helpers on ScriptM build display tables and numbers for skills, a talent description and
 * equipment identification. The talent and skill methods build LPC arrays of mappings through
 * LPCValueFactory, and callers read them as rows. In the skill tables, each row holds either a
 * number or the string "?", depending on whether skill_level has passed that row's level. The
 * identify methods read the equipment's "color" and "equip_type" through Property.Query<int>.
 * CALC_IDENTIFY_EQUIP_COST combines the weight from CALC_IDENTIFY_EQUIP_COST_COLOR with a level
 * value and EquipM bind information. No method keeps state between calls; each builds its return
 * value anew and returns it as object.
 */
using System;
using System.IO;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Returns an array of seven mappings, each with an int "percent" and a string "content", in
	/// rising percent order 10, 25, 40, 55, 70, 85, 99. The percent, content and tier locals are
	/// reused, but a new mapping is created each time, so no two rows share a mapping. The
	/// string.Format calls get no arguments: escaped braces in the L text are unescaped, and any
	/// {n} placeholder would throw FormatException.
	/// </summary>
	private static object CALC_HUMAN_TALENT_DESC()
	{
		LPCValue result = LPCValueFactory.CreateArray();
		int percent = 10;
		string content = L.CALC_HUMAN_TALENT_DESC_1;
		LPCValue tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(percent));
		tier.AsMapping.Add("content", LPCValueFactory.Create(content));
		result.AsArray.Add(tier);
		percent = 25;
		content = string.Format(L.CALC_HUMAN_TALENT_DESC_2);
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(percent));
		tier.AsMapping.Add("content", LPCValueFactory.Create(content));
		result.AsArray.Add(tier);
		percent = 40;
		content = L.CALC_HUMAN_TALENT_DESC_3;
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(percent));
		tier.AsMapping.Add("content", LPCValueFactory.Create(content));
		result.AsArray.Add(tier);
		percent = 55;
		content = string.Format(L.CALC_HUMAN_TALENT_DESC_4);
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(percent));
		tier.AsMapping.Add("content", LPCValueFactory.Create(content));
		result.AsArray.Add(tier);
		percent = 70;
		content = L.CALC_HUMAN_TALENT_DESC_5;
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(percent));
		tier.AsMapping.Add("content", LPCValueFactory.Create(content));
		result.AsArray.Add(tier);
		percent = 85;
		content = string.Format(L.CALC_HUMAN_TALENT_DESC_6);
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(percent));
		tier.AsMapping.Add("content", LPCValueFactory.Create(content));
		result.AsArray.Add(tier);
		percent = 99;
		content = L.CALC_HUMAN_TALENT_DESC_7;
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(percent));
		tier.AsMapping.Add("content", LPCValueFactory.Create(content));
		result.AsArray.Add(tier);
		return result;
	}

	/// <summary>
	/// Builds rows for levels 1, 6, 10, 11 and 15, each a mapping with "level" and a "prop" array.
	/// The 1, 6 and 11 rows pair a first constant with a value scaled by how far skill_level is
	/// past the row's level minus one, or "?" before that. The 10 and 15 rows hold five constants.
	/// </summary>
	private static object CALC_HUNTER_PROP(int skill_level)
	{
		// pending holds the level-10 row while its insertion is deferred, so that row can be placed
		// after the level-11 row once skill_level passes 10.
		LPCValue pending = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray rows = result.AsArray;
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(10));
		// Level-1 value: skill_level 4 gives 4*30 = 120. Because the test is > 0, a skill_level of
		// 0 or below gives the string "?", so the second prop element is an int or a string
		// depending on the call.
		if (skill_level > 0)
		{
			prop.AsArray.Add(LPCValueFactory.Create(skill_level*30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(1));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(25));
		// The level-6 value starts counting at skill_level 6: 8 gives (8-5)*30 = 90, while 5 still
		// gives "?".
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-5)*30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(6));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		// These five constants match the level-15 row except for the last element, which is 1 here
		// and 2 there.
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22008));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		row.AsMapping.Add("level", LPCValueFactory.Create(10));
		row.AsMapping.Add("prop", prop);
		// Traced row order: skill_level 10 gives 1, 6, 10, 11, 15. skill_level 12 parks this row
		// and gives 1, 6, 11, 10, 15. skill_level 15 or more leaves it in pending past the last
		// check, so it does not appear and the list is 1, 6, 11, 15.
		if (skill_level <= 10)
		{
			rows.Add(row);
		}
		else
		{
			pending = row;
		}
		// pending is only set when skill_level exceeds 10, so this branch never adds anything.
		if (skill_level < 11 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2977));
		// The level-11 value grows by 15 per level: skill_level 13 gives (13-10)*15 = 45.
		if (skill_level > 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-10)*15));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}

		row.AsMapping.Add("level", LPCValueFactory.Create(11));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		// Releases the parked level-10 row right after the level-11 row; this happens only for
		// skill_level 11 through 14.
		if (skill_level < 15 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22008));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		row.AsMapping.Add("level", LPCValueFactory.Create(15));
		row.AsMapping.Add("prop", prop);
		// The level-15 row is added with no condition, so it is present and last for any
		// skill_level.
		rows.Add(row);
		return result;
	}

	/// <summary>
	/// Returns skill_level*10 as a boxed int with no bounds applied, for example 7 gives 70 and a
	/// negative level gives a negative result.
	/// </summary>
	private static object CALC_HUNTER_UPGRADE_REQUEST(int skill_level, int rarity)
	{
		return skill_level*10;
	}

	/// <summary>
	/// Builds scaled rows at levels 1, 6, 11, 16, 21 and 26, and milestone rows at 10, 15, 20, 25
	/// and 30. Each scaled row holds "?" until skill_level exceeds its level minus one, then a
	/// per-level step of 30, 40, 30, 50, 80 and 30 in row order. The milestone rows share four
	/// constants, and their last element counts 1 through 5.
	/// </summary>
	private static object CALC_ICE_DRAGON_PROP(int skill_level)
	{
		LPCValue pending = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray rows = result.AsArray;
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2773));
		if (skill_level > 0)
		{
			prop.AsArray.Add(LPCValueFactory.Create(skill_level*30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(1));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		// Example for the level-6 row: skill_level 8 gives (8-5)*40 = 120.
		prop.AsArray.Add(LPCValueFactory.Create(26));
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-5)*40));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(6));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22086));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		row.AsMapping.Add("level", LPCValueFactory.Create(10));
		row.AsMapping.Add("prop", prop);
		// Each milestone row is parked in pending and added immediately only while skill_level is
		// below the next scaled row's unlock level. Otherwise it is placed after that scaled row,
		// provided skill_level is still below the following milestone.
		pending = row;
		// Example for skill_level 17: the level-10 row is parked here and fails the < 15 check. It
		// is then overwritten when pending takes the level-15 row, so it is dropped. The level-15
		// row is released after level 16, giving 1, 6, 11, 16, 15, 20, 21, 25, 26, 30.
		if (skill_level < 11 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		if (skill_level > 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-10)*30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}

		row.AsMapping.Add("level", LPCValueFactory.Create(11));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		if (skill_level < 15 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22086));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		row.AsMapping.Add("level", LPCValueFactory.Create(15));
		row.AsMapping.Add("prop", prop);
		// Assigning pending here replaces any earlier milestone row still held in it.
		pending = row;
		// The level-15 row goes in before the level-16 row only when skill_level is 15 or less;
		// for 16 through 19 it is released after the level-16 row instead.
		if (skill_level < 16 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2994));
		if (skill_level > 15)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-15)*50));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}

		row.AsMapping.Add("level", LPCValueFactory.Create(16));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		if (skill_level < 20 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22086));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		row.AsMapping.Add("level", LPCValueFactory.Create(20));
		row.AsMapping.Add("prop", prop);
		pending = row;
		if (skill_level < 21 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(3));
		// The level-21 step is the largest in this table: skill_level 23 gives (23-20)*80 = 240.
		if (skill_level > 20)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-20)*80));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}

		row.AsMapping.Add("level", LPCValueFactory.Create(21));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		if (skill_level < 25 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22086));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(4));
		row.AsMapping.Add("level", LPCValueFactory.Create(25));
		row.AsMapping.Add("prop", prop);
		pending = row;
		if (skill_level < 26 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2866));
		if (skill_level > 25)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-25)*30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}

		row.AsMapping.Add("level", LPCValueFactory.Create(26));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		if (skill_level < 30 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22086));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(5));
		row.AsMapping.Add("level", LPCValueFactory.Create(30));
		row.AsMapping.Add("prop", prop);
		// Unlike the earlier milestones, the level-30 row is added directly, so it is always
		// present and always last.
		rows.Add(row);
		return result;
	}

	/// <summary>
	/// Uses the same parking scheme as the ice dragon table, with scaled rows at 1, 6, 11, 16 and
	/// 21 (steps 40, 40, 30, 30, 40) and milestones at 10, 15, 20 and 25, whose last element runs 1
	/// through 4. Each parked milestone is added before the next scaled row when skill_level is at
	/// most the milestone's level. It comes after that row when skill_level is up to four above,
	/// and is dropped once skill_level reaches the next milestone. The level-25 row is added
	/// directly as the final row.
	/// </summary>
	private static object CALC_ICE_GIANT_PROP(int skill_level)
	{
		LPCValue pending = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray rows = result.AsArray;
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(10));
		if (skill_level > 0)
		{
			prop.AsArray.Add(LPCValueFactory.Create(skill_level*40));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(1));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2768));
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-5)*40));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(6));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22132));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		row.AsMapping.Add("level", LPCValueFactory.Create(10));
		row.AsMapping.Add("prop", prop);
		pending = row;
		// Example for skill_level 25: rows 10, 15 and 20 are each parked and then replaced or left
		// unreleased, giving 1, 6, 11, 16, 21, 25.
		if (skill_level < 11 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2977));
		if (skill_level > 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-10)*30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}

		row.AsMapping.Add("level", LPCValueFactory.Create(11));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		if (skill_level < 15 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22132));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		row.AsMapping.Add("level", LPCValueFactory.Create(15));
		row.AsMapping.Add("prop", prop);
		pending = row;
		if (skill_level < 16 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2796));
		if (skill_level > 15)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-15)*30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}

		row.AsMapping.Add("level", LPCValueFactory.Create(16));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		if (skill_level < 20 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22132));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		row.AsMapping.Add("level", LPCValueFactory.Create(20));
		row.AsMapping.Add("prop", prop);
		pending = row;
		if (skill_level < 21 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2979));
		if (skill_level > 20)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-20)*40));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}

		row.AsMapping.Add("level", LPCValueFactory.Create(21));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		if (skill_level < 25 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22132));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(4));
		row.AsMapping.Add("level", LPCValueFactory.Create(25));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		return result;
	}

	/// <summary>
	/// Uses the same scheme with scaled rows at 1, 6, 11 and 16 (steps 50, 30, 30, 50), parked
	/// milestones at 10 and 15, and a level-20 milestone row added directly as the last row. The
	/// milestones' last elements run 1 through 3.
	/// </summary>
	private static object CALC_ICE_SHOOTER_PROP(int skill_level)
	{
		LPCValue pending = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray rows = result.AsArray;
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(25));
		if (skill_level > 0)
		{
			prop.AsArray.Add(LPCValueFactory.Create(skill_level*50));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(1));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2865));
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-5)*30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(6));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22104));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		row.AsMapping.Add("level", LPCValueFactory.Create(10));
		row.AsMapping.Add("prop", prop);
		pending = row;
		if (skill_level < 11 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(495));
		if (skill_level > 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-10)*30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}

		row.AsMapping.Add("level", LPCValueFactory.Create(11));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		// Example for skill_level 14: the level-10 row is released here, after level 11, giving 1,
		// 6, 11, 10, 15, 16, 20.
		if (skill_level < 15 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22104));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		row.AsMapping.Add("level", LPCValueFactory.Create(15));
		row.AsMapping.Add("prop", prop);
		pending = row;
		if (skill_level < 16 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2773));
		if (skill_level > 15)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level-15)*50));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}

		row.AsMapping.Add("level", LPCValueFactory.Create(16));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		if (skill_level < 20 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22104));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		row.AsMapping.Add("level", LPCValueFactory.Create(20));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		return result;
	}

	/// <summary>
	/// Maps the equipment's "color" and a level band to a number. The bands are level 1 alone, then
	/// 2 to 10, 11 to 20, and so on in steps of ten up to 111 to 120. Colors 194, 195 and the pair
	/// 196/197 each have their own value per band, which never falls from one band to the next. Any
	/// other color, and any level of 0 or below or above 120, returns 0. Example: level 25 lies in
	/// 21 to 30, so color 195 gives 30 and color 197 gives 40.
	/// </summary>
	private static object CALC_IDENTIFY_EQUIP_COLOR(Property equip, int level)
	{
		int color = equip.Query<int>("color");
		int result = 0;
		if (level == 1)
		{
			switch (color)
			{
			case 194:
				result += 5;
				break;
			case 195:
				result += 5;
				break;
			case 196:
			case 197:
				result += 10;
				break;
			default:
				break;
			}
		}
		else if (1 < level && level <= 10)
		{
			switch (color)
			{
			case 194:
				result += 5;
				break;
			case 195:
				result += 10;
				break;
			case 196:
			case 197:
				result += 20;
				break;
			default:
				break;
			}
		}
		else if (10 < level && level <= 20)
		{
			switch (color)
			{
			case 194:
				result += 10;
				break;
			case 195:
				result += 20;
				break;
			case 196:
			case 197:
				result += 30;
				break;
			default:
				break;
			}
		}
		else if (20 < level && level <= 30)
		{
			switch (color)
			{
			case 194:
				result += 20;
				break;
			case 195:
				result += 30;
				break;
			case 196:
			case 197:
				result += 40;
				break;
			default:
				break;
			}
		}
		else if (30 < level && level <= 40)
		{
			switch (color)
			{
			case 194:
				result += 30;
				break;
			case 195:
				result += 40;
				break;
			case 196:
			case 197:
				result += 60;
				break;
			default:
				break;
			}
		}
		else if (40 < level && level <= 50)
		{
			switch (color)
			{
			case 194:
				result += 40;
				break;
			case 195:
				result += 60;
				break;
			case 196:
			case 197:
				result += 80;
				break;
			default:
				break;
			}
		}
		else if (50 < level && level <= 60)
		{
			switch (color)
			{
			case 194:
				result += 60;
				break;
			case 195:
				result += 80;
				break;
			case 196:
			case 197:
				result += 100;
				break;
			default:
				break;
			}
		}
		else if (60 < level && level <= 70)
		{
			switch (color)
			{
			case 194:
				result += 80;
				break;
			case 195:
				result += 100;
				break;
			case 196:
			case 197:
				result += 120;
				break;
			default:
				break;
			}
		}
		else if (70 < level && level <= 80)
		{
			switch (color)
			{
			case 194:
				result += 100;
				break;
			case 195:
				result += 120;
				break;
			case 196:
			case 197:
				result += 150;
				break;
			default:
				break;
			}
		}
		else if (80 < level && level <= 90)
		{
			switch (color)
			{
			case 194:
				result += 120;
				break;
			case 195:
				result += 150;
				break;
			case 196:
			case 197:
				result += 180;
				break;
			default:
				break;
			}
		}
		else if (90 < level && level <= 100)
		{
			switch (color)
			{
			case 194:
				result += 150;
				break;
			case 195:
				result += 180;
				break;
			case 196:
			case 197:
				result += 210;
				break;
			default:
				break;
			}
		}
		else if (100 < level && level <= 110)
		{
			switch (color)
			{
			case 194:
				result += 180;
				break;
			case 195:
				result += 210;
				break;
			case 196:
			case 197:
				result += 240;
				break;
			default:
				break;
			}
		}
		else if (110 < level && level <= 120)
		{
			switch (color)
			{
			case 194:
				result += 210;
				break;
			case 195:
				result += 240;
				break;
			case 196:
			case 197:
				result += 270;
				break;
			default:
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Computes an identification cost from a level value, a color weight and the equipment's bind
	/// string. A non-null v halves the cost, and costs of 30 or more then get a rounding step. For
	/// index 1 or 2 without v, the cost is finally multiplied by 2000. A color weight of 0 makes
	/// every result 0.
	/// </summary>
	private static object CALC_IDENTIFY_EQUIP_COST(Property equip, int index, LPCValue v)
	{
		// The (int) casts unbox the returned objects, so both helpers must hand back a boxed int
		// or the cast throws. Convert.ToInt32 on the int then returns the same value.
		int level = System.Convert.ToInt32((int)CALC_IDENTIFY_EQUIP_COST_LEVEL(equip));

		int color = System.Convert.ToInt32((int)CALC_IDENTIFY_EQUIP_COST_COLOR(equip));

		int equip_type = equip.Query<int>("equip_type");
		
		// Only the first element of the returned array is compared below; an empty array would
		// make info[0] throw IndexOutOfRangeException.
		string[] info = EquipM.GetBindInfo(equip_type);
		string bindInfo = info[0];


		int result = 0;
		// Integer arithmetic runs left to right and truncates at each division. With color 45 and
		// level 40, a listed bind string gives 1800*3 = 5400, /4 = 1350, /100 = 13; any other
		// gives 1800/2/100 = 9.
		if (index == 0)
		{
			if ("0-0-0" == bindInfo || "0-0-2" == bindInfo || "0-0-3" == bindInfo)
				result = System.Convert.ToInt32(color*level*3/4/100);
			else
				result = System.Convert.ToInt32(color*level/2/100);
		}
		else
		{
			// For a nonzero index the cost scales with it: color 45, level 40 and index 1 give
			// 2700/100 = 27 for a listed bind string, and 1800/100 = 18 otherwise.
			if ("0-0-0" == bindInfo || "0-0-2" == bindInfo || "0-0-3" == bindInfo)
				result = System.Convert.ToInt32(color*level*3/2*index/100);
			else
				result = System.Convert.ToInt32(color*level*index/100);
		}

		// Halving truncates, so 27 becomes 13. Because v is tested again below, a non-null v also
		// skips the 2000 multiplier.
		if (null != v)
			result /= 2;

		// Costs of 30 or more are rounded up to the next multiple of ten and then reduced by 2. So
		// 31 becomes 40-2 = 38 and 45 becomes 48, while 30, already a multiple, becomes 28.
		if (30 <= result)
			result = System.Convert.ToInt32((int)((int)(System.Math.Ceiling(result/10.0f) * 10)-2));

		// The multiplier is applied after rounding: the earlier 27 returns 54000 when v is null,
		// while the same call with v returns 13.
		if ((index == 1 || index == 2) && null == v)
			return result*2000;

		return result;
	}

	/// <summary>
	/// Gives the weight the cost formula uses for each color: 194 gives 30, 195 gives 45, 196 and
	/// 197 give 60, and any other color gives 0.
	/// </summary>
	private static object CALC_IDENTIFY_EQUIP_COST_COLOR(Property equip)
	{
		int color = equip.Query<int>("color");
		int result = 0;
		switch (color)
		{
		case 194:
			result += 30;
			break;
		case 195:
			result += 45;
			break;
		case 196:
		case 197:
			result += 60;
			break;
		default:
			break;
		}
		return result;
	}
}
