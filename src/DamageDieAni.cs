/*
 * Plays numbered children "1" to n in order: all are hidden first, then each is shown and held for
 * deadlyStop seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DamageDieAni : MonoBehaviour
{
	/// <summary>
	/// 淡出 plays NGUI_Fade on every frame; 替换 plays it only on the last frame and hides each frame
	/// after its pause.
	/// </summary>
	public DamageDieAni.AniType type;

	public float deadlyStop = 0.25f;

	/// <summary>
	/// Cleared by Play and set again both by the finally block and by the dispatcher's completion
	/// callback.
	/// </summary>
	public bool IsEnd
	{
		get;
		set;
	}

	public virtual void Play()
	{
		this.IsEnd = false;
		Coroutine.DispatchService(this._Play(), base.gameObject, delegate
		{
			this.IsEnd = true;
		}, string.Empty);
	}

	private IEnumerator _Play()
	{
		try
		{
			GameObject o = null;
			for (int i = 1; i <= base.transform.childCount; i++)
			{
				U3DUtil.FindChild(base.gameObject, i.ToString()).SetActive(false);
			}
			for (int i = 1; i <= base.transform.childCount; i++)
			{
				o = U3DUtil.FindChild(base.gameObject, i.ToString());
				o.SetActive(true);
				if (this.type == DamageDieAni.AniType.淡出 || i == base.transform.childCount)
				{
					o.GetComponent<NGUI_Fade>().Play(true);
				}
				// The hold scales with timeScale; 0.25 s at timeScale 2 waits 500 ms.
				yield return new WaitForMSeconds(this.deadlyStop * Time.timeScale * 1000f);
				if (this.type == DamageDieAni.AniType.替换)
				{
					o.SetActive(false);
				}
			}
		}
		finally
		{
			this.IsEnd = true;
		}
		yield break;
	}

	public enum AniType
	{
		淡出,
		替换
	}
}
