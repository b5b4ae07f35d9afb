/*
 * Queues asset bundle loads by priority and runs a few at a time from a per-frame update. The
 * static DownLoad overloads all funnel into one method. That method adjusts the path and returns
 * early on a recorded failure or a cache hit. Otherwise it wraps the request in a ResourceNodeCtr
 * and places it in the high, normal or low list. Each frame SafeUpdate prunes ended nodes and
 * starts waiting ones, and low priority runs only when no high or normal download is counted. A
 * node runs one of two coroutines, fetching through ResourceM or reading a local bundle file, then
 * calls its success or fail callback and sets isEnd, the flag the scheduler polls.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

/// <summary>
/// This component drives the queues: its Update runs SafeUpdate each frame, and its ui, progress
/// and proLabel fields back the progress display.
/// </summary>
public class ResourceCtr : MonoBehaviour
{
    /// <summary>
    /// Selects which of the three static queues a request joins; the queue decides how many of its
    /// nodes may run at once in SafeUpdate.
    /// </summary>
    public enum PRIORITY
    {
        //高优先级-弹出UI要显示资源
        HIGHT,

        //普通优先级-普通显示资源
        NORMAL,

        //低优先级-后台资源
        LOW,
    }
    /// <summary>
    /// Receives the loaded object on success; failure callbacks are given null, whether the path is
    /// empty, previously failed or the load produced nothing.
    /// </summary>
    public delegate void DownLoadHook(UnityEngine.Object ob);
    private DownLoadHook hook;
    private DownLoadHook failHook;
    public GameObject ui;
    public GameObject progress;
    public UILabel proLabel;
    public BoxCollider bc;

    private ResourceNodeCtr currNode;

    public static void DownLoad(string fullPath, DownLoadHook f)
    {
        DownLoad(fullPath, f, PRIORITY.NORMAL);
    }
    /// <summary>
    /// This overload passes timeout on; overloads without one fall through to the default of 300 in
    /// the final DownLoad.
    /// </summary>
    public static void DownLoad(string fullPath, DownLoadHook f, PRIORITY priortity, int timeout = 300)
    {
        DownLoad(fullPath, f, null, priortity, timeout);
    }
    public static void DownLoad(string fullPath, DownLoadHook f, DownLoadHook fail)
    {
        DownLoad(fullPath, f, fail, PRIORITY.NORMAL);
    }
    public static void DownLoad(string path, string file, DownLoadHook f)
    {
        DownLoad(path, file, f, PRIORITY.NORMAL);
    }
    public static void DownLoad(string path, string file, DownLoadHook f, PRIORITY priortity)
    {
        DownLoad(path, file, f, null, priortity);
    }
    public static void DownLoad(string path, string file, DownLoadHook f, DownLoadHook fail)
    {
        DownLoad(path, file, f, fail, PRIORITY.NORMAL);
    }
    public static void DownLoad(string path, string file, DownLoadHook f, DownLoadHook fail, PRIORITY priortity)
    {
        // Path and file are joined by plain concatenation, so path must end with its own
        // separator: "prefabs/" + "shop" gives "prefabs/shop".
        DownLoad(path + file, f, fail, priortity);
    }
    public static void DownLoad(string fullPath, DownLoadHook f, DownLoadHook fail, PRIORITY priortity)
    {
        DownLoad(fullPath, f, fail, priortity, false);
    }
    public static void DownLoad(string fullPath, DownLoadHook f, DownLoadHook fail, PRIORITY priortity, int timeout)
    {
        DownLoad(fullPath, f, fail, priortity, false, timeout);
    }
    /// <summary>
    /// Unity's overloaded null check skips the instantiation when parent was destroyed before the
    /// load finished.
    /// </summary>
    public static void DownLoad(string fullPath, GameObject parent, PRIORITY priortity)
    {
        DownLoad(fullPath, (ob) =>
        {
            if (parent != null)
            {
                GameObjectLoader.InstantiateLayer(ob as GameObject, parent.transform);
            }
        }, priortity);
    }
    /// <summary>
    /// As with the parent overload, a destroyed icon is skipped instead of being given the texture.
    /// </summary>
    public static void DownLoad(string fullPath, UITexture icon, PRIORITY priortity)
    {
        DownLoad(fullPath, (ob) =>
        {
            if (icon != null)
            {
                icon.mainTexture = ob as Texture;
            }
        }, priortity);
    }

    /// <summary>
    /// All other overloads end here with asyc false; timeout is handed to the node and on to
    /// ResourceM.StartDownload.
    /// </summary>
    public static void DownLoad(string fullPath, DownLoadHook f, DownLoadHook fail, PRIORITY priortity, bool asyc, int timeout = 300)
    {
        // A path with no file name, such as "atlas/", fails at once with fail(null) and is never
        // queued.
        if (System.IO.Path.GetFileNameWithoutExtension(fullPath) == string.Empty)
        {
            if (fail != null)
            {
                fail(null);
            }
            return;
        }
        // Atlas is detected on the caller's path; atlas nodes always take the synchronous
        // mainAsset route later.
        bool isAtlas = false;
        if (fullPath.StartsWith("atlas/"))
        {
            isAtlas = true;
        }
        // Files under these three folders get a prefix on the file name unless they already carry
        // it, e.g. "prefabs/shop" becomes "prefabs/ui_shop" while "prefabs/ui_shop" is left alone;
        // only the first matching folder applies.
        if (fullPath.StartsWith("changjing_efecs/") && !System.IO.Path.GetFileName(fullPath).StartsWith("ce_"))
        {
            fullPath = System.IO.Path.GetDirectoryName(fullPath) + "/ce_" + System.IO.Path.GetFileName(fullPath);
        }
        else if (fullPath.StartsWith("EffectPrefabs/") && !System.IO.Path.GetFileName(fullPath).StartsWith("ep_"))
        {
            fullPath = System.IO.Path.GetDirectoryName(fullPath) + "/ep_" + System.IO.Path.GetFileName(fullPath);
        }
        else if (fullPath.StartsWith("prefabs/") && !System.IO.Path.GetFileName(fullPath).StartsWith("ui_"))
        {
            fullPath = System.IO.Path.GetDirectoryName(fullPath) + "/ui_" + System.IO.Path.GetFileName(fullPath);
        }
        // Paths recorded by ResourceM.Fail after an earlier failed load fail here immediately
        // instead of being fetched again.
        if (ResourceM.CheckFail(fullPath))
        {
            if (fail != null)
            {
                fail(null);
            }
            return;
        }
        // The downloader object is looked up by this exact name on every call, so the rename below
        // is what stops a second copy being created.
        if (GameObject.Find("ResourceDownload") == null)
        {
            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/ResourceDownload");
            GameObject downloader = GameObject.Instantiate(prefab) as GameObject;
            downloader.name = "ResourceDownload";
            GameObject.DontDestroyOnLoad(downloader);
        }
        // On a cache hit the success callback is handed to the cache and nothing is queued; fail
        // is not used on this path.
        if (PhoneCache.CheckCache(Path.GetFileNameWithoutExtension(fullPath), f))
        {
            return;
        }
        // cacheEnable stays false, so every queued node overrides ResourceNodeCtr's default of
        // true before ResourceM.StartDownload reads it.
        bool cacheEnable = false;
        bool fromLocal = false;
        string url = PhoneCache.StreamAssetPath() + fullPath + ".assetbundle";
        // Flagged bundles are read from disk instead; the url keeps only the file name, e.g.
        // "atlas/common" gives "common.assetbundle", which _Download2 resolves under
        // ZipBundleCtr.root.
        if (HideDownload.CheckDownload(fullPath))
        {
            fromLocal = true;
            url = string.Format("{0}.assetbundle", System.IO.Path.GetFileNameWithoutExtension(fullPath));
        }

        ResourceNodeCtr ctr = ResourceNodeCtr.New(url, f, fail, priortity, asyc, isAtlas, timeout, fromLocal);
        ctr.cacheEnable = cacheEnable;
        if(priortity == PRIORITY.HIGHT)
        {
            highQ.Add(ctr);
        }
        else if(priortity == PRIORITY.NORMAL)
        {
            normalQ.Add(ctr);
        }
        else
        {
            lowQ.Add(ctr);
        }
    }

    /// <summary>
    /// Shared by every caller and by SafeUpdate; ended entries are set to null and removed later,
    /// so readers must tolerate null slots.
    /// </summary>
    static List<ResourceNodeCtr> highQ = new List<ResourceNodeCtr>();
    static List<ResourceNodeCtr> normalQ = new List<ResourceNodeCtr>();
    static List<ResourceNodeCtr> lowQ = new List<ResourceNodeCtr>();
    /// <summary>
    /// List.Remove(null) drops only the first null, hence the null checks in the loops; returns
    /// true while any queued node, started or not, has not ended.
    /// </summary>
    public static bool IsDowning()
    {
        highQ.Remove(null);
        normalQ.Remove(null);
        lowQ.Remove(null);
        foreach (ResourceNodeCtr ctr in highQ)
        {
            if (ctr != null && !ctr.isEnd)
            {
                return true;
            }
        }
        foreach (ResourceNodeCtr ctr in normalQ)
        {
            if (ctr != null && !ctr.isEnd)
            {
                return true;
            }
        }
        foreach (ResourceNodeCtr ctr in lowQ)
        {
            if (ctr != null && !ctr.isEnd)
            {
                return true;
            }
        }
        return false;
    }
    public static int GetCount()
    {
        return GetCount(PRIORITY.LOW) + GetCount(PRIORITY.NORMAL) + GetCount(PRIORITY.HIGHT);
    }
    /// <summary>
    /// isDownloading is set in StartDownload and not cleared in this code, so an ended node still
    /// counts until SafeUpdate nulls its slot and Remove drops it; any other priority value falls
    /// back to the low queue.
    /// </summary>
    public static int GetCount(PRIORITY priority)
    {
        List<ResourceNodeCtr> q = lowQ;
        if (priority == PRIORITY.NORMAL)
        {
            q = normalQ;
        }
        else if (priority == PRIORITY.HIGHT)
        {
            q = highQ;
        }
        q.Remove(null);
        int downloadingCount = 0;
        foreach (var node in q)
        {
            if (node != null && node.isDownloading)
            {
                downloadingCount += 1;
            }
        }
        return downloadingCount;
    }

    /// <summary>
    /// Lower bound used by SetProgress, so a progress of 0 is shown as 3.
    /// </summary>
    private int minProgress = 3;

    void Update()
    {
        Scheduler.Call(SafeUpdate);
    }
    void SafeUpdate()
    {
        // Removes at most one null per queue each frame; any others are skipped by the null checks
        // below.
        highQ.Remove(null);
        normalQ.Remove(null);
        lowQ.Remove(null);

        // ShowProgress hides ui every frame, so the bar that SetProgress sizes is not shown from
        // this path.
        ShowProgress();

        //我们上行带宽小，保证高级+普通=4个资源下载，剩下全下低级资源
        int count = 0;
        // High nodes are counted and started until count exceeds 3, so at most four run; a fifth
        // unended node returns and blocks the other queues this frame. Ended slots are nulled
        // without counting.
        for (int i = 0; i < highQ.Count; i++)
        {
            if (highQ[i] == null)
            {
                continue;
            }
            if (highQ[i].isEnd)
            {
                highQ[i] = null;
            }
            else if (count > 3)
            {
                return;
            }
            else if (highQ[i].isDownloading)
            {
                count += 1;
            }
            else
            {
                count += 1;
                highQ[i].StartDownload();
                continue;
            }
        }
        // Normal nodes proceed only while count is 2 or less, and one started here does not add to
        // count, so one pass may start several; e.g. one high running gives 1, then two running
        // normal nodes raise it to 3 and the next iteration returns.
        for (int i = 0; i < normalQ.Count; i++)
        {
            if (count > 2)
            {
                return;
            }
            if (normalQ[i] == null)
            {
                continue;
            }
            if (normalQ[i].isEnd)
            {
                normalQ[i] = null;
            }
            else if (normalQ[i].isDownloading)
            {
                count += 1;
            }
            else
            {
                normalQ[i].StartDownload();
                continue;
            }
        }
        // Low runs only when count is 0; the first non-null, unended low node ends the pass,
        // either by already running or by being started here.
        for (int i = 0; i < lowQ.Count; i++)
        {
            if (count > 0)
            {
                return;
            }
            if (lowQ[i] == null)
            {
                continue;
            }
            if (lowQ[i].isEnd)
            {
                lowQ[i] = null;
            }
            else if (lowQ[i].isDownloading)
            {
                return;
            }
            else
            {
                lowQ[i].StartDownload();
                return;
            }
        }
    }
    void ShowProgress()
    {
        ui.SetActive(false);
    }
    /// <summary>
    /// Clamps to minProgress..100, e.g. 150 shows 100, and sets the bar's x scale to 3 per point,
    /// so 100 gives 300.
    /// </summary>
    void SetProgress(int progress)
    {
        if (progress > 100)
        {
            progress = 100;
        }
        if (progress < minProgress)
        {
            progress = minProgress;
        }
        this.progress.transform.localScale = new Vector3(3 * progress, this.progress.transform.localScale.y, this.progress.transform.localScale.z);
        proLabel.text = progress.ToString();
    }
}


/// <summary>
/// One queued request holding its callbacks and options; ResourceCtr polls isDownloading and isEnd
/// to schedule it.
/// </summary>
public class ResourceNodeCtr
{
    public string fullPath;
    ResourceCtr.DownLoadHook succ;
    ResourceCtr.DownLoadHook fail;
    ResourceCtr.PRIORITY priortity;
    AssetBundleRequest r = null;
    public bool isDownloading;
    public bool isEnd;
    int timeout;
    public int startTime;
    int retry;
    bool asyn;
    bool isAtlas;
    bool fromLocal;
    public bool cacheEnable = true;
    /// <summary>
    /// isDownloading and isEnd start false, so SafeUpdate treats the node as waiting until
    /// StartDownload runs.
    /// </summary>
    public static ResourceNodeCtr New(string fullPath, ResourceCtr.DownLoadHook succ, ResourceCtr.DownLoadHook fail, ResourceCtr.PRIORITY priortity, bool asyn, bool isAtlas = false, int timeout = 300, bool fromLocal = false)
    {
        ResourceNodeCtr ctr = new ResourceNodeCtr();
        ctr.fullPath = fullPath;
        ctr.succ = succ;
        ctr.priortity = priortity;
        ctr.fail = fail;
        ctr.r = null;
        ctr.asyn = asyn;
        ctr.timeout = timeout;
        ctr.isAtlas = isAtlas;
        ctr.fromLocal = fromLocal;
        return ctr;
    }
    /// <summary>
    /// Until ResourceM reports 100 this is the reported value times 90, truncated; after that it is
    /// 90 plus the bundle load fraction times 10, e.g. r.progress 0.5 gives 95, or 90 while no
    /// async load exists.
    /// </summary>
    public int progress
    {
        get
        {
            if (ResourceM.GetProgress(fullPath) == 100)
            {
                if (r == null)
                {
                    return 90;
                }
                return (int)(90 + r.progress * 10);
            }
            return (int)(ResourceM.GetProgress(fullPath) * 90);
        }
    }
    /// <summary>
    /// 启动下载协程
    /// </summary>
    public void StartDownload()
    {
        // Setting isDownloading makes SafeUpdate count the node from the next frame; both the
        // coroutines and the callback passed to DispatchService set isEnd.
        startTime = GameUtil.Tick;
        isDownloading = true;
        if (!fromLocal)
        {
            Coroutine.DispatchService(_Download(), null, () =>
            {
                isEnd = true;
            });
        }
        else
        {
            Coroutine.DispatchService(_Download2(), null, () =>
            {
                isEnd = true;
            });
        }
    }

    IEnumerator _Download()
    {
        // currNow tracks when progress last changed, for the stall test; now is the start time for
        // the overall limit.
        float currProgress = 0;
        int currNow = GameUtil.Tick;
        int now = GameUtil.Tick;
        WWW www = ResourceM.StartDownload(fullPath, cacheEnable, timeout);
        // Only high priority raises the WWW thread priority.
        if (priortity == ResourceCtr.PRIORITY.HIGHT && www != null)
            www.threadPriority = ThreadPriority.High;
        while (true)
        {
            float progress = ResourceM.GetProgress(fullPath);
            if (progress != currProgress)
            {
                currProgress = progress;
                currNow = GameUtil.Tick;
            }
            // A negative progress or more than 600*1000 Tick units since start fails the load and
            // records it with ResourceM.Fail, so later DownLoad calls for this path fail at once.
            if (progress < 0 || GameUtil.Tick - now > 600 * 1000)
            {
                ResourceM.Remove(fullPath);
                ResourceM.Fail(fullPath);
                if (fail != null)
                {
                    fail(null);
                }
                isEnd = true;
                yield break;
            }
            else if (GameUtil.Tick - currNow > 30 * 1000 && currProgress > 0)
            {
                ResourceM.Remove(fullPath);
                ResourceM.Fail(fullPath);
                if (fail != null)
                {
                    fail(null);
                }
                isEnd = true;
                if (priortity == ResourceCtr.PRIORITY.HIGHT)
                {
                    MessageM.ShowMessage(L.MessageM_1);
                }
                yield break;
            }
            else if (progress == 100)
            {
                break;
            }
            yield return null;
        }
        UnityEngine.Object ob = null;
        // The bundle is used only when the request has no error, a success callback exists and the
        // bundle loaded.
        if (www != null && string.IsNullOrEmpty(www.error) && succ != null && www.assetBundle != null)
        {
            // && binds tighter than ||, so this reads (asyn, or not high with a single processor)
            // and not an atlas.
            if ((asyn || priortity != ResourceCtr.PRIORITY.HIGHT && PhoneCache.processorCount == 1) && !isAtlas)
            {
                // Loads the asset named after the url's file name, e.g. ".../ui_shop.assetbundle"
                // gives "ui_shop"; r is kept in the field so the progress property can read it.
                r = www.assetBundle.LoadAsync(System.IO.Path.GetFileNameWithoutExtension(www.url), typeof(UnityEngine.Object));
                while (r != null && !r.isDone)
                {
                    yield return null;
                }
                try
                {
                    if (r != null)
                    {
                        ob = r.asset;
                    }
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(string.Format("下载资源{0}出错：{1}", fullPath, e));
                }
            }
            else
            {
                try
                {
                    if (www.assetBundle != null)
                    {
                        ob = www.assetBundle.mainAsset;
                    }
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e);
                }
            }
        }
        if (ob != null)
        {
            App.log.Trace("ResourceNodeCtr", "资源{0}下载成功，耗时：{1}", System.IO.Path.GetFileNameWithoutExtension(fullPath), GameUtil.Tick - now);
            if (succ != null)
            {
                succ(ob);
            }
        }
        else if (fail != null && succ != null)
        {
            ResourceM.Remove(fullPath);
            ResourceM.Fail(fullPath);
            fail(ob);
            isEnd = true;
            yield break;
        }
        ResourceM.Done(fullPath);
        isEnd = true;
    }

    IEnumerator _Download2()
    {
        // Only the file name is kept, e.g. "common.assetbundle" gives ZipBundleCtr.root +
        // "/common.assetbundle".
        string path = ZipBundleCtr.root + "/" + Path.GetFileName(fullPath);
        if (!File.Exists(path))
        {
            if (fail != null)
            {
                // Exceptions from the callback are logged here, so the coroutine still reaches the
                // isEnd assignment below.
                try
                {
                    fail(null);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogError(e);
                }
            }
            isEnd = true;
            yield break;
        }
        // Without a success callback the bundle file is never opened.
        if (succ == null)
        {
            isEnd = true;
            yield break;
        }
        AssetBundle ab = ResourceM.StartDownloadFromLocal(path);
        // Same rule as _Download; the async branch calls fail when no asset comes back.
        if ((asyn || priortity != ResourceCtr.PRIORITY.HIGHT && PhoneCache.processorCount == 1) && !isAtlas)
        {
            AssetBundleRequest r = ab.LoadAsync(Path.GetFileNameWithoutExtension(fullPath), typeof(UnityEngine.Object));
            while (r != null && !r.isDone)
            {
                yield return null;
            }
            if (r != null && r.asset != null)
            {
                try
                {
                    succ(r.asset);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogError(e);
                }
            }
            else if (fail != null)
            {
                fail(null);
            }
        }
        else if (ab.mainAsset != null)
        {
            // Exceptions thrown by succ are logged and the node still ends.
            try
            {
                succ(ab.mainAsset);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e);
            }
        }
        else if (fail != null)
        {
            fail(null);
        }
        isEnd = true;
    }
}
