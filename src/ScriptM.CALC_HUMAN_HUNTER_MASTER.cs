/*
 * Returns two [code, amount] pairs that both carry 10 × level. Level is clamped to 0–99 first, so
 * the amounts run from 0 to 990.
 */
using System;
using Logic.LPC;
public partial class ScriptM
{
	private static object CALC_HUMAN_HUNTER_MASTER(int level, int user_level)
	{
		LPCValue header = LPCValueFactory.CreateArray();
		level = Math.Min(99, Math.Max(0, level));
		LPCValue xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(2801));
		xx.AsArray.Add(LPCValueFactory.Create(10 * level));
		header.AsArray.Add(xx);
		xx = LPCValueFactory.CreateArray();
		xx.AsArray.Add(LPCValueFactory.Create(2782));
		xx.AsArray.Add(LPCValueFactory.Create(10 * level));
		header.AsArray.Add(xx);
		return header;
	}
}
