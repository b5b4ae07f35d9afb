/*
 * Immediate action that sets the to_be_end flag on ME's dbase when created with start true, and
 * deletes that flag otherwise; it reports itself ended at once.
 */
using Logic;

public class ToBeEndAction : IAction
{
	private bool start = true;
	
	public ToBeEndAction()
	{
	}
	
	public override string GetName()
	{
		return "to_be_end";
	}
	
	public static ToBeEndAction New(bool start)
	{
		ToBeEndAction act = new ToBeEndAction();
		act.start = start;
		return act;
	}
	
	public override void Play()
	{
		if (start)
		{
			ME.dbase.Set("to_be_end", 1);
		}
		else
		{
			ME.dbase.Delete("to_be_end");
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
