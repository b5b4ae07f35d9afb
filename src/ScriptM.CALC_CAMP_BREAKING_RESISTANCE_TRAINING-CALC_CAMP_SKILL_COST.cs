/*
 * Builds the description text for four camp training skills, and supplies the camp skill price,
 * the study check and two alliance-level values beside them. Each training method reads the
 * player's "level" attribute and turns it into a maximum HP through the "CALC_LEVEL_MAX_HP"
 * formula. From that HP it derives three bonus values and a price, then appends L string entries
 * picked by skillLevel, basic_level and gangLevel. The four training methods share one layout and
 * differ only in their two bonus coefficients, the gangLevel tested for an unlearned skill, and
 * where the price comes from. No method keeps mutable state between calls: each rebuilds its
 * string, or its price table, on every call and returns the result as object.
 */
using System;
using System.Collections.Generic;

public partial class ScriptM
{
	/// <summary>
	/// Returns the breaking resistance text. Below, n means skillLevel + basic_level. skillLevel 0
	/// builds the not-yet-learned view and skillLevel 1 to 5 the learned view. skillId is taken but
	/// does not enter the result.
	/// </summary>
	private static object CALC_CAMP_BREAKING_RESISTANCE_TRAINING(int gangLevel, int skillId, int skillLevel, int basic_level)
	{
		UnityEngine.Debug.LogError("cccccccccccccccccccccccc");
		// The player's level feeds the HP formula, so every bonus printed below scales with it.
		int userLevel = Logic.ME.user.QueryAttrib("level");
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", userLevel);
		string text = string.Empty;
		// At n = 1 the currentBonus formula has no extra terms and reduces to this same 0.012 ×
		// maxHp, so the unlearned view shows the first level's bonus.
		float lockedBonus = 0.012f * (float)maxHp;
		// Bonus at n: 0.012 × maxHp per level, plus 0.004 × maxHp times the sum of max(n − k, 0)
		// for k = 1..4. With maxHp 1000 and n 3: 36 + 4 × (2 + 1 + 0 + 0) = 48. From n = 4 on,
		// each further level adds 0.028 × maxHp.
		float currentBonus = 0.012f * (float)maxHp * (float)(skillLevel + basic_level) + 0.004f * (float)maxHp * (float)(Math.Max(skillLevel + basic_level - 1, 0) + Math.Max(skillLevel + basic_level - 2, 0) + Math.Max(skillLevel + basic_level - 3, 0) + Math.Max(skillLevel + basic_level - 4, 0));
		// The same formula taken at n + 1, with each max argument shifted up by one. With maxHp
		// 1000 and n 3: 48 + 4 × (3 + 2 + 1 + 0) = 72.
		float nextBonus = 0.012f * (float)maxHp * (float)(skillLevel + basic_level + 1) + 0.004f * (float)maxHp * (float)(Math.Max(skillLevel + basic_level, 0) + Math.Max(skillLevel + basic_level - 1, 0) + Math.Max(skillLevel + basic_level - 2, 0) + Math.Max(skillLevel + basic_level - 3, 0));
		// The price depends on skillLevel alone; basic_level does not change it.
		int breakTrainningCost = COST.GetBreakTrainningCost(skillLevel);
		if (skillLevel == 0)
		{
			// gangLevel 3 or more picks entry 1, anything lower picks entry 2.
			if (gangLevel >= 3)
			{
				text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_1;
			}
			else
			{
				text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_2;
			}
			text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_3;
			text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_4;
			// The float is truncated toward zero, so a bonus of 47.9 prints as 47.
			text += string.Format(L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_5, (int)lockedBonus);
			text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_6;
		}
		else
		{
			// Each branch below appends at most one entry chosen by skillLevel and basic_level. A
			// basic_level outside 0..3 matches none of the tests and appends nothing.
			if (skillLevel == 5)
			{
				// Here and in every branch whose gangLevel test passes, the entry depends only on
				// n: 1→14, 2→12, 3→10, 4→8, 5→7, 6→23, 7→24, 8→25. skillLevel 5 has no gangLevel
				// test.
				if (basic_level == 0)
				{
					text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_7;
				}
				if (basic_level == 1)
				{
					text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_23;
				}
				if (basic_level == 2)
				{
					text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_24;
				}
				if (basic_level == 3)
				{
					text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_25;
				}
			}
			else if (skillLevel == 4)
			{
				// The gangLevel test for skillLevel k is gangLevel ≥ k + 1, here and in the
				// branches below (4→5, 3→4, 2→3, 1→2).
				if (gangLevel >= 5)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_8;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_7;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_23;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_24;
					}
				}
				else
				{
					// When gangLevel falls short, each pair of skillLevel and basic_level has its
					// own entry. These are 9 and 26–28 for skillLevel 4, 11 and 29–31 for 3, 13
					// and 32–34 for 2, and 15 and 35–37 for 1.
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_9;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_26;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_27;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_28;
					}
				}
			}
			else if (skillLevel == 3)
			{
				if (gangLevel >= 4)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_10;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_8;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_7;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_23;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_11;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_29;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_30;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_31;
					}
				}
			}
			else if (skillLevel == 2)
			{
				if (gangLevel >= 3)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_12;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_10;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_8;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_7;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_13;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_32;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_33;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_34;
					}
				}
			}
			else if (skillLevel == 1)
			{
				if (gangLevel >= 2)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_14;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_12;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_10;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_8;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_15;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_35;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_36;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_37;
					}
				}
			}
			// Entry 16 is appended for every learned level, ahead of the price and bonus lines.
			text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_16;
			// skillLevel 5 gets no price line; levels 1 to 4 show the value COST returned for
			// skillLevel.
			if (skillLevel <= 4)
			{
				text += string.Format(L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_17, breakTrainningCost);
			}
			// n of 5 or more takes entries 18 and 19 for the current bonus, and smaller n takes
			// entry 20. For example, skillLevel 2 with basic_level 3 gives n = 5, so 18 and 19 are
			// used.
			if (skillLevel + basic_level >= 5)
			{
				text += string.Format(L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_18, (int)currentBonus);
				text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_19;
			}
			else
			{
				text += string.Format(L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_20, (int)currentBonus);
			}
			if (skillLevel <= 4)
			{
				// Shows level n + 1 and nextBonus. It is left out at skillLevel 5, whatever
				// basic_level adds.
				text += string.Format(L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_21, skillLevel + basic_level + 1, (int)nextBonus);
			}
			// This test is the complement of the n ≥ 5 test above, so each learned view gets
			// exactly one of entry 19 and entry 22.
			if (skillLevel + basic_level <= 4)
			{
				text += L.CALC_CAMP_BREAKING_RESISTANCE_TRAINING_22;
			}
		}
		// The string is handed back as object, as every method here does.
		return text;
	}

	/// <summary>
	/// Crit training text, built in the same layout as the breaking resistance text. It uses
	/// coefficients 0.02 and 0.005, tests gangLevel 4 for an unlearned skill, and computes its
	/// price inline.
	/// </summary>
	private static object CALC_CAMP_CRIT_TRAINING(int gangLevel, int skillId, int skillLevel, int basic_level)
	{
		int userLevel = Logic.ME.user.QueryAttrib("level");
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", userLevel);
		string text = string.Empty;
		float lockedBonus = 0.02f * (float)maxHp;
		// With maxHp 1000 and n 2: 40 + 5 × (1 + 0 + 0 + 0) = 45. From n = 4 on, each level adds
		// 0.04 × maxHp.
		float currentBonus = 0.02f * (float)maxHp * (float)(skillLevel + basic_level) + 0.005f * (float)maxHp * (float)(Math.Max(skillLevel + basic_level - 1, 0) + Math.Max(skillLevel + basic_level - 2, 0) + Math.Max(skillLevel + basic_level - 3, 0) + Math.Max(skillLevel + basic_level - 4, 0));
		float nextBonus = 0.02f * (float)maxHp * (float)(skillLevel + basic_level + 1) + 0.005f * (float)maxHp * (float)(Math.Max(skillLevel + basic_level, 0) + Math.Max(skillLevel + basic_level - 1, 0) + Math.Max(skillLevel + basic_level - 2, 0) + Math.Max(skillLevel + basic_level - 3, 0));
		// skillLevel 0..4 gives 8000, 20000, 40000, 60000 and 80000, the same values
		// CALC_CAMP_SKILL_COST returns for skillId 5. For skillLevel 2: 24000 + 8000 + 8000 =
		// 40000. At skillLevel 5 the formula gives 100000, but that price is never printed.
		int cost = 8000 * (skillLevel + 1) + 4000 * Math.Max(skillLevel, 0) + 8000 * Math.Max(skillLevel - 1, 0);
		if (skillLevel == 0)
		{
			// The unlearned crit view tests gangLevel 4 instead of 3.
			if (gangLevel >= 4)
			{
				text += L.CALC_CAMP_CRIT_TRAINING_1;
			}
			else
			{
				text += L.CALC_CAMP_CRIT_TRAINING_2;
			}
			text += L.CALC_CAMP_CRIT_TRAINING_3;
			text += L.CALC_CAMP_CRIT_TRAINING_4;
			text += string.Format(L.CALC_CAMP_CRIT_TRAINING_5, (int)lockedBonus);
			text += L.CALC_CAMP_CRIT_TRAINING_6;
		}
		else
		{
			// Same gangLevel tests and entry numbering as the breaking resistance branches, with
			// the CRIT entries in place of theirs.
			if (skillLevel == 5)
			{
				if (basic_level == 0)
				{
					text += L.CALC_CAMP_CRIT_TRAINING_7;
				}
				if (basic_level == 1)
				{
					text += L.CALC_CAMP_CRIT_TRAINING_23;
				}
				if (basic_level == 2)
				{
					text += L.CALC_CAMP_CRIT_TRAINING_24;
				}
				if (basic_level == 3)
				{
					text += L.CALC_CAMP_CRIT_TRAINING_25;
				}
			}
			else if (skillLevel == 4)
			{
				if (gangLevel >= 5)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_8;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_7;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_23;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_24;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_9;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_26;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_27;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_28;
					}
				}
			}
			else if (skillLevel == 3)
			{
				if (gangLevel >= 4)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_10;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_8;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_7;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_23;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_11;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_29;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_30;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_31;
					}
				}
			}
			else if (skillLevel == 2)
			{
				if (gangLevel >= 3)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_12;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_10;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_8;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_7;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_13;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_32;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_33;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_34;
					}
				}
			}
			else if (skillLevel == 1)
			{
				if (gangLevel >= 2)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_14;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_12;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_10;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_8;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_15;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_35;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_36;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_CRIT_TRAINING_37;
					}
				}
			}
			text += L.CALC_CAMP_CRIT_TRAINING_16;
			if (skillLevel <= 4)
			{
				// Unlike the other three methods, this price comes from the inline cost formula
				// rather than from a COST method.
				text += string.Format(L.CALC_CAMP_CRIT_TRAINING_17, cost);
			}
			if (skillLevel + basic_level >= 5)
			{
				text += string.Format(L.CALC_CAMP_CRIT_TRAINING_18, (int)currentBonus);
				text += L.CALC_CAMP_CRIT_TRAINING_19;
			}
			else
			{
				text += string.Format(L.CALC_CAMP_CRIT_TRAINING_20, (int)currentBonus);
			}
			if (skillLevel <= 4)
			{
				text += string.Format(L.CALC_CAMP_CRIT_TRAINING_21, skillLevel + basic_level + 1, (int)nextBonus);
			}
			if (skillLevel + basic_level <= 4)
			{
				text += L.CALC_CAMP_CRIT_TRAINING_22;
			}
		}
		return text;
	}

	/// <summary>
	/// Life training text, in the same layout. It uses coefficients 0.08 and 0.02, tests gangLevel
	/// 1 for an unlearned skill, and takes its price from COST.GetLifeTrainningCost.
	/// </summary>
	private static object CALC_CAMP_LIFE_TRAINING(int gangLevel, int skillId, int skillLevel, int basic_level)
	{
		int userLevel = Logic.ME.user.QueryAttrib("level");
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", userLevel);
		string text = string.Empty;
		float lockedBonus = 0.08f * (float)maxHp;
		// With maxHp 1000 and n 5: 400 + 20 × (4 + 3 + 2 + 1) = 600. Since n ≥ 5, this value goes
		// out through entries 18 and 19.
		float currentBonus = 0.08f * (float)maxHp * (float)(skillLevel + basic_level) + 0.02f * (float)maxHp * (float)(Math.Max(skillLevel + basic_level - 1, 0) + Math.Max(skillLevel + basic_level - 2, 0) + Math.Max(skillLevel + basic_level - 3, 0) + Math.Max(skillLevel + basic_level - 4, 0));
		float nextBonus = 0.08f * (float)maxHp * (float)(skillLevel + basic_level + 1) + 0.02f * (float)maxHp * (float)(Math.Max(skillLevel + basic_level, 0) + Math.Max(skillLevel + basic_level - 1, 0) + Math.Max(skillLevel + basic_level - 2, 0) + Math.Max(skillLevel + basic_level - 3, 0));
		int lifeTrainningCost = COST.GetLifeTrainningCost(skillLevel);
		if (skillLevel == 0)
		{
			// Any gangLevel of 1 or more picks entry 1; only gangLevel 0 or below reaches entry 2.
			if (gangLevel >= 1)
			{
				text += L.CALC_CAMP_LIFE_TRAINING_1;
			}
			else
			{
				text += L.CALC_CAMP_LIFE_TRAINING_2;
			}
			text += L.CALC_CAMP_LIFE_TRAINING_3;
			text += L.CALC_CAMP_LIFE_TRAINING_4;
			text += string.Format(L.CALC_CAMP_LIFE_TRAINING_5, (int)lockedBonus);
			text += L.CALC_CAMP_LIFE_TRAINING_6;
		}
		else
		{
			// The learned branches repeat the gangLevel tests and the entry mapping by n used in
			// the two methods above.
			if (skillLevel == 5)
			{
				if (basic_level == 0)
				{
					text += L.CALC_CAMP_LIFE_TRAINING_7;
				}
				if (basic_level == 1)
				{
					text += L.CALC_CAMP_LIFE_TRAINING_23;
				}
				if (basic_level == 2)
				{
					text += L.CALC_CAMP_LIFE_TRAINING_24;
				}
				if (basic_level == 3)
				{
					text += L.CALC_CAMP_LIFE_TRAINING_25;
				}
			}
			else if (skillLevel == 4)
			{
				if (gangLevel >= 5)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_8;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_7;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_23;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_24;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_9;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_26;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_27;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_28;
					}
				}
			}
			else if (skillLevel == 3)
			{
				if (gangLevel >= 4)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_10;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_8;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_7;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_23;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_11;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_29;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_30;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_31;
					}
				}
			}
			else if (skillLevel == 2)
			{
				if (gangLevel >= 3)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_12;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_10;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_8;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_7;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_13;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_32;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_33;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_34;
					}
				}
			}
			else if (skillLevel == 1)
			{
				if (gangLevel >= 2)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_14;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_12;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_10;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_8;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_15;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_35;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_36;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_LIFE_TRAINING_37;
					}
				}
			}
			text += L.CALC_CAMP_LIFE_TRAINING_16;
			if (skillLevel <= 4)
			{
				// lifeTrainningCost was fetched for skillLevel before the branches, so basic_level
				// does not enter it.
				text += string.Format(L.CALC_CAMP_LIFE_TRAINING_17, lifeTrainningCost);
			}
			if (skillLevel + basic_level >= 5)
			{
				text += string.Format(L.CALC_CAMP_LIFE_TRAINING_18, (int)currentBonus);
				text += L.CALC_CAMP_LIFE_TRAINING_19;
			}
			else
			{
				text += string.Format(L.CALC_CAMP_LIFE_TRAINING_20, (int)currentBonus);
			}
			if (skillLevel <= 4)
			{
				// skillLevel 3 with basic_level 1 gives n = 4, so this line names level 5 and the
				// bonus at n = 5.
				text += string.Format(L.CALC_CAMP_LIFE_TRAINING_21, skillLevel + basic_level + 1, (int)nextBonus);
			}
			if (skillLevel + basic_level <= 4)
			{
				text += L.CALC_CAMP_LIFE_TRAINING_22;
			}
		}
		return text;
	}

	/// <summary>
	/// Shooting training text. It shares crit's coefficients (0.02, 0.005) and life's unlearned
	/// gangLevel test (1), and takes its price from COST.GetShootTrainningCost.
	/// </summary>
	private static object CALC_CAMP_SHOOTING_TRAINING(int gangLevel, int skillId, int skillLevel, int basic_level)
	{
		int userLevel = Logic.ME.user.QueryAttrib("level");
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", userLevel);
		string text = string.Empty;
		float lockedBonus = 0.02f * (float)maxHp;
		float currentBonus = 0.02f * (float)maxHp * (float)(skillLevel + basic_level) + 0.005f * (float)maxHp * (float)(Math.Max(skillLevel + basic_level - 1, 0) + Math.Max(skillLevel + basic_level - 2, 0) + Math.Max(skillLevel + basic_level - 3, 0) + Math.Max(skillLevel + basic_level - 4, 0));
		// Computed on every call, though the unlearned view prints only lockedBonus.
		float nextBonus = 0.02f * (float)maxHp * (float)(skillLevel + basic_level + 1) + 0.005f * (float)maxHp * (float)(Math.Max(skillLevel + basic_level, 0) + Math.Max(skillLevel + basic_level - 1, 0) + Math.Max(skillLevel + basic_level - 2, 0) + Math.Max(skillLevel + basic_level - 3, 0));
		int shootTrainningCost = COST.GetShootTrainningCost(skillLevel);
		if (skillLevel == 0)
		{
			// gangLevel 1 or more picks entry 1, otherwise entry 2.
			if (gangLevel >= 1)
			{
				text += L.CALC_CAMP_SHOOTING_TRAINING_1;
			}
			else
			{
				text += L.CALC_CAMP_SHOOTING_TRAINING_2;
			}
			text += L.CALC_CAMP_SHOOTING_TRAINING_3;
			text += L.CALC_CAMP_SHOOTING_TRAINING_4;
			text += string.Format(L.CALC_CAMP_SHOOTING_TRAINING_5, (int)lockedBonus);
			text += L.CALC_CAMP_SHOOTING_TRAINING_6;
		}
		else
		{
			// The learned view follows the same skillLevel, gangLevel and basic_level mapping as
			// the three methods above.
			if (skillLevel == 5)
			{
				if (basic_level == 0)
				{
					text += L.CALC_CAMP_SHOOTING_TRAINING_7;
				}
				if (basic_level == 1)
				{
					text += L.CALC_CAMP_SHOOTING_TRAINING_23;
				}
				if (basic_level == 2)
				{
					text += L.CALC_CAMP_SHOOTING_TRAINING_24;
				}
				if (basic_level == 3)
				{
					text += L.CALC_CAMP_SHOOTING_TRAINING_25;
				}
			}
			else if (skillLevel == 4)
			{
				if (gangLevel >= 5)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_8;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_7;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_23;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_24;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_9;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_26;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_27;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_28;
					}
				}
			}
			else if (skillLevel == 3)
			{
				if (gangLevel >= 4)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_10;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_8;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_7;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_23;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_11;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_29;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_30;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_31;
					}
				}
			}
			else if (skillLevel == 2)
			{
				if (gangLevel >= 3)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_12;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_10;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_8;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_7;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_13;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_32;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_33;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_34;
					}
				}
			}
			else if (skillLevel == 1)
			{
				if (gangLevel >= 2)
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_14;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_12;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_10;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_8;
					}
				}
				else
				{
					if (basic_level == 0)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_15;
					}
					if (basic_level == 1)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_35;
					}
					if (basic_level == 2)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_36;
					}
					if (basic_level == 3)
					{
						text += L.CALC_CAMP_SHOOTING_TRAINING_37;
					}
				}
			}
			text += L.CALC_CAMP_SHOOTING_TRAINING_16;
			if (skillLevel <= 4)
			{
				// Shown only for skillLevel 1 to 4, with the price fetched for that skillLevel.
				text += string.Format(L.CALC_CAMP_SHOOTING_TRAINING_17, shootTrainningCost);
			}
			if (skillLevel + basic_level >= 5)
			{
				text += string.Format(L.CALC_CAMP_SHOOTING_TRAINING_18, (int)currentBonus);
				text += L.CALC_CAMP_SHOOTING_TRAINING_19;
			}
			else
			{
				text += string.Format(L.CALC_CAMP_SHOOTING_TRAINING_20, (int)currentBonus);
			}
			if (skillLevel <= 4)
			{
				// The level shown is n + 1, so basic_level raises it just as it raises the bonus.
				text += string.Format(L.CALC_CAMP_SHOOTING_TRAINING_21, skillLevel + basic_level + 1, (int)nextBonus);
			}
			if (skillLevel + basic_level <= 4)
			{
				text += L.CALC_CAMP_SHOOTING_TRAINING_22;
			}
		}
		return text;
	}

	/// <summary>
	/// Price of studying a camp skill, read from a table keyed by skillId − 1 and indexed by
	/// skillLevel.
	/// </summary>
	private static object CALC_CAMP_SKILL_COST(int skillId, int skillLevel)
	{
		// The table is built afresh on each call. Rows 0 and 1 are equal, so skillIds 1 and 2 cost
		// the same at every level.
		Dictionary<int, int[]> costTable = new Dictionary<int, int[]>();
		costTable.Add(0, new int[5]
		{
			1000,
			2000,
			4000,
			8000,
			20000
		});
		costTable.Add(1, new int[5]
		{
			1000,
			2000,
			4000,
			8000,
			20000
		});
		// From row 2 on, each row is the row above moved one step left with a new last price. So,
		// for skillLevel 0..3, skillId s at level k costs what skillId s − 1 costs at level k + 1.
		costTable.Add(2, new int[5]
		{
			2000,
			4000,
			8000,
			20000,
			40000
		});
		costTable.Add(3, new int[5]
		{
			4000,
			8000,
			20000,
			40000,
			60000
		});
		costTable.Add(4, new int[5]
		{
			8000,
			20000,
			40000,
			60000,
			80000
		});
		// Row 5 holds the highest price at every skillLevel, topping out at 120000.
		costTable.Add(5, new int[5]
		{
			20000,
			40000,
			60000,
			80000,
			120000
		});
		// A skillId above 6 or a skillLevel of 5 or more returns 0. A lookup also needs skillId ≥
		// 1 and skillLevel ≥ 0, because the keys and the array indexes both start at 0.
		if (skillId <= 6 && skillLevel < 5)
		{
			// For example, skillId 3 with skillLevel 2 reads costTable[2][2], which is 8000.
			return costTable[skillId - 1][skillLevel];
		}
		return 0;
	}


	/// <summary>
	/// Whether the alliance of this level may teach the camp skill its next level. The training
	/// descriptions beside it (CALC_CAMP_*_TRAINING) open level n+1 at alliance level n+1 and each
	/// skill's first level at its own alliance level; that first level is the one whose price
	/// the skill's first study costs in CALC_CAMP_SKILL_COST (skills 1..6: 1, 1, 2, 3, 4, 5).
	/// </summary>
	private static object CAN_STUDY_CAMP_SKILL(int gangLevel, int skillId, int skillLevel)
	{
		// Read by skillId − 1, so skillId 1 reads index 0.
		int[] firstLevel = { 1, 1, 2, 3, 4, 5 };
		// Ids outside 1..6 return false before the array is indexed.
		if (skillId < 1 || skillId > firstLevel.Length)
		{
			return false;
		}
		// For gangLevel 3 and skillId 4: skillLevel 0 needs firstLevel[3] = 3, giving true.
		// skillLevel 2 needs 3, also true. skillLevel 3 needs 4, giving false. The bool is
		// returned as object.
		return gangLevel >= (skillLevel == 0 ? firstLevel[skillId - 1] : skillLevel + 1);
	}

	/// <summary>
	/// The experience an alliance needs for this level, and the members an alliance of this level
	/// holds: no file gives them, so both are placeholders (GANG_LEVEL_UP_EXP_VALUE,
	/// GANG_MAX_AMOUNT).
	/// </summary>
	private const int GANG_LEVEL_UP_EXP_VALUE = 0;
	private const int GANG_MAX_AMOUNT = 0;
	/// <summary>
	/// level is not read, so every level yields the same constant.
	/// </summary>
	private static object GANG_LEVEL_UP_EXP(int level)
	{
		return GANG_LEVEL_UP_EXP_VALUE;
	}

	/// <summary>
	/// As with GANG_LEVEL_UP_EXP, the level argument does not affect the result.
	/// </summary>
	private static object GET_GANG_MAX_AMOUNT(int level)
	{
		return GANG_MAX_AMOUNT;
	}
}
