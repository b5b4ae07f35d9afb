using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lights a button up while it is pressed: its widgets are shown brighter (a third of the way to
/// white, alpha kept) and get their colours back on release.
/// </summary>
public class CButtonLightEffect : MonoBehaviour
{
	Dictionary<UIWidget, Color> colors = new Dictionary<UIWidget, Color>();

	void OnPress(bool pressed)
	{
		if (pressed)
		{
			if (colors.Count > 0)
			{
				return;
			}
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			{
				Color c = w.color;
				colors[w] = c;
				w.color = new Color(c.r + (1f - c.r) / 3f, c.g + (1f - c.g) / 3f, c.b + (1f - c.b) / 3f, c.a);
			}
		}
		else
		{
			Restore();
		}
	}

	void OnDisable()
	{
		Restore();
	}

	void Restore()
	{
		foreach (KeyValuePair<UIWidget, Color> pair in colors)
		{
			if (pair.Key != null)
			{
				pair.Key.color = pair.Value;
			}
		}
		colors.Clear();
	}
}
