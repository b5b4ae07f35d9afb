/*
 * Builds display-ready LPC trees of mappings and arrays for reward packs, skill property tables
 * and cross-war rewards. The five pack builders share static scratch fields (name, rank, need,
 * explain, rewards, item1, item2, desc). Each one overwrites those fields, then appends one
 * mapping to the shared static reward array, so the order of calls sets the order of the packs.
 * They read counters, credits, holder names and myCredit that must already hold current values
 * before they run. The two CALC_ methods keep no state and return a fresh array to the caller.
 */
using UnityEngine;
using System.IO;
using Logic.LPC;

public partial class ScriptM {

	/// <summary>
	/// Appends the second-rank pack to reward. Its description is built in the shared text fields.
	/// It carries a two-entry items array whose ids are 2 and 3.
	/// </summary>
	private static void setRank2Packet()
	{
		Logic.LPC.LPCValue rankPack = Logic.LPC.LPCValueFactory.CreateMapping();
		 
		// The colour tag depends on cnt2: gold "[ffc75a]" when cnt2 is positive, grey "[8e8e8e]"
		// when it is zero or negative. The format string is given the tag and then the count.
		name = string.Format(L.CALC_CREDIT_REWARD_R2_NAME, cnt2 > 0 ? "[ffc75a]" : "[8e8e8e]", cnt2);
		 
		// A zero secondCredit means the rank has no holder to show, so the need line gets the
		// requirement text instead of a holder and credit.
		if (secondCredit == 0)
			rank = L.CALC_CREDIT_REWARD_NEED;
		else
		{
			// When the holder's name equals the current user's name, the self label is shown in
			// place of the name.
			var rankName = secondName == Logic.ME.user.GetName() ? L.CALC_CREDIT_REWARD_SELF : secondName;
			rank = string.Format(L.CALC_CREDIT_REWARD_RANK, rankName, secondCredit);
		}
		 
		// need is the fixed R2 prefix followed by whichever rank text the branch above chose.
		need = L.CALC_CREDIT_REWARD_R2_NEED + rank;
		explain = L.CALC_CREDIT_REWARD_R2_EXPLAIN;
		rewards = L.CALC_CREDIT_REWARD_R2_REWARDS;
		item1 = L.CALC_CREDIT_REWARD_R2_ITEM1;
		item2 = L.CALC_CREDIT_REWARD_R2_ITEM2;

		// Layout: name, need, explain and rewards on consecutive lines, then a blank line before
		// each of the two item lines.
		desc = name + "\n" + need + "\n" + explain + "\n" + rewards + "\n\n" + item1 + "\n\n" + item2; 

		// "flag" is the only key whose value tells this pack apart from the rank3 pack; "type" is
		// "pack" for both. The icon string is passed as a literal.
		rankPack.AsMapping.Add("type", LPCValueFactory.Create("pack"));
		rankPack.AsMapping.Add("icon", LPCValueFactory.Create("40513"));
		rankPack.AsMapping.Add("desc", LPCValueFactory.Create(desc));
		rankPack.AsMapping.Add("flag", LPCValueFactory.Create("rank2"));
		rankPack.AsMapping.Add("name", LPCValueFactory.Create(name));
		rankPack.AsMapping.Add("cnt",  LPCValueFactory.Create(cnt2));
		 
		// Each item mapping carries id, icon, color and desc. The icon is the result of
		// GetExSkillIcon converted to a string, for ex-skill 26 here and 27 in the second entry.
		LPCValue items = LPCValueFactory.CreateArray();
		LPCValue itemValue = LPCValueFactory.CreateMapping();
		itemValue.AsMapping.Add("id", LPCValueFactory.Create(2));
		itemValue.AsMapping.Add("icon", LPCValueFactory.Create(Logic.SkillM.GetExSkillIcon(26).ToString()));
		itemValue.AsMapping.Add("color", LPCValueFactory.Create("[ffc75a]"));
		itemValue.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CREDIT_REWARD_R2_ITEM1_NAME));
		items.AsArray.Add(itemValue);
		// itemValue is pointed at a new mapping before the second entry is filled, so the first
		// entry, already added to items, is left unchanged.
		itemValue = LPCValueFactory.CreateMapping();
		itemValue.AsMapping.Add("id", LPCValueFactory.Create(3));
		itemValue.AsMapping.Add("icon", LPCValueFactory.Create(Logic.SkillM.GetExSkillIcon(27).ToString()));
		itemValue.AsMapping.Add("color", LPCValueFactory.Create("[ffc75a]"));
		itemValue.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CREDIT_REWARD_R2_ITEM2_NAME));
		items.AsArray.Add(itemValue);
		rankPack.AsMapping.Add("items", items);
		
		// Nothing checks for an existing rank2 entry, so calling this twice appends two packs.
		reward.AsArray.Add(rankPack);
	}

	/// <summary>
	/// Same build as setRank2Packet but driven by cnt3, thirdCredit and thirdName. Its flag is
	/// "rank3", and its items have ids 4 and 5 with icons from ex-skills 28 and 29.
	/// </summary>
	private static void setRank3Packet()
	{
		Logic.LPC.LPCValue rankPack = Logic.LPC.LPCValueFactory.CreateMapping();
		 
		name = string.Format(L.CALC_CREDIT_REWARD_R3_NAME, cnt3 > 0 ? "[ffc75a]" : "[8e8e8e]", cnt3);
		 
		// A zero thirdCredit shows the requirement text in place of a holder and credit.
		if (thirdCredit == 0)
			rank = L.CALC_CREDIT_REWARD_NEED;
		else
		{
			// The current user's own name is replaced by the self label, as in the rank-2 pack.
			var rankName = thirdName == Logic.ME.user.GetName() ? L.CALC_CREDIT_REWARD_SELF : thirdName;
			rank = string.Format(L.CALC_CREDIT_REWARD_RANK, rankName, thirdCredit);
		}
		 
		need = L.CALC_CREDIT_REWARD_R3_NEED + rank;
		explain = L.CALC_CREDIT_REWARD_R3_EXPLAIN;
		rewards = L.CALC_CREDIT_REWARD_R3_REWARDS;
		item1 = L.CALC_CREDIT_REWARD_R3_ITEM1;
		item2 = L.CALC_CREDIT_REWARD_R3_ITEM2;
		
		// Same line layout as the rank-2 description, with two item lines.
		desc = name + "\n" + need + "\n" + explain + "\n" + rewards + "\n\n" + item1 + "\n\n" + item2; 

		rankPack.AsMapping.Add("type", LPCValueFactory.Create("pack"));
		rankPack.AsMapping.Add("icon", LPCValueFactory.Create("40513"));
		rankPack.AsMapping.Add("desc", LPCValueFactory.Create(desc));
		rankPack.AsMapping.Add("flag", LPCValueFactory.Create("rank3"));
		rankPack.AsMapping.Add("name", LPCValueFactory.Create(name));
		rankPack.AsMapping.Add("cnt",  LPCValueFactory.Create(cnt3));
		 
		// Unlike the amount packs, rank packs attach an items array.
		LPCValue items = LPCValueFactory.CreateArray();
		LPCValue itemValue = LPCValueFactory.CreateMapping();
		itemValue.AsMapping.Add("id", LPCValueFactory.Create(4));
		itemValue.AsMapping.Add("icon", LPCValueFactory.Create(Logic.SkillM.GetExSkillIcon(28).ToString()));
		itemValue.AsMapping.Add("color", LPCValueFactory.Create("[ffc75a]"));
		itemValue.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CREDIT_REWARD_R3_ITEM1_NAME));
		items.AsArray.Add(itemValue);
		itemValue = LPCValueFactory.CreateMapping();
		itemValue.AsMapping.Add("id", LPCValueFactory.Create(5));
		itemValue.AsMapping.Add("icon", LPCValueFactory.Create(Logic.SkillM.GetExSkillIcon(29).ToString()));
		itemValue.AsMapping.Add("color", LPCValueFactory.Create("[ffc75a]"));
		itemValue.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CREDIT_REWARD_R3_ITEM2_NAME));
		items.AsArray.Add(itemValue);
		rankPack.AsMapping.Add("items", items);
		
		// The pack is appended after any packs already in reward.
		reward.AsArray.Add(rankPack);
	}	

	/// <summary>
	/// Appends the c1000 bonus pack. It is type "bonus", has no items key, and its description has
	/// a single item line.
	/// </summary>
	private static void setC1000Packet()
	{
		Logic.LPC.LPCValue amountPack = Logic.LPC.LPCValueFactory.CreateMapping();
		 
	 // Gold tag when cnt4 is positive, grey otherwise.
	 name = string.Format(L.CALC_CREDIT_REWARD_C1000_NAME, cnt4 > 0 ? "[ffc75a]" : "[8e8e8e]", cnt4);
	    
	    // The need line is always formatted with myCredit; no threshold is compared here, and the
	    // format string decides how the value is shown.
	    need = string.Format(L.CALC_CREDIT_REWARD_C1000_NEED, myCredit);
	    explain = L.CALC_CREDIT_REWARD_C1000_EXPLAIN;
	    rewards = L.CALC_CREDIT_REWARD_C1000_REWARDS;
	    item1 = L.CALC_CREDIT_REWARD_C1000_ITEM1;
	    
	    desc = name + "\n" + need + "\n" + explain + "\n" + rewards + "\n\n" + item1; 

		// Bonus packs share one icon; the flag value "c1000" is what distinguishes this entry.
		amountPack.AsMapping.Add("type", LPCValueFactory.Create("bonus"));
		amountPack.AsMapping.Add("icon", LPCValueFactory.Create("40720"));
		amountPack.AsMapping.Add("desc", LPCValueFactory.Create(desc));
		amountPack.AsMapping.Add("flag", LPCValueFactory.Create("c1000"));
		amountPack.AsMapping.Add("name", LPCValueFactory.Create(name));
		amountPack.AsMapping.Add("cnt",  LPCValueFactory.Create(cnt4));

		reward.AsArray.Add(amountPack);
	}

	/// <summary>
	/// Same build as setC1000Packet, driven by cnt5 and flagged "c500".
	/// </summary>
	private static void setC500Packet()
	{
		Logic.LPC.LPCValue amountPack = Logic.LPC.LPCValueFactory.CreateMapping();
		 
	 name = string.Format(L.CALC_CREDIT_REWARD_C500_NAME, cnt5 > 0 ? "[ffc75a]" : "[8e8e8e]", cnt5);
	    
	    // myCredit is formatted into the need line with no check against any amount.
	    need = string.Format(L.CALC_CREDIT_REWARD_C500_NEED, myCredit);
	    explain = L.CALC_CREDIT_REWARD_C500_EXPLAIN;
	    rewards = L.CALC_CREDIT_REWARD_C500_REWARDS;
	    item1 = L.CALC_CREDIT_REWARD_C500_ITEM1;
	    
	    desc = name + "\n" + need + "\n" + explain + "\n" + rewards + "\n\n" + item1; 

		amountPack.AsMapping.Add("type", LPCValueFactory.Create("bonus"));
		amountPack.AsMapping.Add("icon", LPCValueFactory.Create("40720"));
		amountPack.AsMapping.Add("desc", LPCValueFactory.Create(desc));
		amountPack.AsMapping.Add("flag", LPCValueFactory.Create("c500"));
		amountPack.AsMapping.Add("name", LPCValueFactory.Create(name));
		amountPack.AsMapping.Add("cnt",  LPCValueFactory.Create(cnt5));

		reward.AsArray.Add(amountPack);
	}
	
	/// <summary>
	/// Same build as setC1000Packet, driven by cnt6 and flagged "c100".
	/// </summary>
	private static void setC100Packet()
	{
		Logic.LPC.LPCValue amountPack = Logic.LPC.LPCValueFactory.CreateMapping();
		 
	 name = string.Format(L.CALC_CREDIT_REWARD_C100_NAME, cnt6 > 0 ? "[ffc75a]" : "[8e8e8e]", cnt6);
	    
	    // The need text again embeds myCredit.
	    need = string.Format(L.CALC_CREDIT_REWARD_C100_NEED, myCredit) ;
	    explain = L.CALC_CREDIT_REWARD_C100_EXPLAIN;
	    rewards = L.CALC_CREDIT_REWARD_C100_REWARDS;
	    item1 = L.CALC_CREDIT_REWARD_C100_ITEM1;
	    
	    desc = name + "\n" + need + "\n" + explain + "\n" + rewards + "\n\n" + item1;

		amountPack.AsMapping.Add("type", LPCValueFactory.Create("bonus"));
		amountPack.AsMapping.Add("icon", LPCValueFactory.Create("40720"));
		amountPack.AsMapping.Add("desc", LPCValueFactory.Create(desc));
		amountPack.AsMapping.Add("flag", LPCValueFactory.Create("c100"));
		amountPack.AsMapping.Add("name", LPCValueFactory.Create(name));
		amountPack.AsMapping.Add("cnt",  LPCValueFactory.Create(cnt6));

		// Calling the three amount builders appends their packs in call order after any rank packs
		// already in reward.
		reward.AsArray.Add(amountPack);
	}

	/// <summary>
	/// Returns an array of {level, prop} mappings. Scaling entries at levels 1, 6, 11, 16, 21, 26
	/// and 31 hold a code and a value, or "?" while skill_level has not passed that level's
	/// threshold. Fixed five-element entries at levels 10 to 35 are staged in tmp_prop so their
	/// position depends on skill_level. A fixed entry at level L goes before the L+1 entry when
	/// skill_level &lt; L+1, and after it when skill_level is from L+1 up to L+4. When skill_level
	/// is L+5 or more, it is never added.
	/// </summary>
	private static object CALC_CRIME_PUNISHMENT_ANGEL_PROP(int skill_level)
	{
		// tmp_prop holds at most one staged fixed entry. Assigning the next fixed entry over it
		// discards one that was not added.
		Logic.LPC.LPCValue tmp_prop = null;
		
		Logic.LPC.LPCValue props = Logic.LPC.LPCValueFactory.CreateArray();

		Logic.LPC.LPCValue single_prop;
		Logic.LPC.LPCValue p;

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(25));
		// Level-1 value is skill_level * 60, for example 12 gives 720. At 0 or below it shows "?".
		if (skill_level > 0)
			single_prop.AsArray.Add(LPCValueFactory.Create(skill_level * 60));
		else
			single_prop.AsArray.Add(LPCValueFactory.Create("?"));

		p.AsMapping.Add("level", LPCValueFactory.Create(1));
		p.AsMapping.Add("prop", single_prop);
		props.AsArray.Add(p);
		
		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(4715));
		// Later scaling entries use (skill_level minus threshold) * 30. For example, skill_level
		// 12 gives (12 - 5) * 30 = 210 here.
		if (skill_level > 5)
			single_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
		else
			single_prop.AsArray.Add(LPCValueFactory.Create("?"));

		p.AsMapping.Add("level", LPCValueFactory.Create(6));
		p.AsMapping.Add("prop", single_prop);
		props.AsArray.Add(p);
		
		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(4693));
		single_prop.AsArray.Add(LPCValueFactory.Create(200));
		single_prop.AsArray.Add(LPCValueFactory.Create(22156));
		single_prop.AsArray.Add(LPCValueFactory.Create(1));
		single_prop.AsArray.Add(LPCValueFactory.Create(1));

		p.AsMapping.Add("level", LPCValueFactory.Create(10));
		p.AsMapping.Add("prop", single_prop);
		// Staged instead of added so that its place in the list can be decided after the level-11
		// check.
		tmp_prop = p;

		// Below 11 the fixed entry stays in level order, before the level-11 entry.
		if (skill_level < 11 && tmp_prop != null)
		{
			props.AsArray.Add(tmp_prop);
			tmp_prop = null;
		}

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(2865));
		if (skill_level > 10)
			single_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
		else
			single_prop.AsArray.Add(LPCValueFactory.Create("?"));
		
		p.AsMapping.Add("level", LPCValueFactory.Create(11));
		p.AsMapping.Add("prop", single_prop);
		props.AsArray.Add(p);

		// Between 11 and 14 it is added after the level-11 entry. For example, skill_level 12
		// yields levels 1, 6, 11, 10, 15, 16 and onward. At 15 or more, tmp_prop is still set when
		// it is overwritten below, so the level-10 entry is dropped.
		if (skill_level < 15 && tmp_prop != null)
		{
			props.AsArray.Add(tmp_prop);
			tmp_prop = null;
		}

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(4693));
		single_prop.AsArray.Add(LPCValueFactory.Create(200));
		single_prop.AsArray.Add(LPCValueFactory.Create(22156));
		single_prop.AsArray.Add(LPCValueFactory.Create(1));
		single_prop.AsArray.Add(LPCValueFactory.Create(2));

		p.AsMapping.Add("level", LPCValueFactory.Create(15));
		p.AsMapping.Add("prop", single_prop);
		// The only difference among the fixed entries is their last element, which runs from 1 at
		// level 10 to 6 at level 35.
		tmp_prop = p;

		// Same rule for the level-15 entry: before level 16 below 16, after it from 16 to 19,
		// dropped from 20 up.
		if (skill_level < 16 && tmp_prop != null)
		{
			props.AsArray.Add(tmp_prop);
			tmp_prop = null;
		}

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(2866));
		if (skill_level > 15)
			single_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
		else
			single_prop.AsArray.Add(LPCValueFactory.Create("?"));
		
		p.AsMapping.Add("level", LPCValueFactory.Create(16));
		p.AsMapping.Add("prop", single_prop);
		props.AsArray.Add(p);

		// For example, skill_level 17 gives [2866, 60] for level 16 and then the level-15 entry.
		if (skill_level < 20 && tmp_prop != null)
		{
			props.AsArray.Add(tmp_prop);
			tmp_prop = null;
		}

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(4693));
		single_prop.AsArray.Add(LPCValueFactory.Create(200));
		single_prop.AsArray.Add(LPCValueFactory.Create(22156));
		single_prop.AsArray.Add(LPCValueFactory.Create(1));
		single_prop.AsArray.Add(LPCValueFactory.Create(3));

		p.AsMapping.Add("level", LPCValueFactory.Create(20));
		p.AsMapping.Add("prop", single_prop);
		tmp_prop = p;

		if (skill_level < 21 && tmp_prop != null)
		{
			props.AsArray.Add(tmp_prop);
			tmp_prop = null;
		}

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(520));
		if (skill_level > 20)
			single_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
		else
			single_prop.AsArray.Add(LPCValueFactory.Create("?"));
		
		p.AsMapping.Add("level", LPCValueFactory.Create(21));
		p.AsMapping.Add("prop", single_prop);
		props.AsArray.Add(p);

		// The level-20 entry lands after level 21 for skill_level 21 to 24.
		if (skill_level < 25 && tmp_prop != null)
		{
			props.AsArray.Add(tmp_prop);
			tmp_prop = null;
		}

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(4693));
		single_prop.AsArray.Add(LPCValueFactory.Create(200));
		single_prop.AsArray.Add(LPCValueFactory.Create(22156));
		single_prop.AsArray.Add(LPCValueFactory.Create(1));
		single_prop.AsArray.Add(LPCValueFactory.Create(4));

		p.AsMapping.Add("level", LPCValueFactory.Create(25));
		p.AsMapping.Add("prop", single_prop);
		tmp_prop = p;

		if (skill_level < 26 && tmp_prop != null)
		{
			props.AsArray.Add(tmp_prop);
			tmp_prop = null;
		}

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(2795));
		if (skill_level > 25)
			single_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 30));
		else
			single_prop.AsArray.Add(LPCValueFactory.Create("?"));
		
		p.AsMapping.Add("level", LPCValueFactory.Create(26));
		p.AsMapping.Add("prop", single_prop);
		props.AsArray.Add(p);

		// The level-25 entry lands after level 26 for skill_level 26 to 29.
		if (skill_level < 30 && tmp_prop != null)
		{
			props.AsArray.Add(tmp_prop);
			tmp_prop = null;
		}

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(4693));
		single_prop.AsArray.Add(LPCValueFactory.Create(200));
		single_prop.AsArray.Add(LPCValueFactory.Create(22156));
		single_prop.AsArray.Add(LPCValueFactory.Create(1));
		single_prop.AsArray.Add(LPCValueFactory.Create(5));

		p.AsMapping.Add("level", LPCValueFactory.Create(30));
		p.AsMapping.Add("prop", single_prop);
		tmp_prop = p;

		if (skill_level < 31 && tmp_prop != null)
		{
			props.AsArray.Add(tmp_prop);
			tmp_prop = null;
		}

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(527));
		if (skill_level > 30)
			single_prop.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 100));
		else
			single_prop.AsArray.Add(LPCValueFactory.Create("?"));
		
		p.AsMapping.Add("level", LPCValueFactory.Create(31));
		p.AsMapping.Add("prop", single_prop);
		props.AsArray.Add(p);

		// At skill_level 35 or more this check fails and no later step adds tmp_prop, so the
		// level-30 entry is left out.
		if (skill_level < 35 && tmp_prop != null)
		{
			props.AsArray.Add(tmp_prop);
			tmp_prop = null;
		}

		single_prop = Logic.LPC.LPCValueFactory.CreateArray();
		p = Logic.LPC.LPCValueFactory.CreateMapping();
		single_prop.AsArray.Add(LPCValueFactory.Create(4693));
		single_prop.AsArray.Add(LPCValueFactory.Create(200));
		single_prop.AsArray.Add(LPCValueFactory.Create(22156));
		single_prop.AsArray.Add(LPCValueFactory.Create(1));
		single_prop.AsArray.Add(LPCValueFactory.Create(6));

		p.AsMapping.Add("level", LPCValueFactory.Create(35));
		p.AsMapping.Add("prop", single_prop);
		// The level-35 entry bypasses staging and is always appended last, whatever skill_level
		// is.
		props.AsArray.Add(p);
	
		// The return type is object, so callers need a cast to use the LPCValue array.
		return props;
	}

	/**
	 * 
	 * Calculate cross_war rewards
	 */
	private static object CALC_CROSSWAR_DESC(bool isFinal, bool isHigh)
	{
		// Always returns exactly three "item" mappings. The first is the last-champion entry,
		// followed by a tournament_1 and a tournament_2 entry whose texts depend on the flags.
		Logic.LPC.LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue tmp;
		
		tmp = Logic.LPC.LPCValueFactory.CreateMapping();
		tmp.AsMapping.Add("type", LPCValueFactory.Create("item"));
		tmp.AsMapping.Add("icon", LPCValueFactory.Create("40753"));
		// The first entry's text comes from CrossWarM at call time.
		tmp.AsMapping.Add("desc", LPCValueFactory.Create(Logic.CrossWarM.GetLastChampionDesc()));

		ret.AsArray.Add(tmp);

		// Text choice: final and high gives 5 then 7, final and not high gives 6 then 7, not final
		// and high gives 1 then 3, and neither gives 2 then 4.
		if (isFinal)
		{
			// In the final case isHigh only changes the tournament_1 text; the tournament_2 text
			// after the if/else is always DESC_7.
			if (isHigh)
			{
				tmp = Logic.LPC.LPCValueFactory.CreateMapping();
				tmp.AsMapping.Add("type", LPCValueFactory.Create("item"));
				tmp.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
				tmp.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CROSSWAR_DESC_5));

				ret.AsArray.Add(tmp);
			}
			else
			{
				tmp = Logic.LPC.LPCValueFactory.CreateMapping();
				tmp.AsMapping.Add("type", LPCValueFactory.Create("item"));
				tmp.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
				tmp.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CROSSWAR_DESC_6));

				ret.AsArray.Add(tmp);
			}

			tmp = Logic.LPC.LPCValueFactory.CreateMapping();
			tmp.AsMapping.Add("type", LPCValueFactory.Create("item"));
			tmp.AsMapping.Add("icon", LPCValueFactory.Create("tournament_2"));
			tmp.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CROSSWAR_DESC_7));

			ret.AsArray.Add(tmp);
		}
		else if (isHigh)
		{
			tmp = Logic.LPC.LPCValueFactory.CreateMapping();
			tmp.AsMapping.Add("type", LPCValueFactory.Create("item"));
			tmp.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
			tmp.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CROSSWAR_DESC_1));
			ret.AsArray.Add(tmp);

			tmp = Logic.LPC.LPCValueFactory.CreateMapping();
			tmp.AsMapping.Add("type", LPCValueFactory.Create("item"));
			tmp.AsMapping.Add("icon", LPCValueFactory.Create("tournament_2"));
			tmp.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CROSSWAR_DESC_3));
			ret.AsArray.Add(tmp);
		}
		else
		{
			tmp = Logic.LPC.LPCValueFactory.CreateMapping();
			tmp.AsMapping.Add("type", LPCValueFactory.Create("item"));
			tmp.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
			tmp.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CROSSWAR_DESC_2));
			ret.AsArray.Add(tmp);

			tmp = Logic.LPC.LPCValueFactory.CreateMapping();
			tmp.AsMapping.Add("type", LPCValueFactory.Create("item"));
			tmp.AsMapping.Add("icon", LPCValueFactory.Create("tournament_2"));
			tmp.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_CROSSWAR_DESC_4));
			ret.AsArray.Add(tmp);
		}

		// The order is fixed as the champion entry, then tournament_1, then tournament_2.
		return ret;
	}	
}
