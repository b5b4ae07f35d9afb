/*
 * Loads the rno values listed in etc/game/ban_npc. After each msg_notify_gapp message it shows or
 * hides those NPCs' models according to OptionM.gappMode. Init must run first, both to register
 * the hook and to fill the list.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

namespace Logic
{
	public class NpcM
	{
		private static List<int> banNpc = new List<int>();

		public NpcM()
		{
		}

		public static void Init()
		{
			MsgM.RegisterDoneHook("msg_notify_gapp", "NpcM", delegate(string cmd, LPCValue para)
			{
				CheckNpc();
			});
			string[] lines = FileUtil2.ReadResourceLines("etc/game/ban_npc");
			foreach (string line in lines)
			{
				// A line that does not parse leaves rno at 0 and is skipped, so rno 0 is never
				// banned.
				int.TryParse(line, out var rno);
				if (rno != 0)
				{
					banNpc.Add(rno);
				}
			}
		}

		public static string GetNpcFunctionName(int rno)
		{
			IRow row = GameConfig_npc_function.instance.FindByKey("npc_rno", rno);
			if (row == null)
			{
				return string.Empty;
			}
			return row.Query<string>("function_name");
		}

		public static bool IsSensitiveNpc(int rno)
		{
			return banNpc.Contains(rno);
		}

		public static void CheckNpc()
		{
			List<Property> list = new List<Property>(Rid.objects.Values);
			foreach (Property item in list)
			{
				if (!(item is NPC))
				{
					continue;
				}
				NPC npc = item as NPC;
				if (IsSensitiveNpc(npc.Query<int>("rno")))
				{
					GameObject model = CharModel.FindModel(npc.GetRid());
					if (model != null)
					{
						// A banned NPC's model is hidden while gappMode is on and shown while it
						// is off.
						model.SetActive(!OptionM.gappMode);
					}
				}
			}
		}
	}
}
