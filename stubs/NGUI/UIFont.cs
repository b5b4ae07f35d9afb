// Stand-in for NGUI: UIFont, a bitmap/dynamic font; measures text in units of the font's size.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle
	{
		None,
		Uncolored,
		Colored,
	}

	/// <summary>Line height in pixels.</summary>
	public int size = 16;

	public int dynamicFontSize = 16;

	/// <summary>
	/// The size of the printed text in units of the line height: a wide (CJK) character is 1 wide,
	/// any other 0.5; each line is 1 high. With encoding, colour tags such as [ff0000] and [-] and
	/// url tags are not printed.
	/// </summary>
	public Vector2 CalculatePrintedSize(string text)
	{
		return CalculatePrintedSize(text, true, SymbolStyle.Uncolored);
	}

	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		if (encoding) text = NGUITools.StripSymbols(text);
		float maxWidth = 0f, width = 0f;
		int lines = 1;
		foreach (char c in text)
		{
			if (c == '\n')
			{
				lines++;
				width = 0f;
				continue;
			}
			width += CharWidth(c);
			if (width > maxWidth) maxWidth = width;
		}
		return new Vector2(maxWidth, lines);
	}

	internal static float CharWidth(char c)
	{
		return c >= '\u2E80' ? 1f : 0.5f;
	}
}
