using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The disabled look of buttons and icons: StartGray tints every widget under the object grey
/// (alpha kept) and remembers its colour, StopGray puts the colours back. A grey CButton takes no
/// click. Unlike InstanceGrayCtr, the change is made at once, so IsGray answers for it in the same
/// frame.
/// </summary>
public static class GrayCtr
{
	static Dictionary<GameObject, Dictionary<UIWidget, Color>> grays = new Dictionary<GameObject, Dictionary<UIWidget, Color>>();

	public static bool IsGray(GameObject ob)
	{
		Forget();
		return ob != null && grays.ContainsKey(ob);
	}

	public static void StartGray(GameObject ob)
	{
		if (ob == null || IsGray(ob))
		{
			return;
		}

		Dictionary<UIWidget, Color> colors = new Dictionary<UIWidget, Color>();
		foreach (UIWidget w in ob.GetComponentsInChildren<UIWidget>(true))
		{
			if (w == null)
			{
				continue;
			}
			colors[w] = w.color;
			w.color = new Color(0.5f, 0.5f, 0.5f, w.color.a);
		}
		grays[ob] = colors;
	}

	public static void StopGray(GameObject ob)
	{
		if (!IsGray(ob))
		{
			return;
		}

		// Only the rgb is put back; an alpha changed while grey (a fade) is kept.
		foreach (KeyValuePair<UIWidget, Color> pair in grays[ob])
		{
			if (pair.Key == null)
			{
				continue;
			}
			pair.Key.color = new Color(pair.Value.r, pair.Value.g, pair.Value.b, pair.Key.color.a);
		}
		grays.Remove(ob);
	}

	/// <summary>Drops the objects destroyed since.</summary>
	static void Forget()
	{
		List<GameObject> gone = null;
		foreach (GameObject key in grays.Keys)
		{
			if (key == null)
			{
				if (gone == null) gone = new List<GameObject>();
				gone.Add(key);
			}
		}
		if (gone == null)
		{
			return;
		}
		foreach (GameObject key in gone)
		{
			grays.Remove(key);
		}
	}
}
