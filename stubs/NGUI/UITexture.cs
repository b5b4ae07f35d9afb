// Stand-in for NGUI: UITexture, a widget that shows a whole texture.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	[SerializeField] Shader mShader;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	public Shader shader
	{
		get { return mShader; }
		set { mShader = value; }
	}

	protected override Vector3 PixelSize()
	{
		return mTexture != null ? new Vector3(mTexture.width, mTexture.height, 1f) : Vector3.zero;
	}
}
