using UnityEngine;

/// <summary>
/// Sliced sprite example -- this sprite can be stretched without distorting the edges.
/// </summary>

[ExecuteInEditMode]
public class UISlicedSprite : UISprite
{
	/// <summary>
	/// Sprites using this type are sliced.
	/// </summary>

	public override Type type { get { return Type.Sliced; } }
}
