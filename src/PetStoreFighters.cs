/*
 * Shows the fight formation as a row of slots. PetStoreFighters refills its slots from
 * PetM.GetFightPets on Start, on every formation trigger and on every baggage change, and locks
 * each slot whose logicIndex exceeds the user's embattle_num. Each PetStoreFighterItem shows a
 * pet's name and icon, and highlights itself by polling PetStore.singleton.selectedRid every
 * frame. It reports presses back to PetStore and turns a dropped fighter or pet item into an
 * embattle or formation-exchange command. PetStore reads the slots' rid and isLocked when it looks
 * for a free position.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using static Logic.Operation;

/// <summary>
/// 出征宠物列表上的子项目。
/// </summary>
public class PetStoreFighterItem : MonoBehaviour
{
    /// <summary>
    /// Lock captions keyed by logicIndex as text, "2" to "8"; ShowLock needs logicIndex in that
    /// range because any other key is absent.
    /// </summary>
    static Dictionary<string, object> lockInfo = GameUtil.NewMapping(
        "2", string.Format(L.PetStoreFighterItem_1, "[8e8e8e]"),
        "3", string.Format(L.PetStoreFighterItem_2, "[8e8e8e]"),
        "4", string.Format(L.PetStoreFighterItem_3, "[8e8e8e]"),
        "5", string.Format(L.PetStoreFighterItem_4, "[8e8e8e]"),
        "6", string.Format(L.PetStoreFighterItem_5, "[8e8e8e]"),
        "7", string.Format(L.PetStoreFighterItem_6, "[8e8e8e]"),
        "8", string.Format(L.PetStoreFighterItem_7, "[8e8e8e]")
    );

    public UILabel fighterName;     // 名字标签       
    public UITexture icon;          // 缩短头像
    public GameObject selectOb;     // 选中时显示
    public UILabel playerNO;        // 编号标签     
    public UISprite background;    // 添加出战锁定状态的底图
    /// <summary>
    /// Added at runtime in Awake, where its drop event is wired to DropItem.
    /// </summary>
    private UIDragItem dragItem;    // 拖拽组件

    /// <summary>
    /// An empty string marks an empty slot; set through SetRid.
    /// </summary>
    public string rid = string.Empty;
    /// <summary>
    /// Slot number sent with CmdEmbattle when a pet is placed here.
    /// </summary>
    public int index;
    /// <summary>
    /// Compared with the user's embattle_num to decide whether the slot is unlocked, and used as
    /// the key into lockInfo.
    /// </summary>
    public int logicIndex;
    /// <summary>
    /// Set by ShowLock and cleared by SetRid; locked slots refuse drops and are skipped by
    /// PetStore.GetEmptyPos.
    /// </summary>
    public bool isLocked = false;

    /// <summary>
    /// 界面初始化。
    /// </summary>
    void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            this.fighterName.text = string.Empty;
            this.dragItem = this.gameObject.AddComponent<UIDragItem>();
            this.dragItem.dropItemEvent += this.DropItem;
            this.dragItem.icon = icon;

            this.selectOb.SetActive(false);
        })
        );
    }

    /// <summary>
    /// 收到选中rid的回调。
    /// </summary>
    /// <param name="rid"></param>
    private void PlayerSelected(string rid)
    {
        if (this.rid == rid)
        {
            this.SetSelected(true);
        }
        else
        {
            this.SetSelected(false);
        }
    }

    /// <summary>
    /// 根据是否被选中，来切换selectOb的状态。
    /// </summary>
    void Update()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            // Highlight follows PetStore.singleton.selectedRid every frame, and SetSelected is
            // only called when the shown state differs.
            if (this.rid == PetStore.singleton.selectedRid && !this.selectOb.activeSelf)
            {
                this.SetSelected(true);
            }
            else if (this.rid != PetStore.singleton.selectedRid && this.selectOb.activeSelf)
            {
                this.SetSelected(false);
            }
        })
        );
    }

    /// <summary>
    /// 拖入拖出项目时的回调。
    /// </summary>
    /// <param name="go"></param>
    /// <param name="sender"></param>
    private void DropItem(GameObject go, GameObject sender)
    {
        // Locked slots ignore every drop.
        if (isLocked) return;   // 未解锁的格子

        // 出战列表交换
        PetStoreFighterItem src = go.GetComponent<PetStoreFighterItem>();
        // A dragged fighter slot is checked first, then a pet list item; a source with an empty
        // rid does nothing.
        if (src != null && src.rid != string.Empty)
        {
            this.SendCmd(src.rid);
            SoundPlay.Play("ef_btn_015");
            return;
        }
        // 宠物列表交换
        PetStoreItem targetItem = go.GetComponent<PetStoreItem>();
        if (targetItem != null && targetItem.rid != string.Empty)
        {
            this.SendCmd(targetItem.rid);
            SoundPlay.Play("ef_btn_015");
            return;
        }
    }

    /// <summary>
    /// 发送拖拽后的命令。
    /// </summary>
    /// <param name="srcRid"></param>
    private void SendCmd(string srcRid)
    {
        // Empty target slot: the dragged pet is placed at this slot's index. Occupied: dragging
        // pet A onto a slot holding B sends an exchange of A and B.
        if (this.rid == string.Empty)
        {// 出战
            CmdEmbattle.Go(srcRid, this.index);
            NewBie.RecordNewbieOp("PetStore", "Embattle");
        }
        else
        {// 交换出战位置
            CmdFormationExchange.Go(srcRid, this.rid);
            NewBie.RecordNewbieOp("PetStore", "FormationExchange");
        }

    }

    /// <summary>
    /// 置入选中状态。
    /// </summary>
    /// <param name="selected"></param>
    public void SetSelected(bool selected)
    {
        this.selectOb.SetActive(selected);
    }

    /// <summary>
    /// 点击后的处理代码。
    /// </summary>
    /// <param name="pressed"></param>
    void OnPress(bool pressed)
    {
        // Only the press-down on an occupied slot selects; releases and empty slots are ignored.
        if(pressed && rid != string.Empty)
        {
            // 出战栏中没有宠物时点击没有效果
            SoundPlay.Play("ef_btn_011");
            PetStore.singleton.PlayerSelected(rid);
        }
    }

    /// <summary>
    /// 加载对应的rid。
    /// </summary>
    /// <param name="rid"></param>
    public void SetRid(string rid)
    {
        this.rid = rid;
        // Clears the lock each time, so a slot locked earlier turns normal once InitPlayers gives
        // it a rid.
        isLocked = false;
        if (rid == string.Empty)
        {
            this.icon.mainTexture = PetStore.singleton.emptyIcon;
            this.fighterName.text = string.Empty;
            // Empty slots show the fixed empty icon and cannot be dragged.
            dragItem.canDrag = false;
            return;
        }
        Property pro = Logic.Rid.FindObjectByRid(rid);
        if (pro == null)
        {
            // A rid that no longer resolves leaves the previous name, icon and drag setting in
            // place.
            return;
        }
        dragItem.canDrag = true;
        if (rid == ME.GetRid())
        {   // 加载玩家自己的头像
            this.fighterName.text = "[e4751b]" + pro.GetName();
            // Icons load through a callback that checks icon first, so it only assigns if the
            // component still exists when the texture arrives.
            ResourceCtr.DownLoad(TextureLoader.GetMyPortraitIcon(),
                (UnityEngine.Object texture) => { if (this.icon != null) { this.icon.mainTexture = texture as Texture; } },
                ResourceCtr.PRIORITY.NORMAL);
        }
        else
        {
            this.fighterName.text = ColorLPC.GetNGUIColor(pro.Query<int>("color")) + pro.GetName();
            ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(pro.GetClassID()),
                (UnityEngine.Object texture) => { if (this.icon != null) { this.icon.mainTexture = texture as Texture; } },
                ResourceCtr.PRIORITY.NORMAL);
        }
    }
    //设置上锁状态
    public void ShowLock()
    {
        isLocked = true;
        icon.mainTexture = PetStore.singleton.lockIcon;
        // Caption comes from lockInfo; see the key range noted there.
        fighterName.text = (string)lockInfo[logicIndex.ToString()];
        playerNO.color = new Color(0.5f, 0.5f, 0.5f);
        background.spriteName = "名称底（置灰）";
    }
}

/// <summary>
/// 出征宠物列表。
/// </summary>
public class PetStoreFighters : MonoBehaviour
{
    /// <summary>
    /// Slot items in formation order, where entry i shows the i-th formation rid.
    /// </summary>
    public List<PetStoreFighterItem> fighters;              // 列表上的所有项
    /// <summary>
    /// Static, so it holds the formation most recently read by any instance.
    /// </summary>
    public static List<string> format;                              // 最近一次格式
    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
           {
               // user对象的数据触发器，连接当前UI。
               // 连接数据触发器
               ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(),
                   new string[] { "formation" },
                   new Task(this.UpdateData)
                   );             // 宠物出战位置
               // The trigger name is the instance ID so that OnDestroy removes exactly this
               // registration.
               ME.user.baggage.eventCarryChange += this.CarryChanged;     // 宠物背包的变化，触发界面更新。
           })
        );
    }

    /// <summary>
    /// 更新界面数据。
    /// </summary>
    void Start()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            InitPlayers();
        })
        );
    }

    /// <summary>
    /// 引擎销毁时，注销触屏，触发器等
    /// </summary>
    void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID().ToString());
                ME.user.baggage.eventCarryChange -= this.CarryChanged;
            }
        })
        );
    }

    /// <summary>
    /// 包裹变化时，刷新显示。
    /// </summary>
    /// <param name="pos"></param>
    private void CarryChanged(string[] pos)
    {
        InitPlayers();
    }

    /// <summary>
    /// 数据触发器，格式刷新时调用。
    /// </summary>
    /// <param name="para"></param>
    private void UpdateData(object para, params object[] list)
    {
        InitPlayers();
    }

    /// <summary>
    /// 刷新整个列表状态。
    /// </summary>
    private void InitPlayers()
    {
        format = PetM.GetFightPets();       //原格式
        // Number of unlocked slots; with 3, slots whose logicIndex is at most 3 show their rid and
        // the rest are locked.
        int embattleNum = ME.user.Query<int>("embattle_num");      //已解锁栏位数
        for (int i = 0; i < format.Count; i++)
        {
            // Stops at the shorter of the formation and the slot list, and slots past the
            // formation's length keep their previous content.
            if (i >= fighters.Count)
                break;
            if (fighters[i].logicIndex <= embattleNum)
            {
                this.fighters[i].SetRid(format[i]);
            }
            else
            {
                fighters[i].ShowLock();
            }
        }
    }
}
