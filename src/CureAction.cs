using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// 受到治疗。New takes the first rc_receive_cure of a target and Combine appends the later ones of
/// the same action; each shows its green numbers and sets the target's map bar to the new hp.
/// </summary>
public class CureAction : IAction
{
	private const string actionName = "cure";
	private List<LPCValue> cures = new List<LPCValue>();

	public CureAction()
	{
	}

	public override string GetName()
	{
		return actionName;
	}

	public static CureAction New(LPCValue para)
	{
		CureAction act = new CureAction();
		act.actionPara = para;
		act.cures.Add(para);
		return act;
	}

	public void Combine(ActionNode cureNode)
	{
		cures.Add(cureNode.para);
	}

	public override void Play()
	{
		state = STATE_END;
		// Errors are swallowed, so a missing fighter or model cannot break playback.
		try
		{
			if (target == null) return;
			foreach (LPCValue para in cures)
			{
				LPCMapping m = para.AsMapping;
				LPCMapping newValue = m.ContainsKey("new_value") && m["new_value"].IsMapping ? m["new_value"].AsMapping : null;
				if (m.ContainsKey("points") && m["points"].IsMapping)
				{
					LPCMapping points = m["points"].AsMapping;
					foreach (object key in points.Keys)
					{
						string name = key as string;
						BloodController.BloodType type;
						if (name == "hp") type = BloodController.BloodType.HP;
						else if (name == "mp") type = BloodController.BloodType.MP;
						else if (name == "tp") type = BloodController.BloodType.TP;
						else continue;
						int value = newValue != null && newValue.ContainsKey(name) ? newValue[name].AsInt : target.QueryAttrib(name);
						BloodController blood = BloodController.New();
						if (blood != null)
						{
							blood.Draw(target, points[name].AsInt, targetActorType, 0, value, BloodController.BloodState.CURE, type, 0f);
						}
					}
				}
				if (newValue != null && newValue.ContainsKey("hp"))
				{
					MapBloodAni.PlayCure(target.GetRid(), newValue["hp"].AsInt);
				}
			}
		}
		catch
		{
		}
	}

	public override void Abort()
	{
		state = STATE_END;
	}
}
