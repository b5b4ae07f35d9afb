/*
 * Places NPC models for the player's current room and keeps them in step with appear and disappear
 * events. Awake defers, through Scheduler.Call, subscribing to AroundM's events and starting two
 * coroutines on this gameObject. _LoadNpc waits for Map.bInit, loads every NPC already in the
 * room, then sets bInit. From then on, OnAppear and OnDisappear queue rids, and _Loop applies one
 * queued change of each kind per tick. LoadNpc may show a placeholder first, then swaps in the
 * downloaded prefab, and rank-room NPCs become textured statues through SwitchRankModel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using System;

public class NpcLoader:MonoBehaviour {
    /// <summary>
    /// Stays false until the initial room scan finishes, and OnAppear and OnDisappear drop every
    /// event until then.
    /// </summary>
    bool bInit = false;
    static ResourceCtr.DownLoadHook loadHook;
    void Awake() {
        Scheduler.Call(delegate() {
            AroundM.eventAppear += OnAppear;
            AroundM.eventDisappear += OnDisappear;
            Coroutine.DispatchService(_LoadNpc(), gameObject);
            Coroutine.DispatchService(_Loop(), gameObject);
        });
    }

    void Start() {
        ResourceCtr.DownLoad("prefabs/ui_PhoneNpcButton", delegate(UnityEngine.Object prefab) {
            GameObjectLoader.Instantiate(prefab as GameObject, GameObject.Find("/新界面").transform);
        });
    }
    IEnumerator _LoadNpc() {
        while (!Map.bInit) {
            yield return null;
        }
        // Copies the registry's values first, because the loop yields between NPCs while
        // Rid.objects may change.
        List<Property> ForList = new List<Property>(Rid.objects.Values);

        foreach (Property ob in ForList) {
            if (!(ob is NPC)) continue;
            NPC n = ob as NPC;
            // The player's room is reread for each NPC, defaulting to 0, and only NPCs whose
            // move.GetRoom() matches it are loaded.
            int rno = AroundM.dbase.Query("current_room/rno", 0);
            int n_rno = n.move.GetRoom();

            if (rno != n_rno)
                continue;

            LoadNpc(ob);

            // Loads are spaced 100 ms apart, and skipped objects cost no wait.
            yield return new WaitForMSeconds(100);
        }
        bInit = true;
    }
    IEnumerator _Loop() {
        yield return new WaitForMSeconds(2000);
        while (true) {
            // Waits frame by frame while the player's movement controller reports isMoving, so
            // models are never added or removed mid-move.
            if (CharModel.FindModel(Logic.ME.GetRid()) != null) {
                ModelMoveCtr m = CharModel.FindModel(Logic.ME.GetRid()).transform.parent.GetComponent<ModelMoveCtr>();
                while (m != null && m.isMoving)
                    yield return null;
            }

            // Each tick handles at most one removal and then one addition. The rid leaves the
            // queue before the work runs, so if an exception is swallowed, that entry is dropped
            // rather than retried.
            if (disappearQ.Count > 0) {
                try {
                    string rid = disappearQ[0];
                    disappearQ.RemoveAt(0);
                    GameObject npc = CharModel.FindModel(rid);
                    if (npc != null)
                        DestroyModel(npc);
                } catch {
                }
            }
            if (appearQ.Count > 0) {
                try {
                    string rid = appearQ[0];
                    appearQ.RemoveAt(0);
                    Logic.Property ob = Rid.FindObjectByRid(rid);
                    if (ob != null) {
                        LoadNpc(ob);
                    }
                } catch { }
            }
            yield return new WaitForMSeconds(100);
        }
    }
    void OnDestroy() {
        Scheduler.Call(delegate() {
            AroundM.eventAppear -= OnAppear;
            AroundM.eventDisappear -= OnDisappear;
        });
    }

    /// <summary>
    /// Queues of rids where the latest event wins: an appear followed by a disappear before _Loop
    /// runs leaves the rid only in disappearQ.
    /// </summary>
    List<String> appearQ = new List<string>();
    List<String> disappearQ = new List<string>();
    void OnAppear(Logic.Property property) {
        if (!bInit)
            return;
        if (!(property is NPC))
            return;
        string rid = property.GetRid();
        if (disappearQ.Contains(rid))
            disappearQ.Remove(rid);

        if (!appearQ.Contains(rid))
            appearQ.Add(rid);
    }

    void OnDisappear(Logic.Property property) {
        if (!bInit)
            return;
        if (!(property is NPC))
            return;
        string rid = property.GetRid();
        if (appearQ.Contains(rid))
            appearQ.Remove(rid);

        if (!disappearQ.Contains(rid))
            disappearQ.Add(rid);
    }

    /// <summary>
    /// Returns at once if a model for this rid already exists, so the scan and the queue together
    /// create at most one model per rid.
    /// </summary>
    void LoadNpc(Logic.Property property) {
        string rid = property.GetRid();
        string key = ModelM.GetModelByClassID(property.GetClassID());

        if (CharModel.FindModel(rid) != null) {
            return;
        }

        GameObject tempModel = null, tNpc = null;

        // Without the full client, a built-in placeholder is created at once, hidden when memSize
        // is below 900 or, in gappMode, when the NPC's room counts as sensitive.
        if (!GameSetting.FullClient) {
            tempModel = BuiltinResourceM.Get("temp_model") as GameObject;
            tNpc = NpcGO.Create(rid, this.transform, tempModel).gameObject;
            if (PhoneCache.memSize < 900)
                tNpc.SetActive(false);
            if (OptionM.gappMode) {
                if (NpcM.IsSensitiveNpc(property.Query<int>("rno")))
                    tNpc.SetActive(false);
            }
        }

        // The real prefab is requested only when memSize exceeds 900; otherwise any placeholder
        // stays as the NPC's only model.
        if (PhoneCache.memSize > 900)
        PhoneTool.LoadModel(key, delegate(UnityEngine.Object prefab) {
            // The load callback can run much later, so it first checks that the object is still
            // registered.
            if (Logic.Rid.FindObjectByRid(rid) == null)
                return;

            //有可能已经删除
            if (this == null)
                return;

            // Unity's == null is also true for a destroyed object, so this stops when the
            // placeholder was removed in the meantime, for example by a disappear.
            if (tNpc == null && GameSetting.FullClient == false)
                return;

            if (tNpc != null)
                DestroyModel(tNpc);


            GameObject npc = NpcGO.Create(rid, this.transform, prefab as GameObject).gameObject;
            // The yaw is 45 * direction - 90, so direction 2 gives 0° and direction 4 gives 90°.
            npc.transform.localEulerAngles = new Vector3(0, 45 * property.Query<int>("direction") - 90, 0);
            Property ob = Rid.FindObjectByRid(rid);
            if (ob.QueryAttrib("rno") == 70011)
            {
                SwitchRankModel(npc, ob.QueryAttrib("class_id"));
            }
            if (OptionM.gappMode)
            {
                if (NpcM.IsSensitiveNpc(property.Query<int>("rno")))
                    npc.SetActive(false);
            }

        });
    }

    /// <summary>
    /// Destroys the parent object when there is one, taking the model with it; otherwise it
    /// destroys the model alone.
    /// </summary>
    void DestroyModel(GameObject npc) {
        if (npc.transform.parent != null) {
            DestroyImmediate(npc.transform.parent.gameObject);
        } else {
            DestroyImmediate(npc);
        }
    }

    /// <summary>
    /// The user's user_god_info style, default 0, picks a rank_npc_model row. That row supplies the
    /// collider size and centre, the shadow offset, and the statue texture and transform. The body
    /// child's name comes from the chain class_id → model_id → body, and the method returns early
    /// if the row or the name is missing.
    /// </summary>
    void SwitchRankModel(GameObject ob,int classID) {
        BoxCollider bc = ob.GetComponent<BoxCollider>();
        int style = 0;
        var ud = ME.user.Query("user_god_info");
        if (ud != null && ud.AsMapping["style"] != null)
        {
            style = ud.AsMapping["style"].AsInt;
        }
        IRow ir = GameConfig_rank_npc_model.instance.FindByKey("style", style);
        if (ir == null)
        {
            return;
        }
        if (bc != null)
        {
            bc.size = new Vector3(ToFloat(ir, "box_size_x"), ToFloat(ir, "box_size_y"), ToFloat(ir, "box_size_z"));
            bc.center = new Vector3(ToFloat(ir, "box_pos_x"), ToFloat(ir, "box_pos_y"), ToFloat(ir, "box_pos_z"));
        }

        string model = string.Empty;
        IRow objectModelRow = GameConfig_object_model.instance.FindByKey("class_id", classID);
        if (objectModelRow != null)
        {
            int model_id = objectModelRow.Query<int>("model_id");
            IRow modelRow = GameConfig_model.instance.FindByKey("model_id", model_id);
            if (modelRow!=null)
            {
                model = modelRow.Query<string>("body");
            }
        }
        if (string.IsNullOrEmpty(model))
        {
            return;
        }
        GameObject body = U3DUtil.FindChild(ob, model);
        GameObject shadow = U3DUtil.FindChild(ob, "ep_shadow(Clone)");
        if (shadow != null)
        {
            shadow.transform.localPosition = new Vector3(ToFloat(ir, "shadow_x"), ToFloat(ir, "shadow_y"), ToFloat(ir, "shadow_z"));
        }
        if (body != null)
        {
            if (body.GetComponent<SkinnedMeshRenderer>() != null)
            {
                // The skinned mesh renderer gives way to a flat UITexture. It stays transparent
                // until the high-priority texture download finishes and sets alpha to 1.
                DestroyImmediate(body.GetComponent<SkinnedMeshRenderer>());
            }
            UITexture statue = body.AddComponent<UITexture>();
            statue.alpha = 0;
            statue.shader = Shader.Find("Unlit/Transparent Colored");
            string tName = ir.Query<string>("name");
            ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + tName, (UnityEngine.Object o) =>
            {
                statue.mainTexture = o as Texture;
                if (statue != null)
                {
                    statue.transform.localPosition = new Vector3(ToFloat(ir, "pos_x"), ToFloat(ir, "pos_y"), ToFloat(ir, "pos_z"));
                    statue.transform.localScale = new Vector3(ToFloat(ir, "size_x"), ToFloat(ir, "size_y"), 1);
                    // Rotates 90° about local X and then 138° about local Y to stand the quad
                    // upright at the display angle.
                    statue.transform.Rotate(new Vector3(90, 0, 0), Space.Self);
                    statue.transform.Rotate(new Vector3(0, 138, 0), Space.Self);
                }
                statue.alpha = 1;

            },null, ResourceCtr.PRIORITY.HIGHT);

        }
    }

    /// <summary>
    /// Reads a config field as integer thousandths. An empty value gives 0, and any '-' strips
    /// every dash and negates the result, so "-1500" gives -1.5 and "250" gives 0.25. Text that is
    /// not an integer makes Convert.ToInt32 throw a FormatException.
    /// </summary>
    private float ToFloat(IRow ir,string f)
    {
        string tStr = ir.Query<string>(f);
        if (string.IsNullOrEmpty(tStr))
        {
            return 0.0f;
        }
        bool positive = false;
        if (tStr.IndexOf('-') > -1)
        {
            positive = true;
            tStr = tStr.Replace("-", string.Empty);
        }
        int tInt = Convert.ToInt32(tStr);
        return tInt * (positive ? -1f / 1000 : 1f / 1000);
    }
}
