/*
 * Builds property tables and scaled amounts from a level number and returns them as LPC arrays.
 * Two table builders take a skill level and return an array of mappings with "level" and "prop"
 * keys. In those tables, tier rows carry a code plus a value that grows with the levels past the
 * tier, or "?" before it is reached, and milestone rows are interleaved through a single pending
 * slot according to the current skill. Seven other methods clamp a level to 0–99 and return two
 * [code, amount] pairs. Most of them multiply the CALC_LEVEL_MAX_HP formula result for the user
 * level by a banded rate; one uses a flat 10 per level. The methods are static, keep no shared
 * state and can be called in any order.
 */
using UnityEngine;

using Logic.LPC;
using Logic;

public partial class ScriptM
{
     /// <summary>
     /// Returns the table rows for a skill level. Tier rows sit at levels 1, 6, 11, 16, 21, 26, 31
     /// and 36, and each holds a code plus either the amount earned at the current skill or "?"
     /// when the tier is not reached. Milestone rows at levels 10 through 40, in steps of 5, hold a
     /// five-element prop. A milestone row is kept only while the skill is below the next
     /// milestone's level, so at most one passed milestone shows. The level 40 row is always
     /// present.
     /// </summary>
     private static object CALC_GODDESS_DESIRE_PROP(int skill_level)
	{
		LPCValue pending = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray rows = result.AsArray;
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2866));
		// The test is strict, so a skill of 0 or any negative skill yields the "?" string in place
		// of a number, and the prop array then mixes an int code with a string. At skill 3 the
		// value is 3 * 40 = 120.
		if (skill_level > 0)
		{
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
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
		prop.AsArray.Add(LPCValueFactory.Create(527));
		// Each tier value counts only the levels beyond the tier's threshold. Skill 8 gives (8 -
		// 5) * 20 = 60, while skill 5 still shows "?".
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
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
		// Every milestone row from 10 to 40 has the same four leading entries and a last entry
		// that rises by one per milestone, starting at 1 here.
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22162));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		row.AsMapping.Add("level", LPCValueFactory.Create(10));
		row.AsMapping.Add("prop", prop);
		pending = row;
		// Milestone rows are held in pending and placed by the current skill level. If the milestone
		// is not yet passed, it goes before the next tier row. If it is passed, it waits and goes
		// after that row. For example, skill 12 gives the order level 11 row, then the level 10
		// milestone.
		if (skill_level < 11 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		// Skill 12 gives (12 - 10) * 30 = 60 for this tier.
		if (skill_level > 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(11));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		// This only places a milestone still held from level 10. From skill 15 upward it is not
		// added here, and the assignment of the level 15 milestone to pending replaces it, so it
		// leaves the table.
		if (skill_level < 15 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22162));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		row.AsMapping.Add("level", LPCValueFactory.Create(15));
		row.AsMapping.Add("prop", prop);
		// Assigning pending here replaces any milestone not yet placed, so at most one pending
		// milestone carries forward at a time.
		pending = row;
		// At exactly skill 15 the level 15 milestone is placed here, ahead of the level 16 tier
		// row. At skills 16 to 19 it stays pending and is placed after that row instead.
		if (skill_level < 16 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2795));
		if (skill_level > 15)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(16));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		// This places a level 15 milestone still held from the check above. From skill 20 upward
		// it is skipped, and the next assignment to pending drops it.
		if (skill_level < 20 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22162));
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
		prop.AsArray.Add(LPCValueFactory.Create(495));
		if (skill_level > 20)
		{
			// Skill 24 gives (24 - 20) * 30 = 120 for this tier.
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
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
		prop.AsArray.Add(LPCValueFactory.Create(22162));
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
		prop.AsArray.Add(LPCValueFactory.Create(520));
		if (skill_level > 25)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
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
		prop.AsArray.Add(LPCValueFactory.Create(22162));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(5));
		row.AsMapping.Add("level", LPCValueFactory.Create(30));
		row.AsMapping.Add("prop", prop);
		pending = row;
		if (skill_level < 31 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2812));
		if (skill_level > 30)
		{
			// This tier scales by 300 per level past 30 rather than 30, so skill 32 gives 600.
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 300));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(31));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		if (skill_level < 35 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22162));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(6));
		row.AsMapping.Add("level", LPCValueFactory.Create(35));
		row.AsMapping.Add("prop", prop);
		pending = row;
		if (skill_level < 36 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2997));
		if (skill_level > 35)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(36));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		// From skill 40 upward the level 35 milestone fails both of its checks and is never added,
		// because the level 40 row below is appended directly without going through pending.
		if (skill_level < 40 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22162));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(7));
		row.AsMapping.Add("level", LPCValueFactory.Create(40));
		row.AsMapping.Add("prop", prop);
		// The level 40 milestone skips the pending checks, so it is the final row whatever the
		// skill. At skill 0 every milestone comes before its next tier row, which gives 15 rows: 8
		// tier rows and 7 milestones.
		rows.Add(row);
		return result;
	}

	/// <summary>
	/// Returns two [code, amount] pairs whose amounts are shares of the CALC_LEVEL_MAX_HP formula
	/// result for user_level. The shares come from two banded rates, and the second grows faster
	/// than the first.
	/// </summary>
	private static object CALC_GODS_ASYLUM(int level, int user_level)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		// The formula receives user_level as given; only level is clamped.
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		// level is clamped to 0–99 before the band arithmetic, so out-of-range input is treated as
		// the nearest end and the last band never counts more than 19 levels.
		level = Mathf.Min(99, Mathf.Max(0, level));
		// The rate is piecewise linear. Levels 1–20 add 0.0012 each, 21–40 add 0.0015, 41–60 add
		// 0.0018, 61–80 add 0.0021 and 81–99 add 0.0024. Level 45 gives 0.0012*20 + 0.0015*20 +
		// 0.0018*5 = 0.063, and level 99 reaches 0.1776.
		float firstRate = 0.0012f * (float)Mathf.Min(20, level) + 0.0015f * (float)Mathf.Min(20, Mathf.Max(level - 20, 0)) + 0.0018f * (float)Mathf.Min(20, Mathf.Max(level - 40, 0)) + 0.0021f * (float)Mathf.Min(20, Mathf.Max(level - 60, 0)) + 0.0024f * (float)Mathf.Min(19, Mathf.Max(level - 80, 0));
		// This uses the same bands with steeper steps, from 0.0015 up to 0.0035 per level, so
		// level 99 reaches 0.2465.
		float secondRate = 0.0015f * (float)Mathf.Min(20, level) + 0.002f * (float)Mathf.Min(20, Mathf.Max(level - 20, 0)) + 0.0025f * (float)Mathf.Min(20, Mathf.Max(level - 40, 0)) + 0.003f * (float)Mathf.Min(20, Mathf.Max(level - 60, 0)) + 0.0035f * (float)Mathf.Min(19, Mathf.Max(level - 80, 0));
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2977));
		// The int cast drops the fraction, so a formula result of 10000 at level 45 gives 630. Any
		// product below 1 becomes 0.
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * firstRate)));
		result.AsArray.Add(pair);
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2980));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * secondRate)));
		result.AsArray.Add(pair);
		return result;
	}

	/// <summary>
	/// Returns two pairs that carry the same flat amount of 10 per clamped level, without the HP
	/// formula.
	/// </summary>
	private static object CALC_GODS_EDGE(int level, int user_level)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		level = Mathf.Min(99, Mathf.Max(0, level));
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(4040));
		// Level 99 or higher yields 990, and a negative level yields 0.
		pair.AsArray.Add(LPCValueFactory.Create(10 * level));
		result.AsArray.Add(pair);
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(4041));
		pair.AsArray.Add(LPCValueFactory.Create(10 * level));
		result.AsArray.Add(pair);
		return result;
	}

	/// <summary>
	/// Works like the other banded methods, but the first pair uses the 0.0015-to-0.0035 scale and
	/// the second uses the gentler 0.0009-to-0.0021 scale.
	/// </summary>
	private static object CALC_GODS_ELEMENTS_SURROUND(int level, int user_level)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		level = Mathf.Min(99, Mathf.Max(0, level));
		float firstRate = 0.0015f * (float)Mathf.Min(20, level) + 0.002f * (float)Mathf.Min(20, Mathf.Max(level - 20, 0)) + 0.0025f * (float)Mathf.Min(20, Mathf.Max(level - 40, 0)) + 0.003f * (float)Mathf.Min(20, Mathf.Max(level - 60, 0)) + 0.0035f * (float)Mathf.Min(19, Mathf.Max(level - 80, 0));
		// At level 50 this gives 0.0009*20 + 0.0012*20 + 0.0015*10 = 0.057, against 0.095 for the
		// first rate.
		float secondRate = 0.0009f * (float)Mathf.Min(20, level) + 0.0012f * (float)Mathf.Min(20, Mathf.Max(level - 20, 0)) + 0.0015f * (float)Mathf.Min(20, Mathf.Max(level - 40, 0)) + 0.0018f * (float)Mathf.Min(20, Mathf.Max(level - 60, 0)) + 0.0021f * (float)Mathf.Min(19, Mathf.Max(level - 80, 0));
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(26));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * firstRate)));
		result.AsArray.Add(pair);
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(563));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * secondRate)));
		result.AsArray.Add(pair);
		return result;
	}

	/// <summary>
	/// One rate serves both pairs, so the two amounts are always equal. At level 20 each is 0.0015
	/// * 20 = 3% of the formula result.
	/// </summary>
	private static object CALC_GODS_HOLY_RADIANCE(int level, int user_level)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		level = Mathf.Min(99, Mathf.Max(0, level));
		float rate = 0.0015f * (float)Mathf.Min(20, level) + 0.002f * (float)Mathf.Min(20, Mathf.Max(level - 20, 0)) + 0.0025f * (float)Mathf.Min(20, Mathf.Max(level - 40, 0)) + 0.003f * (float)Mathf.Min(20, Mathf.Max(level - 60, 0)) + 0.0035f * (float)Mathf.Min(19, Mathf.Max(level - 80, 0));
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2768));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * rate)));
		result.AsArray.Add(pair);
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2979));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * rate)));
		result.AsArray.Add(pair);
		return result;
	}

	/// <summary>
	/// Has the same single-rate shape on the 0.0009-to-0.0021 scale. Level 99 reaches 0.1479, so
	/// both amounts are about 14.8% of the formula result.
	/// </summary>
	private static object CALC_GODS_HOPE_SOURCE(int level, int user_level)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		level = Mathf.Min(99, Mathf.Max(0, level));
		float rate = 0.0009f * (float)Mathf.Min(20, level) + 0.0012f * (float)Mathf.Min(20, Mathf.Max(level - 20, 0)) + 0.0015f * (float)Mathf.Min(20, Mathf.Max(level - 40, 0)) + 0.0018f * (float)Mathf.Min(20, Mathf.Max(level - 60, 0)) + 0.0021f * (float)Mathf.Min(19, Mathf.Max(level - 80, 0));
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2790));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * rate)));
		result.AsArray.Add(pair);
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(528));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * rate)));
		result.AsArray.Add(pair);
		return result;
	}

	/// <summary>
	/// Pairs the 0.0015-to-0.0035 scale for the first amount with the 0.0009-to-0.0021 scale for
	/// the second, the same pairing as the method that emits codes 26 and 563.
	/// </summary>
	private static object CALC_GODS_IMPRINT(int level, int user_level)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		level = Mathf.Min(99, Mathf.Max(0, level));
		float firstRate = 0.0015f * (float)Mathf.Min(20, level) + 0.002f * (float)Mathf.Min(20, Mathf.Max(level - 20, 0)) + 0.0025f * (float)Mathf.Min(20, Mathf.Max(level - 40, 0)) + 0.003f * (float)Mathf.Min(20, Mathf.Max(level - 60, 0)) + 0.0035f * (float)Mathf.Min(19, Mathf.Max(level - 80, 0));
		float secondRate = 0.0009f * (float)Mathf.Min(20, level) + 0.0012f * (float)Mathf.Min(20, Mathf.Max(level - 20, 0)) + 0.0015f * (float)Mathf.Min(20, Mathf.Max(level - 40, 0)) + 0.0018f * (float)Mathf.Min(20, Mathf.Max(level - 60, 0)) + 0.0021f * (float)Mathf.Min(19, Mathf.Max(level - 80, 0));
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(25));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * firstRate)));
		result.AsArray.Add(pair);
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(521));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * secondRate)));
		result.AsArray.Add(pair);
		return result;
	}

	/// <summary>
	/// Uses a single rate on the 0.0015-to-0.0035 scale, copied into both pairs. It shares its
	/// second code with the method that follows and differs only in its first code.
	/// </summary>
	private static object CALC_GODS_ORDER_PROTECT(int level, int user_level)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		level = Mathf.Min(99, Mathf.Max(0, level));
		float rate = 0.0015f * (float)Mathf.Min(20, level) + 0.002f * (float)Mathf.Min(20, Mathf.Max(level - 20, 0)) + 0.0025f * (float)Mathf.Min(20, Mathf.Max(level - 40, 0)) + 0.003f * (float)Mathf.Min(20, Mathf.Max(level - 60, 0)) + 0.0035f * (float)Mathf.Min(19, Mathf.Max(level - 80, 0));
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(10));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * rate)));
		result.AsArray.Add(pair);
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2978));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * rate)));
		result.AsArray.Add(pair);
		return result;
	}

	/// <summary>
	/// Uses the same arithmetic as the method above; only the first pair's code differs.
	/// </summary>
	private static object CALC_GODS_WINGS_OF_LIGHT(int level, int user_level)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		level = Mathf.Min(99, Mathf.Max(0, level));
		float rate = 0.0015f * (float)Mathf.Min(20, level) + 0.002f * (float)Mathf.Min(20, Mathf.Max(level - 20, 0)) + 0.0025f * (float)Mathf.Min(20, Mathf.Max(level - 40, 0)) + 0.003f * (float)Mathf.Min(20, Mathf.Max(level - 60, 0)) + 0.0035f * (float)Mathf.Min(19, Mathf.Max(level - 80, 0));
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(13));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * rate)));
		result.AsArray.Add(pair);
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2978));
		pair.AsArray.Add(LPCValueFactory.Create((int)((float)maxHp * rate)));
		result.AsArray.Add(pair);
		return result;
	}

	/// <summary>
	/// Builds the same kind of row table on a shorter ladder: tier rows at levels 1, 6, 11, 16, 21
	/// and 26, and milestone rows at 10 through 30 whose last prop entry counts from 1 to 5. The
	/// level 30 milestone is appended directly as the final row.
	/// </summary>
	private static object CALC_GOD_FRUIT_PROP(int skill_level)
	{
		LPCValue pending = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray rows = result.AsArray;
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(10));
		if (skill_level > 0)
		{
			// Skill 4 gives 4 * 50 = 200 here, and zero or negative skill gives "?".
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 50));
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
		prop.AsArray.Add(LPCValueFactory.Create(3));
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 40));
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
		prop.AsArray.Add(LPCValueFactory.Create(22216));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		row.AsMapping.Add("level", LPCValueFactory.Create(10));
		row.AsMapping.Add("prop", prop);
		pending = row;
		// Placement follows the same pending rules as the longer table. A milestone comes before
		// the next tier row until it is passed, then comes after that row while the skill is below
		// the next milestone's level.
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
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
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
		prop.AsArray.Add(LPCValueFactory.Create(22216));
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
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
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
		prop.AsArray.Add(LPCValueFactory.Create(22216));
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
		if (skill_level > 20)
		{
			// The tiers at 21 and 26 scale by 100 per level past the threshold, so skill 23 gives
			// 300 here.
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 100));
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
		prop.AsArray.Add(LPCValueFactory.Create(22216));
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
		prop.AsArray.Add(LPCValueFactory.Create(2787));
		if (skill_level > 25)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 100));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		row.AsMapping.Add("level", LPCValueFactory.Create(26));
		row.AsMapping.Add("prop", prop);
		rows.Add(row);
		// At skill 30 or more the level 25 milestone is dropped, because nothing after this point
		// reads pending. Skill 27, for instance, yields the tier rows from 1 to 26, then the level
		// 25 milestone, then the level 30 row.
		if (skill_level < 30 && pending != null)
		{
			rows.Add(pending);
			pending = null;
		}
		prop = LPCValueFactory.CreateArray();
		row = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22216));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(5));
		row.AsMapping.Add("level", LPCValueFactory.Create(30));
		row.AsMapping.Add("prop", prop);
		// This row is appended without a pending check, so it closes the table at every skill
		// level.
		rows.Add(row);
		return result;
	}
}
