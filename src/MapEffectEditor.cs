/*
 * Runs in edit mode to save and restore effect objects placed under this object. Save walks the
 * InstanceEffectPath components in the children. For each one it encodes the path plus the local
 * position, Euler rotation and scale, stores the strings in effects, and destroys the child.
 * AddEffect parses one such string and loads the path asynchronously. It then instantiates the
 * result under this transform with the stored values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;

[ExecuteInEditMode]
public class MapEffectEditor : MonoBehaviour
{
	public string[] effects;
	
	void Start()
	{
	}

	public void Save()
	{
		List<string> list = new List<string>();
		foreach (var child in U3DUtil.GetComponentsInChildren<InstanceEffectPath>(gameObject))
		{
			string str = child.path;
			// Each vector is written as three &-separated numbers with at most two decimals, and |
			// separates the sections, e.g. path|1.5&0&2|0&90&0|1&1&1.
			str += string.Format("|{0:0.##}&{1:0.##}&{2:0.##}", child.transform.localPosition.x, child.transform.localPosition.y, child.transform.localPosition.z);
			str += string.Format("|{0:0.##}&{1:0.##}&{2:0.##}", child.transform.localEulerAngles.x, child.transform.localEulerAngles.y, child.transform.localEulerAngles.z);
			str += string.Format("|{0:0.##}&{1:0.##}&{2:0.##}", child.transform.localScale.x, child.transform.localScale.y, child.transform.localScale.z);
			list.Add(str);
			
			DestroyImmediate(child.gameObject, true);
		}
		effects = list.ToArray();
	}
	
	private void AddEffect(string str)
	{
		string[] infos = GameUtil.Explode(str, "|");
		string path = infos[0];

		string[] values = GameUtil.Explode(infos[1], "&");
		Vector3 pos = new Vector3(Convert.ToSingle(values[0]), Convert.ToSingle(values[1]), Convert.ToSingle(values[2]));

		values = GameUtil.Explode(infos[2], "&");
		Vector3 rotate = new Vector3(Convert.ToSingle(values[0]), Convert.ToSingle(values[1]), Convert.ToSingle(values[2]));

		values = GameUtil.Explode(infos[3], "&");
		Vector3 scale = new Vector3(Convert.ToSingle(values[0]), Convert.ToSingle(values[1]), Convert.ToSingle(values[2]));

		ResourceCtr.DownLoad(path, (UnityEngine.Object ob) =>
		{
			// The load can finish after this component is destroyed; Unity's overloaded null check
			// catches that case.
			if (null == this)
			{
				return;
			}
			GameObject effect = GameObjectLoader.InstantiateLayer(ob as GameObject, transform);
			if (null == effect)
			{
				return;
			}
			effect.transform.localPosition = pos;
			effect.transform.localEulerAngles = rotate;
			effect.transform.localScale = scale;
		}, ResourceCtr.PRIORITY.LOW);
	}
}
