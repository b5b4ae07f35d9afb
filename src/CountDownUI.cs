/*
 * Singleton turn countdown showing CombatM's countdown as numbers that enlarge and fade. While
 * active, Update starts a new number whenever the countdown changes, hides at zero, and
 * deactivates during auto combat. Hide plays the object's MoveLine before deactivating, and isHide
 * blocks repeated hides until StartShow clears it.
 */
using Logic;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CountDownUI : MonoBehaviour
{
	private int currTime;

	private static CountDownUI instance;

	private bool isHide;

	/// <summary>
	/// Layout position from Awake, restored by StartShow to undo the hide move.
	/// </summary>
	private Vector3 pos;

	private void Awake()
	{
		CountDownUI.instance = this;
		this.pos = base.transform.localPosition;
		base.gameObject.SetActive(false);
	}

	private void Update()
	{
		Scheduler.Call(delegate
		{
			if (this.isHide)
			{
				return;
			}
			if (this.currTime < 1 || CombatM.GetCountDown() == 0)
			{
				CountDownUI.Hide();
				return;
			}
			if (CombatM.EnableAutoCombat)
			{
				base.gameObject.SetActive(false);
				return;
			}
			if (CombatM.GetCountDown() != this.currTime)
			{
				this.currTime = CombatM.GetCountDown();
				this.StartShow();
			}
		});
	}

	public static void Show()
	{
		if (CombatM.EnableAutoCombat)
		{
			return;
		}
		if (CountDownUI.instance != null && CombatM.GetCountDown() >= 1)
		{
			CountDownUI.instance.gameObject.SetActive(true);
			CountDownUI.instance.StartShow();
		}
	}

	public static void Hide()
	{
		if (CountDownUI.instance != null && !CountDownUI.instance.isHide)
		{
			CountDownUI.instance.HideMe();
		}
	}

	private void HideMe()
	{
		this.isHide = true;
		if (base.gameObject.activeInHierarchy)
		{
			Coroutine.DispatchService(this._Hide(), base.gameObject, null, string.Empty);
		}
	}

	private IEnumerator _Hide()
	{
		// If the MoveLine is still moving, the object is deactivated at once instead of replaying
		// it.
		if (!base.GetComponent<MoveLine>().isEnd)
		{
			base.gameObject.SetActive(false);
			yield break;
		}
		base.GetComponent<MoveLine>().Play();
		while (!base.GetComponent<MoveLine>().isEnd)
		{
			yield return null;
		}
		base.gameObject.SetActive(false);
		yield break;
	}

	private void StartShow()
	{
		this.isHide = false;
		this.currTime = CombatM.GetCountDown();
		base.transform.localPosition = this.pos;
		if (this.currTime <= 0)
		{
			CountDownUI.Hide();
		}
		else
		{
			Coroutine.DispatchService(this._FadeOut(this.currTime), base.gameObject, null, string.Empty);
		}
	}

	private IEnumerator _FadeOut(int currTime)
	{
		GameObject ob = U3DUtil.FindChild(base.gameObject, "CountTime");
		ob.GetComponent<UILabel>().text = currTime.ToString();
		// Clones the CountTime template 2 units higher so each number animates on its own; the
		// clone is destroyed once its fade ends.
		GameObject o = GameObjectLoader.InstantiateLayer(ob, base.gameObject.transform);
		o.transform.localPosition = new Vector3(o.transform.localPosition.x, o.transform.localPosition.y + 2f, o.transform.localPosition.z);
		Enlarge e = o.GetComponent<Enlarge>();
		if (e.gameObject.activeInHierarchy)
		{
			e.Play();
		}
		NGUI_Fade fade = o.GetComponent<NGUI_Fade>();
		if (fade.gameObject.activeInHierarchy)
		{
			fade.Play();
		}
		if (fade != null)
		{
			while (!fade.isEnd)
			{
				yield return null;
			}
		}
		UnityEngine.Object.Destroy(o);
		yield break;
	}
}
