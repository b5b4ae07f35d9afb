
/*
 * Bobs the object between its starting local position and a point verticalDelta along local z, at
 * speed units per second. Start captures both ends.
 */
using UnityEngine;

public class InstanceFlagMove : MonoBehaviour
{
	Vector3 start;
	Vector3 end;
	public float verticalDelta = -0.015f;
	public float speed = 0.02f;
	Vector3 target;
	
	// Use this for initialization
	void Start () {
		Scheduler.Call(delegate() {
			start = transform.localPosition;
			end = new Vector3(start.x, start.y, start.z + verticalDelta);
		});
	}

	void Update () {
		Scheduler.Call(delegate() {
			// The object begins at start, so the first frame aims it at end.
			if (transform.localPosition == start)
			{
				target = end;
			}
			if (transform.localPosition == end)
			{
				target = start;
			}
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed * Time.deltaTime);
		});
	}
}
