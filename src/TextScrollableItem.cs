using UnityEngine;

/// <summary>
/// A line of text in a scrolled list (ChatScrollableContainer): Appear puts content on the row's label.
/// </summary>
public class TextScrollableItem : ScrollableItem
{
	public string content = string.Empty;

	public override bool Appear()
	{
		if (itemGameObject == null)
		{
			return false;
		}
		UILabel label = itemGameObject.GetComponentInChildren<UILabel>();
		if (label != null)
		{
			label.text = content;
		}
		return true;
	}
}
