using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The hint badges and effects on buttons and icons: Get gives the tool of an object (adding it
/// the first time), AttachEffect puts one effect prefab on it in place of the one before,
/// AddEffects adds another beside those already shown, DetachEffect takes them all away.
/// </summary>
public class EffectHintTool : MonoBehaviour
{
	/// <summary>The effect shown last.</summary>
	public GameObject effectOb;

	List<GameObject> effects = new List<GameObject>();
	string effectPath;

	public static EffectHintTool Get(GameObject ob)
	{
		return U3DUtil.Get<EffectHintTool>(ob);
	}

	public void AttachEffect(string path, Transform parent)
	{
		AttachEffect(path, parent, Vector3.zero, Vector3.one);
	}

	public void AttachEffect(string path, Transform parent, Vector3 pos)
	{
		AttachEffect(path, parent, pos, Vector3.one);
	}

	public void AttachEffect(string path, Transform parent, Vector3 pos, Vector3 scale)
	{
		DetachEffect();
		Load(path, parent, pos, scale);
	}

	public void AttachEffectAsScale(string path, Transform parent, Vector3 scale)
	{
		AttachEffect(path, parent, Vector3.zero, scale);
	}

	public void AddEffects(string path, Transform parent)
	{
		Load(path, parent, Vector3.zero, Vector3.one);
	}

	public void DetachEffect()
	{
		foreach (GameObject ob in effects)
		{
			if (ob != null)
			{
				Destroy(ob);
			}
		}
		effects.Clear();
		effectOb = null;
	}

	/// <summary>Plays the effect again from its start, or the effect at path in place of it.</summary>
	public void Play()
	{
		Play(null);
	}

	public void Play(string path)
	{
		if (path != null && (path != effectPath || effectOb == null))
		{
			AttachEffect(path, transform);
		}
		ShowEffect();
	}

	/// <summary>
	/// Shows the effect (the one at path in place of the current one, if given) and, when
	/// replay, runs its animation from the start.
	/// </summary>
	public void ShowEffect()
	{
		ShowEffect(null, true);
	}

	public void ShowEffect(string path, bool replay)
	{
		if (path != null)
		{
			AttachEffect(path, transform);
		}
		if (effectOb == null)
		{
			return;
		}
		effectOb.SetActive(true);
		Animation anim = effectOb.GetComponentInChildren<Animation>();
		if (replay && anim != null)
		{
			anim.Stop();
			anim.Play();
		}
	}

	void Load(string path, Transform parent, Vector3 pos, Vector3 scale)
	{
		// Effect art that is not there is a blank object of the effect's name, so that the callers
		// waiting for effectOb go on.
		GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
		GameObject ob = prefab != null ? Object.Instantiate(prefab) as GameObject : new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		ob.transform.parent = parent;
		ob.transform.localPosition = pos;
		ob.transform.localRotation = Quaternion.identity;
		ob.transform.localScale = scale;
		ModelM.SetGameObjectLayer(ob, parent.gameObject.layer);
		effects.Add(ob);
		effectOb = ob;
		effectPath = path;
	}

	void OnDestroy()
	{
		DetachEffect();
	}
}
