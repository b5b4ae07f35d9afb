/*
 * Computes skill and talent numbers for the game's formula table. Each private static method takes
 * levels and returns a boxed value, mostly an LPC array of [property id, amount] pairs. Most
 * talent methods clamp the skill level to 0..99, get a max-HP base through
 * Formula<int>("CALC_LEVEL_MAX_HP", user_level), and scale it by a percentage whose per-level rate
 * rises in each 20-level band. The two cute-passive methods build ordered milestone lists of
 * mappings with "level" and "prop" keys. The LP cost method reads a skill's cost record through
 * SkillM and calls other formulas by name, including the names of the two constant-returning
 * methods at the end.
 */
using System;
using System.IO;
using System.Linq;

using Logic;
using Logic.LPC;

public partial class ScriptM
{
	// 技能_50017, 学习自「情绪爆发」
	private static object CALC_ADVANCED_EFFECT_SPEED_TALENT(int level, int user_level)
	{
		// Outer array holding one [property id, amount] pair per granted property; this talent
		// grants only one.
		LPCValue ret = LPCValueFactory.CreateArray();
		// The bonus is a share of the max HP for the user's level, so it grows with user_level as
		// well as with skill level.
		int MaxHP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		// Clamping keeps the band terms below in range: level -3 acts as 0, and 150 acts as 99.
		level = Math.Min(99, Math.Max(0, level));
		// Piecewise-linear rate. Levels 1-20 add 0.2% each, 21-40 add 0.25%, 41-60 add 0.3%, 61-80
		// add 0.35% and 81-99 add 0.4%. For level 50 that is 0.04 + 0.05 + 0.03 = 0.12, so with
		// MaxHP 10000 the amount is 1200. Level 99 reaches 0.296.
		float percent = 0.002f * Math.Min(20, level) + 0.0025f * Math.Min(20, Math.Max(level - 20, 0)) + 0.003f * Math.Min(20, Math.Max(level - 40, 0)) + 0.0035f * Math.Min(20, Math.Max(level - 60, 0)) + 0.004f * Math.Min(19, Math.Max(level - 80, 0));
		LPCValue v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(13));
		// The cast truncates toward zero, so small percentages on a low MaxHP can yield 0.
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		return ret;
	}

	// 技能_50018, 学习自「轨道计算」
	private static object CALC_ADVANCED_EFFECT_TECHNICAL_TALENT(int level, int user_level)
	{
		LPCValue ret = LPCValueFactory.CreateArray();
		int MaxHP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = Math.Min(99, Math.Max(0, level));
		// Same band shape as the speed talent but with every rate doubled. Level 50 gives 0.24 and
		// level 99 gives 0.592 of MaxHP.
		float percent = 0.004f * Math.Min(20, level) + 0.005f * Math.Min(20, Math.Max(level - 20, 0)) + 0.006f * Math.Min(20, Math.Max(level - 40, 0)) + 0.007f * Math.Min(20, Math.Max(level - 60, 0)) + 0.008f * Math.Min(19, Math.Max(level - 80, 0));
		LPCValue v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(2767));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		return ret;
	}

	private static object CALC_ALLIANCE_AWARD(int level)
	{
		// Linear award: level 10 gives 150, and level 0 gives 100.
		return 100 + 5 * level;
	}

	// 「皮之篇-无意识」(I)学习技能等级提升所需经验
	private static object CALC_ALL_LINEAGE_UPGRADE_REQUEST(int skill_level, int rarity)
	{
		// The level is shifted down by one before the table lookup, so each band of five covers
		// the next five input levels. For example, skill_level 7 becomes 6 and costs 900, and
		// skill_level 12 becomes 11 and costs 1500.
		--skill_level;
		if (skill_level >= 1 && skill_level <= 5)
			return 300;
		else if (skill_level >= 6 && skill_level <= 10)
			return 900;
		else if (skill_level >= 11 && skill_level <= 15)
			return 1500;
		else if (skill_level >= 16 && skill_level <= 20)
			return 3000;
		else if (skill_level >= 21 && skill_level <= 25)
			return 5000;
		else if (skill_level >= 26 && skill_level <= 30)
			return 7000;
		else if (skill_level >= 31 && skill_level <= 35)
			return 9000;
		else if (skill_level >= 36 && skill_level <= 40)
			return 12000;
		else if (skill_level >= 41 && skill_level <= 45)
			return 15000;
		else if (skill_level >= 46 && skill_level <= 50)
			return 18000;
		else if (skill_level >= 51 && skill_level <= 55)
			return 22000;
		// Shifted levels above 55 fall through to here and cost the same as the top band.
		return 22000;
	}

	// 天使 - 可爱被动(忠诚度提升效果)
	private static object CALC_ANGEL_PROP(int skill_level)
	{
		// pending holds a milestone entry that has not been added yet. It is appended only when the
		// check after the next tier passes. If a later milestone overwrites it first, it never
		// reaches the result.
		LPCValue pending = null;
		// entries aliases ret's array, so adding to entries fills the returned value.
		LPCValue ret = LPCValueFactory.CreateArray();
		LPCArray entries = ret.AsArray;

		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(25));
		// Each prop array is [property id, value]. A milestone not yet reached gets "?" in place
		// of its number. This first milestone counts from level 1, so skill_level 3 gives 120.
		if (skill_level > 0)
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		// The value counts only levels past the milestone threshold: skill_level 8 gives (8-5)*30
		// = 90.
		if (skill_level > 5)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		// This milestone's prop has five fixed numbers instead of a level-scaled value, and the
		// later reward milestones differ only in the last number.
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22126));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		pending = entry;

		// For skill_level up to 10, the level-10 milestone is placed before the level-11 one. For
		// higher levels it waits in pending.
		if (skill_level < 11 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2811));
		if (skill_level > 10)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 200));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		// For skill_level 11 to 14, the held level-10 entry lands after the level-11 entry, so
		// list order depends on the skill level.
		if (skill_level < 15 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22126));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		// Assigning pending here replaces any level-10 entry still held.
		pending = entry;

		// For skill_level up to 15, the level-15 entry is added at once, ahead of the level-16
		// milestone.
		if (skill_level < 16 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4500));
		if (skill_level > 15)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		if (skill_level < 20 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22126));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		pending = entry;

		// After this check pending is no longer used, and any entry still pending is never added.
		if (skill_level < 21 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2865));
		// At skill_level 23 this shows (23-20)*30 = 90.
		if (skill_level > 20)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		// This check still reads pending. For skill_level 21 to 24, the level-20 entry is added
		// here, after the level-21 milestone.
		if (skill_level < 25 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22126));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(4));
		entry.AsMapping.Add("level", LPCValueFactory.Create(25));
		entry.AsMapping.Add("prop", prop);
		// The last milestone is added directly, so it is in the list at every skill level, after
		// all the others.
		entries.Add(entry);

		return ret;
	}

	// 技能_50132, 学习自「蛮皮」
	private static object CALC_ANIMAL_ANCIENT_FUR(int level, int user_level)
	{
		LPCValue ret = LPCValueFactory.CreateArray();
		int MaxHP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = Math.Min(99, Math.Max(0, level));

		// Two independent curves on the same MaxHP base. The first reaches 0.2465 at level 99, and
		// the second uses the slower 0.09%-0.21% bands and reaches 0.1479.
		float BlockRating_percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));
		float ResiliencePhysical_percent = 0.0009f * Math.Min(20, level) + 0.0012f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0015f * Math.Min(20, Math.Max(level - 40, 0)) + 0.0018f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0021f * Math.Min(19, Math.Max(level - 80, 0));

		LPCValue v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(10));
		v.AsArray.Add(LPCValueFactory.Create((int)(BlockRating_percent * MaxHP)));
		ret.AsArray.Add(v);

		v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(562));
		v.AsArray.Add(LPCValueFactory.Create((int)(ResiliencePhysical_percent * MaxHP)));
		ret.AsArray.Add(v);

		return ret;
	}

	// 技能_50128, 学习自「锋利獠牙」
	private static object CALC_ANIMAL_BLOODY_SHARP_TEETH(int level, int user_level)
	{
		LPCValue ret = LPCValueFactory.CreateArray();
		int MaxHP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = Math.Min(99, Math.Max(0, level));
		// One percentage feeds both pairs, so the two properties always get equal amounts.
		float percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));

		LPCValue v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(25));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(2865));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		return ret;
	}

	// 技能_50133, 学习自「残忍意志」
	private static object CALC_ANIMAL_CRUEL_WILL(int level, int user_level)
	{
		LPCValue ret = LPCValueFactory.CreateArray();
		int MaxHP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = Math.Min(99, Math.Max(0, level));
		// At level 40 this is 0.03 + 0.04 = 0.07, so with MaxHP 10000 each property gets 700.
		float percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));

		LPCValue v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(2768));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(520));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		return ret;
	}

	// 技能_50125, 学习自「面容肖似」
	private static object CALC_ANIMAL_EPISITE(int level, int user_level)
	{
		LPCValue ret = LPCValueFactory.CreateArray();
		level = Math.Min(99, Math.Max(0, level));

		LPCValue v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(2803));
		// This talent ignores MaxHP: both properties get a flat 10 per clamped level, so level 99
		// gives 990.
		v.AsArray.Add(LPCValueFactory.Create(10 * level));
		ret.AsArray.Add(v);

		v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(2784));
		v.AsArray.Add(LPCValueFactory.Create(10 * level));
		ret.AsArray.Add(v);

		return ret;
	}

	// 技能_50126, 学习自「兽的气息」
	private static object CALC_ANIMAL_FAST_ENOUGH(int level, int user_level)
	{
		LPCValue ret = LPCValueFactory.CreateArray();
		int MaxHP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = Math.Min(99, Math.Max(0, level));
		// The two curves differ in rate: at level 20 the first gives 0.03 and the second gives
		// 0.018 of MaxHP.
		float str_percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));
		float speed_percent = 0.0009f * Math.Min(20, level) + 0.0012f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0015f * Math.Min(20, Math.Max(level - 40, 0)) + 0.0018f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0021f * Math.Min(19, Math.Max(level - 80, 0));

		LPCValue v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(13));
		v.AsArray.Add(LPCValueFactory.Create((int)(str_percent * MaxHP)));
		ret.AsArray.Add(v);

		v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(496));
		v.AsArray.Add(LPCValueFactory.Create((int)(speed_percent * MaxHP)));
		ret.AsArray.Add(v);

		return ret;
	}

	// 技能_50130, 学习自「雄性独狼」
	private static object CALC_ANIMAL_FORCE_RAGE(int level, int user_level)
	{
		LPCValue ret = LPCValueFactory.CreateArray();
		int MaxHP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = Math.Min(99, Math.Max(0, level));
		float percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));

		LPCValue v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(2772));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(520));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		return ret;
	}

	// 技能_50131, 学习自「兴趣爆发」
	private static object CALC_ANIMAL_OVERCLOCKING_LISTENING(int level, int user_level)
	{
		LPCValue ret = LPCValueFactory.CreateArray();
		int MaxHP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = Math.Min(99, Math.Max(0, level));
		// Uses only the slower curve, and both properties get the same amount.
		float percent = 0.0009f * Math.Min(20, level) + 0.0012f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0015f * Math.Min(20, Math.Max(level - 40, 0)) + 0.0018f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0021f * Math.Min(19, Math.Max(level - 80, 0));

		LPCValue v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(2789));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(2788));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		return ret;
	}

	// 野兽本能被动效果(动物)
	private static object CALC_ANIMAL_TALENT_DESC()
	{
		LPCValue ret = LPCValueFactory.CreateArray();
		// Each tier is a mapping of a percent threshold and localized description text, listed in
		// ascending percent order.
		int probability = 10;
		string talent_descripiton = L.CALC_ANIMAL_TALENT_DESC_1;
		LPCValue tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(probability));
		tier.AsMapping.Add("content", LPCValueFactory.Create(talent_descripiton));
		ret.AsArray.Add(tier);

		probability = 25;
		// With no arguments, string.Format still parses the localized text as a format string, so
		// doubled braces in it become single braces.
		talent_descripiton = string.Format(L.CALC_ANIMAL_TALENT_DESC_2);
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(probability));
		tier.AsMapping.Add("content", LPCValueFactory.Create(talent_descripiton));
		ret.AsArray.Add(tier);

		probability = 40;
		talent_descripiton = L.CALC_ANIMAL_TALENT_DESC_3;
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(probability));
		tier.AsMapping.Add("content", LPCValueFactory.Create(talent_descripiton));
		ret.AsArray.Add(tier);

		probability = 55;
		talent_descripiton = string.Format(L.CALC_ANIMAL_TALENT_DESC_4);
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(probability));
		tier.AsMapping.Add("content", LPCValueFactory.Create(talent_descripiton));
		ret.AsArray.Add(tier);

		probability = 70;
		talent_descripiton = L.CALC_ANIMAL_TALENT_DESC_5;
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(probability));
		tier.AsMapping.Add("content", LPCValueFactory.Create(talent_descripiton));
		ret.AsArray.Add(tier);

		probability = 85;
		talent_descripiton = string.Format(L.CALC_ANIMAL_TALENT_DESC_6);
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(probability));
		tier.AsMapping.Add("content", LPCValueFactory.Create(talent_descripiton));
		ret.AsArray.Add(tier);

		// The top tier uses 99 rather than 100 as its threshold.
		probability = 99;
		talent_descripiton = L.CALC_ANIMAL_TALENT_DESC_7;
		tier = LPCValueFactory.CreateMapping();
		tier.AsMapping.Add("percent", LPCValueFactory.Create(probability));
		tier.AsMapping.Add("content", LPCValueFactory.Create(talent_descripiton));
		ret.AsArray.Add(tier);

		return ret;
	}

	// 技能_50127, 学习自「野性咆哮」
	private static object CALC_ANIMAL_WILD_ROARING(int level, int user_level)
	{
		LPCValue ret = LPCValueFactory.CreateArray();
		int MaxHP = Formula<int>("CALC_LEVEL_MAX_HP", user_level);
		level = Math.Min(99, Math.Max(0, level));
		// Same curve as the other 0.15%-band talents: level 60 gives 0.03 + 0.04 + 0.05 = 0.12 of
		// MaxHP for each property.
		float percent = 0.0015f * Math.Min(20, level) + 0.002f * Math.Min(20, Math.Max(level - 20, 0)) + 0.0025f * Math.Min(20, Math.Max(level - 40, 0)) + 0.003f * Math.Min(20, Math.Max(level - 60, 0)) + 0.0035f * Math.Min(19, Math.Max(level - 80, 0));

		LPCValue v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(26));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		v = LPCValueFactory.CreateArray();
		v.AsArray.Add(LPCValueFactory.Create(2866));
		v.AsArray.Add(LPCValueFactory.Create((int)(percent * MaxHP)));
		ret.AsArray.Add(v);

		return ret;
	}

	//@props: ({
	//@	source, [Property], 技能持有者
	//@	skill_level,  [int], 技能等级，
	//@	skill_rank, [int]， 技能的稀有度,
	//@	skill_id,   [int], 技能id
	//@}),
	//
	// 技能消耗的LP
	private static object CALC_APPLY_SKILL_LP_COST(Property source, int skill_level, int skill_rank, int skill_id, int skill_4d)
	{
		// The static skill record supplies both the cost descriptor and the attribute list used
		// below.
		Dbase skinfo = SkillM.GetSkillInfo(skill_id);
		int userlv = 0;
		// With no source, the user level stays 0, and the level-based formulas get 0.
		if (source != null)
			userlv = source.Query<int>("level");

		// The cost array is read by position: element 0 selects the pricing mode, and element 2 is
		// a percentage multiplier.
		LPCValue cost = skinfo.Query("skill_cost");
		// A stored 150 becomes a factor of 1.5, and 100 keeps the base unchanged.
		float factor = 0.01f * cost.AsArray[2].AsInt;
		int lp_cost;
		int value = 0;
		if (cost.AsArray[0].AsInt == 1)
		{
			string att_type = L.CALC_APPLY_SKILL_LP_COST_1;
			LPCValue atts = skinfo.Query("attrib");
			// Skills whose attribute list contains this localized type are priced from max MP.
			// With max MP 1000, 1000*6/25/10 = 24, then *0.85*0.6 = 12.24, truncated to 12.
			if (atts.AsArray.IndexOf(LPCValueFactory.Create(att_type)) != -1)
				lp_cost = (int)(1f * Formula<int>("CALC_LEVEL_MAX_MP", userlv) * 6f / 25f / 10f * 0.85 * 0.6);
			else
				lp_cost = Formula<int>("CALC_SKILL_STD_LP_COST", skill_rank, skill_level);
			// The multiplier applies after the base is chosen. A base of 12 with factor 1.5 gives
			// 18.
			value = (int)(1f * lp_cost * factor);
		}
		else if (cost.AsArray[0].AsInt == 2)
			value = (int)(1f * Formula<int>("CALC_SKILL_LEVEL_STD_LP_COST", userlv) * factor);

		// Modes other than 1 and 2 leave value at 0. Every result below 1, including truncated
		// fractions, is raised to a minimum cost of 1.
		return value < 1 ? 1 : value;
	}

	// 铁壁公主 - 可爱被动(忠诚度提升效果)
	private static object CALC_ARMORED_PRINCESS_PROP(int skill_level)
	{
		// Built the same way as the angel milestones, with its own property ids. This list stops
		// at level 20.
		LPCValue pending = null;
		LPCValue ret = LPCValueFactory.CreateArray();
		LPCArray entries = ret.AsArray;

		LPCValue prop = LPCValueFactory.CreateArray();
		LPCValue entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(25));
		if (skill_level > 0)
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 40));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		if (skill_level > 5)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		// The reward entries here carry a different third number from the angel list but use the
		// same 1, 2, 3 progression in the last slot.
		prop.AsArray.Add(LPCValueFactory.Create(22194));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		pending = entry;

		// As in the angel list, the level-10 entry is placed before or after the level-11
		// milestone depending on skill_level.
		if (skill_level < 11 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2795));
		if (skill_level > 10)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 10) * 30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		if (skill_level < 15 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22194));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pending = entry;

		if (skill_level < 16 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(520));
		if (skill_level > 15)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 60));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		if (skill_level < 20 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22194));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		// The final level-20 entry is added directly instead of through pending, so it is always
		// last.
		entries.Add(entry);

		return ret;
	}

	// 技能标准LP消耗（按稀有度和等级）: the price table is written nowhere; the placeholder COST.SKILL_STD_LP.
	private static object CALC_SKILL_STD_LP_COST(int skill_rank, int skill_level)
	{
		// Returns COST.SKILL_STD_LP for every rank and level, so the mode-1 branch above gets the
		// same base regardless of these arguments.
		return COST.SKILL_STD_LP;
	}

	// 技能标准LP消耗（按用户等级）: likewise COST.SKILL_LEVEL_STD_LP.
	private static object CALC_SKILL_LEVEL_STD_LP_COST(int user_level)
	{
		// Likewise returns COST.SKILL_LEVEL_STD_LP at every user level. Mode-2 costs then vary
		// only with the skill's factor.
		return COST.SKILL_LEVEL_STD_LP;
	}
}
