/*
 * Immediate action that removes the fighter with the stored rid through the controller found for
 * it. Any exception during removal is swallowed, and the action reports itself finished at once.
 */
using Logic;

public class RemoveFighterAction : IAction
{
	private string rid;
	
	public RemoveFighterAction()
	{
	}
	
	public override string GetName()
	{
		return "remove_fighter:" + rid;
	}
	
	public static RemoveFighterAction New(string rid)
	{
		RemoveFighterAction act = new RemoveFighterAction();
		act.rid = rid;
		return act;
	}
	
	public override void Play()
	{
		try {
			Char fighter = CombatM.GetFighter(rid) as Char;
			FighterController ctr = FighterController.FindController(fighter);
			ctr.RemoveFighter(fighter);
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
