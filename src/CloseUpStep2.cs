/*
 * Runs the second close-up stage. _Play downloads the named effect prefab, instantiates it under
 * this object, keeps it for aniLen seconds and then destroys it. isPlaying, read by IsEnd, is
 * cleared on success, on download failure and on timeout.
 */
using UnityEngine;
using System.Collections;

public class CloseUpStep2 : MonoBehaviour
{
    private static CloseUpStep2 instance;
    private bool isPlaying = false;
    void Awake() { instance = this; }

    static public bool IsEnd
    {
        get { return !instance.isPlaying; }
    }
    static public void Play(string effectName, float aniLen)
    {
        App.log.Trace("CloseUp","播放特写第二阶段");
        instance.StartPlay(effectName, aniLen);
    }
    private void StartPlay(string effectName, float aniLen)
    {
        isPlaying = true;
        Coroutine.DispatchService(_Play(effectName, aniLen), gameObject, delegate()
        {
            isPlaying = false;
        });
    }
    private IEnumerator _Play(string effectName, float aniLen)
    {
        GameObject effect = null;
        ResourceCtr.DownLoad("EffectPrefabs/" + effectName, delegate(Object prefab)
        {
            effect = GameObjectLoader.InstantiateLayer(prefab as GameObject, transform);
        },
        delegate(Object prefab) { isPlaying = false; });

        float now = Time.time;
        while (effect == null)
        {
            // Gives up if the prefab has not been instantiated within 1.5 s of the request,
            // leaving nothing to destroy.
            if (Time.time - now > 1.5f) { isPlaying = false; yield break; }
            yield return null;
        }
        // aniLen is in seconds and WaitForMSeconds takes milliseconds, so 0.8 waits 800 ms.
        yield return new WaitForMSeconds(aniLen * 1000);
        Destroy(effect); ;
        isPlaying = false;
    }
}
