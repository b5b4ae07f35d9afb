using Logic.LPC;

/// <summary>
/// 连击：counts the combo up to the message's count on ComboUI, without a damage total.
/// </summary>
public class DoubleHitAction : IAction
{
	private const string actionName = "doublehit";
	private int count;

	public override string GetName()
	{
		return actionName;
	}

	/// <summary>
	/// para is the rc_doublehit mapping holding count.
	/// </summary>
	public static DoubleHitAction New(LPCValue para)
	{
		DoubleHitAction act = new DoubleHitAction();
		act.actionPara = para;
		act.count = para.AsMapping["count"].AsInt;
		return act;
	}

	public override void Play()
	{
		state = STATE_END;
		ComboUI.Show(count, -1);
	}

	public override void Abort()
	{
		state = STATE_END;
	}
}
