using System;
using System.Collections.Generic;

namespace Logic
{
	/// <summary>
	/// Builds a name from two random lines of npc_random_name.
	/// </summary>
	public class NpcRandomNameM
	{
		private static List<string> randomNames = new List<string>();
		private static string oldId;

		public NpcRandomNameM()
		{
		}

		public static string GetRandomNameByKey(string npcId)
		{
			// The file is re-read and filtered only when npcId differs from the previous call.
			if (string.IsNullOrEmpty(oldId) || !oldId.Equals(npcId))
			{
				if (randomNames != null)
				{
					randomNames = new List<string>();
				}
				string[] array = FileUtil2.ReadResourceLines("etc/game/npc_random_name");
				if (array.Length == 0)
				{
					return string.Empty;
				}
				for (int i = 0; i < array.Length; i++)
				{
					// Lines containing '#' are ignored. Matching is by substring.
					if (array[i].IndexOf('#') <= -1)
					{
						if (array[i].IndexOf(npcId) > -1)
						{
							randomNames.Add(array[i]);
						}
						else
						{
							// The scan stops at the first non-matching line that contains npcId+1,
							// such as "13" for "12". This needs a numeric npcId.
							int num = Convert.ToInt32(npcId) + 1;
							if (array[i].IndexOf(num.ToString()) > -1)
							{
								break;
							}
						}
					}
				}
			}
			oldId = npcId;
			// At least two matched lines are required.
			if (randomNames == null || randomNames.Count < 2)
			{
				return string.Empty;
			}
			Random random = new Random();
			int num2 = random.Next(0, randomNames.Count);
			int num3 = random.Next(0, randomNames.Count);
			string text = string.Empty;
			string text2 = string.Empty;
			// Field 1 of one line is joined with field 2 of another. A line with fewer than three
			// comma fields contributes an empty part.
			string[] array2 = randomNames[num2].Split(',');
			if (array2.Length > 2)
			{
				text = array2[1];
			}
			string[] array3 = randomNames[num3].Split(',');
			if (array3.Length > 2)
			{
				text2 = array3[2];
			}
			return text + text2;
		}
	}
}
