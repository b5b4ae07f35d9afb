/*
 * Loads and drives the instance map. Init starts _Init, which downloads two effect prefabs and a
 * map prefab chosen from the current room number. InitMapInfo instantiates the map and builds a
 * room table and a bridge list from the map's children. After that, UpdateMap runs every 0.2
 * seconds: it shows, hides, lights and dims rooms and bridges around the follow marker and the
 * player's model. The component stores itself in a static field in Awake, so the static helpers
 * (FindRoom, GetModelRno, Show, Hide and the point getters) all read that one live map.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using System.Collections;
using System.Collections.Generic;

public class InstanceMap : MonoBehaviour {

    /// <summary>
    /// Static proxy for the live component's flag. It reads false when no component exists, and
    /// writes are dropped in that case. It is cleared at the start of Init and in OnDestroy, and
    /// set only once _Init has finished waiting.
    /// </summary>
    public static bool bInit {
        get { return instance != null && instance._bInit; }
        set {
            if (instance != null) {
                instance._bInit = value;
            }
        }
    }
    private bool _bInit = false;
    private bool _forceUpdate = false;
    /// <summary>
    /// Decides whether SafeUpdate redraws. It never redraws before init, without a follow marker,
    /// or while the map is inactive. Otherwise it redraws within one second of Show, while
    /// _forceUpdate is pending, or once the marker has moved more than 0.05 units since the last
    /// redraw. For example, a move from (0,0,0) to (0.03,0.04,0) is exactly 0.05, so it does not
    /// count.
    /// </summary>
    public bool forceUpdate {
        get {
            if (!InstanceMap.bInit || InstanceFollowCtr.instance == null || !InstanceMap.map.activeInHierarchy) {
                return false;
            }
            if ((Time.time - time) < 1) {  // 刚打开时刷新一下
                return true;
            }
            if (_forceUpdate) {
                return true;
            }
            return Vector3.Distance(lastestPos, InstanceFollowCtr.instance.transform.position) > 0.05f;
        }
    }
    /// <summary>
    /// Time.time stamped by Show; forceUpdate compares against it.
    /// </summary>
    public static float time = 0;
    /// <summary>
    /// The instantiated map. It is static so the static Show and Hide can reach it, and _Init waits
    /// until InitMapInfo assigns it.
    /// </summary>
    private static GameObject map = null;
    private GameObject _hoverOb = null;
    public static GameObject hover {
        get {
            return instance == null ? null : instance._hoverOb;
        }
    }

    //----
    private static InstanceMap instance = null;
    /// <summary>
    /// Rooms keyed by room number after any reuse offset is applied.
    /// </summary>
    private Dictionary<int, InstanceRoom> rooms = new Dictionary<int, InstanceRoom>();
    /// <summary>
    /// Snapshot of the room values, taken only at the end of InitRoomAndBridge, so SafeUpdate can
    /// iterate by index.
    /// </summary>
    private List<InstanceRoom> roomList = new List<InstanceRoom>();
    private List<InstanceBridge> bridges = new List<InstanceBridge>();
    void Awake() { instance = this; }
	// Use this for initialization
	void Start () {
        // The MSG_ENTER_ROOM hook is registered under the key "InstanceMap", and OnDestroy removes
        // it with the same key. The instance sound is skipped when either the current or the
        // previous scene is "FullScreenUI".
        Scheduler.Call(delegate() {
            Init();
            if (SceneM.CurrScene != "FullScreenUI" && SceneM.PreScene != "FullScreenUI") {
                InstanceM.PlayInstanceSound();
            }
            // After each room entry inside an instance, the entered room becomes ARRIVE, its
            // neighbours open, and the guides are refreshed.
            MsgM.RegisterDoneHook("MSG_ENTER_ROOM", "InstanceMap", delegate(string cmd, LPCValue para) {
                if (InstanceM.IsInInstance()) {
                    OpenRoom(AroundM.dbase.Query("current_room/rno", 0));
                    ShowRoomGuide();
                }
            });
            InvokeRepeating("UpdateMap", 0.2f, 0.2f);  // 0.2 秒刷新一次地图显示
        });
    }
    private void ShowRoomGuide() {
        foreach (InstanceRoom room in rooms.Values) {
            room.ShowGuide();
        }
    }
	
    void OnDestroy() {
        // Mirrors Start: it clears bInit, stops the instance_bonus sound that ShowResult plays,
        // and removes the room-entry hook.
        Scheduler.Call(delegate() {
            bInit = false;
            SoundPlay.StopByType("instance_bonus", true);
            MsgM.RemoveDoneHook("MSG_ENTER_ROOM", "InstanceMap");
        });
    }

    /// <summary>
    /// Marker position at the last redraw. It is reset to zero by Init so that forceUpdate compares
    /// against a fresh value.
    /// </summary>
    private Vector3 lastestPos = Vector3.zero;
    /// <summary>
    /// Replaces the collections so that rooms and bridges from an earlier map are not kept. It also
    /// sets _forceUpdate so the first tick after loading redraws.
    /// </summary>
    public void Init() {
        lastestPos = Vector3.zero;
        _forceUpdate = true;
        bInit = false;
        rooms = new Dictionary<int, InstanceRoom>();
        bridges = new List<InstanceBridge>();
        Coroutine.DispatchService(_Init(), gameObject);
    }
    private IEnumerator _Init() {
        GameObject efMap = null;
        GameObject flag = null;
        // The three downloads run at once, and their callbacks fill the locals that the loop below
        // waits on.
        ResourceCtr.DownLoad("EffectPrefabs/ef_map_001", delegate(Object prefab) {
            efMap = prefab as GameObject;
        }, ResourceCtr.PRIORITY.HIGHT, 300);
        ResourceCtr.DownLoad("EffectPrefabs/InstanceFlag", delegate(Object prefab) {
            flag = prefab as GameObject;
        }, ResourceCtr.PRIORITY.HIGHT, 300);

        int rno = AroundM.dbase.Query("current_room/rno", 0);
        string name = InstanceM.GetWorldMapEn(rno);
        // The map prefab path is "instance/" plus the world map name for the current room. If the
        // component has been destroyed before loading ends, the result is dropped. On failure an
        // alert is shown and map stays null, so bInit is not set.
        ResourceCtr.DownLoad("instance/" + name, delegate(Object ob) {
            if (this == null) {
                return;
            }
            Coroutine.DispatchService(InitMapInfo(ob as GameObject), gameObject);
        }, delegate(Object ob) {
            App.alart.Show(L.InstanceMap_1);
        }, ResourceCtr.PRIORITY.HIGHT, 0);
        // map is assigned inside InitMapInfo, so bInit and the enter-instance notice come only
        // after the map and both effect prefabs exist.
        while (efMap == null || flag == null || map == null) {
            yield return null;
        }
        bInit = true;
        Logic.Operation.CmdNotifyEnterInstance.Go();
    }
    private IEnumerator InitMapInfo(GameObject prefab) {
        UIAtlas atlas = null;
        // If the prefab's InstanceStyle names an atlas, that atlas is loaded first. It is then
        // given to every UISprite in the map that has no atlas of its own.
        string atlasName = prefab.GetComponent<InstanceStyle>().atlas;
        if (!string.IsNullOrEmpty(atlasName)) {
            ResourceCtr.DownLoad("instance_atlas/" + atlasName, delegate(Object o) {
                atlas = (o as GameObject).GetComponent<UIAtlas>();
            }, delegate(Object o) {
                App.alart.Show(L.InstanceMap_2);
            }, ResourceCtr.PRIORITY.HIGHT, 0);
            while (atlas == null) {
                yield return null;
            }
        }
        // Assigning the static map here is what releases the wait in _Init.
        map = Object.Instantiate(prefab) as GameObject;
        map.name = "Map";
        if (atlas != null) {
            foreach (UISprite sprite in U3DUtil.GetComponentsInChildren<UISprite>(map)) {
                if (sprite.atlas == null) {
                    sprite.atlas = atlas;
                }
            }
        }
        // The room table is built before InitPos and ShowRoomGuide run.
        InitRoomAndBridge(map);
        _hoverOb = null;
        if (InstanceFollowCtr.instance != null) {
            InstanceFollowCtr.instance.InitPos();
        }
        ShowRoomGuide();
        App.log.Trace("InstanceMap", "副本地图初始化完成");
    }
    private void UpdateMap() {
        // Called by InvokeRepeating every 0.2 seconds, and passes the real work through
        // Scheduler.Call.
        Scheduler.Call(SafeUpdate);
    }
    private InstanceRoom _room = null;
    private int _i = 0;
    private void SafeUpdate() {
        // Clearing the pending flag and recording the position before drawing means the next tick
        // skips unless something changes again.
        if (!forceUpdate) { return; }
        _forceUpdate = false;
        lastestPos = InstanceFollowCtr.instance.transform.position;
        // Visibility pass: each room shows or hides according to its CheckActive result at the
        // marker's position.
        for (_i=0; _i<roomList.Count; _i++) {
            _room = roomList[_i];
            if (_room == null) { continue; }
            if (!_room.CheckActive(InstanceFollowCtr.instance.transform.position)) {
                _room.Hide();
            } else{
                _room.Show();
            }
        }
        foreach (InstanceBridge tmpBridge in bridges) {
            if (tmpBridge == null) { continue; }
            // A bridge hides when both of its end rooms are inactive, or when either end still has
            // status NULL.
            if ((!FindRoom(tmpBridge.fromRno).gameObject.activeInHierarchy && 
                !FindRoom(tmpBridge.toRno).gameObject.activeInHierarchy) ||
                FindRoom(tmpBridge.fromRno).status == InstanceRoom.RoomStatus.NULL ||
                FindRoom(tmpBridge.toRno).status == InstanceRoom.RoomStatus.NULL) {
                tmpBridge.Hide();
            } else {
                tmpBridge.Show();
            }
        }
        // Lighting pass: the room nearest the model and its GetLogicMap neighbours are lit, and
        // every other room is dimmed. A bridge is lit when either end is one of these rooms. For
        // example, with the model in 5 and neighbours [4,6], bridge 6->7 is lit and bridge 7->8 is
        // dimmed.
        int modelRno = GetModelRno();
        // If the model's room is not in the table, the lighting is left as it was.
        if (FindRoom(modelRno) == null) { return; }
        FindRoom(modelRno).LightOn();
        List<int> logicMap = InstanceM.GetLogicMap(modelRno);
        foreach (int rno in logicMap) {
            if (FindRoom(rno) == null) {
                Debug.LogError("房间"+rno+"不存在");
                continue;
            }
            FindRoom(rno).LightOn();
        }
        foreach (int rno in rooms.Keys) {
            if (rno == modelRno) { continue; }
            if (logicMap.Contains(rno)) { continue; }
            rooms[rno].LightOff();
        }
        foreach (InstanceBridge tmpBridge in bridges) {
            if (tmpBridge.fromRno == modelRno ||
                tmpBridge.toRno == modelRno || 
                logicMap.Contains(tmpBridge.fromRno) || 
                logicMap.Contains(tmpBridge.toRno)) {
                tmpBridge.LightOn();
            } else {
                tmpBridge.LightOff();
            }
        }
    }

    //--
    public static void Show() {
        // Show does nothing until a map exists. Stamping time makes forceUpdate redraw for the
        // next second. A player with LOTTERY status also gets the report.
        if (map != null) {
            time = Time.time;
            map.SetActive(true);
            instance.InitRoom();  // 防止声音的时序问题
            if (ME.user.status.CheckStatus("LOTTERY")) {
                ShowResult();
            }
        }
    }
    public static void Hide() {
        if (map != null) {
            map.SetActive(false);
        }
    }

    //--
    public static InstanceRoom FindRoom(int rno) {  // 若没有找到，返回null
        if (instance == null || !instance.rooms.ContainsKey(rno)) { return null; }
        return instance.rooms[rno];
    }
    public static Dictionary<int, InstanceRoom> FindRoom() {
        // Returns the live dictionary itself, so any changes a caller makes alter the map's state.
        if (instance == null) { return null; }
        return instance.rooms;
    }
    public static List<InstanceBridge> GetBridges() {  // 若没有找到，返回null
        if (instance == null) { return null; }
        return instance.bridges;
    }
    public static int GetModelRno() {
        // Starts from the server's current room. If the player's model exists, it picks the active
        // room whose arrest point is nearest the model, counting only points closer than 100
        // units. For example, distances of 3 to room 2 and 1.5 to room 4 give room 4; if no point
        // is within 100, the current room is returned.
        int retRno = AroundM.dbase.Query("current_room/rno", 0);
        if (CharModel.FindModel(ME.GetRid()) == null) {
            return retRno; 
        }
        Vector3 position = CharModel.FindModel(ME.GetRid()).transform.position;
        float tmpD = 100f;
        foreach (int rno in instance.rooms.Keys) {
            if (FindRoom(rno).gameObject.activeInHierarchy == false) {
                continue;
            }
            Vector3[] points = InstanceArrestPoint.GetPoints(rno);
            foreach (Vector3 point in points) {
                float dD = Vector3.Distance(position, point);
                if (dD < tmpD) {
                    retRno = rno;
                    tmpD = dD;
                }
            }
        }
        return retRno;
    }
    public static Vector3[] GetArrestPoints(int rno) {
        // Reads the points from the room's "驻点" child. An unknown room gives a single zero vector.
        InstanceRoom room = FindRoom(rno);
        if (room == null) { return new Vector3[] { Vector3.zero }; }
        GameObject _arr = U3DUtil.FindChild(room.gameObject, "驻点");
        InstanceArrestPoint playArr = _arr.GetComponent<InstanceArrestPoint>();
        return playArr.points;
    }
    /// <summary>
    /// Reads anchor points from the source room's "移动瞄点" child, selected by target room. An unknown
    /// source gives a single zero vector.
    /// </summary>
    public static Vector3[] GetAnchorPoints(int fromRno, int toRno) { InstanceRoom fromRoom = FindRoom(fromRno);
        if (fromRoom == null) { return new Vector3[] { Vector3.zero }; }
        GameObject _arr = U3DUtil.FindChild(fromRoom.gameObject, "移动瞄点");
        InstanceAnchorPoint playArr = _arr.GetComponent<InstanceAnchorPoint>();
        return playArr.GetPoints(toRno);
    }

    // 显示副本结算信息 -- 之所以为全屏界面是为了便于内核获得当前灯饰抽奖人
    public static void ShowResult() {
        InstanceM.isOnReporting = true;
        InstanceM.isMop = false;
        // Until the full-screen root exists, it retries every 0.3 seconds, and each retry sets
        // both flags again.
        if (FullScreenHardPoint.instance == null) {
            new Timer(null, 0.3f, new Task(delegate(object para, object[] list) {
                ShowResult();
            }));
            return;
        }
        FullScreenUICtr.Open("prefabs/instance/InstanceReport", delegate(GameObject prefab) {
            GameObject full = FullScreenHardPoint.instance.gameObject;
            // Skips the load when a report or raffle is already under the full-screen root, so
            // repeated calls do not stack reports.
            if (U3DUtil.FindChild(full, "InstanceReport") != null || U3DUtil.FindChild(full, "InstanceRaffle") != null) {
                return;
            }
            GameObject report = GameObjectLoader.Instantiate(prefab, full.transform);
            report.name = "InstanceReport";
            // Stops all current sounds before playing instance_bonus, which OnDestroy stops again
            // by type.
            SoundPlay.Stop();
            SoundPlay.Play(SoundPlay.GetSoundFile("instance_bonus"), false, true);  // 因为尘土tag临时让本背景音失效，故此处强行打开一次
        });
    }

    // -----
    private void InitRoom() {
        // Every number in OpenedList must already be in the room table. Marking them all ARRIVE
        // before any OpenRoom runs means the neighbour passes, which skip ARRIVE rooms, leave them
        // arrived.
        foreach (int rno in InstanceM.OpenedList) {
            rooms[rno].status = InstanceRoom.RoomStatus.ARRIVE;
        }
        foreach (int rno in InstanceM.OpenedList) {
            OpenRoom(rno);
        }
        _forceUpdate = true;
    }

    // 初始化现实地图
    private void InitRoomAndBridge(GameObject map) {
        // A nonzero reuse offset shifts the prefab's room numbers. For example, with reuse 100,
        // room child "3" becomes 103, anchor child "4_1" becomes "104_1", and bridge 3->4 becomes
        // 103->104.
        int currRno = AroundM.dbase.Query("current_room/rno", 0);
        int reuse = InstanceM.GetReuseID(currRno);

        // Children under "格子/格子元素" that carry an InstanceRoom become rooms. Every other child
        // becomes a bridge, and an InstanceBridge is added if it is missing.
        foreach (Transform child in U3DUtil.FindChild(map, "格子/格子元素").transform) {
            if (child.GetComponent<InstanceRoom>() != null) {
                if (reuse != 0) {
                    InstanceRoom _room = child.GetComponent<InstanceRoom>();
                    int rno = System.Convert.ToInt32(child.name) + reuse;
                    _room.name = rno.ToString();

                    // 以下为三个移动瞄点重新编号
                    GameObject _anchor = U3DUtil.FindChild(child.gameObject, "移动瞄点");
                    if (_anchor != null && _anchor.GetComponent<InstanceAnchorPoint>() != null) {
                        InstanceAnchorPoint _ap = _anchor.GetComponent<InstanceAnchorPoint>();
                        if (_ap.transform.childCount > 0) {
                            for (int i = 0; i < _ap.transform.childCount; i++) {
                                Transform trans = _ap.transform.GetChild(i);
                                if (trans != null) {
                                    // Anchor child names are "<rno>_<suffix>". Only the number is
                                    // shifted, which needs at least one "_", and CollectPoints
                                    // then rereads the renamed points.
                                    string[] ss = GameUtil.Explode(trans.name, "_");
                                    trans.name = string.Format("{0}_{1}", System.Convert.ToInt32(ss[0]) + reuse, ss[1]);
                                }
                            }
                            _ap.CollectPoints();
                        }
                    }
                }
                // The key comes from the name after renaming, so the child name must parse as an
                // integer. A repeated number overwrites the earlier entry.
                rooms[System.Convert.ToInt32(child.name)] = child.GetComponent<InstanceRoom>();
                child.GetComponent<InstanceRoom>().Init();
            } else {
                InstanceBridge tmpBridge = child.GetComponent<InstanceBridge>();
                if (tmpBridge == null) { tmpBridge = child.gameObject.AddComponent<InstanceBridge>(); }
                if (reuse != 0) {
                    tmpBridge.fromRno += reuse;
                    tmpBridge.toRno += reuse;
                    tmpBridge.name = string.Format("{0}->{1}", tmpBridge.fromRno, tmpBridge.toRno);
                }
                bridges.Add(tmpBridge);
            }
        }
        roomList = new List<InstanceRoom>(rooms.Values);
    }

    /// <summary>
    /// An unknown room is ignored. Otherwise the room becomes ARRIVE, and its logic-map neighbours
    /// become OPEN unless they are already ARRIVE. While the player's move controller is moving,
    /// the neighbour step waits in _DelayOpenRoom.
    /// </summary>
    private void OpenRoom(int rno) {
        if (!rooms.ContainsKey(rno)) { return; }
        rooms[rno].status = InstanceRoom.RoomStatus.ARRIVE;
        // 如果玩家正在往某个房间内移动时
        if (CharModel.FindModel(ME.GetRid()) != null && CharModel.FindModel(ME.GetRid()).transform.parent != null &&
            CharModel.FindModel(ME.GetRid()).transform.parent.GetComponent<ModelMoveCtr>() != null &&
            CharModel.FindModel(ME.GetRid()).transform.parent.GetComponent<ModelMoveCtr>().isMoving) {
            Coroutine.DispatchService(_DelayOpenRoom(rno), gameObject);
            return;
        }
        foreach (int _rno in InstanceM.GetLogicMap(rno)) {
            if (!rooms.ContainsKey(_rno)) { continue; }
            if (rooms[_rno].status == InstanceRoom.RoomStatus.ARRIVE) { continue; }
            rooms[_rno].status = InstanceRoom.RoomStatus.OPEN;
        }
        _forceUpdate = true;
    }
    private void OnRoomOpen(int rno) {
        if (instance == null || !bInit) { return; }
        OpenRoom(rno);
    }
    private IEnumerator _DelayOpenRoom(int rno) {
        // Waits each frame until the move controller stops or is destroyed. It then runs the same
        // neighbour pass as OpenRoom and requests a redraw.
        ModelMoveCtr m = CharModel.FindModel(ME.GetRid()).transform.parent.GetComponent<ModelMoveCtr>();
        while (m != null && m.isMoving) {
            yield return null;
        }
        foreach (int _rno in InstanceM.GetLogicMap(rno)) {
            if (!rooms.ContainsKey(_rno)) { continue; }
            if (rooms[_rno].status == InstanceRoom.RoomStatus.ARRIVE) { continue; }
            rooms[_rno].status = InstanceRoom.RoomStatus.OPEN;
        }
        _forceUpdate = true;
    }
}
