/*
 * Spawns and removes character models for the local player and nearby users under this object.
 * Awake subscribes, through Scheduler, to the AroundM appear and disappear events, which fill two
 * rid queues; in a city, _Loop drains those queues. Start waits for the full loading screen to
 * close, then _Load waits for the current scene's map, sets bInit, loads the player's own model
 * and, inside instances, ends a pending fight. Both LoadUser and LoadMe go through ShowModel,
 * which reuses any existing model for the same rid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;

public class UserLoader : MonoBehaviour
{
    /// <summary>
    /// Applied as the world rotation of every model that ShowModel creates.
    /// </summary>
    public Vector3 rotation;

    /// <summary>
    /// Stays null until the player's own model is shown; LoadMe's callback uses it to avoid
    /// creating a second own model.
    /// </summary>
    GameObject player;

    void Awake()
    {
        Scheduler.Call(
        delegate()
        {
            player = null;
            AroundM.eventAppear += OnAppear;
            AroundM.eventDisappear += OnDisappear;

            if (RoomM.IsInCity())
            {
                Coroutine.DispatchService(_Loop(), gameObject);
            }
        }
        );
    }

    IEnumerator Start()
    {
        while (FullLoadingUI.instance != null && FullLoadingUI.instance.gameObject.activeInHierarchy)
            yield return null;

        Coroutine.DispatchService( _Load(), gameObject );
    }

    void OnDestroy()
    {
        Scheduler.Call(
        delegate()
        {
            AroundM.eventAppear -= OnAppear;
            AroundM.eventDisappear -= OnDisappear;
        }
        );
    }

    /// <summary>
    /// Until bInit is set, OnAppear queues nothing; OnDisappear is not gated by it.
    /// </summary>
    bool bInit;
    List<string> appearQ = new List<string>();
    List<string> disappearQ = new List<string>();

    /// <summary>
    /// Starts after 2 s. Each 100 ms tick handles at most one disappear and one appear, so about
    /// ten of each per second. An appear waits while this object has 100 or more children, leaving
    /// its rid queued. A rid is removed before any work on it, so one that throws is logged and
    /// dropped, not retried.
    /// </summary>
    IEnumerator _Loop()
    {
        yield return new WaitForMSeconds(2000);

        while (true)
        {
            if (disappearQ.Count > 0)
            {
                try
                {
                    string rid = disappearQ[0];
                    disappearQ.RemoveAt(0);

                    GameObject user = CharModel.FindModel(rid);
                    if (user != null)
                    {
                        DestroyModel(user);
                    }
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e);
                }
            }
            if (appearQ.Count > 0 && transform.childCount < 100)
            {
                try
                {
                    string rid = appearQ[0];
                    appearQ.RemoveAt(0);

                    Property ob = Rid.FindObjectByRid(rid);
                    if (ob != null)
                    {
                        LoadUser(ob);
                    }
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e);
                }
            }
            yield return new WaitForMSeconds(100);
        }
    }

    /// <summary>
    /// In a city this only waits for Map and loads the player's own model; other users arrive
    /// through the queues.
    /// </summary>
    IEnumerator _Load()
    {
        if (RoomM.IsInCity())
        {
            while (!Map.bInit)
                yield return null;
            bInit = true;
            LoadMe();
            yield break;
        }        
        
        // Waits until the scene is one of the four names, then for that scene's map flag. Newbie
        // uses TaskInstanceMap's flag.
        while (!(SceneM.CurrScene == "Pathing") && !(SceneM.CurrScene == "Instance") && !(SceneM.CurrScene == "TaskInstance") && !(SceneM.CurrScene == "Newbie"))
            yield return null;

        while ((!Map.bInit && SceneM.CurrScene == "Pathing") || (!InstanceMap.bInit && SceneM.CurrScene == "Instance") || (!TaskInstanceMap.bInit && SceneM.CurrScene == "TaskInstance") || (!TaskInstanceMap.bInit && SceneM.CurrScene == "Newbie"))
            yield return null;

        bInit = true;
        
        LoadMe();

		if (InstanceM.IsInInstance())
		{
            InstanceMap.Show();
        }
        else if (TaskInstanceM.IsInTaskInstance())
        {
            TaskInstanceMap.Show();
        }
		// 比武发现人物会退到比武前的地方去，都要做这样的处理
		if (InstanceM.IsInInstance() &&	ME.dbase.Query("instance_combat/rno", 0) != 0)
		{
			// A nonzero instance_combat/rno means a fight was recorded. The move controller must
			// exist before EndFight can run, so the loop waits for it.
			while (InstanceUserMoveController.instance == null)
				yield return null;
	        InstanceUserMoveController.EndFight();
		}
        if (TaskInstanceM.IsInTaskInstance() && ME.dbase.Query("instance_combat/rno", 0) != 0)
        {
            while (TaskInstanceUserMoveController.instance == null)
                yield return null;
            TaskInstanceUserMoveController.EndFight();
        }
	}

    /// <summary>
    /// A rid that already has a model is skipped. Without the full client, the built-in temp_model
    /// is shown at once and swapped for the real model when it loads.
    /// </summary>
    void LoadUser(Property user)
    {
        string rid					= user.GetRid();
        int classID					= user.GetClassID();
        string path                 = ModelM.GetModelByClassID(classID);

        if (CharModel.FindModel(rid) != null)
        {
            return;
        }

        GameObject tUser = null;
        if (!GameSetting.FullClient)
        {
            GameObject prefab = BuiltinResourceM.Get("temp_model") as GameObject;
            tUser = ShowModel(prefab, rid, classID);
        }

        PhoneTool.LoadModel
        (path,
            delegate( Object prefab )
            {
                // The swap happens only if the rid is still known, this component is alive and, on
                // a non-full client, the placeholder still exists. If a disappear already
                // destroyed the placeholder, the real model is not shown.
                if (Rid.FindObjectByRid(rid) == null)
                    return;

                if (this == null || (tUser == null && !GameSetting.FullClient))
                    return;

                if( tUser != null )
                    DestroyModel(tUser);

                ShowModel(prefab as GameObject, rid, classID);
            },
            null,
            ResourceCtr.PRIORITY.LOW
        );
    }

    /// <summary>
    /// In a city, the player's own model is the placeholder, and its parent is deactivated.
    /// Elsewhere the real model is downloaded at high priority, and the failure callback retries
    /// after 1 s through DelayLoadMe, repeating until one succeeds or the component is gone.
    /// </summary>
    void LoadMe()
    {
        // 处于城镇中
        if (RoomM.IsInCity())
        {
            GameObject prefab = BuiltinResourceM.Get("temp_model") as GameObject;
            player = ShowModel(prefab, ME.GetRid(), ME.user.GetClassID());
            player.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            string path = ModelM.GetModelByClassID(ME.user.GetClassID());
            PhoneTool.LoadModel
            (path,
                delegate(Object prefab)
                {
                    // Skips when a model already exists or the component is gone; in a city, any
                    // stored model position is still reset.
                    if (ME.user == null || this == null || player != null)
                    {
                        if (RoomM.IsInCity())
                        {
                            ME.SetModelPos(-1, Vector3.zero, Vector3.zero);
                        }
                        return;
                    }

                    player = ShowModel(prefab as GameObject, ME.GetRid(), ME.user.GetClassID());

                    int classID = 0;
                    Vector3 pos = Vector3.zero;
                    Vector3 rotation = Vector3.zero;
                    // Restores a saved position on the parent and a saved rotation on the model,
                    // when ME holds one.
                    if (ME.GetModelPos(ref classID, ref pos, ref rotation))
                    {
                        player.transform.parent.transform.position = pos;
                        player.transform.localEulerAngles = rotation;
                    }

                    if (RoomM.IsInCity())
                    {
                        ME.SetModelPos(-1, Vector3.zero, Vector3.zero);
                    }
                },
                delegate(Object prefab)
                {
                    if (this != null)
                    {
                        StartCoroutine(DelayLoadMe());
                    }
                },
                ResourceCtr.PRIORITY.HIGHT
            );
        }      
    }

    IEnumerator DelayLoadMe()
    {
        Debug.LogWarning("延迟1s继续尝试加载。");
        yield return new WaitForSeconds(1.0f);
        LoadMe();
    }

    /// <summary>
    /// Removing the rid from disappearQ keeps a user who comes back from being destroyed
    /// afterwards; Contains prevents duplicate entries.
    /// </summary>
    void OnAppear(Property property)
    {
        if (bInit && property is User)
        {
            string rid = property.GetRid();
            disappearQ.Remove(rid);
            if (!appearQ.Contains(rid))
                appearQ.Add(rid);
        }
    }

    /// <summary>
    /// Cancels any pending appear for the rid, and queues removal only for User objects.
    /// </summary>
    void OnDisappear(Property property)
    {
        string rid = property.GetRid();
        appearQ.Remove(rid);
        if (property is User && !disappearQ.Contains(rid))
            disappearQ.Add(rid);
    }

    /// <summary>
    /// Returns the existing model for the rid if there is one, or null when UserGO.Create fails. A
    /// new model gets the configured rotation, and its UserGO child a random yaw between 0 and 360
    /// degrees.
    /// </summary>
    GameObject ShowModel( GameObject prefab, string rid, int classID )
    {
        if (CharModel.FindModel(rid) != null)
        {
            return CharModel.FindModel(rid).gameObject;
        }

        var created = UserGO.Create(rid, transform, prefab, -1, -1);
        if (created == null)
            return null;
        GameObject user = created.gameObject;
        user.transform.rotation = Quaternion.Euler(rotation);
        (user.GetComponentInChildren<UserGO>()).transform.localEulerAngles = new Vector3( 0, Random.Range( 0, 360 ), 0);
        return user;
    }

    void DestroyModel(GameObject user)
    {
        // When the parent carries a ModelMoveCtr, the whole parent is removed with the model.
        // DestroyImmediate removes it at once rather than at the end of the frame.
        if (user.transform.parent != null && user.transform.parent.GetComponent<ModelMoveCtr>() != null)
        {
            DestroyImmediate(user.transform.parent.gameObject);
        }
        else
        {
            DestroyImmediate(user);
        }
    }
}
