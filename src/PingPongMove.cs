using UnityEngine;

/// <summary>
/// Moves an object up and down about where it stands, offset either way, speed the cycles a
/// second; Get gives the mover of an object, adding it the first time.
/// </summary>
public class PingPongMove : MonoBehaviour
{
	public float offset = 0.3f;
	public float speed = 0.3f;

	bool playing;
	Vector3 origin;
	float elapse;

	public static PingPongMove Get(GameObject ob)
	{
		return U3DUtil.Get<PingPongMove>(ob);
	}

	public void Play()
	{
		if (!playing)
		{
			origin = transform.localPosition;
		}
		playing = true;
		elapse = 0f;
	}

	void Update()
	{
		if (!playing)
		{
			return;
		}
		elapse += Time.deltaTime;
		float y = Mathf.Sin(elapse * speed * 2f * Mathf.PI) * offset;
		transform.localPosition = origin + new Vector3(0f, y, 0f);
	}
}
