/*
 * Represents one room of an instance map. In the editor it measures its child textures and sprites
 * into the box x, y, W, H. At runtime it shows, hides, lights and greys the room and turns clicks
 * into player movement. A status change sets playAni, which decides whether the next Show plays
 * the drop animation of the child InstanceRoomAni pieces; while that runs, bPlaying blocks
 * movement and hides the monster NPC and guide effect. UpdateEffect and UpdateMonster load the
 * transport effect, flag and monster NPC asynchronously and check the room again in each callback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Logic;

[ExecuteInEditMode]
public class InstanceRoom : MonoBehaviour 
{
	/// <summary>
	/// The room's bounding box in world units, written only by the edit-mode Update: x and y are
	/// the minimum corner, W and H the size; CheckActive reads them.
	/// </summary>
	public float x;
	public float y;
	public float W;
	public float H;

    /// <summary>
    /// When true, Start attaches the transport light effect, and the status setter and UpdateEffect
    /// skip the drop animation and the flag.
    /// </summary>
    public bool isExist = false;

    public bool debug = false;

    public enum RoomStatus
    {
        NEW_LAND,
        OPEN,
        ARRIVE,
        CLOSE,
        NULL
    }

    /// <summary>
    /// Time.time of the last change to ARRIVE; UpdateEffect destroys the flag once more than 4
    /// seconds have passed since then.
    /// </summary>
    private float arriveTime = 0;

    /// <summary>
    /// True from the start of a drop animation launched by Show until its completion callback, so
    /// the status setter cannot arm another one meanwhile.
    /// </summary>
    private bool bShown = false;

    public GameObject mask;

    private Vector3[] arrestPoints;

    public Vector3[] ArrestPoints { get { return arrestPoints; } set { arrestPoints = value; } }
    private RoomStatus _status = RoomStatus.NEW_LAND;
    public RoomStatus status
    {
        get { return _status; }
        set
        {
            if (_status == value)
            {
                return;
            }
            // The animation is armed only when status goes from NEW_LAND to OPEN, no animation is
            // showing, the room is adjacent to the player's current room, it is not pre-existing,
            // and more than one second has passed since InstanceMap.time; any other change disarms
            // it.
            if (status == RoomStatus.NEW_LAND && value == RoomStatus.OPEN && bShown == false && Logic.InstanceM.IsAdjacent(rno, AroundM.dbase.Query("current_room/rno", 0)) && isExist == false && Time.time - InstanceMap.time > 1)
            {
                playAni = true;
            }
            else
            {
                playAni = false;
            }
            _status = value;
            if (status == RoomStatus.ARRIVE)
            {
                arriveTime = Time.time;
            }
        }
    }
    /// <summary>
    /// Read by Show and cleared by Hide and at the end of _DropAni.
    /// </summary>
    private bool playAni = false;

    private bool _bPlaying = false;
    public bool bPlaying
    {
        get
        {
            // Reports false while the room object is inactive, so a hidden room never blocks
            // clicks even if the flag was left set.
            return _bPlaying && gameObject.activeInHierarchy;
        }
        set
        {
            _bPlaying = value;
        }
    }

    private int _rno = -1;
    public int rno
    {
        get
        {
            // The room number is parsed once from the GameObject name, so the name must be an
            // integer string; -1 means not read yet.
            if (_rno == -1)
            {
                _rno = Convert.ToInt32(this.name);
            }
            return _rno;
        }
    }

    private GameObject transportEffect = null;//传送NPC

    private GameObject flag = null;//驻点

    public GameObject monsterNpc = null;//怪物npc

    /// <summary>
    /// Filled by the scheduled callback in Awake; HadDownload and PreDownload walk this array.
    /// </summary>
    private InstanceTextureLoader[] textures;

    /// <summary>
    /// Sends a click point to InstanceUserMoveController unless the drop animation is playing, or
    /// the room is type 5 with no active monster NPC and has not reached ARRIVE.
    /// </summary>
    public void MoveTo(Vector3 pos, bool bCombat)
    {
        if (bPlaying)
        { 
            // 当前正在播放“副本层 -> 驻点层”
            // 尴尬的是，此时副本驻点还是隐藏；而角色都显示了出来
            // 因此，当再点击，就会玩家模型分离，正在播放传送特效，角色站在新开驻点上面
            // so return。
            return;
        }
        if (monsterNpc == null || !monsterNpc.activeInHierarchy)
        {
            // 正常副本（非三期副本）：怪物出现之前不可达
            if (status != InstanceRoom.RoomStatus.ARRIVE && InstanceM.GetRoomType(rno) == 5)
            {
                return;
            }
        }
        InstanceUserMoveController.MoveTo(this.rno, pos, bCombat);
    }

    void Awake()
    {
        // Deferred through Scheduler. Each CButton under the room moves the player to the UI
        // camera's last hit point, with z set to 0, and its hover toggles the hover effect and
        // bHover.
        Scheduler.Call(delegate()
        {
            foreach (CButton button in U3DUtil.GetComponentsInChildren<CButton>(gameObject))
            {
                button.ClickHandler += delegate(GameObject sender) {
                    Vector3 pos = UICamera.lastHit.point;
                    pos.z = 0;
                    MoveTo(pos, false);
                };
                button.HoverHandler += delegate(GameObject sender, bool selected)
                {
                    bHover = selected;
                    if (bHover == true)
                    {
                        ShowHoverEffect();
                    }
                    else
                    {
                        HideHoverEffect();
                    }
                };
            }
            textures = U3DUtil.GetComponentsInChildren<InstanceTextureLoader>(gameObject);
        });
    }

    void Start()
    {
        Scheduler.Call(delegate()
        {
            //新开房间播放光效
            if (isExist)
            {
                ResourceCtr.DownLoad("EffectPrefabs/ef_map_001", delegate(UnityEngine.Object prefab)
                {
                    // Unity's overloaded == null makes the callback do nothing if the room was
                    // destroyed before the download finished.
                    if (this == null)
                    {
                        return;
                    }
                    GameObject effect = GameObjectLoader.Instantiate(prefab as GameObject, U3DUtil.FindChild(this.gameObject, "传送光效挂载点").transform);
                    ModelM.SetGameObjectLayer(effect, LayerMask.NameToLayer("Player"));
                    // The mount point, not the effect itself, is moved to the room's first arrest
                    // point, turned 180 degrees about Y and scaled by 102.4.
                    effect.transform.parent.position = InstanceArrestPoint.GetPoints(rno)[0];
                    effect.transform.parent.localEulerAngles = new Vector3(0, 180, 0);
                    effect.transform.parent.localScale = new Vector3(102.4f, 102.4f, 102.4f);
                });
            }
        });
    }

    /// 
    /// 将编辑模式下的纹理大小转化为实际的包围大小
    /// 
    void Update()
    {
        // Runs only in the editor outside play mode, so the bounds are recomputed each editor
        // frame and never at runtime.
        if (Application.isPlaying)
        {
            return;
        }

        Scheduler.Call(delegate()
        {
            // firstPass records whether a first box has seeded the bounds; with no textures or
            // sprites all edges stay 0, giving W = H = 0 at the origin.
            int firstPass = 0;
            float left = 0;
            float top = 0;
            float right = 0;
            float bottom = 0;

            foreach (InstanceTextureLoader texture in U3DUtil.GetComponentsInChildren<InstanceTextureLoader>(this.gameObject))
            {
                // Texture x and y are centres, so half the size is subtracted: x = 100 with w = 40
                // spans 80 to 120.
                float x = texture.x - texture.w / 2;
                float y = texture.y - texture.h / 2;
                float width = texture.w;
                float height = texture.h;
                if (firstPass == 0)
                {
                    left = x;
                    right = x + width;
                    top = y;
                    bottom = y + height;
                    firstPass++;
                }
                else
                {
                    left = (x < left) ? x : left;
                    top = (y < top) ? y : top;
                    right = (x + width > right) ? x + width : right;
                    bottom = (y + height > bottom) ? y + height : bottom;
                }
            }

            foreach (UISprite sprite in U3DUtil.GetComponentsInChildren<UISprite>(this.gameObject))
            {
                // Sprites use their world position as centre and their lossyScale as size, so both
                // kinds of children feed one merged box.
                float width = sprite.transform.lossyScale.x;
                float height = sprite.transform.lossyScale.y;
                float x = sprite.transform.position.x - width / 2;
                float y = sprite.transform.position.y - height / 2;
                if (firstPass == 0)
                {
                    left = x;
                    right = x + width;
                    top = y;
                    bottom = y + height;
                    firstPass++;
                }
                else
                {
                    left = (x < left) ? x : left;
                    top = (y < top) ? y : top;
                    right = (x + width > right) ? x + width : right;
                    bottom = (y + height > bottom) ? y + height : bottom;
                }
            }

            // Example: a texture spanning 80 to 120 and a sprite spanning 110 to 150 on x give x =
            // 80 and W = 70.
            this.x = left;
            this.y = top;
            W = right - left;
            H = bottom - top;

            if (debug)
            {
                Debug.DrawLine(new Vector3(left, top, 0), new Vector3(left, bottom, 0), Color.gray);
                Debug.DrawLine(new Vector3(left, bottom, 0), new Vector3(right, bottom, 0), Color.gray);
                Debug.DrawLine(new Vector3(right, bottom, 0), new Vector3(right, top, 0), Color.gray);
                Debug.DrawLine(new Vector3(right, top, 0), new Vector3(left, top, 0), Color.gray);
            }

            // Each child collider gets a CButton, which Awake later finds and wires for click and
            // hover.
            foreach (Collider collider in U3DUtil.GetComponentsInChildren<Collider>(this.gameObject))
            {
                if (collider.GetComponent<CButton>() == null)
                {
                    collider.gameObject.AddComponent<CButton>();
                }
            }

            // DestroyImmediate is used because Destroy is not allowed in edit mode; anything under
            // the mount point is removed from the saved scene.
            foreach (Transform child in U3DUtil.FindChild(this.gameObject, "传送光效挂载点").transform)
            {
                DestroyImmediate(child.gameObject);
            }
        });
    }

    /// <summary>
    /// Finds the mask element with the same name as the room under the map's mask hierarchy, then
    /// hides both; Show later reactivates that mask.
    /// </summary>
    public void Init()
    {
        mask = GameObject.Find("Map/格子遮罩(整体)/格子元素/" + this.name);
        Hide();
    }

    /// <summary>
    /// Tests whether the room's box overlaps a view rectangle around center that is 768 units tall
    /// times the root y scale, with width from the screen aspect. Example: root scale 1 on a
    /// 1024x768 screen gives halfW = 512 and halfH = 384. NEW_LAND rooms return false.
    /// </summary>
    public bool CheckActive(Vector3 center)
    {
        float halfW = transform.root.localScale.x * 768 * Screen.width / Screen.height / 2;  //四比三的屏幕x轴偏移处理
        float halfH = 768 * transform.root.localScale.y / 2;
        if (this.status == RoomStatus.NEW_LAND)
        {
            return false;
        }
        if (x + W < center.x - halfW || x > center.x + halfW)
        {
            return false;
        }
        if (y + H < center.y - halfH || y > center.y + halfH)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The two update calls run even for an already active room, so calling Show again refreshes
    /// the flag, effect and NPC; the rest runs only when activating.
    /// </summary>
    public void Show()
    {
        UpdateEffect();
        UpdateMonster();
        if (gameObject.activeInHierarchy)
        {
            return;
        }
        gameObject.SetActive(true);
        GetComponentInChildren<InstanceEffectEditor>().Show();
        // The mask is activated only if it was hidden, and its textures and animation pieces are
        // reset with it.
        if (mask != null && !mask.activeInHierarchy)
        {
            mask.SetActive(true);
            foreach (InstanceTextureLoader texture in U3DUtil.GetComponentsInChildren<InstanceTextureLoader>(mask))
            {
                texture.Show();
            }
            foreach (InstanceRoomAni room_ani in U3DUtil.GetComponentsInChildren<InstanceRoomAni>(mask))
            {
                room_ani.ResetPos();
            }
        }

        foreach (InstanceTextureLoader texture in U3DUtil.GetComponentsInChildren<InstanceTextureLoader>(gameObject))
        {
            texture.Show();
        }
        foreach (InstanceRoomAni room_ani in U3DUtil.GetComponentsInChildren<InstanceRoomAni>(gameObject))
        {
            room_ani.ResetPos();
        }

        // If armed, the drop animation runs and bShown stays true until it ends; otherwise the
        // helpers run again now that the room is active, since their callbacks ignore inactive
        // rooms.
        if (playAni)
        {
            bShown = true;
            Coroutine.DispatchService(_DropAni(), this.gameObject, () =>
            {
                bShown = false;
            });
        }
        else
        {
            UpdateEffect();
            UpdateMonster();
        }
    }

    /// <summary>
    /// Init offsets every piece, Play starts them all, and the loop waits until each reports not
    /// playing. The finally block clears the flags and refreshes effect and monster, which shows
    /// the NPC that was hidden while bPlaying.
    /// </summary>
    private IEnumerator _DropAni()
    {
        bPlaying = true;
        try
        {
            foreach (InstanceRoomAni room_ani in U3DUtil.GetComponentsInChildren<InstanceRoomAni>(gameObject))
            {
                room_ani.Init();
            }

            foreach (InstanceRoomAni room_ani in U3DUtil.GetComponentsInChildren<InstanceRoomAni>(gameObject))
            {
                room_ani.Play();
            }

            foreach (InstanceRoomAni room_ani in U3DUtil.GetComponentsInChildren<InstanceRoomAni>(gameObject))
            {
                while (room_ani.isPlaying)
                {
                    yield return null;
                }
            }
        }
        finally
        {
            playAni = false;
            bPlaying = false;
            UpdateEffect();
            UpdateMonster();
        }
    }

    /// <summary>
    /// The flag is destroyed rather than hidden, so UpdateEffect builds it again on the next Show;
    /// the monster NPC is only deactivated and kept.
    /// </summary>
    public void Hide()
    {
        bPlaying = false;
        playAni = false;
        gameObject.SetActive(false);
        if (effectOb != null)
        {
            effectOb.SetActive(false);
        }
        if (mask != null)
        {
            mask.SetActive(false);
        }

        if (flag != null)
        {
            Destroy(flag);
        }

        if (monsterNpc != null)
        {
            monsterNpc.SetActive(false);
        }
    }

    public void LightOn()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        InstanceGrayCtr.StopGray(this.gameObject);
        if (monsterNpc != null)
        {
            InstanceGrayCtr.StopGray(monsterNpc);
        }
    }

    /// <summary>
    /// A hovered room is not greyed, so it stays lit while the pointer rests on it; ShowHoverEffect
    /// calls LightOn.
    /// </summary>
    public void LightOff()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        if (bHover)
        {
            return;
        }
        InstanceGrayCtr.StartGray(this.gameObject);
        if (monsterNpc != null)
        {
            InstanceGrayCtr.StartGray(monsterNpc);
        }
    }

    /// <summary>
    /// Returns true when each texture already has an image or its path is in the ResourceM cache;
    /// an empty array returns true.
    /// </summary>
    public bool HadDownload()
    {
        foreach (InstanceTextureLoader texture in textures)
        {
            if (texture.GetComponent<UITexture>().mainTexture == null && !ResourceM.IsCached(texture.path))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Starts texture loads through ShowLow and preloads each bridge whose fromRno is this room.
    /// </summary>
    public void PreDownload()
    {
        App.log.Trace("InstanceRoom.cs", "预加载副本房间{0}资源", rno);
        foreach (InstanceTextureLoader texture in textures)
        {
            texture.ShowLow();
        }
        foreach (InstanceBridge bridge in InstanceMap.GetBridges())
        {
            if (bridge.fromRno == this.rno)
            {
                bridge.PreDownload();
            }
        }
    }

    /// <summary>
    /// Type 3 rooms get a transport effect. OPEN rooms that are not type 3 or 5 and not
    /// pre-existing get a flag. A flag outside OPEN plays its disappear. A flag older than 4
    /// seconds in ARRIVE is destroyed.
    /// </summary>
    private void UpdateEffect()
    {
        int type = InstanceM.GetRoomType(rno);
        if (transportEffect == null && type == 3)
        {
            // 传送npc
            ResourceCtr.DownLoad("EffectPrefabs/ef_map_001", delegate(UnityEngine.Object prefab)
            {
                // Checked again after the download, because the room may have been destroyed or
                // hidden, or an earlier request may already have made the effect.
                if (this == null || !gameObject.activeInHierarchy || this.transportEffect != null)
                {
                    return;
                }
                this.transportEffect = GameObjectLoader.Instantiate(prefab as GameObject, U3DUtil.FindChild(this.gameObject, "传送光效挂载点").transform);
                ModelM.SetGameObjectLayer(transportEffect, LayerMask.NameToLayer("Player"));
                transportEffect.transform.parent.position = InstanceArrestPoint.GetPoints(rno)[0];
                transportEffect.transform.parent.localEulerAngles = new Vector3(0, 180, 0);
                transportEffect.transform.parent.localScale = new Vector3(102.4f, 102.4f, 102.4f);
            });
        }
        if (status == RoomStatus.OPEN && flag == null && type != 3 && type != 5 && isExist == false)
        {
            ResourceCtr.DownLoad("EffectPrefabs/InstanceFlag", delegate(UnityEngine.Object prefab)
            {
                if (this == null || !gameObject.activeInHierarchy || this.flag != null || status != RoomStatus.OPEN)
                {
                    return;
                }

                this.flag = GameObjectLoader.Instantiate(prefab as GameObject, U3DUtil.FindChild(this.gameObject, "传送光效挂载点").transform);
                ModelM.SetGameObjectLayer(flag, LayerMask.NameToLayer("mapMask"));
                // The flag's mount goes to the first arrest point, then 160 units down locally;
                // its x scale is 150 times the parent room's x scale.
                flag.transform.parent.position = InstanceArrestPoint.GetPoints(rno)[0];
                flag.transform.parent.localPosition += new Vector3(0, -160, 0);
                flag.transform.parent.localScale = new Vector3(gameObject.transform.parent.localScale.x * 150, 150, 150);
                flag.transform.parent.localEulerAngles = Vector3.zero;

                BoxCollider collider = flag.GetComponentInChildren<BoxCollider>();
                if (collider != null)
                {
                    // Clicking the flag moves the player to the first child of the room's
                    // stationing-point child, with z set to 0.
                    collider.gameObject.AddComponent<CButton>().ClickHandler += delegate(GameObject sender)
                    {
                        GameObject point = U3DUtil.FindChild(gameObject, "驻点");
                        if (null != point && point.transform.childCount > 0)
                        {
                            Vector3 pos = point.transform.GetChild(0).position;
                            pos.z = 0;
                            MoveTo(pos, false);
                        }
                    };
                }
                Coroutine.DispatchService(DelayShowFlag(), this.gameObject);
            });
        }
        else if (flag != null && status != RoomStatus.OPEN)
        {
            flag.GetComponent<InstanceFlag>().Disappear();
        }
        else if (flag != null && flag.activeInHierarchy)
        {
            flag.GetComponent<InstanceFlag>().ShowFlag(type);
        }
        if (flag != null && status == RoomStatus.ARRIVE && Time.time - arriveTime > 4.0f)
        {
            Destroy(flag);
        }
    }

    //延迟显示驻点服务器校对 inactiveInHieachy次数过多
    private IEnumerator DelayShowFlag()
    {
        // Activates the flag and, if still OPEN, shows it for the current room type, then yields
        // once.
        if (flag != null)
        {
            flag.SetActive(true);
            if (status == RoomStatus.OPEN)
            {
                flag.GetComponent<InstanceFlag>().ShowFlag(InstanceM.GetRoomType(rno));
            }
        }
        yield return null;
    }

    /// <summary>
    /// For OPEN type 5 rooms without an NPC but with visible data, a placeholder NPC built from the
    /// builtin temp model appears at once if the room is active and not a full client. The real
    /// model, loaded by class id, replaces it. ARRIVE destroys the NPC.
    /// </summary>
    private void UpdateMonster()
    {
        int type = InstanceM.GetRoomType(rno);
        if (status == RoomStatus.OPEN && monsterNpc == null && type == 5)
        {
            // 怪物npc                
            Dbase data = InstanceM.GetVisibleData(rno);
            if (data != null)
            {
                if (gameObject.activeInHierarchy && GameSetting.FullClient == false)
                {
                    GameObject mObject = BuiltinResourceM.Get("temp_model") as GameObject;
                    this.monsterNpc = NpcGO.Create(data, GameObject.Find("模型/怪物模型").transform, mObject, -1).transform.parent.gameObject;
                    ModelM.SetGameObjectLayer(this.monsterNpc, LayerMask.NameToLayer("Player"));

                    BoxCollider collider = monsterNpc.GetComponentInChildren<BoxCollider>();
                    if (collider != null)
                    {
                        collider.gameObject.AddComponent<CButton>().ClickHandler += delegate(GameObject sender)
                        {
                            GameObject point = U3DUtil.FindChild(gameObject, "驻点");
                            if (null != point && point.transform.childCount > 0)
                            {
                                Vector3 pos = point.transform.GetChild(0).position;
                                pos.z = 0;
                                MoveTo(pos, false);
                            }
                        };
                    }
                    monsterNpc.SetActive(!bPlaying);
                }

                // The real model is requested even when the placeholder was skipped. Its callback
                // drops the result if the room is gone, inactive or no longer OPEN, and otherwise
                // removes the placeholder with DestroyImmediate before assigning the new NPC.
                string npcModel = ModelM.GetModelByClassID(data.Query("class_id", 0));
                PhoneTool.LoadModel(npcModel, delegate(UnityEngine.Object prefab)
                {
                    if (this == null || !gameObject.activeInHierarchy || this.status != RoomStatus.OPEN)
                    {
                        return;
                    }
                    if (this.monsterNpc != null)
                    {
                        UnityEngine.Object.DestroyImmediate(this.monsterNpc);
                    }
                    this.monsterNpc = NpcGO.Create(data, GameObject.Find("模型/怪物模型").transform, prefab as GameObject, -1).transform.parent.gameObject;
                    ModelM.SetGameObjectLayer(this.monsterNpc, LayerMask.NameToLayer("Player"));

                    BoxCollider collider = monsterNpc.GetComponentInChildren<BoxCollider>();
                    if (collider != null)
                    {
                        collider.gameObject.AddComponent<CButton>().ClickHandler += delegate(GameObject sender)
                        {
                            GameObject point = U3DUtil.FindChild(gameObject, "驻点");
                            if (null != point && point.transform.childCount > 0)
                            {
                                Vector3 pos = point.transform.GetChild(0).position;
                                pos.z = 0;
                                MoveTo(pos, false);
                            }
                        };
                    }
                    monsterNpc.SetActive(!bPlaying);
                });
            }
        }
        else if (monsterNpc != null && status == RoomStatus.ARRIVE)
        {
            Destroy(monsterNpc);
        }
        // Each call ends by hiding the NPC while the drop animation plays and showing it
        // otherwise.
        if (monsterNpc != null)
        {
            monsterNpc.SetActive(!bPlaying);
        }
    }

    /// <summary>
    /// Guide path effect found by ShowGuide; Hide and combat deactivate it.
    /// </summary>
    private GameObject effectOb = null;

    /// <summary>
    /// Set by the buttons' hover handler; LightOff leaves the room lit while it is true.
    /// </summary>
    bool bHover = false;
    /// <summary>
    /// A child named hover marks the effect as present, so repeated hovers add nothing. The effect
    /// goes to the first arrest point at local z -100, and a second effect from InstanceMap.hover
    /// is added when one is set.
    /// </summary>
    private void ShowHoverEffect()
    {
        GameObject ob = U3DUtil.FindChild(this.gameObject, "hover");
        if (ob != null)
        {
            return;
        }
        GameObject ori = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/buttonEffect/InstanceHover");
        ob = GameObjectLoader.InstantiateLayer(ori, this.transform);

        ModelM.SetGameObjectLayer(ob, LayerMask.NameToLayer("mapMask"));
        ob.transform.position = InstanceArrestPoint.GetPoints(rno)[0];
        ob.transform.localPosition = new Vector3(ob.transform.localPosition.x, ob.transform.localPosition.y, -100.0f);
        ob.transform.localScale = new Vector3(220, 220, 1);
        ob.transform.localEulerAngles = Vector3.zero;
        ob.name = "hover";
        LightOn();
        if (InstanceMap.hover != null)
        {
            ob = GameObjectLoader.InstantiateLayer(InstanceMap.hover, this.transform);
            ModelM.SetGameObjectLayer(ob, LayerMask.NameToLayer("mapMask"));
            ob.transform.position = InstanceArrestPoint.GetPoints(rno)[0];
            ob.name = "hover_effect";
        }
    }

    /// <summary>
    /// Does nothing without a hover child; otherwise it also destroys the optional hover_effect
    /// child.
    /// </summary>
    private void HideHoverEffect()
    {
        GameObject ob = U3DUtil.FindChild(this.gameObject, "hover");
        if (ob == null)
        {
            return;
        }
        Destroy(ob);
        if (U3DUtil.FindChild(this.gameObject, "hover_effect") != null)
        {
            Destroy(U3DUtil.FindChild(this.gameObject, "hover_effect"));
        }
    }

    /// <summary>
    /// Shows the guide path only on the room numbered one above the model room, hides it in combat
    /// or during the drop animation, and does nothing for elite instances.
    /// </summary>
    public void ShowGuide()
    {
        int modelRno = InstanceMap.GetModelRno();
        bool isEliteInsn = InstanceM.IsEliteInstance(modelRno);
        if (isEliteInsn == true) //三期副本没有引导
        {
            return;
        }

        if (rno == modelRno + 1)
        {
            if (ME.isInGame && ME.user.status.CheckStatus("COMBAT"))
            {
                if (effectOb != null)
                {
                    effectOb.SetActive(false);
                }
            }
            else
            {
                if (effectOb == null || !effectOb.activeInHierarchy)
                {
                    // The effect is the first child under the stationing point named 1 that
                    // carries InstanceEffectPath; the result is cached in effectOb for later
                    // calls.
                    Transform t = gameObject.transform.FindChild("驻点/1");
                    foreach (Transform child in t)
                    {
                        if (child.gameObject.GetComponent<InstanceEffectPath>() != null)
                        {
                            effectOb = child.gameObject;
                            break;
                        }
                    }
                    if (effectOb == null)
                    {
                        return;
                    }
                    effectOb.SetActive(!bPlaying);
                }
                else
                {
                    effectOb.SetActive(!bPlaying);
                }
            }
        }
        else
        {
            if (effectOb != null)
            {
                effectOb.SetActive(false);
            }
        }
    }
}
