/*
 * Switches between registered scenes one at a time, either synchronously inside Load or through
 * the NonsyncLoad coroutine, and raises unload and loaded events around each switch. bLoading
 * keeps loads from overlapping. A forced asynchronous request made during a load is queued, then
 * passed to DelayLoad through a Logic.Timer set with 1.5 when the running load ends. Each switch
 * clears the old scene, may clear ResourceM, loads the new IScene and stops or restarts music.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneM : MonoBehaviour
{
	private static SceneM _instance;

    public static event SceneHook eventUnload;
    public static event SceneHook eventLoaded;
    
    public static string currScene = "Splash";
	private static string preScene = string.Empty;
	private static string loadingScene = string.Empty;
	private static bool bLoading = false;
    
    private class SceneNode {
        public string   name;
        public ILoading loading;

        public SceneNode(string name, ILoading loading) {
            this.name = name;
            this.loading = loading;
        }
    }
    private static Queue<SceneNode> waitQ = new Queue<SceneNode>();

	private static Dictionary<string, IScene> sceneLoadControl = new Dictionary<string, IScene> ();

    void Awake()
    {
		DontDestroyOnLoad(this.gameObject);
		_instance = this;
	}

    public static SceneM Instance
    {
        get { return _instance; }
    }
    
    public static string CurrScene {
        get {
            return currScene;
        }
        set {
            currScene = value;
        }
    }
    
    public static string PreScene {
        get {
            return preScene;
        }
    }

    public static bool IsLoading {
        get {
            return bLoading;
        }
    }

    /// <summary>
    /// Reports the target scene during a load and the current one otherwise, because NonsyncLoad
    /// updates currScene only after the new scene is ready.
    /// </summary>
    public static string LoadingScene {
        get {
            return (IsLoading ? loadingScene : CurrScene);
        }
    }

    public static void RegisterScene (string name, IScene scene) {
        sceneLoadControl [name] = scene;
    }

    /// <summary>
    /// Without force, any call made during a load fails. With force, a synchronous call still fails
    /// and an asynchronous one is queued. Requesting the current scene succeeds without reloading,
    /// except for Newbie and FullScreenUI, which load again.
    /// </summary>
    public bool Load (string sceneName, bool sync, ILoading loading = null, bool force = false) {
		PhoneTool.OnScene (sceneName);
        if (!force && bLoading) {
            App.log.Trace ("SceneM.cs", "当前正在载入场景中，无法重复加载。");
            return false;
        }
        if (bLoading && sync) {
            App.log.Trace ("SceneM.cs", "当前正在载入场景中，无法再同步加载场景了。");
            return false;
        }
        if (bLoading) {
            App.log.Trace("SceneM.cs", "添加场景队列：{0}", sceneName);
            waitQ.Enqueue(new SceneNode(sceneName, loading));
            return true;
        }
        if (sceneName == currScene && sceneName != "Newbie" && sceneName != "FullScreenUI") {
            return true;
        }
        loadingScene = sceneName;
        bLoading = true;
        if (!sync) {
            App.log.Trace("SceneM.cs", "开始异步载入场景{0}", sceneName);
            Coroutine.DispatchService (NonsyncLoad (sceneName, loading), this.gameObject);
            return true;
        }
        // Both the target and the current scene must have been registered through RegisterScene.
        IScene scene = sceneLoadControl [sceneName];
        IScene preScene = sceneLoadControl [currScene];
        App.log.Trace ("SceneM.cs", "开始同步载入场景{0}", sceneName);
        try {
            // 目前登陆界面不停止sound
            bool play_sound = true;
            // Music keeps playing between CharCreate and Login. When FullScreenUI is on either
            // side, the audio listener is toggled instead of stopping and restarting the music.
            if ((sceneName == "CharCreate" && currScene =="Login") ||
                (sceneName == "Login" && currScene == "CharCreate")) {
                play_sound = false;
            }
            if (play_sound) {
                if (sceneName != "FullScreenUI" && currScene != "FullScreenUI") {
                    SoundPlay.Stop();
                } else {
                    SoundPlay.EnableAudioLister(false);
                }
            }
            // Listeners see the outgoing scene, which is cleared along with ResourceM before the
            // new scene prepares and loads; preScene and currScene change only after Load returns.
            if (eventUnload != null) {
                eventUnload(currScene);
            }
            preScene.Clear();
            ResourceM.Clear();
            scene.PrepareLoad();
            scene.Load();
            SceneM.preScene = currScene;
            currScene = sceneName;
            if (play_sound) {
                if (sceneName != "FullScreenUI" && SceneM.preScene != "FullScreenUI") {
                    SoundPlay.Play(SoundPlay.GetSoundFile(currScene), true, true);
                } else {
                    SoundPlay.EnableAudioLister(true);
                }
            }
            if (eventLoaded != null) {
                eventLoaded(sceneName);
            }
        } catch (Exception e) {
            App.log.Error ("SceneM.cs", e.ToString ());
        }
        App.log.Trace ("SceneM.cs", "同步载入场景{0}完成", sceneName);
        bLoading = false;
        Resources.UnloadUnusedAssets ();
        System.GC.Collect ();
        return true;
    }

    IEnumerator NonsyncLoad (string sceneName, ILoading loading) {
        App.log.Trace("SceneM.cs", "开始异步载入场景{0}", sceneName);
        IScene scene = sceneLoadControl [sceneName];
        IScene preScene = sceneLoadControl [currScene];
        loadingScene = sceneName;
        SceneM.preScene = currScene;
        // Music continues from TaskInstance or Instance into WorldMap, and FullScreenUI on either
        // side leaves it alone; other switches fade it out over 1.5 seconds.
        if (currScene == "TaskInstance" && sceneName == "WorldMap") {
            // TaskInstance到WorldMap音乐不停止..
        } else if (currScene == "Instance" && sceneName == "WorldMap") {
        } else if (sceneName != "FullScreenUI" && currScene != "FullScreenUI") {
            SoundPlay.Stop(1.5f);
        }
        scene.PrepareLoad();
        if (loading != null) {
            App.log.Trace ("SceneM.cs", "播放载入开始动画");
            loading.PlayPrepareAni();
            while (loading.IsPlaying()) {
                yield return null;
            }
        }

        // 等0.1s让镜头正确定位
        yield return new WaitForMSeconds(100);

        if (eventUnload != null) {
            eventUnload(SceneM.preScene);
        }
        preScene.Clear();
        // ResourceM is cleared unless Combat is on either side and memSize is at least 900. For
        // example, moving into Combat with memSize 1000 keeps the bundles, while memSize 800
        // clears them.
        if (currScene != "Combat" && sceneName != "Combat" || PhoneCache.memSize < 900) {
            ResourceM.Clear();
        }
        //需要等待场景内的内存资源全部释放掉
        IScene empty = sceneLoadControl["Empty"];
        // The Empty scene must be registered; it is loaded, waited on and cleared between the old
        // scene and the new one.
        empty.Load();
        while (!empty.IsEnd())
        {
            yield return null;
        }
        empty.Clear();
        scene.Load();
        if (currScene != "Combat" && sceneName != "Combat" || PhoneCache.memSize < 900) {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
        
        if (sceneName != "FullScreenUI" && currScene != "FullScreenUI") {
            SoundPlay.Play(SoundPlay.GetSoundFile(sceneName), true, true);
        }
        // 防止时间对不上
        float now = Time.time;
        yield return new WaitForMSeconds(200);
        // now is taken before the 200 ms wait, so the 10 second cap on waiting for IScene.IsEnd
        // includes that wait; a scene that never ends is accepted once the cap passes.
        while (!scene.IsEnd() && (Time.time - now < 10.0f)) {
            yield return null;
        }
        
        currScene = sceneName;
        if (loading != null) {
            App.log.Trace ("SceneM.cs", "播放载入完成动画");
            loading.PlayEndAni ();
            while (loading.IsPlaying()) {
                yield return null;
            }
			loading.TryDestroy ();
        }
        bLoading = false;
        if (eventLoaded != null) {
            eventLoaded(sceneName);
        }
        // Only one queued node is taken per finished load.
        if (waitQ.Count > 0) {
            SceneNode node = waitQ.Dequeue();
            var timer = new Logic.Timer(null, 1.5f, new Task(new Task.taskFunc(DelayLoad), node));
        }
        if (SceneM.preScene == "Combat") {
            Time.timeScale = 1;
        }
        App.log.Trace ("SceneM.cs", "异步载入场景{0}完成", sceneName);
    }

    /// <summary>
    /// If a load has started in the meantime, the node goes to the back of the queue. A node that
    /// names the current scene is dropped and the next queued node is scheduled with zero delay.
    /// Otherwise the async load starts here, setting bLoading first, as Load does.
    /// </summary>
    private void DelayLoad(object para, object[] list) {
        SceneNode node = para as SceneNode;
        if (bLoading) {
            // A load started in the meantime; this node waits for its turn in waitQ.
            waitQ.Enqueue(node);
            return;
        }
        if (node.name == currScene) {
            if (waitQ.Count > 0) {
                var timer = new Logic.Timer(null, 0, new Task(new Task.taskFunc(DelayLoad), waitQ.Dequeue()));
            }
            return;
        }
        bLoading = true;
        Coroutine.DispatchService(NonsyncLoad(node.name, node.loading), this.gameObject);
    }
}
