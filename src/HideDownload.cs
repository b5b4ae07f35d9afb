/*
 * Collects a set of names from two text resources at startup, and CheckDownload refuses any path
 * whose file name appears in that set. Once the scene named "Login" is reached, a loop runs every
 * ten seconds; when memory figures pass set thresholds, it waits for pending downloads to finish,
 * clears the resource cache, unloads unused assets and forces a garbage collection. Two other
 * coroutines probe the asset-bundle base URL and fetch listed resources one at a time. The static
 * instance links these parts, and the object survives scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class HideDownload : MonoBehaviour
{
    private string[] phoneQueue;

    private static HideDownload instance;

    public bool enable = true;

    private void Awake()
    {
        // The setup is deferred through Scheduler.Call; until it has run, phoneQueue stays null
        // and CheckDownload allows everything.
        Scheduler.Call(() =>
        {
            instance = this;
            GameObject.DontDestroyOnLoad(gameObject);

            List<string> phoneQueue = new List<string>();
            foreach (string line in FileUtil2.ReadResourceLines("etc/game/resource_phone_builtin"))
            {
                // Lines starting with "#" are treated as comments; every other line, including an
                // empty one, becomes an entry.
                if (line.StartsWith("#")) continue;
                phoneQueue.Add(line);
            }
            foreach (string line in FileUtil2.ReadResourceLines("etc/game/zip_builtin_googleplay"))
            {
                if (line.StartsWith("#")) continue;
                phoneQueue.Add(line);
            }

            this.phoneQueue = phoneQueue.ToArray();
        });
    }

    public static bool CheckDownload(string path)
    {
        // With no instance or no list yet, every download is allowed.
        if (instance == null || instance.phoneQueue == null) return true;

        // For example, "a/b/foo.assetbundle" becomes "foo", and it is blocked only if some line
        // equals "foo" exactly, with case and whitespace counted.
        string name = System.IO.Path.GetFileNameWithoutExtension(path);
        foreach (string line in instance.phoneQueue)
        {
            if (line.Equals(name))
            {
                return false;
            }
        }

        return true;
    }

    private IEnumerator Start()
    {
        while (SceneM.CurrScene != "Login") yield return null;

        // Each start of _GC, here or through GC(), adds another independent ten-second loop.
        StartCoroutine(_GC());
    }

    IEnumerator CheckBundlePath()
    {
        try
        {
            //检测资源地址是否可用, 否则切换到外部辅助资源地址
            string path = ResourceM.AssetbundleBaseURL + "Textures/itemIcon/itemicon_0.assetbundle";
            // Requests one known bundle from the current base URL; if it fails, logs code 200 and
            // switches the base URL to the secondary bundle address.
            WWW www = new WWW(path);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                ClientLogUtil.Log(200);
                Debug.LogWarning("切换到辅助资源服务器。");
                ResourceM.AssetbundleBaseURL = Logic.GameSetting.GetBundle2();
            }
        }
        finally
        {
        }
    }

    IEnumerator _Download()
    {
        int count = 0;
        int curr = 0;

        Debug.Log("后台下载资源，队列1");
        foreach (string path in FileUtil2.ReadResourceLines("etc/game/highq_resource"))
        {
            // Each path waits until ResourceCtr reports no queued work, so only one of these
            // low-priority downloads is in flight at a time.
            while (ResourceCtr.GetCount() > 0)
            {
                yield return null;
            }
            // A path already cached costs only a one-frame yield and no 50 ms pause.
            if (ResourceM.IsCached(path))
            {
                curr++;
                yield return null;
                continue;
            }

            // After more than ten downloads have been counted, the resource cache is cleared and
            // memory is collected before continuing.
            if (count > 10)
            {
                ResourceM.Clear();
                System.GC.Collect();
                count = 0;
            }
            if (!string.IsNullOrEmpty(path))
            {
                ResourceCtr.DownLoad(path, (ResourceCtr.DownLoadHook)null, null, ResourceCtr.PRIORITY.LOW);
                count++;
            }
            curr++;
            yield return new WaitForMSeconds(50);
        }

        //下载所有贴图资源
        Debug.Log("后台下载资源，其他所有资源");
        foreach (string path in FileUtil2.ReadResourceLines("etc/game/resource_list"))
        {
            while (ResourceCtr.GetCount() > 0)
            {
                yield return null;
            }
            if (ResourceM.IsCached(path))
            {
                curr++;
                yield return null;
                continue;
            }

            if (count > 10)
            {
                ResourceM.Clear();
                System.GC.Collect();
                count = 0;
            }
            if (!string.IsNullOrEmpty(path))
            {
                ResourceCtr.DownLoad(path, (ResourceCtr.DownLoadHook)null, null, ResourceCtr.PRIORITY.LOW);
            }
            curr++;
            yield return new WaitForMSeconds(50);
        }

        Debug.Log("后台下载资源，队列2");
        foreach (string path in FileUtil2.ReadResourceLines("etc/game/lowq_resource"))
        {
            while (ResourceCtr.GetCount() > 0)
            {
                yield return null;
            }
            if (ResourceM.IsCached(path))
            {
                curr++;
                yield return null;
                continue;
            }

            if (count > 10)
            {
                ResourceM.Clear();
                System.GC.Collect();
                count = 0;
            }
            if (!string.IsNullOrEmpty(path))
            {
                ResourceCtr.DownLoad(path, (ResourceCtr.DownLoadHook)null, null, ResourceCtr.PRIORITY.LOW);
            }
            curr++;
            yield return new WaitForMSeconds(50);
        }

        // Records the app version under "cache_ver" only after all three lists have been walked.
        PlayerPrefs.SetString("cache_ver", App.ver);
    }

    public static void GC()
    {
        if (instance == null) return;
        instance.StartCoroutine(instance._GC());
    }

    IEnumerator _GC()
    {
        while (true)
        {
            yield return new WaitForSeconds(10.0f);

            // When PhoneCache.memSize is 900 or more, cleanup needs CostMem of at least 350.
            // Otherwise it runs when CostMem reaches 300 or FreeMem drops to 25 or below. For
            // example, memSize 512, CostMem 280 and FreeMem 20 trigger a cleanup.
            if (PhoneCache.memSize >= 900)
            {
                if (PhoneTool.CostMem < 350)
                    continue;
            }
            else
            {
                if (PhoneTool.CostMem < 300 && PhoneTool.FreeMem > 25)
                    continue;
            }

            // The cache is not cleared while any download is still queued.
            while (ResourceCtr.GetCount() > 0)
            {
                yield return null;
            }

            // An exception from ResourceM.Clear is swallowed so the loop keeps running.
            try
            {
                ResourceM.Clear();
            }
            catch { }

            PhoneCache.DebugClearAll();

            // Waits for the unload to complete before the forced collection.
            yield return Resources.UnloadUnusedAssets();

            System.GC.Collect();
        }
    }
}
