/*
 * Turns a skill level into an LPC array of property entries, each a mapping whose "prop" is a
 * two-element array of property id and amount and whose "level" is a threshold level. Both methods
 * work through ten tracks, each with its own start level, step, cap and pair of value tables. For
 * each track they first write the cumulative amount already earned at skill_level, then work out
 * the increment due at the track's next threshold. Earned entries go into the result in track
 * order. Upgrade entries are held in a dictionary keyed by level and appended last in ascending
 * level order: the nearest upcoming upgrade of the first eight tracks (tracked through min_level),
 * plus the next upgrade of each of the last two tracks whenever it lies within its cap. The two
 * methods differ only in property ids and in some tables.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;
using Logic;

public partial class ScriptM {
	#region ex_skills_prop_scripts
	/// <summary>
	/// Builds the result for one skill_level; for skill_level 0 through 30 every table index below
	/// stays within its table. Example, skill_level 10: earned entries are 2775:400 at 1, 2981:200
	/// at 2, 26:400 at 3, 10:200 at 4, 2980:200 at 7, 2768:200 at 9, 13:500 at 5 and 2795:300 at
	/// 10, followed by upgrades 2775:300 at 11, 13:750 at 15 and 2795:500 at 20.
	/// </summary>
	private static object EX_SKILLS_PROP_BLACK_WINGS(int skill_level) {
		// Sentinel meaning no upcoming upgrade found yet; each of the first eight tracks lowers it
		// when its next level is within its cap, nonzero and smaller, so afterwards it holds the
		// nearest one.
		int min_level = int.MaxValue;
		// Levels whose upgrade entries get appended at the end: the next levels of the last two
		// tracks, plus min_level.
		List<int> effect_level = new List<int>();
		// Keyed by upgrade level. Track 1 levels are 1 mod 5 and track 3 levels are 3 mod 5.
		// Tracks 2, 5, 7 and 8 give 2, 7, 12 and 17 mod 20. The rest give 4, 9, 5 and 0 mod 10. So
		// no two tracks produce the same key and Add never meets a duplicate.
		Dictionary<int, LPCValue> upgrades = new Dictionary<int, LPCValue>();
		LPCValue r = LPCValueFactory.CreateArray();
		LPCValue prop, v;
		// Index (skill_level + step - start) / step counts the thresholds reached. With start 1
		// and step 5 the thresholds are 1, 6, 11, 16, 21 and 26, so skill_level 6 reads index 2
		// (400) and skill_level 0 reads index 0.
		int prop_value = new int[] {0, 200, 400, 700, 1000, 1500, 2000, 0}[(skill_level+4)/5];
		// Zero means no threshold is reached yet, or the trailing entry was read (index 7, from
		// skill_level 31), so no earned entry is written.
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2775));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			// The earned entry records the track's start level, not the highest threshold reached,
			// while its amount is cumulative.
			v.AsMapping.Add("level", LPCValueFactory.Create(1));
			r.AsArray.Add(v);
		}
		// Next threshold above skill_level is start plus thresholds-reached times step:
		// skill_level 0 gives 1, and skill_level 1 gives 1 + 1*5 = 6.
		int level = 1+(skill_level+4)/5*5;
		// Indexed one past the earned index, and each entry is the difference between neighbouring
		// earned amounts (200-0, 400-200, 700-400, ...), so this is the increment due at level.
		prop_value = new int[] {0, 200, 200, 300, 300, 500, 500, 0}[(level+4)/5];
		// 26 is this track's last threshold. The level < min_level test keeps the nearest upgrade
		// seen so far, so a later track with a smaller level replaces it.
		if (level <= 26 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2775));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			// An entry stored here but later beaten by a smaller level stays in the dictionary
			// unread, since only min_level is looked up at the end.
			upgrades.Add(level, v);
		}
		// Start 2, step 20: thresholds 2 and 22.
		prop_value = new int[] {0, 200, 700, 0}[(skill_level+18)/20];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2981));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(2));
			r.AsArray.Add(v);
		}
		level = 2+(skill_level+18)/20*20;
		// Offset 20 instead of 18 still yields index 1, 2 and 3 for levels 2, 22 and 42, one past
		// the earned index as required.
		prop_value = new int[] {0, 200, 500, 0}[(level+20)/20];
		if (level <= 22 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2981));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		// Start 3, step 5: thresholds 3, 8, 13, 18, 23 and 28.
		prop_value = new int[] {0, 200, 400, 700, 1000, 1500, 2000, 0}[(skill_level+2)/5];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(26));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(3));
			r.AsArray.Add(v);
		}
		level = 3+(skill_level+2)/5*5;
		prop_value = new int[] {0, 200, 200, 300, 300, 500, 500, 0}[(level+2)/5];
		if (level <= 28 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(26));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		// Start 4, step 10: thresholds 4, 14 and 24.
		prop_value = new int[] {0, 200, 500, 1000, 0}[(skill_level+6)/10];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(10));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(4));
			r.AsArray.Add(v);
		}
		level = 4+(skill_level+6)/10*10;
		prop_value = new int[] {0, 200, 300, 500, 0}[(level+6)/10];
		if (level <= 24 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(10));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		// Start 7, step 20: thresholds 7 and 27.
		prop_value = new int[] {0, 200, 700, 0}[(skill_level+13)/20];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2980));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(7));
			r.AsArray.Add(v);
		}
		level = 7+(skill_level+13)/20*20;
		prop_value = new int[] {0, 200, 500, 0}[(level+13)/20];
		if (level <= 27 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2980));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		// Start 9, step 10: thresholds 9, 19 and 29.
		prop_value = new int[] {0, 200, 500, 1000, 0}[(skill_level+1)/10];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2768));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(9));
			r.AsArray.Add(v);
		}
		level = 9+(skill_level+1)/10*10;
		prop_value = new int[] {0, 200, 300, 500, 0}[(level+1)/10];
		if (level <= 29 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2768));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		// Single threshold at 12; from skill_level 32 the index reaches the trailing zero.
		prop_value = new int[] {0, 300, 0}[(skill_level+8)/20];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2979));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(12));
			r.AsArray.Add(v);
		}
		level = 12+(skill_level+8)/20*20;
		prop_value = new int[] {0, 300, 0}[(level+8)/20];
		// Cap 12 means this upgrade exists only while skill_level is below 12. At skill_level 11
		// it beats track 1's 16 and track 3's 13, so min_level ends at 12.
		if (level <= 12 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2979));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		// Single threshold at 17, with the same shape as the track above.
		prop_value = new int[] {0, 300, 0}[(skill_level+3)/20];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2978));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(17));
			r.AsArray.Add(v);
		}
		level = 17+(skill_level+3)/20*20;
		prop_value = new int[] {0, 300, 0}[(level+3)/20];
		if (level <= 17 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2978));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		// Start 5, step 10: cumulative 500, 1250 and 2500 at thresholds 5, 15 and 25.
		prop_value = new int[] {0, 500, 1250, 2500, 0}[(skill_level+5)/10];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(13));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(5));
			r.AsArray.Add(v);
		}
		level = 5+(skill_level+5)/10*10;
		prop_value = new int[] {0, 500, 750, 1250, 0}[(level+5)/10];
		// There is no min_level test and no zero check here: within the cap this track's next
		// upgrade is always listed, and levels 5, 15 and 25 all read nonzero increments.
		if (level <= 25) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(13));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			effect_level.Add(level);
			upgrades.Add(level, v);
		}
		// Plain division, so this track starts earning at skill_level 10, the level its earned
		// entry records.
		prop_value = new int[] {0, 300, 800, 1800, 0}[skill_level/10];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2795));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(10));
			r.AsArray.Add(v);
		}
		// Start 10, step 10, so plain division: skill_level 0 gives next level 10, and skill_level
		// 30 gives 40, past the cap.
		level = 10+(skill_level)/10*10;
		prop_value = new int[] {0, 300, 500, 1000, 0}[level/10];
		// Listed unconditionally within cap 30, like the track above.
		if (level <= 30) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2795));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			effect_level.Add(level);
			upgrades.Add(level, v);
		}

		// Stays the sentinel only when none of the first eight tracks has an upgrade within its
		// cap, and then no nearest upgrade is appended.
		if (min_level != int.MaxValue) effect_level.Add(min_level);
		// Puts upgrades in ascending level order. The levels are distinct, because min_level never
		// falls on a multiple of 5 while the other two always do and differ mod 10.
		effect_level.Sort();
		for (int i=0; i<effect_level.Count; ++i) {
			// Every level in effect_level was added to upgrades in the same branch, so the lookup
			// always finds it.
			r.AsArray.Add(upgrades[effect_level[i]]);
		}
		// Returned as object, holding the LPC array built above.
		return r;
	}
	/// <summary>
	/// Same starts, steps, caps and merge as EX_SKILLS_PROP_BLACK_WINGS, with other property ids
	/// and other tables on the tracks starting at 9, 5 and 10. Example, skill_level 0: no earned
	/// entries; min_level becomes 1 (25:200), and the last two tracks add 4715:100 at 5 and 13:300
	/// at 10.
	/// </summary>
	private static object EX_SKILLS_PROP_BLOOD_STRIKE(int skill_level) {
		int min_level = int.MaxValue;
		List<int> effect_level = new List<int>();
		Dictionary<int, LPCValue> upgrades = new Dictionary<int, LPCValue>();
		LPCValue r = LPCValueFactory.CreateArray();
		LPCValue prop, v;
		// Thresholds 1, 6, 11, 16, 21 and 26, as in the first track of the other method.
		int prop_value = new int[] {0, 200, 400, 700, 1000, 1500, 2000, 0}[(skill_level+4)/5];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(25));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(1));
			r.AsArray.Add(v);
		}
		int level = 1+(skill_level+4)/5*5;
		prop_value = new int[] {0, 200, 200, 300, 300, 500, 500, 0}[(level+4)/5];
		if (level <= 26 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(25));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		prop_value = new int[] {0, 200, 700, 0}[(skill_level+18)/20];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2980));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(2));
			r.AsArray.Add(v);
		}
		level = 2+(skill_level+18)/20*20;
		prop_value = new int[] {0, 200, 500, 0}[(level+20)/20];
		if (level <= 22 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2980));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		prop_value = new int[] {0, 200, 400, 700, 1000, 1500, 2000, 0}[(skill_level+2)/5];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2795));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(3));
			r.AsArray.Add(v);
		}
		level = 3+(skill_level+2)/5*5;
		prop_value = new int[] {0, 200, 200, 300, 300, 500, 500, 0}[(level+2)/5];
		if (level <= 28 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2795));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		prop_value = new int[] {0, 200, 500, 1000, 0}[(skill_level+6)/10];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(527));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(4));
			r.AsArray.Add(v);
		}
		level = 4+(skill_level+6)/10*10;
		prop_value = new int[] {0, 200, 300, 500, 0}[(level+6)/10];
		if (level <= 24 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(527));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		prop_value = new int[] {0, 200, 700, 0}[(skill_level+13)/20];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2979));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(7));
			r.AsArray.Add(v);
		}
		level = 7+(skill_level+13)/20*20;
		prop_value = new int[] {0, 200, 500, 0}[(level+13)/20];
		if (level <= 27 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2979));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		// Amounts are ten times those of the matching track in the other method, and the upgrade
		// table below still holds the differences 2000, 3000 and 5000.
		prop_value = new int[] {0, 2000, 5000, 10000, 0}[(skill_level+1)/10];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2811));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(9));
			r.AsArray.Add(v);
		}
		level = 9+(skill_level+1)/10*10;
		prop_value = new int[] {0, 2000, 3000, 5000, 0}[(level+1)/10];
		if (level <= 29 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2811));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		prop_value = new int[] {0, 300, 0}[(skill_level+8)/20];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2978));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(12));
			r.AsArray.Add(v);
		}
		level = 12+(skill_level+8)/20*20;
		prop_value = new int[] {0, 300, 0}[(level+8)/20];
		// Cap 12 again limits this upgrade to skill_level below 12.
		if (level <= 12 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2978));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		prop_value = new int[] {0, 300, 0}[(skill_level+3)/20];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2981));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(17));
			r.AsArray.Add(v);
		}
		level = 17+(skill_level+3)/20*20;
		prop_value = new int[] {0, 300, 0}[(level+3)/20];
		if (level <= 17 && level < min_level && prop_value > 0) {
			min_level = level;
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(2981));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			upgrades.Add(level, v);
		}
		// Cumulative 100, 250 and 550 at thresholds 5, 15 and 25; the upgrade table holds the
		// increments 100, 150 and 300.
		prop_value = new int[] {0, 100, 250, 550, 0}[(skill_level+5)/10];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4715));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(5));
			r.AsArray.Add(v);
		}
		level = 5+(skill_level+5)/10*10;
		prop_value = new int[] {0, 100, 150, 300, 0}[(level+5)/10];
		// Listed without a min_level test, as in the other method.
		if (level <= 25) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4715));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			effect_level.Add(level);
			upgrades.Add(level, v);
		}
		// Plain division, so earning starts at skill_level 10; the upgrade increments that follow
		// are 300, 400 and 600.
		prop_value = new int[] {0, 300, 700, 1300, 0}[skill_level/10];
		if (prop_value > 0) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(13));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(10));
			r.AsArray.Add(v);
		}
		level = 10+(skill_level)/10*10;
		prop_value = new int[] {0, 300, 400, 600, 0}[level/10];
		if (level <= 30) {
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(13));
			prop.AsArray.Add(LPCValueFactory.Create(prop_value));
			v = LPCValueFactory.CreateMapping();
			v.AsMapping.Add("prop", prop);
			v.AsMapping.Add("level", LPCValueFactory.Create(level));
			effect_level.Add(level);
			upgrades.Add(level, v);
		}

		// Appends the nearest upgrade of the first eight tracks together with the last two tracks'
		// next upgrades, sorted by level.
		if (min_level != int.MaxValue) effect_level.Add(min_level);
		effect_level.Sort();
		for (int i=0; i<effect_level.Count; ++i) {
			r.AsArray.Add(upgrades[effect_level[i]]);
		}
		return r;
	}
	#endregion
}
