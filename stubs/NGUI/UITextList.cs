// Stand-in for NGUI: UITextList, a list of text entries shown by one UILabel, a window of maxHeight
// over the lines that can be scrolled.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public enum Style
	{
		Text,
		Chat,
	}

	public Style style = Style.Text;
	public UILabel textLabel;
	/// <summary>Width in pixels at which lines wrap; 0 means no wrapping.</summary>
	public float maxWidth = 0f;
	/// <summary>Height in pixels of the visible window; 0 shows every line.</summary>
	public float maxHeight = 0f;
	public bool supportScrollWheel = true;

	/// <summary>The lines of every entry, wrapped, first entry first.</summary>
	protected List<string> mLines = new List<string>();
	/// <summary>The first visible line.</summary>
	protected float mScroll = 0f;
	protected int mTotalLines = 0;

	/// <summary>Height of one line in pixels: the label's scale, which is its font size.</summary>
	public float lineHeight
	{
		get
		{
			if (textLabel == null) return 1f;
			float h = textLabel.transform.localScale.y;
			return h > 0f ? h : 1f;
		}
	}

	/// <summary>Adds an entry (its line breaks start new lines) and shows the lines again.</summary>
	public void Add(string text)
	{
		foreach (string part in (text ?? "").Split('\n')) Wrap(part);
		mTotalLines = mLines.Count;
		UpdateVisibleText();
	}

	public void Clear()
	{
		mLines.Clear();
		mTotalLines = 0;
		mScroll = 0f;
		if (textLabel != null) textLabel.text = "";
	}

	/// <summary>Puts the lines of the window that starts at line mScroll on the label.</summary>
	protected virtual void UpdateVisibleText()
	{
		if (textLabel == null) return;
		int visible = maxHeight > 0f ? Mathf.Max(1, Mathf.FloorToInt(maxHeight / lineHeight)) : mTotalLines;
		int first = Mathf.Clamp(Mathf.FloorToInt(mScroll), 0, Mathf.Max(0, mTotalLines - visible));
		StringBuilder sb = new StringBuilder();
		for (int i = first; i < mTotalLines && i < first + visible; ++i)
		{
			if (sb.Length > 0) sb.Append('\n');
			sb.Append(mLines[i]);
		}
		textLabel.text = sb.ToString();
	}

	/// <summary>Splits one line where its printed width passes maxWidth; tags take no width.</summary>
	void Wrap(string line)
	{
		if (maxWidth <= 0f)
		{
			mLines.Add(line);
			return;
		}
		float limit = maxWidth / lineHeight;
		float width = 0f;
		int start = 0;
		for (int i = 0; i < line.Length; ++i)
		{
			if (line[i] == '[')
			{
				int close = line.IndexOf(']', i);
				if (close > i && NGUITools.StripSymbols(line.Substring(i, close - i + 1)).Length == 0)
				{
					i = close;
					continue;
				}
			}
			float w = UIFont.CharWidth(line[i]);
			if (width > 0f && width + w > limit)
			{
				mLines.Add(line.Substring(start, i - start));
				start = i;
				width = 0f;
			}
			width += w;
		}
		mLines.Add(line.Substring(start));
	}
}
