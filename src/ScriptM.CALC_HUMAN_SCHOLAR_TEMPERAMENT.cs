/*
 * Returns two [code, amount] pairs whose amounts are the CALC_LEVEL_MAX_HP result for user_level
 * times two piecewise percentages of the skill level clamped to 0–99.
 */
using System;
using Logic.LPC;
public partial class ScriptM
{
	private static object CALC_HUMAN_SCHOLAR_TEMPERAMENT(int level, int user_level)
	{
		LPCValue header = LPCValueFactory.CreateArray();
		int HP = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		level = Math.Min(99, Math.Max(0, level));
		// Five bands with rates rising by 0.0005; the last band holds 19 levels. Level 99 gives
		// 0.2465, and level 10 gives 10 × 0.0015 = 0.015.
		float percent_red = 0.0015f * (float)Math.Min(20, level) + 0.002f * (float)Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * (float)Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * (float)Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * (float)Math.Min(19, Math.Max(level - 80, 0));
		// Each band rate is 0.6 times the matching rate in percent_red, so this amount is about
		// 0.6 of the first one.
		float percent_grey = 0.0009f * (float)Math.Min(20, level) + 0.0012f * (float)Math.Min(20, Math.Max(level - 20, 0)) + 0.0015f * (float)Math.Min(20, Math.Max(level - 40, 0)) + 0.0018f * (float)Math.Min(20, Math.Max(level - 60, 0)) + 0.0021f * (float)Math.Min(19, Math.Max(level - 80, 0));
		LPCValue xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(26));
		xx.AsArray.Add(LPCValueFactory.Create((int)((float)HP * percent_red)));
		header.AsArray.Add(xx);
		xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(2788));
		xx.AsArray.Add(LPCValueFactory.Create((int)((float)HP * percent_grey)));
		header.AsArray.Add(xx);
		return header;
	}
}
