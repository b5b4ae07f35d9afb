using UnityEngine;

/// <summary>
/// A hint that floats up from where it stands (the exp of a talent, a fruit's name, a level up):
/// it rises distance units in 1/speed seconds (growing to twice its size with MoveUpAndScale) while
/// its widgets fade out, then it hides and goes back to where and how it was, to be shown again.
/// </summary>
public class HUDHint : MonoBehaviour
{
	public int distance = 30;
	public float speed = 1f;

	bool playing;
	bool scale;
	float elapse;
	Vector3 startPos;
	Vector3 startScale;

	public static HUDHint Get(GameObject ob)
	{
		return U3DUtil.Get<HUDHint>(ob);
	}

	public void MoveUp()
	{
		Play(false);
	}

	public void MoveUpAndScale()
	{
		Play(true);
	}

	void Play(bool withScale)
	{
		if (playing)
		{
			Restore();
		}
		scale = withScale;
		startPos = transform.localPosition;
		startScale = transform.localScale;
		elapse = 0f;
		playing = true;
		SetAlpha(1f);
	}

	void Update()
	{
		if (!playing)
		{
			return;
		}
		elapse += Time.deltaTime;
		float t = speed > 0f ? Mathf.Clamp01(elapse * speed) : 1f;
		transform.localPosition = startPos + new Vector3(0f, distance * t, 0f);
		if (scale)
		{
			transform.localScale = startScale * (1f + t);
		}
		SetAlpha(1f - t);
		if (t >= 1f)
		{
			Restore();
			gameObject.SetActive(false);
		}
	}

	void Restore()
	{
		playing = false;
		transform.localPosition = startPos;
		transform.localScale = startScale;
		SetAlpha(1f);
	}

	void SetAlpha(float alpha)
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
		{
			w.alpha = alpha;
		}
	}
}
