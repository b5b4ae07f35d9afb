/*
 * Immediate action that swaps the target's model back to the preloaded prefab for its model ID.
 * Any exception is ignored, and the action reports itself ended at once.
 */
using UnityEngine;

public class ResetModelAction : IAction
{
	public ResetModelAction()
	{
	}
	
	public override string GetName()
	{
		return "reset_model";
	}
	
	public static ResetModelAction New()
	{
		ResetModelAction act = new ResetModelAction();
		return act;
	}
	
	public override void Play()
	{
		try {
			int modelId = ModelM.GetModelID(target.GetRid());
			GameObject prefab = ModelPreLoader.GetModel(modelId);
			CombatUtil.ChangeModel(target, prefab, -1, modelId);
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
