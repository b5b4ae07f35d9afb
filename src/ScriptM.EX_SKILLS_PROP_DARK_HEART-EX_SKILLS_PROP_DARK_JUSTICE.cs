/*
 * Turns a skill level into an LPC array of mappings, each holding a "prop" array and a "level"
 * number. In the second method the prop also carries a third number. Both methods walk a fixed
 * series of tracks. For each track they first emit the amount already reached, tagged with that
 * track's fixed base level, and then compute the level where the track next improves. These
 * look-ahead entries are parked in a dictionary keyed by level, and only those whose levels end up
 * in a list are copied out. The list is sorted first, so all current entries come before the
 * upcoming ones, which follow in ascending level order.
 */
using System.Collections.Generic;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Each track reads its current amount from a table indexed by (skill_level + offset) / step,
	/// where the offset and step differ per track. The trailing 0 in each table is what the index
	/// past the last tier reads. For skill_level 0 through 30, every index stays inside its table.
	/// Trace for skill_level 7: current entries appear for levels 1, 2, 3, 4, 7 and 5, in that
	/// order. Property 2768 is skipped because (7 + 1) / 10 is 0. The upcoming part then emits
	/// levels 8, 10 and 15.
	/// </summary>
	private static object EX_SKILLS_PROP_DARK_HEART(int skill_level)
	{
		// Lowest look-ahead level found so far among the tracks that compete for a single slot.
		// int.MaxValue means none has qualified yet, and the check near the end compares against
		// that same value.
		int nextLevel = int.MaxValue;
		// Levels to copy out of upcoming. The last two tracks add theirs directly, and the winning
		// nextLevel is appended at the end.
		List<int> levels = new List<int>();
		// Keyed by threshold level. Each track's levels are its base level plus multiples of its
		// step, and these sets do not overlap between tracks, so no Add call meets an existing
		// key.
		Dictionary<int, LPCValue> upcoming = new Dictionary<int, LPCValue>();
		LPCValue result = LPCValueFactory.CreateArray();
		// The index is the number of 5-level tiers reached, with level 1 opening the first tier.
		// skill_level 0 gives 0, 1 to 5 give 1, and 6 to 10 give 2.
		int value = new int[]
		{
			0,
			200,
			400,
			700,
			1000,
			1500,
			2000,
			0
		}[(skill_level + 4) / 5];
		// A zero amount means no tier has been reached, so no entry is emitted. The entry is
		// tagged with the base level 1, not the tier's level.
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2775));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(1));
			result.AsArray.Add(entry);
		}
		// Threshold of the next tier: with tier t reached it is 1 + 5t, so skill_level 7 (tier 2)
		// gives level 11. The table below holds the differences between neighbouring entries of
		// the current-amount table (200, 200, 300, 300, 500, 500). Its index (level + 4) / 5 works
		// out to t + 1, giving the gain from reaching that next tier, 300 for level 11.
		int level = 1 + (skill_level + 4) / 5 * 5;
		value = new int[]
		{
			0,
			200,
			200,
			300,
			300,
			500,
			500,
			0
		}[(level + 4) / 5];
		// The cap 26 is this track's last threshold, so no look-ahead is made beyond it. Because
		// the test is strictly less, a later track replaces the candidate only with a lower level.
		// Replaced entries stay in upcoming but are never copied out.
		if (level <= 26 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2775));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// 20-level tiers starting at level 2: skill_level 0 and 1 are tier 0, 2 to 21 are tier 1,
		// and 22 and above are tier 2.
		value = new int[]
		{
			0,
			200,
			700,
			0
		}[(skill_level + 18) / 20];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2981));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(2));
			result.AsArray.Add(entry);
		}
		level = 2 + (skill_level + 18) / 20 * 20;
		// With level = 2 + 20t, the index (level + 20) / 20 is t + 1. So level 2 reads a gain of
		// 200 and level 22 reads 500, the steps between 0, 200 and 700.
		value = new int[]
		{
			0,
			200,
			500,
			0
		}[(level + 20) / 20];
		if (level <= 22 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2981));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// Same tables as the first track, shifted so tiers start at level 3. For example,
		// (skill_level + 2) / 5 is 1 for skill_level 3 to 7, and the next threshold is then 8.
		value = new int[]
		{
			0,
			200,
			400,
			700,
			1000,
			1500,
			2000,
			0
		}[(skill_level + 2) / 5];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(25));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(3));
			result.AsArray.Add(entry);
		}
		level = 3 + (skill_level + 2) / 5 * 5;
		value = new int[]
		{
			0,
			200,
			200,
			300,
			300,
			500,
			500,
			0
		}[(level + 2) / 5];
		if (level <= 28 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(25));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// 10-level tiers from level 4, with amounts 200, 500 and 1000 and gains 200, 300 and 500.
		// Its look-ahead candidates are 4, 14 or 24.
		value = new int[]
		{
			0,
			200,
			500,
			1000,
			0
		}[(skill_level + 6) / 10];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(10));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(4));
			result.AsArray.Add(entry);
		}
		level = 4 + (skill_level + 6) / 10 * 10;
		value = new int[]
		{
			0,
			200,
			300,
			500,
			0
		}[(level + 6) / 10];
		if (level <= 24 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(10));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// 20-level tiers from level 7, so the look-ahead threshold is 7 or 27.
		value = new int[]
		{
			0,
			200,
			700,
			0
		}[(skill_level + 13) / 20];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2980));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(7));
			result.AsArray.Add(entry);
		}
		level = 7 + (skill_level + 13) / 20 * 20;
		value = new int[]
		{
			0,
			200,
			500,
			0
		}[(level + 13) / 20];
		if (level <= 27 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2980));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// 10-level tiers from level 9. For skill_level 7, (7 + 1) / 10 is 0, so no current entry
		// is made and the look-ahead is level 9.
		value = new int[]
		{
			0,
			200,
			500,
			1000,
			0
		}[(skill_level + 1) / 10];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2768));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(9));
			result.AsArray.Add(entry);
		}
		level = 9 + (skill_level + 1) / 10 * 10;
		value = new int[]
		{
			0,
			200,
			300,
			500,
			0
		}[(level + 1) / 10];
		if (level <= 29 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2768));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// Single-tier tracks: the only threshold is the base level, 12 here and 17 in the next
		// track. This is why their look-ahead caps equal the base level.
		value = new int[]
		{
			0,
			300,
			0
		}[(skill_level + 8) / 20];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2979));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(12));
			result.AsArray.Add(entry);
		}
		level = 12 + (skill_level + 8) / 20 * 20;
		value = new int[]
		{
			0,
			300,
			0
		}[(level + 8) / 20];
		if (level <= 12 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2979));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		value = new int[]
		{
			0,
			300,
			0
		}[(skill_level + 3) / 20];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2978));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(17));
			result.AsArray.Add(entry);
		}
		level = 17 + (skill_level + 3) / 20 * 20;
		value = new int[]
		{
			0,
			300,
			0
		}[(level + 3) / 20];
		if (level <= 17 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2978));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		value = new int[]
		{
			0,
			200,
			500,
			1000,
			0
		}[(skill_level + 5) / 10];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2865));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(5));
			result.AsArray.Add(entry);
		}
		level = 5 + (skill_level + 5) / 10 * 10;
		value = new int[]
		{
			0,
			200,
			300,
			500,
			0
		}[(level + 5) / 10];
		// Unlike the tracks above, this look-ahead does not compete for nextLevel, and any
		// threshold up to 25 is listed directly. Within that range the index (level + 5) / 10 is 1
		// to 3, so the value is nonzero without a check.
		if (level <= 25)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2865));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			levels.Add(level);
			upcoming.Add(level, entry);
		}
		// No offset here: tiers start at levels 10, 20 and 30, so skill_level 0 to 9 reads 0.
		value = new int[]
		{
			0,
			400,
			1000,
			2000,
			0
		}[skill_level / 10];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(13));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(10));
			result.AsArray.Add(entry);
		}
		level = 10 + skill_level / 10 * 10;
		value = new int[]
		{
			0,
			400,
			600,
			1000,
			0
		}[level / 10];
		// Also listed directly. Level 10, 20 or 30 reads 400, 600 or 1000, the gains over the
		// current table 0, 400, 1000, 2000.
		if (level <= 30)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(13));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			levels.Add(level);
			upcoming.Add(level, entry);
		}
		// The competing tracks' winner joins the list only if one qualified. Its level cannot
		// clash with the directly listed ones because the tracks' level sets are disjoint.
		if (nextLevel != 2147483647)
		{
			levels.Add(nextLevel);
		}
		// Sorting orders look-ahead entries by level regardless of which track produced them.
		// Every level in the list was added to upcoming at the same point, so the lookup below
		// finds each key.
		levels.Sort();
		for (int i = 0; i < levels.Count; i++)
		{
			result.AsArray.Add(upcoming[levels[i]]);
		}
		return result;
	}

	/// <summary>
	/// Same structure as the method above, except each prop carries a third number, 20800 or 20801,
	/// and the last two tracks use plain tier counts instead of tables. Trace for skill_level 12:
	/// current entries appear at levels 1, 2, 3, 4, 8, 9, 5 and 10. The competing look-ahead first
	/// becomes 16, then 13 from property 4719. The result ends with levels 13, 15 and 20.
	/// </summary>
	private static object EX_SKILLS_PROP_DARK_JUSTICE(int skill_level)
	{
		int nextLevel = int.MaxValue;
		List<int> levels = new List<int>();
		Dictionary<int, LPCValue> upcoming = new Dictionary<int, LPCValue>();
		LPCValue result = LPCValueFactory.CreateArray();
		// Amounts 10, 20, 40, 60, 80 and 100 by 5-level tier from level 1. The look-ahead table
		// holds the gains between them: 10, 10, 20, 20, 20 and 20.
		int value = new int[]
		{
			0,
			10,
			20,
			40,
			60,
			80,
			100,
			0
		}[(skill_level + 4) / 5];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4699));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20800));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(1));
			result.AsArray.Add(entry);
		}
		int level = 1 + (skill_level + 4) / 5 * 5;
		value = new int[]
		{
			0,
			10,
			10,
			20,
			20,
			20,
			20,
			0
		}[(level + 4) / 5];
		// The cap 26 is this track's last threshold. For skill_level 12 the threshold is 16, with
		// a gain of 20.
		if (level <= 26 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4699));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20800));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// Same property and tables as the first track, shifted one level later (tiers from level
		// 2) and tagged 20801 instead of 20800.
		value = new int[]
		{
			0,
			10,
			20,
			40,
			60,
			80,
			100,
			0
		}[(skill_level + 3) / 5];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4699));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20801));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(2));
			result.AsArray.Add(entry);
		}
		level = 2 + (skill_level + 3) / 5 * 5;
		value = new int[]
		{
			0,
			10,
			10,
			20,
			20,
			20,
			20,
			0
		}[(level + 3) / 5];
		if (level <= 27 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4699));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20801));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// 10-level tiers from level 3: amounts 50, 120 and 200 with gains 50, 70 and 80. The next
		// track repeats these from level 4 with a different property and the 20801 tag.
		value = new int[]
		{
			0,
			50,
			120,
			200,
			0
		}[(skill_level + 7) / 10];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4719));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20800));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(3));
			result.AsArray.Add(entry);
		}
		level = 3 + (skill_level + 7) / 10 * 10;
		value = new int[]
		{
			0,
			50,
			70,
			80,
			0
		}[(level + 7) / 10];
		if (level <= 23 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4719));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20800));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		value = new int[]
		{
			0,
			50,
			120,
			200,
			0
		}[(skill_level + 6) / 10];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4720));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20801));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(4));
			result.AsArray.Add(entry);
		}
		level = 4 + (skill_level + 6) / 10 * 10;
		value = new int[]
		{
			0,
			50,
			70,
			80,
			0
		}[(level + 6) / 10];
		if (level <= 24 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4720));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20801));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// Same tier spacing from level 8, with amounts 500, 1200 and 2000 and gains 500, 700 and
		// 800.
		value = new int[]
		{
			0,
			500,
			1200,
			2000,
			0
		}[(skill_level + 2) / 10];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4702));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20800));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(8));
			result.AsArray.Add(entry);
		}
		level = 8 + (skill_level + 2) / 10 * 10;
		value = new int[]
		{
			0,
			500,
			700,
			800,
			0
		}[(level + 2) / 10];
		if (level <= 28 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4702));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20800));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// Tiers from level 9; skill_level 12 gives tier 1 and a look-ahead at 19, which loses to
		// the lower candidate already held.
		value = new int[]
		{
			0,
			50,
			120,
			200,
			0
		}[(skill_level + 1) / 10];
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4721));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20801));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(9));
			result.AsArray.Add(entry);
		}
		level = 9 + (skill_level + 1) / 10 * 10;
		value = new int[]
		{
			0,
			50,
			70,
			80,
			0
		}[(level + 1) / 10];
		if (level <= 29 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4721));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20801));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			upcoming.Add(level, entry);
		}
		// The amount is the tier count itself, so no table and no upper bound on the index.
		// skill_level 5 to 14 gives 1, and 15 to 24 gives 2.
		value = (skill_level + 5) / 10;
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(639));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20800));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(5));
			result.AsArray.Add(entry);
		}
		level = 5 + (skill_level + 5) / 10 * 10;
		// Listed directly, like the level-5 track above, with amount 1 since each tier adds one.
		// For skill_level 12 the threshold is 15.
		if (level <= 25)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(639));
			prop.AsArray.Add(LPCValueFactory.Create(1));
			prop.AsArray.Add(LPCValueFactory.Create(20800));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			levels.Add(level);
			upcoming.Add(level, entry);
		}
		// Same counting from level 10 with the 20801 tag. skill_level 12 gives 1 now and a listed
		// look-ahead at level 20.
		value = skill_level / 10;
		if (value > 0)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(639));
			prop.AsArray.Add(LPCValueFactory.Create(value));
			prop.AsArray.Add(LPCValueFactory.Create(20801));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(10));
			result.AsArray.Add(entry);
		}
		level = 10 + skill_level / 10 * 10;
		if (level <= 30)
		{
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(639));
			prop.AsArray.Add(LPCValueFactory.Create(1));
			prop.AsArray.Add(LPCValueFactory.Create(20801));
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", LPCValueFactory.Create(level));
			levels.Add(level);
			upcoming.Add(level, entry);
		}
		// The competing winner, if any, joins the directly listed levels before sorting.
		if (nextLevel != 2147483647)
		{
			levels.Add(nextLevel);
		}
		// Every listed level has its entry in upcoming, so the copy below reads each one in
		// ascending order.
		levels.Sort();
		for (int i = 0; i < levels.Count; i++)
		{
			result.AsArray.Add(upcoming[levels[i]]);
		}
		return result;
	}
}
