public partial class ScriptM{
	//param: step 1,2,3
	private static object CALC_GEM_INVEST_REWARD(int step){
		// Builds the reward list for one investment step as an array of mappings, each with id,
		// type, icon and desc keys. The step is turned into an index of 0..2 into the
		// three-element arrays below. Any step outside 1..3 throws an IndexOutOfRangeException at
		// the first costs[step - 1] lookup, before anything is returned.
		Logic.LPC.LPCValue results=Logic.LPC.LPCValueFactory.CreateArray();
		string desc = string.Empty;
		// Copies the three BUY_DEMON_STATUE prices so that steps 1, 2 and 3 read index 0, 1 and 2.
		// The chosen price is formatted into the first entry's text.
		int[] costs = {COST.BUY_DEMON_STATUE[0], COST.BUY_DEMON_STATUE[1], COST.BUY_DEMON_STATUE[2]};
		desc += "[ffc75a]" + L.CALC_GEM_INVEST_REWARD_1;
		desc += L.CALC_GEM_INVEST_REWARD_2;
		desc += "\n";
		// The format string comes from L and holds the placeholder; only one argument, the step's
		// price, is passed into it.
		desc += string.Format("[ffc75a]" + L.CALC_GEM_INVEST_REWARD_3,     costs[step - 1]);
		desc += "[ffc75a]" + L.CALC_GEM_INVEST_REWARD_4;
		
		// First entry, with type "monster" and id 0, carries the price text. The entries below use
		// the same key layout, so the consumer can read them all the same way.
		Logic.LPC.LPCValue mapping = Logic.LPC.LPCValueFactory.CreateMapping();
		mapping.AsMapping.Add("id", Logic.LPC.LPCValueFactory.Create(0));
		mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("monster"));
		mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("60022"));
		mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
		// Entries are appended in a fixed order: price, first payout, second payout, then one step
		// item.
		results.AsArray.Add(mapping);
		
		desc = string.Empty;
		// The per-day amount is the step price split over 30 days with integer division, so any
		// remainder is lost. For example, a price of 100 gives 3 per day, which is 90 over the
		// full 30 days.
		int[] dailyAmounts = {COST.BUY_DEMON_STATUE[0]/30, COST.BUY_DEMON_STATUE[1]/30, COST.BUY_DEMON_STATUE[2]/30};
		// The first argument selects which payout kind is counted (1 here, 2 for the next entry),
		// and the second is the zero-based step. The returned day count drives the remaining-days
		// text.
		int days = Logic.ActivityM.GetGemInvestDays(1, step - 1);
		desc += "[ffc75a]" + L.CALC_GEM_INVEST_REWARD_5;
		desc += L.CALC_GEM_INVEST_REWARD_6;
		desc += "\n";
		// Two arguments are passed: the step's daily amount and the time value ActivityM reports
		// for that step.
		desc += string.Format("[ffc75a]" + L.CALC_GEM_INVEST_REWARD_7, dailyAmounts[step - 1], Logic.ActivityM.GetGemTime(step - 1));
		desc += "[ffc75a]" + L.CALC_GEM_INVEST_REWARD_8;
		
		// The remaining-payout line is shown only while the investment is not finished and fewer
		// than 30 days have been counted. Otherwise the entry ends after the fixed text. With days
		// = 12 and a daily amount of 100, the line shows 18 days and 1800 remaining.
		if(! Logic.ActivityM.IsInvestFinished() && days < 30){
			string desc2 = string.Empty;
			// desc2 is the suffix for this payout. When IsGetInvestRebate(1) reports true, it gets
			// a different bracketed prefix plus text 9; otherwise it is text 10 with no prefix.
			if(Logic.ActivityM.IsGetInvestRebate(1)){
				desc2 = "[8e8e8e]"+L.CALC_GEM_INVEST_REWARD_9 ;
			}else{
				desc2 = L.CALC_GEM_INVEST_REWARD_10;
			}
			
			// Three arguments are passed: remaining days, remaining amount (daily amount times
			// remaining days), and the suffix chosen above.
			desc += string.Format("[ffc75a]" + L.CALC_GEM_INVEST_REWARD_11, 30 - days, dailyAmounts[step - 1] * (30 - days), desc2);
		}
		
		// A fresh mapping is created so that the entry already appended to results is left as it
		// is.
		mapping = Logic.LPC.LPCValueFactory.CreateMapping();
		mapping.AsMapping.Add("id", Logic.LPC.LPCValueFactory.Create(0));
		mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("monster"));
		mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("bind_gem"));
		mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
		results.AsArray.Add(mapping);
		
		desc = string.Empty;
		int[] dailyAmounts2 = {COST.BUY_DEMON_STATUE[0]/30, COST.BUY_DEMON_STATUE[1]/30, COST.BUY_DEMON_STATUE[2]/30};
		// Same day-count call as the first payout but with kind 2, so this entry's remaining days
		// are tracked separately from the first.
		int days2 = Logic.ActivityM.GetGemInvestDays(2, step - 1);
		desc += "[ffc75a]" + L.CALC_GEM_INVEST_REWARD_12;
		desc += L.CALC_GEM_INVEST_REWARD_13;
		// The time argument comes from GetRepTime here, where the first payout uses GetGemTime.
		desc += string.Format("[ffc75a]" + L.CALC_GEM_INVEST_REWARD_7, dailyAmounts[step - 1], Logic.ActivityM.GetRepTime(step - 1));
		desc += "[ffc75a]" + L.CALC_GEM_INVEST_REWARD_8;
		// Same gate as the first payout, but it tests days2 and asks about rebate kind 2.
		if(! Logic.ActivityM.IsInvestFinished() && days2 < 30 ){
			string desc2 = string.Empty;
			if(Logic.ActivityM.IsGetInvestRebate(2)){
				desc2 = "[8e8e8e]"+L.CALC_GEM_INVEST_REWARD_9 ;
			}else{
				desc2 = L.CALC_GEM_INVEST_REWARD_10;
			}
			
			// dailyAmounts2 holds the same per-day values as dailyAmounts. The remaining-amount arithmetic
			// matches the kind-1 entry, with days2.
			desc += string.Format("[ffc75a]"+L.CALC_GEM_INVEST_REWARD_38, 30 - days2, dailyAmounts2[step - 1] * (30 - days2), desc2);
		}
		
		mapping = Logic.LPC.LPCValueFactory.CreateMapping();
		mapping.AsMapping.Add("id", Logic.LPC.LPCValueFactory.Create(0));
		mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("monster"));
		mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("rep"));
		mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
		results.AsArray.Add(mapping);
		
		
		
		// The conditions <= 1, == 2 and >= 3 are disjoint and together cover steps 1..3. So
		// exactly one item block below is appended, and every call that gets this far returns four
		// entries.
		if(step <= 1){
			desc = string.Empty;
			// A "\n" follows every line except the last, so the text has no trailing newline.
			desc += "[46bfb8]"+L.CALC_GEM_INVEST_REWARD_14+"\n";
			desc += "[d9d9d9]"+L.CALC_GEM_INVEST_REWARD_15+"\n";
			desc += "[d9d9d9]"+L.CALC_GEM_INVEST_REWARD_16+"\n";
			desc += "[46bfb8]"+L.CALC_GEM_INVEST_REWARD_17+"\n";
			desc += "[46bfb8]"+L.CALC_GEM_INVEST_REWARD_18+"\n";
			desc += "[46bfb8]"+L.CALC_GEM_INVEST_REWARD_19+"\n";
			desc += "[46bfb8]"+L.CALC_GEM_INVEST_REWARD_20;
			
			// Item entries use type "item" and add a "color" key that the three monster entries
			// lack.
			mapping = Logic.LPC.LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("id", Logic.LPC.LPCValueFactory.Create(0));
			mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
			mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("invest_gremory"));
			mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
			mapping.AsMapping.Add("color",Logic.LPC.LPCValueFactory.Create("蓝"));
			results.AsArray.Add(mapping);
		}
		
		// Step-2 item entry is built the same way, from ten lines of L text.
		if(step == 2){
			desc = string.Empty;
			desc += "[e4751b]"+L.CALC_GEM_INVEST_REWARD_21+"\n";
			desc += "[d9d9d9]"+L.CALC_GEM_INVEST_REWARD_22+"\n";
			desc += "[d9d9d9]"+L.CALC_GEM_INVEST_REWARD_23+"\n";
			desc += "[d9d9d9]"+L.CALC_GEM_INVEST_REWARD_24+"\n";
			desc += "[e4751b]"+L.CALC_GEM_INVEST_REWARD_25+"\n";
			desc += "[e4751b]"+L.CALC_GEM_INVEST_REWARD_26+"\n";
			desc += "[e4751b]"+L.CALC_GEM_INVEST_REWARD_27+"\n";
			desc += "[e4751b]"+L.CALC_GEM_INVEST_REWARD_28+"\n";
			desc += "[e4751b]"+L.CALC_GEM_INVEST_REWARD_29+"\n";
			desc += "[e4751b]"+L.CALC_GEM_INVEST_REWARD_30;
			
			mapping = Logic.LPC.LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("id", Logic.LPC.LPCValueFactory.Create(0));
			mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
			mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("invest_sword"));
			mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
			mapping.AsMapping.Add("color",Logic.LPC.LPCValueFactory.Create("暗金"));
			results.AsArray.Add(mapping);
		}
		
		// Step-3 entry. Steps above 3 would also match this test, but they never reach it because
		// the array lookups earlier have already failed.
		if(step >= 3){
			desc = string.Empty;
			desc += "[ffc75a]"+L.CALC_GEM_INVEST_REWARD_31+"\n";
			desc += "[d9d9d9]"+L.CALC_GEM_INVEST_REWARD_32+"\n";
			desc += "[d9d9d9]"+L.CALC_GEM_INVEST_REWARD_33+"\n";
			desc += "[ffc75a]"+L.CALC_GEM_INVEST_REWARD_34+"\n";
			desc += "[ffc75a]"+L.CALC_GEM_INVEST_REWARD_35+"\n";
			desc += "[ffc75a]"+L.CALC_GEM_INVEST_REWARD_36+"\n";
			desc += "[ffc75a]"+L.CALC_GEM_INVEST_REWARD_37;
			
			mapping = Logic.LPC.LPCValueFactory.CreateMapping();
			mapping.AsMapping.Add("id", Logic.LPC.LPCValueFactory.Create(0));
			mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
			mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("invest_angle"));
			mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
			mapping.AsMapping.Add("color",Logic.LPC.LPCValueFactory.Create("黄"));
			results.AsArray.Add(mapping);
		}
		
		// The LPCValue array is returned as object, so callers must cast it back.
		return results;
	}
	
	/// <summary>
	/// Builds a fixed shop list of six item entries. Nothing depends on input or state, so each
	/// call returns a new array with identical content.
	/// </summary>
	private static object CALC_GEM_SHOP(){
		Logic.LPC.LPCValue results=Logic.LPC.LPCValueFactory.CreateArray();
		
		Logic.LPC.LPCValue mapping = Logic.LPC.LPCValueFactory.CreateMapping();
		// string.Format with an empty format returns an empty string, so every desc in this list
		// is empty.
		string desc = string.Format(string.Empty);
		mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
		mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("40745"));
		// Price is stored as an integer, while count holds the same number as a string, so the two
		// must be kept in step by hand when a row is changed. Unlike the invest entries, these
		// mappings have no "id" key.
		mapping.AsMapping.Add("price", Logic.LPC.LPCValueFactory.Create(100));
		mapping.AsMapping.Add("count", Logic.LPC.LPCValueFactory.Create("100"));
		mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
		results.AsArray.Add(mapping);
		
		mapping = Logic.LPC.LPCValueFactory.CreateMapping();
		desc = string.Format(string.Empty);
		mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
		mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("40776"));
		mapping.AsMapping.Add("price", Logic.LPC.LPCValueFactory.Create(500));
		mapping.AsMapping.Add("count", Logic.LPC.LPCValueFactory.Create("500"));
		mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
		results.AsArray.Add(mapping);
		
		mapping = Logic.LPC.LPCValueFactory.CreateMapping();
		desc = string.Format(string.Empty);
		mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
		mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("40516"));
		mapping.AsMapping.Add("price", Logic.LPC.LPCValueFactory.Create(1000));
		mapping.AsMapping.Add("count", Logic.LPC.LPCValueFactory.Create("1000"));
		mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
		results.AsArray.Add(mapping);
		
		mapping = Logic.LPC.LPCValueFactory.CreateMapping();
		desc = string.Format(string.Empty);
		mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
		mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("60022"));
		mapping.AsMapping.Add("price", Logic.LPC.LPCValueFactory.Create(5000));
		mapping.AsMapping.Add("count", Logic.LPC.LPCValueFactory.Create("5000"));
		mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
		results.AsArray.Add(mapping);
		
		mapping = Logic.LPC.LPCValueFactory.CreateMapping();
		desc = string.Format(string.Empty);
		mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
		mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("40517"));
		mapping.AsMapping.Add("price", Logic.LPC.LPCValueFactory.Create(10000));
		mapping.AsMapping.Add("count", Logic.LPC.LPCValueFactory.Create("10000"));
		mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
		results.AsArray.Add(mapping);
		
		mapping = Logic.LPC.LPCValueFactory.CreateMapping();
		desc = string.Format(string.Empty);
		mapping.AsMapping.Add("type", Logic.LPC.LPCValueFactory.Create("item"));
		mapping.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create("60021"));
		mapping.AsMapping.Add("price", Logic.LPC.LPCValueFactory.Create(20000));
		mapping.AsMapping.Add("count", Logic.LPC.LPCValueFactory.Create("20000"));
		mapping.AsMapping.Add("desc",Logic.LPC.LPCValueFactory.Create(desc));
		results.AsArray.Add(mapping);
		
		return results ;
	}
	
	//refer to /fighter/cardskill/ghost_dragon_special
	private static object CALC_GHOST_DRAGON_PROP(int skill_level){
		// Builds this skill's tier list as an array of mappings, each holding a "level" threshold
		// and a "prop" array made of a property code followed by its values. Stat tiers at levels
		// 1, 6, 11, 16, 21 and 26 get a value scaled by the levels gained past the threshold, or
		// "?" if the skill has not reached it yet. Fixed tiers at 10, 15, 20, 25 and 30 share one
		// five-value prop, differing only in its last value. They pass through mapping so that, of
		// the tiers already reached, only the latest is shown, placed after the next stat tier.
		Logic.LPC.LPCValue mapping = null;
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCArray result_array = result.AsArray;
		Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2775)); //COMBAT/MOD/BATTLE2
		// Level-1 tier: skill level 3 gives 3 * 40 = 120. Zero or negative levels show "?".
		if(skill_level > 0)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 40));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
			
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(13)); //COMBAT/MOD/BLOCK2
		// The value is offset by 5 so it starts counting at level 6: skill 8 gives (8 - 5) * 30 =
		// 90.
		if(skill_level > 5)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 30));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
			
			
			
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22196)); //鬼灵BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同阵营
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
		current_map.AsMapping.Add("prop", prop);
		// Below skill 11, the level-10 tier is added in order. Otherwise it is held in mapping and
		// appended after the level-11 tier only while the skill is below 15. From 15 up, mapping
		// is overwritten by the level-15 tier first, so the level-10 tier is left out. For skill
		// 12 the order is 1, 6, 11, 10, 15, and so on.
		mapping = current_map;
		if(skill_level < 11 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(520)); //COMBAT/MOD/DROPRATE
		if(skill_level > 10)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 30));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		// The mapping != null test stops a tier that was already added in place from being added a
		// second time, because every in-place add resets mapping to null.
		if(skill_level < 15 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22196)); //鬼灵BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2)); //幻化相同阵营
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
		current_map.AsMapping.Add("prop", prop);
		// Same hold-or-add rule one step higher. Below 16 the tier appears in order; for 16..19 it
		// comes after the level-16 tier; from 20 up it is replaced by the level-20 tier.
		mapping = current_map;
		if(skill_level < 16 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2996)); //COMBAT/MOD/FABAO_SCALE
		// Skill 18 gives (18 - 15) * 30 = 90.
		if(skill_level > 15)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 15) * 30));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		if(skill_level < 20 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22196)); //鬼灵BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3)); //幻化相同阵营
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
		current_map.AsMapping.Add("prop", prop);
		mapping = current_map;
		if(skill_level < 21 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}

		
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(26)); //COMBAT/MOD/AP
		// The multiplier here is 40 rather than 30: skill 23 gives (23 - 20) * 40 = 120.
		if(skill_level > 20)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 20) * 40));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		if(skill_level < 25 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22196)); //鬼灵BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4)); //幻化相同阵营
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25));
		current_map.AsMapping.Add("prop", prop);
		// Level-25 tier appears in order below 26, after the level-26 tier for 26..29, and is left
		// out at 30 and above.
		mapping = current_map;
		if(skill_level < 26 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(527)); //COMBAT/MOD/QIXUE
		// The multiplier here is 100: skill 27 gives (27 - 25) * 100 = 200.
		if(skill_level > 25)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 25) * 100));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		if(skill_level < 30 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22196)); //鬼灵BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5)); //幻化相同阵营
		
		// The last tier is added unconditionally and never held, so it is always the final
		// element. At skill 30 every earlier fixed tier has been overwritten in mapping, so this
		// is the only fixed tier shown. At skill 17 the list is 1, 6, 11, 16, 15, 20, 21, 25, 26,
		// 30.
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		
		return  result;
	}
	//refer to /fighter/cardskill/ghost_vine_special
	private static object CALC_GHOST_VINE_PROP(int skill_level){
		// Uses the same tier layout and hold-or-add routing as the ghost dragon list, with
		// different property and buff codes. The stat tiers are at 1, 6, 11, 16 and 21, and the
		// list ends with a fixed tier at 25 instead of 30.
		Logic.LPC.LPCValue mapping = null;
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCArray result_array = result.AsArray;
		Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(562)); //COMBAT/MOD/ANYONE_ATTACK
		// Skill 4 gives 4 * 30 = 120. Zero or negative levels show "?".
		if(skill_level > 0)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 30));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
			
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2787)); //COMBAT/MOD/ANYONE_ATTACKED
		if(skill_level > 5)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 30));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22122)); //鬼灵BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同阵营
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
		current_map.AsMapping.Add("prop", prop);
		mapping = current_map;
		// Below 11 the level-10 tier is added in order; for 11..14 it follows the level-11 tier;
		// from 15 up, mapping is overwritten by the level-15 tier.
		if(skill_level < 11 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981)); //COMBAT/MOD/HARM_SCALE
		if(skill_level > 10)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 30));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		if(skill_level < 15 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22122)); //鬼灵BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2)); //幻化相同阵营
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
		current_map.AsMapping.Add("prop", prop);
		mapping = current_map;
		if(skill_level < 16 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2768)); //COMBAT/MOD/LIMIT_ALL
		// This tier uses a multiplier of 40: skill 19 gives (19 - 15) * 40 = 160.
		if(skill_level > 15)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 15) * 40));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		if(skill_level < 20 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22122)); //鬼灵BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3)); //幻化相同阵营
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
		current_map.AsMapping.Add("prop", prop);
		mapping = current_map;
		// For skill 21..24, the level-20 tier held here is appended after the level-21 tier.
		if(skill_level < 21 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10)); //COMBAT/MOD/REBORNTIME
		if(skill_level > 20)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 20) * 40));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		if(skill_level < 25 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22122)); //鬼灵BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4)); //幻化相同阵营
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25));
		current_map.AsMapping.Add("prop", prop);
		// The level-25 tier is appended directly. For skill 25 and above, the level-20 tier still
		// held in mapping is not added, so level 25 is the only fixed tier shown.
		result_array.Add(current_map);
		return  result;
	}
	//refer to /fighter/cardskill/ghoul_king_special
	private static object CALC_GHOUL_KING_PROP(int skill_level){
		// A shorter list in the same pattern, with stat tiers at 1, 6 and 11 and fixed tiers at 10
		// and 15. The level-15 tier is appended last, whatever the skill level.
		Logic.LPC.LPCValue mapping = null;
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCArray result_array = result.AsArray;
		Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue current_map = Logic.LPC.LPCValueFactory.CreateMapping();

		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(10)); //COMBAT/MOD/GETMONEY
		// Skill 5 gives 5 * 30 = 150.
		if(skill_level > 0)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 30));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
			
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2981)); //COMBAT/MOD/HARM_SCALE
		// Skill 9 gives (9 - 5) * 30 = 120.
		if(skill_level > 5)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 30));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22020)); //猖獗BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同阵营
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
		current_map.AsMapping.Add("prop", prop);
		// At skill 10 or below, the tier is appended right here and mapping stays null. Above 10,
		// it is held for the step after the level-11 tier.
		if(skill_level <= 10){
			result_array.Add(current_map);
		}else {
			mapping = current_map;
		}
		if(skill_level < 11 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2809)); //COMBAT/MOD/BATTLE_SCALE2
		if(skill_level > 10)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 0.9f));
		else
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		current_map.AsMapping.Add("prop", prop);
		result_array.Add(current_map);
		// For skill 11..14, the held level-10 tier follows the level-11 tier, so skill 12 gives
		// levels 1, 6, 11, 10, 15. From 15 up, it is not appended, which leaves level 15 as the
		// only fixed tier shown.
		if(skill_level < 15 && mapping != null){
			result_array.Add(mapping);
			mapping = null;
		}
		
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		current_map = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693)); //COMBAT/MOD/SIFA_VALUE
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200)); //OFFSET 属性值+200
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22020)); //猖獗BUFF
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1)); //幻化相同种族
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2)); //幻化相同阵营
		
		current_map.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
		current_map.AsMapping.Add("prop", prop);
		// Appended unconditionally, so it is always the last element of the list.
		result_array.Add(current_map);
		
		return  result;
	}
}
