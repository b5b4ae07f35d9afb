using UnityEngine;

/// <summary>
/// The "something to take here" hint of a button icon: while playing, the icon swells and shrinks
/// by a tenth of its size once a second; Stop puts its size back. Get gives the hint of an object,
/// adding it the first time.
/// </summary>
public class BtnEffectHint : MonoBehaviour
{
	public bool isPlaying;

	Vector3 size;
	float elapse;

	public static BtnEffectHint Get(GameObject ob)
	{
		return U3DUtil.Get<BtnEffectHint>(ob);
	}

	public void Play()
	{
		if (isPlaying)
		{
			return;
		}
		size = transform.localScale;
		elapse = 0f;
		isPlaying = true;
	}

	public void Stop()
	{
		if (!isPlaying)
		{
			return;
		}
		isPlaying = false;
		transform.localScale = size;
	}

	void Update()
	{
		if (!isPlaying)
		{
			return;
		}
		elapse += Time.deltaTime;
		transform.localScale = size * (1f + 0.1f * Mathf.Sin(elapse * 2f * Mathf.PI));
	}

	void OnDisable()
	{
		Stop();
	}
}
