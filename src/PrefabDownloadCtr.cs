/*
 * Downloads the prefab at path when it wakes, instantiates the prefab under this transform with
 * the name newName, and then removes this component.
 */
using System;
using UnityEngine;
using Logic;

public class PrefabDownloadCtr : MonoBehaviour
{
    public bool aysc = false;
    public ResourceCtr.PRIORITY priority = ResourceCtr.PRIORITY.NORMAL;
    public string path = string.Empty;
    public string newName = string.Empty;
    private void Awake()
    {
        ResourceCtr.DownLoad(path, delegate(UnityEngine.Object prefab)
        {
            // Unity reports a destroyed component as null, so a download that finishes after this
            // component is gone does nothing.
            if (this == null) return;

            GameObject go = GameObjectLoader.Instantiate(prefab as GameObject, transform);
            go.name = newName;

            Destroy(this);
        },
        null, priority, aysc);
    }
}
