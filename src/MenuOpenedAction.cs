using Logic.LPC;

/// <summary>
/// BattleField queues msg_menu_opened without handling it; this action hands it to its handler when
/// the scene reaches it, so the menu opens after the actions before it have played.
/// </summary>
public class MenuOpenedAction : IAction
{
	private const string actionName = "menu_opened";
	private LPCValue para;

	public override string GetName()
	{
		return actionName;
	}

	public static MenuOpenedAction New(LPCValue para)
	{
		MenuOpenedAction act = new MenuOpenedAction();
		act.para = para;
		return act;
	}

	public override void Play()
	{
		state = STATE_END;
		Logic.MsgM.Execute("MSG_MENU_OPENED", para);
	}

	public override void Abort()
	{
		state = STATE_END;
	}
}
