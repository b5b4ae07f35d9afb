using System.Collections;
using UnityEngine;

/// <summary>
/// Closing animation of a popup (MessageDialog): shrinks this object from its scale to endScale in
/// endTime seconds, then sends the given message to the target.
/// </summary>
public class SwfChangeScale : MonoBehaviour
{
	public Vector3 endScale = Vector3.zero;
	public float endTime = 0.2f;

	public void StartEndAnimation(GameObject target, string message)
	{
		Coroutine.DispatchService(_End(target, message), gameObject);
	}

	IEnumerator _End(GameObject target, string message)
	{
		Vector3 from = transform.localScale;
		float t = 0f;
		while (t < endTime)
		{
			t += Time.deltaTime;
			transform.localScale = Vector3.Lerp(from, endScale, endTime > 0f ? t / endTime : 1f);
			yield return null;
		}
		transform.localScale = endScale;
		if (target != null)
		{
			target.SendMessage(message);
		}
	}
}
