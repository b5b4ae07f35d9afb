/*
 * Returns two [code, amount] pairs. Each amount is the CALC_LEVEL_MAX_HP result for user_level
 * times a percentage built from five 20-level bands of the clamped skill level, truncated by the
 * int cast.
 */
using System;
using Logic.LPC;
public partial class ScriptM
{
	private static object CALC_HUMAN_KNIGHT_SPIRIT(int level, int user_level)
	{
		LPCValue header = LPCValueFactory.CreateArray();
		int HP = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		level = Math.Min(99, Math.Max(0, level));
		// The rate grows by 0.0005 every 20 levels, and the last band has 19 levels. Level 45
		// gives 0.03 + 0.04 + 5 × 0.0025 = 0.0825.
		float percent = 0.0015f * (float)Math.Min(20, level) + 0.002f * (float)Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * (float)Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * (float)Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * (float)Math.Min(19, Math.Max(level - 80, 0));
		// Each band rate here is 0.6 times the one above, so this percentage is 0.6 times percent
		// and peaks near 0.1479.
		float percent_nature = 0.0009f * (float)Math.Min(20, level) + 0.0012f * (float)Math.Min(20, Math.Max(level - 20, 0)) + 0.0015f * (float)Math.Min(20, Math.Max(level - 40, 0)) + 0.0018f * (float)Math.Min(20, Math.Max(level - 60, 0)) + 0.0021f * (float)Math.Min(19, Math.Max(level - 80, 0));
		LPCValue xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(10));
		xx.AsArray.Add(LPCValueFactory.Create((int)((float)HP * percent)));
		header.AsArray.Add(xx);
		xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(2789));
		xx.AsArray.Add(LPCValueFactory.Create((int)((float)HP * percent_nature)));
		header.AsArray.Add(xx);
		return header;
	}
}
