/*
 * Builds LPC arrays and mappings that describe skill bonuses by level, a faith's stat gains and
 * threshold counts, and several reward and info lists, each returned as object from a static
 * private method of ScriptM. The three skill tables follow one pattern: stat entries unlock at
 * levels 1, 6, 11 and onward and are always added, while combat-power milestones every fifth level
 * pass through a local pending slot that decides whether each is listed, where, or dropped. The
 * reward methods build lists of type/icon/desc mappings, and PlaceholderReward is the helper that
 * CALC_RANK_REWARD and CALC_WORLD_CUP_INFO share. No method keeps state of its own between calls;
 * each builds a fresh result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic.LPC;

public partial class ScriptM
{
    //----- 附加在神术技能Lv取样符 -- 玛干达（初阶）神术技能Ｌｖ取样符  ------
    static private object CALC_MECHANIC_HELL_PROP(int skill_level)
    {
        // Returns an array of mappings, each holding "level" (the unlock level) and "prop" (an
        // array). Stat entries unlock at 1, 6, 11, 16 and 21. Their prop is a code followed by a
        // value that grows with each level past the unlock level, or the string "?" while
        // skill_level has not reached it. Milestones at 10, 15 and 20 go through pending, and
        // level 25 is always added. Example, skill_level 12: the order is 1, 6, 11, 10, 15, 16,
        // 20, 21, 25, with values 480 at level 1, 420 at level 6 and 80 at level 11.
        LPCValue pending = null;
        LPCValue return_value = LPCValueFactory.CreateArray();
        LPCArray result = return_value.AsArray;

        // These two are replaced with new objects before every entry, so no two entries share a
        // prop array or a mapping.
        LPCValue fMainProperty = LPCValueFactory.CreateArray();
        LPCValue single_level_effect = LPCValueFactory.CreateMapping();
	        //MPMAX:      增加精力上限
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(25));
        	
	        //MPMAX:      增加#X生命力上限
	        if (skill_level > 0)
		        fMainProperty.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
	        else
		        fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
        single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(1));
        single_level_effect.AsMapping.Add("prop", fMainProperty);
        result.Add(single_level_effect);    

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
        	
	        //GEMS_VIT:      生命力 % #X
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(3));
        	
	        // 增加生命力上限上限
	        if (skill_level > 5)
		        fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-5) * 60));
	        else
		        fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
        single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(6));
        single_level_effect.AsMapping.Add("prop", fMainProperty);
        result.Add(single_level_effect);

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
        	
	        // 玛干达初阶术师战力加成
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(22224));
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
	        // The fifth element counts the milestone: 1 here, then 2, 3 and 4 at levels 15, 20 and
	        // 25. The first four elements are the same in every milestone of this table.
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
        
        single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(10));
        single_level_effect.AsMapping.Add("prop", fMainProperty);
        // pending holds at most one entry, so assigning it at a later milestone discards whatever
        // it still held.
        pending = single_level_effect;

        // The level-10 combat-power entry is held in pending rather than added straight away. It is
        // listed here only while the skill is below 11. Otherwise it is listed after the level-11
        // entry, if the skill is still below 15. Once the skill reaches 15, the next milestone
        // overwrites pending and this entry is never listed. The result is that the highest
        // milestone reached and every later one stay visible, while older ones drop out.
        if (skill_level < 11 && pending != null) {
	        // Runs only for skill_level 10 or below, so the milestone sits after the level-6 entry
	        // and before level 11, which is not yet reached.
	        result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
        	
	        // 增加精力
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(2772));
        	
	        // 加速恢复精力
	        if (skill_level > 10)
		        fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-10) * 40));
	        else
		        fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
        single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(11));
        single_level_effect.AsMapping.Add("prop", fMainProperty);
        result.Add(single_level_effect);

        // This adds a milestone that was held back, so it appears right after the stat entry that
        // follows it. The level-15 milestone below reassigns pending, so anything still held at
        // that point is discarded.
        if (skill_level < 15 && pending != null) {
	        result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
        	
	        // 玛干达初阶术师战力加成
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(22224));
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(2));
        
        single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(15));
        single_level_effect.AsMapping.Add("prop", fMainProperty);
        pending = single_level_effect;

        // pending always holds level 15 here, since it was set just above. With skill_level 15 or
        // less, it lands before the level-16 entry.
        if (skill_level < 16 && pending != null) {
	        result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
        	
	        //RET:  抵抗性
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(2796));
        	
	        //增加抵抗性
	        if (skill_level > 15)
		        fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-15) * 50));
	        else
		        fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
        single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(16));
        single_level_effect.AsMapping.Add("prop", fMainProperty);
        result.Add(single_level_effect);

        // For skill_level 16 to 19, pending still holds level 15, so that milestone follows the
        // level-16 entry. For 20 and up it stays held and is lost when level 20 overwrites
        // pending.
        if (skill_level < 20 && pending != null) {
	        result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
        	
	        // 玛干达初阶术师战力加成
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(200));	// area
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(22224));
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(3));
        
        single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(20));
        single_level_effect.AsMapping.Add("prop", fMainProperty);
        pending = single_level_effect;

        // Level 20 is listed before the level-21 entry while skill_level is 20 or less. For 21 to
        // 24 it is added at the next check, after that entry. For 25 and up it is dropped.
        if (skill_level < 21 && pending != null) {
	        result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
        	
	        // 增加精力回复速度
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(2997));
        	
	        // Worked value: skill_level 24 gives (24-20)*40 = 160. At 20 or below the value is
	        // "?".
	        if (skill_level > 20)
		        fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-20) * 40));
	        else
		        fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
        single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(21));
        single_level_effect.AsMapping.Add("prop", fMainProperty);
        result.Add(single_level_effect);

        if (skill_level < 25 && pending != null) {
	        result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
        	
	        // 玛干达初阶术师战力加成
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(200));	// area
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(22224));
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
	        fMainProperty.AsArray.Add(LPCValueFactory.Create(4));
        
        single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(25));
        single_level_effect.AsMapping.Add("prop", fMainProperty);
	        // The last milestone bypasses pending and is always listed, whatever the skill level.
	        result.Add(single_level_effect);    
        return return_value;
    }
    
	//Get_Blowf:媒体卡：花仙除草，装备、道具、锁魂
	static private object CALC_MEDIA_CARD_REWARD()   
	{
		// Returns a one-element array holding a mapping of type "item". The icon text comes from
		// L, and the description joins five texts of L in order with nothing between them.
		LPCValue result = LPCValueFactory.CreateArray();
        string str = String.Empty;
		
		str += L.CALC_MEDIA_CARD_REWARD_1; str += L.CALC_MEDIA_CARD_REWARD_2;
		str += L.CALC_MEDIA_CARD_REWARD_3; str += L.CALC_MEDIA_CARD_REWARD_4;
		str += L.CALC_MEDIA_CARD_REWARD_5;
		
		LPCValue lvalue = LPCValueFactory.CreateMapping();
		lvalue.AsMapping.Add("type", LPCValueFactory.Create("item"));
        lvalue.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_MEDIA_CARD_REWARD_6));
		lvalue.AsMapping.Add("desc", LPCValueFactory.Create(str));
		result.AsArray.Add(lvalue);
		
		return result;
	}
	
    /// <summary>
    /// Returns an array that always has six elements. In order: [26, hp], [4, attack], the count of
    /// 30-series thresholds passed, the count of 50-series thresholds passed, the next 50-series
    /// threshold and the next 30-series threshold. A slot that does not apply holds an empty array,
    /// so every slot keeps its position.
    /// </summary>
    static private object CALC_MEPHISTO_FAITH_PROP(int level)
    {
		LPCValue result = LPCValueFactory.CreateArray();
		// hp and attack are both sums of fractions of this one value, so any change to it scales
		// both.
		int maxhp = Formula<int>("CALC_LEVEL_MAX_HP", 60);
        // There is one rate per block of ten levels, so the tables cover levels up to 50. A level
        // of 51 or more makes the loop read index 5, and List throws ArgumentOutOfRangeException.
        List<float> hp_rate = new List<float>() { 0.004f, 0.005f, 0.006f, 0.007f, 0.008f };
        List<float> attack_rate = new List<float>() { 0.008f, 0.009f, 0.01f, 0.011f, 0.012f };
		List<int> further_30_level = new List<int>() { 15, 30, 45 };
		List<int> further_50_level = new List<int>() { 5 , 10, 15, 20, 25, 30, 35, 40, 45, 50 };
		float hp = 0.0f, attack = 0.0f;
		int i;
		// Each level adds the rate of its ten-level block. Example: level 12 adds ten levels at
		// 0.004 and two at 0.005, so hp = 0.05 × maxhp. Attack = (10×0.008 + 2×0.009) × maxhp =
		// 0.098 × maxhp.
		for (i = 0; i < level; i++)
		{
			int delta = i/10;
			hp += maxhp*hp_rate[delta];
			attack += maxhp*attack_rate[delta];
		}
		// Level 0 would leave both sums at zero. Instead it gets the first block's single-level
		// amounts, the same result as level 1.
		if( level == 0)
		{
			hp = maxhp*hp_rate[0];
			attack = maxhp*attack_rate[0];
		}
		int pass30 = 0;
		// Counts the entries of further_30_level that level has reached. Level 12 gives 0 and
		// level 30 gives 2.
		for( i = 0; i < further_30_level.Count; ++i)
		{
			if ( level >= further_30_level[i])
				pass30 = pass30 + 1;
		}
		int pass50 = 0;
		// Level 12 reaches 5 and 10, so pass50 is 2. Level 50 or above gives 10.
		for( i = 0; i < further_50_level.Count; ++i)
		{
			if ( level >= further_50_level[i])
				pass50 = pass50 + 1;
		}
		
        LPCValue prop = LPCValueFactory.CreateArray();
		prop.AsArray.Add(LPCValueFactory.Create(26));
		// The (int) cast truncates toward zero, so the fractional part of the float sum is
		// dropped.
		prop.AsArray.Add(LPCValueFactory.Create((int)hp));
		result.AsArray.Add(prop);
		
		prop = LPCValueFactory.CreateArray();
		prop.AsArray.Add(LPCValueFactory.Create(4));
		prop.AsArray.Add(LPCValueFactory.Create((int)attack));
		result.AsArray.Add(prop);

		// When no 30-series threshold is reached, an empty array fills this slot instead of a
		// count entry.
		if( pass30 != 0 )
		{
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(639));
			prop.AsArray.Add(LPCValueFactory.Create(pass30));
			prop.AsArray.Add(LPCValueFactory.Create(20543));
			result.AsArray.Add(prop);
		}
		else
		{
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}
		if( pass50 != 0 )
		{
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4000));
			prop.AsArray.Add(LPCValueFactory.Create(pass50));
			prop.AsArray.Add(LPCValueFactory.Create(23002));
			result.AsArray.Add(prop);
		}
		else
		{
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}

		// The list is ascending, so pass50 is also the index of the first threshold not yet
		// reached. Example: level 12 gives pass50 2, further_50_level[2] = 15, and the entry
		// [4000, 3, 23002, 15]. At level 50 every threshold is passed and this slot is empty.
		if( pass50 < further_50_level.Count )
		{
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(4000));
			prop.AsArray.Add(LPCValueFactory.Create(pass50+1));          
			prop.AsArray.Add(LPCValueFactory.Create(23002));
			prop.AsArray.Add(LPCValueFactory.Create(further_50_level[pass50]));
			result.AsArray.Add(prop);
		}
		else
		{
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}
		// Same lookup for the 30 series. Level 12 gives pass30 0 and the entry [639, 1, 20543,
		// 15]. From level 45 up, the slot is empty.
		if( pass30 < further_30_level.Count )
		{
			prop = LPCValueFactory.CreateArray();
			prop.AsArray.Add(LPCValueFactory.Create(639));
			prop.AsArray.Add(LPCValueFactory.Create(1));
			prop.AsArray.Add(LPCValueFactory.Create(20543));
			prop.AsArray.Add(LPCValueFactory.Create(further_30_level[pass30]));
			result.AsArray.Add(prop);
		}
		else
		{
			result.AsArray.Add(LPCValueFactory.CreateArray());
		}
		return result;
    }

	//----- 附加在法术技能Lv取样符 -- 附加在法术技能Lv取样符  ------
	static private object CALC_MONK_PROP(int skill_level) 
	{
        // Uses the same layout and pending rules as CALC_MECHANIC_HELL_PROP, with different codes
        // and rates. Entries unlocked at 1, 6, 11, 16 and 21 grow by 40, 30, 50, 50 and 40 per
        // level, milestones at 10, 15 and 20 go through pending, and level 25 is always added.
        // Example, skill_level 18: the values are 720, 390, 400, 150 and "?", and the order is 1,
        // 6, 11, 16, 15, 20, 21, 25.
        LPCValue pending = null;
        LPCValue return_value = LPCValueFactory.CreateArray();
        LPCArray result = return_value.AsArray;

		LPCValue fMainProperty = LPCValueFactory.CreateArray();
        LPCValue single_level_effect = LPCValueFactory.CreateMapping();
		
		//MPMAX:      增加精力上限
		fMainProperty.AsArray.Add(LPCValueFactory.Create(25));
			
		//MPMAX:      增加#X生命力上限
		if (skill_level > 0)
			fMainProperty.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(1));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

		fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		//数值修饰符:
		fMainProperty.AsArray.Add(LPCValueFactory.Create(2866));
		
		// 加速恢复精力
		if (skill_level > 5)
			fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-5) * 30));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(6));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 加西恩战力加成
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
		fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
		fMainProperty.AsArray.Add(LPCValueFactory.Create(22208));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		// As in the other tables, the fifth element counts milestones from 1 to 4. The third
		// element differs from CALC_MECHANIC_HELL_PROP's.
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(10));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		pending = single_level_effect;

        if (skill_level < 11 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		//GEMS_VIT:      生命力 % #X
		fMainProperty.AsArray.Add(LPCValueFactory.Create(2795));
		
		// 增加回复生命力上限
		if (skill_level > 10)
			fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-10) * 50));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(11));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

        // For skill_level 11 to 14, the level-10 milestone lands here, after the level-11 entry.
        // At 15 or more it is still held and is overwritten just below.
        if (skill_level < 15 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 加西恩战力加成
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
		fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
		fMainProperty.AsArray.Add(LPCValueFactory.Create(22208));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(2));
		
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(15));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		pending = single_level_effect;

        if (skill_level < 16 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		//数值修饰符:
		fMainProperty.AsArray.Add(LPCValueFactory.Create(495));
		
		//增加抵抗性
		if (skill_level > 15)
			fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-15) * 50));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(16));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

        // For skill_level 16 to 19, the level-15 milestone follows the level-16 entry. At 20 or
        // more it is never added.
        if (skill_level < 20 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 加西恩战力加成
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
		fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
		fMainProperty.AsArray.Add(LPCValueFactory.Create(22208));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(3));
		
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(20));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		pending = single_level_effect;

        if (skill_level < 21 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		//数值修饰符:
		fMainProperty.AsArray.Add(LPCValueFactory.Create(520));
		
		if (skill_level > 20)
			fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-20) * 40));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(21));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

        // Only skill_level 21 to 24 still has level 20 held here. At 25 or more the only milestone
        // listed is level 25.
        if (skill_level < 25 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 加西恩战力加成
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
		fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
		fMainProperty.AsArray.Add(LPCValueFactory.Create(22208));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4));
		
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(25));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);
        return return_value;
    }
	
	//通用：完成圆月活动任务的奖励列表
	//Get_Blowf: 完成圆月活动任务的奖励列表
	static private object CALC_MOON_ACTIVITY_REWARD()
    {
		// Returns five reward mappings in a fixed order. The first is an "equip" entry whose desc
		// joins seven texts of L. It is followed by four "item" entries, each with a string icon
		// key and one text of L as desc.
		LPCValue result = LPCValueFactory.CreateArray();
		string str = string.Empty;
		
		str += L.CALC_MOON_ACTIVITY_REWARD_1; str += L.CALC_MOON_ACTIVITY_REWARD_2;
		str += L.CALC_MOON_ACTIVITY_REWARD_3; str += L.CALC_MOON_ACTIVITY_REWARD_4;
		str += L.CALC_MOON_ACTIVITY_REWARD_5; str += L.CALC_MOON_ACTIVITY_REWARD_6;
        str += L.CALC_MOON_ACTIVITY_REWARD_7;
		
		LPCValue prop = LPCValueFactory.CreateMapping();
		prop.AsMapping.Add("type", LPCValueFactory.Create("equip"));
		prop.AsMapping.Add("icon", LPCValueFactory.Create("40775"));
		prop.AsMapping.Add("desc", LPCValueFactory.Create(str));
		result.AsArray.Add(prop);
		
		prop = LPCValueFactory.CreateMapping();
		prop.AsMapping.Add("type", LPCValueFactory.Create("item"));
		prop.AsMapping.Add("icon", LPCValueFactory.Create("40776"));
		prop.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_MOON_ACTIVITY_REWARD_8));
		result.AsArray.Add(prop);
		
		prop = LPCValueFactory.CreateMapping();
		prop.AsMapping.Add("type", LPCValueFactory.Create("item"));
		prop.AsMapping.Add("icon", LPCValueFactory.Create("money"));
		prop.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_MOON_ACTIVITY_REWARD_9));
		result.AsArray.Add(prop);
		
		prop = LPCValueFactory.CreateMapping();
		prop.AsMapping.Add("type", LPCValueFactory.Create("item"));
		prop.AsMapping.Add("icon", LPCValueFactory.Create("lineage"));
		prop.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_MOON_ACTIVITY_REWARD_10));
		result.AsArray.Add(prop);
		
		prop = LPCValueFactory.CreateMapping();
		prop.AsMapping.Add("type", LPCValueFactory.Create("item"));
		prop.AsMapping.Add("icon", LPCValueFactory.Create("skill_learn_point"));
		prop.AsMapping.Add("desc", LPCValueFactory.Create(L.CALC_MOON_ACTIVITY_REWARD_11));
		result.AsArray.Add(prop);
		
		return result;
    }
	
	//----- 附加在神术技能Lv取样符 -- 阿法露西亚（进阶）神术技能Ｌｖ取样符  ------
    static private object CALC_MOON_PRIESTS_PROP( int skill_level ) 
    {
        // Follows the same pattern one step further. Stat entries at 1, 6, 11, 16, 21 and 26 are
        // always added, milestones at 10, 15, 20 and 25 go through pending, and level 30 is always
        // added last. Example, skill_level 27: the values are 1080, 880, 510, 480, 280 and 120 for
        // levels 1 to 26. The milestones listed are 25 (after the level-26 entry) and 30.
        LPCValue pending = null;
        LPCValue return_value = LPCValueFactory.CreateArray();
        LPCArray result = return_value.AsArray;

        LPCValue fMainProperty = LPCValueFactory.CreateArray();
        LPCValue single_level_effect = LPCValueFactory.CreateMapping();
		
		//MPMAX:      增加精力上限
		fMainProperty.AsArray.Add(LPCValueFactory.Create(496));
			
		//MPMAX:      增加#X生命力上限
		if (skill_level > 0)
			fMainProperty.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(1));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

		fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		//GEMS_VIT:      生命力 % #X
		fMainProperty.AsArray.Add(LPCValueFactory.Create(2774));
		
		// 增加回复生命力上限
		if (skill_level > 5)
			fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-5) * 40));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(6));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 露西亚进阶祭司战力加成
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
		fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
		fMainProperty.AsArray.Add(LPCValueFactory.Create(22190));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(10));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		pending = single_level_effect;

        if (skill_level < 11 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		//数值修饰符:
		fMainProperty.AsArray.Add(LPCValueFactory.Create(2788));
		
		// 加速恢复精力
		if (skill_level > 10)
			fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-10) * 30));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(11));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

        // For skill_level 11 to 14, the level-10 milestone is placed after the level-11 entry.
        if (skill_level < 15 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 露西亚进阶祭司战力加成
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
		fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
		fMainProperty.AsArray.Add(LPCValueFactory.Create(22190));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(2));
		
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(15));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		pending = single_level_effect;

        if (skill_level < 16 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 增加自动恢复生命力
		fMainProperty.AsArray.Add(LPCValueFactory.Create(2997));
		
		if (skill_level > 15)
			fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-15) * 40));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(16));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

        // For skill_level 16 to 19, the level-15 milestone follows the level-16 entry, just as in
        // the shorter tables.
        if (skill_level < 20 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 露西亚进阶祭司战力加成
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
		fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
		fMainProperty.AsArray.Add(LPCValueFactory.Create(22190));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(3));
		
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(20));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		pending = single_level_effect;

        if (skill_level < 21 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		//数值修饰符:
		fMainProperty.AsArray.Add(LPCValueFactory.Create(2795));
		
		if (skill_level > 20)
			fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-20) * 40));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(21));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

        if (skill_level < 25 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 露西亚进阶祭司战力加成
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
		fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
		fMainProperty.AsArray.Add(LPCValueFactory.Create(22190));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4));
		
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(25));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		pending = single_level_effect;

        // Unlike the shorter tables, level 25 goes through pending here. It is dropped once the
        // skill reaches 30, and level 30 becomes the milestone that is always listed.
        if (skill_level < 26 && pending != null) {
			result.Add(pending);
            pending = null;
        }
		
        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 增加法力
		fMainProperty.AsArray.Add(LPCValueFactory.Create(2866));
		
		// Worked value: skill_level 28 gives (28-25)*60 = 180. At 25 or below the value is "?".
		if (skill_level > 25)
			fMainProperty.AsArray.Add(LPCValueFactory.Create((skill_level-25) * 60));
		else
			fMainProperty.AsArray.Add(LPCValueFactory.Create("?"));
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(26));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);

        // For skill_level 26 to 29, level 25 is listed here, after the level-26 entry. From 30 up,
        // pending is left holding it and the method returns without adding it.
        if (skill_level < 30 && pending != null) {
			result.Add(pending);
            pending = null;
        }

        fMainProperty = LPCValueFactory.CreateArray();
        single_level_effect = LPCValueFactory.CreateMapping();
		
		// 露西亚进阶祭司战力加成
		fMainProperty.AsArray.Add(LPCValueFactory.Create(4693));	// world
		fMainProperty.AsArray.Add(LPCValueFactory.Create(200));    // area
		fMainProperty.AsArray.Add(LPCValueFactory.Create(22190));
		fMainProperty.AsArray.Add(LPCValueFactory.Create(1));
		// The fifth element reaches 5 here, one step beyond the four milestones of the other two
		// tables.
		fMainProperty.AsArray.Add(LPCValueFactory.Create(5));
		
		single_level_effect.AsMapping.Add("level", LPCValueFactory.Create(30));
		single_level_effect.AsMapping.Add("prop", fMainProperty);
		result.Add(single_level_effect);
        return return_value;
    }


	/// <summary>
	/// A reward entry (type, icon, desc, as ActivityItem and ActivityPanel read them) whose icon
	/// and text are written nowhere: both are the placeholder name (as L's texts are theirs).
	/// </summary>
	static LPCValue PlaceholderReward(string name)
	{
		// Each call returns a new mapping, so callers can add keys such as "id" or replace "desc"
		// without changing any other entry.
		LPCValue prop = LPCValueFactory.CreateMapping();
		prop.AsMapping.Add("type", LPCValueFactory.Create("item"));
		prop.AsMapping.Add("icon", LPCValueFactory.Create(name));
		prop.AsMapping.Add("desc", LPCValueFactory.Create(name));
		return prop;
	}

	/// <summary>
	/// The six packets of the spending rank (ids "1".."6", as RankReward picks them), each with
	/// the rewards of it still to take (cost_top_bonus, as ActivityM counts them); what a packet
	/// holds is written nowhere.
	/// </summary>
	static private object CALC_RANK_REWARD()
	{
		LPCValue result = LPCValueFactory.CreateArray();
		// The bonus mapping is fetched once and read for all six packets.
		LPCValue bonus = Logic.ActivityM.getCostBonus();
		// Ids run from 1 to 6 inclusive, giving six entries in ascending order.
		for (int id = 1; id <= 6; id++)
		{
			LPCValue prop = PlaceholderReward("CALC_RANK_REWARD_" + id);
			prop.AsMapping.Add("id", LPCValueFactory.Create(id.ToString()));
			// cnt falls back to 0 when bonus is null, is not a mapping, or has no key for id. The
			// lookup uses the integer id, while the "id" field stores its string form.
			int cnt = bonus != null && bonus.IsMapping && bonus.AsMapping.ContainsKey(id) ? bonus.AsMapping[id].AsInt : 0;
			prop.AsMapping.Add("cnt", LPCValueFactory.Create(cnt));
			result.AsArray.Add(prop);
		}
		return result;
	}

	/// <summary>
	/// The rewards of the valentine pack and of the QQ invitations (steps): no file lists them, so
	/// the lists are empty, as ActivityPanel's own reward data is.
	/// </summary>
	static private object CALC_VALENTINE_ACTIVITY_REWARD()
	{
		return LPCValueFactory.CreateArray();
	}

	static private object CALC_QQ_INVITE_REWARD()
	{
		return LPCValueFactory.CreateArray();
	}

	/// <summary>
	/// The world boss's reward of a rank bracket: the two entries (icon, num) WorldBossRewardItem
	/// shows; what they are is written nowhere (WORLDBOSS_BONUS_NUM).
	/// </summary>
	const int WORLDBOSS_BONUS_NUM = 0;
	/// <summary>
	/// Neither bossId nor bracket is read. Every call returns the same two mappings, with icons
	/// "CALC_WORLDBOSS_BONUS_1" and "CALC_WORLDBOSS_BONUS_2" and num set to WORLDBOSS_BONUS_NUM.
	/// </summary>
	static private object CALC_WORLDBOSS_BONUS(int bossId, int bracket)
	{
		LPCValue result = LPCValueFactory.CreateArray();
		for (int i = 1; i <= 2; i++)
		{
			LPCValue prop = LPCValueFactory.CreateMapping();
			prop.AsMapping.Add("icon", LPCValueFactory.Create("CALC_WORLDBOSS_BONUS_" + i));
			prop.AsMapping.Add("num", LPCValueFactory.Create(WORLDBOSS_BONUS_NUM));
			result.AsArray.Add(prop);
		}
		return result;
	}

	static private object CALC_WORLDBOSS_INSPIRE_COST(int times)
	{
		// times is not read, so every count returns COST.WORLDBOSS_INSPIRE.
		return COST.WORLDBOSS_INSPIRE;
	}

	/// <summary>
	/// The world cup's four info entries; the first text takes the hours of the count and of the
	/// end of bets.
	/// </summary>
	static private object CALC_WORLD_CUP_INFO(int index)
	{
		// For any index, both icon and desc start as "CALC_WORLD_CUP_INFO_" followed by the index.
		LPCValue prop = PlaceholderReward("CALC_WORLD_CUP_INFO_" + index);
		if (index == 1)
		{
			// Only index 1 gets its desc overwritten, with text carrying {0} and {1} slots in the
			// form string.Format fills. Its icon keeps the plain name.
			prop.AsMapping["desc"] = LPCValueFactory.Create("CALC_WORLD_CUP_INFO_1 {0} {1}");
		}
		return prop;
	}

	/// <summary>
	/// A team's odds in thousandths from its price and the draw's; the rule is written nowhere
	/// (WORLD_CUP_ODDS).
	/// </summary>
	const int WORLD_CUP_ODDS = 0;
	static private object CALC_WORLD_CUP_PRICE(int price, int drawPrice)
	{
		// price and drawPrice are not read, so the result is WORLD_CUP_ODDS for any input.
		return WORLD_CUP_ODDS;
	}
}
