/*
 * Applies a status change from an LPC mapping with rid, status and status_oper keys. Operation 1
 * first adds the combat status to the fighter; every operation then passes rid, operation and
 * status to CombatStatusM.Refresh. Missing keys or fighters are swallowed, and the action ends
 * immediately.
 */
using Logic.LPC;
using UnityEngine;

/// <summary>
/// 修改状态。
/// </summary>
public class StatusAction : IAction
{
	private LPCValue args;
	
	public StatusAction()
	{
	}
	
	public override string GetName()
	{
		return "status_update";
	}
	
	public static StatusAction New(string cmd, LPCValue args)
	{
		StatusAction act = new StatusAction();
		act.args = args;
		act.SetMsgInfo(cmd, args);
		return act;
	}
	
	public override void Play()
	{
		try {
			if (args.AsMapping["status_oper"].AsInt == 1)
			{
				//开启
				Logic.Property fighter = Logic.CombatM.GetFighter(args.AsMapping["rid"].AsString);
				fighter.status.AddCombatStatus(args.AsMapping["status"].AsInt);
			}
			CombatStatusM.Refresh(args.AsMapping["rid"].AsString, args.AsMapping["status_oper"].AsInt, args.AsMapping["status"].AsInt);
		} catch {
		}
	}
	
	public override void Abort()
	{
	}
	
	public override bool IsPlaying()
	{
		return false;
	}
	
	public override bool IsEnd()
	{
		return true;
	}
}
