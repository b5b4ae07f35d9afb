using System.Collections;
using Logic.LPC;

/// <summary>
/// Holds an attack back until the fighters knocked away by the previous one have come back
/// (FlyAwayCtr.FlyCount is 0).
/// </summary>
public class DelayStartAction : IAction
{
	private const string actionName = "delay_start";

	public override string GetName()
	{
		return actionName;
	}

	/// <summary>
	/// para is the rc_action mapping of the attack that waits.
	/// </summary>
	public static DelayStartAction New(LPCValue para)
	{
		DelayStartAction act = new DelayStartAction();
		act.actionPara = para;
		return act;
	}

	public override void Play()
	{
		state = STATE_PLAYING;
		Coroutine.DispatchService(_Play(), null, delegate { state = STATE_END; }, string.Empty);
	}

	public override void Abort()
	{
		state = STATE_END;
	}

	private IEnumerator _Play()
	{
		while (FlyAwayCtr.FlyCount > 0)
		{
			yield return null;
		}
		state = STATE_END;
	}
}
