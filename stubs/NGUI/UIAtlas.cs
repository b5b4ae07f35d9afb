// Stand-in for NGUI: UIAtlas, a named list of sprites cut from one texture (spriteMaterial's).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name = "Unity Bug";
		/// <summary>The sprite's rectangle on the atlas texture, in pixels.</summary>
		public Rect outer = new Rect(0f, 0f, 1f, 1f);
	}

	[SerializeField] Material material;
	[SerializeField] List<Sprite> sprites = new List<Sprite>();

	public Material spriteMaterial
	{
		get { return material; }
		set { material = value; }
	}

	/// <summary>The sprite of that name, or null when the atlas has none.</summary>
	public Sprite GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (Sprite s in sprites)
		{
			if (s != null && s.name == name) return s;
		}
		return null;
	}
}
