/*
 * Builds two LPC data tables and returns each as an object. CALC_WANTED_ACTIVITY_REWARD_OLD reads
 * a finished flag and a bonus flag from ActivityM for wanted indexes 1 to 6 and turns them into
 * six reward mappings whose desc text is joined from L strings. CALC_WAR_BEAR_PROP builds an array
 * of level and prop mappings from skill_level alone. Its pending variable holds the entries whose
 * second prop value never scales, and decides where each lands in the array or whether it appears
 * at all. Both methods build new values through LPCValueFactory on each call and keep nothing
 * between calls.
 */
using System.IO;
using System.Security.Cryptography;
using System.Reflection.Emit;
using System.Xml.Serialization;
using UnityEngine;
using Logic;
using Logic.LPC;

public partial class ScriptM
{
	/// <summary>
	/// Returns an LPC array of six mappings, ids 1 to 6 in that order, each with type "monster", an
	/// icon name and a desc text. Each block reads the two flags for its index, picks one of three
	/// text variants, then adds one mapping. Example: if wanted 2 is finished and its bonus flag is
	/// false, entry id 2 gets the text _21 + _22 + _23 + "\n" + _24 + _25 and the icon "wanted3".
	/// </summary>
	static object CALC_WANTED_ACTIVITY_REWARD_OLD()
	{
        // The order of the Add calls below sets the array order, so the entry with id n is at
        // position n-1.
        LPCValue rewards     = LPCValueFactory.CreateArray();
        
        // The finished flag picks the first branch. The bonus flag only matters once the index is
        // finished.
        bool w1_finished = ActivityM.GetWantedFinished(1);
        bool w1_bonus = ActivityM.GetWantedBonus(1);
        string desc = string.Empty;
        if (!w1_finished)
        {
            // Not finished: this text is used whatever the bonus flag says.
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_1;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_2;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_3;
            // The newline splits desc into two lines, with the first three strings on the first
            // line.
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_4;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_5;
        }
        else if (w1_finished && !w1_bonus)
        {
            // Reached only when finished is true and the bonus flag is false, so the finished test
            // in the condition cannot fail here.
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_6;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_7;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_8;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_9;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_10;
        }
        else if (w1_bonus)
        {
            // Reached only when both flags are true. The three branches cover every flag
            // combination, so desc always gets exactly one variant.
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_11;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_12;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_13;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_14;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_15;
        }

        // The icon is written out literally and runs one ahead of the id (id 1 uses "wanted2", id
        // 6 uses "wanted7"). Changing one without the other breaks that pairing.
        LPCValue reward          = LPCValueFactory.CreateMapping();
        reward.AsMapping.Add("id", LPCValueFactory.Create(1));
        reward.AsMapping.Add("type", LPCValueFactory.Create("monster"));
        reward.AsMapping.Add("icon", LPCValueFactory.Create("wanted2"));
        // desc is stored only after its branch has finished adding to it, so the mapping holds the
        // full text for this index.
        reward.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(reward);
        
        bool w2_finished = ActivityM.GetWantedFinished(2);
        bool w2_bonus = ActivityM.GetWantedBonus(2);
        // Reset before the next index. Without it, the text for wanted 2 would start with the
        // whole text for wanted 1.
        desc = string.Empty;
        if (!w2_finished)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_16;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_17;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_18;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_19;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_20;
        }
        else if (w2_finished && !w2_bonus)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_21;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_22;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_23;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_24;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_25;
        }
        else if (w2_bonus)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_26;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_27;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_28;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_29;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_30;
        }       
        
        // reward is rebound to a new mapping rather than cleared. The mapping already added to rewards
        // stays as it was.
        reward          = LPCValueFactory.CreateMapping();
        reward.AsMapping.Add("id", LPCValueFactory.Create(2));
        reward.AsMapping.Add("type", LPCValueFactory.Create("monster"));
        reward.AsMapping.Add("icon", LPCValueFactory.Create("wanted3"));
        reward.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(reward);
        
        // Indexes 3 to 6 follow the same three-way choice, but their second line is longer. For
        // wanted 3 there are eight strings after the newline in each branch.
        bool w3_finished = ActivityM.GetWantedFinished(3);
        bool w3_bonus = ActivityM.GetWantedBonus(3);
        desc = string.Empty;
        if (!w3_finished)
        {
            // Strings _31 to _33 form the first line and _34 to _41 form the second.
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_31;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_32;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_33;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_34;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_35;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_36;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_37;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_38;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_39;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_40;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_41;
        }
        else if (w3_finished && !w3_bonus)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_42;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_43;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_44;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_45;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_46;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_47;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_48;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_49;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_50;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_51;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_52;
        }
        else if (w3_bonus)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_53;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_54;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_55;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_56;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_57;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_58;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_59;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_60;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_61;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_62;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_63;
        }       
        
        // Entry id 3 pairs with icon "wanted4".
        reward          = LPCValueFactory.CreateMapping();
        reward.AsMapping.Add("id", LPCValueFactory.Create(3));
        reward.AsMapping.Add("type", LPCValueFactory.Create("monster"));
        reward.AsMapping.Add("icon", LPCValueFactory.Create("wanted4"));
        reward.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(reward);        
      
        // Wanted 4 has nine strings after the newline in each branch.
        bool w4_finished = ActivityM.GetWantedFinished(4);
        bool w4_bonus = ActivityM.GetWantedBonus(4);
        desc = string.Empty;
        if (!w4_finished)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_64;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_65;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_66;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_67;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_68;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_69;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_70;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_71;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_72;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_73;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_74;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_75;
        }
        else if (w4_finished && !w4_bonus)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_76;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_77;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_78;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_79;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_80;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_81;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_82;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_83;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_84;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_85;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_86;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_87;
        }
        else if (w4_bonus)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_88;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_89;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_90;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_91;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_92;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_93;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_94;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_95;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_96;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_97;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_98;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_99;
        }
        
        // Entry id 4 pairs with icon "wanted5".
        reward          = LPCValueFactory.CreateMapping();
        reward.AsMapping.Add("id", LPCValueFactory.Create(4));
        reward.AsMapping.Add("type", LPCValueFactory.Create("monster"));
        reward.AsMapping.Add("icon", LPCValueFactory.Create("wanted5"));
        reward.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(reward); 

        // Wanted 5 has ten strings after the newline in each branch.
        bool w5_finished = ActivityM.GetWantedFinished(5);
        bool w5_bonus = ActivityM.GetWantedBonus(5);
        desc = string.Empty;
        if (!w5_finished)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_100;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_101;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_102;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_103;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_104;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_105;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_106;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_107;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_108;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_109;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_110;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_111;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_112;
        }
        else if (w5_finished && !w5_bonus)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_113;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_114;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_115;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_116;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_117;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_118;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_119;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_120;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_121;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_122;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_123;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_124;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_125;
        }
        else if (w5_bonus)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_126;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_127;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_128;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_129;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_130;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_131;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_132;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_133;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_134;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_135;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_136;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_137;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_138;
        }        
        
        // Entry id 5 pairs with icon "wanted6".
        reward          = LPCValueFactory.CreateMapping();
        reward.AsMapping.Add("id", LPCValueFactory.Create(5));
        reward.AsMapping.Add("type", LPCValueFactory.Create("monster"));
        reward.AsMapping.Add("icon", LPCValueFactory.Create("wanted6"));
        reward.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(reward);  

        
        // Wanted 6 has twelve strings after the newline in each branch, the longest desc in the
        // table.
        bool w6_finished = ActivityM.GetWantedFinished(6);
        bool w6_bonus = ActivityM.GetWantedBonus(6);
        desc = string.Empty;
        if (!w6_finished)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_139;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_140;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_141;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_142;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_143;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_144;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_145;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_146;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_147;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_148;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_149;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_150;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_151;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_152;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_153;
        }
        else if (w6_finished && !w6_bonus)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_154;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_155;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_156;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_157;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_158;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_159;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_160;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_161;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_162;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_163;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_164;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_165;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_166;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_167;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_168;
        }
        else if (w6_bonus)
        {
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_169;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_170;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_171;
            desc += "\n";
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_172;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_173;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_174;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_175;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_176;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_177;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_178;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_179;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_180;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_181;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_182;
            desc += L.CALC_WANTED_ACTIVITY_REWARD_OLD_183;
        }              
        
        // Last entry: id 6 with icon "wanted7".
        reward          = LPCValueFactory.CreateMapping();
        reward.AsMapping.Add("id", LPCValueFactory.Create(6));
        reward.AsMapping.Add("type", LPCValueFactory.Create("monster"));
        reward.AsMapping.Add("icon", LPCValueFactory.Create("wanted7"));
        reward.AsMapping.Add("desc", LPCValueFactory.Create(desc));
        rewards.AsArray.Add(reward);          

        // The LPCValue array is returned typed as object. Callers must cast it back to read the
        // six mappings.
        return rewards;
    }    
    
	/// <summary>
	/// Returns an array of mappings, each with an int "level" and a "prop" array. Levels 1, 6, 11
	/// and 16 always appear. Their prop is a fixed first number plus a second value that grows with
	/// skill_level, or "?" while skill_level is at or below the threshold. Levels 10, 15 and 20
	/// carry five fixed numbers. Only level 20 always appears, and where levels 10 and 15 go
	/// depends on skill_level. The array is therefore not always in level order.
	/// </summary>
	static object CALC_WAR_BEAR_PROP(int skill_level)
	{
		// Holds a built entry that is waiting to be added, or null once it has been added.
		LPCValue pending = null;
		// entries refers to the array inside result, so adding through it fills the value
		// that is returned.
		LPCValue result = LPCValueFactory.CreateArray();
		LPCArray entries  = result.AsArray;
		
		LPCValue prop;
		LPCValue entry;
		
		// ([ "level":1, "prop":({ 25, 40*skill_level })
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		
		// The first prop element is a fixed int. The second is either an int or the string "?", so
		// readers of prop must handle both types.
		prop.AsArray.Add(LPCValueFactory.Create(25));
		// Example: skill_level 3 gives 3 * 40 = 120. Zero or a negative skill_level gives "?".
		if (skill_level > 0 )
		{
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
		}else{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}		
		
		// Each entry holds exactly two keys, "level" and "prop".
		entry.AsMapping.Add("level", LPCValueFactory.Create(1) );
		entry.AsMapping.Add("prop", prop );
		
		entries.Add( entry );
		
		
		// ([ "level":6, "prop":({ 520, 30*(skill_level-5) })
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();

		prop.AsArray.Add(LPCValueFactory.Create(520));
		// Example: skill_level 12 gives (12 - 5) * 30 = 210. A skill_level of 5 or less gives "?".
		if (skill_level > 5 )
		{
			prop.AsArray.Add(LPCValueFactory.Create( (skill_level - 5) * 30));
		}else{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}		
		
		entry.AsMapping.Add("level", LPCValueFactory.Create(6) );
		entry.AsMapping.Add("prop", prop );
		
		entries.Add( entry );				
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
        
		// The three five-number entries, at levels 10, 15 and 20, differ only in their last
		// element: 1, 2 and 3.
		prop.AsArray.Add(LPCValueFactory.Create( 4693));
		prop.AsArray.Add(LPCValueFactory.Create( 200));
		prop.AsArray.Add(LPCValueFactory.Create( 22204));
		prop.AsArray.Add(LPCValueFactory.Create( 1));
		prop.AsArray.Add(LPCValueFactory.Create( 1));

		entry.AsMapping.Add("level", LPCValueFactory.Create(10) );
		entry.AsMapping.Add("prop", prop );
		
		// The level 10 entry is not added yet. Only the checks below decide where it goes.
		pending = entry;
		
		// The pending != null test matters for the later checks, which reuse this pattern. Setting
		// pending to null after adding it keeps the same mapping from being added twice.
		if (skill_level < 11 && pending != null)
		{
			// For skill_level 10 or less, the level 10 entry goes right after level 6, so the
			// table up to here is in ascending level order.
			entries.Add( pending );
			pending = null;
		}
		
		// ([ "level":11,"prop":({ 13, 30*(skill_level-10) })
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		
		prop.AsArray.Add(LPCValueFactory.Create(13));
		// Example: skill_level 12 gives (12 - 10) * 30 = 60. A skill_level of 10 or less gives
		// "?".
		if (skill_level > 10 )
		{
			prop.AsArray.Add(LPCValueFactory.Create( (skill_level - 10) * 30));
		}else{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}		
		
		entry.AsMapping.Add("level", LPCValueFactory.Create(11) );
		entry.AsMapping.Add("prop", prop );
		
		// Level 11 is added for every skill_level. It comes after level 10 only when skill_level
		// is 10 or less.
		entries.Add( entry );		
		

		// pending is still non-null here only when skill_level is 11 or more, so this adds the
		// level 10 entry after the level 11 entry for skill levels 11 to 14. For skill_level 15 or
		// more, nothing adds it, and the assignment at the level 15 block replaces it, so it is
		// not in the returned table.
		if (skill_level < 15 && pending != null)
		{
			entries.Add( pending );
			pending = null;
		}
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
        
		// Same five numbers as the level 10 entry, except the last element is 2.
		prop.AsArray.Add(LPCValueFactory.Create( 4693));
		prop.AsArray.Add(LPCValueFactory.Create( 200));
		prop.AsArray.Add(LPCValueFactory.Create( 22204));
		prop.AsArray.Add(LPCValueFactory.Create( 1));
		prop.AsArray.Add(LPCValueFactory.Create( 2));

		entry.AsMapping.Add("level", LPCValueFactory.Create(15) );
		entry.AsMapping.Add("prop", prop );
		
		// This overwrites pending without checking it. Any level 10 entry still held at this point
		// is dropped from the table.
		pending = entry;
		
		if (skill_level < 16 && pending != null)
		{
			// For skill_level 15 or less, level 15 lands here. That is after level 11 for
			// skill_level 15, and after the level 10 entry for skill_level 11 to 14.
			entries.Add( pending );
			pending = null;
		}		
		
		// ([ "level":16,"prop":({ 2795, 30*(skill_level-15) })
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		
		prop.AsArray.Add(LPCValueFactory.Create(2795));
		// Example: skill_level 17 gives (17 - 15) * 30 = 60. At skill_level 15 the level 15 entry
		// is present while this value still shows "?".
		if (skill_level > 15 )
		{
			prop.AsArray.Add(LPCValueFactory.Create( (skill_level - 15) * 30));
		}else{
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		}		
		
		entry.AsMapping.Add("level", LPCValueFactory.Create(16) );
		entry.AsMapping.Add("prop", prop );
		
		// Level 16 is added for every skill_level.
		entries.Add( entry );		
		
		// Only skill_level 16 to 19 reaches this add with pending set, which places level 15 after
		// level 16. For 20 or more, pending still holds level 15 but nothing adds it, so the
		// returned table has no level 15.
		if (skill_level < 20 && pending != null)
		{
			entries.Add( pending );
			pending = null;
		}
		
		
		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
        
		// Level 20 entry, with 3 as its last element.
		prop.AsArray.Add(LPCValueFactory.Create( 4693));
		prop.AsArray.Add(LPCValueFactory.Create( 200));
		prop.AsArray.Add(LPCValueFactory.Create( 22204));
		prop.AsArray.Add(LPCValueFactory.Create( 1));
		prop.AsArray.Add(LPCValueFactory.Create( 3));
		
		entry.AsMapping.Add("level", LPCValueFactory.Create(20) );
		entry.AsMapping.Add("prop", prop );
		
		// Added with no condition, so level 20 is always the last entry in the array.
		entries.Add( entry );

		// Worked orders: skill_level 3 gives levels 1, 6, 10, 11, 15, 16, 20 (seven entries).
		// Skill_level 12 gives 1, 6, 11, 10, 15, 16, 20. Skill_level 17 gives 1, 6, 11, 16, 15, 20
		// with no level 10. Skill_level 25 gives 1, 6, 11, 16, 20 (five entries).
		return result;
	}
}
