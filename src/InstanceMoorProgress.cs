using System.Collections;
using UnityEngine;

/// <summary>
/// The wait of a wilderness (moor) search: after the search command is sent, the result is taken
/// up once the search time has passed, in tenths of a second (0 takes it at once): the reward panel
/// (SelectRewards: the moor bonus to choose, the site opened or the hidden event) opens under Model,
/// then the callback runs.
/// </summary>
public static class InstanceMoorProgress
{
    /// <summary>
    /// The reward panel's prefab; the code names no path for it.
    /// </summary>
    public const string SELECT_REWARDS = "prefabs/WorldMap/SelectRewards";

    public static void ShowMoorProgress(int delay, System.Action callback)
    {
        Coroutine.DispatchService(Wait(delay, callback), null, null, "InstanceMoorProgress");
    }

    private static IEnumerator Wait(int delay, System.Action callback)
    {
        if (delay > 0)
            yield return new WaitForMSeconds(delay * 100);
        // The panel reads the newly opened sites before the callback redraws the map.
        ResourceCtr.DownLoad(SELECT_REWARDS, (ob) =>
        {
            GameObject parent = GameObject.Find("Model");
            if (ob != null && parent != null)
                GameObjectLoader.InstantiateLayer(ob as GameObject, parent.transform);
            if (callback != null)
                callback();
        }, (ob) =>
        {
            if (callback != null)
                callback();
        }, ResourceCtr.PRIORITY.HIGHT);
    }
}
