using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The combat effects kept for use again, by effect name. Once the player has logged in
/// (CacheMe), an effect that has played (PushEffect) is hidden and kept; PopEffect shows a kept one
/// under a new parent, NewEffect makes one from its prefab. Before that, and after Clear (the
/// connection is lost), played effects are destroyed.
/// </summary>
public static class EffectPool
{
	static Dictionary<string, List<GameObject>> free = new Dictionary<string, List<GameObject>>();
	static Dictionary<GameObject, string> names = new Dictionary<GameObject, string>();
	static GameObject root;
	static bool caching;

	public static void CacheMe()
	{
		caching = true;
	}

	public static void Clear()
	{
		caching = false;
		foreach (List<GameObject> list in free.Values)
		{
			foreach (GameObject ob in list)
			{
				if (ob != null)
				{
					Object.Destroy(ob);
				}
			}
		}
		free.Clear();
		names.Clear();
	}

	public static bool Has(string name)
	{
		List<GameObject> list;
		if (!free.TryGetValue(name, out list))
		{
			return false;
		}
		list.RemoveAll(ob => ob == null);
		return list.Count > 0;
	}

	public static GameObject PopEffect(string name, Transform parent)
	{
		if (!Has(name))
		{
			return null;
		}
		List<GameObject> list = free[name];
		GameObject ob = list[list.Count - 1];
		list.RemoveAt(list.Count - 1);
		Place(ob, parent);
		ob.SetActive(true);
		return ob;
	}

	public static GameObject NewEffect(GameObject prefab, Transform parent)
	{
		GameObject ob = Object.Instantiate(prefab) as GameObject;
		ob.name = prefab.name;
		names[ob] = prefab.name;
		Place(ob, parent);
		return ob;
	}

	public static void PushEffect(GameObject ob)
	{
		string name;
		if (ob == null || !names.TryGetValue(ob, out name))
		{
			if (ob != null)
			{
				Object.Destroy(ob);
			}
			return;
		}
		if (!caching)
		{
			names.Remove(ob);
			Object.Destroy(ob);
			return;
		}
		if (!free.ContainsKey(name))
		{
			free[name] = new List<GameObject>();
		}
		if (free[name].Contains(ob))
		{
			return;
		}
		if (root == null)
		{
			root = new GameObject("EffectPool");
			Object.DontDestroyOnLoad(root);
		}
		ob.SetActive(false);
		ob.transform.parent = root.transform;
		free[name].Add(ob);
	}

	/// <summary>Puts the effect under parent at its own local place, taking the parent's layer.</summary>
	static void Place(GameObject ob, Transform parent)
	{
		Vector3 pos = ob.transform.localPosition;
		Quaternion rot = ob.transform.localRotation;
		Vector3 scale = ob.transform.localScale;
		ob.transform.parent = parent;
		ob.transform.localPosition = pos;
		ob.transform.localRotation = rot;
		ob.transform.localScale = scale;
		if (parent != null)
		{
			ModelM.SetGameObjectLayer(ob, parent.gameObject.layer);
		}
	}
}
