using UnityEngine;

/// <summary>
/// Fades the widgets of the object and its children from startAlpha to endAlpha over time seconds
/// once played; isEnd tells when it is done. flag names the fade among several on one object
/// ("in", "out", ...).
/// </summary>
public class NGUI_Fade : MonoBehaviour
{
	public string flag = string.Empty;
	public float startAlpha = 1f;
	public float endAlpha = 0f;
	public float time = 0.5f;
	public bool isEnd = true;

	float elapse;

	public void Play()
	{
		Play(true);
	}

	/// <summary>Starts the fade; from startAlpha, or from where it stands when fromStart is false.</summary>
	public void Play(bool fromStart)
	{
		if (fromStart || isEnd)
		{
			elapse = 0f;
			SetAlpha(startAlpha);
		}
		isEnd = false;
	}

	/// <summary>Stops the fade and shows the widgets at startAlpha again.</summary>
	public void Reset()
	{
		isEnd = true;
		elapse = 0f;
		SetAlpha(startAlpha);
	}

	void Update()
	{
		if (isEnd)
		{
			return;
		}
		elapse += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapse / time) : 1f;
		SetAlpha(Mathf.Lerp(startAlpha, endAlpha, t));
		if (t >= 1f)
		{
			isEnd = true;
		}
	}

	void SetAlpha(float alpha)
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
		{
			w.alpha = alpha;
		}
	}
}
