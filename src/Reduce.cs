using UnityEngine;

/// <summary>
/// The pop of a number or icon once played: its scale goes from scale1 to scale2 at speed1, then to
/// scale3 at speed2 (scale units a second); isEnd tells when it is done. flag names it among
/// several on one object.
/// </summary>
public class Reduce : MonoBehaviour
{
	public string flag = string.Empty;
	public float scale1 = 2f;
	public float scale2 = 0.8f;
	public float scale3 = 1f;
	public float speed1 = 8f;
	public float speed2 = 4f;
	public bool isEnd = true;

	bool toScale2;

	public void Play()
	{
		Play(true);
	}

	/// <summary>Starts the pop; from scale1, or from the scale it has when fromStart is false.</summary>
	public void Play(bool fromStart)
	{
		if (fromStart)
		{
			SetScale(scale1);
		}
		toScale2 = true;
		isEnd = false;
	}

	/// <summary>Stops the pop where it stands.</summary>
	public void Stop()
	{
		isEnd = true;
	}

	void Update()
	{
		if (isEnd)
		{
			return;
		}
		float target = toScale2 ? scale2 : scale3;
		float step = (toScale2 ? speed1 : speed2) * Time.deltaTime;
		float s = Mathf.MoveTowards(transform.localScale.x, target, step);
		SetScale(s);
		if (s == target)
		{
			if (toScale2)
			{
				toScale2 = false;
			}
			else
			{
				isEnd = true;
			}
		}
	}

	void SetScale(float s)
	{
		transform.localScale = new Vector3(s, s, transform.localScale.z);
	}
}
