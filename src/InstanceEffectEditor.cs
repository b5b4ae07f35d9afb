/*
 * Saves an object's map effects as strings and rebuilds them at runtime. In the editor, Save turns
 * each child InstanceEffectPath into "path&px#py#pz&rx#ry#rz&sx#sy#sz" and deletes that child.
 * Show parses each string, downloads the prefab at low priority and places an instance under this
 * transform with the saved local position, rotation and scale.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class InstanceEffectEditor : MonoBehaviour 
{
	// 数据
	[SerializeField]
    public string[] effects;

	bool bShow;

	public void Show()
	{
		if (bShow)
		{
			return;
		}

		// bShow is set before the device and setting check, so a call that is turned down still
		// blocks every later call.
		bShow = true;

        if (!PhoneTool.IsHigh || !Logic.GameSetting.showEffect)
        {
            return;
        }

		foreach (string node in effects)
        {
            AddEffect(node); 
        }
    }

    void AddEffect(string node)
    {
        // Example: "fx/a&1#2#0&0#0#90&1#1#1" gives path "fx/a", position (1,2,0), rotation
        // (0,0,90) and scale (1,1,1). A string with fewer than four parts, or fewer than three
        // numbers in a part, throws here.
        string[] arr = Logic.GameUtil.Explode(node, "&");
        string path = arr[0];

        string[] tmp = Logic.GameUtil.Explode(arr[1], "#");
        Vector3 pos = new Vector3(System.Convert.ToSingle(tmp[0]), System.Convert.ToSingle(tmp[1]), System.Convert.ToSingle(tmp[2]));

        tmp = Logic.GameUtil.Explode(arr[2], "#");
        Vector3 rotate = new Vector3(System.Convert.ToSingle(tmp[0]), System.Convert.ToSingle(tmp[1]), System.Convert.ToSingle(tmp[2]));

        tmp = Logic.GameUtil.Explode(arr[3], "#");
        Vector3 scale = new Vector3(System.Convert.ToSingle(tmp[0]), System.Convert.ToSingle(tmp[1]), System.Convert.ToSingle(tmp[2]));

        ResourceCtr.DownLoad(path, delegate(Object ob)
        {
			// The download finishes later; if this component has been destroyed by then, Unity's
			// null check stops the callback.
			if (this == null)
			{
				return;
			}

            GameObject effect = GameObjectLoader.InstantiateLayer(ob as GameObject, transform);
            if (effect == null)
            {
                return;
            }

            // Effects still on the Default layer are moved onto the "map" layer; effects on any
            // other layer keep it.
            if (effect.layer == LayerMask.NameToLayer("Default"))
            {
				ModelM.SetGameObjectLayer(effect, LayerMask.NameToLayer("map"));
            }

            effect.transform.localPosition = pos;
            effect.transform.localEulerAngles = rotate;
            effect.transform.localScale = scale;
        }
        , ResourceCtr.PRIORITY.LOW);
    }

    // 保存前去除特效节点
    public void Save()
    {
        List<string> arr = new List<string>();
        foreach (InstanceEffectPath tmp in U3DUtil.GetComponentsInChildren<InstanceEffectPath>(gameObject))
        {
            string str = string.Empty;
            str += string.Format("{0}", tmp.path);
            str += string.Format("&{0}#{1}#{2}", tmp.transform.localPosition.x, tmp.transform.localPosition.y, tmp.transform.localPosition.z);
            str += string.Format("&{0}#{1}#{2}", tmp.transform.localEulerAngles.x, tmp.transform.localEulerAngles.y, tmp.transform.localEulerAngles.z);
            str += string.Format("&{0}#{1}#{2}", tmp.transform.localScale.x, tmp.transform.localScale.y, tmp.transform.localScale.z);
            
            arr.Add(str);
            // Each marker child is destroyed at once, with asset destruction allowed, so only the
            // strings remain in effects.
            Object.DestroyImmediate(tmp.gameObject, true);          
        }
        effects = arr.ToArray();
    }
}
