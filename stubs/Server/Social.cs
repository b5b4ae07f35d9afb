// Stand-in for the game's servers (account server, game server, server-list web host): the social
// commands whose answers follow kept state. A chat line goes to every player with its speaker's
// name; an account's friends and friend requests start as the rules' answer to CMD_FRIEND_GET_LIST
// and follow agree, reject and remove; the guild a character creates is kept until it leaves or
// disbands it, its members and join requests starting as the rules' lists and following accept,
// refuse and remove.
using System.Collections.Generic;
using Logic;
using Logic.LPC;

namespace Server
{
	public partial class StandIn
	{
		// Per account: friend_detail and request_list entries, the guild created (its info, its
		// member_info and request entries).
		private Dictionary<string, LPCValue> friends = new Dictionary<string, LPCValue>();
		private Dictionary<string, LPCValue> requests = new Dictionary<string, LPCValue>();
		private Dictionary<string, LPCValue> guilds = new Dictionary<string, LPCValue>();
		private Dictionary<string, LPCValue> members = new Dictionary<string, LPCValue>();
		private Dictionary<string, LPCValue> joins = new Dictionary<string, LPCValue>();

		// Answers a social command that follows kept state; false leaves it to the rules.
		private bool Social(Connection c, string cmd, LPCValue args)
		{
			Character ch = Playing(c);
			if (ch == null)
			{
				return false;
			}
			switch (cmd)
			{
			case "CMD_SAY":
				foreach (Connection one in gameClients)
				{
					Send(one, "gs", "msg_channel", Operation.PackArgs("type", args.AsMapping["type"], "sender_name", ch.name, "message", args.AsMapping["message"]));
				}
				return true;
			case "CMD_FRIEND_GET_LIST":
				SendFriends(c, ch.account, true);
				return true;
			case "CMD_FRIEND_REQUEST_AGREE":
			case "CMD_FRIEND_REJECT":
			case "CMD_FRIEND_REMOVE":
				{
					SendFriends(c, ch.account, false);
					string rid = Text(args, "rid");
					LPCValue found = Take((cmd == "CMD_FRIEND_REMOVE" ? friends[ch.account] : requests[ch.account]).AsArray, "rid", rid);
					if (found != null && cmd == "CMD_FRIEND_REQUEST_AGREE")
					{
						friends[ch.account].AsArray.Add(found);
					}
					string oper = cmd == "CMD_FRIEND_REQUEST_AGREE" ? "agree" : cmd == "CMD_FRIEND_REJECT" ? "reject" : "remove";
					Send(c, "gs", "msg_friend_operate_done", Operation.PackArgs("oper", oper, "rid", rid, "result", found != null ? 1 : 0));
					SendFriends(c, ch.account, true);
				}
				return true;
			case "CMD_CREATE_GANG":
				{
					string name = Text(args, "name");
					guilds[ch.account] = Operation.PackArgs("name", name, "level", 1, "exp", 0, "amount", 1, "max_count", 20, "affiche", "");
					members[ch.account] = RuleList("CMD_GET_GROUP_MEMBER_LIST", "msg_notify_group_member_list", "member_info");
					joins[ch.account] = RuleList("CMD_GET_GROUP_REQUEST", "msg_notify_group_request", "request");
					LPCValue relations = LPCValueFactory.CreateMapping();
					relations.AsMapping[101] = LPCValueFactory.Create(name);
					SendGuild(c, ch, relations, Operation.PackArgs("station", L.GroupM_5, "contribution", 0));
				}
				return true;
			case "CMD_GET_GROUP_INFO":
				if (!guilds.ContainsKey(ch.account))
				{
					return false;
				}
				Send(c, "gs", "msg_notify_group_info", Operation.PackArgs("value", guilds[ch.account]));
				return true;
			case "CMD_GET_GROUP_MEMBER_LIST":
			case "CMD_REMOVE_GROUP_MEMBER":
			case "CMD_GET_GROUP_REQUEST":
			case "CMD_ACCEPT_GROUP_JOIN_REQUEST":
			case "CMD_REFUSE_GROUP_JOIN_REQUEST":
				if (!guilds.ContainsKey(ch.account))
				{
					return false;
				}
				if (cmd == "CMD_REMOVE_GROUP_MEMBER")
				{
					Take(members[ch.account].AsArray, "rid", Text(args, "target_rid"));
				}
				else if (cmd != "CMD_GET_GROUP_MEMBER_LIST")
				{
					LPCValue found = Take(joins[ch.account].AsArray, "domain_address", Text(args, "target_address"));
					if (found != null && cmd == "CMD_ACCEPT_GROUP_JOIN_REQUEST")
					{
						found.AsMapping["station"] = LPCValueFactory.Create("text_13");
						found.AsMapping["online"] = LPCValueFactory.Create(1);
						members[ch.account].AsArray.Add(found);
					}
					Send(c, "gs", "msg_notify_group_request", Operation.PackArgs("request", joins[ch.account]));
				}
				if (cmd != "CMD_GET_GROUP_REQUEST" && cmd != "CMD_REFUSE_GROUP_JOIN_REQUEST")
				{
					Send(c, "gs", "msg_notify_group_member_list", Operation.PackArgs("member_info", members[ch.account], "is_end", 1));
				}
				return true;
			case "CMD_DISMISS_GANG":
			case "CMD_LEFT_GROUP":
				guilds.Remove(ch.account);
				SendGuild(c, ch, LPCValueFactory.CreateMapping(), LPCValueFactory.CreateMapping());
				return true;
			}
			return false;
		}

		// The account's friend state (the rules' lists at first); with send, the requests and the
		// friend list as messages.
		private void SendFriends(Connection c, string account, bool send)
		{
			if (!friends.ContainsKey(account))
			{
				friends[account] = RuleList("CMD_FRIEND_GET_LIST", "msg_friend_notify_list", "friend_detail");
				requests[account] = RuleList("CMD_FRIEND_GET_LIST", "msg_friend_request", "request_list");
			}
			if (send)
			{
				Send(c, "gs", "msg_friend_request", Operation.PackArgs("request_list", requests[account]));
				Send(c, "gs", "msg_friend_notify_list", Operation.PackArgs("friend_detail", friends[account]));
			}
		}

		// The list field of the rules' answer msg to cmd (with args, else none; an empty list when
		// there is no such answer).
		private LPCValue RuleList(string cmd, string msg, string field, LPCValue args = null)
		{
			foreach (KeyValuePair<string, string> m in rules.Answer(cmd, args ?? LPCValueFactory.CreateMapping()))
			{
				if (m.Key == msg)
				{
					return LPCRestoreString.RestoreFromString(m.Value).AsMapping[field];
				}
			}
			return LPCValueFactory.CreateArray();
		}

		// Removes the entry whose key is value from the list; the entry, or null.
		private static LPCValue Take(LPCArray list, string key, string value)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].AsMapping[key].AsString == value)
				{
					LPCValue found = list[i];
					list.RemoveAt(i);
					return found;
				}
			}
			return null;
		}

		// The character's guild fields changed (in the server's copy too), then its guild's info.
		private void SendGuild(Connection c, Character ch, LPCValue relations, LPCValue info)
		{
			ch.dbase.AsMapping["gang_relations"] = relations;
			ch.dbase.AsMapping["my_group_info"] = info;
			Send(c, "gs", "msg_object_updated", Operation.PackArgs("rid", ch.rid, "dbase", Operation.PackArgs("gang_relations", relations, "my_group_info", info)));
			if (guilds.ContainsKey(ch.account))
			{
				Send(c, "gs", "msg_notify_group_info", Operation.PackArgs("value", guilds[ch.account]));
			}
		}
	}
}
