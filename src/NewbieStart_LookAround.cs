using UnityEngine;
using System.Collections;

/// <summary>
/// A model of the newbie opening looks around: it turns angle degrees one way, the same the other
/// way, and back to where it faced (Scene_Rotate at speed degrees per second).
/// </summary>
public class NewbieStart_LookAround : MonoBehaviour
{
	public float angle = 45f;
	public float speed = 150f;

	public bool IsPlaying { get; private set; }

	public void Play(Transform t)
	{
		IsPlaying = true;
		Coroutine.DispatchService(_Play(t), gameObject, delegate { IsPlaying = false; }, string.Empty);
	}

	IEnumerator _Play(Transform t)
	{
		float y = t.localEulerAngles.y;
		Scene_Rotate sr = Scene_Rotate.Play(gameObject, t, new Vector3(0, y + angle, 0), speed, true);
		while (sr.IsPlaying)
			yield return null;
		sr = Scene_Rotate.Play(gameObject, t, new Vector3(0, y - angle, 0), speed, false);
		while (sr.IsPlaying)
			yield return null;
		sr = Scene_Rotate.Play(gameObject, t, new Vector3(0, y, 0), speed, true);
		while (sr.IsPlaying)
			yield return null;
		IsPlaying = false;
		Destroy(this);
	}
}
