/// <summary>
/// 特效挂节点方式 
/// </summary>
public class HungStyle {
	/// <summary>
	/// Decides whether an effect attaches to the caster or to the target.
	/// </summary>
	public const int SELF = 0;
	public const int TARGET = 1;
}
