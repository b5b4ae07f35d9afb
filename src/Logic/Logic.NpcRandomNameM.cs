/*
 * Builds a random NPC name from lines of etc/game/npc_random_name that contain the NPC id. It
 * joins the second comma-separated field of one randomly picked line with the third field of
 * another. Matching lines are cached until a different id is requested.
 */
using System;
using System.Collections.Generic;

namespace Logic
{
	public class NpcRandomNameM
	{
		private static List<string> randomNames = new List<string>();
		private static string oldId;

		public NpcRandomNameM()
		{
		}

		public static string GetRandomNameByKey(string npcId)
		{
			if (string.IsNullOrEmpty(oldId) || !oldId.Equals(npcId))
			{
				if (randomNames != null)
				{
					randomNames = new List<string>();
				}
				string[] lines = FileUtil2.ReadResourceLines("etc/game/npc_random_name");
				// An empty file returns before oldId is set, so the next call scans again.
				if (lines.Length == 0)
				{
					return string.Empty;
				}
				for (int i = 0; i < lines.Length; i++)
				{
					// Lines containing '#' are skipped. Matching is by substring, and the scan
					// stops at the first line that lacks the id but contains id+1; for example, id
					// 12 stops at a line with 13.
					if (lines[i].IndexOf('#') <= -1)
					{
						if (lines[i].IndexOf(npcId) > -1)
						{
							randomNames.Add(lines[i]);
						}
						else
						{
							int nextId = Convert.ToInt32(npcId) + 1;
							if (lines[i].IndexOf(nextId.ToString()) > -1)
							{
								break;
							}
						}
					}
				}
			}
			oldId = npcId;
			// Fewer than two cached lines gives an empty name.
			if (randomNames == null || randomNames.Count < 2)
			{
				return string.Empty;
			}
			Random random = new Random();
			int firstIndex = random.Next(0, randomNames.Count);
			int secondIndex = random.Next(0, randomNames.Count);
			string firstPart = string.Empty;
			string secondPart = string.Empty;
			string[] firstFields = randomNames[firstIndex].Split(',');
			// A line needs at least three fields before its part is used; otherwise that half of
			// the name stays empty.
			if (firstFields.Length > 2)
			{
				firstPart = firstFields[1];
			}
			string[] secondFields = randomNames[secondIndex].Split(',');
			if (secondFields.Length > 2)
			{
				secondPart = secondFields[2];
			}
			return firstPart + secondPart;
		}
	}
}
