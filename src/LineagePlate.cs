/*
 * Puts one texture on two renderers and rescales the first by the texture size relative to 406 by
 * 518, then by 1.6. IsPlaying reports the object's animation state.
 */
using UnityEngine;

public class LineagePlate : MonoBehaviour
{
	public GameObject ob1;

	public GameObject ob2;

	public void SetTexture(Texture texture)
	{
		this.ob1.GetComponent<Renderer>().material.mainTexture = texture;
		this.ob2.GetComponent<Renderer>().material.mainTexture = texture;
		this.ob1.transform.localScale = new Vector3(this.ob1.transform.localScale.x * (float)texture.width / 406f, this.ob1.transform.localScale.y * (float)texture.height / 518f);
		this.ob1.transform.localScale *= 1.6f;
	}

	public bool IsPlaying
	{
		get
		{
			return base.animation.isPlaying;
		}
	}
}
