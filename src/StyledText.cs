using UnityEngine;

/// <summary>
/// A label with numbered styles: refreshText("#3text") shows "text" in style 3 (one digit) (the label's colour
/// from styles); text without "#N" keeps the style it has. getText gives the text without the
/// style.
/// </summary>
public class StyledText : MonoBehaviour
{
	public Color[] styles = new Color[0];

	string text = string.Empty;

	public void refreshText(string styled)
	{
		text = styled ?? string.Empty;
		int style = -1;
		if (text.Length > 1 && text[0] == '#' && char.IsDigit(text[1]))
		{
			// One digit: "#1" + 35 is style 1 with the text "35".
			style = text[1] - '0';
			text = text.Substring(2);
		}

		UILabel label = GetComponent<UILabel>();
		if (label == null)
		{
			return;
		}
		label.text = text;
		if (style >= 0 && style < styles.Length)
		{
			label.color = styles[style];
		}
	}

	public string getText()
	{
		return text;
	}
}
