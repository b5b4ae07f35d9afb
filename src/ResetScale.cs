using UnityEngine;

/// <summary>
/// The bounce of the combo counter: play shows the object at scale times its size and brings it
/// back to its own size at speed (scale units a second).
/// </summary>
public class ResetScale : MonoBehaviour
{
	public float scale = 1.5f;
	public float speed = 4f;

	Vector3 size;
	float current = 1f;

	void Awake()
	{
		size = transform.localScale;
	}

	public void play()
	{
		current = scale;
		transform.localScale = size * current;
	}

	void Update()
	{
		if (current == 1f)
		{
			return;
		}
		current = Mathf.MoveTowards(current, 1f, speed * Time.deltaTime);
		transform.localScale = size * current;
	}
}
