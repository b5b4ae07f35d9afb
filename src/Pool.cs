/*
 * Keeps a scene-persisting singleton that ties the effect pool to the session: it caches effects
 * after login and clears them on disconnect. Init does nothing without the instance; otherwise it
 * waits until built-in resources report ready, then initialises the music pool. Reset moves an
 * object under a new parent and keeps its local placement.
 */
using System.Collections;
using UnityEngine;
using Logic;
using static Logic.Operation;

public class Pool : MonoBehaviour
{
    public static Pool instance;

    private void Awake()
    {
        instance = this;
        GameObject.DontDestroyOnLoad(gameObject);

        ME.eventLoginOK += () =>
        {
            EffectPool.CacheMe();
        };

        MsgM.eventDisconnect += () =>
        {
            EffectPool.Clear();
        };
    }

    public static void Init()
    {
        if (instance == null) return;
        Debug.Log("开始初始化对象池");

        Coroutine.DispatchService(_Init());
    }

    static IEnumerator _Init()
    {
        while (!BuiltinResourceM.bInit) yield return null;

        MusicPool.Init();
    }

    public static void Reset(GameObject ob, Transform t)
    {
        // Setting Transform.parent keeps world placement and changes local values, so the old
        // local position, rotation and scale are saved here and written back afterwards.
        Vector3 oriPos = ob.transform.localPosition;
        Quaternion oriRot = ob.transform.localRotation;
        Vector3 oriScale = ob.transform.localScale;

        ob.transform.parent = t;
        ob.transform.localPosition = oriPos;
        ob.transform.localRotation = oriRot;
        ob.transform.localScale = oriScale;

        ModelM.SetGameObjectLayer(ob, t.gameObject.layer);
    }
}
