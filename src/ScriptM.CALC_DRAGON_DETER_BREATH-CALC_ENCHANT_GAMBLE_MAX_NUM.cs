/*
 * Turns skill, item and level numbers into the LPC arrays, mappings, strings and ints that the
 * rest of the game reads. These cover dragon-raid items, two dragon skills, duel-tower rewards, a
 * few other skills, elite mop-up costs and enchant-gamble limits. Every method is a static member
 * of the partial ScriptM class, takes plain ints or a string, and returns object, so callers
 * unwrap the result themselves. The HP-scaled methods fetch max HP through
 * Formula<int>("CALC_LEVEL_MAX_HP"), then multiply it by a rate built from level bands. Two duel
 * methods read shared state instead of arguments: DuelM.bonusStep and the current user's "level"
 * attribute.
 */
using System;
using Logic;
using Logic.LPC;
using LPC = Logic.LPC;

public partial class ScriptM
{
	// 计算巨龙袭击-恶魔呼吸道具的属性
    static object CALC_DRAGON_DETER_BREATH(int level, int user_level)
    {
    	// Returns an array of two [code, value] pairs. Both values are the same HP-scaled amount,
    	// so the two codes always receive equal numbers; max_hp depends only on user_level, while
    	// level sets only the rate.
    	LPCValue result = LPCValueFactory.CreateArray();
    	
    	// 获取生命值
    	int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    	
		// Clamping to 0..99 keeps every band term non-negative and caps the top band at 19 steps,
		// so the rate cannot grow past its level-99 value.
		level = Math.Min(99, Math.Max(0, level));
		// Piecewise linear rate in which each 20-level band adds a larger per-level step. Level 30
		// gives 0.0015*20 + 0.0020*10 = 0.05; level 99 gives 0.03 + 0.04 + 0.05 + 0.06 + 0.0665 =
		// 0.2465.
		float damage_rate = 0.0015f * Math.Min(20, level) +
		                    0.0020f * Math.Min(20, Math.Max(level - 20, 0)) + 
		                    0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 
		                    0.0030f * Math.Min(20, Math.Max(level - 60, 0)) + 
		                    0.0035f * Math.Min(19, Math.Max(level - 80, 0));
		                    
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2773));
		// The cast truncates toward zero, so max_hp 1000 at level 30 gives (int)(1000*0.05) = 50,
		// and a small max_hp or low level can come out as 0.
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);

    	// A new array is made rather than the old one cleared, because the first pair is already
    	// inside result and changing it would change that entry.
    	pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(521));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);
		
		return result;
    }
    
    // 计算巨龙袭击-至上魔法道具的属性
    static object CALC_DRAGON_DRACONIC_MAGIC(int level, int user_level)
    {
    	// Same clamp, band rate and pair layout as the deter-breath method; only the two codes
    	// differ.
    	LPCValue result = LPCValueFactory.CreateArray();
    	
    	// 获取生命值
    	int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    	
		level = Math.Min(99, Math.Max(0, level));
		float damage_rate = 0.0015f * Math.Min(20, level) +
		                    0.0020f * Math.Min(20, Math.Max(level - 20, 0)) + 
		                    0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 
		                    0.0030f * Math.Min(20, Math.Max(level - 60, 0)) + 
		                    0.0035f * Math.Min(19, Math.Max(level - 80, 0));
		                    
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(26));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);

    	pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2774));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);
		
		return result;
    }
    
    // 计算巨龙袭击-永恒道具的属性
    static object CALC_DRAGON_ETERNAL(int level, int user_level)
    {
    	// Two separate rates are used here: the first pair scales max HP by damage_rate, the
    	// second by armor_rate.
    	LPCValue result = LPCValueFactory.CreateArray();
    	
    	// 获取生命值
    	int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    	
		level = Math.Min(99, Math.Max(0, level));
		// Every band step is twice the deter-breath step, so level 99 yields 0.493 instead of
		// 0.2465, and level 30 yields 0.1.
		float damage_rate = 0.0030f * Math.Min(20, level) +
		                    0.0040f * Math.Min(20, Math.Max(level - 20, 0)) + 
		                    0.0050f * Math.Min(20, Math.Max(level - 40, 0)) + 
		                    0.0060f * Math.Min(20, Math.Max(level - 60, 0)) + 
		                    0.0070f * Math.Min(19, Math.Max(level - 80, 0));
		                    
		// At level 99 this sums to 0.018 + 0.024 + 0.03 + 0.036 + 0.0399 = 0.1479; level 10 gives
		// 0.009.
		float armor_rate = 0.0009f * Math.Min(20, level) +
		                   0.0012f * Math.Min(20, Math.Max(level - 20, 0)) + 
		                   0.0015f * Math.Min(20, Math.Max(level - 40, 0)) + 
		                   0.0018f * Math.Min(20, Math.Max(level - 60, 0)) + 
		                   0.0021f * Math.Min(19, Math.Max(level - 80, 0));
		                    
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(3));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);
		
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2787));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * armor_rate)));
		result.AsArray.Add(pair);
		
		return result;
    }
    
    // 计算巨龙袭击-力量道具的属性
    static object CALC_DRAGON_FORCE(int level, int user_level)
    {
    	// Same layout as the deter-breath method with different codes; both values equal
    	// (int)(max_hp * damage_rate).
    	LPCValue result = LPCValueFactory.CreateArray();
    	
    	// 获取生命值
    	int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    	
		level = Math.Min(99, Math.Max(0, level));
		float damage_rate = 0.0015f * Math.Min(20, level) +
		                    0.0020f * Math.Min(20, Math.Max(level - 20, 0)) + 
		                    0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 
		                    0.0030f * Math.Min(20, Math.Max(level - 60, 0)) + 
		                    0.0035f * Math.Min(19, Math.Max(level - 80, 0));
		                    
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(25));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);
		
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2865));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);
		
		return result;
    }
    
    // 计算巨龙袭击-宝石道具的属性
    static object CALC_DRAGON_GEM_SCALES(int level, int user_level)
    {
    	LPCValue result = LPCValueFactory.CreateArray();
    	
    	// 获取生命值
    	int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    	
		level = Math.Min(99, Math.Max(0, level));
		// Each method holds its own copy of this band table, so changing the curve here does not
		// change the other methods.
		float damage_rate = 0.0015f * Math.Min(20, level) +
		                    0.0020f * Math.Min(20, Math.Max(level - 20, 0)) + 
		                    0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 
		                    0.0030f * Math.Min(20, Math.Max(level - 60, 0)) + 
		                    0.0035f * Math.Min(19, Math.Max(level - 80, 0));
		                    
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(10));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);
		
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2768));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);
		
		return result;
    }
    
    // 计算巨龙袭击-翡翠之翼道具的属性
    static object CALC_DRAGON_JADE_WING(int level, int user_level)
    {
    	// Damage and armor come from separate tables here, and this damage table equals the
    	// eternal armor table, giving 0.1479 at level 99.
    	LPCValue result = LPCValueFactory.CreateArray();
    	
    	// 获取生命值
    	int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    	
		level = Math.Min(99, Math.Max(0, level));
		float damage_rate = 0.0009f * Math.Min(20, level) +
		                    0.0012f * Math.Min(20, Math.Max(level - 20, 0)) + 
		                    0.0015f * Math.Min(20, Math.Max(level - 40, 0)) + 
		                    0.0018f * Math.Min(20, Math.Max(level - 60, 0)) + 
		                    0.0021f * Math.Min(19, Math.Max(level - 80, 0));
		                    
		// At level 99: 0.024 + 0.03 + 0.036 + 0.042 + 0.0456 = 0.1776; level 20 gives 0.024.
		float armor_rate = 0.0012f * Math.Min(20, level) +
		                   0.0015f * Math.Min(20, Math.Max(level - 20, 0)) + 
		                   0.0018f * Math.Min(20, Math.Max(level - 40, 0)) + 
		                   0.0021f * Math.Min(20, Math.Max(level - 60, 0)) + 
		                   0.0024f * Math.Min(19, Math.Max(level - 80, 0));
		                    
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(13));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);
		
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2977));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * armor_rate)));
		result.AsArray.Add(pair);
		
		return result;
    }

    // 计算巨龙袭击-战争传奇道具的属性
    static object CALC_DRAGON_LEGEND_OF_THE_WAR(int level, int user_level)
    {
    	// No HP lookup here: both pairs carry 10 * level after clamping, so level 99 gives 990 and
    	// a negative level gives 0.
    	LPCValue result = LPCValueFactory.CreateArray();
    		
		level = Math.Min(99, Math.Max(0, level));
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2805));
		pair.AsArray.Add(LPCValueFactory.Create(10 * level));
		result.AsArray.Add(pair);
		
		pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2786));
		pair.AsArray.Add(LPCValueFactory.Create(10 * level));
		result.AsArray.Add(pair);
		
		return result;
    }
    
    // 计算红色巨龙属性
	static object CALC_DRAGON_PROP(int skill_level)
	{
		//防止同一技能多个属性组合，后加入的属性无法取得
		LPCValue nullMapping = null;
		// Builds a list of mappings, each {"level": unlock level, "prop": array}. Each prop array
		// holds a code and either a computed value or "?" while skill_level is below that unlock
		// level.
		LPCValue skill = LPCValueFactory.CreateArray();
		LPCArray prop_array = skill.AsArray;

		LPCValue p = LPCValueFactory.CreateArray();
		LPCValue v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(520));
		// Level-1 entry: skill_level 3 gives 60, while 0 or below shows "?".
		if (skill_level > 0)
			p.AsArray.Add(LPCValueFactory.Create(skill_level * 20));
		else
			p.AsArray.Add(LPCValueFactory.Create("?"));

		v.AsMapping.Add("level", LPCValueFactory.Create(1));
		v.AsMapping.Add("prop", p);
		prop_array.Add(v);

		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(26));
		// The level-6 entry counts only levels past 5, so skill_level 8 gives (8-5)*30 = 90.
		if (skill_level > 5)
			p.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
		else
			p.AsArray.Add(LPCValueFactory.Create("?"));

		v.AsMapping.Add("level", LPCValueFactory.Create(6));
		v.AsMapping.Add("prop", p);
		prop_array.Add(v);

		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		// This prop array holds five fixed numbers. The level-10 and level-15 entries differ only
		// in the last number, 1 versus 2.
		p.AsArray.Add(LPCValueFactory.Create(4693));
		p.AsArray.Add(LPCValueFactory.Create(200));
		p.AsArray.Add(LPCValueFactory.Create(22032));
		p.AsArray.Add(LPCValueFactory.Create(1));
        p.AsArray.Add(LPCValueFactory.Create(1));

		v.AsMapping.Add("level", LPCValueFactory.Create(10));
		v.AsMapping.Add("prop", p);
		// Up to skill_level 10 this entry goes straight into the list after the level-6 entry.
		// Above 10 it is held in nullMapping so it can be placed later in the list.
		if (skill_level <= 10)
		    prop_array.Add(v);
		else
		    nullMapping = v;

        if (skill_level < 11 && nullMapping != null)
        {
            prop_array.Add(nullMapping);
            nullMapping = null;
        }
        
		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(13));
		// skill_level 13 gives (13-10)*20 = 60.
		if (skill_level > 10)
			p.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
		else
			p.AsArray.Add(LPCValueFactory.Create("?"));

		v.AsMapping.Add("level", LPCValueFactory.Create(11));
		v.AsMapping.Add("prop", p);
		prop_array.Add(v);

        // For skill_level 11 to 14 the held level-10 entry is appended here, after the level-11
        // entry, giving the order 1, 6, 11, 10, 15. At 15 and above it stays held, so only the
        // level-15 entry of this five-number kind appears.
        if (skill_level < 15 && nullMapping != null)
        {
            prop_array.Add(nullMapping);
            nullMapping = null;
        }
        
		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(4693));
		p.AsArray.Add(LPCValueFactory.Create(200));
		p.AsArray.Add(LPCValueFactory.Create(22032));
		p.AsArray.Add(LPCValueFactory.Create(1));
        p.AsArray.Add(LPCValueFactory.Create(2));

		v.AsMapping.Add("level", LPCValueFactory.Create(15));
		v.AsMapping.Add("prop", p);
		prop_array.Add(v);

		return skill;
	}  
	
	// 红色巨龙的喷火吐息
	static object CALC_DRAGON_SULFUR_FLAME(int level, int user_level)
    {
    	// Same clamp, band rate and pair layout as the deter-breath method, with its own two
    	// codes.
    	LPCValue result = LPCValueFactory.CreateArray();
    	
    	// 获取生命值
    	int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
    	
		level = Math.Min(99, Math.Max(0, level));
		float damage_rate = 0.0015f * Math.Min(20, level) +
		                    0.0020f * Math.Min(20, Math.Max(level - 20, 0)) + 
		                    0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 
		                    0.0030f * Math.Min(20, Math.Max(level - 60, 0)) + 
		                    0.0035f * Math.Min(19, Math.Max(level - 80, 0));
		                    
		LPCValue pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(2978));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);

    	pair = LPCValueFactory.CreateArray();
		pair.AsArray.Add(LPCValueFactory.Create(520));
		pair.AsArray.Add(LPCValueFactory.Create((int)(max_hp * damage_rate)));
		result.AsArray.Add(pair);
		
		return result;
    }
    
	// 红色巨龙天赋
	static object CALC_DRAGON_TALENT_DESC()
	{
		// Returns seven {"percent", "content"} mappings in ascending threshold order: 10, 25, 40,
		// 55, 70, 85, 99. The number stored under "percent" comes from the star variable.
		LPCValue arg = LPCValueFactory.CreateArray();

		int star = 10;
		string content = L.CALC_DRAGON_TALENT_DESC_1;
		LPCValue mapping = LPCValueFactory.CreateMapping();
		mapping.AsMapping.Add("percent", LPCValueFactory.Create(star));
		mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
        arg.AsArray.Add(mapping);

		star = 25;
        // string.Format with no arguments returns the text with any doubled braces collapsed. A
        // placeholder such as {0} in the localized text would throw a FormatException here.
        content = string.Format(L.CALC_DRAGON_TALENT_DESC_2);
		mapping = LPCValueFactory.CreateMapping();
		mapping.AsMapping.Add("percent", LPCValueFactory.Create(star));
		mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
		arg.AsArray.Add(mapping);

		star = 40;
		content = L.CALC_DRAGON_TALENT_DESC_3;
		mapping = LPCValueFactory.CreateMapping();
		mapping.AsMapping.Add("percent", LPCValueFactory.Create(star));
		mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
		arg.AsArray.Add(mapping);

        star = 55;
        content = string.Format(L.CALC_DRAGON_TALENT_DESC_4);
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("percent", LPCValueFactory.Create(star));
        mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
        arg.AsArray.Add(mapping);

        star = 70;
		content = L.CALC_DRAGON_TALENT_DESC_5;
		mapping = LPCValueFactory.CreateMapping();
		mapping.AsMapping.Add("percent", LPCValueFactory.Create(star));
		mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
		arg.AsArray.Add(mapping);

        star = 85;
        content = string.Format(L.CALC_DRAGON_TALENT_DESC_6);
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("percent", LPCValueFactory.Create(star));
        mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
        arg.AsArray.Add(mapping);

        star = 99;	
		content = L.CALC_DRAGON_TALENT_DESC_7;
		mapping = LPCValueFactory.CreateMapping();
		mapping.AsMapping.Add("percent", LPCValueFactory.Create(star));
		mapping.AsMapping.Add("content", LPCValueFactory.Create(content));
		arg.AsArray.Add(mapping);

		return arg;
	}
	
    static object CALC_DUEL_BONUS(int step)
    {
        // Each reward grows linearly from step 1. Step 1 gives 100000 gold, 100 and 400; step 3
        // gives 140000, 140 and 600; step 0 or below drops under these base amounts.
        string content = string.Empty;
        int gold = 0, totemchip = 0, metal = 0;
        //每次奖励10w金币
        gold = 100000 + (step - 1) * 20000;
        //每次奖励100皮卡风的精华
        totemchip = 100 + (step - 1) * 20;
        //每次奖励400金豆刃的样本
        metal = 400 + (step - 1) * 100;

        // The three formatted pieces are joined with no separator, so any spacing or line break
        // must come from the localized format strings.
        content += string.Format(L.CALC_DUEL_BONUS_1, gold);
        content += string.Format(L.CALC_DUEL_BONUS_2, totemchip);
        content += string.Format(L.CALC_DUEL_BONUS_3, metal);

        return content;
    }

    static object CALC_DUEL_TOWER()
    {
        LPCValue arg = LPCValueFactory.CreateArray();
        // Reads the shared DuelM.bonusStep at call time. style is bonusStep - 1, so the amounts
        // match what CALC_DUEL_BONUS returns for step = bonusStep.
        int style = DuelM.bonusStep - 1;

        // Each reward is a mapping with "type", "icon" and "desc". The list order of gold, chip
        // and metal matches the order of the pieces in CALC_DUEL_BONUS.
        LPCValue mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("type", LPCValueFactory.Create("item"));
        mapping.AsMapping.Add("icon", LPCValueFactory.Create("money"));
        mapping.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.DuelTower_4, 100000 + style*20000)));
        arg.AsArray.Add(mapping);
        
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("type", LPCValueFactory.Create("item"));
        mapping.AsMapping.Add("icon", LPCValueFactory.Create("totem_chip"));
        mapping.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.DuelTower_5, 100 + style * 20)));
        arg.AsArray.Add(mapping);
        
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("type", LPCValueFactory.Create("item"));
        mapping.AsMapping.Add("icon", LPCValueFactory.Create("devil_metal"));
        mapping.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.DuelTower_6, 400 + style * 100)));
        arg.AsArray.Add(mapping);

        return arg;
    }

    /// <summary>
    /// Builds four reward entries; two have fixed text and icons given as numeric strings, and only
    /// the gold entry depends on the player.
    /// </summary>
    static object CALC_DUEL_TOWER_1()
    {
        LPCValue arg = LPCValueFactory.CreateArray();

        LPCValue mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("type", LPCValueFactory.Create("item"));
        mapping.AsMapping.Add("icon", LPCValueFactory.Create("40753"));
        mapping.AsMapping.Add("desc", LPCValueFactory.Create(L.DuelTower_0));
        arg.AsArray.Add(mapping);

        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("type", LPCValueFactory.Create("item"));
        mapping.AsMapping.Add("icon", LPCValueFactory.Create("40702"));
        mapping.AsMapping.Add("desc", LPCValueFactory.Create(L.DuelTower_1));
        arg.AsArray.Add(mapping);

        // Reads the "level" attribute of ME.user at call time rather than taking a parameter.
        int step = ME.user.QueryAttrib("level");
        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("type", LPCValueFactory.Create("item"));
        mapping.AsMapping.Add("icon", LPCValueFactory.Create("money"));
        // Integer division floors to whole tens: level 37 gives 3 * 100000 = 300000, and any level
        // under 10 gives 0.
        mapping.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.DuelTower_2, step / 10 * 100000)));
        arg.AsArray.Add(mapping);

        mapping = LPCValueFactory.CreateMapping();
        mapping.AsMapping.Add("type", LPCValueFactory.Create("item"));
        mapping.AsMapping.Add("icon", LPCValueFactory.Create("40513"));
        mapping.AsMapping.Add("desc", LPCValueFactory.Create(L.DuelTower_3));
        arg.AsArray.Add(mapping);

        return arg;
    }

    static object CALC_DUJIAOSHOU_PROP(int skill_level)
    {
        // Shifts the level down by two with a floor of 1. skill_level 1 to 3 all map to 1, giving
        // 20; skill_level 5 maps to 3, giving 60.
        skill_level = Math.Max(1, skill_level - 2);
        
		LPCValue skill = LPCValueFactory.CreateArray();
        LPCValue p = LPCValueFactory.CreateArray();
        p.AsArray.Add(LPCValueFactory.Create(13));
        p.AsArray.Add(LPCValueFactory.Create(skill_level * 20));
        skill.AsArray.Add(p);

        return skill;
	}  
	
    /// <summary>
    /// 计算独脚兽的技能的升级费用
    /// </summary>
    /// <param name="skill_level">技能当前等级</param>
    /// <param name="rarity">稀有度</param>
    static object CALC_DUJIAOSHOU_UPGRADE_REQUEST(int skill_level, int rarity)
    {
        // Cost rises by 10 per level: skill_level 7 returns 70, and 0 returns 0.
        return skill_level * 10;
    }

    /// <summary>
    /// 读秒决技能的信仰属性
    /// </summary>
    static object CALC_DUYANBAOJUN_FAITH_PROP(int level)
    {
        // Builds LPC array text and parses it. Level 5 yields "({({7,10})})", an array holding one
        // pair [7, 10].
        return LPC.LPCRestoreString.RestoreFromString("({" +
            "({7," + level * 2 + "})" +
        "})");
    }

    /// <summary>
    /// 读秒决技能的契约属性
    /// </summary>
    static object CALC_DUYANBAOJUN_IMMOLATE_PROP(int level)
    {
        // Same shape as the faith method, with 8 as the first element of the pair: level 3 parses
        // "({({8,6})})".
        return LPC.LPCRestoreString.RestoreFromString("({" +
            "({8," + level * 2 + "})" +
        "})");
    }

    static object CALC_ELITE_INSTANCE_MOP_UP_COST(int iCurNum, int iInstanceLv)
    {
        // Returns ["gem", amount], where the amount is a COST constant chosen by the attempt
        // number iCurNum.
        LPCValue arg = LPCValueFactory.CreateArray();
        string strCostType = "gem";
        int iCostAmount = 0;
        // iCurNum 1 to 3 uses the first tier and 4 to 8 the second. Zero, negatives and 9 or more
        // leave the cost at 0.
        if (iCurNum >= 1 && iCurNum <= 3)
        {
            iCostAmount = COST.ELITE_MOP_UP_1_TO_3;
        }
        else if(iCurNum >= 4 && iCurNum <= 8)
        {
            iCostAmount = COST.ELITE_MOP_UP_4_TO_8;
        }
        arg.AsArray.Add(LPCValueFactory.Create(strCostType));
        arg.AsArray.Add(LPCValueFactory.Create(iCostAmount));
        return arg;
    }
    
	// 翡翠巨龙属性
	static object CALC_EMERALD_DRAGON_PROP(int skill_level)
	{
		//防止同一技能多个属性组合，后加入的属性无法取得
		LPCValue nullMapping = null;
		
		// Builds the same {"level", "prop"} list as CALC_DRAGON_PROP. It adds four five-number
		// tier entries at levels 10, 15, 20 and 25, whose last number runs from 1 to 4 and which
		// are threaded through nullMapping.
		LPCValue skill = LPCValueFactory.CreateArray();
		LPCArray prop_array = skill.AsArray;
		LPCValue p = LPCValueFactory.CreateArray();
		LPCValue v = LPCValueFactory.CreateMapping();
		
		p.AsArray.Add(LPCValueFactory.Create(2774));
		// skill_level 2 gives 80.
		if (skill_level > 0)
			p.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
		else
			p.AsArray.Add(LPCValueFactory.Create("?"));
			
		v.AsMapping.Add("level", LPCValueFactory.Create(1));
		v.AsMapping.Add("prop", p);
		prop_array.Add(v);
		
		// 6
		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(495));
		if (skill_level > 5)
			p.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
		else
			p.AsArray.Add(LPCValueFactory.Create("?"));

		v.AsMapping.Add("level", LPCValueFactory.Create(6));
		v.AsMapping.Add("prop", p);
		prop_array.Add(v);

		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(4693));
		p.AsArray.Add(LPCValueFactory.Create(200));
		p.AsArray.Add(LPCValueFactory.Create(22124));
		p.AsArray.Add(LPCValueFactory.Create(1));
		p.AsArray.Add(LPCValueFactory.Create(1));

		v.AsMapping.Add("level", LPCValueFactory.Create(10));
		v.AsMapping.Add("prop", p);

		// Each tier entry is held in nullMapping, then added at once if skill_level is below the
		// next plain entry's unlock level. Otherwise it is added after that plain entry if
		// skill_level is below the next tier. Failing both, it is never added.
		nullMapping = v;

        if (skill_level < 11 && nullMapping != null) 
        {
            prop_array.Add(nullMapping);
            nullMapping = null;
        }

		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(26));
		if (skill_level > 10)
			p.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 40));
		else
			p.AsArray.Add(LPCValueFactory.Create("?"));

		v.AsMapping.Add("level", LPCValueFactory.Create(11));
		v.AsMapping.Add("prop", p);
		prop_array.Add(v);
		
		// back
        if (skill_level < 15 && nullMapping != null)
        {
            prop_array.Add(nullMapping);
            nullMapping = null;
        }
		
		//15
		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(4693));
		p.AsArray.Add(LPCValueFactory.Create(200));
		p.AsArray.Add(LPCValueFactory.Create(22124));
		p.AsArray.Add(LPCValueFactory.Create(1));
		p.AsArray.Add(LPCValueFactory.Create(2));

		v.AsMapping.Add("level", LPCValueFactory.Create(15));
		v.AsMapping.Add("prop", p);
		
		nullMapping = v;

        // Traced orders: skill_level 17 gives 1, 6, 11, 16, tier15, tier20, 21, tier25;
        // skill_level 12 gives 1, 6, 11, tier10, tier15, 16, tier20, 21, tier25.
        if (skill_level < 16 && nullMapping != null)
        {
            prop_array.Add(nullMapping);
            nullMapping = null;
        }
		
		// 16
		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(2995));
		// skill_level 18 gives (18-15)*30 = 90.
		if (skill_level > 15)
			p.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
		else
			p.AsArray.Add(LPCValueFactory.Create("?"));

		v.AsMapping.Add("level", LPCValueFactory.Create(16));
		v.AsMapping.Add("prop", p);
		prop_array.Add(v);
		
		// back
        if (skill_level < 20 && nullMapping != null)
        {
            prop_array.Add(nullMapping);
            nullMapping = null;
        }

        // 20
		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(4693));
		p.AsArray.Add(LPCValueFactory.Create(200));
		p.AsArray.Add(LPCValueFactory.Create(22124));
		p.AsArray.Add(LPCValueFactory.Create(1));
		p.AsArray.Add(LPCValueFactory.Create(3));

		v.AsMapping.Add("level", LPCValueFactory.Create(20));
		v.AsMapping.Add("prop", p);
		nullMapping = v;
		
        if (skill_level < 21 && nullMapping != null)
        {
            prop_array.Add(nullMapping);
            nullMapping = null;
        }
		
		//21
		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(520));
		// skill_level 24 gives (24-20)*30 = 120.
		if (skill_level > 20)
			p.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
		else
			p.AsArray.Add(LPCValueFactory.Create("?"));

		v.AsMapping.Add("level", LPCValueFactory.Create(21));
		v.AsMapping.Add("prop", p);
		prop_array.Add(v);
		
        if (skill_level < 25 && nullMapping != null)
        {
            prop_array.Add(nullMapping);
            nullMapping = null;
        }
		
		//25
		p = LPCValueFactory.CreateArray();
		v = LPCValueFactory.CreateMapping();
		p.AsArray.Add(LPCValueFactory.Create(4693));
		p.AsArray.Add(LPCValueFactory.Create(200));
		p.AsArray.Add(LPCValueFactory.Create(22124));
		p.AsArray.Add(LPCValueFactory.Create(1));
		p.AsArray.Add(LPCValueFactory.Create(4));

		v.AsMapping.Add("level", LPCValueFactory.Create(25));
		v.AsMapping.Add("prop", p);
		
		// The level-25 tier is appended without going through nullMapping, so it is always the
		// last entry; at skill_level 25 the list is 1, 6, 11, 16, 21, tier25.
		prop_array.Add(v);
		return skill;
	}  
    
    
    static object CALC_ENCHANT_GAMBLE_MAX_NUM(int vipLv, string type)
    {
        // Caps vipLv at 10, so higher levels use the top row; negative values fall to the default
        // branches.
        vipLv = Math.Min(vipLv, 10);
        // Two tables are keyed by type. "free" and "gem" differ only at vipLv 0 to 3 (1 vs 0, 2 vs
        // 1) and match from 4 up; any other type string returns 0.
        if (type == "free")
        {
            switch (vipLv)
            {
                case 0:
                    return 1;
                case 1:
                case 2:
                case 3:
                    return 2;
                case 4:
                case 5:
                    return 3;
                case 6:
                case 7:
                    return 4;
                case 8:
                case 9:
                case 10:
                    return 5;
                default:
                    // Reached only by a negative vipLv, which still gets one free attempt.
                    return 1;
            }
        }
        else if (type == "gem")
        {
            switch (vipLv)
            {
                case 0:
                    return 0;
                case 1:
                case 2:
                case 3:
                    return 1;
                case 4:
                case 5:
                    return 3;
                case 6:
                case 7:
                    return 4;
                case 8:
                case 9:
                case 10:
                    return 5;
                default:
                    // Reached only by a negative vipLv, which gets no gem attempts.
                    return 0;
            }
        }
        else return 0;
    }
}
