/*
 * Singleton combo counter that counts from 3 up to maxCount, one number every stopTime
 * milliseconds, with an optional total panel. The first Show flies the hit title in before
 * counting. Calls made during counting only change maxCount, which the running loop rereads.
 * _PointAni waits until counting ends, animates the total, slides the title and total out, and
 * then EndShow resets the state and deactivates the object. A point of -1 hides the total and
 * starts no point animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComboUI : MonoBehaviour
{
	public static ComboUI instance;

	/// <summary>
	/// Milliseconds between numbers, passed straight to WaitForMSeconds.
	/// </summary>
	public float stopTime = 300f;

	public float valueLargerTime;

	/// <summary>
	/// True while _ShowNumber runs; it blocks a second counting loop and holds _PointAni.
	/// </summary>
	private bool isPlaying;

	private int harmPoint = 1;

	/// <summary>
	/// Number on display; 0 means idle, and counting starts at 3.
	/// </summary>
	private int currCount;

	private int maxCount = 3;

	private void Awake()
	{
		ComboUI.instance = this;
		base.gameObject.SetActive(false);
	}

	public static void Show(int count, int point)
	{
		if (ComboUI.instance != null)
		{
			ComboUI.instance.gameObject.SetActive(true);
			ComboUI.instance.StartShow(count, point);
		}
	}

	private void StartShow(int count, int point)
	{
		// Ignores a repeated count without a point during playback, so the total stays visible.
		if (count == this.maxCount && point == -1 && this.isPlaying)
		{
			return;
		}
		// Raising maxCount mid-play extends the running loop; for example, Show(5) then Show(7)
		// displays 3 through 7.
		this.maxCount = count;
		if (!this.isPlaying)
		{
			this.isPlaying = true;
			if (this.currCount == 0)
			{
				this.currCount = 3;
				base.gameObject.SetActive(true);
				Coroutine.DispatchService(this._ComboFlyIn(), base.gameObject, null, string.Empty);
			}
			else
			{
				Coroutine.DispatchService(this._ShowNumber(), base.gameObject, null, string.Empty);
			}
		}
		GameObject totalObject = U3DUtil.FindChild(base.gameObject, "total");
		if (point == -1)
		{
			totalObject.SetActive(false);
			return;
		}
		this.harmPoint = point;
		// The label shows half the point, and ValueLarger later plays with the half and the full
		// value; for example, 300 first shows 150.
		U3DUtil.FindChild(base.gameObject, "total/number").GetComponent<UILabel>().text = string.Format("[5ed8ff]{0}[-]", point / 2);
		totalObject.SetActive(true);
		totalObject.SetActive(true);
		// Every call with a point starts another _PointAni.
		Coroutine.DispatchService(this._PointAni(), base.gameObject, null, string.Empty);
	}

	private IEnumerator _ShowNumber()
	{
		while (true)
		{
			if (this.currCount > this.maxCount)
			{
				break;
			}
			GameObject ob = U3DUtil.FindChild(base.gameObject, "hit/doublehit");
			ob.GetComponent<UILabel>().text = this.currCount.ToString();
			ResetScale sc = ob.GetComponent<ResetScale>();
			if (sc != null)
			{
				sc.play();
			}
			NGUI_Fade fade = null;
			foreach (NGUI_Fade candidate in ob.GetComponents<NGUI_Fade>())
			{
				if (candidate.flag == "in")
				{
					fade = candidate;
					break;
				}
			}
			MoveLine move = ob.GetComponent<MoveLine>();
			if (fade != null)
			{
				fade.Play();
			}
			move.Play();
			while (!move.isEnd || !fade.isEnd)
			{
				yield return null;
			}
			if (this.currCount > 3)
			{
				if (this.currCount == this.maxCount)
				{
					Coroutine.DispatchService(this._NumDie(1), base.gameObject, null, string.Empty);
				}
				else
				{
					Coroutine.DispatchService(this._NumDie(0), base.gameObject, null, string.Empty);
				}
			}
			yield return new WaitForMSeconds(this.stopTime);
			this.currCount++;
		}
		this.isPlaying = false;
		yield break;
	}

	private IEnumerator _NumDie(int flag)
	{
		yield break;
	}

	private IEnumerator _ComboFlyIn()
	{
		GameObject title = U3DUtil.FindChild(base.gameObject, "hit");
		MoveLine ml = null;
		foreach (MoveLine _ml in title.GetComponents<MoveLine>())
		{
			if (_ml.flag == "in")
			{
				ml = _ml;
				break;
			}
		}
		ml.Play();
		Coroutine.DispatchService(this._ShowNumber(), base.gameObject, null, string.Empty);
		title.GetComponent<NGUI_Fade>().Play();
		if (!ml.isEnd)
		{
			yield return null;
		}
		yield break;
	}

	private IEnumerator _PointAni()
	{
		while (this.isPlaying)
		{
			yield return null;
		}
		GameObject ob = U3DUtil.FindChild(base.gameObject, "total");
		// Removes children named "1" under the total before it animates.
		foreach (Transform t in ob.transform)
		{
			if (t.name == "1")
			{
				UnityEngine.Object.Destroy(t.gameObject);
			}
		}
		// Each activeInHierarchy check ends the show early if the total was hidden meanwhile, such
		// as by a later call with point -1.
		if (!ob.activeInHierarchy)
		{
			this.EndShow();
			yield break;
		}
		ob.SetActive(true);
		ob.GetComponent<NGUI_Fade>().Play();
		MoveLine ml = null;
		foreach (MoveLine _ml in ob.GetComponents<MoveLine>())
		{
			if (_ml.flag == "in")
			{
				ml = _ml;
				break;
			}
		}
		ml.Play();
		while (!ml.isEnd)
		{
			yield return null;
		}
		if (!ob.activeInHierarchy)
		{
			this.EndShow();
			yield break;
		}
		ValueLarger vl = U3DUtil.FindChild(base.gameObject, "total/number").GetComponent<ValueLarger>();
		if (vl != null)
		{
			vl.Play(this.harmPoint / 2, this.harmPoint);
			while (!vl.isEnd)
			{
				yield return null;
			}
		}
		if (!ob.activeInHierarchy)
		{
			this.EndShow();
			yield break;
		}
		GameObject title = U3DUtil.FindChild(base.gameObject, "hit");
		foreach (MoveLine _ml in title.GetComponents<MoveLine>())
		{
			if (_ml.flag == "out")
			{
				ml = _ml;
				break;
			}
		}
		ml.Play();
		while (!ml.isEnd)
		{
			yield return null;
		}
		yield return new WaitForMSeconds(100f);
		if (!ob.activeInHierarchy)
		{
			this.EndShow();
			yield break;
		}
		foreach (MoveLine _ml in ob.GetComponents<MoveLine>())
		{
			if (_ml.flag == "out")
			{
				ml = _ml;
				break;
			}
		}
		if (ml.gameObject.activeInHierarchy)
		{
			ml.Play();
		}
		while (!ml.isEnd)
		{
			yield return null;
		}
		this.EndShow();
		yield break;
	}

	/// <summary>
	/// Returns to the idle state so the next Show flies the title in again.
	/// </summary>
	private void EndShow()
	{
		this.currCount = 0;
		this.maxCount = 3;
		this.isPlaying = false;
		base.gameObject.SetActive(false);
	}
}
