/// <summary>
/// When played, calls Scene.TryPlayNextScene with its owning scene and sequence, swallows any
/// error, and reports itself ended at once.
/// </summary>
public class VirtualAction : IAction
{
	public VirtualAction()
	{
	}
	
	public override string GetName()
	{
		return "virtual";
	}
	
	public static VirtualAction New()
	{
		VirtualAction act = new VirtualAction();
		return act;
	}
	
	public override void Play()
	{
		try {
			Scene.TryPlayNextScene(OwnerScene, OwnerSequence);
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
