/*
 * Zooms the combat camera by easing its orthographic size toward a target at a constant rate. It
 * works through a static instance set in Awake. Enlarge moves to targetSize, and Normal returns to
 * the size the camera had at Awake. A new call stops the running zoom before starting its own.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 战斗压缩处理
/// </summary>
public class CombatCameraSizeCtr:MonoBehaviour {
	static CombatCameraSizeCtr instance;

	float defaultSize = 3.75f;

	public float targetSize = 6.5f;

	void Awake()
	{
		instance = this;
		// The inspector size replaces the field default, so Normal goes back to the scene's own
		// camera size.
		defaultSize = camera.orthographicSize;
		GetComponent<MotionBlur>().enabled = false;
	}

	public static void Enlarge(float aniLen)
	{
		instance.Play(aniLen,instance.targetSize);
	}

	public static void Normal(float aniLen)
	{
		instance.Play(aniLen,instance.defaultSize);
	}

	void Play(float aniLen,float target)
	{
		StopAllCoroutines();
		StartCoroutine(_Play(aniLen,target));
	}

	IEnumerator _Play(float aniLen,float target)
	{
		// The constant rate covers the whole distance in aniLen seconds. For example, going from
		// 3.75 to 6.5 in 0.5 gives 5.5 units per second.
		float speed = (target - camera.orthographicSize)/aniLen;

		while(camera.orthographicSize != target)
		{
			camera.orthographicSize+=speed*Time.deltaTime;

			// Clamping on overshoot lets the loop's exact equality test end.
			if(speed > 0 && camera.orthographicSize > target) camera.orthographicSize = target;
			if(speed < 0 && camera.orthographicSize < target) camera.orthographicSize = target;

			yield return null;
		}

	}
}
