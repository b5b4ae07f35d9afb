/// <summary>
/// 动画状态
/// </summary>
public class ActionState
{
	/// <summary>
	/// The none animation
	/// </summary>
	public const int NORMAL = 0;
	/// <summary>
	/// Playing Animation
	/// </summary>
	public const int PLAYING = 1;
	/// <summary>
	/// Animation finished
	/// </summary>
	public const int END = 2;
	
}
