using System.Collections;

/// <summary>
/// 合击：shows the joint attack overlay with the number of fighters joining, and ends when it is gone.
/// </summary>
public class JointAttackAction : IAction
{
	private const string actionName = "joint_attack";
	private int count;

	public override string GetName()
	{
		return actionName;
	}

	public static JointAttackAction New(int count)
	{
		JointAttackAction act = new JointAttackAction();
		act.count = count;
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
		JointAttackUI.Show(count);
		yield return null;
		while (!JointAttackUI.IsEnd)
		{
			yield return null;
		}
		state = STATE_END;
	}
}
