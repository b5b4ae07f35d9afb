/*
 * Turns player and rule levels into display text and value arrays. GET_GOD_RULE_DESC joins three
 * style numbers into a key and looks up both a format string and a case number for that key. It
 * then fills the format with amounts summed level by level from max HP and fixed step tables.
 * GET_GOD_SKILL_DESC concatenates text pieces around an HP-based amount and a count derived from
 * godLevel. GET_MOOR_BONUS_AMOUNT maps a type string and level to an integer, and
 * LEVIATHAN_EQUIP_A_PROP builds a fixed list of property arrays, some scaled by max HP. The
 * methods share no state; each works only from its arguments and, where used, the Formula calls.
 */
using UnityEngine;

public partial class ScriptM
{
	/// <summary>
	/// Builds one line of rule text for a deity rule, ending in a newline. The number shown scales
	/// with the player's max HP and with rule_level. rule_level above 100 returns an empty string
	/// with no newline. That cap keeps every per-level table index in range: (100-1)/10 = 9 is the
	/// last slot of the ten-entry arrays, and (100-21)/20 = 3 is the last slot of decimalSteps and
	/// halfDecimalSteps.
	/// </summary>
	private static object GET_GOD_RULE_DESC(int style1, int style2, int style3, int godLevel, int user_level, int rule_level, int skill_level)
	{
		// The text stays empty until the chosen case appends one formatted line; only the newline
		// after the switch is added unconditionally.
		string text = string.Empty;
		// maxHp is the base for every HP-scaled case. Its per-level fractions are multiplied by
		// this value, so a larger user_level raises all HP amounts proportionally.
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		// Integer division happens before the formula call: skill_level 14 passes 2 and
		// skill_level 4 passes 0. Both formulas run even when the level check below returns early.
		int skillPower = Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level / 5
		});
		// Zero or negative rule_level passes this check. Every per-level loop then runs zero
		// times, so HP totals stay 0 (or the flat 500 or 400) and the decimals keep their base
		// values such as 19.6.
		if (rule_level > 100)
		{
			return text;
		}
		// Maps each six-character style key to the format string for that rule. The case number
		// for the same key is kept separately in caseByKey.
		Logic.LPC.LPCValue formatByKey = Logic.LPC.LPCValueFactory.CreateMapping();
		// Each style number adds its decimal digits, so style1 12, style2 23 and style3 34 give
		// "122334". The table keys assume two digits per style: 11 or 12, then 21 to 24, then 31
		// to 36.
		string styleKey = style1.ToString() + style2.ToString() + style3.ToString();
		// The forty fixed keys cover style3 31 to 35, and within each style3 they run style1 11
		// then 12 and style2 21 to 24. So the string index is (style3-31)*8 + (style1-11)*4 +
		// (style2-21) + 1; "112132" gives 8+0+0+1 = 9.
		formatByKey.AsMapping.Add("112131", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_1));
		formatByKey.AsMapping.Add("112231", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_2));
		formatByKey.AsMapping.Add("112331", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_3));
		formatByKey.AsMapping.Add("112431", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_4));
		formatByKey.AsMapping.Add("122131", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_5));
		formatByKey.AsMapping.Add("122231", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_6));
		formatByKey.AsMapping.Add("122331", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_7));
		formatByKey.AsMapping.Add("122431", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_8));
		formatByKey.AsMapping.Add("112132", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_9));
		formatByKey.AsMapping.Add("112232", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_10));
		formatByKey.AsMapping.Add("112332", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_11));
		formatByKey.AsMapping.Add("112432", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_12));
		formatByKey.AsMapping.Add("122132", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_13));
		formatByKey.AsMapping.Add("122232", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_14));
		formatByKey.AsMapping.Add("122332", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_15));
		formatByKey.AsMapping.Add("122432", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_16));
		formatByKey.AsMapping.Add("112133", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_17));
		formatByKey.AsMapping.Add("112233", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_18));
		formatByKey.AsMapping.Add("112333", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_19));
		formatByKey.AsMapping.Add("112433", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_20));
		formatByKey.AsMapping.Add("122133", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_21));
		formatByKey.AsMapping.Add("122233", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_22));
		formatByKey.AsMapping.Add("122333", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_23));
		formatByKey.AsMapping.Add("122433", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_24));
		formatByKey.AsMapping.Add("112134", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_25));
		formatByKey.AsMapping.Add("112234", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_26));
		formatByKey.AsMapping.Add("112334", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_27));
		formatByKey.AsMapping.Add("112434", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_28));
		formatByKey.AsMapping.Add("122134", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_29));
		formatByKey.AsMapping.Add("122234", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_30));
		formatByKey.AsMapping.Add("122334", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_31));
		formatByKey.AsMapping.Add("122434", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_32));
		formatByKey.AsMapping.Add("112135", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_33));
		formatByKey.AsMapping.Add("112235", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_34));
		formatByKey.AsMapping.Add("112335", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_35));
		formatByKey.AsMapping.Add("112435", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_36));
		formatByKey.AsMapping.Add("122135", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_37));
		formatByKey.AsMapping.Add("122235", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_38));
		formatByKey.AsMapping.Add("122335", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_39));
		formatByKey.AsMapping.Add("122435", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_40));
		// Only the keys ending in 36 change with rule_level. Up to level 52 they use one set of
		// format texts, and above it they use another. Their case numbers in caseByKey stay the
		// same either way.
		if (rule_level <= 52)
		{
			formatByKey.AsMapping.Add("112136", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_41));
			formatByKey.AsMapping.Add("112236", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_42));
			formatByKey.AsMapping.Add("112336", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_43));
			formatByKey.AsMapping.Add("112436", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_44));
			formatByKey.AsMapping.Add("122136", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_45));
			formatByKey.AsMapping.Add("122236", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_46));
			formatByKey.AsMapping.Add("122336", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_47));
			formatByKey.AsMapping.Add("122436", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_48));
		}
		else
		{
			formatByKey.AsMapping.Add("112136", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_49));
			formatByKey.AsMapping.Add("112236", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_50));
			formatByKey.AsMapping.Add("112336", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_51));
			formatByKey.AsMapping.Add("112436", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_52));
			formatByKey.AsMapping.Add("122136", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_53));
			formatByKey.AsMapping.Add("122236", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_54));
			formatByKey.AsMapping.Add("122336", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_55));
			formatByKey.AsMapping.Add("122436", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_56));
		}
		string format = string.Empty;
		// format stays empty unless the lookup for styleKey yields a non-null value. An empty
		// format then makes string.Format produce an empty line.
		if (formatByKey.AsMapping[styleKey] != null)
		{
			format = formatByKey.AsMapping[styleKey].AsString;
		}
		// Holds the same forty-eight keys as formatByKey, each mapped to a case from 1 to 16.
		// Several keys share a case; for example, all eight "112x31" and "112x32" keys use case
		// 10.
		Logic.LPC.LPCValue caseByKey = Logic.LPC.LPCValueFactory.CreateMapping();
		caseByKey.AsMapping.Add("112131", Logic.LPC.LPCValueFactory.Create(10));
		caseByKey.AsMapping.Add("112231", Logic.LPC.LPCValueFactory.Create(10));
		caseByKey.AsMapping.Add("112331", Logic.LPC.LPCValueFactory.Create(10));
		caseByKey.AsMapping.Add("112431", Logic.LPC.LPCValueFactory.Create(10));
		caseByKey.AsMapping.Add("122131", Logic.LPC.LPCValueFactory.Create(2));
		caseByKey.AsMapping.Add("122231", Logic.LPC.LPCValueFactory.Create(2));
		caseByKey.AsMapping.Add("122331", Logic.LPC.LPCValueFactory.Create(1));
		caseByKey.AsMapping.Add("122431", Logic.LPC.LPCValueFactory.Create(3));
		caseByKey.AsMapping.Add("112132", Logic.LPC.LPCValueFactory.Create(10));
		caseByKey.AsMapping.Add("112232", Logic.LPC.LPCValueFactory.Create(10));
		caseByKey.AsMapping.Add("112332", Logic.LPC.LPCValueFactory.Create(10));
		caseByKey.AsMapping.Add("112432", Logic.LPC.LPCValueFactory.Create(10));
		caseByKey.AsMapping.Add("122132", Logic.LPC.LPCValueFactory.Create(11));
		caseByKey.AsMapping.Add("122232", Logic.LPC.LPCValueFactory.Create(11));
		caseByKey.AsMapping.Add("122332", Logic.LPC.LPCValueFactory.Create(1));
		caseByKey.AsMapping.Add("122432", Logic.LPC.LPCValueFactory.Create(3));
		caseByKey.AsMapping.Add("112133", Logic.LPC.LPCValueFactory.Create(5));
		caseByKey.AsMapping.Add("112233", Logic.LPC.LPCValueFactory.Create(8));
		caseByKey.AsMapping.Add("112333", Logic.LPC.LPCValueFactory.Create(8));
		caseByKey.AsMapping.Add("112433", Logic.LPC.LPCValueFactory.Create(6));
		caseByKey.AsMapping.Add("122133", Logic.LPC.LPCValueFactory.Create(11));
		caseByKey.AsMapping.Add("122233", Logic.LPC.LPCValueFactory.Create(1));
		caseByKey.AsMapping.Add("122333", Logic.LPC.LPCValueFactory.Create(4));
		caseByKey.AsMapping.Add("122433", Logic.LPC.LPCValueFactory.Create(4));
		caseByKey.AsMapping.Add("112134", Logic.LPC.LPCValueFactory.Create(7));
		caseByKey.AsMapping.Add("112234", Logic.LPC.LPCValueFactory.Create(12));
		caseByKey.AsMapping.Add("112334", Logic.LPC.LPCValueFactory.Create(7));
		caseByKey.AsMapping.Add("112434", Logic.LPC.LPCValueFactory.Create(9));
		caseByKey.AsMapping.Add("122134", Logic.LPC.LPCValueFactory.Create(12));
		caseByKey.AsMapping.Add("122234", Logic.LPC.LPCValueFactory.Create(12));
		caseByKey.AsMapping.Add("122334", Logic.LPC.LPCValueFactory.Create(4));
		caseByKey.AsMapping.Add("122434", Logic.LPC.LPCValueFactory.Create(4));
		caseByKey.AsMapping.Add("112135", Logic.LPC.LPCValueFactory.Create(9));
		caseByKey.AsMapping.Add("112235", Logic.LPC.LPCValueFactory.Create(9));
		caseByKey.AsMapping.Add("112335", Logic.LPC.LPCValueFactory.Create(9));
		caseByKey.AsMapping.Add("112435", Logic.LPC.LPCValueFactory.Create(9));
		caseByKey.AsMapping.Add("122135", Logic.LPC.LPCValueFactory.Create(13));
		caseByKey.AsMapping.Add("122235", Logic.LPC.LPCValueFactory.Create(14));
		caseByKey.AsMapping.Add("122335", Logic.LPC.LPCValueFactory.Create(4));
		caseByKey.AsMapping.Add("122435", Logic.LPC.LPCValueFactory.Create(4));
		caseByKey.AsMapping.Add("112136", Logic.LPC.LPCValueFactory.Create(15));
		caseByKey.AsMapping.Add("112236", Logic.LPC.LPCValueFactory.Create(15));
		caseByKey.AsMapping.Add("112336", Logic.LPC.LPCValueFactory.Create(15));
		caseByKey.AsMapping.Add("112436", Logic.LPC.LPCValueFactory.Create(15));
		caseByKey.AsMapping.Add("122136", Logic.LPC.LPCValueFactory.Create(13));
		caseByKey.AsMapping.Add("122236", Logic.LPC.LPCValueFactory.Create(13));
		caseByKey.AsMapping.Add("122336", Logic.LPC.LPCValueFactory.Create(9));
		caseByKey.AsMapping.Add("122436", Logic.LPC.LPCValueFactory.Create(16));
		// These accumulators start at zero. Each case adds its own base value, so nothing carries
		// over between cases.
		float decimalValue = 0f;
		float secondDecimalValue = 0f;
		float hpAmount = 0f;
		// Every ten-entry table is read at (level-1)/10, so levels 1-10 use slot 0 and 91-100 use
		// slot 9. For example, rule_level 12 with maxHp 10000 sums 10 × 115 + 2 × 125 = 1400.
		float[] case1HpFractions = new float[]
		{
			0.0115f,
			0.0125f,
			0.0135f,
			0.0145f,
			0.0155f,
			0.0165f,
			0.0175f,
			0.0185f,
			0.0195f,
			0.0205f
		};
		// This is the per-level HP fraction for case 2, rising by 0.0016 per ten-level slot.
		float[] case2HpFractions = new float[]
		{
			0.0188f,
			0.0204f,
			0.022f,
			0.0236f,
			0.0252f,
			0.0268f,
			0.0284f,
			0.03f,
			0.0316f,
			0.0332f
		};
		// This is the per-level HP fraction for case 3, rising by 0.0004 per slot.
		float[] case3HpFractions = new float[]
		{
			0.0042f,
			0.0046f,
			0.005f,
			0.0054f,
			0.0058f,
			0.0062f,
			0.0066f,
			0.007f,
			0.0074f,
			0.0078f
		};
		// This is the per-level HP fraction for case 4, rising by 0.0002 per slot.
		float[] case4HpFractions = new float[]
		{
			0.0032f,
			0.0034f,
			0.0036f,
			0.0038f,
			0.004f,
			0.0042f,
			0.0044f,
			0.0046f,
			0.0048f,
			0.005f
		};
		// decimalSteps and halfDecimalSteps hold the step added per level past 18, picked by max(level-21, 0)/20.
		// Levels 19-40 use slot 0, 41-60 slot 1, 61-80 slot 2 and 81-100 slot 3. halfDecimalSteps is half of
		// decimalSteps, matching the half-size cases 9, 13, 15 and 16.
		float[] decimalSteps = new float[]
		{
			0.6f,
			0.8f,
			1f,
			1.2f
		};
		float[] halfDecimalSteps = new float[]
		{
			0.3f,
			0.4f,
			0.5f,
			0.6f
		};
		// Cases 10, 11, 9, 13, 14, 15 and 16 read the tables from here on. Case 14 reuses
		// case13HpFractions instead of having its own table.
		float[] case10HpFractions = new float[]
		{
			0.023f,
			0.025f,
			0.027f,
			0.029f,
			0.031f,
			0.033f,
			0.035f,
			0.037f,
			0.039f,
			0.041f
		};
		float[] case11HpFractions = new float[]
		{
			0.0084f,
			0.0092f,
			0.01f,
			0.0108f,
			0.0116f,
			0.0124f,
			0.0132f,
			0.014f,
			0.0148f,
			0.0156f
		};
		float[] case9HpFractions = new float[]
		{
			0.0083f,
			0.0089f,
			0.0095f,
			0.0101f,
			0.0107f,
			0.0113f,
			0.0119f,
			0.0125f,
			0.0131f,
			0.0137f
		};
		float[] case13HpFractions = new float[]
		{
			0.0063f,
			0.0069f,
			0.0075f,
			0.0081f,
			0.0087f,
			0.0093f,
			0.0099f,
			0.0105f,
			0.0111f,
			0.0117f
		};
		float[] case15HpFractions = new float[]
		{
			0.00104f,
			0.00112f,
			0.0012f,
			0.00128f,
			0.00136f,
			0.00144f,
			0.00152f,
			0.0016f,
			0.00168f,
			0.00176f
		};
		float[] case16HpFractions = new float[]
		{
			0.0037f,
			0.004f,
			0.0043f,
			0.0046f,
			0.0049f,
			0.0052f,
			0.0055f,
			0.0058f,
			0.0061f,
			0.0064f
		};
		// The case numbers come from caseByKey. Each case decides how many arguments go into
		// format, so the format text for a key must use the same number of placeholders as its
		// case supplies.
		switch (caseByKey.AsMapping[styleKey].AsInt)
		{
		case 1:
		{
			for (int level = 1; level <= rule_level; level++)
			{
				// The result is a running sum in which each level adds the fraction of its own
				// slot, so levels 1-10 all add at the slot-0 rate even at a high rule_level.
				hpAmount += case1HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			// The (int) cast truncates toward zero. This format is given one argument, so it
			// should use only {0}.
			text += string.Format(format, (int)hpAmount);
			break;
		}
		// This case works like case 1 but reads case2HpFractions; rule_level 1 gives 0.0188 ×
		// maxHp.
		case 2:
		{
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += case2HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			text += string.Format(format, (int)hpAmount);
			break;
		}
		// This case works like case 1 but reads case3HpFractions.
		case 3:
		{
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += case3HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			text += string.Format(format, (int)hpAmount);
			break;
		}
		// This case works like case 1 but reads case4HpFractions.
		case 4:
		{
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += case4HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			text += string.Format(format, (int)hpAmount);
			break;
		}
		case 5:
		{
			// 19.6 + 0.4 per level up to 18 gives 26.8 at level 18. From there the step comes from
			// decimalSteps, so level 19 adds 0.6 for 27.4 and level 41 is the first level to add 0.8.
			// The flat 500 is added to the HP share before the loop.
			decimalValue += 19.6f;
			hpAmount += 500f;
			if (rule_level <= 18)
			{
				for (int level = 1; level <= rule_level; level++)
				{
					decimalValue += 0.4f;
				}
			}
			else
			{
				for (int level = 1; level <= 18; level++)
				{
					decimalValue += 0.4f;
				}
				if (rule_level > 18)
				{
					for (int level = 19; level <= rule_level; level++)
					{
						int levelsPast21 = Mathf.Max(level - 21, 0);
						decimalValue += decimalSteps[levelsPast21 / 20];
					}
				}
			}
			// The HP part uses a flat 1.5% of maxHp per level with no table. rule_level 10 with
			// maxHp 10000 gives 500 + 10 × 150 = 2000 before truncation.
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += 0.015f * (float)maxHp;
			}
			string decimalText = string.Empty;
			// "F1" rounds to one decimal, which hides the drift from repeated float additions:
			// level 18 prints "26.8". The decimal separator follows the current culture.
			decimalText = decimalValue.ToString("F1");
			// This format receives two arguments: {0} is the decimal text and {1} is the truncated
			// HP amount.
			text += string.Format(format, decimalText, (int)hpAmount);
			break;
		}
		case 6:
		{
			// The decimal part is the same as in case 5, but the flat HP base is 400 and each
			// level adds 1% of maxHp instead of 1.5%.
			decimalValue += 19.6f;
			hpAmount += 400f;
			if (rule_level <= 18)
			{
				for (int level = 1; level <= rule_level; level++)
				{
					decimalValue += 0.4f;
				}
			}
			else
			{
				for (int level = 1; level <= 18; level++)
				{
					decimalValue += 0.4f;
				}
				if (rule_level > 18)
				{
					for (int level = 19; level <= rule_level; level++)
					{
						int levelsPast21 = Mathf.Max(level - 21, 0);
						decimalValue += decimalSteps[levelsPast21 / 20];
					}
				}
			}
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += 0.01f * (float)maxHp;
			}
			string decimalText = string.Empty;
			decimalText = decimalValue.ToString("F1");
			text += string.Format(format, decimalText, (int)hpAmount);
			break;
		}
		case 7:
		{
			decimalValue += 19.6f;
			// The second value starts at 5.5 and gains 0.5 per level with no level breakpoints, so
			// rule_level 10 gives 10.5. No HP amount is used in this case.
			secondDecimalValue += 5.5f;
			if (rule_level <= 18)
			{
				for (int level = 1; level <= rule_level; level++)
				{
					decimalValue += 0.4f;
				}
			}
			else
			{
				for (int level = 1; level <= 18; level++)
				{
					decimalValue += 0.4f;
				}
				if (rule_level > 18)
				{
					for (int level = 19; level <= rule_level; level++)
					{
						int levelsPast21 = Mathf.Max(level - 21, 0);
						decimalValue += decimalSteps[levelsPast21 / 20];
					}
				}
			}
			for (int level = 1; level <= rule_level; level++)
			{
				secondDecimalValue += 0.5f;
			}
			string decimalText = string.Empty;
			decimalText = decimalValue.ToString("F1");
			string secondDecimalText = string.Empty;
			secondDecimalText = secondDecimalValue.ToString("F1");
			text += string.Format(format, decimalText, secondDecimalText);
			break;
		}
		case 8:
		{
			// Only the decimal progression shared with cases 5, 6, 7 and 12 is used. The format
			// gets a single argument.
			decimalValue += 19.6f;
			if (rule_level <= 18)
			{
				for (int level = 1; level <= rule_level; level++)
				{
					decimalValue += 0.4f;
				}
			}
			else
			{
				for (int level = 1; level <= 18; level++)
				{
					decimalValue += 0.4f;
				}
				if (rule_level > 18)
				{
					for (int level = 19; level <= rule_level; level++)
					{
						int levelsPast21 = Mathf.Max(level - 21, 0);
						decimalValue += decimalSteps[levelsPast21 / 20];
					}
				}
			}
			string decimalText = string.Empty;
			decimalText = decimalValue.ToString("F1");
			text += string.Format(format, decimalText);
			break;
		}
		case 9:
		{
			// This is half the scale of case 8: 9.8 + 0.2 per level to 18 gives 13.4. The later
			// steps come from halfDecimalSteps.
			decimalValue += 9.8f;
			if (rule_level <= 18)
			{
				for (int level = 1; level <= rule_level; level++)
				{
					decimalValue += 0.2f;
				}
			}
			else
			{
				for (int level = 1; level <= 18; level++)
				{
					decimalValue += 0.2f;
				}
				if (rule_level > 18)
				{
					for (int level = 19; level <= rule_level; level++)
					{
						int levelsPast21 = Mathf.Max(level - 21, 0);
						decimalValue += halfDecimalSteps[levelsPast21 / 20];
					}
				}
			}
			string decimalText = string.Empty;
			decimalText = decimalValue.ToString("F1");
			// The HP sum does not depend on the decimal value. The format takes the decimal text
			// as {0} and the HP amount as {1}.
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += case9HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			text += string.Format(format, decimalText, (int)hpAmount);
			break;
		}
		case 10:
		{
			// This case works like case 1 but reads case10HpFractions, the largest per-level rates
			// in this method.
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += case10HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			text += string.Format(format, (int)hpAmount);
			break;
		}
		case 11:
		{
			// This case works like case 1 but reads case11HpFractions.
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += case11HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			text += string.Format(format, (int)hpAmount);
			break;
		}
		case 12:
		{
			// The decimal part is identical to case 8; the second argument comes from skillPower
			// instead of HP.
			decimalValue += 19.6f;
			if (rule_level <= 18)
			{
				for (int level = 1; level <= rule_level; level++)
				{
					decimalValue += 0.4f;
				}
			}
			else
			{
				for (int level = 1; level <= 18; level++)
				{
					decimalValue += 0.4f;
				}
				if (rule_level > 18)
				{
					for (int level = 19; level <= rule_level; level++)
					{
						int levelsPast21 = Mathf.Max(level - 21, 0);
						decimalValue += decimalSteps[levelsPast21 / 20];
					}
				}
			}
			// This uses integer division. A skill power of 150 gives 1 + 300/100 = 4, and anything
			// under 50 gives 1. skillPower is computed from skill_level/5 at the top and is used only
			// here.
			int powerScale = 1 + 2 * skillPower / 100;
			string decimalText = string.Empty;
			decimalText = decimalValue.ToString("F1");
			// powerScale is passed as an int, so the format controls how it is printed.
			text += string.Format(format, decimalText, powerScale);
			break;
		}
		case 13:
		{
			// The decimal part is the same half-scale progression as case 9, and the HP amount
			// comes from case13HpFractions.
			decimalValue += 9.8f;
			if (rule_level <= 18)
			{
				for (int level = 1; level <= rule_level; level++)
				{
					decimalValue += 0.2f;
				}
			}
			else
			{
				for (int level = 1; level <= 18; level++)
				{
					decimalValue += 0.2f;
				}
				if (rule_level > 18)
				{
					for (int level = 19; level <= rule_level; level++)
					{
						int levelsPast21 = Mathf.Max(level - 21, 0);
						decimalValue += halfDecimalSteps[levelsPast21 / 20];
					}
				}
			}
			string decimalText = string.Empty;
			decimalText = decimalValue.ToString("F1");
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += case13HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			text += string.Format(format, decimalText, (int)hpAmount);
			break;
		}
		case 14:
		{
			// 4.9 + 0.1 per level up to 49 reaches 9.8 at level 49. Every level from 50 on adds
			// 0.2, with no decimalSteps or halfDecimalSteps step. The HP part shares case13HpFractions with case 13.
			decimalValue += 4.9f;
			if (rule_level <= 49)
			{
				for (int level = 1; level <= rule_level; level++)
				{
					decimalValue += 0.1f;
				}
			}
			else
			{
				for (int level = 1; level <= 49; level++)
				{
					decimalValue += 0.1f;
				}
				if (rule_level > 49)
				{
					// Each level past 49 adds 0.2, so level 50 prints "10.0" and level 100 prints
					// "20.0".
					for (int level = 50; level <= rule_level; level++)
					{
						decimalValue += 0.2f;
					}
				}
			}
			string decimalText = string.Empty;
			decimalText = decimalValue.ToString("F1");
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += case13HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			text += string.Format(format, decimalText, (int)hpAmount);
			break;
		}
		case 15:
		{
			// The half-scale decimal is as in case 9; the HP part uses the small case15HpFractions
			// rates.
			decimalValue += 9.8f;
			if (rule_level <= 18)
			{
				for (int level = 1; level <= rule_level; level++)
				{
					decimalValue += 0.2f;
				}
			}
			else
			{
				for (int level = 1; level <= 18; level++)
				{
					decimalValue += 0.2f;
				}
				if (rule_level > 18)
				{
					for (int level = 19; level <= rule_level; level++)
					{
						int levelsPast21 = Mathf.Max(level - 21, 0);
						decimalValue += halfDecimalSteps[levelsPast21 / 20];
					}
				}
			}
			string decimalText = string.Empty;
			decimalText = decimalValue.ToString("F1");
			for (int level = 1; level <= rule_level; level++)
			{
				// rule_level 10 with maxHp 10000 gives about 104. Because the cast truncates,
				// float drift just below a whole number lowers the shown value by one.
				hpAmount += case15HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			text += string.Format(format, decimalText, (int)hpAmount);
			break;
		}
		case 16:
		{
			// The half-scale decimal is as in case 9, with the HP part taken from
			// case16HpFractions.
			decimalValue += 9.8f;
			if (rule_level <= 18)
			{
				for (int level = 1; level <= rule_level; level++)
				{
					decimalValue += 0.2f;
				}
			}
			else
			{
				for (int level = 1; level <= 18; level++)
				{
					decimalValue += 0.2f;
				}
				if (rule_level > 18)
				{
					for (int level = 19; level <= rule_level; level++)
					{
						int levelsPast21 = Mathf.Max(level - 21, 0);
						decimalValue += halfDecimalSteps[levelsPast21 / 20];
					}
				}
			}
			string decimalText = string.Empty;
			decimalText = decimalValue.ToString("F1");
			for (int level = 1; level <= rule_level; level++)
			{
				hpAmount += case16HpFractions[(level - 1) / 10] * (float)maxHp;
			}
			text += string.Format(format, decimalText, (int)hpAmount);
			break;
		}
		}
		// Because this follows the switch, each line returned for rule_level up to 100 ends in a
		// newline, so results can be concatenated line by line.
		text += "\n";
		return text;
	}

	/// <summary>
	/// Gives text only for style1 11 or 12 together with style2 21 to 24; any other pair returns an
	/// empty string.
	/// </summary>
	private static object GET_GOD_SKILL_DESC(int style1, int style2, int godLevel, int user_level)
	{
		string text = string.Empty;
		float amount = 0f;
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		// Integer division and the floor of 1 give godLevel 0-9 tier 1, godLevel 12 tier 2 and
		// godLevel 25 tier 5.
		int tier = godLevel / 5;
		tier = Mathf.Max(1, tier);
		int skillPower = Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			tier
		});
		// The count stays 3 below tier 5. After that, (tier-3)/2 adds one for every two tiers:
		// tier 5 or 6 gives 4 and tier 7 gives 5.
		int count = 3;
		if (tier >= 5)
		{
			count += (tier - 3) / 2;
		}
		if (style1 == 11)
		{
			switch (style2)
			{
			case 21:
				// skillPower acts as a percentage of half maxHp: skillPower 100 with maxHp 10000
				// gives 1500 + 5000 = 6500, which the (int) cast then truncates.
				amount = 1500f + 0.5f * (float)skillPower * 0.01f * (float)maxHp;
				// The four style1-11 cases share this formula and append four string pieces each;
				// they differ only in which strings they use.
				text += L.GET_GOD_SKILL_DESC_1;
				text = text + L.GET_GOD_SKILL_DESC_2 + ((int)amount).ToString() + L.GET_GOD_SKILL_DESC_3;
				text += L.GET_GOD_SKILL_DESC_4;
				text = text + L.GET_GOD_SKILL_DESC_5 + count.ToString() + L.GET_GOD_SKILL_DESC_6;
				break;
			case 22:
				amount = 1500f + 0.5f * (float)skillPower * 0.01f * (float)maxHp;
				text += L.GET_GOD_SKILL_DESC_7;
				text = text + L.GET_GOD_SKILL_DESC_8 + ((int)amount).ToString() + L.GET_GOD_SKILL_DESC_9;
				text += L.GET_GOD_SKILL_DESC_10;
				text = text + L.GET_GOD_SKILL_DESC_11 + count.ToString() + L.GET_GOD_SKILL_DESC_12;
				break;
			case 23:
				amount = 1500f + 0.5f * (float)skillPower * 0.01f * (float)maxHp;
				text += L.GET_GOD_SKILL_DESC_13;
				text = text + L.GET_GOD_SKILL_DESC_14 + ((int)amount).ToString() + L.GET_GOD_SKILL_DESC_15;
				text += L.GET_GOD_SKILL_DESC_16;
				text = text + L.GET_GOD_SKILL_DESC_17 + count.ToString() + L.GET_GOD_SKILL_DESC_18;
				break;
			case 24:
				amount = 1500f + 0.5f * (float)skillPower * 0.01f * (float)maxHp;
				text += L.GET_GOD_SKILL_DESC_19;
				text = text + L.GET_GOD_SKILL_DESC_20 + ((int)amount).ToString() + L.GET_GOD_SKILL_DESC_21;
				text += L.GET_GOD_SKILL_DESC_22;
				text = text + L.GET_GOD_SKILL_DESC_23 + count.ToString() + L.GET_GOD_SKILL_DESC_24;
				break;
			}
		}
		else if (style1 == 12)
		{
			switch (style2)
			{
			case 21:
				// For style1 12, the base and rate depend on style2: 3000 at 0.3 here, 2000 at 0.5
				// for 22, and 1500 at 0.5 for 23. These cases append three pieces instead of four.
				amount = 3000f + 0.3f * (float)skillPower * 0.01f * (float)maxHp;
				text += L.GET_GOD_SKILL_DESC_25;
				text = text + L.GET_GOD_SKILL_DESC_26 + ((int)amount).ToString() + L.GET_GOD_SKILL_DESC_27;
				text = text + L.GET_GOD_SKILL_DESC_28 + count.ToString() + L.GET_GOD_SKILL_DESC_29;
				break;
			case 22:
				amount = 2000f + 0.5f * (float)skillPower * 0.01f * (float)maxHp;
				text += L.GET_GOD_SKILL_DESC_30;
				text = text + L.GET_GOD_SKILL_DESC_31 + ((int)amount).ToString() + L.GET_GOD_SKILL_DESC_32;
				text = text + L.GET_GOD_SKILL_DESC_33 + count.ToString() + L.GET_GOD_SKILL_DESC_34;
				break;
			case 23:
				amount = 1500f + 0.5f * (float)skillPower * 0.01f * (float)maxHp;
				text += L.GET_GOD_SKILL_DESC_35;
				text = text + L.GET_GOD_SKILL_DESC_36 + ((int)amount).ToString() + L.GET_GOD_SKILL_DESC_37;
				text = text + L.GET_GOD_SKILL_DESC_38 + count.ToString() + L.GET_GOD_SKILL_DESC_39;
				break;
			case 24:
			{
				// This is a percentage that rises 25 points per 100 skill power: skillPower 100
				// gives 15 + 25 = 40, shown as "40.0".
				amount = 15f + 25f * (float)skillPower * 0.01f;
				string percentText = string.Empty;
				percentText = amount.ToString("F1");
				amount = 2000f + 0.5f * (float)skillPower * 0.01f * (float)maxHp;
				text += L.GET_GOD_SKILL_DESC_40;
				// This case adds a literal "%\n" after the number instead of a closing string
				// piece.
				text = text + L.GET_GOD_SKILL_DESC_41 + percentText + "%\n";
				text = text + L.GET_GOD_SKILL_DESC_42 + count.ToString() + L.GET_GOD_SKILL_DESC_43;
				break;
			}
			}
		}
		return text;
	}

	/// <summary>
	/// Returns a boxed int chosen by the first matching type test. type must not be null, because a
	/// null passes every equality check and then StartsWith throws.
	/// </summary>
	private static object GET_MOOR_BONUS_AMOUNT(string type, int level)
	{
		if (type == "totem_chip")
		{
			// This adds 2 per level above 1: level 10 gives 118.
			return 100 + (level - 1) * 2;
		}
		if (type == "bind_gem")
		{
			return 35;
		}
		if (type == "vigor")
		{
			return 5;
		}
		if (type == "lineage_point" || type == "faith" || type == "devil_metal")
		{
			// Integer division raises the amount by 100 every ten levels, starting at level 5:
			// levels 1-4 give 300, level 5 gives 400 and level 15 gives 500.
			return 100 * (3 + (level + 5) / 10);
		}
		if (type == "talent")
		{
			// Because level is doubled, the amount rises by 100 every five levels: level 1 gives
			// 600, level 3 gives 700 and level 10 gives 800.
			return 100 * (6 + (2 * level + 5) / 10);
		}
		if (type == "money")
		{
			// This adds 500 per level above 1: level 10 gives 204500.
			return 200000 + (level - 1) * 500;
		}
		// Any type with this prefix gets 1, the same value as the final fallback for unmatched
		// types.
		if (type.StartsWith("lineage_chip"))
		{
			return 1;
		}
		return 1;
	}

	/// <summary>
	/// Returns an array of ten entries. Four-element entries end in 1, 11, 21, 31 and 41, and
	/// three-element entries end in 10, 20, 30, 40 and 50, alternating in that order.
	/// </summary>
	private static object LEVIATHAN_EQUIP_A_PROP(int level)
	{
		Logic.LPC.LPCValue props = Logic.LPC.LPCValueFactory.CreateArray();
		int maxHp = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			level
		});
		Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2885));
		// The cast truncates: maxHp 10000 gives 200, and maxHp 149 gives 2 because 2.98 is cut
		// down.
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((double)maxHp * 0.02)));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23014));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		props.AsArray.Add(prop);
		// Each entry gets a fresh array before it is filled, so its values do not append to the
		// entry already added to props.
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
		props.AsArray.Add(prop);
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		// Unlike the other four-element entries, this one carries a fixed 5 instead of a share of
		// maxHp.
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4053));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23014));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
		props.AsArray.Add(prop);
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
		props.AsArray.Add(prop);
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2885));
		// The later HP-based entries use 1% instead of 2%, so maxHp 10000 gives 100.
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((double)maxHp * 0.01)));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23014));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
		props.AsArray.Add(prop);
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
		props.AsArray.Add(prop);
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2885));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((double)maxHp * 0.01)));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23014));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
		props.AsArray.Add(prop);
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
		props.AsArray.Add(prop);
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2885));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((double)maxHp * 0.01)));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23014));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
		props.AsArray.Add(prop);
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
		props.AsArray.Add(prop);
		// The order of entries is fixed, so any index-based reading of this array depends on the
		// sequence above.
		return props;
	}
}
