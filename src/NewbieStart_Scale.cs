using UnityEngine;
using System.Collections;

/// <summary>
/// Pulls the task-instance map camera of the newbie opening back in: NewbieStart starts it at
/// orthographicSize 1.6 with the far background scaled up as much; this brings the size down to 1 at
/// speed units per second, scaling the background with it so it keeps covering the view.
/// </summary>
public class NewbieStart_Scale : MonoBehaviour
{
	public float speed = 0.2f;

	public bool IsPlaying { get; private set; }

	public void Play()
	{
		IsPlaying = true;
		Coroutine.DispatchService(_Play(), gameObject, delegate { IsPlaying = false; }, string.Empty);
	}

	IEnumerator _Play()
	{
		Camera ca = U3DUtil.FindChild(TaskInstanceMap.map, "地图相机").camera;
		Transform bg = U3DUtil.FindChild(TaskInstanceMap.map, "远景/图片").transform;
		Vector3 bgScale = bg.localScale / ca.orthographicSize;
		while (ca.orthographicSize > 1f)
		{
			ca.orthographicSize = Mathf.Max(1f, ca.orthographicSize - speed * Time.deltaTime);
			bg.localScale = bgScale * ca.orthographicSize;
			yield return null;
		}
		IsPlaying = false;
	}
}
