/*
 * Scales this object down on screens narrower than 3:2; for example, 1024x768 gives
 * 640*1024/960/768 ≈ 0.89.
 */
using UnityEngine;

public class BattleAutoSize : MonoBehaviour
{
	void Start()
	{
		Scheduler.Call(delegate() { Resize();});
	}

	void Update()
	{
	}

	void Resize()
	{
		float width = Screen.width;
		float height = Screen.height;
		if (width / height >= 1.5f)
		{
			transform.localScale = Vector3.one;
		}
		else
		{
			transform.localScale = Vector3.one * (640.0f * width / 960.0f) / height;
		}
	}
}
