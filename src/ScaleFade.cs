using UnityEngine;

/// <summary>
/// The glow of an icon that changed (a talent or totem level up): StartFade puts a copy of the
/// icon's texture or sprite in front of it that grows (scaleSpeed units a second, up to mulNum
/// times the icon) and fades, fast (colorSpeed alpha a second) down to spot and then slowly
/// (endColorSpeed) to nothing, and is taken away. Get gives the fade of an object, adding it the
/// first time.
/// </summary>
public class ScaleFade : MonoBehaviour
{
	public float colorSpeed = 3f;
	public float endColorSpeed = 1f;
	public float scaleSpeed = 50f;
	public float spot = 0.5f;
	public float mulNum = 1.2f;

	protected UIWidget effect;

	public bool isPlaying
	{
		get { return effect != null; }
	}

	public static ScaleFade Get(GameObject ob)
	{
		return U3DUtil.Get<ScaleFade>(ob);
	}

	public void StartFade()
	{
		if (effect != null)
		{
			return;
		}
		effect = CloneWidget();
	}

	protected virtual void Update()
	{
		if (effect == null)
		{
			return;
		}
		float a = effect.alpha;
		a -= Time.deltaTime * (a > spot ? colorSpeed : endColorSpeed);
		effect.alpha = Mathf.Max(0f, a);
		Vector3 s = effect.transform.localScale;
		if (s.x < transform.localScale.x * mulNum)
		{
			float grow = Time.deltaTime * scaleSpeed;
			effect.transform.localScale = new Vector3(s.x + grow, s.y + grow, s.z);
		}
		if (a <= 0f)
		{
			Destroy(effect.gameObject);
			effect = null;
		}
	}

	void OnDestroy()
	{
		if (effect != null)
		{
			Destroy(effect.gameObject);
		}
	}

	/// <summary>A copy of the icon's widget beside it, in front of it, fully opaque.</summary>
	UIWidget CloneWidget()
	{
		UITexture tex = GetComponent<UITexture>();
		UISprite sprite = GetComponent<UISprite>();
		if (tex == null && sprite == null)
		{
			return null;
		}
		GameObject ob = new GameObject(name + "(fadeClone)");
		ob.layer = gameObject.layer;
		ob.transform.parent = transform.parent;
		ob.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 1f);
		ob.transform.localRotation = transform.localRotation;
		ob.transform.localScale = transform.localScale;
		UIWidget w;
		if (tex != null)
		{
			UITexture t = ob.AddComponent<UITexture>();
			t.shader = tex.shader;
			t.mainTexture = tex.mainTexture;
			w = t;
		}
		else
		{
			UISprite s = ob.AddComponent<UISprite>();
			s.atlas = sprite.atlas;
			s.spriteName = sprite.spriteName;
			w = s;
		}
		Color c = (tex != null ? (UIWidget)tex : sprite).color;
		w.color = new Color(c.r, c.g, c.b, 1f);
		return w;
	}
}
