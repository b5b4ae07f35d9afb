/*
 * Shows a flag whose texture is picked by a type code, and drives its effects. ShowFlag sets the
 * texture, queues idle and, if the object is active, starts StartEffect. StartEffect attaches idle
 * effects under bone and waits out the start clip with a start effect. It then spawns or replays
 * an "effect" child every 10 seconds until the object is gone. Disappear runs once: it plays a
 * sound, spawns the disappear effect, then _Disappear plays hit and then end before destroying the
 * object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;

using UnityEngine;
using Logic.LPC;

public class InstanceFlag : MonoBehaviour
{
	public GameObject flag;
	public GameObject bone;
	public List<Texture> textures;
	static GameObject startEffect = null;
	static GameObject idleEffect1 = null;
	static GameObject idleEffect2 = null;
	static GameObject disappearEffect = null;
	
	Animation ani;
	bool bHide = false;
	
	// Use this for initialization
	void Awake () {
		Scheduler.Call(delegate() {
			flag.renderer.material.mainTexture = null;
		});
	}
	
	void OnEnable()
	{
		Animation a = gameObject.GetComponent<Animation>();
		if (a != null)
		{
			a.CrossFade("idle");
		}
	}
	
	/// <summary>
	/// Types 10, 21 and 22 share index 4. Types 17 and 23 share 11, and types 11 and 24 share 5.
	/// Any unlisted type falls back to index 8, like 14. Type 25 needs at least 15 textures.
	/// </summary>
	Texture GetTexture(int type)
	{
		switch (type)
		{
		case 6:
			return textures[0];
		case 7:
			return textures[1];
		case 8:
			return textures[2];
		case 9:
			return textures[3];
		case 10:
		case 21:
		case 22:
			return textures[4];
		case 11:
			return textures[5];
		case 12:
			return textures[6];
		case 13:
			return textures[7];
		case 14:
			return textures[8];
		case 15:
			return textures[9];
		case 16:
			return textures[10];
		case 17:
		case 23:
			return textures[11];
		case 18:
			return textures[12];
		case 19:
			return textures[13];
		case 24:
			return textures[5];
		case 25:
			return textures[14];
		default:
			return textures[8];
		}
	}

	public void ShowFlag(int type)
	{
		flag.renderer.material.mainTexture = GetTexture(type);

		// ani is assigned only here, so _Disappear exits at once if ShowFlag never ran.
		ani = GetComponent<Animation>();
		if (! ani.IsPlaying("idle"))
		{
			ani.CrossFadeQueued("idle");
		}
		
		if (gameObject.activeInHierarchy)
		{
			Coroutine.DispatchService(StartEffect(), gameObject);
		}
	}

	IEnumerator StartEffect()
	{
		GameObject effect1 = null;
		GameObject effect2 = null;
		
		// The name checks stop repeated ShowFlag calls from stacking duplicate idle effects under
		// bone.
		if (idleEffect1 != null && U3DUtil.FindChild(bone, "idle_effect1") == null)
		{
			GameObject o = GameObjectLoader.InstantiateLayer(idleEffect1, bone.transform);
			o.name = "idle_effect1";
		}
		if (idleEffect2 != null && U3DUtil.FindChild(bone, "idle_effect2") == null)
		{
			GameObject o = GameObjectLoader.InstantiateLayer(idleEffect2, bone.transform);
			o.name = "idle_effect2";
		}
		if (startEffect != null)
		{
			// An existing start_effect child is reused instead of spawning another.
			effect1 = U3DUtil.FindChild(gameObject, "start_effect");
			if (effect1 == null)
			{
				effect1 = GameObjectLoader.InstantiateLayer(startEffect, gameObject.transform);
			}
			effect1.name = "start_effect";
		}
		// If the start clip is not playing, the start effect is destroyed on the first pass.
		while (effect1 != null && ani.IsPlaying("start"))
		{
			yield return null;
		}
		if (effect1 != null)
		{
			UnityEngine.Object.Destroy(effect1);
		}

		// The timer sums frame times and resets at 10 seconds. This loop never exits on its own.
		float time = 0.0f;
		for (;;)
		{
			time += Time.deltaTime;
			if (time >= 10.0f)
			{
				effect2 = U3DUtil.FindChild(bone, "effect");
				time = 0.0f;
				if (effect2 == null)
				{
					if (idleEffect1 != null)
					{
						effect2 = GameObjectLoader.InstantiateLayer(idleEffect1, bone.transform);
						effect2.name = "effect";
					}
				}
				else
				{
					effect2.GetComponent<Animation>().Play("light");
				}
			}

			yield return null;
		}
	}

	public void Disappear()
	{
		// bHide makes repeated calls do nothing after the first.
		if (bHide)
			return;
		
		SoundPlay.Play(SoundPlay.GetSoundFile("bonus"), false, true);
		bHide = true;
		
		gameObject.SetActive(true);
		if (disappearEffect != null)
		{
			GameObjectLoader.InstantiateLayer(disappearEffect, gameObject.transform);
		}
		
		Coroutine.DispatchService(_Disappear(), gameObject);
	}

	IEnumerator _Disappear()
	{
		if (ani == null)
			yield break;

		ani.CrossFade("hit");
		// ani is rechecked each frame because the component can be destroyed while waiting.
		while (ani != null && ani.isPlaying)
		{
			yield return null;
		}
		
		if (ani != null)
		{
			ani.CrossFade("end");
		}
		while (ani != null && ani.isPlaying)
		{
			yield return null;
		}
		
		// Unity's overloaded null check skips Destroy if this component is already destroyed.
		if (this != null)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
