/*
 * Loads and drives the map of the current task instance as a singleton whose static members are
 * shared with other classes. Init downloads an effect prefab and the map prefab named after the
 * current room number, plus an optional atlas, instantiates the map and registers every child room
 * by its numeric name. bInit becomes true only after the download coroutine sees both the effect
 * prefab and the static map. A repeating 0.2 s timer then hands SafeUpdate to Scheduler.Call. When
 * the follow target has moved or a refresh is forced, SafeUpdate shows or hides rooms by position
 * and lights the room nearest the player model plus that room's logical neighbours.
 */
using UnityEngine;
using System.Collections;
using Logic;
using Logic.LPC;
using static Logic.Operation;
using System.Collections.Generic;
using System;

public class TaskInstanceMap : MonoBehaviour
{
    private bool _bInit = false;
    /// <summary>
    /// The setter is silently ignored when no instance exists, and the getter then reads false.
    /// </summary>
    public static bool bInit
    {
        set { if (instance != null) instance._bInit = value; }
        get { return instance != null && instance._bInit; }
    }
    private bool _forceUpdate = false;
    /// <summary>
    /// False until the map is initialised, the follow controller exists and the map is active.
    /// After that it is true when a refresh was forced or the target moved more than 0.05 since the
    /// last refresh; a 0.03 move alone triggers nothing.
    /// </summary>
    public bool forceUpdate
    {
        get
        {
            if (bInit == false || InstanceFollowCtr.instance == null || map.activeInHierarchy == false) return false;
            if (_forceUpdate == true) return true;
            else return Vector3.Distance(lastestPos, InstanceFollowCtr.instance.transform.position) > 0.05f;
        }
    }

    /// <summary>
    /// Set by _Init from "current_room/rno" in the shared database and used to name the map prefab
    /// and the background sound.
    /// </summary>
    public static int rno = 0;

    private GameObject _hoverOb = null;
    public static GameObject hover { get { return instance == null ? null : instance._hoverOb; } }

    public static GameObject map;
    private Dictionary<int, TaskInstanceRoom> rooms = new Dictionary<int, TaskInstanceRoom>();
    private static TaskInstanceMap instance;
    Vector3 lastestPos = Vector3.zero;
    string soundFile = string.Empty;
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Scheduler.Call(() =>
            {
                Init();
                // Background sound, named "i" plus the room number, plays only when neither the
                // current nor the previous scene is "FullScreenUI".
                if (SceneM.CurrScene != "FullScreenUI" && SceneM.PreScene != "FullScreenUI")
                {
                    soundFile = SoundPlay.GetSoundFile("i" + rno);
                    SoundPlay.Play(soundFile, true, true);
                }
            }
        );
        // The timer starts at once, before loading finishes; forceUpdate keeps SafeUpdate idle
        // until bInit is true.
        InvokeRepeating("UpdateMap", 0.2f, 0.2f);
    }

    void OnDestroy()
    {
        bInit = false;
    }

    public void Init()
    {
        bInit = false;
        // A fresh dictionary is filled again by InitRoom once the map prefab has been
        // instantiated.
        rooms = new Dictionary<int, TaskInstanceRoom>();
        Coroutine.DispatchService(_Init(), gameObject);
    }

    IEnumerator _Init()
    {
        GameObject efMap = null;
        // Both downloads run concurrently. The loop below waits for the effect prefab and for the
        // static map, which InitMapInfo assigns.
        ResourceCtr.DownLoad("EffectPrefabs/ef_map_001", (prefab) =>
            {
                efMap = prefab as GameObject;
            }, null, ResourceCtr.PRIORITY.HIGHT);

        rno = AroundM.dbase.Query<int>("current_room/rno");
        ResourceCtr.DownLoad("instance/taskinstance_" + rno, (ob) =>
            {
                // Unity's overloaded equality makes a destroyed component compare equal to null,
                // so a late download callback stops here.
                if (this == null)
                {
                    return;
                }
                Coroutine.DispatchService(InitMapInfo(ob as GameObject), gameObject);
            }
            , (ob) =>
            {
                App.alart.Show(L.TaskInstanceMap_1);
            }, ResourceCtr.PRIORITY.HIGHT);

        while (efMap == null || map == null)
        {
            yield return null;
        }

        bInit = true;
        CmdNotifyEnterInstance.Go();
    }

    IEnumerator InitMapInfo(GameObject prefab)
    {
        // When the prefab names an atlas, instantiation waits for that atlas so it can be assigned
        // to sprites that have none.
        UIAtlas atlas = null;
        string atlasName = prefab.GetComponent<InstanceStyle>().atlas;
        if (atlasName != null)
        {
            ResourceCtr.DownLoad("instance_atlas/" + atlasName, (o) =>
            {
                atlas = (o as GameObject).GetComponent<UIAtlas>();
            }
            , (o) =>
            {
                App.alart.Show(L.TaskInstanceMap_2);
            }, ResourceCtr.PRIORITY.HIGHT);

            while (atlas == null)
            {
                yield return null;
            }
        }

        map = Instantiate(prefab) as GameObject;
        map.name = "Map";

        if (atlas != null)
        {
            foreach (UISprite sp in U3DUtil.GetComponentsInChildren<UISprite>(map))
            {
                if (sp.atlas == null)
                {
                    sp.atlas = atlas;
                }
            }
        }

        InitRoom(map);
        // With rooms registered, the hover object is reset and the follow controller
        // re-initialises its position against the new map.
        _hoverOb = null;
        if (InstanceFollowCtr.instance != null)
        {
            InstanceFollowCtr.instance.InitPos();
        }
        App.log.Trace("TaskInstanceMap", "任务副本地图{0}初始化完成", rno);
    }

    void UpdateMap()
    {
        // 保证在主线程上更新，Update是不安全的，有可能在主线程没准备好的情况下调用，如ME.user为空
        Scheduler.Call(() => { SafeUpdate(); });
    }

    void SafeUpdate()
    {
        if (forceUpdate == false)
        {
            return;
        }
        // Cleared after the check so a forced refresh happens only once.
        _forceUpdate = false;

        this.lastestPos = InstanceFollowCtr.instance.transform.position;
        // Rooms are shown or hidden first because GetModelRno below ignores inactive rooms.
        foreach (TaskInstanceRoom room in rooms.Values)
        {
            if (room.CheckActive(InstanceFollowCtr.instance.transform.position) == false)
            {
                room.Hide();
            }
            else
            {
                room.Show();
            }
        }

        int modelRno = GetModelRno();
        // GetModelRno returns 0 when there is no model or no arrest point lies within 100 units;
        // lighting is then left unchanged.
        if (FindRoom(modelRno) == null)
        {
            return;
        }
        FindRoom(modelRno).LightOn();
        List<int> rnos = TaskInstanceM.GetLogicMap(modelRno);
        foreach (int rno in rnos)
        {
            if (FindRoom(rno) != null)
            {
                FindRoom(rno).LightOn();
            }
        }
        foreach (int rno in rooms.Keys)
        {
            if (rno == modelRno || rnos.Contains(rno))
            {
                continue;
            }
            rooms[rno].LightOff();
        }
    }

    // 角色构造后取初始位置，如果没有则取齐
    public static Vector3 GetInitModelPos()
    {
        // Order of choice: the Newbie scene uses fixed rooms. Otherwise, when the room's task info
        // holds a non-zero rno, miracle and lineage tasks with no "fighted" entries use fixed
        // rooms and other tasks use that rno. Failing that, the position comes from the first
        // logical neighbour of the first existing room the dictionary yields; Vector3.zero is the
        // last fallback.
        if (instance == null)
        {
            return Vector3.zero;
        }
        
        int rno = AroundM.dbase.Query<int>("current_room/rno");
        if (SceneM.CurrScene == "Newbie")
        {
            if (rno == 710000)
            {
                return TaskInstanceArrestPoint.GetPoints(710003)[0];
            }
            else
            {
                return TaskInstanceArrestPoint.GetPoints(720001)[0];
            }
        }
        string taskKey = string.Empty;
        IRow roomInfo = RoomM.GetRoomInfo(rno);

        // The room's dbase string is restored and the first matching key, in this order, picks the
        // task key; with no match it stays empty and the task lookup uses "@" plus the rid.
        if (LPCRestoreString.RestoreFromString(roomInfo.Query<string>("dbase")).AsMapping.ContainsKey("miracle"))
        {
            taskKey = "miracle_instance";
        }
        else if (LPCRestoreString.RestoreFromString(roomInfo.Query<string>("dbase")).AsMapping.ContainsKey("xuetong"))
        {
            taskKey = "lineage_instance";
        }
        else if (LPCRestoreString.RestoreFromString(roomInfo.Query<string>("dbase")).AsMapping.ContainsKey("treasure"))
        {
            taskKey = "treasure_instance";
        }
        else if (LPCRestoreString.RestoreFromString(roomInfo.Query<string>("dbase")).AsMapping.ContainsKey("abyss"))
        {
            taskKey = "abyss_instance";
        }
        else if (LPCRestoreString.RestoreFromString(roomInfo.Query<string>("dbase")).AsMapping.ContainsKey("devil"))
        {
            taskKey = "devil";
        }

        LPCValue inst = TaskM.GetTaskInfo(string.Format("{0}@{1}", taskKey, ME.GetRid()));
        if (inst != null && inst.AsMapping["rno"].AsInt != 0)
        {
			LPCValue fighted = inst.AsMapping["fighted"];
            // && binds tighter than ||, so this means "fighted is null, or it is an empty array".
            if (taskKey == "miracle_instance" && (fighted == null || fighted.IsArray && fighted.AsArray.Count == 0))
            {
                return TaskInstanceArrestPoint.GetPoints(510002)[0];
            }
            if (taskKey == "lineage_instance" && (fighted == null || fighted.IsArray && fighted.AsArray.Count == 0))
            {
                return TaskInstanceArrestPoint.GetPoints(520002)[0];
            }
			return TaskInstanceArrestPoint.GetPoints(inst.AsMapping["rno"].AsInt)[0];
        }

        foreach (TaskInstanceRoom room in instance.rooms.Values)
        {
            if (room.isExist)
            {
                return TaskInstanceArrestPoint.GetPoints(TaskInstanceM.GetLogicMap(room.rno)[0])[0];
            }
        }
        return Vector3.zero;
    }

    public static void Show()
    {
        if (map != null)
        {
            // Re-activating the map does not move the follow target, so a refresh is forced for
            // the next timer tick.
            map.SetActive(true);
            if (instance != null)
            {
                instance._forceUpdate = true;
            }
            if (ME.user.status.CheckStatus("LOTTERY"))
            {
                InstanceMap.ShowResult();
            }
        }
    }

    public static void Hide()
    {
        if (map != null)
        {
            map.SetActive(false);
        }
    }

    /// <summary>
    /// Returns null when there is no instance or the room number is not registered.
    /// </summary>
    public static TaskInstanceRoom FindRoom(int rno)
    {
        if (instance == null || instance.rooms.ContainsKey(rno) == false)
        {
            return null;
        }
        return instance.rooms[rno];
    }

    /// <summary>
    /// Picks the active room holding the arrest point nearest the player model, starting from a
    /// 100-unit limit. Example: points 3 and 5 units away in rooms A and B give A. Ties keep the
    /// room seen first.
    /// </summary>
    public static int GetModelRno()
    {
        int ret = 0;
        if (CharModel.FindModel(ME.GetRid()) == null)
        {
            return ret;
        }
        Vector3 modelPos = CharModel.FindModel(ME.GetRid()).transform.position;
        float distance = 100;
        foreach (int rno in instance.rooms.Keys)
        {
            if (FindRoom(rno).gameObject.activeInHierarchy == false)
            {
                continue;
            }
            foreach (Vector3 v in TaskInstanceArrestPoint.GetPoints(rno))
            {
                float d = Vector3.Distance(modelPos, v);
                if (d < distance)
                {
                    ret = rno;
                    distance = d;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Unlike TaskInstanceArrestPoint.GetPoints, this reads the saved points of the "驻点" child
    /// directly, without activating the room or logging an empty array.
    /// </summary>
    public static Vector3[] GetArrestPoints(int rno)
    {
        TaskInstanceRoom room = FindRoom(rno);
        if (room == null)
        {
            return new Vector3[] { Vector3.zero };
        }
        return U3DUtil.FindChild(room.gameObject, "驻点").GetComponent<TaskInstanceArrestPoint>().points;
    }

    // 获取与邻房间的取整点
    public static Vector3[] GetAnchorPoints(int fromRno, int toRno)
    {
        // An unknown room gives a single zero; a known room with no waypoints toward toRno gives
        // null from GetPoints.
        TaskInstanceRoom room = FindRoom(fromRno);
        if (room == null)
        {
            return new Vector3[] { Vector3.zero };
        }
        return U3DUtil.FindChild(room.gameObject, "移动瞄点").GetComponent<TaskInstanceAnchorPoint>().GetPoints(toRno);
    }

    void InitRoom(GameObject map)
    {
        // Only children carrying TaskInstanceRoom are registered, keyed by their name parsed as an
        // integer. A non-numeric name throws, and a duplicate number overwrites the earlier room.
        foreach (Transform ob in U3DUtil.FindChild(map, "格子/格子元素").transform)
        {
            if (ob.GetComponent<TaskInstanceRoom>() != null)
            {
                rooms[Convert.ToInt32(ob.name)] = ob.GetComponent<TaskInstanceRoom>();
                ob.GetComponent<TaskInstanceRoom>().Init();
            }
        }
    }
}
