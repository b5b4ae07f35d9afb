/*
 * Builds text for a set of numbered CALC_JIGSAW_REWARD_SUIT_ entries in ScriptM. Each entry has
 * one static method that joins fields of L in a fixed order and returns the result typed as
 * object. Every method takes an int own: most ignore it and always give the same text, while 3,
 * 33, 34, 37 and 48 pick one of three blocks (own 0, 1, or 2 and above) and 35 picks one of two
 * (own 0, or 1 and above). Method 35 also reads the "style" value through Logic.ME.user.Query<int>
 * and splices a matching pair of names into its text. The methods keep no state of their own and
 * can be called in any order, because each one starts from an empty string. They have no access
 * modifier, so they are private and can be called directly only from code inside ScriptM, across
 * its partial parts.
 */
using UnityEngine;
using Ionic.Zlib;
using Ionic.Zip;
using System.Security.Cryptography;

public partial class ScriptM{
	/// <summary>
	/// Appends 3_1 to 3_10 when own is 0, 3_11 to 3_20 when own is 1, and 3_21 to 3_30 for any own
	/// of 2 or more. The tests exclude each other, so exactly one block runs for a non-negative
	/// own. For own = 5 the result is the ten pieces 3_21 through 3_30 joined with no separator, so
	/// any spacing or line breaks must already be inside the pieces.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_3 (int own)
	{
		// Starts as string.Empty, so a negative own, which matches none of the tests below,
		// returns an empty string rather than null.
		string desc = string.Empty;
		
		if(own == 0)
		{
			// C# string concatenation treats a null operand as empty, so a null field here adds
			// nothing instead of throwing.
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_1;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_2;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_3;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_4;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_5;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_6;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_7;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_8;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_9;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_10;
		}
		
		if(own == 1)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_11;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_12;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_13;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_14;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_15;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_16;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_17;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_18;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_19;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_20;

		}
		
		// The test is open-ended, so every own above 1 gets this same block and the text stops
		// changing once own reaches 2.
		if(own >= 2)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_21;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_22;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_23;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_24;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_25;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_26;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_27;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_28;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_29;
			desc += L.CALC_JIGSAW_REWARD_SUIT_3_30;
		}
		
		 // The string comes back typed as object, so a caller has to cast it or call ToString to
		 // use it as text.
		 return desc;
	}
	
	/// <summary>
	/// Ignores own and always joins 30_1 through 30_7 in order, so every call gives the same text
	/// as long as those fields keep their values.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_30 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_30_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_30_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_30_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_30_4;
		desc += L.CALC_JIGSAW_REWARD_SUIT_30_5;
		desc += L.CALC_JIGSAW_REWARD_SUIT_30_6;
		desc += L.CALC_JIGSAW_REWARD_SUIT_30_7;
		
		 return desc;
	}
	
	/// <summary>
	/// Follows the same fixed pattern with ten pieces, 31_1 to 31_10; own has no effect on the
	/// result.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_31 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_31_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_31_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_31_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_31_4;
		desc += L.CALC_JIGSAW_REWARD_SUIT_31_5;
		desc += L.CALC_JIGSAW_REWARD_SUIT_31_6;
		desc += L.CALC_JIGSAW_REWARD_SUIT_31_7;
		desc += L.CALC_JIGSAW_REWARD_SUIT_31_8;
		desc += L.CALC_JIGSAW_REWARD_SUIT_31_9;
		desc += L.CALC_JIGSAW_REWARD_SUIT_31_10;
		
		 return desc;
	}
	
	/// <summary>
	/// Joins seven pieces, 32_1 to 32_7, in order regardless of own.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_32 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_32_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_32_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_32_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_32_4;
		desc += L.CALC_JIGSAW_REWARD_SUIT_32_5;
		desc += L.CALC_JIGSAW_REWARD_SUIT_32_6;
		desc += L.CALC_JIGSAW_REWARD_SUIT_32_7;
		
		 return desc;
	}
	
	/// <summary>
	/// Has three exclusive blocks of fifteen pieces each: 33_1 to 33_15 for own 0, 33_16 to 33_30
	/// for own 1, and 33_31 to 33_45 for own 2 or more. Field numbers run on from one block to the
	/// next, so each block starts at 15 × block index + 1; for own = 1 that gives 16. A negative
	/// own gives the empty string.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_33 (int own)
	{
		string desc = string.Empty;
		
		if(own == 0)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_1;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_2;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_3;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_4;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_5;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_6;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_7;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_8;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_9;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_10;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_11;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_12;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_13;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_14;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_15;
		}
		
		if(own == 1)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_16;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_17;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_18;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_19;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_20;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_21;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_22;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_23;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_24;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_25;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_26;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_27;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_28;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_29;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_30;
		}
		
		// Any own of 2 or more lands here, including very large values, so there is no upper bound
		// to check.
		if(own >= 2)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_31;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_32;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_33;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_34;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_35;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_36;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_37;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_38;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_39;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_40;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_41;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_42;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_43;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_44;
			desc += L.CALC_JIGSAW_REWARD_SUIT_33_45;
		}
		
		 return desc;
	}
	
	/// <summary>
	/// Uses the same layout as 33 with 34_ fields: fifteen pieces per block, the block chosen by
	/// own as 0, 1 or at least 2, and an empty string for a negative own.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_34 (int own)
	{
		string desc = string.Empty;
		
		if(own == 0)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_1;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_2;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_3;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_4;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_5;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_6;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_7;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_8;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_9;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_10;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_11;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_12;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_13;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_14;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_15;
		}
		
		if(own == 1)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_16;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_17;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_18;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_19;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_20;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_21;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_22;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_23;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_24;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_25;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_26;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_27;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_28;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_29;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_30;
		}
		
		if(own >= 2)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_31;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_32;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_33;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_34;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_35;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_36;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_37;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_38;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_39;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_40;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_41;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_42;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_43;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_44;
			desc += L.CALC_JIGSAW_REWARD_SUIT_34_45;
		}
		
		 return desc;
	}
	
	/// <summary>
	/// Builds a two-branch text that splices in weaponName and armorName, both chosen by the
	/// "style" value read at call time.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_35 (int own)
	{
		// Both names default to empty, so a style outside 1 to 5 leaves no name where they would
		// go instead of failing, and the fixed pieces around them still appear.
		string weaponName = string.Empty, armorName = string.Empty;
		// The style is read on every call, so the text follows its current value. Case s sets its
		// pair from consecutive fields 35_(2s−1) and 35_(2s); for example, style 3 gives 35_5 and
		// 35_6.
		switch(Logic.ME.user.Query<int>("style"))
		{
		case 1:
			weaponName = L.CALC_JIGSAW_REWARD_SUIT_35_1;
			armorName = L.CALC_JIGSAW_REWARD_SUIT_35_2;
			break;
		case 2:
			weaponName = L.CALC_JIGSAW_REWARD_SUIT_35_3;
			armorName = L.CALC_JIGSAW_REWARD_SUIT_35_4;
			break;
		case 3:
			weaponName = L.CALC_JIGSAW_REWARD_SUIT_35_5;
			armorName = L.CALC_JIGSAW_REWARD_SUIT_35_6;
			break;
		case 4:
			weaponName = L.CALC_JIGSAW_REWARD_SUIT_35_7;
			armorName = L.CALC_JIGSAW_REWARD_SUIT_35_8;
			break;
		case 5:
			weaponName = L.CALC_JIGSAW_REWARD_SUIT_35_9;
			armorName = L.CALC_JIGSAW_REWARD_SUIT_35_10;
			break;
		}
		
		string desc = string.Empty;
		
		// For own 0 the text is nine fixed pieces, then weaponName, two more pieces, armorName and
		// a closing piece, fourteen parts in all.
		if(own == 0)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_11;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_12;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_13;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_14;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_15;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_16;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_17;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_18;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_19;
			// The names go into the middle of the sequence, so the pieces on either side must
			// supply any spacing or punctuation around them.
			desc += weaponName;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_20;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_21;
			desc += armorName;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_22;
		}
		
		// There are only two branches here, unlike the three-way methods. Every own of 1 or more
		// gets 35_23 to 35_34, with the same two names in the same positions as the own-0 block. A
		// negative own matches neither branch and yields an empty string.
		if(own >= 1)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_23;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_24;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_25;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_26;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_27;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_28;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_29;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_30;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_31;
			desc += weaponName;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_32;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_33;
			desc += armorName;
			desc += L.CALC_JIGSAW_REWARD_SUIT_35_34;
		}
		
		
		return desc;
	}
	
	/// <summary>
	/// Has three exclusive blocks of sixteen pieces: 37_1 to 37_16 for own 0, 37_17 to 37_32 for
	/// own 1, and 37_33 to 37_48 for own 2 or more. A negative own returns the empty string.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_37 (int own)
	{
		string desc = string.Empty;
		
		if(own == 0)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_1;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_2;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_3;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_4;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_5;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_6;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_7;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_8;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_9;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_10;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_11;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_12;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_13;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_14;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_15;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_16;
		}
		
		if(own == 1)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_17;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_18;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_19;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_20;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_21;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_22;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_23;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_24;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_25;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_26;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_27;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_28;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_29;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_30;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_31;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_32;
		}
		
		// This block starts at 33 = 2 × 16 + 1, following the same running numbering as the two
		// blocks above it.
		if(own >= 2)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_33;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_34;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_35;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_36;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_37;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_38;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_39;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_40;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_41;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_42;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_43;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_44;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_45;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_46;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_47;
			desc += L.CALC_JIGSAW_REWARD_SUIT_37_48;
		}
		
		 return desc;
	}
	
	/// <summary>
	/// Joins four pieces, 38_1 to 38_4, and does not read own.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_38 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_38_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_38_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_38_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_38_4;

		
		 return desc;
	}
	
	/// <summary>
	/// The longest fixed text in this group: twenty-three pieces, 39_1 to 39_23, joined in order.
	/// own is not read, so the output depends only on the current field values.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_39 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_4;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_5;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_6;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_7;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_8;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_9;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_10;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_11;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_12;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_13;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_14;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_15;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_16;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_17;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_18;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_19;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_20;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_21;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_22;
		desc += L.CALC_JIGSAW_REWARD_SUIT_39_23;


		
		 return desc;
	}
	
	/// <summary>
	/// Joins three pieces, 4_1 to 4_3; own is not read.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_4 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_4_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_4_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_4_3;

		
		 return desc;
	}
	
	/// <summary>
	/// Joins twenty-two pieces, 40_1 to 40_22, in order. own is not read, so repeated calls give
	/// identical text unless the fields change.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_40 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_4;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_5;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_6;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_7;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_8;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_9;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_10;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_11;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_12;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_13;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_14;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_15;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_16;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_17;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_18;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_19;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_20;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_21;
		desc += L.CALC_JIGSAW_REWARD_SUIT_40_22;

		
		 return desc;
	}
	
	/// <summary>
	/// Has the same shape as 40, using 41_1 to 41_22; own is not read.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_41 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_4;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_5;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_6;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_7;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_8;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_9;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_10;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_11;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_12;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_13;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_14;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_15;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_16;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_17;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_18;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_19;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_20;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_21;
		desc += L.CALC_JIGSAW_REWARD_SUIT_41_22;

		
		 return desc;
	}
	
	/// <summary>
	/// Joins four pieces, 42_1 to 42_4, regardless of own.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_42 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_42_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_42_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_42_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_42_4;

		
		 return desc;
	}
	
	/// <summary>
	/// Joins seven pieces, 43_1 to 43_7, regardless of own.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_43 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_43_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_43_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_43_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_43_4;
		desc += L.CALC_JIGSAW_REWARD_SUIT_43_5;
		desc += L.CALC_JIGSAW_REWARD_SUIT_43_6;
		desc += L.CALC_JIGSAW_REWARD_SUIT_43_7;

		
		 return desc;
	}
	
	/// <summary>
	/// Joins seventeen pieces, 44_1 to 44_17; own is not read.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_44 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_4;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_5;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_6;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_7;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_8;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_9;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_10;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_11;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_12;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_13;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_14;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_15;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_16;
		desc += L.CALC_JIGSAW_REWARD_SUIT_44_17;

		
		 return desc;
	}
	
	/// <summary>
	/// Joins seven pieces, 45_1 to 45_7; own is not read.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_45 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_45_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_45_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_45_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_45_4;
		desc += L.CALC_JIGSAW_REWARD_SUIT_45_5;
		desc += L.CALC_JIGSAW_REWARD_SUIT_45_6;
		desc += L.CALC_JIGSAW_REWARD_SUIT_45_7;

		
		 return desc;
	}
	
	/// <summary>
	/// Joins seven pieces, 46_1 to 46_7; own is not read.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_46 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_46_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_46_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_46_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_46_4;
		desc += L.CALC_JIGSAW_REWARD_SUIT_46_5;
		desc += L.CALC_JIGSAW_REWARD_SUIT_46_6;
		desc += L.CALC_JIGSAW_REWARD_SUIT_46_7;

		
		 return desc;
	}
	
	/// <summary>
	/// Joins three pieces, 47_1 to 47_3; own is not read.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_47 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_47_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_47_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_47_3;

		
		 return desc;
	}
	
	/// <summary>
	/// Uses ten pieces per block, like method 3: 48_1 to 48_10 for own 0, 48_11 to 48_20 for own 1,
	/// 48_21 to 48_30 for own 2 or more, and the empty string for a negative own. For own = 1 the
	/// block starts at 10 × 1 + 1 = 11.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_48 (int own)
	{
		string desc = string.Empty;
		
		if(own == 0)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_1;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_2;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_3;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_4;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_5;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_6;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_7;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_8;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_9;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_10;
		}
		
		if(own == 1)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_11;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_12;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_13;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_14;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_15;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_16;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_17;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_18;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_19;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_20;
		}
		
		// Any own from 2 upward shares this last block.
		if(own >= 2)
		{
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_21;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_22;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_23;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_24;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_25;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_26;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_27;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_28;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_29;
			desc += L.CALC_JIGSAW_REWARD_SUIT_48_30;
		}
		
		 return desc;
	}
	
	/// <summary>
	/// Joins four pieces, 49_1 to 49_4; own is not read, so the result is the same for every
	/// argument.
	/// </summary>
	static object CALC_JIGSAW_REWARD_SUIT_49 (int own)
	{
		string desc = string.Empty;
		
		desc += L.CALC_JIGSAW_REWARD_SUIT_49_1;
		desc += L.CALC_JIGSAW_REWARD_SUIT_49_2;
		desc += L.CALC_JIGSAW_REWARD_SUIT_49_3;
		desc += L.CALC_JIGSAW_REWARD_SUIT_49_4;

		
		 return desc;
	}
}
