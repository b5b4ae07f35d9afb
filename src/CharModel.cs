/*
 * Builds character models from a game Property and keeps a static registry that maps each rid to
 * its model; MonsterGO and NpcGO build on it. CreateModel instantiates the prefab, then applies
 * default equipment, gold-band handling, carried items, shadow, position, collider, extra
 * components and scale, in that order. The model is registered before it is scaled. Entries leave
 * the registry through Clear, or through OnDestroy of the CharModel component on the model object.
 * Destroy(rid) only destroys the object and leaves that removal to OnDestroy.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Logic;
using Logic.LPC;

public class CharModel : MonoBehaviour {
    public string rid;
    public int modelID;

    /// <summary>
    /// Shared by every subclass. Writing a rid that already has an entry replaces the old model in
    /// the registry without destroying it.
    /// </summary>
    protected static Dictionary<string, GameObject> ridModels = new Dictionary<string, GameObject>();

    /// <summary>
    /// Unity destroys the objects later, so any OnDestroy callbacks run after the dictionary is
    /// already empty and find nothing to remove.
    /// </summary>
    public static void Clear() {
        foreach(var model in ridModels.Values) {
            GameObject.Destroy(model);
        }
        ridModels.Clear();
    }

    public static GameObject FindModel(string rid) {
        // A Dictionary lookup with a null key throws, so a null rid is answered with null before
        // the lookup. On a miss, TryGetValue leaves ob null.
        if(rid == null) {
            return null;
        }
        GameObject ob;
        ridModels.TryGetValue(rid, out ob);
        return ob;
    }

    public static void Destroy(string rid) {
        GameObject ob = FindModel(rid);
        if(ob == null) {
            return;
        }
        GameObject.Destroy(ob);
    }

    /// <summary>
    /// modelID is passed by ref so the caller receives the resolved id; -1 for modelID or classID
    /// means look it up from the property. Returns null only when property is null.
    /// </summary>
    protected static GameObject CreateModel(Property property, GameObject prefab, Transform parent, int classID, ref int modelID) {
        if(property == null) {
            return null;
        }

        if(modelID == -1) {
            modelID = ModelM.GetModelID(property.GetRid());
        }
        if(classID == -1) {
            classID = property.GetClassID();
        }


        GameObject ob = GameObjectLoader.InstantiateLayer(prefab, parent);


        // God mode applies when the configured rid matches this property, or, for a user property
        // only, when the configured name matches.
        bool isGodMode = false;
        var userGodMode = Logic.ME.user.Query<LPCValue>("user_god_info");
        bool isUser = PropertyM.IsUser(property);
        string name = property.GetName();
        if (userGodMode != null && userGodMode.IsMapping)
        {
            if(userGodMode.AsMapping["rid"] != null && property.GetRid() == userGodMode.AsMapping["rid"].AsString)
            {
                isGodMode = true;
            }
            else if (isUser && userGodMode.AsMapping["name"] != null && name == userGodMode.AsMapping["name"].AsString)
            {
                isGodMode = true;
            }
            
        }
        // Prefabs named "temp_model" skip the default equipment.
        if ("temp_model" != prefab.name) {
            ModelM.SetupDefaultEquip(ob, ModelM.GetModelInfo(classID, modelID), isGodMode);
        }

        //金色发带专用处理逻辑
        if (isGodMode)
        {
            GoldSpecialDeal(ob, classID);
        }
        

        //装备武器等物品的展示
        Dictionary<string, Property> baggage = (property as Container).baggage.GetPageCarry(0);
        // Only items on page 0 of the carried baggage are equipped on the model.
        foreach(var item in baggage.Values) {
            EquipModelM.Equip(item.Query<int>("class_id"), ob);
        }

        //设置名字
        ob.name = string.Format("{0}({1})", property.GetName(), property.GetRid());

        //添加阴影
        if(!property.status.CheckStatus("COMBAT")) {
            // The shadow arrives asynchronously, so the callback first checks that the model has
            // not been destroyed in the meantime.
            ResourceCtr.DownLoad("EffectPrefabs/ep_shadow", (shadow) => {
                if(ob != null) {
                    GameObject shadowOb = GameObjectLoader.InstantiateLayer(shadow as GameObject, ob.transform);
                    Color color = shadowOb.renderer.material.color;
                    shadowOb.renderer.material.color = color;
                }
            }, null, ResourceCtr.PRIORITY.LOW);
        }

        if(!property.status.CheckStatus("COMBAT")) {
            SetPos(property, ob, parent);
        }

        // A box collider is fitted only outside combat and only for non-User properties. Every
        // other case removes any existing collider.
        if(!property.status.CheckStatus("COMBAT") && !(property is User)) {
            //需要碰撞的战斗模式下不设置碰撞体
            SetBoxCollider(ob);
        }else {
            RemoveBoxCollider(ob);
        }

		if(property.status.CheckStatus("COMBAT")){
        	ob.AddComponent<AnimationController>();
        	ob.AddComponent<TrailAniCtr>();
		}
        ob.AddComponent<ReciduShader>();

        // Registered before scaling, so the registry holds the model even if a later step fails.
        ridModels[property.GetRid()] = ob;

        if(ME.isInGame && ME.user.status.CheckStatus("COMBAT")) {
            //添加模型的卡顿类型
            ModelPreLoader.AddModel(modelID);
        }

        // The scale uses property.GetClassID(), not the classID resolved above. Worked example:
        // GetScale returns 1.5 and the player is out of combat, so the final scale is 1.5 × 0.8 =
        // 1.2 times the prefab scale.
        ob.transform.localScale *= ModelM.GetScale(property.GetClassID(), modelID);
        if(!ME.user.status.CheckStatus("COMBAT")) {
            ob.transform.localScale *= 0.8f;
        }

        return ob;
    }

    protected static void GoldSpecialDeal(GameObject ob, int classID)
    {
        SwitchTextrue(ob, classID);
        AddGoldLight(ob);
    }

    protected static void AddGoldLight(GameObject ob)
    {
        if (ob != null)
        {
            GameObject effectPos = U3DUtil.FindChildDeep(ob, "EffectPos");
            if (effectPos != null)
            {
                EffectHintTool.Get(effectPos).AttachEffect("EffectPrefabs/ep_ef_band_002", effectPos.transform, new Vector3(0, 0, 20));
            }
        }
    }

    /// <summary>
    /// Each entry of the comma-separated body_texture gets a G suffix before the body is
    /// re-dressed. For example, "a, b" becomes "aG, bG" after formatting, then "aG" and "bG" after
    /// Trim, and is joined back as "aG,bG".
    /// </summary>
    protected static void SwitchTextrue(GameObject ob, int classID)
    {
        IRow modelRow = ModelM.GetModelInfo(ModelM.GetModelID(classID));
        if (modelRow == null)
        {
            return;
        }
        string bodyTexture = modelRow.Query<string>("body_texture");
        if (!string.IsNullOrEmpty(bodyTexture))
        {
            string body = modelRow.Query<string>("body");
            GameObject bodyOb = U3DUtil.FindChild(ob, body);
            if(bodyOb != null)
            {
                SkinnedMeshRenderer render = bodyOb.GetComponent<SkinnedMeshRenderer>();
                if (render != null)
                {
                    //先清空数据才加载新的，不然会出现金色加载安徽色无法显示的问题
                    if (render.materials != null && render.materials.Length > 0)
                    {
                        for (int i = 0; i < render.materials.Length; i++)
                        {
                            render.materials[i].mainTexture = null;
                        }
                    }
                    
                    string[] textures = bodyTexture.Split(new char[] { ',' });
                    for (int i = 0; i < textures.Length; i++)
                    {
                        textures[i] = string.Format("{0}G", textures[i]).Trim();
                    }
                    bodyTexture = GameUtil.Implode(textures, ",");
                    EquipModelM.EquipClothes(body, bodyTexture, ob);
                }
            }
        }
    }

    /// <summary>
    /// The collider sits at half the bounds height above the pivot. For example, a bounds height of
    /// 2 gives a center y of 1. If a BoxCollider is already present, it is left unchanged.
    /// </summary>
    protected static void SetBoxCollider(GameObject ob) {
        if(ob.GetComponent<BoxCollider>() == null) {
            Bounds bound = GetBounds(ob);

            BoxCollider boxCollider = ob.AddComponent<BoxCollider>();
            boxCollider.center = new Vector3(0, bound.size.y / 2, 0);
            boxCollider.size = bound.size;
        }
    }

    private static void RemoveBoxCollider(GameObject ob) {
        BoxCollider boxCollider = ob.GetComponent<BoxCollider>();
        if(boxCollider != null) {
            Destroy(boxCollider);
        }
    }

    protected static void SetPos(Property property, GameObject ob, Transform parent) {
        // In a city, the "x-y-z" position string is used. The exception is when NewBie.Step is 430
        // and the property is the player's own character; then the fixed string below is used
        // instead.
        if(RoomM.IsInCity()) {
            if(NewBie.Step != 430 || property.GetRid() != ME.GetRid()) {
                ob.transform.position = CalcCityPosition(property.move.GetPos(), parent);
            } else {
                ob.transform.position = CalcCityPosition("30-27-0", parent);
            }
        } else {
            if(property is User) {
                ob.transform.position = CalcInstancePosition(parent);
            } else {
                ob.transform.position = CalcInstancePosition(property.move.GetPos(), property.Query<int>("rno"), parent);
            }
        }
    }

    /// <summary>
    /// Splits on '-' and uses only the first two fields. For example, "30-27-0" becomes
    /// LogicPos(30, 27). Fewer than two fields, or non-numeric fields, throw. parent is not used.
    /// </summary>
    public static Vector3 CalcCityPosition(string pos, Transform parent) {
        string[] posArray = pos.Split("-".ToCharArray());
        return Terrain.TerrainToWorldPos(new LogicPos(Convert.ToInt32(posArray[0]), Convert.ToInt32(posArray[1])));
    }

    /// <summary>
    /// The two listed room numbers use the newbie position plus its offset. A task instance uses
    /// its initial position. Any other room takes the first arrest point of the current room.
    /// </summary>
    public static Vector3 CalcInstancePosition(Transform parent) {
        int rno = AroundM.dbase.Query<int>("current_room/rno");
        if(rno == 710000 || rno == 720000) {
            rno = NewBie.GetMyPos();
            return TaskInstanceArrestPoint.GetPoints(rno)[0] + NewBie.GetMyPosOffset();
        }

        if(TaskInstanceM.IsInTaskInstance()) {
            return TaskInstanceMap.GetInitModelPos();
        }

        Vector3[] positions = InstanceArrestPoint.GetPoints(rno);
        return positions[0];
    }

    /// <summary>
    /// Picks the first arrest point of the given room, from the task-instance table when one is
    /// active. pos and parent are not used.
    /// </summary>
    protected static Vector3 CalcInstancePosition(string pos, int rno, Transform parent) {
        if(TaskInstanceM.IsInTaskInstance()) {
            return TaskInstanceArrestPoint.GetPoints(rno)[0];
        }

        return InstanceArrestPoint.GetPoints(rno)[0];
    }

    /// <summary>
    /// When the object's own MeshRenderer is missing or has zero x extent, the bounds start as a
    /// zero-size box at the object's position. They then grow around each direct child's
    /// MeshRenderer, or, for a child without one, around that child's bounds computed recursively.
    /// </summary>
    private static Bounds GetBounds(GameObject ob) {
        Bounds bounds = GetRenderBounds(ob);
        if(bounds.extents.x == 0) {
            bounds = new Bounds(ob.transform.position, Vector3.zero);
            foreach(Transform tf in ob.transform) {
                MeshRenderer r = tf.GetComponent<MeshRenderer>();
                if(r) {
                    bounds.Encapsulate(r.bounds);
                } else {
                    bounds.Encapsulate(GetBounds(tf.gameObject));
                }
            }
        }
        return bounds;
    }

    private static Bounds GetRenderBounds(GameObject ob) {
        Bounds bounds = new Bounds(Vector3.zero, Vector3.zero);
        MeshRenderer meshRenderer = ob.GetComponent<MeshRenderer>();
        if(meshRenderer != null) {
            return meshRenderer.bounds;
        }
        return bounds;
    }

    /// <summary>
    /// Deferred through Scheduler. The entry is removed only if the registry still points at this
    /// object, so a newer model registered under the same rid is kept.
    /// </summary>
    void OnDestroy() {
        Scheduler.Call(() => {
            GameObject ob = FindModel(rid);
            if(ob == null || ob != gameObject) {
                return;
            }
            ridModels.Remove(rid);
        });
    }
}
