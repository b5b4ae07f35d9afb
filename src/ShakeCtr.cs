using UnityEngine;

/// <summary>
/// Shakes a camera (or any object) about where it stands: after delay seconds, for time seconds,
/// frequency times a second, amount units along the axes named ("XY", "YZ", ...), dying away to
/// nothing; IsPlaying tells whether it is shaking (or waiting to).
/// </summary>
public class ShakeCtr : MonoBehaviour
{
	public float time = 0.5f;
	public float amount = 0.1f;
	public float delay = 0f;
	public float frequency = 20f;
	public string axes = "XY";

	bool playing;
	float elapse;
	Vector3 origin;

	public bool IsPlaying
	{
		get { return playing; }
	}

	public void StartPlay()
	{
		StartPlay(time, amount, delay, frequency, axes);
	}

	public void StartPlay(float time, float amount, float delay, float frequency)
	{
		StartPlay(time, amount, delay, frequency, "XY");
	}

	public void StartPlay(float time, float amount, float delay, float frequency, string axes)
	{
		if (playing)
		{
			transform.localPosition = origin;
		}
		this.time = time;
		this.amount = amount;
		this.delay = delay;
		this.frequency = frequency;
		this.axes = axes ?? string.Empty;
		origin = transform.localPosition;
		elapse = -delay;
		playing = true;
	}

	void Update()
	{
		if (!playing)
		{
			return;
		}
		elapse += Time.deltaTime;
		if (elapse < 0f)
		{
			return;
		}
		if (elapse >= time)
		{
			transform.localPosition = origin;
			playing = false;
			return;
		}
		float s = amount * (1f - elapse / time) * Mathf.Sin(elapse * frequency * 2f * Mathf.PI);
		string a = axes.ToUpperInvariant();
		transform.localPosition = origin + new Vector3(a.Contains("X") ? s : 0f, a.Contains("Y") ? s : 0f, a.Contains("Z") ? s : 0f);
	}
}
