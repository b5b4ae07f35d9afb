/*
 * Turns a skill level and a user level into two [id, amount] pairs, each a fraction of the max HP
 * that the CALC_LEVEL_MAX_HP formula returns for user_level.
 */
using System;
using Logic.LPC;
public partial class ScriptM
{
	/// <summary>
	/// Both entries share one percent, so their amounts are always equal.
	/// </summary>
	private static object CALC_HUMAN_EMOTIONAL_CONTROL(int level, int user_level)
	{
		LPCValue header = LPCValueFactory.CreateArray();
		int HP = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		// Negative levels give 0 for both amounts, and any level above 99 counts as 99.
		level = Math.Min(99, Math.Max(0, level));
		// At level 20 this is 0.0015*20 = 0.03. With HP 1000 that gives 30.
		float percent = 0.0015f * (float)Math.Min(20, level) + 0.002f * (float)Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * (float)Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * (float)Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * (float)Math.Min(19, Math.Max(level - 80, 0));
		LPCValue xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(495));
		// The float product is truncated, so HP 1000 at level 1 gives (int)1.5 = 1.
		xx.AsArray.Add(LPCValueFactory.Create((int)((float)HP * percent)));
		header.AsArray.Add(xx);
		xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(563));
		xx.AsArray.Add(LPCValueFactory.Create((int)((float)HP * percent)));
		header.AsArray.Add(xx);
		return header;
	}
}
