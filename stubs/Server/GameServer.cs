// Stand-in for the game's servers (account server, game server, server-list web host): the game
// server's login. CMD_LOGIN takes the key the account server gave; the character list, creating a
// character (names are unique) and loading one into the city (rno 980) follow; CMD_RELOGIN gives the
// character list again, CMD_LOGOUT ends the session (msg_quiting, then the connection closes).
// Characters are kept in memory while the program runs. A new-character file may give the character
// its tasks ("tasks": a task's name -> its data, sent by msg_task_log_update before the room) and the
// room it enters ("room", the room mapping of msg_enter_room; else the city). A walk on an instance
// map moves the player from room to room, the exit menu's leave item and CMD_LEAVE_INSTANCE out onto
// the world map (CMD_LEAVE_INSTANCE with to_city: into the city).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Logic;
using Logic.LPC;

namespace Server
{
	public partial class StandIn
	{
		private static readonly int startTime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

		// Game server.
		private void Game(Connection c, string cmd, LPCValue args)
		{
			switch (cmd)
			{
			case "CMD_INTERNAL_AUTH":
				// The client waits for no answer to it.
				break;
			case "CMD_LOGIN":
				{
					string name = Text(args, "account");
					int[] key;
					bool ok = keys.TryGetValue(name, out key) && Int(args, "auth_key") == key[0] && Int(args, "seed") == key[1];
					if (ok)
					{
						c.Account = name;
					}
					Send(c, "gs", "msg_login", Operation.PackArgs("succ", ok ? 1 : 0, "msg", ok ? "" : "not signed in at the account server",
						"server_time", DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(), "start_time", startTime));
				}
				break;
			case "CMD_SELECT_LOGIN_THREAD":
			case "CMD_SHOW_CHAR_LIST":
			case "CMD_RELOGIN":
				if (c.Account != null)
				{
					Send(c, "gs", "msg_existed_char_list", CharList(c.Account));
				}
				break;
			case "CMD_CREATE_NEW_CHAR":
				if (c.Account != null)
				{
					CreateChar(c, args);
				}
				break;
			case "CMD_LOAD_EXISTED_CHAR":
				if (c.Account != null)
				{
					LoadChar(c, Text(args, "char_rid"));
				}
				break;
			case "CMD_SELL_PROPERTY":
				TakeProperty(c, Text(args, "rid"), Int(args, "amount"), true);
				break;
			case "CMD_APPLY":
				TakeProperty(c, Text(args, "item_rid"), 1, false);
				break;
			case "CMD_DECOMPOSE_SOUL_STONE":
				TakeProperty(c, Text(args, "rid"), Int(args, "amount"), false);
				break;
			case "CMD_COMPOSE_FRUIT":
				// Three of the stack, the fewest the baggage lets compose.
				TakeProperty(c, Text(args, "fruit_rid"), 3, false);
				break;
			case "CMD_FETCH_VALENTINE_BONUS":
				// The valentine pack bought (step 0) waits to be claimed (status 1); claimed (step 1)
				// it is done (status 2). The event runs to a fixed end (2000000000).
				Send(c, "gs", "msg_notify_activity_time", Operation.PackArgs("task_name", "valentine", "start_time", 1700000000,
					"end_time", 2000000000, "extra_info", Operation.PackArgs("status", Int(args, "step") + 1)));
				break;
			case "CMD_FETCH_MIDAUTUMN_BONUS":
				// Likewise the mid-autumn pack: bought (step 0) it waits to be claimed, claimed it is done.
				Send(c, "gs", "msg_notify_activity_status", Operation.PackArgs("task_name", "midautumn", "end_time", 2000000000,
					"status", Operation.PackArgs("status", Int(args, "step") + 1)));
				break;
			case "CMD_PICK_JIGSAW_CHIP":
				// The third chip of the suit picked lights: the suit's chips start at its bit (jigsaw table).
				Send(c, "gs", "MSG_JIGSAW_CHIP_UPDATE", Operation.PackArgs("sub_id", int.Parse(Row("jigsaw", Int(args, "suit_id").ToString())["bit"]) + 2,
					"len", 1, "digical", 1));
				break;
			case "CMD_FETCH_DAILY_TASK_BONUS":
				DailyTaskBonus(c, Text(args, "type") == "activity" ? "activity_bonus" : "bonus", Int(args, "id"));
				break;
			case "CMD_UPGRADE_TOTEM":
				Raise(c, "totem", Text(args, "pos"), 1);
				break;
			case "CMD_GET_TOTEM_BONUS":
				Raise(c, "totem_bonus", Text(args, "pos"), 10);
				break;
			case "CMD_ENCHANT_GAMBLE":
				Raise(c, "enchant_gamble_time", Text(args, "type"), 1);
				break;
			case "CMD_SKILL_LEARN":
				Skill(c, Int(args, "skill_id"), Int(args, "upgrade_level"));
				break;
			case "CMD_OPER_PET_SKILL":
				if (Text(args, "oper_type") == "upgrade")
					Skill(c, Int(args, "skill_id"), 1, Text(args, "pet_rid"));
				else
					Other(c, "gs", cmd, args);
				break;
			case "CMD_SKILL_DEGRADE":
				Skill(c, Int(args, "skill_id"), -Int(args, "degrade_level"));
				break;
			case "CMD_BUY_PORTRAIT":
				Portrait(c, Int(args, "id"));
				break;
			case "CMD_BLACKSMITH_ACTION":
				Blacksmith(c, Text(args, "cmd_name"), args.AsMapping["para"]);
				break;
			case "CMD_ENTER_ROOM":
				EnterRoom(c, cmd, args);
				break;
			case "CMD_SELECT_MENU_ITEM":
				{
					// The leave item of an instance's exit menu (rules.txt, CMD_GET_EXIT_MENU) takes the
					// player out onto the world map (room 990); other items go to the rules.
					LPCValue item = args.IsMapping ? args.AsMapping["para"] : null;
					if (item != null && item.IsMapping && Text(item, "id") == "leave")
					{
						Send(c, "gs", "msg_enter_room", Operation.PackArgs("pos", "0-0-0", "direction", 0, "room", Room("worldmap", 990)));
					}
					else
					{
						Other(c, "gs", cmd, args);
					}
				}
				break;
			case "CMD_LEAVE_INSTANCE":
				// Out of an instance: to the city when asked (to_city), else onto the world map.
				Send(c, "gs", "msg_enter_room", Operation.PackArgs("pos", "0-0-0", "direction", 0, "room",
					Int(args, "to_city") == 1 ? Room("city", 980) : Room("worldmap", 990)));
				break;
			case "CMD_LOGOUT":
				Send(c, "gs", "msg_quiting", Operation.PackArgs());
				c.Close();
				break;
			case "CMD_EMBATTLE":
			case "CMD_FORMATION_EXCHANGE":
				Formation(c, cmd, args);
				break;
			case "CMD_FETCH_PET_DATA":
			case "CMD_ACTIVATE_MOOR_PET":
			case "CMD_RECRUIT_PET":
				Recruit(c, cmd, args);
				break;
			default:
				if (!Economy(c, cmd, args) && !Social(c, cmd, args))
				{
					Other(c, "gs", cmd, args);
				}
				break;
			}
		}

		// A walk on an instance map enters its rooms, "instance(<rno>)": the player is moved into the
		// room and it opens. Other exits go to the rules.
		private void EnterRoom(Connection c, string cmd, LPCValue args)
		{
			Match m = Regex.Match(Text(args, "exit_tag"), @"^instance\((\d+)\)$");
			if (!m.Success)
			{
				Other(c, "gs", cmd, args);
				return;
			}
			int rno = int.Parse(m.Groups[1].Value);
			LPCValue opened = LPCValueFactory.CreateArray();
			opened.AsArray.Add(LPCValueFactory.Create(rno));
			Send(c, "gs", "msg_notify_room_opened", Operation.PackArgs("opened_rooms", opened));
			Send(c, "gs", "msg_enter_room", Operation.PackArgs("pos", "0-0-0", "direction", 0, "room", Room("instance", rno)));
		}

		// The room mapping of msg_enter_room.
		private static LPCValue Room(string name, int rno)
		{
			return Operation.PackArgs("name", name, "room_name", name, "rid", "room" + rno, "rno", rno, "room", name + "/" + rno,
				"objects", LPCValueFactory.CreateArray(), "description", "");
		}

		private static int Int(LPCValue args, string key)
		{
			LPCValue v = args.IsMapping ? args.AsMapping[key] : null;
			return v != null && v.IsInt ? v.AsInt : 0;
		}

		// ([ "char_list": ({ ([ "rid", "name", "style", "level" ]), ... }) ]), in the order made.
		private LPCValue CharList(string account)
		{
			LPCValue list = LPCValueFactory.CreateArray();
			foreach (Character ch in characters)
			{
				if (ch.account == account)
				{
					LPCMapping d = ch.dbase.AsMapping;
					list.AsArray.Add(Operation.PackArgs("rid", ch.rid, "name", ch.name, "style", d["style"], "level", d["level"]));
				}
			}
			return Operation.PackArgs("char_list", list);
		}

		private void CreateChar(Connection c, LPCValue args)
		{
			string name = Text(args, "char_name").Trim();
			if (name.Length == 0 || characters.Exists(delegate(Character ch) { return ch.name == name; }))
			{
				Send(c, "gs", "msg_create_new_char_failure", Operation.PackArgs("char_name", name, "msg", name.Length == 0 ? "a name is required" : "the name is taken"));
				return;
			}
			LPCValue extra = args.AsMapping["extra_info"];
			LPCValue values = Operation.PackArgs("name", name, "gender", Int(args, "gender"),
				"style", extra != null ? Int(extra, "style") : 0, "model", extra != null ? Int(extra, "model") : 0);
			string rid = "u" + nextRid++;
			values.AsMapping["rid"] = LPCValueFactory.Create(rid);
			values.AsMapping["domain_address"] = LPCValueFactory.Create(rid + "@gs");
			LPCValue dbase = LPCRestoreString.RestoreFromString(Rules.Substitute(newChar, values));
			if (dbase == null || !dbase.IsMapping)
			{
				Log("gs: the new character file is no LPC mapping: {0}", settings.NewChar);
				return;
			}
			// The file's fields that the server keeps apart from the dbase (Pets.cs, LoadChar).
			characters.Add(new Character { account = c.Account, rid = rid, name = name, dbase = dbase,
				properties = TakeOut(dbase, "properties"), recruits = TakeOut(dbase, "recruits"), tasks = TakeOut(dbase, "tasks"), room = TakeOut(dbase, "room") });
			Send(c, "gs", "msg_existed_char_list", CharList(c.Account));
		}

		private static LPCValue TakeOut(LPCValue dbase, string key)
		{
			LPCValue v = dbase.AsMapping[key];
			dbase.AsMapping.Remove(key);
			return v;
		}

		// Puts the character into the city: start game, the user's dbase, the room, a GM's privilege,
		// login done.
		private void LoadChar(Connection c, string rid)
		{
			Character ch = characters.Find(delegate(Character one) { return one.rid == rid && one.account == c.Account; });
			if (ch == null)
			{
				Log("gs: {0} has no character {1}", c.Account, rid);
				return;
			}
			playing[c] = ch;
			LPCValue dbase = ch.dbase;
			Send(c, "gs", "msg_start_game", Operation.PackArgs());
			Send(c, "gs", "msg_me_updated", Operation.PackArgs("rid", ch.rid, "domain_address", dbase.AsMapping["domain_address"], "dbase", dbase));
			SendProperties(c, ch);
			if (ch.tasks != null && ch.tasks.IsMapping)
			{
				foreach (string task in ch.tasks.AsMapping.Keys)
				{
					Send(c, "gs", "msg_task_log_update", Operation.PackArgs("task_full_name", task, "owner", ch.rid, "data", ch.tasks.AsMapping[task]));
				}
			}
			LPCValue room = ch.room != null && ch.room.IsMapping ? ch.room : Room("city", 980);
			Send(c, "gs", "msg_enter_room", Operation.PackArgs("pos", "30-27-0", "direction", 0, "room", room));
			// A character of a GM account (the new-character file's privilege, new_char_gm.txt).
			if (dbase.AsMapping["privilege"] != null)
			{
				Send(c, "gs", "msg_grant_cmd_list", Operation.PackArgs("privilege", dbase.AsMapping["privilege"]));
			}
			Send(c, "gs", "msg_login_notify_ok", Operation.PackArgs());
		}
	}
}
