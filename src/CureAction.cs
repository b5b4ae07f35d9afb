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
				DamageAction.DrawPoints(target, targetActorType, m, newValue, 0, BloodController.BloodState.CURE);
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
