/*
 * Formulas on ScriptM that return game values as object: two gem costs for resetting counts, a
 * resistance percentage scaled by level, and four builders that list a skill's upgrade entries for
 * a given skill level. The cost formulas read the user's "level" property or nothing at all, while
 * the resistance formula calls the CALC_LEVEL_MAX_HP formula through Formula<int>. Each builder
 * returns an LPC array of mappings with "level" and "prop" keys. A plain entry's amount reads "?"
 * until skill_level reaches its level, and five-element milestone entries at every fifth level
 * from 10 either sit in level order or move after a later entry, depending on skill_level.
 */
using Logic.LPC;

public partial class ScriptM
{
	private static object
	CALC_RESET_CHALLENGE_TIMS_GEM_COST(
	    Logic.Property user)
	{
	    // Returns the fixed cost 10 for every user.
	    return 10;
	}

	/// <summary>
	/// ( user ) => { return gem_cost; }
	/// </summary>
	/// <param name="user">用户</param>
	/// <returns>重置扫荡花费. e.g., 60</returns>
	private static object
	CALC_RESET_CHOP_TIMS_GEM_COST(
	    Logic.Property user)
	{
	    // The user's level is the only input to this cost.
	    int level = user.Query<int>("level");

	    // Integer division floors level to a multiple of 10 before the sum is tripled: level 0
	    // gives (20 + 0) * 3 = 60, level 37 gives (20 + 30) * 3 = 150, and level 40 gives 180.
	    return (20 + level / 10 * 10) * 3;
	}
	
	/// <summary>
	/// ( resist_value, level ) => { return .. }
	/// </summary>
	/// <param name="resist_value">抵抗属性值. e.g., 160</param>
	/// <param name="level">等级. e.g., 10</param>
	/// <returns>抵抗属性的百分比变化. e.g., 200</returns>
	private static object
	CALC_RESIST_CHANGE(
	    float resist_value,
	    Logic.LPC.LPCValue level)
	{
	    // level arrives as an LPCValue and is read once as an int, which feeds both the max-HP
	    // lookup and the level scaling.
	    int ilevel = level.AsInt;
	    // Resistance is measured against 2% of the level's max HP from the CALC_LEVEL_MAX_HP
	    // formula and multiplied by 60, then scaled by 40 / (level + 40), so the same value counts
	    // for less at higher levels; the int cast truncates the double result. If max HP at level
	    // 10 were 1000: 60 * 160 / 20 = 480, times 40 / 50 gives 384.
	    int value = (int)(60f * resist_value /
	                      (0.02 * Formula<int>("CALC_LEVEL_MAX_HP", ilevel)) *
	                      40.0 / (ilevel + 40));
	
	    // Above 400 only half of the excess counts, and the halving is integer: 500 becomes 450
	    // and 401 stays 400.
	    if (value > 400) {
	        value = 400 + (value - 400) / 2;
	    }
	
	    return value;
	}

	/// <summary>
	/// ( skill_level ) => { return .. }
	/// </summary>
	/// <param name="skill_level">技能等级. e.g., 1</param>
	/// <returns>相关技能列表. e.g., .. </returns>
	private static object
	CALC_RIDGE_ASSASSIN_PROP(
	    int skill_level)
	{
	    // optional holds a milestone entry whose place waits on skill_level; each later check
	    // either appends it and clears it, or leaves it to be replaced by the next milestone.
	    LPCValue optional = null;
	    // skill_upgrade is the value returned, and entries are added through skill_array, its
	    // array view.
	    LPCValue skill_upgrade = LPCValueFactory.CreateArray();
	    LPCArray skill_array = skill_upgrade.AsArray;
	    LPCValue unit;
	    LPCValue prop;
	    // unit and prop get new values for every entry, so no two entries share a list or a
	    // mapping.
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    // A plain entry's unit is [first value, amount]. The amount is a number once skill_level
	    // reaches the entry's level and the string "?" before that, so readers of the result must
	    // accept both types.
	    unit.AsArray.Add(LPCValueFactory.Create(25));
	
	    if (skill_level > 0) {
	        // The amount grows from level 1: skill 12 gives 12 * 40 = 480.
	        unit.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    // Each entry is a mapping {"level": unlock level, "prop": unit}, appended in the order it
	    // is built.
	    prop.AsMapping.Add("level", LPCValueFactory.Create(1));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(13));
	
	    // The level-6 entry counts only the levels above 5: skill 6 gives 30, skill 12 gives 210,
	    // and skill 5 or lower gives "?".
	    if (skill_level > 5) {
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(6));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    // Milestone units have five elements, and none of them depends on skill_level; only the
	    // last element changes, rising 1, 2, 3, 4 across the milestones at 10, 15, 20 and 25.
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22134));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(10));
	    prop.AsMapping.Add("prop", unit);
	    optional = prop;
	
	    // A milestone is appended in level order while skill_level is at or below its level;
	    // otherwise it stays in optional and moves after the next plain entry.
	    if (skill_level < 11 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(520));
	
	    if (skill_level > 10) {
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(11));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	
	    // A held level-10 milestone lands after the level-11 entry only for skill 11 to 14. From
	    // 15 on, optional is overwritten below, so the level-10 entry does not appear.
	    if (skill_level < 15 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22134));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(2));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(15));
	    prop.AsMapping.Add("prop", unit);
	    optional = prop;
	
	    if (skill_level < 16 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(2865));
	
	    if (skill_level > 15) {
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(16));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	
	    // The same rule applies at level 15: the milestone follows the level-16 entry for skill 16
	    // to 19 and is absent from 20 on.
	    if (skill_level < 20 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22134));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(3));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(20));
	    prop.AsMapping.Add("prop", unit);
	    optional = prop;
	
	    if (skill_level < 21 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(496));
	
	    if (skill_level > 20) {
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 40));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(21));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	
	    // The level-20 milestone follows the level-21 entry for skill 21 to 24. At 25 or above it
	    // is not added, because nothing appends optional after this point.
	    if (skill_level < 25 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22134));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(4));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(25));
	    prop.AsMapping.Add("prop", unit);
	    // The last milestone is appended with no check, so it always ends the list. Skill 1 keeps
	    // strict level order, skill 12 yields levels 1, 6, 11, 10, 15, 16, 20, 21, 25, and skill
	    // 22 yields 1, 6, 11, 16, 21, 20, 25.
	    skill_array.Add(prop);
	    return skill_upgrade;
	}

	/// <summary>
	/// ( skill_level ) => { return .. }
	/// </summary>
	/// <param name="skill_level">技能等级. e.g., 1</param>
	/// <returns>落石龙技能列表. e.g., ..</returns>
	private static object
	CALC_ROCK_DRAGON_PROP(
	    int skill_level)
	{
	    // Uses the same held-milestone scheme as CALC_RIDGE_ASSASSIN_PROP, with plain entries at
	    // levels 1, 6, 11 and 16 and milestones at 10, 15 and 20.
	    LPCValue optional = null;
	    LPCValue skill_upgrade = LPCValueFactory.CreateArray();
	    LPCArray skill_array = skill_upgrade.AsArray;
	    LPCValue unit;
	    LPCValue prop;
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(10));
	
	    if (skill_level > 0) {
	        // skill 3 gives 3 * 40 = 120.
	        unit.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(1));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(3));
	
	    if (skill_level > 5) {
	        // The amount grows by 80 per level above 5: skill 8 gives 240.
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 80));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(6));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22054));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(10));
	    prop.AsMapping.Add("prop", unit);
	    optional = prop;
	
	    if (skill_level < 11 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(2978));
	
	    // skill 13 gives (13 - 10) * 20 = 60, and skill 10 or lower gives "?".
	    if (skill_level > 10) {
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(11));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	
	    if (skill_level < 15 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22054));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(2));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(15));
	    prop.AsMapping.Add("prop", unit);
	    optional = prop;
	
	    // For skill 15 or below, the level-15 milestone goes in right here, ahead of the level-16
	    // entry.
	    if (skill_level < 16 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(520));
	
	    if (skill_level > 15) {
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 20));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(16));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	
	    // The level-15 milestone follows the level-16 entry for skill 16 to 19 and is absent from
	    // 20 on.
	    if (skill_level < 20 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22054));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(3));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(20));
	    prop.AsMapping.Add("prop", unit);
	    // The level-20 milestone closes the list unconditionally: skill 17 yields levels 1, 6, 11,
	    // 16, 15, 20.
	    skill_array.Add(prop);
	    return skill_upgrade;
	}

	/// <summary>
	/// ( skill_level ) => { return .. }
	/// </summary>
	/// <param name="skill_level">技能等级. e.g., 1</param>
	/// <returns>落石技能列表. e.g., ..</returns>
	private static object
	CALC_ROCK_PROP(
	    int skill_level)
	{
	    // Plain entries sit at levels 1, 6 and 11, with milestones at 10 and 15; the level-10
	    // milestone is appended in place when skill_level is 10 or lower and is otherwise held in
	    // optional.
	    LPCValue optional = null;
	    LPCValue skill_upgrade = LPCValueFactory.CreateArray();
	    LPCArray skill_array = skill_upgrade.AsArray;
	    LPCValue unit;
	    LPCValue prop;
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(10));
	
	    if (skill_level > 0) {
	        // 30 per skill level: skill 4 gives 120.
	        unit.AsArray.Add(LPCValueFactory.Create(skill_level * 30));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(1));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(3));
	
	    if (skill_level > 5) {
	        // 100 per level above 5: skill 7 gives 200, and skill 5 gives "?".
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 100));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(6));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22030));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(10));
	    prop.AsMapping.Add("prop", unit);
	
	    if (skill_level <= 10) {
	        skill_array.Add(prop);
	    } else {
	        optional = prop;
	    }
	
	    if (skill_level < 11 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(520));
	
	    if (skill_level > 10) {
	        // skill 14 gives (14 - 10) * 20 = 80.
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 20));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(11));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	
	    // The held level-10 milestone goes after the level-11 entry for skill 11 to 14; from 15 on
	    // it is left out.
	    if (skill_level < 15 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22030));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(2));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(15));
	    prop.AsMapping.Add("prop", unit);
	    // The level-15 milestone is always last: skill 12 yields levels 1, 6, 11, 10, 15, and
	    // skill 15 yields 1, 6, 11, 15.
	    skill_array.Add(prop);
	    return skill_upgrade;
	}

	/// <summary>
	/// ( skill_level ) => { return .. }
	/// </summary>
	/// <param name="skill_level">技能等级. e.g., 1</param>
	/// <returns>皇家战马技能列表. e.g., ..</returns>
	private static object
	CALC_ROYAL_HORSES_PROP(
	    int skill_level)
	{
	    // Follows the layout of CALC_RIDGE_ASSASSIN_PROP: plain entries at 1, 6, 11, 16 and 21 and
	    // milestones at 10, 15, 20 and 25, with the same rules for where a milestone lands or
	    // whether it is dropped.
	    LPCValue optional = null;
	    LPCValue skill_upgrade = LPCValueFactory.CreateArray();
	    LPCArray skill_array = skill_upgrade.AsArray;
	    LPCValue unit;
	    LPCValue prop;
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(13));
	
	    if (skill_level > 0) {
	        // skill 3 gives 3 * 40 = 120.
	        unit.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(1));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(26));
	
	    if (skill_level > 5) {
	        // (skill_level - 5) * 30: skill 9 gives 120.
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(6));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22214));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(10));
	    prop.AsMapping.Add("prop", unit);
	    optional = prop;
	
	    if (skill_level < 11 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(13));
	
	    if (skill_level > 10) {
	        // 40 per level above 10: skill 14 gives 160.
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 40));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(11));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	
	    // For skill 11 to 14 the held level-10 milestone follows the level-11 entry; from 15 on
	    // the level-15 milestone replaces it.
	    if (skill_level < 15 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22214));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(2));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(15));
	    prop.AsMapping.Add("prop", unit);
	    optional = prop;
	
	    if (skill_level < 16 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(2774));
	
	    if (skill_level > 15) {
	        // 50 per level above 15: skill 18 gives 150.
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 50));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(16));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	
	    // The level-15 milestone follows the level-16 entry for skill 16 to 19.
	    if (skill_level < 20 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22214));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(3));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(20));
	    prop.AsMapping.Add("prop", unit);
	    optional = prop;
	
	    if (skill_level < 21 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(2866));
	
	    if (skill_level > 20) {
	        // skill 23 gives (23 - 20) * 40 = 120.
	        unit.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 40));
	    } else {
	        unit.AsArray.Add(LPCValueFactory.Create("?"));
	    }
	
	    prop.AsMapping.Add("level", LPCValueFactory.Create(21));
	    prop.AsMapping.Add("prop", unit);
	    skill_array.Add(prop);
	
	    // For skill 21 to 24 the held level-20 milestone follows the level-21 entry; from 25 on it
	    // is not added.
	    if (skill_level < 25 && optional != null) {
	        skill_array.Add(optional);
	        optional = null;
	    }
	
	    unit = LPCValueFactory.CreateArray();
	    prop = LPCValueFactory.CreateMapping();
	    unit.AsArray.Add(LPCValueFactory.Create(4693));
	    unit.AsArray.Add(LPCValueFactory.Create(200));
	    unit.AsArray.Add(LPCValueFactory.Create(22214));
	    unit.AsArray.Add(LPCValueFactory.Create(1));
	    unit.AsArray.Add(LPCValueFactory.Create(4));
	    prop.AsMapping.Add("level", LPCValueFactory.Create(25));
	    prop.AsMapping.Add("prop", unit);
	    // This is always the final entry. Skill 23 yields levels 1, 6, 11, 16, 21, 20, 25, because
	    // the level-20 milestone is held past the level-21 entry and the earlier milestones were
	    // replaced in optional.
	    skill_array.Add(prop);
	    return skill_upgrade;
	}
}
