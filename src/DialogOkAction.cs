/// <summary>
/// 对白 (rc_action 151)：shows the effect's message in the alert box at its place in the scene.
/// </summary>
public class DialogOkAction : IAction
{
	private const string actionName = "dialog_ok";
	private string message;

	public override string GetName()
	{
		return actionName;
	}

	public static DialogOkAction New(string message)
	{
		DialogOkAction act = new DialogOkAction();
		act.message = message;
		return act;
	}

	public override void Play()
	{
		state = STATE_END;
		App.alart.Show(message);
	}

	public override void Abort()
	{
		state = STATE_END;
	}
}
