/*
 * Each method turns a skill_level into an LPC array of mappings, each holding a "prop" pair (a
 * fixed numeric id followed by an amount) and a "level". Both walk a fixed run of blocks, and each
 * block reads two lookup tables. The first table gives the amount reached at skill_level and
 * appends a row at once. The second gives the amount one tier further and the level where that
 * tier starts. Those tier rows are parked in levelDic by level, and levelList decides which are
 * emitted, sorted ascending, after all the immediate rows.
 */
using System;

public partial class ScriptM {
	/// <summary>
	/// Returns the LPC array typed as object. For skill_level 0 through 30 every table index stays
	/// in range. At 31 the first block's tier lookup computes index 8 on an eight-entry table and
	/// throws IndexOutOfRangeException. At 30 every tier level exceeds its cap, so only the
	/// immediate rows come back.
	/// </summary>
	private static object EX_SKILLS_PROP_FROZEN_HEART(int skill_level) {
		// Int32.MaxValue means no tier candidate yet. The blocks that test level < min_level keep
		// lowering it, so only the nearest upcoming tier among those blocks survives.
		int min_level = Int32.MaxValue;
		// Levels whose tier rows are emitted at the end: the final min_level, plus the levels from
		// the two blocks that list their tier directly.
		System.Collections.Generic.List<int> levelList = new System.Collections.Generic.List<int>();
		// Dictionary.Add throws on a repeated key. The keys stay distinct for three reasons. Min
		// candidates are only added while strictly falling. None of them is a multiple of 5. The
		// two direct blocks add only 5, 15, 25 and 10, 20, 30.
		System.Collections.Generic.Dictionary<int, Logic.LPC.LPCValue> levelDic = new System.Collections.Generic.Dictionary<int, Logic.LPC.LPCValue>();
		// Immediate rows go into ret in block order as they are found; tier rows are appended only
		// after sorting.
		Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue arr;
		Logic.LPC.LPCValue map;
		// The index counts 5-level steps, with + 4 rounding up. skill_level 0 gives index 0, whose
		// 0 means nothing reached yet. Levels 1 through 5 give index 1 (200), and 26 through 30
		// give index 6 (2000).
		int prop = (new int[]{0,200,400,700,1000,1500,2000,0})[(skill_level + 4) / 5];
		// A zero amount adds no row, so a skill_level below this block's first tier contributes
		// nothing here.
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2773));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			// The level field holds the block's fixed base level, not the tier reached, so it is
			// the same at every skill_level.
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
			ret.AsArray.Add(map);
		}
		// Start level of the next tier: base level plus the steps already done. skill_level 0
		// gives 1; skill_level 7 gives index 2 and so level 11.
		int level = 1 + (skill_level + 4) / 5 * 5;
		// Since level = 1 + 5q, (level + 4) / 5 is q + 1, one entry past the index used above. At
		// level 11 that entry is 300.
		prop = (new int[]{0,200,200,300,300,500,500,0})[(level + 4) / 5];
		// The cap drops tiers past the table's last one. level < min_level keeps only the nearest
		// tier over all blocks that test it. A replaced entry stays in levelDic but is never read,
		// because only the final min_level enters levelList.
		if (level <= 26 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2773));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,200,700,0})[(skill_level + 18) / 20];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(2));
			ret.AsArray.Add(map);
		}
		level = 2 + (skill_level + 18) / 20 * 20;
		// level = 2 + 20q, so (level + 20) / 20 is again q + 1. The +20 differs from the +18 above
		// but picks the same next entry.
		prop = (new int[]{0,200,500,0})[(level + 20) / 20];
		if (level <= 22 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,200,400,700,1000,1500,2000,0})[(skill_level + 2) / 5];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(26));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(3));
			ret.AsArray.Add(map);
		}
		level = 3 + (skill_level + 2) / 5 * 5;
		prop = (new int[]{0,200,200,300,300,500,500,0})[(level + 2) / 5];
		// At skill_level 7 this block proposes level 8 with 200. That is below the 11 from the
		// first block, so min_level becomes 8.
		if (level <= 28 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(26));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,200,500,1000,0})[(skill_level + 6) / 10];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(4));
			ret.AsArray.Add(map);
		}
		level = 4 + (skill_level + 6) / 10 * 10;
		prop = (new int[]{0,200,300,500,0})[(level + 6) / 10];
		if (level <= 24 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,200,700,0})[(skill_level + 13) / 20];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(7));
			ret.AsArray.Add(map);
		}
		level = 7 + (skill_level + 13) / 20 * 20;
		prop = (new int[]{0,200,500,0})[(level + 13) / 20];
		if (level <= 27 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,200,500,1000,0})[(skill_level + 1) / 10];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(9));
			ret.AsArray.Add(map);
		}
		level = 9 + (skill_level + 1) / 10 * 10;
		prop = (new int[]{0,200,300,500,0})[(level + 1) / 10];
		if (level <= 29 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,300,0})[(skill_level + 8) / 20];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(12));
			ret.AsArray.Add(map);
		}
		level = 12 + (skill_level + 8) / 20 * 20;
		prop = (new int[]{0,300,0})[(level + 8) / 20];
		// Level 12 arises only while skill_level is below 12. From 12 on it is 32, and the cap
		// stops it.
		if (level <= 12 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,300,0})[(skill_level + 3) / 20];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(17));
			ret.AsArray.Add(map);
		}
		level = 17 + (skill_level + 3) / 20 * 20;
		prop = (new int[]{0,300,0})[(level + 3) / 20];
		// Likewise, this offers level 17 only while skill_level is below 17. From 17 the row above
		// appears instead.
		if (level <= 17 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,500,1250,2500,0})[(skill_level + 5) / 10];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(562));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(5));
			ret.AsArray.Add(map);
		}
		level = 5 + (skill_level + 5) / 10 * 10;
		prop = (new int[]{0,500,750,1250,0})[(level + 5) / 10];
		// This block skips both the prop test and min_level. Any level up to 25 gives index 1 to
		// 3, all nonzero. Its row is listed directly, so it is emitted even when a nearer tier
		// exists. skill_level 0 gives level 5 with 500; skill_level 7 gives 15 with 750.
		if (level <= 25) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(562));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelList.Add(level);
			levelDic.Add(level, map);
		}
		// Tiers of 10 starting at level 10, using plain division by 10. The row's level field is
		// 10, matching the first tier.
		prop = (new int[]{0,400,1000,2000,0})[skill_level / 10];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2796));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
			ret.AsArray.Add(map);
		}
		// skill_level 0–9 gives level 10, 10–19 gives 20, and 20–29 gives 30. The index below,
		// level / 10, is one past the one above.
		level = 10 + skill_level / 10 * 10;
		prop = (new int[]{0,400,600,1000,0})[level / 10];
		// Listed directly, like the 5-level block; nothing is added once skill_level reaches 30.
		if (level <= 30) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2796));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelList.Add(level);
			levelDic.Add(level, map);
		}
		// With no qualifying candidate the sentinel is not listed, so levelDic is never asked for
		// Int32.MaxValue.
		if (min_level != Int32.MaxValue) {
			levelList.Add(min_level);
		}
		// Sorting orders the tier rows by level regardless of block order. At skill_level 0 the
		// list is 5, 10, 1 and becomes 1, 5, 10. At skill_level 7 it is 15, 10, 8 and becomes 8,
		// 10, 15.
		levelList.Sort();
		for (int i = 0; i < levelList.Count; i++) {
			// Each listed level was added to levelDic in the same branch that listed it, so this
			// lookup cannot miss.
			ret.AsArray.Add(levelDic[levelList[i]]);
		}
		return ret;
	}

	/// <summary>
	/// Same flow as the method above with other ids and tables, and the same skill_level range of 0
	/// through 30. Two blocks list their tier directly, so with min_level at most three tier rows
	/// are returned.
	/// </summary>
	private static object EX_SKILLS_PROP_GOD_GUARD(int skill_level) {
		int min_level = Int32.MaxValue;
		System.Collections.Generic.List<int> levelList = new System.Collections.Generic.List<int>();
		System.Collections.Generic.Dictionary<int, Logic.LPC.LPCValue> levelDic = new System.Collections.Generic.Dictionary<int, Logic.LPC.LPCValue>();
		Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue arr;
		Logic.LPC.LPCValue map;
		int prop = (new int[]{0,200,400,700,1000,1500,2000,0})[(skill_level + 4) / 5];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
			ret.AsArray.Add(map);
		}
		int level = 1 + (skill_level + 4) / 5 * 5;
		prop = (new int[]{0,200,200,300,300,500,500,0})[(level + 4) / 5];
		// At skill_level 0 this gives level 1 with 200. No later candidate is lower, so it becomes
		// the emitted tier.
		if (level <= 26 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,200,700,0})[(skill_level + 18) / 20];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(2));
			ret.AsArray.Add(map);
		}
		level = 2 + (skill_level + 18) / 20 * 20;
		prop = (new int[]{0,200,500,0})[(level + 20) / 20];
		if (level <= 22 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2980));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,200,400,700,1000,1500,2000,0})[(skill_level + 2) / 5];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(3));
			ret.AsArray.Add(map);
		}
		level = 3 + (skill_level + 2) / 5 * 5;
		prop = (new int[]{0,200,200,300,300,500,500,0})[(level + 2) / 5];
		if (level <= 28 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		// The index (skill_level + 1) / 5 starts this id at skill_level 4. Levels 4 through 8 give
		// 100, and 29 or 30 give 1100.
		prop = (new int[]{0,100,200,350,500,800,1100,0})[(skill_level + 1) / 5];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2796));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(4));
			ret.AsArray.Add(map);
		}
		// level = 4 + 5q, so (level + 1) / 5 is q + 1. The cap 29 keeps levels 4, 9, up to 29.
		level = 4 + (skill_level + 1) / 5 * 5;
		prop = (new int[]{0,100,100,150,150,300,300,0})[(level + 1) / 5];
		if (level <= 29 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2796));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,200,700,0})[(skill_level + 13) / 20];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(7));
			ret.AsArray.Add(map);
		}
		level = 7 + (skill_level + 13) / 20 * 20;
		prop = (new int[]{0,200,500,0})[(level + 13) / 20];
		if (level <= 27 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2979));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		// skill_level 0 through 9 gives nothing, 10 through 19 gives 2000, and 30 gives 10000.
		prop = (new int[]{0,2000,5000,10000,0})[skill_level / 10];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
			ret.AsArray.Add(map);
		}
		level = 10 + skill_level / 10 * 10;
		prop = (new int[]{0,2000,3000,5000,0})[level / 10];
		// Listed directly, without the prop test or min_level. Up to level 30 the index is 1 to 3,
		// all nonzero.
		if (level <= 30) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelList.Add(level);
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,300,0})[(skill_level + 8) / 20];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(12));
			ret.AsArray.Add(map);
		}
		level = 12 + (skill_level + 8) / 20 * 20;
		prop = (new int[]{0,300,0})[(level + 8) / 20];
		if (level <= 12 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2978));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,300,0})[(skill_level + 3) / 20];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(17));
			ret.AsArray.Add(map);
		}
		level = 17 + (skill_level + 3) / 20 * 20;
		prop = (new int[]{0,300,0})[(level + 3) / 20];
		if (level <= 17 && level < min_level && prop > 0) {
			min_level = level;
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelDic.Add(level, map);
		}
		prop = (new int[]{0,200,600,1200,0})[(skill_level + 5) / 10];
		if (prop > 0) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2977));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(5));
			ret.AsArray.Add(map);
		}
		level = 5 + (skill_level + 5) / 10 * 10;
		prop = (new int[]{0,200,400,600,0})[(level + 5) / 10];
		// Also listed directly. skill_level 0 gives level 5 with 200; from 25 on the level is 35
		// and nothing is added.
		if (level <= 25) {
			arr = Logic.LPC.LPCValueFactory.CreateArray();
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2977));
			arr.AsArray.Add(Logic.LPC.LPCValueFactory.Create(prop));
			map = Logic.LPC.LPCValueFactory.CreateMapping();
			map.AsMapping.Add("prop", arr);
			map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(level));
			levelList.Add(level);
			levelDic.Add(level, map);
		}
		// Same guard as above. At skill_level 0 min_level is 1, and the sorted list becomes 1, 5,
		// 10.
		if (min_level != Int32.MaxValue) {
			levelList.Add(min_level);
		}
		levelList.Sort();
		for (int i = 0; i < levelList.Count; i++) {
			ret.AsArray.Add(levelDic[levelList[i]]);
		}
		return ret;
	}
}
