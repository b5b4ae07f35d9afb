/*
 * Builds the property list of two skills for a given skill level, as an LPC array of mappings,
 * each holding a "prop" array (a property id and an amount, plus a group id in the second method)
 * and a "level" integer. Both methods run the same scheme over a series of bonus tracks. When a
 * track's lookup for the current skill level is nonzero, it appends its current amount at once,
 * tagged with the track's first unlock level. Most tracks then offer their next step as a
 * candidate, and only the lowest candidate level survives in nextLevel. The last two tracks of
 * each method always schedule their next step when it lies within their cap. Finally the scheduled
 * levels are sorted and their entries appended, so current bonuses come first in track order and
 * upcoming steps follow in ascending level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Logic.LPC;
public partial class ScriptM
{
	/// <summary>
	/// Valid for skill_level 0 to 30. At 31 the first track's next-step lookup reads index 8 of an
	/// eight-element array and throws IndexOutOfRangeException. Worked case, skill_level 7: six
	/// current entries are appended (props 3, 2978, 2768, 10, 2981, 2796). The competing candidates
	/// settle on level 8 (prop 10), and tracks 2796 and 2977 schedule levels 15 and 10, so the tail
	/// holds the entries for 8, 10 and 15.
	/// </summary>
	private static object EX_SKILLS_PROP_ROBUST_PHYSIQUE(int skill_level)
	{
		// Sentinel meaning no competing next step yet. A competing track replaces it only with a
		// strictly lower level, so it ends as the nearest upcoming step among those tracks.
		int nextLevel = 2147483647;
		// Levels to emit after the current bonuses: the two non-competing tracks add theirs
		// directly, and nextLevel is added at the end.
		List<int> levels = new List<int>();
		// Maps a level to its upcoming-step entry. A competing candidate is stored whenever it
		// beats the running minimum, so candidates beaten later stay here unread; only keys
		// present in levels are emitted.
		Dictionary<int, LPCValue> entries = new Dictionary<int, LPCValue>();
		LPCValue result = LPCValueFactory.CreateArray();
		// Track 1 (prop 3): cumulative amount per five-level band, indexed by ceil(skill_level /
		// 5), so 1 to 5 give 600, 6 to 10 give 1200 and 26 to 30 give 6000.
		int[] values = new int[]
		{
			0,
			600,
			1200,
			2100,
			3000,
			4500,
			6000,
			0
		};
		// For non-negative input (skill_level + 4) / 5 equals ceil(skill_level / 5), so
		// skill_level 0 maps to index 0 and yields no entry.
		int value = values[(skill_level + 4) / 5];
		if (value > 0)
		{
			// The mapping's level is the track's first unlock level, 1, not the current skill
			// level; init is reused to hold it once the prop pair is built.
			LPCValue init = LPCValueFactory.Create(3);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(1);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		// First level of the next band: for skill_level 7 the band index is 2, so the next step is
		// at 11.
		int level = 1 + (skill_level + 4) / 5 * 5;
		// Per-band increments, each the difference between neighbouring entries of the cumulative
		// table, e.g. 2100 minus 1200 gives 900 for band 3.
		values = new int[]
		{
			0,
			600,
			600,
			900,
			900,
			1500,
			1500,
			0
		};
		// For skill_level 7 this reads index 3, offering +900 at level 11.
		value = values[(level + 4) / 5];
		// 26 is the last band start, so no step is offered beyond it. Because the comparison is
		// strict, an earlier track keeps the level when a later track ties with it.
		if (level <= 26 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(3);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			// Stored even if a later track beats it, since nextLevel alone decides what is
			// emitted.
			entries.Add(level, entry);
		}
		// Track 2 (prop 2978): one step of 200, unlocked at skill_level 2 because (skill_level +
		// 28) / 30 first reaches 1 there. The same table serves as its increment.
		values = new int[]
		{
			0,
			200,
			0
		};
		value = values[(skill_level + 28) / 30];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(2978);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(2);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		// For skill_level below 2 this is 2, and the index (2 + 30) / 30 = 1 gives 200; otherwise
		// it is 32 and fails the cap.
		level = 2 + (skill_level + 28) / 30 * 30;
		value = values[(level + 30) / 30];
		if (level <= 2 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(2978);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 3 (prop 2768) uses irregular thresholds 3, 9, 13, 19, 23, 27 and 29. The ascending
		// checks leave tier as the count of thresholds reached, 0 to 7.
		int tier = 0;
		if (skill_level >= 3)
		{
			tier = 1;
		}
		if (skill_level >= 9)
		{
			tier = 2;
		}
		if (skill_level >= 13)
		{
			tier = 3;
		}
		if (skill_level >= 19)
		{
			tier = 4;
		}
		if (skill_level >= 23)
		{
			tier = 5;
		}
		if (skill_level >= 27)
		{
			tier = 6;
		}
		if (skill_level >= 29)
		{
			tier = 7;
		}
		// Cumulative amounts per tier; skill_level 10 is tier 2 and gets 200.
		values = new int[]
		{
			0,
			100,
			200,
			400,
			600,
			1000,
			1400,
			1800,
			0
		};
		value = values[tier];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(2768);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(3);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		// Finds the lowest threshold above skill_level through descending checks that each
		// overwrite the last; 30 remains once every threshold is reached. Skill_level 10 gives 13.
		level = 30;
		if (skill_level < 29)
		{
			level = 29;
		}
		if (skill_level < 27)
		{
			level = 27;
		}
		if (skill_level < 23)
		{
			level = 23;
		}
		if (skill_level < 19)
		{
			level = 19;
		}
		if (skill_level < 13)
		{
			level = 13;
		}
		if (skill_level < 9)
		{
			level = 9;
		}
		if (skill_level < 3)
		{
			level = 3;
		}
		// Increment to the next tier, read at tier + 1: going from tier 2 (200) to tier 3 (400) is
		// a step of 200.
		values = new int[]
		{
			0,
			100,
			100,
			200,
			200,
			400,
			400,
			400,
			0
		};
		value = values[tier + 1];
		// 29 is the last threshold, so the 30 left after tier 7 is rejected here.
		if (level <= 29 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(2768);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 4 (prop 10) repeats the tier scheme with thresholds 4, 8, 14, 18, 22, 24 and 28
		// and the same amounts.
		tier = 0;
		if (skill_level >= 4)
		{
			tier = 1;
		}
		if (skill_level >= 8)
		{
			tier = 2;
		}
		if (skill_level >= 14)
		{
			tier = 3;
		}
		if (skill_level >= 18)
		{
			tier = 4;
		}
		if (skill_level >= 22)
		{
			tier = 5;
		}
		if (skill_level >= 24)
		{
			tier = 6;
		}
		if (skill_level >= 28)
		{
			tier = 7;
		}
		values = new int[]
		{
			0,
			100,
			200,
			400,
			600,
			1000,
			1400,
			1800,
			0
		};
		value = values[tier];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(10);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(4);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		// Next threshold above skill_level, or 30 when all are reached; e.g. skill_level 7 gives
		// 8.
		level = 30;
		if (skill_level < 28)
		{
			level = 28;
		}
		if (skill_level < 24)
		{
			level = 24;
		}
		if (skill_level < 22)
		{
			level = 22;
		}
		if (skill_level < 18)
		{
			level = 18;
		}
		if (skill_level < 14)
		{
			level = 14;
		}
		if (skill_level < 8)
		{
			level = 8;
		}
		if (skill_level < 4)
		{
			level = 4;
		}
		values = new int[]
		{
			0,
			100,
			100,
			200,
			200,
			400,
			400,
			400,
			0
		};
		// Skill_level 7 is tier 1, so this reads index 2 and offers +100 at level 8.
		value = values[tier + 1];
		// 28 is this track's last threshold.
		if (level <= 28 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(10);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 5 (prop 2981): a single 200 step unlocked at 7, where (skill_level + 23) / 30
		// becomes 1.
		values = new int[]
		{
			0,
			200,
			0
		};
		value = values[(skill_level + 23) / 30];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(2981);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(7);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		// 7 while skill_level is below 7, else 37, which the cap rejects.
		level = 7 + (skill_level + 23) / 30 * 30;
		value = values[(level + 23) / 30];
		if (level <= 7 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(2981);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 6 (prop 2979): a single 200 step at 12, from (skill_level + 8) / 20.
		values = new int[]
		{
			0,
			200,
			0
		};
		value = values[(skill_level + 8) / 20];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(2979);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(12);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		level = 12 + (skill_level + 8) / 20 * 20;
		value = values[(level + 8) / 20];
		if (level <= 12 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(2979);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 7 (prop 2980): a single 200 step at 17, from (skill_level + 3) / 20.
		values = new int[]
		{
			0,
			200,
			0
		};
		value = values[(skill_level + 3) / 20];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(2980);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(17);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		level = 17 + (skill_level + 3) / 20 * 20;
		value = values[(level + 3) / 20];
		if (level <= 17 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(2980);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 8 (prop 2796): cumulative amounts per ten-level band starting at 5, so 5 to 14
		// give 200, 15 to 24 give 500 and 25 upward give 1000.
		values = new int[]
		{
			0,
			200,
			500,
			1000,
			0
		};
		value = values[(skill_level + 5) / 10];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(2796);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(5);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		// Next band start: 5, 15 or 25, or 35 once the last band is reached.
		level = 5 + (skill_level + 5) / 10 * 10;
		// Increments between the cumulative amounts: 200, 300 and 500.
		values = new int[]
		{
			0,
			200,
			300,
			500,
			0
		};
		value = values[(level + 5) / 10];
		// This track does not compete with nextLevel: its next step is always scheduled while
		// within the cap. Within the cap the index is 1 to 3, so value is never 0 here.
		if (level <= 25)
		{
			LPCValue init = LPCValueFactory.Create(2796);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			levels.Add(level);
			entries.Add(level, entry);
		}
		// Track 9 (prop 2977): bands begin at 10, 20 and 30, giving 200, 500 and 1000.
		values = new int[]
		{
			0,
			200,
			500,
			1000,
			0
		};
		value = values[skill_level / 10];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(2977);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(10);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		// Next multiple of ten above skill_level; skill_level 30 gives 40, past the cap.
		level = 10 + skill_level / 10 * 10;
		values = new int[]
		{
			0,
			200,
			300,
			500,
			0
		};
		value = values[level / 10];
		// Like track 8, this is scheduled without competing; for skill_level 0 it offers +200 at
		// level 10.
		if (level <= 30)
		{
			LPCValue init = LPCValueFactory.Create(2977);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			levels.Add(level);
			entries.Add(level, entry);
		}
		// Adds the single nearest competing step, if any track offered one.
		if (nextLevel != 2147483647)
		{
			levels.Add(nextLevel);
		}
		// Sorting puts upcoming steps in ascending level regardless of which track found them.
		levels.Sort();
		
		// Each level in the list has an entry, since every path that adds a level also stores its
		// entry under that level.
		for (int i = 0; i < levels.Count; i++)
		{
			result.AsArray.Add(entries[levels[i]]);
		}
		return result;
	}
	/// <summary>
	/// Same scheme as the method above with eight tracks, each prop carrying a third element, a
	/// group id of 20494 or 20495; valid for skill_level 0 to 30. Worked case, skill_level 12: all
	/// eight tracks add a current entry, the competing candidates settle on level 13 (prop 4722,
	/// +50), and the two 639 tracks schedule levels 15 and 20.
	/// </summary>
	private static object EX_SKILLS_PROP_SCOURGE_PLEDGE(int skill_level)
	{
		int nextLevel = 2147483647;
		List<int> levels = new List<int>();
		Dictionary<int, LPCValue> entries = new Dictionary<int, LPCValue>();
		LPCValue result = LPCValueFactory.CreateArray();
		// Track 1 (prop 4695, group 20494): five-level bands from 1, reaching 100 at 26 to 30.
		int[] values = new int[]
		{
			0,
			10,
			20,
			40,
			60,
			80,
			100,
			0
		};
		int value = values[(skill_level + 4) / 5];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(4695);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20494);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(1);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		int level = 1 + (skill_level + 4) / 5 * 5;
		// Increments between neighbouring cumulative amounts: 10, 10, 20, 20, 20, 20.
		values = new int[]
		{
			0,
			10,
			10,
			20,
			20,
			20,
			20,
			0
		};
		// At skill_level 12 the next band starts at 16, so this reads index 4 and offers +20.
		value = values[(level + 4) / 5];
		if (level <= 26 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(4695);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20494);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 2: same prop and amounts under group 20495, with bands shifted to start at 2
		// through (skill_level + 3) / 5.
		values = new int[]
		{
			0,
			10,
			20,
			40,
			60,
			80,
			100,
			0
		};
		value = values[(skill_level + 3) / 5];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(4695);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20495);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(2);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		// Band starts are 2, 7, 12, 17, 22 and 27; the cap accepts up to the last of them.
		level = 2 + (skill_level + 3) / 5 * 5;
		values = new int[]
		{
			0,
			10,
			10,
			20,
			20,
			20,
			20,
			0
		};
		value = values[(level + 3) / 5];
		if (level <= 27 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(4695);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20495);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 3 (prop 4722, group 20494): ten-level bands from 3, giving 30 at 3 to 12, 80 at 13
		// to 22 and 150 from 23.
		values = new int[]
		{
			0,
			30,
			80,
			150,
			0
		};
		value = values[(skill_level + 7) / 10];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(4722);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20494);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(3);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		level = 3 + (skill_level + 7) / 10 * 10;
		// Increments 30, 50 and 70; e.g. at skill_level 12 the next step is +50 at 13.
		values = new int[]
		{
			0,
			30,
			50,
			70,
			0
		};
		value = values[(level + 7) / 10];
		if (level <= 23 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(4722);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20494);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 4 (prop 4718, group 20495): bands from 4, with amounts 50, 130 and 250 and
		// increments 50, 80 and 120.
		values = new int[]
		{
			0,
			50,
			130,
			250,
			0
		};
		value = values[(skill_level + 6) / 10];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(4718);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20495);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(4);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		level = 4 + (skill_level + 6) / 10 * 10;
		values = new int[]
		{
			0,
			50,
			80,
			120,
			0
		};
		value = values[(level + 6) / 10];
		if (level <= 24 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(4718);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20495);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 5 (prop 4702, group 20494): bands from 8, with amounts 500, 1200 and 2000.
		values = new int[]
		{
			0,
			500,
			1200,
			2000,
			0
		};
		value = values[(skill_level + 2) / 10];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(4702);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20494);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(8);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		level = 8 + (skill_level + 2) / 10 * 10;
		values = new int[]
		{
			0,
			500,
			700,
			800,
			0
		};
		value = values[(level + 2) / 10];
		if (level <= 28 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(4702);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20494);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 6 (same prop, group 20495): bands from 9, with amounts 1500, 3600 and 6000; the
		// last step, +2400, comes at 29.
		values = new int[]
		{
			0,
			1500,
			3600,
			6000,
			0
		};
		value = values[(skill_level + 1) / 10];
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(4702);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20495);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(9);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		level = 9 + (skill_level + 1) / 10 * 10;
		values = new int[]
		{
			0,
			1500,
			2100,
			2400,
			0
		};
		value = values[(level + 1) / 10];
		if (level <= 29 && level < nextLevel && value > 0)
		{
			nextLevel = level;
			LPCValue init = LPCValueFactory.Create(4702);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20495);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			entries.Add(level, entry);
		}
		// Track 7 (prop 639, group 20494): the amount is the band index itself, 1 at 5 to 14, 2 at
		// 15 to 24 and 3 from 25, so no table is needed.
		value = (skill_level + 5) / 10;
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(639);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20494);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(5);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		// Like the last two tracks of the method above, this is scheduled without competing; each
		// step adds 1, at 5, 15 or 25.
		level = 5 + (skill_level + 5) / 10 * 10;
		if (level <= 25)
		{
			LPCValue init = LPCValueFactory.Create(639);
			LPCValue item = LPCValueFactory.Create(1);
			LPCValue group = LPCValueFactory.Create(20494);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			levels.Add(level);
			entries.Add(level, entry);
		}
		// Track 8 (prop 639, group 20495): the amount equals skill_level / 10, so 1 from 10, 2
		// from 20 and 3 at 30.
		value = skill_level / 10;
		if (value > 0)
		{
			LPCValue init = LPCValueFactory.Create(639);
			LPCValue item = LPCValueFactory.Create(value);
			LPCValue group = LPCValueFactory.Create(20495);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(10);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			result.AsArray.Add(entry);
		}
		// Next multiple of ten; at skill_level 30 it is 40 and nothing is scheduled.
		level = 10 + skill_level / 10 * 10;
		if (level <= 30)
		{
			LPCValue init = LPCValueFactory.Create(639);
			LPCValue item = LPCValueFactory.Create(1);
			LPCValue group = LPCValueFactory.Create(20495);
			LPCValue prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(init);
			prop.AsArray.Add(item);
			prop.AsArray.Add(group);
			init = LPCValueFactory.Create(level);
			LPCValue entry = LPCValueFactory.CreateMapping();
			entry.AsMapping.Add("prop", prop);
			entry.AsMapping.Add("level", init);
			levels.Add(level);
			entries.Add(level, entry);
		}
		// Only the nearest competing step is added; the other stored candidates are never emitted.
		if (nextLevel != 2147483647)
		{
			levels.Add(nextLevel);
		}
		levels.Sort();
		// Upcoming steps follow the current bonuses in ascending level.
		for (int i = 0; i < levels.Count; i++)
		{
			result.AsArray.Add(entries[levels[i]]);
		}
		return result;
	}
}
