using UnityEngine;
using System.Collections;

/// <summary>
/// Captions of the newbie opening: Play fades the labels in one after another (their NGUI_Fade),
/// interval seconds apart; Clear takes them away again.
/// </summary>
public class NewbieStart_Label : MonoBehaviour
{
	public UILabel[] labels;
	public float interval = 1f;

	public bool IsPlaying { get; private set; }

	public void Play()
	{
		IsPlaying = true;
		Coroutine.DispatchService(_Play(), gameObject, delegate { IsPlaying = false; }, string.Empty);
	}

	IEnumerator _Play()
	{
		foreach (UILabel label in labels)
		{
			label.gameObject.SetActive(true);
			NGUI_Fade fade = label.GetComponent<NGUI_Fade>();
			if (fade != null)
			{
				fade.Play();
				while (!fade.isEnd)
					yield return null;
			}
			yield return new WaitForMSeconds(interval * 1000f);
		}
		IsPlaying = false;
	}

	public void Clear()
	{
		foreach (UILabel label in labels)
		{
			label.gameObject.SetActive(false);
		}
	}
}
