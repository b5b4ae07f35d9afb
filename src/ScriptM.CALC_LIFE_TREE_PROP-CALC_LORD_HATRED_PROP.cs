/*
 * Builds, for four skills, a list that pairs skill-level thresholds with either a stat bonus or a
 * reward, as an LPC array of mappings each holding "level" and "prop". Stat entries hold a number
 * and a bonus computed from skill_level once it reaches the entry's level, and the string "?"
 * before that. Reward entries hold five numbers and come every five levels from 10; a local named
 * pendingReward holds the latest one until it is placed. It is placed before the next stat entry
 * when skill_level has not passed its level, and after that entry when it has. Each method's last
 * reward is appended without any check. The methods share no state, and each call builds new
 * values.
 */
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Covers levels 1 to 30: stat entries at 1, 6, 11, 16, 21 and 26, and reward entries at 10,
	/// 15, 20, 25 and 30. With skill_level 0 or below, every stat holds "?" and each reward is
	/// added as soon as it is built, so the list runs in plain level order. Each bonus is its rate
	/// times the number of levels reached counting from the entry's own level; for example
	/// skill_level 8 gives (8 - 5) * 40 = 120 at level 6.
	/// </summary>
	private static object CALC_LIFE_TREE_PROP(int skill_level)
	{
		// Holds the latest reward entry until it is placed in entries. Each reward check adds it
		// at most once and then clears it. Building the next reward overwrites it, so a reward
		// still held at that point never reaches the list. A non-final reward at level L therefore
		// appears only while skill_level is below L + 5.
		LPCValue pendingReward = null;
		// result is what the method returns, and entries is its array view; every entry is
		// appended to entries, so the list order is insertion order.
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray entries = result.AsArray;
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		// A stat prop always has two values: a fixed number for that entry, then the bonus or "?".
		prop.AsArray.Add(LPCValueFactory.Create(3));
		if (skill_level > 0)
		{
			// skill_level 1 gives 80, and each further level adds 80.
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 80));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		// New prop and entry objects are made for every entry, so reassigning these locals leaves
		// the entries already added untouched.
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2796));
		if (skill_level > 5)
		{
			// Counts from skill_level 6: level 6 gives 40 and level 10 gives (10 - 5) * 40 = 200.
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 40));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		// Reward props share one five-value layout within this method: three fixed values, then 1,
		// then a count that goes 1, 2, 3 and so on with each reward level.
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22186));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		// The reward goes in before the level 11 stat entry only when skill_level is 10 or below.
		// From 11 up it stays pending so it can be placed after that entry.
		if (skill_level < 11 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2787));
		if (skill_level > 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 40));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		// Trace with skill_level 12: the level 10 reward was held, the level 11 stat got (12 - 10)
		// * 40 = 80, and since 12 < 15 the reward is added here, giving the order 1, 6, 11, 10.
		// With skill_level 15 or more this check fails, and the level 15 reward built below
		// overwrites the held one.
		if (skill_level < 15 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22186));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		// Every reward follows the same pattern. The check with the reward's own level plus one
		// decides whether it goes ahead of the following stat entry. The check after that stat
		// uses the next reward's level to decide whether it is added at all.
		if (skill_level < 16 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2980));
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
		// Trace with skill_level 17: the level 15 reward was held, the level 16 stat got (17 - 15)
		// * 50 = 100, and 17 < 20 adds the reward after it. The level 20 reward then goes in at
		// once, since 17 < 21.
		if (skill_level < 20 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22186));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		if (skill_level < 21 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(3));
		if (skill_level > 20)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 80));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 25 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22186));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(4));
		entry.AsMapping.Add("level", LPCValueFactory.Create(25));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		if (skill_level < 26 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2981));
		if (skill_level > 25)
		{
			// This entry has the steepest rate in the method: skill_level 27 gives (27 - 25) * 150
			// = 300.
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 150));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		// This is the last check that can place a held reward. With skill_level 30 or more, the
		// level 25 reward stays in pendingReward and is never added.
		if (skill_level < 30 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22186));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(5));
		entry.AsMapping.Add("level", LPCValueFactory.Create(30));
		entry.AsMapping.Add("prop", prop);
		// The final reward is appended with no check, so it appears for every skill_level, after
		// the level 26 stat entry. It is not routed through pendingReward.
		entries.Add(entry);
		return result;
	}

	/// <summary>
	/// Same construction over a shorter range: stats at 1, 6, 11 and 16, and rewards at 10, 15 and
	/// 20 that share the third value 22096. The level 10 reward appears only for skill_level below
	/// 15, the level 15 reward only below 20, and the level 20 reward always, as the last entry.
	/// </summary>
	private static object CALC_LIGHTNING_GIANT_PROP(int skill_level)
	{
		LPCValue pendingReward = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray entries = result.AsArray;
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2980));
		if (skill_level > 0)
		{
			// skill_level 3 gives 3 * 30 = 90. Above level 20 the stat values keep growing even
			// though no further entries exist.
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(3));
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 80));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22096));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		// Trace with skill_level 9: 9 < 11 adds the level 10 reward here, so it comes before the
		// level 11 stat entry, which holds "?".
		if (skill_level < 11 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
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
		// With skill_level 11 to 14, the held level 10 reward is placed here, after the level 11
		// stat.
		if (skill_level < 15 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22096));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		if (skill_level < 16 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(562));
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
		if (skill_level < 20 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22096));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		// This last reward is added directly, not through pendingReward. A level 15 reward still
		// held here, as happens with skill_level 20 or more, is left out of the result.
		entries.Add(entry);
		return result;
	}

	/// <summary>
	/// Same shape as the list above: stats at 1, 6, 11 and 16 with per-level rates of 40, 80, 20
	/// and 40, and rewards at 10, 15 and 20 with the third value 22098.
	/// </summary>
	private static object CALC_LIGHTNING_MANTIS_PROP(int skill_level)
	{
		LPCValue pendingReward = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray entries = result.AsArray;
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
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4));
		if (skill_level > 5)
		{
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 80));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22098));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		if (skill_level < 11 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2866));
		if (skill_level > 10)
		{
			// skill_level 14 gives (14 - 10) * 20 = 80. Since 14 < 15, the held level 10 reward
			// follows this entry.
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 15 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22098));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		if (skill_level < 16 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		if (skill_level > 15)
		{
			// skill_level 18 gives (18 - 15) * 40 = 120, and the held level 15 reward is added
			// right after this entry because 18 < 20.
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 40));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 20 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22098));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		// The final reward is always present. As in the method above, a level 15 reward still held
		// at this point is discarded.
		entries.Add(entry);
		return result;
	}

	/// <summary>
	/// The longest list: stats at 1, 6, 11, 16, 21, 26 and 31, and rewards at 10 through 35 in
	/// steps of five, all with third value 22154 and counts 1 to 6. Only the level 35 reward
	/// bypasses pendingReward. Every other reward goes through the same hold-and-place checks as in
	/// CALC_LIFE_TREE_PROP.
	/// </summary>
	private static object CALC_LORD_HATRED_PROP(int skill_level)
	{
		LPCValue pendingReward = null;
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray entries = result.AsArray;
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(26));
		if (skill_level > 0)
		{
			// skill_level 2 gives 120 here, while the level 6 entry still shows "?".
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 60));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4714));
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
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22154));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		if (skill_level < 11 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2865));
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
		if (skill_level < 15 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22154));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		if (skill_level < 16 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2866));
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
		if (skill_level < 20 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22154));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		if (skill_level < 21 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(520));
		if (skill_level > 20)
		{
			// skill_level 24 gives (24 - 20) * 30 = 120, and the held level 20 reward is added
			// next because 24 < 25.
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 25 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22154));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(4));
		entry.AsMapping.Add("level", LPCValueFactory.Create(25));
		entry.AsMapping.Add("prop", prop);
		pendingReward = entry;
		if (skill_level < 26 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2795));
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
		if (skill_level < 30 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22154));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(5));
		entry.AsMapping.Add("level", LPCValueFactory.Create(30));
		entry.AsMapping.Add("prop", prop);
		// Unlike in CALC_LIFE_TREE_PROP, the level 30 reward here is held like the others. It is
		// added before the level 31 stat when skill_level is 30 or below, after it for 31 to 34,
		// and left out from 35 up.
		pendingReward = entry;
		if (skill_level < 31 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(527));
		if (skill_level > 30)
		{
			// skill_level 33 gives (33 - 30) * 100 = 300.
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 100));
		}
		else
		{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}
		entry.AsMapping.Add("level", LPCValueFactory.Create(31));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 35 && pendingReward != null)
		{
			entries.Add(pendingReward);
			pendingReward = null;
		}
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22154));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(6));
		entry.AsMapping.Add("level", LPCValueFactory.Create(35));
		entry.AsMapping.Add("prop", prop);
		// The final entry is added for any skill_level. With skill_level 35 or more, the level 30
		// reward still in pendingReward is dropped when the method returns.
		entries.Add(entry);
		return result;
	}
}
