/*
 * Two static methods turn a skill level into an LPC array of property bonuses, covering both what
 * is already earned and what the next level-ups will add. Each entry is a mapping whose "prop" is
 * an array (a property id and an amount, plus a third code in the second method) and whose "level"
 * is an int. For each property, one table indexed by a stepped form of skill_level gives the
 * current total, and a parallel table gives what the next step adds. Earned entries go straight
 * into ret. Previews are stored in dic keyed by level, and only those whose levels end up in
 * effecttest are appended, sorted by level. The methods share no state.
 */
using System.Collections.Generic;
using Logic.LPC;

public partial class ScriptM {
	/// <summary>
	/// Result order is every earned entry in the fixed property order below, then the chosen
	/// previews in ascending level. For skill_level 0 to 40 every table index below stays within
	/// its table.
	/// </summary>
	private static object EX_SKILLS_PROP_LIGHTNING_CONTROL(int skill_level)
	{
		// Lowest next-threshold level among the gated previews so far; int.MaxValue means none was
		// found. At most one gated preview reaches the result.
		int temp = int.MaxValue;
		// Levels of the previews to emit: filled by the ungated 2995 and 2866 previews, then by
		// temp at the end.
		List<int> effecttest = new List<int>();
		// Dictionary.Add throws on a repeated key, so threshold levels of different properties
		// must stay distinct. Here they are 1+5k, 2/22/32, 3+5k, 4+10k, 7/27/37, 9+10k, 12, 17,
		// 5+10k and 10+10k, which never collide.
		Dictionary<int, LPCValue> dic = new Dictionary<int, LPCValue>();

		LPCValue ret = LPCValueFactory.CreateArray();
		LPCValue array;
		LPCValue mapping;

		// Step (skill_level + 4) / 5 places thresholds at 1, 6, 11, … 36. For example skill 7
		// gives index 2, so the amount is 400. Index 0 yields 0, so nothing is earned at skill 0.
		int tempprop = new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 2750, 3500, 0 }[(skill_level + 4) / 5];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2774));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			// The earned entry's "level" is always this property's first threshold, not the step
			// currently reached.
			mapping.AsMapping.Add("level", LPCValueFactory.Create(1));
			ret.AsArray.Add(mapping);
		}
		// Next threshold is 1 + step * 5. The second table holds the gap between neighbouring
		// entries of the first. Skill 7 gives templevel 11 and index 3, which is 300, and 400 +
		// 300 = 700 matches the first table at index 3.
		int templevel = 1 + (skill_level + 4) / 5 * 5;
		tempprop = new int[] { 0, 200, 200, 300, 300, 500, 500, 750, 750, 0 }[(templevel + 4) / 5];
		// Past the last threshold (36) the preview is dropped. At skill 40, templevel is 41 and
		// the trailing zero also yields 0. templevel < temp keeps only a preview nearer than any
		// found earlier.
		if ((templevel <= 36) && (templevel < temp) && (tempprop > 0))
		{
			// A later block with a lower level replaces temp. Its predecessor stays in dic but is
			// never read.
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2774));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// Tiers start at skill 2, 22 and 32, giving totals of 200, 700 and 1450 for property 2980.
		int tier = 0;
		if (skill_level >= 2)
			tier = 1;
		if (skill_level >= 22)
			tier = 2;
		if (skill_level >= 32)
			tier = 3;
		tempprop = new int[] { 0, 200, 700, 1450, 0 }[tier];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2980));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(2));
			ret.AsArray.Add(mapping);
		}
		// templevel becomes the next tier's start level, or 40 once all tiers are reached. Neither
		// 40 nor the tier + 1 = 4 index (the trailing zero) passes the check below.
		templevel = 40;
		if (skill_level < 32)
			templevel = 32;
		if (skill_level < 22)
			templevel = 22;
		if (skill_level < 2)
			templevel = 2;
		// tier + 1 selects what the next tier adds. For example tier 1 reads 500, and 200 + 500 =
		// 700.
		tempprop = new int[] { 0, 200, 500, 750, 0 }[tier + 1];
		if ((templevel <= 32) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2980));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// Property 26 uses step (skill_level + 2) / 5, so its thresholds are 3, 8, … 38 and its
		// earned tag is 3.
		tempprop = new int[] { 0, 200, 400, 700, 1000, 1500, 2000, 2750, 3500, 0 }[(skill_level + 2) / 5];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(26));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(3));
			ret.AsArray.Add(mapping);
		}
		// Skill 3 gives step 1, templevel 8, and increment index (8 + 2) / 5 = 2, which is 200.
		templevel = 3 + (skill_level + 2) / 5 * 5;
		tempprop = new int[] { 0, 200, 200, 300, 300, 500, 500, 750, 750, 0 }[(templevel + 2) / 5];
		if ((templevel <= 38) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(26));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}

		// Property 10 steps every ten levels from 4: thresholds 4, 14, 24, 34.
		tempprop = new int[] { 0, 200, 500, 1000, 1750, 0 }[(skill_level + 6) / 10];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(10));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(4));
			ret.AsArray.Add(mapping);
		}
		// Skill 14 gives step 2 (500), templevel 24, and increment index 3, which is 500, reaching
		// 1000.
		templevel = 4 + (skill_level + 6) / 10 * 10;
		tempprop = new int[] { 0, 200, 300, 500, 750, 0 }[(templevel + 6) / 10];
		if ((templevel <= 34) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(10));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// Property 2979 reuses the tier scheme with starts at 7, 27 and 37.
		tier = 0;
		if (skill_level >= 7)
			tier = 1;
		if (skill_level >= 27)
			tier = 2;
		if (skill_level >= 37)
			tier = 3;
		tempprop = new int[] { 0, 200, 700, 1450, 0 }[tier];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2979));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(7));
			ret.AsArray.Add(mapping);
		}
		templevel = 40;
		if (skill_level < 37)
			templevel = 37;
		if (skill_level < 27)
			templevel = 27;
		if (skill_level < 7)
			templevel = 7;
		tempprop = new int[] { 0, 200, 500, 750, 0 }[tier + 1];
		if ((templevel <= 37) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2979));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}

		// Property 2768 steps at 9, 19, 29 and 39.
		tempprop = new int[] { 0, 200, 500, 1000, 1750, 0 }[(skill_level + 1) / 10];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2768));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(9));
			ret.AsArray.Add(mapping);
		}
		templevel = 9 + (skill_level + 1) / 10 * 10;
		tempprop = new int[] { 0, 200, 300, 500, 750, 0 }[(templevel + 1) / 10];
		if ((templevel <= 39) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2768));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// One-time bonus at level 12. The table's trailing zero keeps tier + 1 within range.
		tier = 0;
		if (skill_level >= 12)
			tier = 1;
		tempprop = new int[] { 0, 300, 0 }[tier];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2978));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(12));
			ret.AsArray.Add(mapping);
		}
		templevel = 40;
		if (skill_level < 12)
			templevel = 12;
		tempprop = new int[] { 0, 300, 0 }[tier + 1];
		// Once skill_level reaches 12, templevel is 40 and the one-time bonus has no preview.
		if ((templevel <= 12) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2978));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// Property 2981 is a one-time bonus at 17 with the same layout as the level-12 one above.
		tier = 0;
		if (skill_level >= 17)
			tier = 1;
		tempprop = new int[] { 0, 300, 0 }[tier];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2981));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(17));
			ret.AsArray.Add(mapping);
		}
		templevel = 40;
		if (skill_level < 17)
			templevel = 17;
		tempprop = new int[] { 0, 300, 0 }[tier + 1];
		if ((templevel <= 17) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2981));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}

		// Property 2995 steps at 5, 15, 25 and 35 with totals of 100, 250, 550 and 1050.
		tempprop = new int[] { 0, 100, 250, 550, 1050, 0 }[(skill_level + 5) / 10];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2995));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(5));
			ret.AsArray.Add(mapping);
		}
		templevel = 5 + (skill_level + 5) / 10 * 10;
		tempprop = new int[] { 0, 100, 150, 300, 500, 0 }[(templevel + 5) / 10];
		// This preview skips both the temp comparison and the zero check. Within the cap of 35 the
		// increment is always positive, and its level goes straight into effecttest. It is shown
		// alongside the nearest gated preview.
		if (templevel <= 35)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2995));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			effecttest.Add(templevel);
			dic.Add(templevel, mapping);
		}
		// Its "level" tag is 10, the first of its thresholds at 10, 20, 30 and 40.
		tempprop = new int[] { 0, 200, 500, 1000, 1750, 0 }[skill_level / 10];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2866));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(10));
			ret.AsArray.Add(mapping);
		}
		templevel = 10 + skill_level / 10 * 10;
		tempprop = new int[] { 0, 200, 300, 500, 750, 0 }[templevel / 10];
		// Same ungated preview for 2866. At skill 40, templevel is 50 and nothing is added.
		if (templevel <= 40)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(2866));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			effecttest.Add(templevel);
			dic.Add(templevel, mapping);
		}

		// temp is appended only if some gated preview qualified.
		if (temp != int.MaxValue)
			effecttest.Add(temp);
		// Levels are distinct, so sorting gives a strict ascending order. For example skill 0
		// yields previews 2774 at 1 (temp, +200), 2995 at 5 and 2866 at 10, in that order.
		effecttest.Sort();
		for (int i = 0; i < effecttest.Count; i++)
		{
			// Every level in effecttest was added to dic in the same block that listed it, so this
			// lookup finds its key.
			ret.AsArray.Add(dic[effecttest[i]]);
		}
		return ret;
	}

	/// <summary>
	/// Same structure as above, except each "prop" array has a third element, 20269 or 20438. The
	/// same property id with different third elements forms separate entries. For skill_level 0 to
	/// 30 every table index stays within its table.
	/// </summary>
	private static object EX_SKILLS_PROP_MAGIC_ART(int skill_level)
	{
		int temp = int.MaxValue;
		List<int> effecttest = new List<int>();
		// Keys are 1+5k, 2+5k, 3/13/23, 4/14/24, 8/18/28, 9/19/29, 5/15/25 and 10/20/30, all
		// distinct as Dictionary.Add requires.
		Dictionary<int, LPCValue> dic = new Dictionary<int, LPCValue>();

		LPCValue ret = LPCValueFactory.CreateArray();
		LPCValue array;
		LPCValue mapping;

		// Thresholds are 1, 6, … 26 with totals of 10 up to 100. Skill 30 gives index 6 (100), and
		// its templevel 31 reads the trailing zero.
		int tempprop = new int[] { 0, 10, 20, 40, 60, 80, 100, 0 }[(skill_level + 4) / 5];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4699));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20269));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(1));
			ret.AsArray.Add(mapping);
		}
		int templevel = 1 + (skill_level + 4) / 5 * 5;
		// Increments 10, 10, 20, 20, 20, 20 are the gaps between the totals above.
		tempprop = new int[] { 0, 10, 10, 20, 20, 20, 20, 0 }[(templevel + 4) / 5];
		if ((templevel <= 26) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4699));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20269));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// Same property 4699 with code 20438, one level later: thresholds 2, 7, … 27.
		tempprop = new int[] { 0, 10, 20, 40, 60, 80, 100, 0 }[(skill_level + 3) / 5];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4699));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20438));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(2));
			ret.AsArray.Add(mapping);
		}
		templevel = 2 + (skill_level + 3) / 5 * 5;
		tempprop = new int[] { 0, 10, 10, 20, 20, 20, 20, 0 }[(templevel + 3) / 5];
		if ((templevel <= 27) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4699));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20438));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// Property 4708 steps at 3, 13 and 23 with totals of 20, 50 and 100.
		tempprop = new int[] { 0, 20, 50, 100, 0 }[(skill_level + 7) / 10];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4708));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20269));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(3));
			ret.AsArray.Add(mapping);
		}
		templevel = 3 + (skill_level + 7) / 10 * 10;
		tempprop = new int[] { 0, 20, 30, 50, 0 }[(templevel + 7) / 10];
		if ((templevel <= 23) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4708));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20269));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// Property 4696 steps at 4, 14 and 24 with totals of 30, 80 and 150.
		tempprop = new int[] { 0, 30, 80, 150, 0 }[(skill_level + 6) / 10];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4696));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20438));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(4));
			ret.AsArray.Add(mapping);
		}
		templevel = 4 + (skill_level + 6) / 10 * 10;
		tempprop = new int[] { 0, 30, 50, 70, 0 }[(templevel + 6) / 10];
		if ((templevel <= 24) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4696));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20438));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// Property 4709 with 20269 steps at 8, 18 and 28. Increments 500, 700 and 800 lead from
		// 500 to 1200 to 2000.
		tempprop = new int[] { 0, 500, 1200, 2000, 0 }[(skill_level + 2) / 10];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4709));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20269));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(8));
			ret.AsArray.Add(mapping);
		}
		templevel = 8 + (skill_level + 2) / 10 * 10;
		tempprop = new int[] { 0, 500, 700, 800, 0 }[(templevel + 2) / 10];
		if ((templevel <= 28) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4709));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20269));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// Property 4709 with 20438 steps at 9, 19 and 29.
		tempprop = new int[] { 0, 1500, 3600, 6000, 0 }[(skill_level + 1) / 10];
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4709));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20438));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(9));
			ret.AsArray.Add(mapping);
		}
		templevel = 9 + (skill_level + 1) / 10 * 10;
		tempprop = new int[] { 0, 1500, 2100, 2400, 0 }[(templevel + 1) / 10];
		if ((templevel <= 29) && (templevel < temp) && (tempprop > 0))
		{
			temp = templevel;
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(4709));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20438));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			dic.Add(templevel, mapping);
		}
		// There is no table here: the amount is the step count itself, 1 at skill 5, 2 at 15 and 3
		// at 25.
		tempprop = (skill_level + 5) / 10;
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(639));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20269));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(5));
			ret.AsArray.Add(mapping);
		}
		templevel = 5 + (skill_level + 5) / 10 * 10;
		// Every step adds exactly 1. Like the ungated previews in the first method, this one skips
		// temp and goes straight into effecttest.
		tempprop = 1;
		if (templevel <= 25)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(639));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20269));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			effecttest.Add(templevel);
			dic.Add(templevel, mapping);
		}
		// Property 639 with 20438 counts steps at 10, 20 and 30.
		tempprop = skill_level / 10;
		if (tempprop > 0)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(639));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20438));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(10));
			ret.AsArray.Add(mapping);
		}
		templevel = 10 + skill_level / 10 * 10;
		tempprop = 1;
		// From skill 30 on, templevel is 40 and there is no preview.
		if (templevel <= 30)
		{
			array = LPCValueFactory.CreateArray();
			array.AsArray.Add(LPCValueFactory.Create(639));
			array.AsArray.Add(LPCValueFactory.Create(tempprop));
			array.AsArray.Add(LPCValueFactory.Create(20438));
			mapping = LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("prop", array);
			mapping.AsMapping.Add("level", LPCValueFactory.Create(templevel));
			effecttest.Add(templevel);
			dic.Add(templevel, mapping);
		}

		// Assembly matches the first method. At skill 0, temp is 1 (4699 +10), and 639 previews
		// follow at 5 and 10.
		if (temp != int.MaxValue)
			effecttest.Add(temp);
		effecttest.Sort();
		for (int i = 0; i < effecttest.Count; i++)
		{
			ret.AsArray.Add(dic[effecttest[i]]);
		}
		return ret;
	}

}
