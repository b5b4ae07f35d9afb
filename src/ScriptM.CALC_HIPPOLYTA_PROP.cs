/*
 * Builds an LPC array of milestone mappings for a skill level, each with an integer "level" and a
 * "prop" array. Tier entries at levels 1, 6, 11, 16, 21, 26 and 31 pair a fixed leading integer
 * with a value that grows linearly once skill_level passes the tier's threshold, and hold "?"
 * before that. Five-element entries at levels 10 through 35, in steps of 5, end with a counter
 * from 1 to 6. The ones for 10 to 30 pass through the header variable, which inserts each in
 * order, after the next tier, or not at all. The level 35 entry is appended last in every case.
 */
using Logic.LPC;
public partial class ScriptM
{
	/// <summary>
	/// The output depends only on skill_level. At 0 or below, all seven tiers hold "?" and all six
	/// five-element entries appear in level order.
	/// </summary>
	private static object CALC_HIPPOLYTA_PROP(int skill_level)
	{
		// Holds the latest five-element entry that has not been appended. It is nulled after each
		// append, so the null test keeps an entry from going in twice.
		LPCValue header = null;
		LPCValue val = LPCValueFactory.CreateArray();
		LPCArray arr = val.AsArray;
		LPCValue zz = LPCValueFactory.CreateArray();
		LPCValue aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(25));
		if (skill_level > 0)
		{
			// Example: skill_level 7 gives 7 × 40 = 280 here and (7 − 5) × 20 = 40 for the level 6
			// tier.
			zz.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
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
		zz.AsArray.Add(LPCValueFactory.Create(2865));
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
		zz.AsArray.Add(LPCValueFactory.Create(22140));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		aa.AsMapping.Add("level", LPCValueFactory.Create(10));
		aa.AsMapping.Add("prop", zz);
		header = aa;
		// Added in place only while skill_level ≤ 10. Otherwise it is held for the check that
		// follows the level 11 tier.
		if (skill_level < 11 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(13));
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
		// A held entry goes in after the tier just added only when skill_level is still below 15.
		// For skill_level 13 the order is level 11, then level 10.
		if (skill_level < 15 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(4693));
		zz.AsArray.Add(LPCValueFactory.Create(200));
		zz.AsArray.Add(LPCValueFactory.Create(22140));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		zz.AsArray.Add(LPCValueFactory.Create(2));
		aa.AsMapping.Add("level", LPCValueFactory.Create(15));
		aa.AsMapping.Add("prop", zz);
		// Overwriting header drops a held entry. For skill_level 15 or more, the level 10 entry
		// never reaches the result.
		header = aa;
		if (skill_level < 16 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		// The same leading integer as the level 1 tier appears here as a separate entry. It has
		// its own threshold, so skill_level 18 gives 720 at level 1 and 120 here.
		zz.AsArray.Add(LPCValueFactory.Create(25));
		if (skill_level > 15)
		{
			zz.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 40));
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
		zz.AsArray.Add(LPCValueFactory.Create(22140));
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
		zz.AsArray.Add(LPCValueFactory.Create(520));
		if (skill_level > 20)
		{
			zz.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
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
		zz.AsArray.Add(LPCValueFactory.Create(22140));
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
		zz.AsArray.Add(LPCValueFactory.Create(2795));
		if (skill_level > 25)
		{
			zz.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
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
		zz.AsArray.Add(LPCValueFactory.Create(22140));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		zz.AsArray.Add(LPCValueFactory.Create(5));
		aa.AsMapping.Add("level", LPCValueFactory.Create(30));
		aa.AsMapping.Add("prop", zz);
		header = aa;
		// The same window rule applies as at earlier milestones. This entry stays in place while
		// skill_level ≤ 30, follows the level 31 tier for 31 to 34, and is dropped from 35 up.
		if (skill_level < 31 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(2813));
		if (skill_level > 30)
		{
			// The rate per level is much steeper than in the other tiers. For skill_level 33 it
			// gives (33 − 30) × 600 = 1800.
			zz.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 600));
		}
		else
		{
			zz.AsArray.Add(LPCValueFactory.Create("?"));
		}
		aa.AsMapping.Add("level", LPCValueFactory.Create(31));
		aa.AsMapping.Add("prop", zz);
		arr.Add(aa);
		if (skill_level < 35 && header != null)
		{
			arr.Add(header);
			header = null;
		}
		zz = LPCValueFactory.CreateArray();
		aa = LPCValueFactory.CreateMapping();
		zz.AsArray.Add(LPCValueFactory.Create(4693));
		zz.AsArray.Add(LPCValueFactory.Create(200));
		zz.AsArray.Add(LPCValueFactory.Create(22140));
		zz.AsArray.Add(LPCValueFactory.Create(1));
		zz.AsArray.Add(LPCValueFactory.Create(6));
		aa.AsMapping.Add("level", LPCValueFactory.Create(35));
		aa.AsMapping.Add("prop", zz);
		// Level 35 has no header step, so it is always the final entry, even when skill_level is
		// below 35.
		arr.Add(aa);
		return val;
	}
}
