// Stand-in for NGUI: NGUITools and NGUIMath, helpers for building and finding UI objects.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A new empty child of the parent, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(parent, go);
		return go;
	}

	/// <summary>A copy of the prefab as a child of the parent, on the parent's layer, at its origin.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Attach(parent, go);
		return go;
	}

	/// <summary>A new child of the parent carrying a new T, named after T.</summary>
	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}

	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	/// <summary>The first T on the object or on one of its parents, or null.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	/// <summary>The camera that draws the layer: the camera of an active UICamera on that layer, else the main camera.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (UICamera uc in Object.FindObjectsOfType(typeof(UICamera)))
		{
			if (uc != null && uc.gameObject.layer == layer && uc.GetComponent<Camera>() != null) return uc.GetComponent<Camera>();
		}
		return Camera.main;
	}

	/// <summary>The text without colour tags ([rrggbb], [-]) and url tags.</summary>
	internal static string StripSymbols(string text)
	{
		if (text == null || text.IndexOf('[') < 0) return text;
		System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			if (c == '[')
			{
				int close = text.IndexOf(']', i);
				if (close > i)
				{
					string tag = text.Substring(i + 1, close - i - 1);
					if (IsColorTag(tag) || tag == "/url" || tag.StartsWith("url=", System.StringComparison.Ordinal))
					{
						i = close;
						continue;
					}
				}
			}
			sb.Append(c);
		}
		return sb.ToString();
	}

	/// <summary>True for the inside of a colour tag: six hex digits, or "-" (back to the previous colour).</summary>
	internal static bool IsColorTag(string tag)
	{
		if (tag == "-") return true;
		if (tag.Length != 6) return false;
		foreach (char c in tag)
		{
			if (!System.Uri.IsHexDigit(c)) return false;
		}
		return true;
	}
}

public static class NGUIMath
{
	/// <summary>
	/// The position rounded to whole pixels, moved by half a pixel on an axis whose size is odd, so
	/// that the widget's edges fall on pixel borders.
	/// </summary>
	public static Vector3 ApplyHalfPixelOffset(Vector3 pos, Vector3 scale)
	{
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		if (Mathf.RoundToInt(scale.x) % 2 != 0) pos.x += 0.5f;
		if (Mathf.RoundToInt(scale.y) % 2 != 0) pos.y += 0.5f;
		return pos;
	}
}
