using UnityEngine;

/// <summary>
/// Moves the object in a line once played: from startPos to stopPos at speed1, then on to endPos
/// at speed2 (local units a second); isEnd tells when it is there. flag names the move among
/// several on one object ("in", "out", "show", "hide").
/// </summary>
public class MoveLine : MonoBehaviour
{
	public string flag = string.Empty;
	public Vector3 startPos;
	public Vector3 stopPos;
	public Vector3 endPos;
	public int speed1 = 500;
	public int speed2 = 500;
	public bool isEnd = true;

	bool toStop;

	public void Play()
	{
		transform.localPosition = startPos;
		toStop = true;
		isEnd = false;
	}

	void Update()
	{
		if (isEnd)
		{
			return;
		}
		Vector3 target = toStop ? stopPos : endPos;
		float step = (toStop ? speed1 : speed2) * Time.deltaTime;
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, step);
		if (transform.localPosition == target)
		{
			if (toStop)
			{
				toStop = false;
			}
			else
			{
				isEnd = true;
			}
		}
	}
}
