/*
 * Play marks the action playing and starts a coroutine that sets it to ended on its first step, so
 * it completes without waiting on anything. Abort also ends it directly.
 */
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 目标等待。等到目标数据更新了以后再结束。
/// </summary>
public class TargetWaitAction : IAction
{
	private const string actionName = "target_wait";
	
	public TargetWaitAction()
	{
	}
	
	public override string GetName()
	{
		return actionName;
	}
	
	public static TargetWaitAction New(int cookie)
	{
		TargetWaitAction act = new TargetWaitAction();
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
		state = STATE_END;
		yield break;
	}
}
