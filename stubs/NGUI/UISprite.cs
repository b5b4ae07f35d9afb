// Stand-in for NGUI: UISprite, a widget that shows one sprite of a UIAtlas by name.
using UnityEngine;

public class UISprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
	}

	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public virtual Type type
	{
		get { return Type.Simple; }
		set { }
	}

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	/// <summary>True when the atlas holds the sprite of spriteName.</summary>
	public bool isValid
	{
		get { return mAtlas != null && mAtlas.GetSprite(mSpriteName) != null; }
	}

	public Material material
	{
		get { return mAtlas != null ? mAtlas.spriteMaterial : null; }
	}

	Texture mTexture;

	/// <summary>The texture drawn: one set directly, else the atlas material's.</summary>
	public Texture mainTexture
	{
		get { Material m = material; return mTexture != null ? mTexture : m != null ? m.mainTexture : null; }
		set { mTexture = value; }
	}

	protected override Vector3 PixelSize()
	{
		UIAtlas.Sprite s = mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
		return s != null ? new Vector3(s.outer.width, s.outer.height, 1f) : Vector3.zero;
	}
}
