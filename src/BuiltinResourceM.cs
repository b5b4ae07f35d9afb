/*
 * Loads a fixed set of built-in assets at startup and caches each one under its file name. Init
 * seeds the cache with null entries and starts the downloads; callbacks fill the entries in. Get
 * returns null until an asset arrives, and bInit reports when every entry is filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;


public static class BuiltinResourceM
{
    static Dictionary<String, UnityEngine.Object> caches = new Dictionary<string, UnityEngine.Object>();

    public static void Init()
    {
        caches.Clear();
        String[] paths = new String[] {
            "forever/blood",
            "forever/breach",
            "forever/knockEffect",
            "forever/screemEffect",
            "forever/temp_model"
        };

        foreach (String path in paths)
        {
            // Keys drop the folder, so "forever/blood" is cached as "blood".
            caches[Path.GetFileNameWithoutExtension(path)] = null;
            Download(path);
        }
    }

    private static void Download(string path)
    {
        string fileName = Path.GetFileNameWithoutExtension(path);
        ResourceCtr.DownLoad(path,
            delegate(UnityEngine.Object ob)
            {
                caches[fileName] = ob;
            }, delegate(UnityEngine.Object ob)
            {
                // A failed download shows an alert and schedules AutoQuit(5000f).
                App.alart.Show(L.BuiltinResourceM_1);
                GameInitCtr.AutoQuit(5000f);
            }, ResourceCtr.PRIORITY.HIGHT, true, 300);
    }

    public static UnityEngine.Object Get(String fileName)
    {
        if (caches.ContainsKey(fileName))
        {
            return caches[fileName];
        }
        return null;
    }

    /// <summary>
    /// True only when every seeded entry holds a loaded object; it is also true when the cache is
    /// empty, as before Init.
    /// </summary>
    public static bool bInit
    {
        get
        {
            foreach (UnityEngine.Object value in caches.Values)
            {
                if (value == null) return false;
            }
            return true;
        }
    }
}
