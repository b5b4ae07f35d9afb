// Stand-in for NGUI: UILabel, a widget that shows text with a UIFont. The transform's scale is the
// font size, so local coordinates are in units of the line height.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] UIFont mFont;
	[SerializeField] string mText = "";
	[SerializeField] int mMaxLineWidth = 0;
	[SerializeField] int mMaxLineCount = 0;

	public UIFont font
	{
		get { return mFont; }
		set { mFont = value; }
	}

	public string text
	{
		get { return mText; }
		set
		{
			if (value == null) value = "";
			mText = value;
		}
	}

	/// <summary>Width in pixels at which lines wrap; 0 means no wrapping.</summary>
	public int lineWidth
	{
		get { return mMaxLineWidth; }
		set { mMaxLineWidth = value; }
	}

	/// <summary>Most lines shown; 0 means no limit.</summary>
	public int maxLineCount
	{
		get { return mMaxLineCount; }
		set { mMaxLineCount = value; }
	}

	protected override Vector3 PixelSize()
	{
		return mFont != null ? new Vector3(mFont.size, mFont.size, 1f) : Vector3.zero;
	}

	/// <summary>
	/// The url of the [url=...]...[/url] span printed at the world position, or null. The text is
	/// laid out as UIFont measures it, wrapped at lineWidth, placed by the pivot.
	/// </summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		if (string.IsNullOrEmpty(mText) || mText.IndexOf("[url=", System.StringComparison.Ordinal) < 0) return null;
		Vector3 local = transform.InverseTransformPoint(worldPos);
		float wrap = (mMaxLineWidth > 0 && mFont != null && mFont.size > 0) ? (float)mMaxLineWidth / mFont.size : 0f;

		// First pass: the printed size, to place the text by its pivot.
		float maxWidth = 0f;
		int lines = 1;
		Walk(wrap, (line, x0, x1, url) =>
		{
			if (x1 > maxWidth) maxWidth = x1;
			if (line + 1 > lines) lines = line + 1;
			return false;
		});
		Vector2 po = pivotOffset;
		float left = -po.x * maxWidth;
		float top = -po.y * lines;
		int wantLine = Mathf.FloorToInt(top - local.y);
		float wantX = local.x - left;

		string found = null;
		Walk(wrap, (line, x0, x1, url) =>
		{
			if (line == wantLine && wantX >= x0 && wantX < x1)
			{
				found = url;
				return true;
			}
			return false;
		});
		return found;
	}

	delegate bool CharVisitor(int line, float x0, float x1, string url);

	/// <summary>Visits each printed character with its line, horizontal extent and url, until the visitor returns true.</summary>
	void Walk(float wrap, CharVisitor visit)
	{
		string url = null;
		int line = 0;
		float x = 0f;
		string s = mText;
		for (int i = 0; i < s.Length; ++i)
		{
			char c = s[i];
			if (c == '[')
			{
				int close = s.IndexOf(']', i);
				if (close > i)
				{
					string tag = s.Substring(i + 1, close - i - 1);
					if (tag.StartsWith("url=", System.StringComparison.Ordinal)) { url = tag.Substring(4); i = close; continue; }
					if (tag == "/url") { url = null; i = close; continue; }
					if (NGUITools.IsColorTag(tag)) { i = close; continue; }
				}
			}
			if (c == '\n')
			{
				line++;
				x = 0f;
				continue;
			}
			float w = UIFont.CharWidth(c);
			if (wrap > 0f && x > 0f && x + w > wrap)
			{
				line++;
				x = 0f;
			}
			if (mMaxLineCount > 0 && line >= mMaxLineCount) return;
			if (visit(line, x, x + w, url)) return;
			x += w;
		}
	}
}
