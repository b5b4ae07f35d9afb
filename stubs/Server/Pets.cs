// Stand-in for the game's servers (account server, game server, server-list web host): what a
// character carries, its formation and its tavern. A new character takes the "properties" of the
// new-character file (each a property's dbase with rid, domain_address, type, class_id and its pos
// in the user's baggage), which msg_property_loaded sends when it enters the game; its "formation"
// (the rids in the fighting slots, 1 the first) follows CMD_EMBATTLE (a rid to a slot, slot 0 takes
// it out) and CMD_FORMATION_EXCHANGE (two rids trade places, or the first takes the second's slot).
// Its "recruits" (pet id -> what msg_recruit_pet_info says of that pet; "invalid" 1 while locked)
// answer CMD_FETCH_PET_DATA; CMD_ACTIVATE_MOOR_PET unlocks a pet, CMD_RECRUIT_PET marks it
// recruited and then sends the rules file's lines for the pet that joins.
using Logic;
using Logic.LPC;

namespace Server
{
	public partial class StandIn
	{
		private void SendProperties(Connection c, Character ch)
		{
			if (ch.properties != null && ch.properties.IsArray)
			{
				Send(c, "gs", "msg_property_loaded", Operation.PackArgs("property_info", ch.properties));
			}
		}

		private void Formation(Connection c, string cmd, LPCValue args)
		{
			Character ch = Playing(c);
			if (ch == null)
			{
				return;
			}
			LPCValue formation = Kept(ch.dbase.AsMapping, "formation", true);
			LPCArray slots = formation.AsArray;
			if (cmd == "CMD_EMBATTLE")
			{
				string rid = Text(args, "target_rid");
				int at = Slot(slots, rid);
				if (at >= 0)
				{
					slots.Set(at, LPCValueFactory.Create(""));
				}
				int pos = Int(args, "pos");
				while (pos > slots.Count)
				{
					slots.Add(LPCValueFactory.Create(""));
				}
				if (pos > 0)
				{
					slots.Set(pos - 1, LPCValueFactory.Create(rid));
				}
			}
			else
			{
				string src = Text(args, "src_rid"), dst = Text(args, "dst_rid");
				int from = Slot(slots, src), to = Slot(slots, dst);
				if (to < 0)
				{
					return;
				}
				slots.Set(to, LPCValueFactory.Create(src));
				if (from >= 0)
				{
					slots.Set(from, LPCValueFactory.Create(dst));
				}
			}
			Updated(c, ch.rid, "formation", formation);
		}

		private static int Slot(LPCArray slots, string rid)
		{
			for (int i = 0; i < slots.Count; i++)
			{
				if (slots[i].IsString && slots[i].AsString == rid)
				{
					return i;
				}
			}
			return -1;
		}

		private void Recruit(Connection c, string cmd, LPCValue args)
		{
			Character ch = Playing(c);
			if (ch == null)
			{
				return;
			}
			int id = Int(args, cmd == "CMD_ACTIVATE_MOOR_PET" ? "pet_id" : "id");
			LPCValue info = ch.recruits != null && ch.recruits.IsMapping ? ch.recruits.AsMapping[id] : null;
			if (info == null)
			{
				Send(c, "gs", "msg_recruit_pet_info", Operation.PackArgs("id", id, "invalid", 1));
				return;
			}
			if (cmd == "CMD_ACTIVATE_MOOR_PET")
			{
				info.AsMapping["invalid"] = LPCValueFactory.Create(0);
				Send(c, "gs", "msg_new_recruitable_pet", Operation.PackArgs("id", id));
				return;
			}
			if (cmd == "CMD_RECRUIT_PET")
			{
				info.AsMapping["recruited"] = LPCValueFactory.Create(1);
			}
			LPCValue msg = LPCValueFactory.Duplicate(info);
			msg.AsMapping["id"] = LPCValueFactory.Create(id);
			Send(c, "gs", "msg_recruit_pet_info", msg);
			if (cmd == "CMD_RECRUIT_PET")
			{
				Other(c, "gs", cmd, args);
			}
		}
	}
}
