/*
 * Builds attribute lists for three layouts of piece levels (nine, seven and seven) and supplies
 * the level-based numbers those lists use. Each *_PROP method reads one level per piece from
 * devil_sub. It may first emit a set entry keyed 3, valued from the formula named
 * CALC_DEVIL_EQUIP_VALUE_1 at the lowest piece level. It then emits one entry per piece, pairing a
 * fixed attribute id with a named formula's value, or "?" when that piece's level is 0 or below.
 * Formula values are requested by name through Formula<int>, and those names match the summing
 * methods further down. The remaining methods stand alone: a banded upgrade-cost lookup,
 * cumulative per-level sums, and a ring value scaled from the max HP at a user level.
 */
using System;
using Logic;
using Logic.LPC;


public partial class ScriptM
{
	/// <summary>
	/// Returns an LPC array of mappings for a nine-level devil_sub; indices 0 to 8 must all exist
	/// because the minimum scan reads all nine. Output order is fixed: the set entry comes first
	/// when present, then one entry per index from 0 to 8. Each entry holds "prop" as [attribute
	/// id, value] and "dec" from an L member.
	/// </summary>
	private static System.Object CALC_DEVIL_DLTMW_PROP(LPCArray devil_sub)
	{
		// result is the returned value and entries is its array view, so adding to entries fills
		// result.
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray entries = result.AsArray;
		
		// prop and entry are reused: every block below replaces them with fresh objects before
		// filling them, so an entry already added is never touched again. Without the
		// reassignment, the next block would append its id to the previous entry's pair.
		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		// The minimum starts at 10000 so any real level replaces it; if all nine levels are 10000
		// or more, it stays 10000 and still passes the check below.
		int minPiece = 10000;
		for (int i = 0;i < 9;i ++)
		{
			if (devil_sub[i].AsInt < minPiece)
			{
				minPiece = devil_sub[i].AsInt;
			}
		}
		// The set entry needs every piece at 10 or higher. For example, levels {12, 15, 10, ...}
		// give minPiece 10, so the formula runs at 10, while a single piece at 9 drops the entry.
		// It carries no "dec" key, and when skipped the mapping built above is simply discarded.
		if (minPiece >= 10)
		{
			prop.AsArray.Add(LPCValueFactory.Create(3));
			prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_EQUIP_VALUE_1", new object[] { minPiece })));
			entry.AsMapping.Add("prop", prop);

				entries.Add(entry);
		}
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		// Levels of 0 or below get the string "?" instead of a number, so the second slot of a
		// pair is either an int or a string and readers must handle both. The positive branch
		// passes the piece level to the formula named CALC_DEVIL_FORMULA_1.
		if (devil_sub[0].AsInt > 0)
			prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[0].AsInt })));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		
		entry.AsMapping.Add("prop", prop);
		entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_1));
		entries.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4727));
		if (devil_sub[1].AsInt > 0)
			prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[1].AsInt })));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("prop", prop);
		entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_3));
		entries.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4728));
		// Indices 2 and 3 use the formula named CALC_DEVIL_FORMULA_2 instead; the same
		// positive-or-"?" rule applies.
		if (devil_sub[2].AsInt > 0)
			prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[2].AsInt })));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("prop", prop);
		entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_4));
		entries.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4729));
		if (devil_sub[3].AsInt > 0)
			prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[3].AsInt })));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("prop", prop);
		entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_5));
		entries.Add(entry);

		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		// In this layout indices 4 and 5 use the formula named CALC_DEVIL_FORMULA_3, with
		// attribute ids 2796 and 562.
		prop.AsArray.Add(LPCValueFactory.Create(2796));
		if (devil_sub[4].AsInt > 0)
			prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_3", new object[] { devil_sub[4].AsInt })));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("prop", prop);
		entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_11));
		entries.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(562));
		if (devil_sub[5].AsInt > 0)
			prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_3", new object[] { devil_sub[5].AsInt })));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("prop", prop);
		entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_12));
		entries.Add(entry);
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		// Indices 6 to 8 go back to CALC_DEVIL_FORMULA_1; the id and L pairs here are what set
		// this layout apart from the two seven-level ones below.
		prop.AsArray.Add(LPCValueFactory.Create(4731));
		if (devil_sub[6].AsInt > 0)
			prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[6].AsInt })));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("prop", prop);
		entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_7));
		entries.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4732));
		if (devil_sub[7].AsInt > 0)
			prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[7].AsInt })));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("prop", prop);
		entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_8));
		entries.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4733));
		if (devil_sub[8].AsInt > 0)
			prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[8].AsInt })));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("prop", prop);
		entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_13));
		entries.Add(entry);


		// The LPCValue wrapper is returned as System.Object, not the inner LPCArray that entries
		// pointed at.
		return result;
	}

    /// <summary>
    /// Builds the same list as the nine-level version, but for seven levels. The minimum covers
    /// indices 0 to 6, and the per-piece ids are 13, 4727, 4728, 4729, 4730, 4731 and 4732. Indices
    /// 2 and 3 use FORMULA_2 and the rest use FORMULA_1.
    /// </summary>
    private static System.Object CALC_DEVIL_DULZDHL_PROP(LPCArray devil_sub)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCArray entries = result.AsArray;

        LPCValue prop = LPCValueFactory.CreateArray();
        LPCValue entry = LPCValueFactory.CreateMapping();
        int minPiece = 10000;
        // Only the first seven levels count toward the set threshold; any extra items in devil_sub
        // are ignored here and below.
        for (int i = 0; i < 7; i++)
            if (devil_sub[i].AsInt < minPiece)
                minPiece = devil_sub[i].AsInt;
        if (minPiece >= 10)
        {
            prop.AsArray.Add(LPCValueFactory.Create(3));
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_EQUIP_VALUE_1", new object[] { minPiece })));
            entry.AsMapping.Add("prop", prop);
            entries.Add(entry);
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(13));
        if (devil_sub[0].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[0].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_1));
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4727));
        if (devil_sub[1].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[1].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_3));
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4728));
        if (devil_sub[2].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[2].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_4));
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4729));
        if (devil_sub[3].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[3].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_5));
        entries.Add(entry);


        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        // Index 4 here uses id 4730 with FORMULA_1, where the other two layouts put 2796 with
        // FORMULA_3.
        prop.AsArray.Add(LPCValueFactory.Create(4730));
        if (devil_sub[4].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[4].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_6));
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4731));
        if (devil_sub[5].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[5].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_7));
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4732));
        if (devil_sub[6].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[6].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_8));
        entries.Add(entry);

        return result;
    }

    /// <summary>
    /// Seven-level layout with ids 13, 4727, 4728, 4729, 2796, 4731 and 4734. It shares the set
    /// entry and indices 0 to 3 with the other two layouts and uses FORMULA_3 at index 4. It ends
    /// with 4734 paired with L.CALC_DEVIL_10.
    /// </summary>
    private static System.Object CALC_DEVIL_EMZJSS_PROP(LPCArray devil_sub)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        LPCArray entries = result.AsArray;

        LPCValue prop = LPCValueFactory.CreateArray();
        LPCValue entry = LPCValueFactory.CreateMapping();
        int minPiece = 10000;
        for (int i = 0; i < 7; i++)
            if (devil_sub[i].AsInt < minPiece)
                minPiece = devil_sub[i].AsInt;
        if (minPiece >= 10)
        {
            prop.AsArray.Add(LPCValueFactory.Create(3));
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_EQUIP_VALUE_1", new object[] { minPiece })));
            entry.AsMapping.Add("prop", prop);
            entries.Add(entry);
        }

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(13));
        if (devil_sub[0].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[0].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));

        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_1));
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4727));
        if (devil_sub[1].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[1].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_3));
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4728));
        if (devil_sub[2].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[2].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_4));
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4729));
        if (devil_sub[3].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_2", new object[] { devil_sub[3].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_5));
        entries.Add(entry);


        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(2796));
        if (devil_sub[4].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_3", new object[] { devil_sub[4].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_11));
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4731));
        if (devil_sub[5].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[5].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_7));
        entries.Add(entry);

        prop = LPCValueFactory.CreateArray();
        entry = LPCValueFactory.CreateMapping();
        prop.AsArray.Add(LPCValueFactory.Create(4734));
        if (devil_sub[6].AsInt > 0)
            prop.AsArray.Add(LPCValueFactory.Create(Formula<int>("CALC_DEVIL_FORMULA_1", new object[] { devil_sub[6].AsInt })));
        else
            prop.AsArray.Add(LPCValueFactory.Create("?"));
        entry.AsMapping.Add("prop", prop);
        entry.AsMapping.Add("dec", LPCValueFactory.Create(L.CALC_DEVIL_10));
        entries.Add(entry);

        return result;
    }
	
    /// <summary>
    /// 神装升级所需材料公式.
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
	private static System.Object CALC_DEVIL_EQUIP_COST(int level)
	{
	    // Bands are five levels wide and are tested in rising order. Levels 0 to 4 return the
	    // 1_TO_5 cost, 5 to 9 return the 6_TO_10 cost, and so on; a level of 7 fails < 5 and
	    // passes < 10. Negative levels fall into the first band, and any level of 95 or above gets
	    // the 96_TO_100 cost. Each band's name starts one above the lowest level it accepts.
	    if (level < 5)
            return (COST.UPGRADE_DEVIL_LEVEL_1_TO_5);
		if (level < 10)
			return (COST.UPGRADE_DEVIL_LEVEL_6_TO_10);
		if (level < 15)
			return (COST.UPGRADE_DEVIL_LEVEL_11_TO_15);
		if (level < 20)
			return (COST.UPGRADE_DEVIL_LEVEL_16_TO_20);
		if (level < 25)
            return (COST.UPGRADE_DEVIL_LEVEL_21_TO_25);
		if (level < 30)
			return (COST.UPGRADE_DEVIL_LEVEL_26_TO_30);
		if (level < 35)
			return (COST.UPGRADE_DEVIL_LEVEL_31_TO_35);
		if (level < 40)
			return (COST.UPGRADE_DEVIL_LEVEL_36_TO_40);
		if (level < 45)
            return (COST.UPGRADE_DEVIL_LEVEL_41_TO_45);
		if (level < 50)
			return (COST.UPGRADE_DEVIL_LEVEL_46_TO_50);
		if (level < 55)
			return (COST.UPGRADE_DEVIL_LEVEL_51_TO_55);
		if (level < 60)
			return (COST.UPGRADE_DEVIL_LEVEL_56_TO_60);
		if (level < 65)
            return (COST.UPGRADE_DEVIL_LEVEL_61_TO_65);
		if (level < 70)
            return (COST.UPGRADE_DEVIL_LEVEL_66_TO_70);
		if (level < 75)
            return (COST.UPGRADE_DEVIL_LEVEL_71_TO_75);
		if (level < 80)	
			return (COST.UPGRADE_DEVIL_LEVEL_76_TO_80);
		if (level < 85)
            return (COST.UPGRADE_DEVIL_LEVEL_81_TO_85);
		if (level < 90)
			return (COST.UPGRADE_DEVIL_LEVEL_86_TO_90);
		if (level < 95)
            return (COST.UPGRADE_DEVIL_LEVEL_91_TO_95);
        return (COST.UPGRADE_DEVIL_LEVEL_96_TO_100);
	}

    /// <summary>
    /// 神装属性 力量/根骨/身法/等级属性相加
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private static System.Object CALC_DEVIL_EQUIP_VALUE_1(int level)
    {
        // 每10级一组
        int group = level / 10;
        // 每级属性逐级增加固定值
        int start = 400 + 800;
        // Sums an arithmetic series of group terms that starts at 1200 and rises by 400 for each
        // completed block of ten levels; integer division drops any remainder. Level 25 gives
        // group 2, maxend 1600 and (1200 + 1600) * 2 / 2 = 2800. Level 10 gives 1200, and levels 0
        // to 9 give 0. The set entries above request this formula name only when minPiece is at
        // least 10.
        int incre = 400;
        // 获取该组级数属性最大值
        int maxend = start + incre * (group - 1);
        // 求和
        return (start + maxend) * group / 2;
    }

    /// <summary>
    /// 神装项链堆叠值
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private static System.Object CALC_DEVIL_EQUIP_VALUE_2(int level)
    {
        int sum = 0;
        // Each level i adds 80, plus 20 for every full ten levels before it. Level 12 gives 10 ×
        // 80 + 2 × 100 = 1000, and a level of 0 or below skips the loop and returns 0. Up to level
        // 100 this matches the table sum in CALC_DEVIL_FORMULA_1.
        for (int i = 1; i <= level; i++)
        {
            sum += 80 + (i - 1) / 10 * 20; 
        }
        return sum;
    }

    /// <summary>
    /// 腰带
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private static System.Object CALC_DEVIL_EQUIP_VALUE_3(int level)
    {
        int sum = 0;
        // Same shape with a base of 60 and a step of 20 per ten levels: level 12 gives 10 × 60 + 2
        // × 80 = 760, matching CALC_DEVIL_FORMULA_2 up to level 100.
        for (int i = 1; i <= level; i++)
        {
            sum += 60 + (i - 1) / 10 * 20; 
        }
        return sum;
    }

    /// <summary>
    /// 护腕
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private static System.Object CALC_DEVIL_EQUIP_VALUE_4(int level)
    {
        int sum = 0;
        // Base of 40 and a step of 10 per ten levels: level 12 gives 10 × 40 + 2 × 50 = 500,
        // matching CALC_DEVIL_FORMULA_3 up to level 100.
        for (int i = 1; i <= level; i++)
        {
            sum += 40 + (i - 1) / 10 * 10; 
        }
        return sum;
    }
    /// <summary>
    /// 戒指：按体力上限的比例计算属性.
    /// </summary>
    /// <param name="level"></param>
    private static System.Object CALC_DEVIL_EVIL_SOURCE(int level, int user_level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        // user_level only feeds the named max-HP formula; the item's own level only sets the rate.
        int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[] { user_level });
        // Clamping keeps level within 0 to 99 before the rate is computed, so a negative level
        // gives rate 0 and levels past 99 count as 99.
        level = Math.Min(99, Math.Max(0, level));
        // The rate builds up per level in bands of twenty: 0.0009 per level for levels 1 to 20,
        // then 0.0012, 0.0015, 0.0018, and 0.0021 for levels 81 to 99, which is why the last cap
        // is 19. Level 25 gives 20 × 0.0009 + 5 × 0.0012 = 0.024, and level 99 gives 0.1479.
        float rate = 0.0009f * Math.Min(20, level) +
                    0.0012f * Math.Min(20, Math.Max(level - 20, 0)) +
                    0.0015f * Math.Min(20, Math.Max(level - 40, 0)) +
                    0.0018f * Math.Min(20, Math.Max(level - 60, 0)) +
                    0.0021f * Math.Min(19, Math.Max(level - 80, 0));
        LPCValue pair = LPCValueFactory.CreateArray();
        pair.AsArray.Add(LPCValueFactory.Create(2790));
        // The float product is cast to int, which truncates toward zero; with a max HP of 10000 at
        // level 25 the value is about 240. Both pairs, ids 2790 and 528, carry the same computed
        // value, and the result is an array of [id, value] pairs.
        pair.AsArray.Add(LPCValueFactory.Create((int)(maxHp * rate)));
        result.AsArray.Add(pair);
        pair = LPCValueFactory.CreateArray();
        pair.AsArray.Add(LPCValueFactory.Create(528));
        pair.AsArray.Add(LPCValueFactory.Create((int)(maxHp * rate)));
        result.AsArray.Add(pair);
        return result;
    }

    /// <summary>
    /// 戒指邪物攻
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private static System.Object CALC_DEVIL_FORMULA_1(int level)
    {
        // A ten-slot table of per-level amounts, one slot for each block of ten levels, rebuilt on
        // every call.
        LPCValue result = LPCValueFactory.CreateArray();
        result.AsArray.Add(LPCValueFactory.Create(80));
        result.AsArray.Add(LPCValueFactory.Create(100));
        result.AsArray.Add(LPCValueFactory.Create(120));
        result.AsArray.Add(LPCValueFactory.Create(140));
        result.AsArray.Add(LPCValueFactory.Create(160));
        result.AsArray.Add(LPCValueFactory.Create(180));
        result.AsArray.Add(LPCValueFactory.Create(200));
        result.AsArray.Add(LPCValueFactory.Create(220));
        result.AsArray.Add(LPCValueFactory.Create(240));
        result.AsArray.Add(LPCValueFactory.Create(260));
        int cur_lv;
		int value = 0;
		for(cur_lv = 1; cur_lv <= level; cur_lv++)
		{
			// Level cur_lv reads index (cur_lv - 1) / 10, so levels 1 to 10 add 80, levels 11 to
			// 20 add 100, and levels 91 to 100 add 260. Level 12 sums to 10 × 80 + 2 × 100 = 1000,
			// and level 100 sums to 17000. Only levels 1 to 100 have a table slot; a level of 0 or
			// below returns 0.
			value += result.AsArray[(cur_lv - 1) / 10].AsInt;
		}
        // The sum is returned as a boxed int, unlike the *_PROP methods, which return an LPCValue.
        return value;
    }

    /// <summary>
    /// 戒指邪内直
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private static System.Object CALC_DEVIL_FORMULA_2(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        result.AsArray.Add(LPCValueFactory.Create(60));
        result.AsArray.Add(LPCValueFactory.Create(80));
        result.AsArray.Add(LPCValueFactory.Create(100));
        result.AsArray.Add(LPCValueFactory.Create(120));
        result.AsArray.Add(LPCValueFactory.Create(140));
        result.AsArray.Add(LPCValueFactory.Create(160));
        result.AsArray.Add(LPCValueFactory.Create(180));
        result.AsArray.Add(LPCValueFactory.Create(200));
        result.AsArray.Add(LPCValueFactory.Create(220));
        result.AsArray.Add(LPCValueFactory.Create(240));
        int cur_lv;
		int value = 0;
		for(cur_lv = 1; cur_lv <= level; cur_lv++)
		{
			// Same summation over 60 to 240 in steps of 20: level 12 gives 600 + 160 = 760 and
			// level 100 gives 15000.
			value += result.AsArray[(cur_lv - 1) / 10].AsInt;
		}
        return value;
    }

    /// <summary>
    /// 戒指邪命中
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private static System.Object CALC_DEVIL_FORMULA_3(int level)
    {
        LPCValue result = LPCValueFactory.CreateArray();
        result.AsArray.Add(LPCValueFactory.Create(40));
        result.AsArray.Add(LPCValueFactory.Create(50));
        result.AsArray.Add(LPCValueFactory.Create(60));
        result.AsArray.Add(LPCValueFactory.Create(70));
        result.AsArray.Add(LPCValueFactory.Create(80));
        result.AsArray.Add(LPCValueFactory.Create(90));
        result.AsArray.Add(LPCValueFactory.Create(100));
        result.AsArray.Add(LPCValueFactory.Create(110));
        result.AsArray.Add(LPCValueFactory.Create(120));
        result.AsArray.Add(LPCValueFactory.Create(130));
        int cur_lv;
		int value = 0;
		for(cur_lv = 1; cur_lv <= level; cur_lv++)
		{
			// This table steps by 10 from 40 to 130: level 12 gives 400 + 100 = 500 and level 100
			// gives 8500.
			value += result.AsArray[(cur_lv - 1) / 10].AsInt;
		}
        return value;
    }
}
