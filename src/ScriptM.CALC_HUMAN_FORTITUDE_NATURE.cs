/*
 * Returns two [code, amount] pairs. Each amount is the CALC_LEVEL_MAX_HP result for user_level
 * scaled by a piecewise percentage of the skill level clamped to 0–99, with the fractional part
 * dropped by the int cast.
 */
using System;
using Logic.LPC;
public partial class ScriptM
{
	private static object CALC_HUMAN_FORTITUDE_NATURE(int level, int user_level)
	{
		LPCValue header = LPCValueFactory.CreateArray();
		int HP = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		level = Math.Min(99, Math.Max(0, level));
		// Band rates step up by 0.0005 every 20 levels. The last band has 19 levels, so the
		// percentage peaks at 0.2465 at level 99.
		float percent = 0.0015f * (float)Math.Min(20, level) + 0.002f * (float)Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * (float)Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * (float)Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * (float)Math.Min(19, Math.Max(level - 80, 0));
		// This series rises more slowly, by 0.0003 per band, and peaks at 0.1776. Level 20 gives
		// 20 × 0.0012 = 0.024.
		float percent_forbid_grey = 0.0012f * (float)Math.Min(20, level) + 0.0015f * (float)Math.Min(20, Math.Max(level - 20, 0)) + 0.0018f * (float)Math.Min(20, Math.Max(level - 40, 0)) + 0.0021f * (float)Math.Min(20, Math.Max(level - 60, 0)) + 0.0024f * (float)Math.Min(19, Math.Max(level - 80, 0));
		LPCValue xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(2768));
		xx.AsArray.Add(LPCValueFactory.Create((int)((float)HP * percent)));
		header.AsArray.Add(xx);
		xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(2977));
		xx.AsArray.Add(LPCValueFactory.Create((int)((float)HP * percent_forbid_grey)));
		header.AsArray.Add(xx);
		return header;
	}
}
