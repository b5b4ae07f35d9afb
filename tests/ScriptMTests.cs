/*
 * Tests ScriptM's two ways in: Formula finds a formula by name, runs it with the given arguments
 * and converts the result to the requested type, while Invoke runs a script by number. Most tests
 * need no setup, but the skill range test resets the host and loads the config tables first,
 * because its answer depends on skill 11's row.
 */
using Logic.LPC;
using Xunit;

/// <summary>
/// ScriptM: formulas reached by name through Formula, scripts by number through Invoke.
/// </summary>
public class ScriptMTests
{
	[Fact]
	public void FormulaReachesLevelMaxHpByName()
	{
		// 1000 * 1.4774^((11 - 1) / 10) = 1477.4, truncated.
		Assert.Equal(1477, ScriptM.Formula<int>("CALC_LEVEL_MAX_HP", 11));
	}

	[Fact]
	public void FormulaBuildsEquipTableFromLevelMaxHp()
	{
		// Max HP 1477 at level 11: 3% gives 44, 1.5% gives 22.
		LPCArray table = ScriptM.Formula<LPCValue>("BAAL_EQUIP_A_PROP", 11).AsArray;
		// Rows alternate between four-number entries and three-number entries, five of each. Only
		// the second number of each four-number entry depends on the level's max HP.
		int[][] expected =
		{
			new[] { 4005, 44, 23001, 1 }, new[] { 5, 1, 10 },
			new[] { 4031, 5, 23001, 11 }, new[] { 5, 1, 20 },
			new[] { 4005, 22, 23001, 21 }, new[] { 118, 1, 30 },
			new[] { 4005, 22, 23001, 31 }, new[] { 5, 1, 40 },
			new[] { 4005, 22, 23001, 41 }, new[] { 5, 1, 50 },
		};
		// Checking the count first means a short table fails here and is not reported as an index
		// error inside the loop.
		Assert.Equal(expected.Length, table.Count);
		for (int i = 0; i < expected.Length; i++)
		{
			LPCArray entry = table[i].AsArray;
			Assert.Equal(expected[i].Length, entry.Count);
			for (int j = 0; j < expected[i].Length; j++)
			{
				Assert.Equal(expected[i][j], entry[j].AsInt);
			}
		}
	}

	[Fact]
	public void AttackRangeOfSkillWithoutSelectNumIsSingleTarget()
	{
		// Skill 11 ships with an empty select_num: range 0, one target.
		UnityEngine.Host.Reset();
		UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("etc/GameConfig") as UnityEngine.GameObject);
		Assert.Equal(0, ScriptM.Formula<int>("CALC_SKILL_ATTACK_RANGE", 11, 1));
	}

	[Fact]
	public void InvokeRunsScriptByNumberAndShortcutsSmallNumbers()
	{
		Assert.Equal(30, ScriptM.Invoke(4043, 20001, LPCValueFactory.Create(30)));
		// The same script gives 0 when its argument is a string instead of a number.
		Assert.Equal(0, ScriptM.Invoke(4043, 20001, LPCValueFactory.Create("x")));
		// With no further arguments, 0 gives false and 42 comes back as itself, without a script
		// being run.
		Assert.Equal(false, ScriptM.Invoke(0));
		Assert.Equal(42, ScriptM.Invoke(42));
	}

	[Fact]
	public void ContainsScriptIsFalseForNumberWithoutScript()
	{
		Assert.True(ScriptM.ContainsScript(4043));
		Assert.False(ScriptM.ContainsScript(99999));
		// A number with no script gives false, the same as 0.
		Assert.Equal(false, ScriptM.Invoke(99999));
	}
}
