/*
 * Restores a fighter on revival. A coroutine swaps back the model for its rid, resets textures,
 * stops any fly-away, clears the die flag and returns the fighter to idle. Play marks the action
 * playing; both the coroutine body and its completion callback set it to ended, and Abort ends it
 * immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;

/// <summary>
/// 复活（变回全身，刷新该人所有表现）
/// </summary>
public class ReviveAction : IAction
{
	private const string actionName = "revive";
	
	public ReviveAction()
	{
	}
	
	public override string GetName()
	{
		return actionName;
	}
	
	public static ReviveAction New()
	{
		ReviveAction act = new ReviveAction();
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
		int modelId = ModelM.GetModelID(target.GetRid());
		GameObject prefab = ModelPreLoader.GetModel(modelId);
		CombatUtil.ChangeModel(target, prefab, -1, modelId);
		CombatUtil.ResetTexture(target);
		FlyAwayCtr.StopFly(target);

		target.dbase.Set("action/die", 0);
		CombatStatusM.IdleAni(target, null, 0);
		
		state = STATE_END;
		yield return null;
	}
}
