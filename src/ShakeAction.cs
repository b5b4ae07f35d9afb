/*
 * Shakes whichever camera is showing: CombatCamera when the close-up camera is disabled, otherwise
 * CloseUpCamera. Lookup failures are swallowed, and the action counts as ended immediately.
 */
using Logic.LPC;
using UnityEngine;

public class ShakeAction : IAction
{
	private string cmd;
	private LPCValue args;
	
	public ShakeAction()
	{
	}
	
	public override string GetName()
	{
		return "shake";
	}
	
	public static ShakeAction New()
	{
		ShakeAction act = new ShakeAction();
		return act;
	}
	
	public override void Play()
	{
		try {
			if (!GameObject.Find("CloseUpCamera").camera.enabled)
			{
				GameObject.Find("CombatCamera").GetComponent<ShakeCtr>().StartPlay();
			}
			else
			{
				GameObject.Find("CloseUpCamera").GetComponent<ShakeCtr>().StartPlay();
			}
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
