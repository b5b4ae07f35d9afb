using UnityEngine;

/// <summary>
/// The drag cursor as the combat shortcuts set it: the project's UITextureCursor shows the icon at
/// the given size (the frame materials layered over it are not drawn by it); Clear hides it.
/// </summary>
public static class CCursor
{
	public static void Set(Texture icon, Material[] materials, Vector2 size)
	{
		UITextureCursor.Set(icon, size);
	}

	public static void Clear()
	{
		UITextureCursor.Clear();
	}
}
