/*
 * Builds tooltip data for several talents and skills, and computes totem upgrade costs, as static
 * formulas on the partial ScriptM class. The talent functions clamp the incoming level and derive
 * numbers from it, some through the CALC_LEVEL_MAX_HP formula. They return either a formatted
 * string or an LPC array of mappings, each mapping holding a "level" threshold with either content
 * and title strings or a "prop" array. The two skill-prop builders interleave stat rows and
 * milestone rows through a single pending slot, so the order of their appends matters. The totem
 * cost function combines a money cost with a chip cost whose schedule depends on the slot position
 * string and on whether the level is a multiple of five.
 */
using System;

public partial class ScriptM {
	/// <summary>
	/// Returns an LPC array of nodes, each a mapping with "level", "content" and "title". Reached
	/// nodes come first, in the order 0, 30, 10, 70. For levels below 100 the upcoming master,
	/// skill and equip nodes follow, in an order picked by comparing their thresholds.
	/// </summary>
	private static object CALC_TALENT_WHEEL_TECHNICAL_FORCE(int level, int user_level)
	{
		Logic.LPC.LPCValue rc = Logic.LPC.LPCValueFactory.CreateArray();
		// max_hp comes from user_level, not from the talent level, so the first node's amount
		// scales with both.
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", new object[] { user_level});
		// The clamp keeps level / 10 within 0..10, which every 11-entry table below relies on for
		// indexing.
		level = Math.Min(100, Math.Max(0, level));
		// Each band of 20 levels adds a higher per-level rate: 0.005, 0.008, 0.011, 0.014, 0.017.
		// Level 30 gives 20 * 0.005 + 10 * 0.008 = 0.18. Level 100 gives 20 * 0.055 = 1.1.
		float suilv = 0.005f * Math.Min(20, level)
			+ 0.008f * Math.Min(20, Math.Max(level - 20, 0))
			+ 0.011f * Math.Min(20, Math.Max(level - 40, 0))
			+ 0.014f * Math.Min(20, Math.Max(level - 60, 0))
			+ 0.017f * Math.Min(20, Math.Max(level - 80, 0));
		// The cast truncates toward zero; max_hp 12345 at rate 0.18 gives 2222.
		int qx_value = (int)(max_hp * suilv);
		string content = string.Format(L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_1, qx_value);
		string title = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_2;
		Logic.LPC.LPCValue node = Logic.LPC.LPCValueFactory.CreateMapping();
		// This node is added for every level including 0, so rc always holds at least one node.
		node.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(0));
		node.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		node.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		rc.AsArray.Add(node);
		// qj_value is reused by each of the following blocks and overwritten each time.
		int qj_value = 0;
		if (level >= 30)
		{
			// Indexed by the tens of level: level 30 gives 5, level 59 gives 15, level 100 gives
			// 35.
			qj_value = new[] { 0, 0, 0, 5, 10, 15, 15, 20, 25, 30, 35 }[level / 10];
			content = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_3 + qj_value.ToString();
			title = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_4;
			node = Logic.LPC.LPCValueFactory.CreateMapping();
			node.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
			node.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			node.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			rc.AsArray.Add(node);
		}
		// This node is appended after the level-30 node, so when both apply the array lists level
		// 30 before level 10.
		if (level >= 10)
		{
			// Level 10 gives 1, level 55 gives 5, level 100 gives 15.
			qj_value = new[] { 0, 1, 2, 3, 4, 5, 7, 9, 11, 13, 15 }[level / 10];
			content = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_5 + qj_value.ToString();
			title = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_6;
			node = Logic.LPC.LPCValueFactory.CreateMapping();
			node.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
			node.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			node.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			rc.AsArray.Add(node);
		}
		// This node carries fixed texts only, with no computed number.
		if (level >= 70)
		{
			content = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_7;
			title = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_8;
			node = Logic.LPC.LPCValueFactory.CreateMapping();
			node.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(70));
			node.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
			node.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
			rc.AsArray.Add(node);
		}

		// The next master threshold is 30 below level 30, then 40, 50, 70 for levels 50..69, then
		// 80, 90, and 100 from level 90 up.
		int master_open = new[] { 30, 30, 30, 40, 50, 70, 70, 80, 90, 100, 100 }[level / 10];
		content = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_9;
		title = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_10;
		// The three upcoming nodes are built for every level, but they are only added to rc below,
		// and only for levels under 100.
		Logic.LPC.LPCValue nodemaster = Logic.LPC.LPCValueFactory.CreateMapping();
		nodemaster.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(master_open));
		nodemaster.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		nodemaster.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		// This is the next multiple of ten above level: 10 at level 0, 40 at level 35.
		int skill_open = (level / 10 + 1) * 10;
		// Level 49 gives 1 and level 50 gives 2.
		qj_value = new[] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2 }[level / 10];
		content = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_11 + qj_value.ToString();
		title = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_12;
		Logic.LPC.LPCValue nodeskill = Logic.LPC.LPCValueFactory.CreateMapping();
		nodeskill.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(skill_open));
		nodeskill.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		nodeskill.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		// This threshold is fixed at 70. It also decides below whether the equip node is still
		// listed as upcoming.
		int equip_upgrade = 70;
		content = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_13;
		title = L.CALC_TALENT_WHEEL_TECHNICAL_FORCE_14;
		Logic.LPC.LPCValue nodeequip = Logic.LPC.LPCValueFactory.CreateMapping();
		nodeequip.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(equip_upgrade));
		nodeequip.AsMapping.Add("content", Logic.LPC.LPCValueFactory.Create(content));
		nodeequip.AsMapping.Add("title", Logic.LPC.LPCValueFactory.Create(title));
		// Level is clamped, so this means exactly 100, where skill_open would be 110. Only the
		// reached nodes are returned.
		if (level >= 100)
			return rc;
		// 比较各节点的高低
		if (level < equip_upgrade)
		{
			// Level 15 gives master 30, which is above skill 20 and below 70, so the order is
			// skill, master, equip. Level 25 has master and skill both at 30, so this test fails.
			if (master_open > skill_open && master_open < equip_upgrade)
			{
				// skill技能天赋解锁未解锁，master宗师技能天赋未解锁，equip装备强化天赋未解锁。
				rc.AsArray.Add(nodeskill);
				rc.AsArray.Add(nodemaster);
				rc.AsArray.Add(nodeequip);
			}
			else if (master_open > equip_upgrade && skill_open == equip_upgrade)
			{
				// skill技能天赋解锁未解锁，equip装备强化天赋未解锁，master宗师技能天赋未解锁。
				rc.AsArray.Add(nodeskill);
				rc.AsArray.Add(nodeequip);
				rc.AsArray.Add(nodemaster);
			}
			else
			{
				// master宗师技能天赋未解锁，skill技能天赋未解锁，equip装备强化天赋未解锁。
				rc.AsArray.Add(nodemaster);
				rc.AsArray.Add(nodeskill);
				rc.AsArray.Add(nodeequip);
			}
		}
		else
		{
			// From level 70 the equip node was already appended as a reached node, so only master
			// and skill are added. At level 75 both have threshold 80.
			rc.AsArray.Add(nodemaster);
			rc.AsArray.Add(nodeskill);
		}
		return rc;
	}

	/// <summary>
	/// Returns one formatted string. The level is clamped to 0..20 and the prop array [3608, 4 *
	/// level] is rendered through PropM.GetPropDesc, so level 20 passes 80.
	/// </summary>
	private static object CALC_TALENT_WILDERNESS_EXPLORATION(int level)
	{
		string msg = string.Empty;
		level = Math.Min(20, Math.Max(0, level));
		Logic.LPC.LPCValue data = Logic.LPC.LPCValueFactory.CreateArray();
		data.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3608));
		// The 4f literal makes the argument a float, which selects the float overload of Create.
		data.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4f * level));
		msg = string.Format(L.CALC_TALENT_WILDERNESS_EXPLORATION_1, Logic.PropM.GetPropDesc(data));
		return msg;
	}

	/// <summary>
	/// Reads the level from Logic.ME.user at call time instead of taking it as a parameter. The
	/// result is three formatted strings concatenated.
	/// </summary>
	private static object CALC_TALENT_WILL_ROARING(int level)
	{
		string msg = string.Empty;
		int user_level = Logic.ME.user.QueryAttrib("level");
		int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", new object[] { user_level});
		level = Math.Min(20, Math.Max(0, level));
		msg = string.Format(L.CALC_TALENT_WILL_ROARING_1, level);
		// Level 20 with max_hp 10000 gives 0.005 * 20 * 10000 = 1000, and the next line shows 5 *
		// 20 = 100.
		msg += string.Format(L.CALC_TALENT_WILL_ROARING_2, (int)(0.005f * level * max_hp));
		msg += string.Format(L.CALC_TALENT_WILL_ROARING_3, 5 * level);
		return msg;
	}
	// 恐怖尖啸
	private static object CALC_TERROR_LORD_PROP(int skill_level)
	{
		// pending holds at most one milestone row whose append is deferred. The pattern below applies to
		// the rows at levels 10, 15, 20, 25, 30, 35 and 40. Each milestone is appended right away
		// while skill_level is below it plus 1. Otherwise it waits in pending until after the next stat
		// row. It is then appended only if skill_level is below the following milestone, and is
		// otherwise overwritten by that milestone. As a result, only the latest reached milestone
		// stays in the list, placed just after the stat row that follows it. Unreached milestones
		// stay in level order.
		Logic.LPC.LPCValue pending;
		// Returns an LPC array of mappings, each with a "level" threshold and a "prop" array. Stat
		// rows hold [id, amount]; the amount grows with the levels past the threshold minus one
		// and is the string "?" until reached. Milestone rows hold five fixed ints whose last
		// element counts from 1 to 8.
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		// entries is the array inside result, so every add through it fills the returned value.
		Logic.LPC.LPCArray entries = result.AsArray;

		Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2772));
		// At skill_level 12 this row gets 600, the level-6 row (12 - 5) * 20 = 140 and the
		// level-11 row (12 - 10) * 30 = 60. Later stat rows stay "?".
		if (skill_level > 0)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 50));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(520));
		if (skill_level > 5)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 20));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22212));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		// At skill_level 17, milestone 10 waits here and is replaced by 15, which is appended
		// after stat row 16 because 17 < 20. Milestone 20 then goes in right away, giving the
		// order 1, 6, 11, 16, 15, 20, 21, 25, and milestone 10 is absent.
		pending = entry;
		if (skill_level < 11 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(25));
		if (skill_level > 10)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 30));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		// The limit is the next milestone's level, 15, not the stat row's: once skill_level
		// reaches 15 the pending row is left to be replaced.
		if (skill_level < 15 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22212));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 16 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(520));
		if (skill_level > 15)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 15) * 30));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		// At skill_level 18 the pending level-15 milestone is appended here, just after stat row
		// 16.
		if (skill_level < 20 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22212));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 21 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2865));
		if (skill_level > 20)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 20) * 30));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		if (skill_level < 25 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22212));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 26 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
		if (skill_level > 25)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 25) * 60));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		if (skill_level < 30 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22212));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 31 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2811));
		if (skill_level > 30)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 30) * 200));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(31));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		if (skill_level < 35 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22212));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(6));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(35));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 36 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2772));
		if (skill_level > 35)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 35) * 50));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(36));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		if (skill_level < 40 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22212));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(7));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(40));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 41 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2866));
		if (skill_level > 40)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 40) * 50));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(41));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		// At skill_level 45 or more, the level-40 milestone still pending here is dropped. No
		// milestone from 10 to 40 then appears, and 45 is the only one.
		if (skill_level < 45 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		// The level-45 milestone is appended unconditionally and never deferred, so it is always
		// the last row. Because of this, there is never a pending row left over when the method
		// returns.
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22212));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(8));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(45));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		// At skill_level 0 all 17 rows come back in level order 1, 6, 10, 11, 15, 16 … 41, 45. At
		// 45 or more there are 10: nine stat rows plus milestone 45.
		return result;
	}
	// 索尔化身
	private static object CALC_THOR_APOSTLES_PROP(int skill_level)
	{
		// The same deferred-milestone pattern applies here. pending carries the latest reached milestone
		// of 10, 15, 20 or 25 past the next stat row. The level-30 milestone is always appended
		// last.
		Logic.LPC.LPCValue pending;
		// Builds the same row shape as the terror-lord builder, with other prop ids and rates. It
		// has six stat rows at 1, 6, 11, 16, 21 and 26, and milestones at 10, 15, 20, 25 and 30
		// whose last prop element counts from 1 to 5. That makes 11 rows when skill_level is below
		// 11.
		Logic.LPC.LPCValue result = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCArray entries = result.AsArray;
		Logic.LPC.LPCValue prop = Logic.LPC.LPCValueFactory.CreateArray();
		Logic.LPC.LPCValue entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2774));
		// skill_level 27 gives 1080 here, (27 - 5) * 30 = 660 on the level-6 row and (27 - 25) *
		// 40 = 80 on the level-26 row.
		if (skill_level > 0)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(skill_level * 40));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(1));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(26));
		if (skill_level > 5)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 5) * 30));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(6));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22202));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(10));
		entry.AsMapping.Add("prop", prop);
		// At skill_level 27, milestones 10, 15 and 20 are each replaced while pending. Milestone
		// 25 is appended after stat row 26 because 27 < 30, giving 1, 6, 11, 16, 21, 26, 25, 30.
		pending = entry;
		if (skill_level < 11 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2866));
		if (skill_level > 10)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 10) * 20));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(11));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		if (skill_level < 15 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22202));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(15));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 16 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2774));
		if (skill_level > 15)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 15) * 40));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(16));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);
		if (skill_level < 20 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22202));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(3));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(20));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 21 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(495));
		if (skill_level > 20)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 20) * 30));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(21));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		if (skill_level < 25 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22202));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(25));
		entry.AsMapping.Add("prop", prop);
		pending = entry;
		if (skill_level < 26 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}

		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(2995));
		if (skill_level > 25)
			prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create((skill_level - 25) * 40));
		else prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create("?"));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(26));
		entry.AsMapping.Add("prop", prop);
		entries.Add(entry);

		if (skill_level < 30 && pending != null)
		{
			entries.Add(pending);
			pending = null;
		}
		prop = Logic.LPC.LPCValueFactory.CreateArray();
		entry = Logic.LPC.LPCValueFactory.CreateMapping();
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(4693));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(200));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(22202));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(1));
		prop.AsArray.Add(Logic.LPC.LPCValueFactory.Create(5));
		entry.AsMapping.Add("level", Logic.LPC.LPCValueFactory.Create(30));
		entry.AsMapping.Add("prop", prop);
		// This is appended with no pending check, so milestone 30 always ends the list, even when
		// skill_level is below 30.
		entries.Add(entry);

		return result;
	}
	/// <summary>
	/// Returns the chip cost as a boxed int. Positions "0-0-0", "0-0-2" and "0-0-3" use the higher
	/// schedule, and any other string, null included, uses the lower one. Levels below 10 or above
	/// 90 match no branch and give 0.
	/// </summary>
	private static object CALC_TOTEM_UPGRADE_CHIP_COST(Logic.Property pro, string pos, int level)
	{
		int cost = 0;
		if (pos == "0-0-0" || pos == "0-0-2" || pos == "0-0-3")
		{
			if (level == 10)
			{
				cost = 20;
			}
			else if (level >= 11 && level <= 50)
			{
				// Multiples of five from 15 to 50 use this sum. Each term starts once level
				// reaches its divisor and counts twice from double the divisor, as level / 20 does
				// from 40. Level 30 costs 45 + 45 + 90 + 180 = 360, and level 40 costs 45 + 90 +
				// 90 + 180 + 360 + 235 = 1000.
				if (level == 15 || level == 20 || level == 25 || level == 30 || level == 35 || level == 40 || level == 45 || level == 50)
				{
					cost = 45 +
						level / 20 * 45 +
						level / 25 * 90 +
						level / 30 * 180 +
						level / 35 * 360 +
						level / 40 * 235 +
						level / 45 * 600 +
						level / 50 * 1310;

				}
				else
				{
					// The other levels from 11 to 49 use this sum, where level / 15 is 0 below 15.
					// Level 12 costs 15, and level 33 costs 15 + 30 + 30 + 60 + 105 = 240.
					cost = 15 +
						level / 15 * 15 +
						level / 20 * 30 +
						level / 25 * 60 +
						level / 30 * 105 +
						level / 35 * 260 +
						level / 40 * 270 +
						level / 45 * 385;
				}
			}
			else if (level >= 51 && level <= 90)
			{
				// In the 51..90 band the sum is scaled by 100: level 55 costs 4500 and level 60
				// costs (45 + 15) * 100 = 6000.
				if (level == 55 || level == 60 || level == 65 || level == 70 || level == 75 || level == 80 || level == 85 || level == 90)
				{
					cost = (45 +
						level / 60 * 15 +
						level / 65 * 90 +
						level / 70 * 10 +
						level / 75 * 20 +
						level / 80 * 20 +
						level / 85 * 40 +
						level / 90 * 80) * 100;
				}
				else
				{
					// Level 52 costs 16 * 100 = 1600. Level 56 adds the level / 55 term and costs
					// 2400.
					cost = (16 +
						level / 55 * 8 +
						level / 60 * 6 +
						level / 65 * 10 +
						level / 70 * 5 +
						level / 75 * 5 +
						level / 80 * 10 +
						level / 85 * 20) * 100;
				}
			}
		}
		else
		{
			// On the lower schedule, level 10 costs 15 chips.
			if (level == 10)
			{
				cost = 15;
			}
			else if (level >= 11 && level <= 50)
			{
				if (level == 15 || level == 20 || level == 25 || level == 30 || level == 35 || level == 40 || level == 45 || level == 50)
				{
					// Level 30 costs 30 + 30 + 60 + 120 = 240.
					cost = 30 +
						level / 20 * 30 +
						level / 25 * 60 +
						level / 30 * 120 +
						level / 35 * 240 +
						level / 40 * 290 +
						level / 45 * 400 +
						level / 50 * 740;
				}
				else
				{
					cost = 10 +
						level / 15 * 10 +
						level / 20 * 20 +
						level / 25 * 40 +
						level / 30 * 70 +
						level / 35 * 240 +
						level / 40 * 180 +
						level / 45 * 190;
				}
			}
			else if (level >= 51 && level <= 90)
			{
				if (level == 55 || level == 60 || level == 65 || level == 70 || level == 75 || level == 80 || level == 85 || level == 90)
				{
					// Level 60 costs (30 + 15) * 100 = 4500. The sum has no level / 75 term, so
					// levels 70 and 75 both cost 12000.
					cost = (30 +
						level / 60 * 15 +
						level / 65 * 55 +
						level / 70 * 20 +
						level / 80 * 30 +
						level / 85 * 50 +
						level / 90 * 40) * 100;
				}
				else
				{
					// Level 52 costs 1000 here and level 56 costs 1500.
					cost = (10 +
						level / 55 * 5 +
						level / 60 * 5 +
						level / 65 * 5 +
						level / 70 * 5 +
						level / 75 * 5 +
						level / 80 * 5 +
						level / 85 * 20) * 100;
				}
			}
		}

		return cost;
	}
	/// <summary>
	/// Returns an LPC mapping that always holds "money" and, from level 10 up, also holds "chip".
	/// Both helper results are unboxed with (int), so each helper has to return a boxed int or the
	/// cast throws InvalidCastException.
	/// </summary>
	private static object CALC_TOTEM_UPGRADE_COST(Logic.Property ob, string pos, int level)
	{
		Logic.LPC.LPCValue cost = Logic.LPC.LPCValueFactory.CreateMapping();
		int v = 0;
		// Below 10 the mapping has no chip key at all. From 91 up the key is present with value 0,
		// because the chip schedule ends at 90.
		if (level >= 10)
		{
			v = (int)CALC_TOTEM_UPGRADE_MONEY_COST(ob, pos, level);
			cost.AsMapping.Add("money", Logic.LPC.LPCValueFactory.Create(v));
			v = (int)CALC_TOTEM_UPGRADE_CHIP_COST(ob, pos, level);
			cost.AsMapping.Add("chip", Logic.LPC.LPCValueFactory.Create(v));
		}
		else
		{
			v = (int)CALC_TOTEM_UPGRADE_MONEY_COST(ob, pos, level);
			cost.AsMapping.Add("money", Logic.LPC.LPCValueFactory.Create(v));
		}
		return cost;
	}
}
