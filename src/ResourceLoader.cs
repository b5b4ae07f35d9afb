/*
 * Loads assets from the Resources folder and clones GameObjects under a parent. The generic
 * ResourceLoader asks a new T parser to turn a name into a Resources path, loads that path as RT
 * and logs when nothing is found. Its Instantiate loads the asset once and clones it n times.
 * DefaultParser returns names unchanged, and the non-generic ResourceLoader uses it to load
 * GameObjects. GameObjectLoader clones, reparents and restores the source's local transform, and
 * InstantiateLayer also copies the parent's layer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;

public class ResourceLoader <RT, T> where RT : UnityEngine.Object where T : IResourceParser, new () {
    public static RT RawObject (string name) {
        T parser = new T();
        string path = parser.Parse (name);
        RT asset = UnityEngine.Resources.Load (path, typeof (RT)) as RT;
        // A missing asset is only logged; null is still returned to the caller.
        if (asset == null) {
            App.log.Error ("ResourceLoader.cs", "资源{0}不存在，无法载入。", path);
        }
        return asset;
    }

    public static RT[] Instantiate (string name, int n) {
        RT asset = RawObject (name);
        List<RT> ret = new List<RT> ();
        for (int i = 0; i < n; ++i) {
            ret.Add (UnityEngine.Object.Instantiate (asset) as RT);
        }
        return ret.ToArray ();
    }
}

public class DefaultParser : IResourceParser
{
    public string Parse (string name) {
        return name;
    }
}

public class GameObjectLoader : MonoBehaviour {
    public static GameObject Instantiate (GameObject ob, Transform parent) {
        if (ob == null) {
            return null;
        }
        // Setting transform.parent keeps the world pose by default, so the source's local values
        // are captured first and reapplied afterwards, which places the copy relative to the new
        // parent.
        Vector3 pos = ob.transform.localPosition;
        Quaternion rot = ob.transform.localRotation;
        Vector3 scale = ob.transform.localScale;
        GameObject ret = UnityEngine.Object.Instantiate (ob) as GameObject;
        ret.transform.parent = parent;
        ret.transform.localPosition = pos;
        ret.transform.localRotation = rot;
        ret.transform.localScale = scale;
        return ret;
    }

    public static GameObject InstantiateLayer (GameObject ob, Transform parent) {
        if (ob == null) {
            return null;
        }
        Vector3 pos = ob.transform.localPosition;
        Quaternion rot = ob.transform.localRotation;
        Vector3 scale = ob.transform.localScale;
        GameObject ret = UnityEngine.Object.Instantiate (ob) as GameObject;
        ret.transform.parent = parent;
        ret.transform.localPosition = pos;
        ret.transform.localRotation = rot;
        ret.transform.localScale = scale;
        // parent must be non-null here, because its layer is read.
        ModelM.SetGameObjectLayer (ret, parent.gameObject.layer);
        return ret;
    }
}

/// <summary>
/// ResourceLoader.RawObject(name) without type arguments: a GameObject at that Resources path.
/// </summary>
public static class ResourceLoader
{
    public static GameObject RawObject (string name) {
        return ResourceLoader<GameObject, DefaultParser>.RawObject (name);
    }
}
