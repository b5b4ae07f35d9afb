/*
 * Returns two [code, amount] pairs. Each amount is the CALC_LEVEL_MAX_HP formula result for
 * user_level times a percentage that grows piecewise with the clamped skill level, with the
 * fractional part dropped by the int cast.
 */
using System;
using Logic.LPC;
public partial class ScriptM
{
	private static object CALC_HUMAN_ART_OF_LEADERSHIP(int level, int user_level)
	{
		LPCValue header = LPCValueFactory.CreateArray();
		int HP = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		level = Math.Min(99, Math.Max(0, level));
		// The rate per level rises by 0.001 every 20 levels. The last band covers only 19 levels
		// because level is clamped to 99, so the top value is 0.493. Level 25 gives 20 × 0.003 + 5
		// × 0.004 = 0.08.
		float percent = 0.003f * (float)Math.Min(20, level) + 0.004f * (float)Math.Min(20, Math.Max(level - 20, 0)) + 0.005f * (float)Math.Min(20, Math.Max(level - 40, 0)) + 0.006f * (float)Math.Min(20, Math.Max(level - 60, 0)) + 0.007f * (float)Math.Min(19, Math.Max(level - 80, 0));
		// Every band rate here is 0.3 times the matching rate above, so this percentage is 0.3
		// times percent.
		float percent_fire = 0.0009f * (float)Math.Min(20, level) + 0.0012f * (float)Math.Min(20, Math.Max(level - 20, 0)) + 0.0015f * (float)Math.Min(20, Math.Max(level - 40, 0)) + 0.0018f * (float)Math.Min(20, Math.Max(level - 60, 0)) + 0.0021f * (float)Math.Min(19, Math.Max(level - 80, 0));
		LPCValue xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(3));
		xx.AsArray.Add(LPCValueFactory.Create((int)((float)HP * percent)));
		header.AsArray.Add(xx);
		xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(2787));
		xx.AsArray.Add(LPCValueFactory.Create((int)((float)HP * percent_fire)));
		header.AsArray.Add(xx);
		return header;
	}
}
