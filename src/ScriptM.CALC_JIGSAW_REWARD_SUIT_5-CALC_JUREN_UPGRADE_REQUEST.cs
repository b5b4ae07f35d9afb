public partial class ScriptM {
	#region CALC_JIGSAW_REWARD_SUIT_5
	/// <summary>
	/// Joins fragments CALC_JIGSAW_REWARD_SUIT_5_1, _2 and _3 in that order and returns the string
	/// boxed as object. The value of own has no effect, so every call yields the same text.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_5(int own)
	{
		string rewardHint = string.Empty;
		// Each += creates a new string, so the fragments land back to back with no separator. Any
		// spacing or line breaks have to come from the fragment texts themselves.
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_5_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_5_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_5_3;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_50
	/// <summary>
	/// Same fixed-text pattern, here with four fragments, _1 to _4. Callers get the same string
	/// whatever own holds.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_50(int own)
	{
		string rewardHint = string.Empty;
		// The order of these appends is the order the text reads in, so swapping two lines
		// reorders the hint.
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_50_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_50_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_50_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_50_4;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_51
	/// <summary>
	/// Returns fragments _1 through _4 of suit 51, concatenated. Nothing branches on own, so the
	/// hint never changes with the count passed in.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_51(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_51_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_51_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_51_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_51_4;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_52
	/// <summary>
	/// Four-fragment fixed hint for suit 52, built and returned exactly like suits 50 and 51.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_52(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_52_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_52_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_52_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_52_4;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_53
	/// <summary>
	/// Fixed hint for suit 53, made from fragments _1 to _4. Unlike suits 6, 7 and 8, it varies
	/// neither with own nor with any user value.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_53(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_53_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_53_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_53_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_53_4;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_54
	/// <summary>
	/// Builds a ten-fragment hint, _1 through _10, with no conditions, so own does not select a
	/// variant.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_54(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_54_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_54_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_54_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_54_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_54_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_54_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_54_7;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_54_8;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_54_9;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_54_10;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_55
	/// <summary>
	/// Ten fragments for suit 55, appended unconditionally in numeric order and returned as object.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_55(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_55_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_55_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_55_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_55_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_55_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_55_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_55_7;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_55_8;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_55_9;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_55_10;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_56
	/// <summary>
	/// Suit 56 hint: fragments _1 to _10 joined in order. The method reads no state, so repeated
	/// calls return equal strings.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_56(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_56_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_56_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_56_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_56_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_56_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_56_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_56_7;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_56_8;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_56_9;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_56_10;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_57
	/// <summary>
	/// Suit 57 follows the same ten-fragment pattern. Adding a fragment means adding both the L
	/// member and an append line here.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_57(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_57_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_57_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_57_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_57_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_57_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_57_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_57_7;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_57_8;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_57_9;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_57_10;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_58
	/// <summary>
	/// Concatenates suit 58's ten fragments in order, and the result is the same for any own.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_58(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_58_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_58_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_58_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_58_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_58_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_58_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_58_7;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_58_8;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_58_9;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_58_10;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_59
	/// <summary>
	/// Suit 59 has the longest fixed hint in this group: twelve fragments, _1 to _12, all appended
	/// unconditionally.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_59(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_7;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_8;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_9;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_10;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_11;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_59_12;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_6
	/// <summary>
	/// Chooses one of three ten-fragment blocks by own: 0 gives fragments _1 to _10, 1 gives _11 to
	/// _20, and 2 or more gives _21 to _30. The three tests are separate ifs, but their ranges do
	/// not overlap, so at most one block is appended.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_6(int own)
	{
		string rewardHint = string.Empty;
		
		// Example: own = 0 appends _1 to _10 only. With own = 5, this block and the next are
		// skipped and the own >= 2 block is taken.
		if(own==0)
		{
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_1;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_2;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_3;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_4;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_5;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_6;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_7;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_8;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_9;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_10;
		}

		if(own==1)
		{
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_11;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_12;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_13;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_14;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_15;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_16;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_17;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_18;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_19;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_20;
		}
		// The upper range is open-ended, so any count from 2 upward gets the same text. A negative
		// own matches none of the three tests, and the method returns an empty string.
		if(own>=2)
		{
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_21;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_22;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_23;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_24;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_25;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_26;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_27;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_28;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_29;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_6_30;
		}
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_60
	/// <summary>
	/// Six fixed fragments for suit 60, returned regardless of own.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_60(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_60_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_60_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_60_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_60_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_60_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_60_6;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_61
	/// <summary>
	/// Suit 61 joins five fragments, _1 to _5, with no branching.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_61(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_61_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_61_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_61_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_61_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_61_5;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_62
	/// <summary>
	/// Six-fragment fixed hint for suit 62, in numeric order.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_62(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_62_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_62_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_62_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_62_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_62_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_62_6;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_63
	/// <summary>
	/// Seven fragments for suit 63 in numeric order. The output does not depend on any argument.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_63(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_63_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_63_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_63_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_63_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_63_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_63_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_63_7;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_64
	/// <summary>
	/// Suit 64 concatenates nine fragments, _1 through _9.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_64(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_64_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_64_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_64_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_64_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_64_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_64_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_64_7;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_64_8;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_64_9;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_65
	/// <summary>
	/// Seven-fragment fixed hint for suit 65, appended in order.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_65(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_65_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_65_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_65_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_65_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_65_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_65_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_65_7;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_66
	/// <summary>
	/// Suit 66 appends its seven fragments unconditionally and returns them as one string.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_66(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_66_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_66_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_66_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_66_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_66_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_66_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_66_7;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_68
	/// <summary>
	/// Seven fixed fragments for suit 68, joined in order whatever own is.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_68(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_68_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_68_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_68_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_68_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_68_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_68_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_68_7;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_69
	/// <summary>
	/// Suit 69 hint built from ten fragments, _1 to _10, independent of own.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_69(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_69_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_69_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_69_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_69_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_69_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_69_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_69_7;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_69_8;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_69_9;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_69_10;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_7
	/// <summary>
	/// Builds a hint that combines a count tier with a style choice. First it reads the integer
	/// under "style" through Logic.ME.user.Query&lt;int&gt; and picks an attack and a parry
	/// fragment for that value. Then, as in suit 6, own picks one of three blocks (0, 1, or 2 and
	/// above), and the chosen pair is spliced into that block at fixed positions.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_7(int own)
	{
		string attack_hint = string.Empty;
		string parry_hint = string.Empty;
		// Styles 1 to 5 map to the fragment pairs (_1,_2), (_3,_4), (_5,_6), (_7,_8) and (_9,_10).
		// For style 3, for example, attack_hint is _5 and parry_hint is _6. Any other value hits
		// default and both stay empty, so the block is emitted with nothing at the two insertion
		// points.
		switch(Logic.ME.user.Query<int>("style"))
		{
			case 1:
				attack_hint = L.CALC_JIGSAW_REWARD_SUIT_7_1;
				parry_hint = L.CALC_JIGSAW_REWARD_SUIT_7_2;
				break;
			case 2:
				attack_hint = L.CALC_JIGSAW_REWARD_SUIT_7_3;
				parry_hint = L.CALC_JIGSAW_REWARD_SUIT_7_4;
				break;
			case 3:
				attack_hint = L.CALC_JIGSAW_REWARD_SUIT_7_5;
				parry_hint = L.CALC_JIGSAW_REWARD_SUIT_7_6;
				break;
			case 4:
				attack_hint = L.CALC_JIGSAW_REWARD_SUIT_7_7;
				parry_hint = L.CALC_JIGSAW_REWARD_SUIT_7_8;
				break;
			case 5:
				attack_hint = L.CALC_JIGSAW_REWARD_SUIT_7_9;
				parry_hint = L.CALC_JIGSAW_REWARD_SUIT_7_10;
				break;
			default:
				break;
		}
		string rewardHint = string.Empty;
		// Tier 0 layout: fragments _11 to _19, then the attack fragment, then _20 and _21, then
		// the parry fragment, then _22.
		if(own==0)
		{
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_11;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_12;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_13;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_14;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_15;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_16;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_17;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_18;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_19;
			// Insertion point for the style-specific attack text, between _19 and _20. The fixed
			// text around it is the same for every style, including when no style matched.
			rewardHint += attack_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_20;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_21;
			rewardHint += parry_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_22;
		}
		
		// Tier 1 uses _23 to _34 in the same shape: nine fixed fragments, the attack fragment, two
		// fixed fragments, the parry fragment, then one fixed fragment.
		if(own==1)
		{
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_23;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_24;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_25;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_26;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_27;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_28;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_29;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_30;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_31;
			rewardHint += attack_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_32;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_33;
			rewardHint += parry_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_34;
		}
		// Any own of 2 or more gets _35 to _46. A negative own matches no tier, so the result is
		// empty even though the style lookup has already run.
		if(own>=2)
		{
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_35;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_36;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_37;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_38;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_39;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_40;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_41;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_42;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_43;
			rewardHint += attack_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_44;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_45;
			rewardHint += parry_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_7_46;
		}
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_70
	/// <summary>
	/// Suit 70: seven fragments joined in order, with the same result for every own.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_70(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_70_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_70_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_70_3;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_70_4;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_70_5;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_70_6;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_70_7;
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_8
	/// <summary>
	/// Same structure as suit 7, but every fragment comes from the suit 8 set. The style selects an
	/// attack/parry pair from _1 to _10, and own selects the block _11 to _22, _23 to _34, or _35
	/// to _46.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_8(int own)
	{
		string attack_hint = string.Empty;
		string parry_hint = string.Empty;
		// The style value is read on every call, before own is checked, so the text follows
		// whatever style is stored at that moment.
		switch(Logic.ME.user.Query<int>("style"))
		{
			case 1:
				attack_hint = L.CALC_JIGSAW_REWARD_SUIT_8_1;
				parry_hint = L.CALC_JIGSAW_REWARD_SUIT_8_2;
				break;
			case 2:
				attack_hint = L.CALC_JIGSAW_REWARD_SUIT_8_3;
				parry_hint = L.CALC_JIGSAW_REWARD_SUIT_8_4;
				break;
			case 3:
				attack_hint = L.CALC_JIGSAW_REWARD_SUIT_8_5;
				parry_hint = L.CALC_JIGSAW_REWARD_SUIT_8_6;
				break;
			case 4:
				attack_hint = L.CALC_JIGSAW_REWARD_SUIT_8_7;
				parry_hint = L.CALC_JIGSAW_REWARD_SUIT_8_8;
				break;
			case 5:
				attack_hint = L.CALC_JIGSAW_REWARD_SUIT_8_9;
				parry_hint = L.CALC_JIGSAW_REWARD_SUIT_8_10;
				break;
			// Style values outside 1 to 5, including 0, leave both hints empty.
			default:
				break;
		}
		string rewardHint = string.Empty;
		if(own==0)
		{
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_11;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_12;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_13;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_14;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_15;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_16;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_17;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_18;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_19;
			rewardHint += attack_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_20;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_21;
			rewardHint += parry_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_22;
		}
		
		if(own==1)
		{
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_23;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_24;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_25;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_26;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_27;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_28;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_29;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_30;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_31;
			rewardHint += attack_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_32;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_33;
			rewardHint += parry_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_34;
		}
		// Example: own = 3 with style 2 yields _35 to _43, then _3, then _44 and _45, then _4,
		// then _46.
		if(own>=2)
		{
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_35;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_36;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_37;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_38;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_39;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_40;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_41;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_42;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_43;
			rewardHint += attack_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_44;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_45;
			rewardHint += parry_hint;
			rewardHint += L.CALC_JIGSAW_REWARD_SUIT_8_46;
		}
		return rewardHint;
	}
	#endregion

	#region CALC_JIGSAW_REWARD_SUIT_9
	/// <summary>
	/// Suit 9: three fixed fragments, the same shape as suit 5.
	/// </summary>
	private static object CALC_JIGSAW_REWARD_SUIT_9(int own)
	{
		string rewardHint = string.Empty;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_9_1;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_9_2;
		rewardHint += L.CALC_JIGSAW_REWARD_SUIT_9_3;
		return rewardHint;
	}
	#endregion

	#region CALC_JUREN_PROP
	/// <summary>
	/// Returns a list holding one property pair: an LPC array whose only element is an inner array
	/// [3, value], where value is the adjusted level times 20.
	/// </summary>
	private static object CALC_JUREN_PROP(int skill_level)
	{
		// Lowers the level by 2 with a floor of 1, so levels 1, 2 and 3 all become 1. Example:
		// skill_level 7 becomes 5 and the value is 100, while skill_level 2 becomes max(1, 0) = 1
		// and the value is 20.
		skill_level = System.Math.Max(1, skill_level-2);
		
		// The outer array is the container the caller receives. The inner array is built
		// separately and added as its only element, giving a nested structure rather than a flat
		// pair.
		Logic.LPC.LPCValue props = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
		
		// Element order inside the pair is fixed: the constant 3 first, the scaled value second.
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level*20));
		props.AsArray.Add(prop);
		return props;
	}
	#endregion

	#region CALC_JUREN_UPGRADE_REQUEST
	/// <summary>
	/// Returns skill_level times 10, boxed as an int, and rarity does not affect it. Example: level
	/// 4 gives 40, level 0 gives 0, and a negative level gives a negative result.
	/// </summary>
	private static object CALC_JUREN_UPGRADE_REQUEST(int skill_level, int rarity)
	{
		return skill_level *10;
	}
	#endregion
}
