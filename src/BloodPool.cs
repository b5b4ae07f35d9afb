using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The damage numbers of combat, made from the built-in "blood" prefab and kept for use again:
/// PopBlood shows a kept one (or a new one) under the parent, PushBlood hides it and keeps it.
/// </summary>
public static class BloodPool
{
	static List<GameObject> free = new List<GameObject>();

	public static GameObject PopBlood(Transform parent)
	{
		free.RemoveAll(ob => ob == null);
		GameObject blood;
		if (free.Count > 0)
		{
			blood = free[free.Count - 1];
			free.RemoveAt(free.Count - 1);
		}
		else
		{
			GameObject prefab = BuiltinResourceM.Get("blood") as GameObject;
			if (prefab == null)
			{
				return null;
			}
			blood = Object.Instantiate(prefab) as GameObject;
		}
		Vector3 scale = blood.transform.localScale;
		blood.transform.parent = parent;
		blood.transform.localScale = scale;
		blood.SetActive(true);
		return blood;
	}

	/// <summary>Keeps the number for use again; a number pushed twice is kept once.</summary>
	public static void PushBlood(GameObject blood)
	{
		if (blood == null || free.Contains(blood))
		{
			return;
		}
		blood.SetActive(false);
		free.Add(blood);
	}
}
