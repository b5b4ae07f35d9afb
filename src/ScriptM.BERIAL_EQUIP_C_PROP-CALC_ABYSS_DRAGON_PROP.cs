/*
 * Builds LPC arrays and mappings that describe level-based item amounts, reward text, totem bonus
 * steps and skill tiers. Every method is static and keeps no shared state. Amounts come either
 * from the CALC_LEVEL_MAX_HP formula, called through ScriptM.Formula, or from fixed tables inside
 * the method, and results are nested values built with LPCValueFactory. The totem methods share
 * CALC_TOTEM_BONUS_INFO, which turns a step level into a {level, desc} mapping;
 * CALC_TOTEM_BONUS_ENABLE decides which step to pass to it. Where an entry may be absent, an empty
 * array holds its slot so that later positions don't shift.
 */
using Logic.LPC;

public partial class ScriptM {
	
	/// <summary>
	/// Returns ten entries in a fixed order. They alternate between a four-value entry, whose last
	/// value is 1, 11, 21, 31 or 41, and a three-value entry, whose last value is 10, 20, 30, 40 or
	/// 50. Only the second value of the 2886 entries depends on level. It is hp for that level
	/// times 1% for the first entry and 0.5% for the others, truncated toward zero by the int cast.
	/// For example, hp 12345 gives 123 and 61.
	/// </summary>
	static System.Object BERIAL_EQUIP_C_PROP(System.Int32 level) {
		var ret = LPCValueFactory.CreateArray();
		var hp = ScriptM.Formula<System.Int32>("CALC_LEVEL_MAX_HP", level);
		var entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(2886));
		entry.AsArray.Add(LPCValueFactory.Create((int)(hp * 0.01)));
		entry.AsArray.Add(LPCValueFactory.Create(23006));
		entry.AsArray.Add(LPCValueFactory.Create(1));
		ret.AsArray.Add(entry);
		entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(7));
		entry.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsArray.Add(LPCValueFactory.Create(10));
		ret.AsArray.Add(entry);
		entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(4034));
		entry.AsArray.Add(LPCValueFactory.Create(5));
		entry.AsArray.Add(LPCValueFactory.Create(23006));
		entry.AsArray.Add(LPCValueFactory.Create(11));
		ret.AsArray.Add(entry);
		entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(7));
		entry.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsArray.Add(LPCValueFactory.Create(20));
		ret.AsArray.Add(entry);
		entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(2886));
		entry.AsArray.Add(LPCValueFactory.Create((int)(hp * 0.005)));
		entry.AsArray.Add(LPCValueFactory.Create(23006));
		entry.AsArray.Add(LPCValueFactory.Create(21));
		ret.AsArray.Add(entry);
		entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(118));
		entry.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsArray.Add(LPCValueFactory.Create(30));
		ret.AsArray.Add(entry);
		entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(2886));
		entry.AsArray.Add(LPCValueFactory.Create((int)(hp * 0.005)));
		entry.AsArray.Add(LPCValueFactory.Create(23006));
		entry.AsArray.Add(LPCValueFactory.Create(31));
		ret.AsArray.Add(entry);
		entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(7));
		entry.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsArray.Add(LPCValueFactory.Create(40));
		ret.AsArray.Add(entry);
		entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(2886));
		entry.AsArray.Add(LPCValueFactory.Create((int)(hp * 0.005)));
		entry.AsArray.Add(LPCValueFactory.Create(23006));
		entry.AsArray.Add(LPCValueFactory.Create(41));
		ret.AsArray.Add(entry);
		entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(7));
		entry.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsArray.Add(LPCValueFactory.Create(50));
		ret.AsArray.Add(entry);
		return ret;
	}
	
	/// <summary>
	/// Maps a reward attribute key to its localized text. Each of the thirteen known keys passes
	/// the same two bracketed tag strings as format arguments {0} and {1}. Null, empty or
	/// unrecognized keys return an empty string. Matching is case-sensitive because this is a plain
	/// string switch.
	/// </summary>
	static System.Object CALC_SYS_COMPENSATION_REWARD_DESC(System.String attrib) {
		if (string.IsNullOrEmpty(attrib)) {
			return string.Empty;
		}
		switch (attrib) {
			case "exp":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_1, "[ffc75a]", "[d9d9d9]");
			case "skill_learn_point":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_2, "[ffc75a]", "[d9d9d9]");
			case "gsp":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_3, "[ffc75a]", "[d9d9d9]");
			case "oracle_friendly":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_4, "[ffc75a]", "[d9d9d9]");
			case "charge_vip":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_5, "[ffc75a]", "[d9d9d9]");
			case "divine":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_6, "[ffc75a]", "[d9d9d9]");
			case "gang_money":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_7, "[ffc75a]", "[d9d9d9]");
			case "gang_gem":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_8, "[ffc75a]", "[d9d9d9]");
			case "contribution":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_9, "[ffc75a]", "[d9d9d9]");
			case "gang_medal":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_10, "[ffc75a]", "[d9d9d9]");
			case "national_chip":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_11, "[ffc75a]", "[d9d9d9]");
			case "christmas_chip":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_12, "[ffc75a]", "[d9d9d9]");
			case "heraldry":
				return string.Format(L.CALC_SYS_COMPENSATION_REWARD_DESC_13, "[ffc75a]", "[d9d9d9]");
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Only the nine multiples of ten from 10 to 90 have a description. Any other level still
	/// yields a mapping with the given level and an empty desc, so the result always has both keys.
	/// </summary>
	static Logic.LPC.LPCValue CALC_TOTEM_BONUS_INFO(System.Int32 level) {
		string info = string.Empty;
		switch (level) {
			case 10:
				info = L.CALC_TOTEM_BONUS_INFO_1;
				break;
			case 20:
				info = L.CALC_TOTEM_BONUS_INFO_2;
				break;
			case 30:
				info = L.CALC_TOTEM_BONUS_INFO_3;
				break;
			case 40:
				info = L.CALC_TOTEM_BONUS_INFO_4;
				break;
			case 50:
				info = L.CALC_TOTEM_BONUS_INFO_5;
				break;
			case 60:
				info = L.CALC_TOTEM_BONUS_INFO_6;
				break;
			case 70:
				info = L.CALC_TOTEM_BONUS_INFO_7;
				break;
			case 80:
				info = L.CALC_TOTEM_BONUS_INFO_8;
				break;
			case 90:
				info = L.CALC_TOTEM_BONUS_INFO_9;
				break;
		}
		var result = LPCValueFactory.CreateMapping();
		result.AsMapping.Add("level", LPCValueFactory.Create(level));
		result.AsMapping.Add("desc", LPCValueFactory.Create(info));
		return result;
	}
	
	/// <summary>
	/// Finds the highest entry in steps that level has reached and returns the info mapping for the
	/// next bonus at pos. It returns null when level is below 10 or when the stored step at pos is
	/// already 90. The loop returns on its first match, so only that single highest step is ever
	/// compared. With no stored value at pos, the result is the info for step 10.
	/// </summary>
	static System.Object CALC_TOTEM_BONUS_ENABLE(System.Int32 level, Logic.LPC.LPCValue totemBonus, System.String pos) {
		int[] steps = new int[] {
			10,
			20,
			30,
			40,
			50,
			60,
			70,
			80,
			90
		};
		var result = LPCValueFactory.CreateMapping();
		for (int i = steps.Length - 1; i >= 0; i--) {
			if (level >= steps[i]) {
				if (totemBonus != null && totemBonus.IsMapping && totemBonus.AsMapping[pos] != null) {
					// A stored step of 90 means no later step exists. It returns null before
					// steps[i + 1] is read, which keeps that index inside the array.
					if (totemBonus.AsMapping[pos].AsInt == 90) {
						return null;
					}
					// When the stored step equals the highest reached step, the next table step is
					// used. For example, level 35 with 30 stored gives step 40.
					if (totemBonus.AsMapping[pos].AsInt == steps[i]) {
						result = ScriptM.CALC_TOTEM_BONUS_INFO(steps[i + 1]);
						return result;
					}
					 else {
						// Otherwise the result is the stored step plus 10, whether that lies below
						// or above the reached step. For example, level 35 with 10 stored gives
						// 20. A stored value off the 10-step grid, such as 15, gives 25 and
						// therefore an empty desc.
						result = ScriptM.CALC_TOTEM_BONUS_INFO(totemBonus.AsMapping[pos].AsInt + 10);
						return result;
					}
				} else {
					result = ScriptM.CALC_TOTEM_BONUS_INFO(10);
					return result;
				}
			}
		}
		// This is reached only when level is below 10, because any level of 10 or more matches a
		// step and returns inside the loop.
		return null;
	}
	
	/// <summary>
	/// Passes level straight through, so a level outside 10..90 yields an empty desc.
	/// </summary>
	static System.Object CALC_TOTEM_NEXT_BONUS(System.Int32 level) {
		return ScriptM.CALC_TOTEM_BONUS_INFO(level);
	}
	
	/// <summary>
	/// Returns six slots in order: base gem cost [25, n], extra gem cost [2767, n], the current 639
	/// entry, the current 4000 entry, then the next 4000 entry and the next 639 entry, each with
	/// the level that unlocks it. A slot with nothing to show holds an empty array.
	/// </summary>
	static System.Object CALC_ABADON_FAITH_REQUEST(System.Int32 level) {
		var ret = LPCValueFactory.CreateArray();
		// hp is always taken at level 60, not at the input level, so only the per-level factors
		// make the cost vary.
		var hp = ScriptM.Formula<System.Int32>("CALC_LEVEL_MAX_HP", 60);
		float[] gem_factor_norm = new float[] {
			0.004f,
			0.005f,
			0.006f,
			0.007f,
			0.008f
		};
		float[] gem_factor_ex = new float[] {
			0.008f,
			0.009f,
			0.01f,
			0.011f,
			0.012f
		};
		int[] gem_lv_limit = new int[] {
			15,
			30,
			45
		};
		int[] stone_lv = new int[] {
			5,
			10,
			15,
			20,
			25,
			30,
			35,
			40,
			45,
			50
		};
		var gem_needed = 0f;
		var gem_needed_ex = 0f;
		// Each level below the input adds hp times the factor for its ten-level band (k = i / 10),
		// so the five-entry factor tables cover inputs up to 50. For example, level 12 has ten
		// levels at 0.004 plus two at 0.005, giving hp * 0.05. The extra cost is 10 * 0.008 + 2 *
		// 0.009 = hp * 0.098.
		for (int i = 0; i < level; i++) {
			var k = i / 10;
			gem_needed += hp * gem_factor_norm[k];
			gem_needed_ex += hp * gem_factor_ex[k];
		}
		// Level 0 would otherwise cost nothing, so it is charged one level of the first band. A
		// negative level skips both the loop and this case and leaves both costs at zero.
		if (level == 0) {
			gem_needed = hp * gem_factor_norm[0];
			gem_needed_ex = hp * gem_factor_ex[0];
		}
		var fire_count = 0;
		// fire_count counts the thresholds reached in gem_lv_limit, and stone_count counts those
		// reached in stone_lv. For example, level 32 gives 2 and 6.
		for (int i = 0; i < gem_lv_limit.Length; i++) {
			if (level >= gem_lv_limit[i]) {
				fire_count++;
			}
		}
		var stone_count = 0;
		for (int i = 0; i < stone_lv.Length; i++) {
			if (level >= stone_lv[i]) {
				stone_count++;
			}
		}
		var entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(25));
		// The float sums are truncated toward zero by the int cast.
		entry.AsArray.Add(LPCValueFactory.Create((int)gem_needed));
		ret.AsArray.Add(entry);
		entry = LPCValueFactory.CreateArray();
		entry.AsArray.Add(LPCValueFactory.Create(2767));
		entry.AsArray.Add(LPCValueFactory.Create((int)gem_needed_ex));
		ret.AsArray.Add(entry);
		if (fire_count != 0) {
			entry = LPCValueFactory.CreateArray();
			entry.AsArray.Add(LPCValueFactory.Create(639));
			entry.AsArray.Add(LPCValueFactory.Create(fire_count));
			entry.AsArray.Add(LPCValueFactory.Create(20500));
			ret.AsArray.Add(entry);
		} else {
			ret.AsArray.Add(LPCValueFactory.CreateArray());
		}
		if (stone_count != 0) {
			entry = LPCValueFactory.CreateArray();
			entry.AsArray.Add(LPCValueFactory.Create(4000));
			entry.AsArray.Add(LPCValueFactory.Create(stone_count));
			entry.AsArray.Add(LPCValueFactory.Create(23013));
			ret.AsArray.Add(entry);
		} else {
			ret.AsArray.Add(LPCValueFactory.CreateArray());
		}
		// The next stone entry asks for stone_count + 1 and names the level of the first unmet
		// threshold. For example, level 32 gives quantity 7 at level 35. Once all ten thresholds
		// are met at level 50, the slot is empty, which also keeps stone_lv[stone_count] inside
		// the array.
		if (stone_count < stone_lv.Length) {
			entry = LPCValueFactory.CreateArray();
			entry.AsArray.Add(LPCValueFactory.Create(4000));
			entry.AsArray.Add(LPCValueFactory.Create(stone_count + 1));
			entry.AsArray.Add(LPCValueFactory.Create(23013));
			entry.AsArray.Add(LPCValueFactory.Create(stone_lv[stone_count]));
			ret.AsArray.Add(entry);
		} else {
			ret.AsArray.Add(LPCValueFactory.CreateArray());
		}
		// Unlike the current fire entry, which carries the cumulative count, the next one always
		// asks for 1. For example, level 32 names 45 as its unlock level. From level 45 on, this
		// slot is empty.
		if (fire_count < gem_lv_limit.Length) {
			entry = LPCValueFactory.CreateArray();
			entry.AsArray.Add(LPCValueFactory.Create(639));
			entry.AsArray.Add(LPCValueFactory.Create(1));
			entry.AsArray.Add(LPCValueFactory.Create(20500));
			entry.AsArray.Add(LPCValueFactory.Create(gem_lv_limit[fire_count]));
			ret.AsArray.Add(entry);
		} else {
			ret.AsArray.Add(LPCValueFactory.CreateArray());
		}
		return ret;
	}

	/// <summary>
	/// Returns a list of {level, prop} mappings. Regular tiers at levels 1, 6, 11, ..., 41 carry
	/// [id, value]. Once skill_level reaches a tier, value is skill_level minus the tier's offset,
	/// times that tier's rate; before that, value is the string "?". Milestone tiers at 10, 15,
	/// ..., 45 carry a fixed five-value prop whose last value counts from 1 to 8, and their
	/// position depends on skill_level as described below.
	/// </summary>
	static System.Object CALC_ABYSS_DRAGON_PROP(System.Int32 skill_level) {
		// cur holds the latest milestone mapping until it is placed. It is cleared once added so
		// the same milestone isn't added twice.
		LPCValue cur = null;
		var ret = LPCValueFactory.CreateArray();
		var array = ret.AsArray;

		var prop = LPCValueFactory.CreateArray();
		var entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2772));
		// For example, skill_level 0 shows "?" and skill_level 3 shows 150.
		if (skill_level > 0)
			prop.AsArray.Add(LPCValueFactory.Create(skill_level * 50));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		array.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(520));
		// Tier 6 counts from level 5: skill_level 8 gives (8 - 5) * 20 = 60.
		if (skill_level > 5)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 5) * 20));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		array.Add(entry);

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22166));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		cur = entry;

		// A milestone that skill_level has not yet passed goes in right before the next regular
		// tier, which keeps level order.
		if (skill_level < 11 && cur != null)
		{
			array.Add(cur);
			cur = null;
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
		array.Add(entry);

		// A milestone passed by less than one further step is added after the next regular tier
		// instead. For example, skill_level 12 lists tier 11 and then milestone 10.
		if (skill_level < 15 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22166));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		// Reassigning cur discards a milestone that neither check placed. With skill_level 17,
		// milestone 10 never appears, while milestone 15 is listed after tier 16.
		cur = entry;

		if (skill_level < 16 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(13));
		if (skill_level > 15)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 15) * 30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		array.Add(entry);

		if (skill_level < 20 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22166));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		cur = entry;

		if (skill_level < 21 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2993));
		if (skill_level > 20)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 20) * 30));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		array.Add(entry);

		if (skill_level < 25 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22166));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(4));
		entry.AsMapping.Add("level", LPCValueFactory.Create(25));
		entry.AsMapping.Add("prop", prop);
		cur = entry;

		if (skill_level < 26 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(3));
		if (skill_level > 25)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 25) * 60));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		array.Add(entry);

		if (skill_level < 30 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22166));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(5));
		entry.AsMapping.Add("level", LPCValueFactory.Create(30));
		entry.AsMapping.Add("prop", prop);
		cur = entry;

		if (skill_level < 31 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2811));
		// This tier grows fastest, at 200 per level: skill_level 33 gives 600.
		if (skill_level > 30)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 30) * 200));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(31));
		entry.AsMapping.Add("prop", prop);
		array.Add(entry);

		if (skill_level < 35 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22166));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(6));
		entry.AsMapping.Add("level", LPCValueFactory.Create(35));
		entry.AsMapping.Add("prop", prop);
		cur = entry;

		if (skill_level < 36 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2772));
		if (skill_level > 35)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 35) * 50));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(36));
		entry.AsMapping.Add("prop", prop);
		array.Add(entry);

		if (skill_level < 40 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22166));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(7));
		entry.AsMapping.Add("level", LPCValueFactory.Create(40));
		entry.AsMapping.Add("prop", prop);
		cur = entry;

		if (skill_level < 41 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(2993));
		if (skill_level > 40)
			prop.AsArray.Add(LPCValueFactory.Create((skill_level - 40) * 50));
		else
			prop.AsArray.Add(LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", LPCValueFactory.Create(41));
		entry.AsMapping.Add("prop", prop);
		array.Add(entry);

		if (skill_level < 45 && cur != null)
		{
			array.Add(cur);
			cur = null;
		}

		prop = LPCValueFactory.CreateArray();
		entry = LPCValueFactory.CreateMapping();
		prop.AsArray.Add(LPCValueFactory.Create(4693));
		prop.AsArray.Add(LPCValueFactory.Create(200));
		prop.AsArray.Add(LPCValueFactory.Create(22166));
		prop.AsArray.Add(LPCValueFactory.Create(1));
		prop.AsArray.Add(LPCValueFactory.Create(8));
		entry.AsMapping.Add("level", LPCValueFactory.Create(45));
		entry.AsMapping.Add("prop", prop);
		// The last milestone is added without the cur checks, so it is always listed last whatever
		// skill_level is. Milestone 40 is dropped once skill_level reaches 45, because no later
		// step places cur.
		array.Add(entry);

		return ret;
	}
}
