using System.Collections;
using UnityEngine;
using Logic;

/// <summary>
/// 闪避：the target steps aside and back (DodgeCtr on its fighter controller); the action ends
/// when the step is over.
/// </summary>
public class DodgeAction : IAction
{
	private const string actionName = "dodge";

	public override string GetName()
	{
		return actionName;
	}

	public static DodgeAction New()
	{
		return new DodgeAction();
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
		FighterController fc = target == null ? null : FighterController.FindController(target);
		if (fc == null)
		{
			state = STATE_END;
			yield break;
		}
		DodgeCtr dodge = U3DUtil.Get<DodgeCtr>(fc.gameObject);
		dodge.StartPlay();
		while (dodge != null && !dodge.IsEnd)
		{
			yield return null;
		}
		state = STATE_END;
	}
}
