
/*
 * Keeps a flag marker bobbing over the player's model. Awake, deferred through Scheduler.Call,
 * stores the component statically, records its rotation and hides it. The static Show moves it
 * under the model found for ME.GetRid() and activates it, and Hide deactivates it. Update pins the
 * rotation and moves the flag back and forth between the local heights start and end.
 */
using UnityEngine;
using Logic;

public class InstanceExploreFlag : MonoBehaviour
{
	static InstanceExploreFlag instance;
	Quaternion defaultRotation;

	Vector3 start = new Vector3(0, 2.3f, 0);
	Vector3 end = new Vector3(0, 2.6f, 0);
	Vector3 target;
	
	public static void Show()
	{
		GameObject monsterOb = CharModel.FindModel(ME.GetRid());
		if (monsterOb != null && instance != null && instance.gameObject.transform.parent != monsterOb.transform)
		{
			// Assigning parent keeps the world position, so the old local position is restored to
			// keep the same offset under the new parent.
			Vector3 pos = instance.gameObject.transform.localPosition; 
			instance.gameObject.transform.parent = monsterOb.transform;
			instance.gameObject.transform.localPosition = pos;
		}
		
		if (instance != null && ! instance.gameObject.activeInHierarchy)
		{
			instance.gameObject.SetActive(true);
		}
	}

	public static void Hide()
	{
		if (instance != null && instance.gameObject.activeInHierarchy)
		{
			instance.gameObject.SetActive(false);
		}
	}
	
	// Use this for initialization
	void Awake () {
		Scheduler.Call(delegate() {
			instance = this;
			defaultRotation = transform.rotation;
			
			Hide();
		});
	}

	void Update () {
		Scheduler.Call(delegate() {
			transform.rotation = defaultRotation;
			
			float speed = 0.2f;
			// Exact equality works because MoveTowards lands exactly on the target; when target is
			// neither start nor end, the flag first heads toward start.
			if (transform.localPosition == start)
			{
				target = end;
			}
			else if (transform.localPosition == end)
			{
				target = start;
			}
			else if (target != start && target != end)
			{
				target = start;
			}
			// At 0.2 units per second, the 0.3 units between y 2.3 and 2.6 take 1.5 seconds each
			// way.
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed * Time.deltaTime);
		});
	}
	
	void OnClick()
	{
	}
}
