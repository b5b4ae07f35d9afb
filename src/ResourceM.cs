/*
 * Tracks asset bundle downloads and local bundle loads so they can be shared and later unloaded.
 * StartDownload keys each WWW request by file name, GetProgress and Instantiate read it and
 * refresh its tick, Done and Fail record outcomes, and Clear unloads bundles that are finished and
 * idle. Cache checks use a resource version, taken per path prefix from a config file or derived
 * from the client version. While ResourceCtr still reports active work, Clear waits through a
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Logic;
using UnityEngine;

public class ResourceM {

    /// <summary>
    /// Wraps one download with a flag that Done() sets, the tick of its last use, and a timeout
    /// that Clear compares against that tick.
    /// </summary>
    class T_WWW {
        public bool    isDone;
        public WWW     www;
        public int     tick;
        public int     timeout;
        
        public T_WWW (WWW www, int timeout = 300) {
            this.isDone = false;
            this.www = www;
            this.SetTimeout(timeout);
            this.tick = GameUtil.Tick;
        }

        /// <summary>
        /// With memSize above 900 the timeout is forced to 300; otherwise it is only raised, never
        /// lowered. In the constructor the field starts at 0, so a timeout of 120 becomes 120, and
        /// a later call with 60 leaves it at 120.
        /// </summary>
        public void SetTimeout(int timeout) {
            if (PhoneCache.memSize > 900) {
                this.timeout = 300;
            } else if (timeout > this.timeout) {
                this.timeout = timeout;
            }
        }
            
    }

    /// <summary>
    /// Keyed by file name without extension, so two URLs ending in the same file name share one
    /// request.
    /// </summary>
    static Dictionary<string, T_WWW> baseRequests = new Dictionary<string, T_WWW>();
    /// <summary>
    /// Keyed by full path, unlike baseRequests.
    /// </summary>
    static Dictionary<string, AssetBundle> localRequests = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Failure counts per file name; Done removes an entry.
    /// </summary>
    static Dictionary<string, int> failRequests = new Dictionary<string, int>();
    public static int ver = 2;
    static string path = string.Empty;
    static Dictionary<string, int> vers = new Dictionary<string, int>();

    static ResourceM () {
        Debug.Log("客户端版本号为：" + App.ver);

        string[] ssplit = GameUtil.Explode(App.ver, ".");
        ver = (Convert.ToInt32(ssplit[0]) * 1000000000 + 
            Convert.ToInt32(ssplit[1]) * 10000000 +
            Convert.ToInt32(ssplit[2]) * 1000 +
            Convert.ToInt32(ssplit[3]) * 100 +
            ver % 100);
        
        Debug.Log("资源版本号为：" + ver);
        path = GameSetting.GetBundle();
        vers = GetResourceVer();

        Debug.Log("资源下载路径：" + path);
    }

    public static Dictionary<string, int> GetResourceVer () {
        Dictionary<string, int> ret = new Dictionary<string, int> ();
        // Each line is key=number. Blank lines and lines starting with # are skipped, and a
        // repeated key keeps its last value.
        string[] lines = FileUtil2.ReadResourceLines ("etc/game/resource_ver");
        foreach (string e in lines) {
            string text = e.Trim ();
            if (text == string.Empty || text.StartsWith("#")) continue;
            string[] files = GameUtil.Explode (text, "=");
            ret [files [0].Trim ()] = Convert.ToInt32 (files [1].Trim ());
        }
        return ret;
    }

    public static string AssetbundleBaseURL {
        get {
            return path;
        }
        set {
            path = value;
        }
    }

    /// <summary>
    /// Returns the version of the first key found that prefixes the path as given, the path after
    /// the bundle base URL, or the path after the streaming assets path; with no match the global
    /// ver is used.
    /// </summary>
    public static int GetResourceVer (string path) {
        foreach (string key in vers.Keys) {
            if (path.StartsWith(key) || path.StartsWith(ResourceM.AssetbundleBaseURL + key)) {
                return vers[key];
            }
            if (path.StartsWith(PhoneCache.StreamAssetPath() + key)) {
                return vers[key];
            }
        }
        return ver;
    }

    public static WWW StartDownload (string path, bool cacheEnable = true, int timeout = 300) {
        string fname = Path.GetFileNameWithoutExtension (path);
        if (string.IsNullOrEmpty (fname)) {
            return null;
        }

        // A repeat request returns the existing WWW and refreshes its tick and timeout instead of
        // starting another download.
        if (baseRequests.ContainsKey (fname)) {
            baseRequests[fname].tick = GameUtil.Tick;
            baseRequests[fname].SetTimeout(timeout);
            return baseRequests[fname].www;
        }
        
        try {
            baseRequests [fname] = new T_WWW(new WWW (path), timeout);
        } catch (Exception e) {
            App.log.Error ("ResourceM.cs", e.ToString ());
            return null;
        }
        return baseRequests [fname].www;
    }

    public static AssetBundle StartDownloadFromLocal (string path)
    {
        if (localRequests.ContainsKey (path)) {
            return localRequests [path];
        }
        AssetBundle ab = AssetBundle.CreateFromFile (path);
        localRequests [path] = ab;
        return ab;
    }

    public static float GetProgress (string path) {
        string fname = Path.GetFileNameWithoutExtension (path);
        if (string.IsNullOrEmpty (fname)) {
            return -1f;
        }
        if (!baseRequests.ContainsKey (fname)) {
            return -1.0f;
        }
        WWW www = baseRequests [fname].www;
        if (www.isDone) {
            baseRequests[fname].tick = GameUtil.Tick;
            return 100.0f;
        }
        if (!string.IsNullOrEmpty(www.error)) {
            return -1f;
        }
        
        baseRequests[fname].tick = GameUtil.Tick;
        return www.progress;
    }

    public static void Remove (string path) {
        string fname = Path.GetFileNameWithoutExtension (path);
        if (string.IsNullOrEmpty (fname)) {
            return;
        }
        if (baseRequests.ContainsKey (fname)) {
            baseRequests.Remove (fname);
        }
    }

    public static void Done (string path) {
        string fname = Path.GetFileNameWithoutExtension (path);
        if (string.IsNullOrEmpty (fname)) {
            return;
        }
        if (baseRequests.ContainsKey (fname)) {
            baseRequests [fname].isDone = true;
        }
        if (failRequests.ContainsKey (fname)) {
            failRequests.Remove (fname);
        }
    }

    public static void Fail (string path) {
        string fname = Path.GetFileNameWithoutExtension (path);
        if (string.IsNullOrEmpty (fname)) {
            return;
        }
        if (failRequests.ContainsKey (fname)) {
            ++failRequests [fname];
        } else {
            failRequests [fname] = 1;
        }
    }
    
    /// <summary>
    /// True after two or more Fail calls since the last Done, or when the path has no file name.
    /// </summary>
    public static bool CheckFail (string path) {
        string fname = Path.GetFileNameWithoutExtension (path);
        if (string.IsNullOrEmpty (fname)) {
            return true;
        }
        if (failRequests.ContainsKey (fname)) {
            return failRequests [fname] >= 2;
        }
        return false;
    }

    public static UnityEngine.Object Instantiate (string path) {
        string fname = Path.GetFileNameWithoutExtension (path);
        if (string.IsNullOrEmpty (fname)) {
            return null;
        }
        // GetProgress reports 100 even for a finished download that has an error, so the error is
        // checked separately below.
        if (GetProgress (path) != 100f) {
            return null;
        }
        UnityEngine.Object ret = null;
        if (!string.IsNullOrEmpty (baseRequests[fname].www.error)) {
            UnityEngine.Debug.LogWarning(string.Format("下载{0}出错：{1}", path, baseRequests[fname].www.error));
            return null;
        }
        try {
            baseRequests[fname].tick = GameUtil.Tick;
            ret = baseRequests[fname].www.assetBundle.mainAsset;
        } catch (Exception e) {
            UnityEngine.Debug.LogWarning(string.Format("获取数据{0}出错：{1}", path, e.ToString()));
            return null;
        }
        return ret;
    }

    public static bool IsCached (string path) {
        // Paths for which HideDownload.CheckDownload is false count as cached. Otherwise the full
        // bundle URL is built, so GetResourceVer can match it through the base URL prefix.
        if (!HideDownload.CheckDownload (path)) {
            return true;
        }
        path = AssetbundleBaseURL + path + ".assetbundle";
        return Caching.IsVersionCached (path, GetResourceVer(path));
    }

    public static void Clear () {
        // While ResourceCtr reports work in progress, the whole clear is deferred to _Clear, which
        // polls each frame and calls Clear again once the count reaches zero.
        if (ResourceCtr.GetCount () > 0) {
            Coroutine.DispatchService (_Clear ());
            return;
        }
        Dictionary<string, T_WWW> newRequests = new Dictionary<string, T_WWW>();
        List<string> keys = new List<string>(baseRequests.Keys);
        foreach (string key in keys) {
            if (!baseRequests.ContainsKey(key))
            {
                continue;
            }
            T_WWW twww = baseRequests[key];
            // An entry stays if its WWW is still downloading or Done has not been called for it.
            // When memSize is at least 900, it also stays if it was used within timeout * 1000
            // ticks.
            if (twww.www != null && twww.www.isDone == false
                || twww.www != null && twww.isDone == false
                || (twww.tick + twww.timeout * 1000 > GameUtil.Tick && PhoneCache.memSize >=900)
                )
            {
                // 继续下载，不卸载之
                newRequests[key] = twww;
            }
            else
            {
                try {
                    // Unload(false) frees the bundle but leaves the assets already loaded from it.
                    // Errors are ignored, so one bad bundle does not stop the loop.
                    if(twww.www != null && string.IsNullOrEmpty(twww.www.error) && twww.www.assetBundle != null) {
                        twww.www.assetBundle.Unload(false);
                    }
                } catch (Exception) {
                }
                
            }
        }
        baseRequests = newRequests;

        // Local bundles are unloaded on every call, with no idle check.
        foreach (AssetBundle ab in localRequests.Values)
        {
            if (ab != null)
            {
                ab.Unload(false);
            }
        }
        localRequests.Clear();
    }

    static IEnumerator _Clear () {
        while (ResourceCtr.GetCount () > 0) {
            yield return null;
        }
        ResourceM.Clear ();
    }
}
