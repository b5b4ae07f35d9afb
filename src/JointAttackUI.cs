/*
 * Shows a joint-attack banner with the hit count drawn as a texture. Show reuses the live instance
 * or downloads the prefab under the main camera. _Play brings the title and count in together,
 * plays the effect when the count's move ends, holds for stopTime seconds, fades both out and
 * destroys the object. IsEnd is true when no instance exists or it is not playing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using UnityEngine;

public class JointAttackUI : MonoBehaviour
{
	private static JointAttackUI instance;

	/// <summary>
	/// Indexed directly by count, so count 3 uses textures[3].
	/// </summary>
	public Texture[] textures;

	public float stopTime = 1f;

	public float backgroundShowSpeed = 4f;

	private bool isPlaying;

	private void Awake()
	{
		JointAttackUI.instance = this;
	}

	public static bool IsEnd
	{
		get
		{
			return JointAttackUI.instance == null || !JointAttackUI.instance.isPlaying;
		}
	}

	public static void Show(int count)
	{
		if (JointAttackUI.instance != null)
		{
			JointAttackUI.instance.StartShow(count);
		}
		else
		{
			ResourceCtr.DownLoad("prefabs/combat/ui/jointAttack", delegate(UnityEngine.Object prefab)
			{
				// Checked again because the download finishes later, possibly after leaving combat
				// or after another instance appeared.
				if (SceneM.CurrScene != "Combat" || JointAttackUI.instance != null)
				{
					return;
				}
				// Awake on the new object stores it as the instance; once destroyed, that
				// reference compares equal to null and the next Show downloads again.
				GameObject jointAttackObj = GameObjectLoader.InstantiateLayer(prefab as GameObject, Camera.main.transform);
				jointAttackObj.GetComponent<JointAttackUI>().StartShow(count);
			});
		}
	}

	private void StartShow(int count)
	{
		this.isPlaying = true;
		base.gameObject.SetActive(true);
		Coroutine.DispatchService(this._Play(count), base.gameObject, null, string.Empty);
	}

	private IEnumerator _Play(int count)
	{
		GameObject ob = U3DUtil.FindChild(base.gameObject, "count");
		ob.renderer.material.mainTexture = this.textures[count];
		GameObject effect = U3DUtil.FindChild(base.gameObject, "effect");
		effect.SetActive(false);
		GameObject o = U3DUtil.FindChild(base.gameObject, "title");
		o.GetComponent<Reduce>().Play();
		o.GetComponent<FadeIn2>().Play();
		o.GetComponent<MoveLine>().Play();
		o = U3DUtil.FindChild(base.gameObject, "count");
		o.GetComponent<Reduce>().Play();
		o.GetComponent<FadeIn2>().Play();
		o.GetComponent<MoveLine>().Play();
		while (!o.GetComponent<MoveLine>().isEnd)
		{
			yield return null;
		}
		effect.SetActive(true);
		effect.animation.Play();
		yield return new WaitForMSeconds(this.stopTime * 1000f);
		o.GetComponent<FadeOut2>().Play();
		U3DUtil.FindChild(base.gameObject, "title").GetComponent<FadeOut2>().Play();
		while (!o.GetComponent<FadeOut2>().isEnd)
		{
			yield return null;
		}
		this.isPlaying = false;
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}
}
