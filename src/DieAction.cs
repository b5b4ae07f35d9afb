using UnityEngine;
using Logic;

/// <summary>
/// 死亡：倒地并清空地图血条。effectID is that of the action that killed the target (0 when
/// unknown); its die_name picks the model's death animation, otherwise the statuses choose it.
/// </summary>
public class DieAction : IAction
{
	private const string actionName = "die";
	private int effectID;

	public DieAction()
	{
	}

	public override string GetName()
	{
		return actionName;
	}

	public static DieAction New(int effectID)
	{
		DieAction act = new DieAction();
		act.effectID = effectID;
		return act;
	}

	public override void Play()
	{
		state = STATE_END;
		// Errors are swallowed, so a missing fighter or model cannot break playback.
		try
		{
			if (target == null) return;

			string ani = null;
			if (effectID > 0)
			{
				IRow effect = GameConfig_effect.FindById(effectID);
				string dieName = effect == null ? null : effect.Query<string>("die_name");
				if (!string.IsNullOrEmpty(dieName))
				{
					IRow dieRow = DamageAniM.GetDieAniInfo(CombatUtil.GetFighterModel(target), dieName);
					if (dieRow != null) ani = dieRow.Query<string>("animation");
				}
			}
			// Set before DieAni, as FighterController does, so later actions treat the fighter as lying down.
			target.dbase.Set("action/die", 1);
			CombatStatusM.DieAni(target, ani);
			MapBloodAni.PlayDie(target.GetRid());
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
