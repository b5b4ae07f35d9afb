using System.Collections.Generic;
using Logic;
using Logic.LPC;

/// <summary>
/// The close-up of a miracle (a god's skill) in combat. An effect is a miracle's when a row of the
/// miracle table has the effect's id as its skill_id (effect ids are skill ids, as SkillNameAction
/// reads them). CommonAction plays the opening at prepare and the closing at attack_hit, so only
/// those two actions get the info: the attacker, the targets and the god's rank.
/// </summary>
public static class MiracleCloseUpM
{
	public static Dictionary<string, object> Build(IRow[] effectRows, string action, string sourceRid,
		LPCValue targetRids, LPCValue para)
	{
		if (effectRows == null || effectRows.Length == 0)
		{
			return null;
		}
		if (action != "prepare" && action != "attack_hit")
		{
			return null;
		}
		int skillID = effectRows[0].Query<int>("id");
		IRow miracle = null;
		foreach (IRow row in GameConfig_miracle.instance.Values)
		{
			if (row.Query<int>("skill_id") == skillID)
			{
				miracle = row;
				break;
			}
		}
		if (miracle == null)
		{
			return null;
		}

		List<string> targetList = new List<string>();
		foreach (var rid in targetRids.AsArray.Values)
		{
			targetList.Add(rid.AsString);
		}
		if (targetList.Count == 0)
		{
			return null;
		}

		var ret = new Dictionary<string, object>();
		ret["sources"] = new List<string> { sourceRid };
		ret["targets"] = targetList;
		ret["rank"] = miracle.Query<int>("rank");
		return ret;
	}
}
