// Stand-in for the game's servers (account server, game server, server-list web host): what the
// character screens change. Of the objects a character carries (its "properties", Pets.cs; an item
// that sells has its sell_price), selling (CMD_SELL_PROPERTY) adds the sell_price money times the
// amount to the character's money, using (CMD_APPLY) takes one, decomposing stones
// (CMD_DECOMPOSE_SOUL_STONE) the amount asked, composing (CMD_COMPOSE_FRUIT) three (what it makes is
// the game server's); what is left of the item stays, an item with none
// left vanishes. Moves between positions are rules (rules.txt).
// A totem goes a level up (CMD_UPGRADE_TOTEM), its bonus a step of ten (CMD_GET_TOTEM_BONUS), and a
// gamble at the alchemy workshop (CMD_ENCHANT_GAMBLE) counts in enchant_gamble_time.
// The blacksmith (CMD_BLACKSMITH_ACTION) changes the equipment it names: "identify" raises the
// value of identified prop `times`, "refine" the refine_level by one and spends the blacksmith_degree
// of the level reached (CALC_REFINE_BLACKSMITH_DEGREE of `times`), "enchant"/"enchase" add the
// material ({ id, 1 }) to enchant_cost/enchase_cost and take one from the player's
// blacksmith_enchant/blacksmith_enchase; "smelt_material" (composing, at the alchemy workshop or the
// enchant tab) takes the cost_num of the material spent (the material of the next colour it makes
// is the game server's, no table row gives it). A portrait bought
// (CMD_BUY_PORTRAIT) becomes the player's user_portrait_info ({ id, the time it runs out }) for a
// week, the shortest time the shop sells.
// A skill learnt (CMD_SKILL_LEARN) goes up the levels asked for a skill point each, one degraded
// (CMD_SKILL_DEGRADE) down, the points coming back (msg_update_skill and the player's skill_point);
// a daily task's or points tier's reward claimed (CMD_FETCH_DAILY_TASK_BONUS) is marked in daily_task;
// a pet's skill upgraded (CMD_OPER_PET_SKILL "upgrade") goes a level up.
using System;
using Logic;
using Logic.LPC;

namespace Server
{
	public partial class StandIn
	{
		private static LPCArray Carried(Character ch)
		{
			return ch.properties != null && ch.properties.IsArray ? ch.properties.AsArray : new LPCArray();
		}

		// The carried object whose rid it is, or null.
		private static LPCValue Carried(Character ch, string rid)
		{
			foreach (LPCValue one in Carried(ch).Values)
			{
				if (Text(one, "rid") == rid)
					return one;
			}
			return null;
		}

		// The mapping (or, with array, the array) at key in d; a new empty one is put there when d
		// holds none.
		private static LPCValue Kept(LPCMapping d, string key, bool array = false)
		{
			LPCValue v = d[key];
			if (v == null || (array ? !v.IsArray : !v.IsMapping))
				d[key] = v = array ? LPCValueFactory.CreateArray() : LPCValueFactory.CreateMapping();
			return v;
		}

		// msg_object_updated: the object's field has the value.
		private void Updated(Connection c, string rid, string field, object value)
		{
			Send(c, "gs", "msg_object_updated", Operation.PackArgs("rid", rid, "dbase", Operation.PackArgs(field, value)));
		}

		// The player's mapping field (totem, totem_bonus, enchant_gamble_time) with key raised by
		// step; the whole field goes to the client.
		private void Raise(Connection c, string field, string pos, int step)
		{
			Character ch = Playing(c);
			if (ch == null)
				return;
			LPCValue levels = Kept(ch.dbase.AsMapping, field);
			levels.AsMapping[pos] = LPCValueFactory.Create(Int(levels, pos) + step);
			Updated(c, ch.rid, field, levels);
		}

		// A daily task's reward (list "bonus") or a points tier's ("activity_bonus") claimed: its id
		// joins the list in the player's daily_task.
		private void DailyTaskBonus(Connection c, string list, int id)
		{
			Character ch = Playing(c);
			if (ch == null)
				return;
			LPCValue task = Kept(ch.dbase.AsMapping, "daily_task");
			Kept(task.AsMapping, list, true).AsArray.Add(LPCValueFactory.Create(id));
			Updated(c, ch.rid, "daily_task", task);
		}

		// The player's skill (for skill points), or a carried pet's (pet: its rid).
		private void Skill(Connection c, int id, int levels, string pet = null)
		{
			Character ch = Playing(c);
			if (ch == null)
				return;
			LPCValue owner = pet != null ? Carried(ch, pet) : ch.dbase;
			if (owner == null)
				return;
			LPCMapping d = owner.AsMapping;
			LPCMapping skills = Kept(d, "skills").AsMapping;
			int level = Math.Max(0, (skills[id] != null && skills[id].IsInt ? skills[id].AsInt : 0) + levels);
			skills[id] = LPCValueFactory.Create(level);
			LPCValue info = LPCValueFactory.CreateArray();
			info.AsArray.Add(Operation.PackArgs("skill_id", id, "level", level));
			Send(c, "gs", "msg_update_skill", Operation.PackArgs("rid", pet ?? ch.rid, "skills_info", info));
			if (pet != null)
				return;
			d["skill_point"] = LPCValueFactory.Create(Int(ch.dbase, "skill_point") - levels);
			Updated(c, ch.rid, "skill_point", d["skill_point"]);
		}

		private void Portrait(Connection c, int id)
		{
			Character ch = Playing(c);
			if (ch == null)
				return;
			LPCValue info = LPCValueFactory.CreateArray();
			info.AsArray.Add(LPCValueFactory.Create(id));
			info.AsArray.Add(LPCValueFactory.Create((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 7 * 24 * 3600));
			ch.dbase.AsMapping["user_portrait_info"] = info;
			Updated(c, ch.rid, "user_portrait_info", info);
		}

		private void Blacksmith(Connection c, string action, LPCValue para)
		{
			Character ch = Playing(c);
			if (ch == null || !para.IsMapping)
				return;
			if (action == "smelt_material")
			{
				Spend(c, ch, "blacksmith_enchant", Int(para, "enchant_id"), Int(para, "cost_num"));
				return;
			}
			LPCValue item = Carried(ch, Text(para, "equipment_rid"));
			if (item == null)
				return;
			LPCMapping d = item.AsMapping;
			string changed = action;
			switch (action)
			{
			case "identify":
				changed = "prop_ex";
				LPCValue ids = d["prop_ex"] != null ? d["prop_ex"].AsMapping["identified"] : null;
				int i = Int(para, "times") - 1;
				if (ids == null || !ids.IsArray || i < 0 || i >= ids.AsArray.Count)
					return;
				ids.AsArray[i].AsArray.Set(1, LPCValueFactory.Create(ids.AsArray[i].AsArray[1].AsInt + 1));
				break;
			case "refine":
				changed = "refine_level";
				d[changed] = LPCValueFactory.Create(Int(item, changed) + 1);
				Updated(c, Text(item, "rid"), changed, d[changed]);
				changed = "blacksmith_degree";
				d[changed] = LPCValueFactory.Create(Int(item, changed) - ScriptM.Formula<int>("CALC_REFINE_BLACKSMITH_DEGREE", Int(para, "times")));
				break;
			case "enchant":
			case "enchase":
				changed = action + "_cost";
				int id = Int(para, action + "_id");
				LPCValue entry = LPCValueFactory.CreateArray();
				entry.AsArray.Add(LPCValueFactory.Create(id));
				entry.AsArray.Add(LPCValueFactory.Create(1));
				Kept(d, changed, true).AsArray.Add(entry);
				Spend(c, ch, "blacksmith_" + action, id, 1);
				break;
			default:
				return;
			}
			Updated(c, Text(item, "rid"), changed, d[changed]);
		}

		// Takes n of the material id from the player's materials field (blacksmith_enchant, ...).
		private void Spend(Connection c, Character ch, string field, int id, int n)
		{
			LPCValue have = ch.dbase.AsMapping[field];
			if (have != null && have.IsMapping && have.AsMapping[id] != null)
				have.AsMapping[id] = LPCValueFactory.Create(have.AsMapping[id].AsInt - n);
			Updated(c, ch.rid, field, have);
		}

		// Takes amount of the item off the player on c; money: the sell price goes to the player.
		private void TakeProperty(Connection c, string rid, int amount, bool money)
		{
			Character ch = Playing(c);
			if (ch == null)
				return;
			LPCArray list = Carried(ch);
			for (int i = 0; i < list.Count; i++)
			{
				LPCMapping item = list[i].AsMapping;
				if (Text(list[i], "rid") != rid)
					continue;
				int have = Math.Max(1, Int(list[i], "amount"));
				amount = Math.Min(Math.Max(1, amount), have);
				if (money)
				{
					LPCValue price = item["sell_price"];
					int sum = Int(ch.dbase, "money") + (price == null ? 0 : Int(price, "money")) * amount;
					ch.dbase.AsMapping["money"] = LPCValueFactory.Create(sum);
					Updated(c, ch.rid, "money", sum);
				}
				if (have > amount)
				{
					item["amount"] = LPCValueFactory.Create(have - amount);
					Updated(c, rid, "amount", have - amount);
				}
				else
				{
					list.RemoveAt(i);
					Send(c, "gs", "msg_property_vanished", Operation.PackArgs("rid", rid));
				}
				return;
			}
		}
	}
}
