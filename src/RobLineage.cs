/*
 * Drives a rob-target screen, a devil-equipment upgrade screen and a list of exits for a battle.
 * RobLineage fills up to six RobLineageItem rows from LineageChipM's target list. Clicking a row
 * routes through SetSelected, which writes the target's text and the rob button state into the
 * shared info panel on DevilBlood.singleton. DevilEquip builds its own info panel for one property
 * found by rid. It creates one DevilEquipItem for the main part and one for each sub part, and
 * both item classes track the clicked row in a static selectedItem. ExitsList keeps a static
 * instance and a growable array of exit objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic.LPC;
using Logic;

public class RobLineage : MonoBehaviour
{
    /// <summary>
    /// The work runs through Scheduler.Call. The hook key "RobLineage" and the instance-ID trigger
    /// key must match the keys that OnDestroy removes.
    /// </summary>
    void Awake()
    {
        Scheduler.Call(delegate()
        {
            //头像
            ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_30019", delegate(UnityEngine.Object ob)
            {
                // The download callback can arrive after this component is destroyed, and Unity's
                // null check on the texture skips that case.
                if (halfIcon != null)
                {
                    halfIcon.mainTexture = ob as Texture;
                }
            });

            RobTip.text = L.RobLineage_12;

            //本日还有{0}次挑战机会
            RobTimes.text = string.Format(L.RobLineage_1, LineageChipM.GetRobLeftCount());

            //注册刷新回调
            MsgM.RegisterDoneHook("msg_update_rob_lineage_targets", "RobLineage", delegate(string cmd, LPCValue para)
            {
                RefreshPlayers();
            });

            // When charge_vip changes, the rows are redrawn and the current selection is applied
            // again, so the panel text and the rob button cost stay in step.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "charge_vip" }, new Task(delegate(object para, object[] list)
            {
                RefreshPlayers();
                SetSelected(selected);
            }));
        });
    }

    void Start()
    {
        InitPlayers();
    }

    void OnDestroy()
    {
        // The trigger field is only removed while ME.isInGame is true.
        Scheduler.Call(delegate()
        {
            MsgM.RemoveDoneHook("msg_update_rob_lineage_targets", "RobLineage");
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
        });
    }

    /// <summary>
    /// Each row's click handler is attached before the list is checked, so rows stay clickable even
    /// when the list is null or not an array. Unlike RefreshPlayers, surplus rows are not hidden
    /// here. items must have at least as many entries as the list.
    /// </summary>
    void InitPlayers()
    {
        for (int i = 0; i < items.Count; i++)
            items[i].GetComponent<CButton>().ClickHandler += SetSelected;

        LPCValue list = LineageChipM.GetRobTargetList();
        if (list == null || !list.IsArray)
            return; 
        
        for (int i = 0; i < list.AsArray.Count; i++)
        {
            LPCValue data = list.AsArray[i];
            items[i].SetActive(true);
            items[i].GetComponent<RobLineageItem>().SetData(data);
        }
    }

    public UITexture halfIcon;
    public UILabel RobTimes;
    public UILabel RobTip;

    public Texture returnBtn;
    public Texture refreshBtn;
    public Texture robBtn;
    public LPCValue data;
    public Texture gem;
    public Texture money;

    public List<GameObject> items;
    /// <summary>
    /// Holds the last clicked row. It is null until the first click, and SetSelected then returns
    /// early.
    /// </summary>
    GameObject selected;

    /// <summary>
    /// Reads the target array by fixed index: 0 is the id sent by the rob command, 1 the name, 2
    /// the level, 4 the guild, 5 the fight power, 6 the killed flag, 7 the lineage id and 8 the
    /// chip index. The rob button (index 2) is enabled only for a target that is not killed while
    /// GetRobLeftCount is above 0. The cost depends on GetRobCount: 0 shows free, 1 or 2 uses
    /// money, and 3 or more uses gems. For example, a count of 2 shows GetWillRobCountCost with the
    /// money texture.
    /// </summary>
    void SetSelected(GameObject sender)
    {
        if (sender == null)
            return;
        selected = sender;
        data = selected.GetComponent<RobLineageItem>().data;

        // This method prices with GetWillRobCountCost, while RefreshPlayers and OnEnable use
        // GetRobCountCost.
        DevilBlood.singleton.infoPanel.EnableButton(2, data.AsArray[6].AsInt == 0 && LineageChipM.GetRobLeftCount() > 0, false);
        if (data.AsArray[6].AsInt == 0 && LineageChipM.GetRobLeftCount() > 0)
        {
            if (LineageChipM.GetRobCount() > 0)
            {
                if (LineageChipM.GetRobCount() < 3)
                {
                    DevilBlood.singleton.infoPanel.SetButtonCost(2, LineageChipM.GetWillRobCountCost(), money);
                }
                else
                {
                    DevilBlood.singleton.infoPanel.SetButtonCost(2, LineageChipM.GetWillRobCountCost(), gem);
                }
            }
            else
                DevilBlood.singleton.infoPanel.SetButtonShowFree(2);
        }

        int linageId = data.AsArray[7].AsInt;
        int robIndex = data.AsArray[8].AsInt;
        // The description is built by appending lines in a fixed order: name, header, level,
        // guild, fight power, then the chip line.
        string desc = string.Empty;

        desc += string.Format("[ffc75a]{0}\n", data.AsArray[1].AsString);      //名字

        desc += string.Format(L.RobLineage_2);                           //抬头

        desc += string.Format(L.RobLineage_3, data.AsArray[2].AsString);          //等级

        // An undefined guild entry is shown as "0".
        desc += string.Format(L.RobLineage_4, data.AsArray[4].IsUndefined ? "0" : data.AsArray[4].AsString);    //公会

        desc += string.Format(L.RobLineage_5, data.AsArray[5].AsString);           //战力

        // The first text is chosen when the player's own lineage array already holds a positive
        // value at robIndex, and the second text otherwise. The index is shown 1-based, so a
        // robIndex of 0 is shown as 1.
        if (LineageChipM.GetLineageByID(linageId) != null &&
            LineageChipM.GetLineageByID(linageId).AsArray.Count > robIndex &&
            LineageChipM.GetLineageByID(linageId).AsArray[robIndex].AsInt > 0)
        {
            desc += string.Format(L.RobLineage_6, LineageM.GetLineageName(linageId), (robIndex + 1));
        }
        else
            desc += string.Format(L.RobLineage_7, LineageM.GetLineageName(linageId), (robIndex + 1));

        DevilBlood.singleton.infoPanel.UpdateText(desc);
    }

    /// <summary>
    /// Rows from the list's count up to 6 are hidden, so items needs at least six entries. For
    /// example, four targets hide rows 4 and 5. A cost of 0 or less clears the rob button cost
    /// instead of showing free as OnEnable does.
    /// </summary>
    void RefreshPlayers()
    {
        Scheduler.Call(delegate()
        {
            LPCValue list = LineageChipM.GetRobTargetList();
            if (list == null || !list.IsArray)
                return;

            // 本日还有{0}次挑战机会
            RobTimes.text = string.Format(L.RobLineage_8, LineageChipM.GetRobLeftCount());
            for (int i = 0; i < list.AsArray.Count; i++)
            {
                LPCValue data = list.AsArray[i];
                items[i].SetActive(true);
                items[i].GetComponent<RobLineageItem>().SetData(data);
            }

            for (int i = list.AsArray.Count; i < 6; i++)
                items[i].SetActive(false);

            if (LineageChipM.GetRobCountCost() > 0)
            {
                if (LineageChipM.GetRobCount() < 3)
                {
                    DevilBlood.singleton.infoPanel.SetButtonCost(2, LineageChipM.GetRobCountCost(), money);
                }
                else
                {
                    DevilBlood.singleton.infoPanel.SetButtonCost(2, LineageChipM.GetRobCountCost(), gem);
                }
            }
            else
                DevilBlood.singleton.infoPanel.ClearButtonCost(2);

            // Reapplies the selection so the panel reflects the redrawn data.
            SetSelected(selected);
        });
    }

    /// <summary>
    /// The panel is rebuilt on every enable. The buttons are added in the order return, refresh,
    /// rob, and the later calls address refresh as 1 and rob as 2 by that order.
    /// </summary>
    void OnEnable()
    {
        Scheduler.Call(delegate()
        {
            //初始化信息面板
            ScrollInfoPanel panel = DevilBlood.singleton.infoPanel;
            panel.Clear();
            panel.ClearButton();
            panel.AddButton(returnBtn, delegate(int index)
            {
                DevilBlood.singleton.Close();
            });

            panel.AddButton(refreshBtn, delegate(int index)
            {
                // The gem balance is checked only after the player confirms. A short balance opens
                // the recharge dialog instead of sending the refresh.
                MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.RobLineage_9, COST.REFRESH_PLAYERS), delegate(GameObject dialog)
                {
                    if (ME.user.QueryAttrib("gem") < COST.REFRESH_PLAYERS)
                    {
                        MenuFactory.ShowRechargeDialog();
                        return;
                    }

                    Operation.CmdRefreshRobLineageTargets.Go();
                });
            });

            panel.AddButton(robBtn, delegate(int index)
            {
                // Acts only when a target is selected and not killed. When GetRobCount is below 3,
                // money is checked against the cost, and at 3 or more, gems are checked through
                // QueryGem.
                if (data != null && data.IsArray && data.AsArray[6].AsInt == 0)
                {
                    if (LineageChipM.GetRobCount() < 3 && ME.user.QueryAttrib("money") < LineageChipM.GetRobCountCost())
                    {
                        App.alart.Show(L.RobLineage_10);
                        return;
                    }
                    else if (LineageChipM.GetRobCount() >= 3 && ME.user.QueryGem() < LineageChipM.GetRobCountCost())
                    {
                        MenuFactory.ShowRechargeDialog();
                        return;
                    }

                    // rob_lineage_show is set to 1 on the user before the rob command goes out
                    // with the target id from index 0.
                    ME.user.Set("rob_lineage_show", LPCValueFactory.Create(1));
                    Operation.CmdRobLineage.Go(data.AsArray[0].AsString);
                }
            });

            // A positive cost shows a money or gem price, zero shows free, and a negative value
            // clears the cost.
            if (LineageChipM.GetRobCountCost() > 0)
            {
                if (LineageChipM.GetRobCount() < 3)
                {
                    panel.SetButtonCost(2, LineageChipM.GetRobCountCost(), money);
                }
                else
                {
                    panel.SetButtonCost(2, LineageChipM.GetRobCountCost(), gem);
                }
            }
            else if (LineageChipM.GetRobCountCost() == 0)
            {
                panel.SetButtonShowFree(2);
            }
            else
                panel.ClearButtonCost(2);

            LPCValue robList = LineageChipM.GetRobTargetList();
            // Refresh is enabled only when the list holds exactly six targets.
            if (robList == null || !robList.IsArray || robList.AsArray.Count != 6)
            {
                panel.EnableButton(1, false, false);
            }
            else
                panel.EnableButton(1, true, false);

            // Rob starts disabled, and the SetSelected call below enables it again when a valid
            // row is selected.
            panel.EnableButton(2, false, false);

            SetSelected(selected);
        });       
    }
}

/// <summary>
/// Renders one rob target. The static selectedItem is shared by every row, so only one row shows
/// its Clicked highlight at a time.
/// </summary>
public class RobLineageItem : MonoBehaviour
{
    private UITexture icon;
    private GameObject clicked;
    private UILabel playerName;
    private UILabel level;
    private UILabel fightPoint;
    public LPCValue data;
    GameObject killed;
    public static RobLineageItem selectedItem;
    GameObject chip;
    UISprite chipNO;

    /// <summary>
    /// Children are found by name, and a missing child makes the GetComponent chain throw.
    /// </summary>
    void Awake()
    {
        icon = gameObject.GetComponentInChildren<UITexture>();
        playerName = U3DUtil.FindChild(gameObject, "Name").GetComponent<UILabel>();
        level = U3DUtil.FindChild(gameObject, "Lv").GetComponent<UILabel>();
        fightPoint = U3DUtil.FindChild(gameObject, "FightPoint").GetComponent<UILabel>();

        clicked = U3DUtil.FindChild(gameObject, "Clicked");
        killed = U3DUtil.FindChild(gameObject, "Killed");

        chipNO = U3DUtil.FindChildDeep(gameObject, "chipNO").GetComponent<UISprite>();
        chip = U3DUtil.FindChild(gameObject, "Chip");
    }

    /// <summary>
    /// Uses the same array layout as RobLineage.SetSelected. The chip marker is hidden when the
    /// player's lineage already holds that chip index or the target is killed. Otherwise its sprite
    /// name is the prefix plus index 8 as a string.
    /// </summary>
    public void SetData(LPCValue v)
    {
        data = v;
        playerName.text = data.AsArray[1].AsString;
        level.text = data.AsArray[2].AsString;
        fightPoint.text = data.AsArray[5].AsString;

        int lineageId = data.AsArray[7].AsInt;
        if ((LineageChipM.GetLineageByID(lineageId) != null &&
            LineageChipM.GetLineageByID(lineageId).AsArray.Count > data.AsArray[8].AsInt &&
            LineageChipM.GetLineageByID(lineageId).AsArray[data.AsArray[8].AsInt].AsInt > 0) ||
            data.AsArray[6].AsInt == 1)
        {
            chip.SetActive(false);
        }
        else
        {
            chip.SetActive(true);
            chipNO.spriteName = "碎片" + data.AsArray[8].AsString;
        }

        //被击杀
        if (data.AsArray[6].AsInt == 1)
        {
            // A killed target (index 6 equal to 1) shows the Killed marker and grays the icon. Any
            // other value clears both.
            killed.SetActive(true);
            GrayCtr.StartGray(icon.gameObject);
        }
        else
        {
            killed.SetActive(false);
            GrayCtr.StopGray(icon.gameObject);
        }

        //下载图片
        int style = data.AsArray[3].AsInt;
        string path = TextureLoader.GetPlayerBigIcon(style);

        // Index 9 overrides the style icon with a portrait only when the array has at least ten
        // entries and that entry is a positive int.
        if (data.AsArray.Count >= 10 && data.AsArray[9] != null &&
            data.AsArray[9].IsInt &&
            data.AsArray[9].AsInt > 0)
        {
            path = TextureLoader.GetPlayerPortraitIcon(data.AsArray[9].AsInt);
        }

        ResourceCtr.DownLoad(path, delegate(UnityEngine.Object texture)
        {
            // The texture is applied only if index 3 still matches the style captured for this
            // request, so a late download for older data is dropped.
            if (icon != null && style == data.AsArray[3].AsInt)
            {
                icon.mainTexture = texture as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL, 300);
    }

    void OnClick()
    {
        SetSelected(true);
    }

    /// <summary>
    /// Selecting this row first unselects the previous static selection. Passing false only hides
    /// the highlight.
    /// </summary>
    void SetSelected(bool selected)
    {
        if (selected == true)
        {
            if (selectedItem != null)
                selectedItem.SetSelected(false);
            selectedItem = this;
        }
        clicked.SetActive(selected);
    }
}


//装备
public class DevilEquip : MonoBehaviour
{
    public GameObject equip6;
    public GameObject equip7;
    public GameObject equip8;
    public GameObject mainItem;

    private List<DevilEquipItem> items;
    public Texture titleIcon;
    public Texture returnBtn;
    public Texture upBtn;
    public Texture devilMetalTex;

    public static DevilEquip singleton;
    [HideInInspector]
    public ScrollInfoPanel infoPanel;

    private string rid;
    private CommonTitle title;
    private int mainLevel;
    /// <summary>
    /// Sets the singleton that DevilEquipItem uses to reach infoPanel and devilMetalTex. The return
    /// button becomes button 0 and upgrade becomes button 1, which stays disabled until a part is
    /// selected.
    /// </summary>
    private void Awake()
    {
        DevilEquip.singleton = this;

        GameObject background = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
        GameObjectLoader.InstantiateLayer(background, transform.FindChild("Panel"));

        GameObject panel = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        GameObject layerObj = GameObjectLoader.InstantiateLayer(panel, transform);
        infoPanel = layerObj.GetComponent<ScrollInfoPanel>();

        GameObject titlePopup = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Title");
        layerObj = GameObjectLoader.InstantiateLayer(titlePopup, transform);
        title = layerObj.GetComponent<CommonTitle>();
        title.SetTitle(titleIcon, L.DevilEquip_1, string.Empty);

        infoPanel.AddAttribInfo("devil_metal", devilMetalTex);

        infoPanel.AddButton(returnBtn, delegate(int sender)
        {
            Destroy(gameObject);
        });

        infoPanel.AddButton(upBtn, delegate(int sender)
        {
            UpgradePart();
        });

        infoPanel.EnableButton(1, false, false);
    }

    /// <summary>
    /// Must run after Awake, because it uses title and infoPanel. InitPart must come before
    /// UpdateEquip, since UpdateEquip writes into items by index. The devil_sub trigger redraws the
    /// parts after each upgrade.
    /// </summary>
    public void SetDevilEquip(string rid)
    {
        this.rid = rid;
        Property prop = Rid.FindObjectByRid(rid);
        if (prop == null)
            return;

        prop.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[]{ 
            "devil_sub",
        }, new Task(delegate(System.Object para, System.Object[] list)
        {
            UpdateEquip();
        }));

        title.ChangeClue(prop.GetName());

        int partCount = DevilEquipM.GetDevilEquipPartNum(prop.GetClassID());
        InitPart(partCount);

        UpdateEquip();

        infoPanel.UpdateText(PropertyDescM.GetDesc(prop, ME.user.GetRid()));
    }

    /// <summary>
    /// Without a rid or a live property no trigger was registered, so nothing is removed.
    /// </summary>
    void OnDestroy()
    {
        if (string.IsNullOrEmpty(rid))
            return;

        Property prop = Rid.FindObjectByRid(rid);
        if (prop != null)
        {
            prop.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
    }

    /// <summary>
    /// In devil_sub, index 0 is the main level and index i is the level of sub part i. Missing
    /// entries default to 0. For example, six part ids with a four-entry level array give parts 4
    /// to 6 a level of 0. items must hold data.Count + 1 entries.
    /// </summary>
    void UpdateEquip()
    {
        if (string.IsNullOrEmpty(rid))
            return;

        Property prop = Rid.FindObjectByRid(rid);
        if (prop == null)
            return;

        LPCValue data = DevilEquipM.GetEquipDevilPart(prop.GetClassID());
        LPCValue level = prop.Query("devil_sub");

        if (level == null)
            return;

        int max_level = prop.Query<int>("max_level");

        mainLevel = level.AsArray[0].AsInt;
        items[0].SetData(rid, DevilEquipM.GetDevilEquipMain(prop.GetClassID()), level.AsArray[0].AsInt, max_level);

        for (int i = 1; i <= data.AsArray.Count; i++)
        {
            int id = data.AsArray[i - 1].AsInt;
            int partLevel = 0;
            if (level != null && level.IsArray && i < level.AsArray.Count)
            {
                partLevel = level.AsArray[i].AsInt;
            }
            DevilEquipItem item = items[i];
            // Sub parts get an empty rid, so only the main item adds resonance text in
            // ShowPartInfo.
            item.SetData(string.Empty, id, partLevel, max_level);
        }
    }

    /// <summary>
    /// items[0] is always the main item, and items 1 to partCount are the PartN children of the
    /// chosen layout.
    /// </summary>
    void InitPart(int partCount)
    {
        items = new List<DevilEquipItem>();

        items.Add(mainItem.AddComponent<DevilEquipItem>());
        GameObject layoutObj = null;
        if (partCount == 6)
            layoutObj = equip6;
        else if (partCount == 7)
            layoutObj = equip7;
        else if (partCount == 8)
            layoutObj = equip8;

        // Only counts of 6, 7 or 8 pick a layout; any other value leaves layoutObj null.
        layoutObj.SetActive(true);
        for (int i = 1; i <= partCount; i++)
        {
            GameObject item = U3DUtil.FindChild(layoutObj, "Part" + i);
            items.Add(item.AddComponent<DevilEquipItem>());
        }
    }

    /// <summary>
    /// A sub part (index above 0) cannot be raised past the main level, while the main item is
    /// exempt. The cost uses the same formula as SetUpdateEnable. The sent index is one-based, so
    /// the main item sends 1 and Part3 sends 4.
    /// </summary>
    void UpgradePart()
    {
        if (DevilEquipItem.selectedItem == null || string.IsNullOrEmpty(rid))
            return;

        int index = items.IndexOf(DevilEquipItem.selectedItem);
        if (index > 0 && DevilEquipItem.selectedItem.level >= mainLevel)
        {
            MessageM.ShowMessage(L.DevilEquip_2);
            return;
        }

        int cost = ScriptM.Formula<int>("CALC_DEVIL_EQUIP_COST", DevilEquipItem.selectedItem.level);
        if (cost > ME.user.QueryAttrib("devil_metal"))
        {
            MessageM.ShowMessage(L.DevilEquip_3);
            return;
        }

        Operation.CmdUpgradeDevilEquip.Go(rid, items.IndexOf(DevilEquipItem.selectedItem) + 1);
    }
}

/// <summary>
/// One equipment slot. Its level and maxLevel are read by DevilEquip.UpgradePart through the static
/// selectedItem.
/// </summary>
public class DevilEquipItem : MonoBehaviour
{
    private UILabel levelLabel;
    private UITexture icon;
    private GameObject selectedOb;

    public static DevilEquipItem selectedItem;

    private int id;
    public int level;
    public int maxLevel;
    private string rid;

    void Awake()
    {
        levelLabel = U3DUtil.FindChild(gameObject, "Level").GetComponent<UILabel>();
        icon = U3DUtil.FindChild(gameObject, "Icon").GetComponent<UITexture>();
        selectedOb = U3DUtil.FindChild(gameObject, "Selected");
    }

    /// <summary>
    /// When this slot is the current selection, its text and upgrade button are refreshed at once,
    /// so the new level shows after an upgrade.
    /// </summary>
    public void SetData(string rid, int id, int level, int maxLevel)
    {
        this.rid = rid;
        this.id = id;
        this.level = level;
        this.maxLevel = maxLevel;

        levelLabel.text = level.ToString();

        IRow row = DevilEquipM.GetDevilPartInfo(id);
        if (row != null)
        {
            // The icon path ends with the row's icon number, and the callback skips the texture if
            // this object is already gone.
            ResourceCtr.DownLoad("Textures/skillIcon/skillicon_" + row.Query<int>("icon"), 
                delegate(UnityEngine.Object ob) {
                    if (icon == null)
                        return;
                    icon.mainTexture = ob as Texture;
                });
        }


        if (selectedItem == this)
        {
            ShowPartInfo();
            SetUpdateEnable();
        }
    }

    void OnClick()
    {
        SetSelected(true);
        ShowPartInfo();
    }

    /// <summary>
    /// Selecting this slot unselects the previous one and updates upgrade button 1 for this slot's
    /// level.
    /// </summary>
    void SetSelected(bool selected)
    {
        if (selected == true)
        {
            if (selectedItem != null)
                selectedItem.SetSelected(false);
            selectedItem = this;
            SetUpdateEnable();
        }
        selectedOb.SetActive(selected);
    }

    /// <summary>
    /// At or above maxLevel, the upgrade button is disabled and its cost cleared. Otherwise the
    /// button shows the formula cost for the current level in devil metal.
    /// </summary>
    void SetUpdateEnable()
    {
        if (level >= maxLevel)
        {
            DevilEquip.singleton.infoPanel.EnableButton(1, false, false);
            DevilEquip.singleton.infoPanel.ClearButtonCost(1);
        }
        else
        {
            int cost = ScriptM.Formula<int>("CALC_DEVIL_EQUIP_COST", level);
            DevilEquip.singleton.infoPanel.EnableButton(1, true, false);
            DevilEquip.singleton.infoPanel.SetButtonCost(1, cost, DevilEquip.singleton.devilMetalTex);
        }
    }

    /// <summary>
    /// Resonance lines are appended only for the item that has a rid, which is the main item.
    /// </summary>
    void ShowPartInfo()
    {
        List<string> desc = DevilEquipM.GetDevilPartDesc(id, level, maxLevel);
        if (!string.IsNullOrEmpty(rid))
        {
            desc.AddRange(DevilEquipM.GetDevilResonanceDesc(rid, maxLevel));
        }
        DevilEquip.singleton.infoPanel.UpdateText(desc);
    }
}

//战斗中的出口列表
public class ExitsList : MonoBehaviour
{
    /// <summary>
    /// Set by the most recent Awake, and null before any ExitsList has woken.
    /// </summary>
    private static ExitsList instance = null;
    public static ExitsList Instance
    {
        get
        {
            return instance;
        }
    }

    public GameObject[] exits;
    public string[] toMapName;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// exits must not be null, because the List constructor throws on null. A duplicate is ignored,
    /// and otherwise the array is rebuilt with the new object at the end.
    /// </summary>
    public void AddExit(GameObject ob)
    {
        List<GameObject> list = new List<GameObject>(exits);
        if (list.Contains(ob))
            return;
        list.Add(ob);
        exits = list.ToArray();
    }

    /// <summary>
    /// An object not in the array is ignored. Otherwise its first occurrence is removed and the
    /// array is rebuilt.
    /// </summary>
    public void RemoveExit(GameObject ob)
    {
        List<GameObject> list = new List<GameObject>(exits);
        if (!list.Contains(ob))
            return;
        list.Remove(ob);
        exits = list.ToArray();
    }
}
