/*
 * Builds an LPC array of milestone mappings for a skill level, each with an integer "level" and a
 * "prop" array. Tier entries at levels 1, 6, 11, 16, 21 and 26 pair a fixed leading integer with a
 * value that grows linearly once skill_level passes the tier's threshold, and hold "?" before
 * that. Five-element entries for levels 10, 15, 20 and 25 go through the header variable, which
 * places each one in order, after the next tier, or not at all. The level 30 entry is appended
 * last in every case.
 */
using Logic.LPC;
public partial class ScriptM
{
	/// <summary>
	/// The result depends only on skill_level. At 0 or below, every tier value is "?" and every
	/// five-element entry lands in level order.
	/// </summary>
	private static object CALC_HIGH_DRUID_PROP(int skill_level)
	{
		// Holds a built five-element entry that has not been appended yet. It is set back to null
		// once appended, so the null test in each check stops it from being added twice.
		LPCValue header = null;
		LPCValue val = LPCValueFactory.CreateArray();
		LPCArray arr = val.AsArray;
		LPCValue zz = LPCValueFactory.CreateArray();
		LPCValue aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(3));
		// Example: skill_level 4 gives 4 × 80 = 320 here, while the level 6 tier still gets "?"
		// because 4 is not above 5.
		if (skill_level > 0)
		{
			zz.AsArray.Add(LPCValueFactory.Create(skill_level * 80));
		}
		else
		{
			zz.AsArray.Add(LPCValueFactory.Create("?"));
		}
		aa.AsMapping.Add("level", LPCValueFactory.Create(1));
		aa.AsMapping.Add("prop", zz);
		arr.Add(aa);
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(2977));
		if (skill_level > 5)
		{
			zz.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
		}
		else
		{
			zz.AsArray.Add(LPCValueFactory.Create("?"));
		}
		aa.AsMapping.Add("level", LPCValueFactory.Create(6));
		aa.AsMapping.Add("prop", zz);
		arr.Add(aa);
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(4693));
		zz.AsArray.Add(LPCValueFactory.Create(200));
		zz.AsArray.Add(LPCValueFactory.Create(22072));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		aa.AsMapping.Add("level", LPCValueFactory.Create(10));
		aa.AsMapping.Add("prop", zz);
		header = aa;
		// Goes in now, ahead of the next tier, only if skill_level has not passed this level
		// (skill_level ≤ 10). Otherwise it waits for the check after the next tier.
		if (skill_level < 11 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(2796));
		if (skill_level > 10)
		{
			zz.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
		}
		else
		{
			zz.AsArray.Add(LPCValueFactory.Create("?"));
		}
		aa.AsMapping.Add("level", LPCValueFactory.Create(11));
		aa.AsMapping.Add("prop", zz);
		arr.Add(aa);
		// A passed entry follows the next tier only while skill_level is below the next milestone.
		// For skill_level 12 the order becomes level 11, then level 10.
		if (skill_level < 15 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(4693));
		zz.AsArray.Add(LPCValueFactory.Create(200));
		zz.AsArray.Add(LPCValueFactory.Create(22072));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		zz.AsArray.Add(LPCValueFactory.Create(2));
		aa.AsMapping.Add("level", LPCValueFactory.Create(15));
		aa.AsMapping.Add("prop", zz);
		// Reassigning header discards any entry that is still waiting. For skill_level 20, levels
		// 10 and 15 are both left out, while 20 and 25 stay in place.
		header = aa;
		if (skill_level < 16 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(2787));
		if (skill_level > 15)
		{
			zz.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
		}
		else
		{
			zz.AsArray.Add(LPCValueFactory.Create("?"));
		}
		aa.AsMapping.Add("level", LPCValueFactory.Create(16));
		aa.AsMapping.Add("prop", zz);
		arr.Add(aa);
		if (skill_level < 20 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(4693));
		zz.AsArray.Add(LPCValueFactory.Create(200));
		zz.AsArray.Add(LPCValueFactory.Create(22072));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		zz.AsArray.Add(LPCValueFactory.Create(3));
		aa.AsMapping.Add("level", LPCValueFactory.Create(20));
		aa.AsMapping.Add("prop", zz);
		header = aa;
		if (skill_level < 21 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(2788));
		if (skill_level > 20)
		{
			zz.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 20));
		}
		else
		{
			zz.AsArray.Add(LPCValueFactory.Create("?"));
		}
		aa.AsMapping.Add("level", LPCValueFactory.Create(21));
		aa.AsMapping.Add("prop", zz);
		arr.Add(aa);
		if (skill_level < 25 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(4693));
		zz.AsArray.Add(LPCValueFactory.Create(200));
		zz.AsArray.Add(LPCValueFactory.Create(22072));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		zz.AsArray.Add(LPCValueFactory.Create(4));
		aa.AsMapping.Add("level", LPCValueFactory.Create(25));
		aa.AsMapping.Add("prop", zz);
		header = aa;
		if (skill_level < 26 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(2789));
		if (skill_level > 25)
		{
			zz.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 40));
		}
		else
		{
			zz.AsArray.Add(LPCValueFactory.Create("?"));
		}
		aa.AsMapping.Add("level", LPCValueFactory.Create(26));
		aa.AsMapping.Add("prop", zz);
		arr.Add(aa);
		if (skill_level < 30 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(4693));
		zz.AsArray.Add(LPCValueFactory.Create(200));
		zz.AsArray.Add(LPCValueFactory.Create(22072));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		zz.AsArray.Add(LPCValueFactory.Create(5));
		aa.AsMapping.Add("level", LPCValueFactory.Create(30));
		aa.AsMapping.Add("prop", zz);
		// Level 30 has no header step. When skill_level is 30 or more, the level 25 entry is left
		// out and this one still closes the list.
		arr.Add(aa);
		return val;
	}
}
