/*
 * NGUI rich-text color tags: each [rrggbb] tag starts a color, and END ([-]) returns to the
 * previous one. The RGB values match the ColorHex constants of the same names.
 */
using UnityEngine;
/// <summary>
///
/// NGUIColor
/// </summary>
public class NGUIColor{
	public const string WHITE = "[d9d9d9]";
	public const string BLUE = "[46bfb8]";
	public const string YELLOW = "[ffc75a]";
	public const string RED = "[df624d]";
	public const string VIOLET = "[7756d8]";
	public const string GRAY = "[8e8e8e]";
	public const string DARKGOLDEN = "[e4751b]";
	public const string GREEN = "[b6ff83]";
	public const string PINK = "[d64fb1]";
	
	public const string END = "[-]";
}
