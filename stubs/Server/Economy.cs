// Stand-in for the game's servers (account server, game server, server-list web host): the
// purchases and exchanges of the shop, the bank and the VIP gifts, the souls exchanged (one for one:
// the client's rates, COST, are placeholders 0), and the day's worships of the god kingdom, whose
// answer follows the character's kept dbase (the money the client shows after a purchase is what
// was taken here). The
// goods and their prices are the lists the rules file answers (CMD_FETCH_SHOP_LIST,
// CMD_GET_ONSELL_ACTIVITY_SHOP_ITEMS) and the VIP shop's rows of the config tables the client ships;
// the bank's price and yield are the game's formulas. The answer is msg_object_updated with the
// user's changed fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Logic;
using Logic.LPC;

namespace Server
{
	public partial class StandIn
	{
		// False when the command is none of these.
		private bool Economy(Connection c, string cmd, LPCValue args)
		{
			Character ch = Playing(c);
			if (ch == null)
			{
				return false;
			}
			LPCValue d = ch.dbase;
			LPCValue update = LPCValueFactory.CreateMapping();
			LPCMapping changed = update.AsMapping;
			switch (cmd)
			{
			case "CMD_BUY_ITEM":
				{
					LPCValue item = Listed("CMD_FETCH_SHOP_LIST", "msg_notify_shop_list", args, "item_info", Int(args, "index"));
					if (item != null && Pay(d, item.AsMapping["buy_price"], changed) && item.AsMapping["attrib"] != null)
					{
						Add(d, item.AsMapping["attrib"].AsString, item.AsMapping["amount"].AsInt, changed);
					}
				}
				break;
			case "CMD_BUY_ACTIVITY_SHOP_ITEM":
				{
					LPCValue item = Listed("CMD_GET_ONSELL_ACTIVITY_SHOP_ITEMS", "msg_notify_onsell_activity_shop_items", args, "items_info", Int(args, "item_id"));
					string type = Text(args, "type");
					if (item != null && item.AsMapping["price"].AsMapping.ContainsKey(type)
						&& Pay(d, Operation.PackArgs(type, item.AsMapping["price"].AsMapping[type]), changed) && Text(item, "limit_type") == "forever")
					{
						// how many of each good were bought (item id: amount), which the good's count leaves out
						LPCValue bought = Kept(d.AsMapping, "shop_limit_forever");
						LPCValue had = bought.AsMapping[Int(args, "item_id")];
						bought.AsMapping[Int(args, "item_id")] = LPCValueFactory.Create((had == null ? 0 : had.AsInt) + 1);
						changed["shop_limit_forever"] = bought;
					}
				}
				break;
			case "CMD_VIP_SHOP_BUY":
				{
					Dictionary<string, string> row = Row("vip_shop", Int(args, "id").ToString());
					if (row != null && Pay(d, Operation.PackArgs("gem", int.Parse(Row("gem_cost_config", row["cost"])["num"])), changed))
					{
						int record = int.Parse(row["record_id"]);
						LPCValue boughtBefore = d.AsMapping["vip_shop_num"];
						byte[] bought = new byte[Math.Max(record, boughtBefore != null && boughtBefore.IsBuffer ? boughtBefore.AsBuffer.Length : 0)];
						if (boughtBefore != null && boughtBefore.IsBuffer)
						{
							boughtBefore.AsBuffer.CopyTo(bought, 0);
						}
						bought[record - 1]++;
						d.AsMapping["vip_shop_num"] = new LPCValue();
						d.AsMapping["vip_shop_num"].AsBuffer = bought;
						changed["vip_shop_num"] = d.AsMapping["vip_shop_num"];
					}
				}
				break;
			case "CMD_SP_EXCHANGE":
				// souls of the colour given for as many of the next (sp to bsp, bsp to gsp), one for one
				if (Pay(d, Operation.PackArgs(Text(args, "attrib"), Int(args, "times")), changed))
				{
					Add(d, Text(args, "attrib") == "sp" ? "bsp" : "gsp", Int(args, "times"), changed);
				}
				break;
			case "CMD_BUY_VIGOR":
				Add(d, "buy_vigor_times", 1, changed);
				break;
			case "CMD_WORSHIP":
				Add(d, "worship_times", 1, changed);
				break;
			case "CMD_BANK_EXCHANGE":
				for (int i = 0; i < Int(args, "times"); i++)
				{
					int n = Int(d, "daily_bank_exchange") + 1;
					if (!Pay(d, Operation.PackArgs("gem", ScriptM.Formula<int>("CALC_BANK_EXCHANGE_COST", n)), changed))
					{
						break;
					}
					Add(d, "money", ScriptM.Formula<int>("CALC_BANK_EXCHANGE_GET", n, Int(d, "level")), changed);
					Add(d, "daily_bank_exchange", 1, changed);
				}
				break;
			case "CMD_GET_VIP_BONUS":
				{
					LPCValue vip = d.AsMapping["charge_vip"];
					if (vip != null && vip.IsMapping && Int(vip, "bonus") < Int(vip, "level"))
					{
						vip.AsMapping["bonus"] = LPCValueFactory.Create(Int(vip, "bonus") + 1);
						changed["charge_vip"] = vip;
					}
				}
				break;
			default:
				return false;
			}
			if (changed.Count > 0)
			{
				Send(c, "gs", "msg_object_updated", Operation.PackArgs("rid", ch.rid, "dbase", update));
			}
			return true;
		}

		// Entry key of the list that the rules file answers to the command (with the same arguments)
		// in msg, or null.
		private LPCValue Listed(string cmd, string msg, LPCValue args, string list, int key)
		{
			LPCValue v = RuleList(cmd, msg, list, args);
			return v.IsArray ? (key >= 0 && key < v.AsArray.Count ? v.AsArray[key] : null) : v.AsMapping[key];
		}

		// The row of a config table the client ships (etc/game/temp/<table>.txt beside the message
		// files) whose first cell is key, by column name (the table class's desc).
		private Dictionary<string, string> Row(string table, string key)
		{
			Type type = typeof(GameConfigBase).Assembly.GetType("GameConfig_" + table);
			string[] columns = ((string)type.GetProperty("desc").GetValue(RuntimeHelpers.GetUninitializedObject(type))).Split(',');
			string rows = Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(Path.Combine(settings.Messages, "temp", table + ".txt"))));
			foreach (string line in rows.Split('\n'))
			{
				string[] cells = line.Split('\t');
				if (cells[0] == key)
				{
					Dictionary<string, string> row = new Dictionary<string, string>();
					for (int i = 0; i < columns.Length && i < cells.Length; i++)
					{
						row[columns[i].Trim().Split(' ')[1]] = cells[i];
					}
					return row;
				}
			}
			return null;
		}

		// Takes each amount of the price, when the character holds all of them.
		private static bool Pay(LPCValue d, LPCValue price, LPCMapping changed)
		{
			foreach (string k in price.AsMapping.Keys)
			{
				if (Int(d, k) < price.AsMapping[k].AsInt)
				{
					return false;
				}
			}
			foreach (string k in price.AsMapping.Keys)
			{
				Add(d, k, -price.AsMapping[k].AsInt, changed);
			}
			return true;
		}

		private static void Add(LPCValue d, string key, int amount, LPCMapping changed)
		{
			d.AsMapping[key] = LPCValueFactory.Create(Int(d, key) + amount);
			changed[key] = d.AsMapping[key];
		}
	}
}
