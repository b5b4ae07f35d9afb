/*
 * Static device helpers. They load models and textures through ResourceCtr, judge the device tier
 * from PhoneCache, and send analytics events that ignore failures. They also limit effects and
 * model switches by material count. PushAccountInfo and GetBundleName share one lazily created
 * AndroidJavaClass for their Android calls.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Logic;
using static Logic.Operation;

public class PhoneTool {
    static AndroidJavaClass agent;
    const string JAVA_CLASS = "com.wellevel.www.Wellevel";
    static int _costMem = 0;
    public static int CostMem {
        get { return _costMem; }
        set { _costMem = value; }
    }

    public static int FreeDist { get; set; }
    public static int FreeMem { get; set; }



    /// <summary>
    /// The overloads chain to fill in the defaults, a null failure hook and NORMAL priority. Every
    /// model path gets the "Models/" prefix.
    /// </summary>
    public static void LoadModel(string model, ResourceCtr.DownLoadHook f) {
        LoadModel(model, f, null);
    }

    public static void LoadModel(string model, ResourceCtr.DownLoadHook f, ResourceCtr.DownLoadHook fail) {
        LoadModel(model, f, fail, ResourceCtr.PRIORITY.NORMAL);
    }

    public static void LoadModel(string model, ResourceCtr.DownLoadHook f, ResourceCtr.DownLoadHook fail, ResourceCtr.PRIORITY priortity) {
        ResourceCtr.DownLoad("Models/" + model, f, fail, priortity);
    }
    /// <summary>
    /// Only this overload passes the async flag through to ResourceCtr.
    /// </summary>
    public static void LoadModel(string model, ResourceCtr.DownLoadHook f, ResourceCtr.DownLoadHook fail, ResourceCtr.PRIORITY priortity, bool aysc) {
        ResourceCtr.DownLoad("Models/" + model, f, fail, priortity, aysc);
    }

    public static void LoadModelTexture(string texture, ResourceCtr.DownLoadHook f) {
        ResourceCtr.DownLoad(TextureLoader.GetModelTexture(texture), f, null, ResourceCtr.PRIORITY.NORMAL);
    }

    /// <summary>
    /// A high tier needs memSize of at least 900 and at least 2 processors. A normal tier needs at
    /// least 400 and 1. For example, memSize 1000 with one processor counts as normal but not high.
    /// </summary>
    public static bool IsHigh {
        get {
            return PhoneCache.memSize >= 900 && PhoneCache.processorCount >= 2;
        }
    }
    public static bool IsNormal {
        get {
            return PhoneCache.memSize >= 400 && PhoneCache.processorCount >= 1;
        }
    }

    /// <summary>
    /// 发送TalkingData前执行操作
    /// </summary>
    public static void OnTDStart() {
    }
    /// <summary>
    /// 发送TalkingData后执行操作
    /// </summary>
    public static void OnTDEnd() {
        // Analytics exceptions are swallowed, so a failing SDK never interrupts the caller.
        try {
            TalkingDataGA.OnEnd();
        } catch { }
    }

    /// <summary>
    /// Each event wrapper sends a one-key dictionary under a fixed event name.
    /// </summary>
    public static void OnDevice() {
        Dictionary<string, object> kv = new Dictionary<string, object>();
        kv["device"] = SystemInfo.deviceModel;
        try {
            TalkingDataGA.OnEvent("PhoneDevice", kv);
        } catch { }
    }

    public static void OnLogin(string desc) {
        Dictionary<string, object> kv = new Dictionary<string, object>();
        kv["desc"] = desc;
        try {
            TalkingDataGA.OnEvent("Login", kv);
        } catch { }
    }

    public static void OnUI(string ui) {
        Dictionary<string, object> kv = new Dictionary<string, object>();
        kv["name"] = ui;
        try {
            TalkingDataGA.OnEvent("UI", kv);
        } catch { }
    }

    public static void OnNewBie(int step) {
        Dictionary<string, object> kv = new Dictionary<string, object>();
        kv["step"] = step;
        try {
            TalkingDataGA.OnEvent("Newbie", kv);
        } catch { }
    }

    public static void OnScene(string scene) {
        Dictionary<string, object> kv = new Dictionary<string, object>();
        kv["scene"] = scene;
        try {
            TalkingDataGA.OnEvent("Scene", kv);
        } catch { }
    }

    /// <summary>
    /// Always false, so UI effects are never enabled through this flag.
    /// </summary>
    public static bool showUIEffect {
        get {
            return false;

        }
    }

    /// <summary>
    /// Counts non-null materials across all MeshRenderers in the object and its children. More than
    /// 3 blocks playback and logs a warning. For example, two renderers with two materials each
    /// give 4, so the effect does not play.
    /// </summary>
    public static bool CheckPlayEffect(GameObject ob)
    {
        int count = 0;
        MeshRenderer[] renderers = U3DUtil.GetComponentsInChildren<MeshRenderer>(ob);
        foreach (MeshRenderer render in renderers)
        {
            foreach (var material in render.materials)
            {
                if (material != null)
                {
                    count++;
                }
            }
        }
        
        if (count > 3)
        {
            Debug.LogWarning(string.Format("光效 {0} 的材质球为{1}，不播放啦", ob.name, count));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Uses the same material count and limit as CheckPlayEffect, but decides whether the model may
    /// transform.
    /// </summary>
    public static bool CheckSwitchModel(GameObject ob)
    {
        int count = 0;
        MeshRenderer[] renderers = U3DUtil.GetComponentsInChildren<MeshRenderer>(ob);
        foreach (MeshRenderer render in renderers)
        {
            foreach (var material in render.materials)
            {
                if (material != null)
                {
                    count++;
                }
            }
        }

        if (count > 3)
        {
            Debug.LogWarning(string.Format("模型 {0} 的材质球为{1}，不让变身啦", ob.name, count));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns false only when memSize is below 900 and CostMem exceeds 280. For example, 800 and
    /// 300 give false, while 1000 and 300 give true.
    /// </summary>
    public static bool EnableCache {
        get {
            if(PhoneCache.memSize < 900 && CostMem > 280) {
                return false;
            }
            return true;
        }
    }

    //推送消息设置账户信息，android平台
    static public void PushAccountInfo() {
        // Created on first use and then reused by GetBundleName.
        if(agent == null) {
            agent = new AndroidJavaClass(JAVA_CLASS);
        }

        // Sends the user name, a push endpoint, the common config id converted to int, the server
        // ID and the common config product, in that order.
        agent.CallStatic("push_setAccountInfo",
            new object[] { Logic.ME.user.GetName(), "http://push.wellevel.com", System.Convert.ToInt32(SdkBase.GetConfig("common")["id"]), Logic.ME.serverID, SdkBase.GetConfig("common")["product"] });

        Debug.LogWarning(string.Format("通知推送信息：account={0}, serverid={1}", Logic.ME.user.GetName(), Logic.ME.serverID));
    }

    static public void Log(string msg) {
    }

    /// <summary>
    /// Always returns 0.
    /// </summary>
    static public int GetAppstoreID() {
        int id = 0;
        return id;
    }

    /// <summary>
    /// Returns whatever the Java getBundleName call returns, creating the shared class first if
    /// needed.
    /// </summary>
    static public string GetBundleName() {
        string bundle = string.Empty;
        if (agent == null)
        {
            agent = new AndroidJavaClass(JAVA_CLASS);
        }
        
        bundle = agent.CallStatic<string>("getBundleName");
        
        return bundle;
    }
}
