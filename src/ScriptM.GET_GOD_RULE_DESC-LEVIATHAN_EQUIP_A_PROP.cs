using UnityEngine;

public partial class ScriptM
{
	/// <summary>
	/// Builds one line of rule text for a deity rule, ending in a newline. The number shown scales
	/// with the player's max HP and with rule_level. rule_level above 100 returns an empty string
	/// with no newline. That cap keeps every per-level table index in range: (100-1)/10 = 9 is the
	/// last slot of the ten-entry arrays, and (100-21)/20 = 3 is the last slot of array5 and
	/// array6.
	/// </summary>
	private static object GET_GOD_RULE_DESC(int style1, int style2, int style3, int godLevel, int user_level, int rule_level, int skill_level)
	{
		string text = string.Empty;
		int num = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		int num2 = Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			skill_level / 5
		});
		// This check must stay ahead of every loop below. The table lookups have no other bound on
		// rule_level.
		if (rule_level > 100)
		{
			return text;
		}
		Logic.LPC.LPCValue lPCValue = Logic.LPC.LPCValueFactory.CreateMapping();
		// The lookup key is the three style numbers joined as text. For example, 11, 22 and 33
		// give "112233". This only matches the table keys when each style value is two digits.
		string text2 = style1.ToString() + style2.ToString() + style3.ToString();
		lPCValue.AsMapping.Add("112131", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_1));
		lPCValue.AsMapping.Add("112231", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_2));
		lPCValue.AsMapping.Add("112331", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_3));
		lPCValue.AsMapping.Add("112431", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_4));
		lPCValue.AsMapping.Add("122131", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_5));
		lPCValue.AsMapping.Add("122231", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_6));
		lPCValue.AsMapping.Add("122331", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_7));
		lPCValue.AsMapping.Add("122431", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_8));
		lPCValue.AsMapping.Add("112132", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_9));
		lPCValue.AsMapping.Add("112232", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_10));
		lPCValue.AsMapping.Add("112332", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_11));
		lPCValue.AsMapping.Add("112432", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_12));
		lPCValue.AsMapping.Add("122132", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_13));
		lPCValue.AsMapping.Add("122232", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_14));
		lPCValue.AsMapping.Add("122332", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_15));
		lPCValue.AsMapping.Add("122432", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_16));
		lPCValue.AsMapping.Add("112133", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_17));
		lPCValue.AsMapping.Add("112233", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_18));
		lPCValue.AsMapping.Add("112333", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_19));
		lPCValue.AsMapping.Add("112433", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_20));
		lPCValue.AsMapping.Add("122133", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_21));
		lPCValue.AsMapping.Add("122233", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_22));
		lPCValue.AsMapping.Add("122333", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_23));
		lPCValue.AsMapping.Add("122433", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_24));
		lPCValue.AsMapping.Add("112134", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_25));
		lPCValue.AsMapping.Add("112234", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_26));
		lPCValue.AsMapping.Add("112334", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_27));
		lPCValue.AsMapping.Add("112434", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_28));
		lPCValue.AsMapping.Add("122134", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_29));
		lPCValue.AsMapping.Add("122234", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_30));
		lPCValue.AsMapping.Add("122334", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_31));
		lPCValue.AsMapping.Add("122434", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_32));
		lPCValue.AsMapping.Add("112135", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_33));
		lPCValue.AsMapping.Add("112235", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_34));
		lPCValue.AsMapping.Add("112335", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_35));
		lPCValue.AsMapping.Add("112435", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_36));
		lPCValue.AsMapping.Add("122135", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_37));
		lPCValue.AsMapping.Add("122235", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_38));
		lPCValue.AsMapping.Add("122335", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_39));
		lPCValue.AsMapping.Add("122435", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_40));
		// Only the keys ending in 36 change with rule_level. Up to level 52 they use one set of
		// format texts, and above it they use another. Their case numbers in lPCValue2 stay the
		// same either way.
		if (rule_level <= 52)
		{
			lPCValue.AsMapping.Add("112136", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_41));
			lPCValue.AsMapping.Add("112236", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_42));
			lPCValue.AsMapping.Add("112336", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_43));
			lPCValue.AsMapping.Add("112436", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_44));
			lPCValue.AsMapping.Add("122136", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_45));
			lPCValue.AsMapping.Add("122236", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_46));
			lPCValue.AsMapping.Add("122336", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_47));
			lPCValue.AsMapping.Add("122436", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_48));
		}
		else
		{
			lPCValue.AsMapping.Add("112136", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_49));
			lPCValue.AsMapping.Add("112236", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_50));
			lPCValue.AsMapping.Add("112336", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_51));
			lPCValue.AsMapping.Add("112436", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_52));
			lPCValue.AsMapping.Add("122136", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_53));
			lPCValue.AsMapping.Add("122236", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_54));
			lPCValue.AsMapping.Add("122336", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_55));
			lPCValue.AsMapping.Add("122436", Logic.LPC.LPCValueFactory.Create(L.GET_GOD_RULE_DESC_56));
		}
		string format = string.Empty;
		// format stays empty when the mapping holds null for the key. string.Format on an empty
		// format returns an empty string, so only the trailing newline is added.
		if (lPCValue.AsMapping[text2] != null)
		{
			format = lPCValue.AsMapping[text2].AsString;
		}
		// Maps the same key to a case number in the switch below. Several keys share a case, so
		// they share a formula but keep their own format text. Any key added to the first mapping
		// needs an entry here too.
		Logic.LPC.LPCValue lPCValue2 = Logic.LPC.LPCValueFactory.CreateMapping();
		lPCValue2.AsMapping.Add("112131", Logic.LPC.LPCValueFactory.Create(10));
		lPCValue2.AsMapping.Add("112231", Logic.LPC.LPCValueFactory.Create(10));
		lPCValue2.AsMapping.Add("112331", Logic.LPC.LPCValueFactory.Create(10));
		lPCValue2.AsMapping.Add("112431", Logic.LPC.LPCValueFactory.Create(10));
		lPCValue2.AsMapping.Add("122131", Logic.LPC.LPCValueFactory.Create(2));
		lPCValue2.AsMapping.Add("122231", Logic.LPC.LPCValueFactory.Create(2));
		lPCValue2.AsMapping.Add("122331", Logic.LPC.LPCValueFactory.Create(1));
		lPCValue2.AsMapping.Add("122431", Logic.LPC.LPCValueFactory.Create(3));
		lPCValue2.AsMapping.Add("112132", Logic.LPC.LPCValueFactory.Create(10));
		lPCValue2.AsMapping.Add("112232", Logic.LPC.LPCValueFactory.Create(10));
		lPCValue2.AsMapping.Add("112332", Logic.LPC.LPCValueFactory.Create(10));
		lPCValue2.AsMapping.Add("112432", Logic.LPC.LPCValueFactory.Create(10));
		lPCValue2.AsMapping.Add("122132", Logic.LPC.LPCValueFactory.Create(11));
		lPCValue2.AsMapping.Add("122232", Logic.LPC.LPCValueFactory.Create(11));
		lPCValue2.AsMapping.Add("122332", Logic.LPC.LPCValueFactory.Create(1));
		lPCValue2.AsMapping.Add("122432", Logic.LPC.LPCValueFactory.Create(3));
		lPCValue2.AsMapping.Add("112133", Logic.LPC.LPCValueFactory.Create(5));
		lPCValue2.AsMapping.Add("112233", Logic.LPC.LPCValueFactory.Create(8));
		lPCValue2.AsMapping.Add("112333", Logic.LPC.LPCValueFactory.Create(8));
		lPCValue2.AsMapping.Add("112433", Logic.LPC.LPCValueFactory.Create(6));
		lPCValue2.AsMapping.Add("122133", Logic.LPC.LPCValueFactory.Create(11));
		lPCValue2.AsMapping.Add("122233", Logic.LPC.LPCValueFactory.Create(1));
		lPCValue2.AsMapping.Add("122333", Logic.LPC.LPCValueFactory.Create(4));
		lPCValue2.AsMapping.Add("122433", Logic.LPC.LPCValueFactory.Create(4));
		lPCValue2.AsMapping.Add("112134", Logic.LPC.LPCValueFactory.Create(7));
		lPCValue2.AsMapping.Add("112234", Logic.LPC.LPCValueFactory.Create(12));
		lPCValue2.AsMapping.Add("112334", Logic.LPC.LPCValueFactory.Create(7));
		lPCValue2.AsMapping.Add("112434", Logic.LPC.LPCValueFactory.Create(9));
		lPCValue2.AsMapping.Add("122134", Logic.LPC.LPCValueFactory.Create(12));
		lPCValue2.AsMapping.Add("122234", Logic.LPC.LPCValueFactory.Create(12));
		lPCValue2.AsMapping.Add("122334", Logic.LPC.LPCValueFactory.Create(4));
		lPCValue2.AsMapping.Add("122434", Logic.LPC.LPCValueFactory.Create(4));
		lPCValue2.AsMapping.Add("112135", Logic.LPC.LPCValueFactory.Create(9));
		lPCValue2.AsMapping.Add("112235", Logic.LPC.LPCValueFactory.Create(9));
		lPCValue2.AsMapping.Add("112335", Logic.LPC.LPCValueFactory.Create(9));
		lPCValue2.AsMapping.Add("112435", Logic.LPC.LPCValueFactory.Create(9));
		lPCValue2.AsMapping.Add("122135", Logic.LPC.LPCValueFactory.Create(13));
		lPCValue2.AsMapping.Add("122235", Logic.LPC.LPCValueFactory.Create(14));
		lPCValue2.AsMapping.Add("122335", Logic.LPC.LPCValueFactory.Create(4));
		lPCValue2.AsMapping.Add("122435", Logic.LPC.LPCValueFactory.Create(4));
		lPCValue2.AsMapping.Add("112136", Logic.LPC.LPCValueFactory.Create(15));
		lPCValue2.AsMapping.Add("112236", Logic.LPC.LPCValueFactory.Create(15));
		lPCValue2.AsMapping.Add("112336", Logic.LPC.LPCValueFactory.Create(15));
		lPCValue2.AsMapping.Add("112436", Logic.LPC.LPCValueFactory.Create(15));
		lPCValue2.AsMapping.Add("122136", Logic.LPC.LPCValueFactory.Create(13));
		lPCValue2.AsMapping.Add("122236", Logic.LPC.LPCValueFactory.Create(13));
		lPCValue2.AsMapping.Add("122336", Logic.LPC.LPCValueFactory.Create(9));
		lPCValue2.AsMapping.Add("122436", Logic.LPC.LPCValueFactory.Create(16));
		float num3 = 0f;
		float num4 = 0f;
		float num5 = 0f;
		// The ten-entry arrays hold the fraction of max HP gained per rule level. Level n uses
		// slot (n-1)/10, so levels 1-10 use slot 0 and levels 91-100 use slot 9. For example, with
		// max HP 10000, rule level 12 in case 1 gives 10*0.0115*10000 + 2*0.0125*10000 = 1150 +
		// 250 = 1400.
		float[] array = new float[]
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
		float[] array2 = new float[]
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
		float[] array3 = new float[]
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
		float[] array4 = new float[]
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
		// array5 and array6 hold the step added per level past 18, picked by max(level-21, 0)/20.
		// Levels 19-40 use slot 0, 41-60 slot 1, 61-80 slot 2 and 81-100 slot 3. array6 is half of
		// array5, matching the half-size cases 9, 13, 15 and 16.
		float[] array5 = new float[]
		{
			0.6f,
			0.8f,
			1f,
			1.2f
		};
		float[] array6 = new float[]
		{
			0.3f,
			0.4f,
			0.5f,
			0.6f
		};
		float[] array7 = new float[]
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
		float[] array8 = new float[]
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
		float[] array9 = new float[]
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
		float[] array10 = new float[]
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
		float[] array11 = new float[]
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
		float[] array12 = new float[]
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
		// The case numbers come from lPCValue2. Each case decides how many arguments go into
		// format, so the format text for a key must use the same number of placeholders as its
		// case supplies.
		switch (lPCValue2.AsMapping[text2].AsInt)
		{
		case 1:
		{
			for (int num6 = 1; num6 <= rule_level; num6++)
			{
				// The sum is kept as a float and truncated only once, at output. Truncating per
				// level would drop the fractions on every step.
				num5 += array[(num6 - 1) / 10] * (float)num;
			}
			text += string.Format(format, (int)num5);
			break;
		}
		case 2:
		{
			for (int num7 = 1; num7 <= rule_level; num7++)
			{
				num5 += array2[(num7 - 1) / 10] * (float)num;
			}
			text += string.Format(format, (int)num5);
			break;
		}
		case 3:
		{
			for (int num8 = 1; num8 <= rule_level; num8++)
			{
				num5 += array3[(num8 - 1) / 10] * (float)num;
			}
			text += string.Format(format, (int)num5);
			break;
		}
		case 4:
		{
			for (int num9 = 1; num9 <= rule_level; num9++)
			{
				num5 += array4[(num9 - 1) / 10] * (float)num;
			}
			text += string.Format(format, (int)num5);
			break;
		}
		case 5:
		{
			// 19.6 + 0.4 per level up to 18 gives 26.8 at level 18. From there the step comes from
			// array5, so level 19 adds 0.6 for 27.4 and level 41 is the first level to add 0.8.
			// The flat 500 is added to the HP share before the loop.
			num3 += 19.6f;
			num5 += 500f;
			if (rule_level <= 18)
			{
				for (int num10 = 1; num10 <= rule_level; num10++)
				{
					num3 += 0.4f;
				}
			}
			else
			{
				for (int num11 = 1; num11 <= 18; num11++)
				{
					num3 += 0.4f;
				}
				if (rule_level > 18)
				{
					for (int num12 = 19; num12 <= rule_level; num12++)
					{
						int num13 = Mathf.Max(num12 - 21, 0);
						num3 += array5[num13 / 20];
					}
				}
			}
			for (int num14 = 1; num14 <= rule_level; num14++)
			{
				num5 += 0.015f * (float)num;
			}
			string text3 = string.Empty;
			// "F1" shows one decimal place. This also rounds off the drift that builds up from
			// adding 0.4 as a float many times.
			text3 = num3.ToString("F1");
			text += string.Format(format, text3, (int)num5);
			break;
		}
		case 6:
		{
			num3 += 19.6f;
			num5 += 400f;
			if (rule_level <= 18)
			{
				for (int num15 = 1; num15 <= rule_level; num15++)
				{
					num3 += 0.4f;
				}
			}
			else
			{
				for (int num16 = 1; num16 <= 18; num16++)
				{
					num3 += 0.4f;
				}
				if (rule_level > 18)
				{
					for (int num17 = 19; num17 <= rule_level; num17++)
					{
						int num18 = Mathf.Max(num17 - 21, 0);
						num3 += array5[num18 / 20];
					}
				}
			}
			for (int num19 = 1; num19 <= rule_level; num19++)
			{
				num5 += 0.01f * (float)num;
			}
			string text4 = string.Empty;
			text4 = num3.ToString("F1");
			text += string.Format(format, text4, (int)num5);
			break;
		}
		case 7:
		{
			num3 += 19.6f;
			// Starts at 5.5 and adds 0.5 per level, so level 10 shows 10.5. Both values are shown
			// with one decimal and no HP term.
			num4 += 5.5f;
			if (rule_level <= 18)
			{
				for (int num20 = 1; num20 <= rule_level; num20++)
				{
					num3 += 0.4f;
				}
			}
			else
			{
				for (int num21 = 1; num21 <= 18; num21++)
				{
					num3 += 0.4f;
				}
				if (rule_level > 18)
				{
					for (int num22 = 19; num22 <= rule_level; num22++)
					{
						int num23 = Mathf.Max(num22 - 21, 0);
						num3 += array5[num23 / 20];
					}
				}
			}
			for (int num24 = 1; num24 <= rule_level; num24++)
			{
				num4 += 0.5f;
			}
			string text5 = string.Empty;
			text5 = num3.ToString("F1");
			string text6 = string.Empty;
			text6 = num4.ToString("F1");
			text += string.Format(format, text5, text6);
			break;
		}
		case 8:
		{
			num3 += 19.6f;
			if (rule_level <= 18)
			{
				for (int num25 = 1; num25 <= rule_level; num25++)
				{
					num3 += 0.4f;
				}
			}
			else
			{
				for (int num26 = 1; num26 <= 18; num26++)
				{
					num3 += 0.4f;
				}
				if (rule_level > 18)
				{
					for (int num27 = 19; num27 <= rule_level; num27++)
					{
						int num28 = Mathf.Max(num27 - 21, 0);
						num3 += array5[num28 / 20];
					}
				}
			}
			string text7 = string.Empty;
			text7 = num3.ToString("F1");
			text += string.Format(format, text7);
			break;
		}
		case 9:
		{
			// This is half the scale of case 8: 9.8 + 0.2 per level to 18 gives 13.4. The later
			// steps come from array6.
			num3 += 9.8f;
			if (rule_level <= 18)
			{
				for (int num29 = 1; num29 <= rule_level; num29++)
				{
					num3 += 0.2f;
				}
			}
			else
			{
				for (int num30 = 1; num30 <= 18; num30++)
				{
					num3 += 0.2f;
				}
				if (rule_level > 18)
				{
					for (int num31 = 19; num31 <= rule_level; num31++)
					{
						int num32 = Mathf.Max(num31 - 21, 0);
						num3 += array6[num32 / 20];
					}
				}
			}
			string text8 = string.Empty;
			text8 = num3.ToString("F1");
			for (int num33 = 1; num33 <= rule_level; num33++)
			{
				num5 += array9[(num33 - 1) / 10] * (float)num;
			}
			text += string.Format(format, text8, (int)num5);
			break;
		}
		case 10:
		{
			for (int num34 = 1; num34 <= rule_level; num34++)
			{
				num5 += array7[(num34 - 1) / 10] * (float)num;
			}
			text += string.Format(format, (int)num5);
			break;
		}
		case 11:
		{
			for (int num35 = 1; num35 <= rule_level; num35++)
			{
				num5 += array8[(num35 - 1) / 10] * (float)num;
			}
			text += string.Format(format, (int)num5);
			break;
		}
		case 12:
		{
			num3 += 19.6f;
			if (rule_level <= 18)
			{
				for (int num36 = 1; num36 <= rule_level; num36++)
				{
					num3 += 0.4f;
				}
			}
			else
			{
				for (int num37 = 1; num37 <= 18; num37++)
				{
					num3 += 0.4f;
				}
				if (rule_level > 18)
				{
					for (int num38 = 19; num38 <= rule_level; num38++)
					{
						int num39 = Mathf.Max(num38 - 21, 0);
						num3 += array5[num39 / 20];
					}
				}
			}
			// This uses integer division. A skill power of 150 gives 1 + 300/100 = 4, and anything
			// under 50 gives 1. num2 is computed from skill_level/5 at the top and is used only
			// here.
			int num40 = 1 + 2 * num2 / 100;
			string text9 = string.Empty;
			text9 = num3.ToString("F1");
			text += string.Format(format, text9, num40);
			break;
		}
		case 13:
		{
			num3 += 9.8f;
			if (rule_level <= 18)
			{
				for (int num41 = 1; num41 <= rule_level; num41++)
				{
					num3 += 0.2f;
				}
			}
			else
			{
				for (int num42 = 1; num42 <= 18; num42++)
				{
					num3 += 0.2f;
				}
				if (rule_level > 18)
				{
					for (int num43 = 19; num43 <= rule_level; num43++)
					{
						int num44 = Mathf.Max(num43 - 21, 0);
						num3 += array6[num44 / 20];
					}
				}
			}
			string text10 = string.Empty;
			text10 = num3.ToString("F1");
			for (int num45 = 1; num45 <= rule_level; num45++)
			{
				num5 += array10[(num45 - 1) / 10] * (float)num;
			}
			text += string.Format(format, text10, (int)num5);
			break;
		}
		case 14:
		{
			// 4.9 + 0.1 per level up to 49 reaches 9.8 at level 49. Every level from 50 on adds
			// 0.2, with no array5 or array6 step. The HP part shares array10 with case 13.
			num3 += 4.9f;
			if (rule_level <= 49)
			{
				for (int num46 = 1; num46 <= rule_level; num46++)
				{
					num3 += 0.1f;
				}
			}
			else
			{
				for (int num47 = 1; num47 <= 49; num47++)
				{
					num3 += 0.1f;
				}
				if (rule_level > 49)
				{
					for (int num48 = 50; num48 <= rule_level; num48++)
					{
						num3 += 0.2f;
					}
				}
			}
			string text11 = string.Empty;
			text11 = num3.ToString("F1");
			for (int num49 = 1; num49 <= rule_level; num49++)
			{
				num5 += array10[(num49 - 1) / 10] * (float)num;
			}
			text += string.Format(format, text11, (int)num5);
			break;
		}
		case 15:
		{
			num3 += 9.8f;
			if (rule_level <= 18)
			{
				for (int num50 = 1; num50 <= rule_level; num50++)
				{
					num3 += 0.2f;
				}
			}
			else
			{
				for (int num51 = 1; num51 <= 18; num51++)
				{
					num3 += 0.2f;
				}
				if (rule_level > 18)
				{
					for (int num52 = 19; num52 <= rule_level; num52++)
					{
						int num53 = Mathf.Max(num52 - 21, 0);
						num3 += array6[num53 / 20];
					}
				}
			}
			string text12 = string.Empty;
			text12 = num3.ToString("F1");
			for (int num54 = 1; num54 <= rule_level; num54++)
			{
				num5 += array11[(num54 - 1) / 10] * (float)num;
			}
			text += string.Format(format, text12, (int)num5);
			break;
		}
		case 16:
		{
			num3 += 9.8f;
			if (rule_level <= 18)
			{
				for (int num55 = 1; num55 <= rule_level; num55++)
				{
					num3 += 0.2f;
				}
			}
			else
			{
				for (int num56 = 1; num56 <= 18; num56++)
				{
					num3 += 0.2f;
				}
				if (rule_level > 18)
				{
					for (int num57 = 19; num57 <= rule_level; num57++)
					{
						int num58 = Mathf.Max(num57 - 21, 0);
						num3 += array6[num58 / 20];
					}
				}
			}
			string text13 = string.Empty;
			text13 = num3.ToString("F1");
			for (int num59 = 1; num59 <= rule_level; num59++)
			{
				num5 += array12[(num59 - 1) / 10] * (float)num;
			}
			text += string.Format(format, text13, (int)num5);
			break;
		}
		}
		// Every path that gets past the level cap ends with exactly one newline, including a key
		// with no case.
		text += "\n";
		return text;
	}

	/// <summary>
	/// Builds the skill text for a deity skill from two style numbers. Combinations not listed
	/// return an empty string. The numeric parts scale with max HP at user_level and with skill
	/// power at the godLevel tier.
	/// </summary>
	private static object GET_GOD_SKILL_DESC(int style1, int style2, int godLevel, int user_level)
	{
		string text = string.Empty;
		float num = 0f;
		int num2 = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			user_level
		});
		// godLevel/5 is the tier. Values under 5 would give 0, so the tier is raised to at least 1
		// before it is used for skill power.
		int num3 = godLevel / 5;
		num3 = Mathf.Max(1, num3);
		int num4 = Formula<int>("CALC_SKILL_POWER_CO", new object[]
		{
			num3
		});
		// The count is 3 up to tier 4, and from tier 5 it adds (tier-3)/2. For example, godLevel
		// 35 gives tier 7 and 3 + 2 = 5. Tiers 5 and 6 both give 4.
		int num5 = 3;
		if (num3 >= 5)
		{
			num5 += (num3 - 3) / 2;
		}
		if (style1 == 11)
		{
			switch (style2)
			{
			case 21:
				// The base plus half of skill-power percent of max HP. For example, power 100 with
				// max HP 20000 gives 1500 + 0.5*1.0*20000 = 11500. The result is truncated to int
				// for display.
				num = 1500f + 0.5f * (float)num4 * 0.01f * (float)num2;
				text += L.GET_GOD_SKILL_DESC_1;
				text = text + L.GET_GOD_SKILL_DESC_2 + ((int)num).ToString() + L.GET_GOD_SKILL_DESC_3;
				text += L.GET_GOD_SKILL_DESC_4;
				text = text + L.GET_GOD_SKILL_DESC_5 + num5.ToString() + L.GET_GOD_SKILL_DESC_6;
				break;
			case 22:
				num = 1500f + 0.5f * (float)num4 * 0.01f * (float)num2;
				text += L.GET_GOD_SKILL_DESC_7;
				text = text + L.GET_GOD_SKILL_DESC_8 + ((int)num).ToString() + L.GET_GOD_SKILL_DESC_9;
				text += L.GET_GOD_SKILL_DESC_10;
				text = text + L.GET_GOD_SKILL_DESC_11 + num5.ToString() + L.GET_GOD_SKILL_DESC_12;
				break;
			case 23:
				num = 1500f + 0.5f * (float)num4 * 0.01f * (float)num2;
				text += L.GET_GOD_SKILL_DESC_13;
				text = text + L.GET_GOD_SKILL_DESC_14 + ((int)num).ToString() + L.GET_GOD_SKILL_DESC_15;
				text += L.GET_GOD_SKILL_DESC_16;
				text = text + L.GET_GOD_SKILL_DESC_17 + num5.ToString() + L.GET_GOD_SKILL_DESC_18;
				break;
			case 24:
				num = 1500f + 0.5f * (float)num4 * 0.01f * (float)num2;
				text += L.GET_GOD_SKILL_DESC_19;
				text = text + L.GET_GOD_SKILL_DESC_20 + ((int)num).ToString() + L.GET_GOD_SKILL_DESC_21;
				text += L.GET_GOD_SKILL_DESC_22;
				text = text + L.GET_GOD_SKILL_DESC_23 + num5.ToString() + L.GET_GOD_SKILL_DESC_24;
				break;
			}
		}
		else if (style1 == 12)
		{
			switch (style2)
			{
			case 21:
				// The style 12 rows each use their own base and factor. This one is 3000 plus 0.3
				// of the power-scaled HP.
				num = 3000f + 0.3f * (float)num4 * 0.01f * (float)num2;
				text += L.GET_GOD_SKILL_DESC_25;
				text = text + L.GET_GOD_SKILL_DESC_26 + ((int)num).ToString() + L.GET_GOD_SKILL_DESC_27;
				text = text + L.GET_GOD_SKILL_DESC_28 + num5.ToString() + L.GET_GOD_SKILL_DESC_29;
				break;
			case 22:
				num = 2000f + 0.5f * (float)num4 * 0.01f * (float)num2;
				text += L.GET_GOD_SKILL_DESC_30;
				text = text + L.GET_GOD_SKILL_DESC_31 + ((int)num).ToString() + L.GET_GOD_SKILL_DESC_32;
				text = text + L.GET_GOD_SKILL_DESC_33 + num5.ToString() + L.GET_GOD_SKILL_DESC_34;
				break;
			case 23:
				num = 1500f + 0.5f * (float)num4 * 0.01f * (float)num2;
				text += L.GET_GOD_SKILL_DESC_35;
				text = text + L.GET_GOD_SKILL_DESC_36 + ((int)num).ToString() + L.GET_GOD_SKILL_DESC_37;
				text = text + L.GET_GOD_SKILL_DESC_38 + num5.ToString() + L.GET_GOD_SKILL_DESC_39;
				break;
			case 24:
			{
				// The same variable first holds a percentage, 15 + 0.25 per point of power, so
				// power 100 gives 40.0. It is turned into text before it is overwritten on the
				// next line. That HP amount is computed but never added to the text.
				num = 15f + 25f * (float)num4 * 0.01f;
				string text2 = string.Empty;
				text2 = num.ToString("F1");
				num = 2000f + 0.5f * (float)num4 * 0.01f * (float)num2;
				text += L.GET_GOD_SKILL_DESC_40;
				text = text + L.GET_GOD_SKILL_DESC_41 + text2 + "%\n";
				text = text + L.GET_GOD_SKILL_DESC_42 + num5.ToString() + L.GET_GOD_SKILL_DESC_43;
				break;
			}
			}
		}
		return text;
	}

	/// <summary>
	/// Returns the reward amount for one reward type at a given level, boxed as an int. Type names
	/// are compared exactly and are case-sensitive. A null type throws at StartsWith, and any
	/// unlisted type yields 1.
	/// </summary>
	private static object GET_MOOR_BONUS_AMOUNT(string type, int level)
	{
		if (type == "totem_chip")
		{
			// 100 at level 1, rising by 2 per level, so level 11 gives 120. Level 0 or below drops
			// under 100.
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
			// Integer steps of 100 every ten levels, shifted by 5. Levels 5-14 give 400 and level
			// 15 gives 500. Levels 1-4 give 300.
			return 100 * (3 + (level + 5) / 10);
		}
		if (type == "talent")
		{
			// The level counts double here, so the amount rises 100 every five levels. Level 10
			// gives 100 * (6 + 25/10) = 800.
			return 100 * (6 + (2 * level + 5) / 10);
		}
		if (type == "money")
		{
			// 200000 at level 1, plus 500 per extra level, so level 11 gives 205000.
			return 200000 + (level - 1) * 500;
		}
		// Any type with this prefix gives 1, which is the same as the fallback below.
		if (type.StartsWith("lineage_chip"))
		{
			return 1;
		}
		return 1;
	}

	/// <summary>
	/// Returns the property list for one equipment piece as an array of small arrays. Four-element
	/// entries carry an amount scaled from max HP at the given level. Three-element entries carry
	/// fixed numbers. Their order and shape are kept exactly as they are read elsewhere.
	/// </summary>
	private static object LEVIATHAN_EQUIP_A_PROP(int level)
	{
		Logic.LPC.LPCValue lPCValue = Logic.LPC.LPCValueFactory.CreateArray();
		int num = Formula<int>("CALC_LEVEL_MAX_HP", new object[]
		{
			level
		});
		Logic.LPC.LPCValue lPCValue2 = Logic.LPC.LPCValueFactory.CreateArray();
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2885));
		// 2% of max HP, truncated toward zero. Max HP 12345 gives 246. A max HP under 50 gives 0.
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((double)num * 0.02)));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23014));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		lPCValue.AsArray.Add(lPCValue2);
		lPCValue2 = Logic.LPC.LPCValueFactory.CreateArray();
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10));
		lPCValue.AsArray.Add(lPCValue2);
		lPCValue2 = Logic.LPC.LPCValueFactory.CreateArray();
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4053));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23014));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(11));
		lPCValue.AsArray.Add(lPCValue2);
		lPCValue2 = Logic.LPC.LPCValueFactory.CreateArray();
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(20));
		lPCValue.AsArray.Add(lPCValue2);
		lPCValue2 = Logic.LPC.LPCValueFactory.CreateArray();
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2885));
		// The later scaled entries use 1% instead of 2%. Max HP 12345 gives 123.
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((double)num * 0.01)));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23014));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(21));
		lPCValue.AsArray.Add(lPCValue2);
		lPCValue2 = Logic.LPC.LPCValueFactory.CreateArray();
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(118));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(30));
		lPCValue.AsArray.Add(lPCValue2);
		lPCValue2 = Logic.LPC.LPCValueFactory.CreateArray();
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2885));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((double)num * 0.01)));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23014));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(31));
		lPCValue.AsArray.Add(lPCValue2);
		lPCValue2 = Logic.LPC.LPCValueFactory.CreateArray();
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(40));
		lPCValue.AsArray.Add(lPCValue2);
		lPCValue2 = Logic.LPC.LPCValueFactory.CreateArray();
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2885));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create((int)((double)num * 0.01)));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(23014));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(41));
		lPCValue.AsArray.Add(lPCValue2);
		lPCValue2 = Logic.LPC.LPCValueFactory.CreateArray();
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		lPCValue2.AsArray.Add(Logic.LPC.LPCValueFactory.Create(50));
		lPCValue.AsArray.Add(lPCValue2);
		return lPCValue;
	}
}
