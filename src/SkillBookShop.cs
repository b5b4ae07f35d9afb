/*
 * Builds the skill-book screens: a tab host that switches among shop, lottery and
 * library-expansion panels; a paged shop that lists skill-book groups and sends purchase commands;
 * and a library view where the player picks one of six floors, sees up to four skill books for it,
 * expands floors with gems or learn points and claims a per-floor bonus. Each view defers its
 * setup in Awake through Scheduler.Call, creates an info panel from a prefab and clones item
 * prefabs into grids. Item components track selection in static selectedItem fields and call back
 * into the owning view's static singleton. Field triggers on the user dbase, keyed by the game
 * object's instance id and removed in OnDestroy, refresh the selected floor and the purchase
 * throttle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;

/// <summary>
/// Library-expansion view. The selected floor comes from the static
/// SkillBookFloorItem.selectedItem. Floor indices 0..5 index SkillShopM and the labels, cost
/// formulas and config rows use actualLayer (index + 2), and server commands send index + 1.
/// </summary>
public class SkillBookExpand : MonoBehaviour {
    /// <summary>
    /// Set only inside the deferred Awake body. SkillBookFloorItem and SkillBookExpandItem call
    /// SelectFloorEvent and SelectBookEvent through it, so those calls need Awake's scheduled
    /// delegate to have run.
    /// </summary>
    public static SkillBookExpand singleton;

    [HideInInspector]
    public static string[] SkillM_LAYER_NUM = new string[] { L.SkillBookExpand_14, L.SkillBookExpand_15, L.SkillBookExpand_16, L.SkillBookExpand_17, L.SkillBookExpand_18, L.SkillBookExpand_19 };
    public UIGrid bookGrid;
    public GameObject bookItem;
    public UIGrid floorGrid;
    public GameObject floorItem;
    public GameObject rewardItem;
    public Texture returnBtn;
    public Texture learnPointIcon;
    public Texture gemIcon;
    public Texture expandIcon;
    /** 显示用的半身像id **/
    public List<int> imageIds;
    [HideInInspector]
    public ScrollInfoPanel infoPanel;
    public List<UITexture>  bigIcons;

    public int ti;

    private List<SkillBookExpandItem> skillItems = new List<SkillBookExpandItem>();
    private List<SkillBookFloorItem> floorItems = new List<SkillBookFloorItem>();
    /// <summary>
    /// Static, rebuilt by UpdateSkillBooks for the selected floor and read by SelectFloorEvent to
    /// list skill names. It stays null until a floor has been selected once.
    /// </summary>
    private static List<int> skillIds = null;

    /// <summary>
    /// -1 means no floor is selected. Because selectedItem is static, a selection made in an
    /// earlier opening of the view is still seen here.
    /// </summary>
    private int floorIndex { get { return (SkillBookFloorItem.selectedItem == null ? -1 : SkillBookFloorItem.selectedItem.index); } }
    /// <summary>
    /// Example: floor index 0 gives layer 2 and index 5 gives layer 7. With no selection it gives
    /// 1.
    /// </summary>
    private int actualLayer {  get { return floorIndex + 2; } }

    private void Awake()
    {
        // All setup is deferred. Until this delegate runs, singleton and infoPanel are unset.
        Scheduler.Call(delegate()
        {
            singleton = this;
            GameObject oriInfoObj = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject infoObj = GameObjectLoader.InstantiateLayer(oriInfoObj, transform.FindChild("Panel"));
            this.infoPanel = infoObj.GetComponent<ScrollInfoPanel>();
            // The reward button claims the floor bonus. It starts grayed and stays so until
            // CtrlRewardItem finds an expanded floor whose bonus is unclaimed.
            if (rewardItem != null && rewardItem.GetComponent<CButton>() != null)
            {
                rewardItem.GetComponent<CButton>().ClickHandler += GetLayerReward;
                GrayCtr.StartGray(rewardItem);
            }

            // Button order fixes the indices used elsewhere: return is 0, gem expansion is 1 and
            // learn-point expansion is 2. CtrlExpandBtn and UpdateButtonCost address buttons by
            // these numbers. Both expansion buttons stay hidden until a floor is selected.
            infoPanel.AddButton(returnBtn, delegate (int index)
            {
                WorldMapControl.Show();
            });

            infoPanel.AddButton(expandIcon, (index) => { ExpandFloor(true); });
            infoPanel.AddButton(expandIcon, (index) => { ExpandFloor(false); });
            if (infoPanel.isExsitButton(1)) infoPanel.GetButton(1).SetActive(false);
            if (infoPanel.isExsitButton(2)) infoPanel.GetButton(2).SetActive(false);

            infoPanel.AddAttribInfo("skill_learn_point", learnPointIcon);
            infoPanel.AddAttribInfo("gem", gemIcon);

            // Init can select a floor, which calls SelectFloorEvent and writes to infoPanel, so it
            // must run after the panel and its buttons exist.
            LoadHalf();
            Init();

            // When library_floor changes, the trigger refreshes the costs, the info text and the
            // selected floor item. Both triggers share the instance-id key that OnDestroy passes
            // to RemoveTriggerField.
            Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), new string[] { "library_floor" }, new Task((object para, object[] list) =>
            {
                if (SkillBookFloorItem.selectedItem != null)
                {
                    this.UpdateButtonCost(this.actualLayer);
                    this.SelectFloorEvent();
                    SkillBookFloorItem.selectedItem.SetData(floorIndex);
                }
            }));

            // When extend_library_bonus changes, the trigger refreshes the selected floor's
            // claimed label and the reward button state.
            Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), new string[] { "extend_library_bonus" }, new Task((object para, object[] list) =>
            {
                if (SkillBookFloorItem.selectedItem != null)
                {
                    SkillBookFloorItem.selectedItem.SetData(floorIndex);
                }
                this.CtrlRewardItem();
            }));

        });
    }
    private void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            // Removal is deferred like registration and uses the same instance-id key.
            Logic.ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID().ToString());
        });
    }

    /// <summary>
    /// Clones four book slots and six floor slots, names each slot by its index and fills the
    /// floors. It then picks a default floor from library_floor, capped at 3. Example:
    /// library_floor 5 selects floor item 3, and library_floor 2 selects item 2.
    /// </summary>
    private void Init()
    {
        for (int i = 0; i < 4; i++)
        {
            GameObject bookObj = GameObjectLoader.InstantiateLayer(bookItem, bookGrid.transform);
            bookObj.SetActive(true);
            bookObj.name = i.ToString();
            skillItems.Add(bookObj.AddComponent<SkillBookExpandItem>());
        }
        bookGrid.Reposition();
        
        for (int i = 0; i < 6; i++)
        {
            GameObject floorObj = GameObjectLoader.InstantiateLayer(floorItem, floorGrid.transform);
            floorObj.SetActive(true);
            floorObj.name = i.ToString();
            floorItems.Add(floorObj.AddComponent<SkillBookFloorItem>());
        }
        floorGrid.Reposition();
        // When no selection exists yet, floorIndex is -1, so UpdateSkillBooks returns at once and
        // only the floor items get data here.
        UpdateItems();
        int floor = Logic.ME.user.QueryAttrib("library_floor");
        // This is skipped when a selection survives in the static field from an earlier opening.
        // SetSelected(true) then runs SelectFloorEvent, which fills the books and the text.
        if (SkillBookFloorItem.selectedItem == null && floorItems != null && floorItems.Count >= floor)
        {
            if (floor > 3)
                floor = 3;
            SkillBookFloorItem.selectedItem = floorItems[floor];
            SkillBookFloorItem.selectedItem.SetSelected(true);
        }
    }

    /// <summary>
    /// Each big icon is hidden (alpha 0) until its download arrives. The callback captures
    /// per-iteration locals, so each texture goes to its own icon. The null check covers a
    /// UITexture destroyed before the download completes, since destroyed Unity objects compare
    /// equal to null.
    /// </summary>
    private void LoadHalf()
    {
        if (imageIds != null && imageIds.Count > 0 && bigIcons != null  && bigIcons.Count > 0)
        {
            for (int i = 0; i < imageIds.Count; i++)
            {
                int type = imageIds[i];
                var tempInstance = bigIcons[i];
                tempInstance.alpha = 0;
                ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + type,
                    delegate (UnityEngine.Object ob)
                    {
                        if (tempInstance == null) return;
                        tempInstance.mainTexture = ob as Texture;
                        tempInstance.alpha = 1;
                    }, ResourceCtr.PRIORITY.NORMAL);
            }
        }
    }

    /// <summary>
    /// With isFloor false (a book is selected) or an already expanded floor, both expansion buttons
    /// are hidden. Otherwise each button is shown, and it is enabled only when the previous floor
    /// is expanded (or this is floor 0), the matching resource is enough and the level meets
    /// SkillShopM.needLevel.
    /// </summary>
    private void CtrlExpandBtn(bool isFloor, bool hasExpand)
    {
        // floorIndex indexes needLevel here, so a floor must be selected before this runs.
        int needLevel = SkillShopM.needLevel[floorIndex];
        if (infoPanel.isExsitButton(1))
        {
            if (isFloor && !hasExpand)
            {
                infoPanel.GetButton(1).SetActive(true);
                int hasGem = ME.user.QueryGem();
                int needGem = ScriptM.Formula<int>("CALC_GEM_FOR_EXTEND_LIBRARY", this.actualLayer);
                // && binds tighter than ||, so the button is disabled if the previous floor is
                // unexpanded, or gems are short, or the level is short. Example: at floor index 2
                // with floor 1 unexpanded, the button is disabled whatever the gem count.
                if (floorIndex - 1 >= 0 && !SkillShopM.HasExpand(floorIndex - 1) || (hasGem < needGem || needLevel > ME.user.QueryAttrib("level")))
                {
                    infoPanel.EnableButton(1, false, false);
                }
                else
                {
                    infoPanel.EnableButton(1, true, false);
                }
            }
            else
            {
                infoPanel.GetButton(1).SetActive(false);
            }
        }

        if (infoPanel.isExsitButton(2))
        {
            if (isFloor && !hasExpand)
            {
                infoPanel.GetButton(2).SetActive(true);
                int point = ME.user.QueryAttrib("skill_learn_point");
                int needPoint = ScriptM.Formula<int>("CALC_LEARNPOINT_FOR_EXTEND_LIBRARY", this.actualLayer);
                if (floorIndex - 1 >= 0 && !SkillShopM.HasExpand(floorIndex - 1) || (point < needPoint || needLevel > ME.user.QueryAttrib("level")))
                {

                    infoPanel.EnableButton(2, false, false);
                }
                else
                {
                    infoPanel.EnableButton(2, true, false);
                }
            }
            else
            {
                infoPanel.GetButton(2).SetActive(false);
            }
        }
    }
    /// <summary>
    /// The reward button is live (ungrayed, with effect) only when the selected floor is expanded
    /// and its bonus is unclaimed. In every other case, including no selection, it is grayed and
    /// the effect is removed.
    /// </summary>
    private void CtrlRewardItem()
    {
        if (rewardItem == null) return;
        if (SkillBookFloorItem.selectedItem != null)
        {
            if (SkillShopM.HasExpand(floorIndex) && !SkillShopM.HasGetLayerBonus(floorIndex))
            {
                GrayCtr.StopGray(rewardItem);
                ShowGetRewardEffect(true);

            }
            else
            {
                GrayCtr.StartGray(rewardItem);
                ShowGetRewardEffect(false);
            }
        }
        else
        {
            GrayCtr.StartGray(rewardItem);
            ShowGetRewardEffect(false);
        }
    }

    private void ShowGetRewardEffect(bool isShow)
    {
        if (rewardItem != null)
        {
            if (isShow)
            {
                // Attaches the hint effect at the item's origin, scaled to 0.9 in x and y.
                EffectHintTool.Get(rewardItem).AttachEffect("EffectPrefabs/ep_ef_ui_008_2", rewardItem.transform, Vector3.zero, new Vector3(0.9f, 0.9f, 1f));
            }
            else
            {
                EffectHintTool.Get(rewardItem).DetachEffect();
            }
        }
    }

    /// <summary>
    /// Called from SkillBookFloorItem.SetSelected and from the library_floor trigger. The book
    /// slots are updated before the text is built because UpdateSkillBooks rebuilds skillIds, which
    /// the name list reads.
    /// </summary>
    public void SelectFloorEvent()
    {
        CtrlExpandBtn(true, SkillShopM.HasExpand(floorIndex));
        CtrlRewardItem();
        UpdateButtonCost(this.actualLayer);
        UpdateSkillBooks();

        int index = floorIndex;
        int needPoint = ScriptM.Formula<int>("CALC_LEARNPOINT_FOR_EXTEND_LIBRARY", this.actualLayer);
        int needGem = ScriptM.Formula<int>("CALC_GEM_FOR_EXTEND_LIBRARY", this.actualLayer);

        string skillNames = string.Empty;
        if (skillIds != null)
        {
            // Names are joined with "、", and ids without skill info are skipped. Example: names A
            // and B give "A、B".
            foreach (int id in skillIds)
            {
                Dbase dbase = SkillM.GetSkillInfo(id);
                if (dbase != null)
                {
                    if (string.IsNullOrEmpty(skillNames))
                    {
                        skillNames = dbase.Query("name", string.Empty);
                    }
                    else
                    {
                        skillNames = skillNames + "、" + dbase.Query("name", string.Empty);
                    }
                }
            }
        }
        // isUp is true when SkillShopM.CanExpand allows the floor and it is floor 0 or its
        // previous floor is expanded. The description formula also receives the expanded state,
        // the 1-based floor number, both costs and the names.
        bool isUp = false;
        if (SkillShopM.CanExpand(index))
        {
            if (index - 1 < 0 || SkillShopM.HasExpand(index - 1))
            {
                isUp = true;
            }
        }
        string desc = ScriptM.Formula<string>("CALC_LIBRARY_LAYER_DESC", isUp, SkillShopM.HasExpand(index), index + 1, needGem, needPoint, skillNames);
        infoPanel.UpdateText(desc);
    }

    /// <summary>
    /// Empty slots (id 0) are ignored. Selecting a book hides the expansion buttons, then describes
    /// the book by passing the fixed id 54507 with a dbase holding the skill id and skill_level 3.
    /// </summary>
    public void SelectBookEvent(int skillId)
    {
        if (skillId == 0) return;
        CtrlExpandBtn(false, false);
        int id = 54507;

        Dbase attr = new Dbase();
        attr.Set("skill_id", skillId);
        attr.Set("skill_level", 3);

        infoPanel.UpdateText(PropertyDescM.GetSkillBookDesc(id, attr, false, false));
    }

    /// <summary>
    /// index is a layer number (actualLayer), not a floor index. The learn-point cost goes on
    /// button 2 and the gem cost on button 1.
    /// </summary>
    public void UpdateButtonCost(int index)
    {
        int needPoint = ScriptM.Formula<int>("CALC_LEARNPOINT_FOR_EXTEND_LIBRARY", index);
        int needGem = ScriptM.Formula<int>("CALC_GEM_FOR_EXTEND_LIBRARY", index);
        if (infoPanel.isExsitButton(2))
        {
            infoPanel.SetButtonCost(2, needPoint, learnPointIcon);
        }
        if (infoPanel.isExsitButton(1))
        {
            infoPanel.SetButtonCost(1, needGem, gemIcon);
        }
    }
    // 更新书籍列表和楼层列表
    private void UpdateItems()
    {
        // Floor items get indices 0..5, the same indices SkillShopM uses.
        UpdateSkillBooks();
        for (int i = 0; i < 6; i++)
        {
            floorItems[i].SetData(i);
        }
    }

    /// <summary>
    /// Scans every skill-book config row and keeps those on the selected layer, recording their
    /// skill ids in the static skillIds. With more than four matches the slots are not updated,
    /// since Init makes only four. Otherwise the first count slots are filled in row order.
    /// </summary>
    private void UpdateSkillBooks()
    {
        if (floorIndex < 0)
            return;
        IEnumerable<IRow> rows = GameConfig_ios_skill_books.instance.Values;
        List<IRow> selectReward = new List<IRow>();
        skillIds = new List<int>();
        if (rows != null)
        {
            foreach (IRow row in rows)
            {
                // A config row belongs to the layer when floor equals actualLayer. So floor
                // item 0 takes rows with floor 2.
                if (row.Query<int>("floor") == this.actualLayer)
                {
                    selectReward.Add(row);
                    skillIds.Add(row.Query<int>("skill_id"));
                }
            }
        }
        if (selectReward == null)
            return;

        if (selectReward.Count > 4)
        {
            return;
        }
        for (int i = 0; i < selectReward.Count; i++)
        {
            IRow row = selectReward[i];
            skillItems[i].SetData(row.Query<int>("skill_id"));
        }
    }

    /// <summary>
    /// Checks run in this order: a selection exists, the floor is not yet expanded, the previous
    /// floor is expanded, and the chosen resource covers the formula cost. Only then does a
    /// confirmation dialog open, and confirming sends CmdExtendLibrary with the 1-based floor and
    /// the resource name. Example: floor index 2 with index 1 unexpanded shows a message naming
    /// label 1.
    /// </summary>
    private void ExpandFloor(bool isGem)
    {
        if (floorIndex < 0)
        {
            MessageM.ShowMessage(L.SkillBookExpand_2);
            return;
        }

        if (SkillShopM.HasExpand(floorIndex))
        {
            MessageM.ShowMessage(L.SkillBookExpand_3);
            return;
        }

        if (floorIndex - 1 >= 0 && !SkillShopM.HasExpand(floorIndex - 1))
        {
            MessageM.ShowMessage(string.Format(L.SkillBookExpand_4, SkillM_LAYER_NUM[floorIndex - 1]));
            return;
        }
        if (isGem)
        {
            int have = ME.user.QueryGem();
            int need = ScriptM.Formula<int>("CALC_GEM_FOR_EXTEND_LIBRARY", this.actualLayer);
            if (have < need)
            {
                MessageM.ShowMessage(L.SkillBookExpand_5);
                return;
            }
            // The dialog text formats the cost and the current floor's label.
            MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.SkillBookExpand_6, need, SkillM_LAYER_NUM[floorIndex]), delegate (GameObject dialog)
            {
                Logic.Operation.CmdExtendLibrary.Go(floorIndex + 1, "gem");
            });
        }
        else
        {
            int have = ME.user.QueryAttrib("skill_learn_point");
            int need = ScriptM.Formula<int>("CALC_LEARNPOINT_FOR_EXTEND_LIBRARY", this.actualLayer);
            if (have < need)
            {
                MessageM.ShowMessage(L.SkillBookExpand_7);
                return;
            }

            MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.SkillBookExpand_8, need, SkillM_LAYER_NUM[floorIndex]), delegate (GameObject dialog)
            {
                Logic.Operation.CmdExtendLibrary.Go(floorIndex + 1, "skill_learn_point");
            });
        }
    }

    /// <summary>
    /// The claimed state is checked before the expanded state. The command sends the 1-based floor,
    /// and the extend_library_bonus trigger refreshes the view when that field changes.
    /// </summary>
    private void GetLayerReward(GameObject sender)
    {
        if (SkillBookFloorItem.selectedItem == null)
        {
            MessageM.ShowMessage(L.SkillBookExpand_9);
            return;
        }
        if (SkillShopM.HasGetLayerBonus(floorIndex))
        {
            MessageM.ShowMessage(string.Format(L.SkillBookExpand_10, SkillM_LAYER_NUM[floorIndex]));
            return;
        }
        if (!SkillShopM.HasExpand(floorIndex))
        {
            MessageM.ShowMessage(string.Format(L.SkillBookExpand_11, SkillM_LAYER_NUM[floorIndex]));
            return;
        }

        Logic.Operation.CmdGetExtendLibraryBonus.Go(floorIndex + 1);
    }
}

/// <summary>
/// One of four library book slots. skillId 0 marks an empty slot: clicks are ignored and SetData
/// loads no icon.
/// </summary>
public class SkillBookExpandItem : MonoBehaviour
{
    private UITexture icon;
    private GameObject selectedOb;
    public static SkillBookExpandItem selectedItem;
    public int skillId;

    private void Awake()
    {
        Scheduler.Call(delegate()
        {
            icon = U3DUtil.FindChildDeep(gameObject, "Icon").GetComponent<UITexture>();
            selectedOb = U3DUtil.FindChildDeep(gameObject, "Selected");
        });
    }

    void OnClick()
    {
        if (skillId == 0) return;
        SetSelected(true);
    }

    /// <summary>
    /// The previous item is deselected first. That nested call with false also calls
    /// SelectBookEvent with the old id, then this call writes the new book's text over it. When a
    /// floor selection clears a book, the same path runs before SelectFloorEvent replaces the text.
    /// </summary>
    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedItem != null)
            {
                selectedItem.SetSelected(false);
            }
            selectedItem = this;
        }
        selectedOb.SetActive(selected);
        SkillBookExpand.singleton.SelectBookEvent(skillId);
    }

    /// <summary>
    /// The local string icon shadows the field, hence this.icon below. The callback checks that the
    /// captured id still equals skillId, so a slow download for an earlier id cannot replace a
    /// newer icon.
    /// </summary>
    public void SetData(int id)
    {
        this.skillId = id;
        if (skillId == 0) return;
        string icon = SkillM.GetSkillBookIcon(skillId);
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(icon),
        delegate (UnityEngine.Object ob)
        {
            if (id == skillId && this.icon != null)
                this.icon.GetComponent<UITexture>().mainTexture = ob as Texture;
        }, ResourceCtr.PRIORITY.NORMAL);
    }
}

/// <summary>
/// One of six floor entries. index is set by SetData and is read through the static selectedItem as
/// SkillBookExpand's floorIndex.
/// </summary>
public class SkillBookFloorItem : MonoBehaviour
{
    private UILabel floorName;
    private UILabel isGet;
    private UISprite icon;
    private UISprite locked;
    private GameObject selectedOb;
    private IRow data;
    public int index;
    public static SkillBookFloorItem selectedItem;
    private void Awake()
    {
        Scheduler.Call(delegate()
        {
            floorName = U3DUtil.FindChildDeep(gameObject, "Name").GetComponent<UILabel>();
            icon = U3DUtil.FindChildDeep(gameObject, "Icon").GetComponent<UISprite>();
            selectedOb = U3DUtil.FindChildDeep(gameObject, "Selected");
            locked = U3DUtil.FindChildDeep(gameObject, "Locked").GetComponent<UISprite>();
            isGet = U3DUtil.FindChildDeep(gameObject, "IsGet").GetComponent<UILabel>();
            locked.gameObject.SetActive(true);
        });
    }

    void OnClick()
    {
        // Floors 0..3 are always selectable, and 4 and 5 only when SkillShopM.CanExpand allows
        // them.
        if (index > 3 && !SkillShopM.CanExpand(index)) return;

        SetSelected(true);
    }

    /// <summary>
    /// Selecting a floor clears any selected book, whose deselection writes book text, and then
    /// calls SelectFloorEvent so the floor's text is the last one shown. Deselecting only hides the
    /// marker.
    /// </summary>
    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedItem != null)
            {
                selectedItem.SetSelected(false);
            }
            selectedItem = this;
            if (SkillBookExpandItem.selectedItem != null)
            {
                SkillBookExpandItem.selectedItem.SetSelected(false);
                SkillBookExpandItem.selectedItem = null;
            }
            SkillBookExpand.singleton.SelectFloorEvent();
        }
        selectedOb.SetActive(selected);
    }

    /// <summary>
    /// The SkillShopM state is read for the given index before it is stored. The icon is gray
    /// unless the floor is expanded. The lock shows only on floors above 3 that cannot be expanded,
    /// and the claimed label shows once the bonus is taken.
    /// </summary>
    public void SetData(int index)
    {
        bool hasExpand = SkillShopM.HasExpand(index);
        bool hasGot = SkillShopM.HasGetLayerBonus(index);
        this.index = index;
        string numStr = string.Empty;
        if (SkillBookExpand.SkillM_LAYER_NUM.Length >= index)
        {
            numStr = SkillBookExpand.SkillM_LAYER_NUM[index];
        }
        floorName.text = numStr;
        if (icon != null)
        {
            icon.spriteName = hasExpand ? "tower" : "tower_gray";
        }
        bool canExpand = SkillShopM.CanExpand(index);
        if (locked != null)
        {
            if (index > 3)
            {
                locked.gameObject.SetActive(!canExpand);
            }
            else
            {
                locked.gameObject.SetActive(false);
            }
        }
        if (isGet != null)
        {
            isGet.gameObject.SetActive(hasGot);
            isGet.text = L.SkillBookExpand_12;
        }
    }
}

/// <summary>
/// Shop view with six fixed slots paged over SkillShopM.GetSkillBookTypes(). currPage starts at 0
/// and wraps in both directions.
/// </summary>
public class SkillBookShop : MonoBehaviour
{
    private const int  PAGE_SIZE = 6;
    public static SkillBookShop singleton;
    [HideInInspector]
    public ScrollInfoPanel infoPanel;
    public GameObject preBtn;
    public GameObject nextBtn;
    public UILabel pageLabel;
    public UIGrid grid;
    public Texture returnBtn;
    public Texture skillBookIcon;
    public GameObject bookItem;
    public UITexture halfIcon;

    public int totolPage;
    private int currPage;
    public int ti;

    private List<IRow> bookTypes = new List<IRow>();
    private List<SkillBookShopItem> skillItems = new List<SkillBookShopItem>();
 
    private void Awake()
    {
        Scheduler.Call(delegate()
        {
            singleton = this;
            GameObject oriInfoObj = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject infoObj = GameObjectLoader.InstantiateLayer(oriInfoObj, transform.FindChild("Panel"));
            this.infoPanel = infoObj.GetComponent<ScrollInfoPanel>();

            infoPanel.AddButton(returnBtn, delegate (int index)
            {
                WorldMapControl.Show();                
            });
            infoPanel.AddAttribInfo("skill_learn_point", skillBookIcon);

            ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_30003",
                    delegate (UnityEngine.Object ob)
                    {
                        if (halfIcon == null) return;
                        halfIcon.mainTexture = ob as Texture;
                        halfIcon.alpha = 1;
                    }, ResourceCtr.PRIORITY.NORMAL);
            bookTypes = SkillShopM.GetSkillBookTypes();

            for (int i = 0; i < PAGE_SIZE; i++)
            {
                GameObject bookObj = GameObjectLoader.InstantiateLayer(bookItem, grid.transform);
                bookObj.SetActive(true);
                bookObj.name = i.ToString();
                skillItems.Add(bookObj.AddComponent<SkillBookShopItem>());
            }
            grid.Reposition();
           

            // Integer division rounds toward zero. Example: 13 types give 12 / 6 + 1 = 3 pages,
            // and 0 types give 0 + 1 = 1 page. If SkillShopM.CanExpand(0) is false, the count
            // drops by one, so 13 types give 2.
            totolPage = (bookTypes.Count - 1) / PAGE_SIZE + 1;
            if (!SkillShopM.CanExpand(0))
            {
                totolPage--;
            }
            UpdateBooks(currPage);

            // preBtn steps back and nextBtn steps forward, and each wraps around.
            preBtn.GetComponent<CButton>().ClickHandler += PageDown;
            nextBtn.GetComponent<CButton>().ClickHandler += PageUp;

            // Any change to skill_learn_point clears ti, which lifts the 5000-tick purchase
            // throttle in SkillBookShopItem.BuyBook.
            Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), new string[] { "skill_learn_point" }, new Task((object para, object[] list) =>
            {
                this.ti = 0;
            }));
        });
    }
    private void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            Logic.ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID().ToString());
        });
    }

    /// <summary>
    /// The label shows the page 1-based. Slot i shows row page * 6 + i when that row exists and its
    /// floor is below 2 or SkillShopM.CanExpand(floor - 2) holds. Otherwise the slot is hidden.
    /// Example: page 1, slot 2 shows row 8.
    /// </summary>
    private void UpdateBooks(int page)
    {
        pageLabel.text = string.Format("{0}/{1}", page + 1, totolPage);

        int start = page * PAGE_SIZE;

        for (int i = 0; i < PAGE_SIZE; i++)
        {
            if (bookTypes.Count > start + i)
            {
                IRow row = bookTypes[start + i];
                if (row.Query<int>("floor") < 2 || SkillShopM.CanExpand(row.Query<int>("floor") - 2))
                {
                    skillItems[i].SetData(row);
                }
                else
                {
                    skillItems[i].SetData(null);
                }
            }
            else
            {
                skillItems[i].SetData(null);
            }
        }
    }

    /// <summary>
    /// Stepping back from page 0 goes to the last page, totolPage - 1.
    /// </summary>
    private void PageDown(GameObject sender)
    {
        currPage--;
        if (currPage < 0)
        {
            currPage = totolPage - 1;
        }
        UpdateBooks(currPage);
    }

    /// <summary>
    /// Stepping past the last page goes back to page 0.
    /// </summary>
    private void PageUp(GameObject sender)
    {
        currPage++;
        if (currPage >= totolPage)
        {
            currPage = 0;
        }
        UpdateBooks(currPage);
    }


    /// <summary>
    /// Redraws the current page. SkillBookUI calls this when the lottery tab is chosen.
    /// </summary>
    public void AutoUpdateBooks()
    {
        UpdateBooks(currPage);
    }
}

/// <summary>
/// One shop slot. A null data row means the slot is empty and its panel is hidden.
/// </summary>
public class SkillBookShopItem : MonoBehaviour
{
    private UILabel typeName;
    private UILabel price;
    private UITexture icon;
    private GameObject panel;
    private GameObject selectedOb;
    public static SkillBookShopItem selectedItem;
    private IRow data;

    private void Awake()
    {
        Scheduler.Call(delegate ()
        {
            typeName = U3DUtil.FindChildDeep(gameObject, "Name").GetComponent<UILabel>();
            icon = U3DUtil.FindChildDeep(gameObject, "Icon").GetComponent<UITexture>();
            price = U3DUtil.FindChildDeep(gameObject, "Price").GetComponent<UILabel>();
            panel = U3DUtil.FindChild(this.gameObject, "Panel");
            selectedOb = U3DUtil.FindChildDeep(gameObject, "Selected");
            GetComponentInChildren<CButton>().ClickHandler += BuyBook;
        });
    }

    void OnClick()
    {
        SetSelected(true);
    }

    /// <summary>
    /// The text is set from GetSkillGroupDesc(data) on both select and deselect, so the previous
    /// item writes its text first and this one then overwrites it.
    /// </summary>
    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedItem != null)
            {
                selectedItem.SetSelected(false);
            }
            selectedItem = this;
        }
        selectedOb.SetActive(selected);
        SkillBookShop.singleton.infoPanel.UpdateText(SkillShopM.GetSkillGroupDesc(data));
    }

    /// <summary>
    /// The price comes from CALC_SKILL_BOOK_PRICE applied to the row's floor. For floors 2 and up,
    /// the name is the layer label with an NGUI color tag, gold when expanded and gray otherwise,
    /// so floor 3 shows label 1. Lower floors show the first space-separated word of the row's
    /// name.
    /// </summary>
    public void SetData(IRow row)
    {
        this.data = row;
        if (data == null)
        {
            panel.SetActive(false);
            return;
        }

        if (price != null)
        {
            price.text = ScriptM.Formula<int>("CALC_SKILL_BOOK_PRICE", data.Query<int>("floor")).ToString();
        }
        panel.SetActive(true);
        int floor = data.Query<int>("floor");
        if (floor >= 2)
        {
            typeName.text = string.Format("{0}{1}", SkillShopM.HasExpand(floor - 2) ? "[ffc75a]" : "[8e8e8e]", SkillBookExpand.SkillM_LAYER_NUM[floor - 2]);
        }
        else
        {
            typeName.text = data.Query<string>("name").Split(' ')[0];
        }

        int iconID = data.Query<int>("icon");
        ResourceCtr.DownLoad("Textures/itemIcon/itemicon_" + iconID,
        delegate (UnityEngine.Object ob)
        {
            // The icon is applied only if the slot still holds a row with the same icon id, so a
            // late download cannot overwrite a newer row's icon.
            if (icon != null && data != null && data.Query<int>("icon") == iconID)
                icon.mainTexture = ob as Texture;
        }, ResourceCtr.PRIORITY.NORMAL);
    }

    /// <summary>
    /// The item is selected first, so the text updates even when the purchase is refused. Checks
    /// run in this order: slot not empty, a free container position, at least 1800 learn points,
    /// and the book's floor expanded. Only after these does the throttle apply.
    /// </summary>
    private void BuyBook(GameObject sender)
    {
        SetSelected(true);
        if (data == null) return;

        string pos = ContainerM.GetFreePos(ME.user, 1);
        if (string.IsNullOrEmpty(pos))
        {
            App.alart.Show(L.SkillBookShop_1);
            return;
        }
        
        if (ME.user.QueryAttrib("skill_learn_point") < 1800)
        {
            MessageM.ShowMessage(L.SkillBookShop_2);
            return;
        }

        int floor = data.Query<int>("floor");
        if (floor >= 2)
        {
            if (!SkillShopM.HasExpand(floor - 2))
            {
                MessageM.ShowMessage(string.Format(L.SkillBookShop_3, SkillBookExpand.SkillM_LAYER_NUM[floor - 2]));
                return;
            }
        }

        // The throttle is shared by every slot through the shop singleton. A click less than 5000
        // ticks after the last sent purchase is dropped without a message, and ti is then stamped
        // before the command is sent.
        if (GameUtil.Tick - SkillBookShop.singleton.ti < 5000) return;
        SkillBookShop.singleton.ti = GameUtil.Tick;
        
        Logic.Operation.CmdBuySkillBook.Go(data.Query<string>("name"));
    }
}

/// <summary>
/// Three-tab host. Each handler marks its own button's Clicked child, shows its panel and hides the
/// other two.
/// </summary>
public class SkillBookUI : MonoBehaviour
{
    public GameObject skillShopBtn;
    public GameObject skillLotteryBtn;
    public GameObject skillExpandBtn;
    public GameObject skillShop;
    public GameObject skillLottery;
    public GameObject skillExpand;

    private void Awake()
    {
        Scheduler.Call(delegate()
        {
            // 加载背景
            GameObject ob = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(ob, transform);
            

            skillShopBtn.GetComponent<CButton>().ClickHandler += SkillShopBtnClicked;
            skillLotteryBtn.GetComponent<CButton>().ClickHandler += SkillLotteryBtnClicked;
            skillExpandBtn.GetComponent<CButton>().ClickHandler += SkillExpandBtnClicked;

            // The shop tab opens by default. The sender argument is not used by the handlers.
            SkillShopBtnClicked(null);
        });
    }

    private void SkillShopBtnClicked(GameObject sender)
    {
        
        U3DUtil.FindChild(skillShopBtn, "Clicked").SetActive(true);
        U3DUtil.FindChild(skillLotteryBtn, "Clicked").SetActive(false);
        U3DUtil.FindChild(skillExpandBtn, "Clicked").SetActive(false);
        skillShop.SetActive(true);
        skillLottery.SetActive(false);
        skillExpand.SetActive(false);
    }

    private void SkillLotteryBtnClicked(GameObject sender)
    {
        U3DUtil.FindChild(skillShopBtn, "Clicked").SetActive(false);
        U3DUtil.FindChild(skillLotteryBtn, "Clicked").SetActive(true);
        U3DUtil.FindChild(skillExpandBtn, "Clicked").SetActive(false);
        skillLottery.SetActive(true);
        skillShop.SetActive(false);
        skillExpand.SetActive(false);
        // The shop singleton may not exist yet, so it is checked before its current page is
        // redrawn.
        if (SkillBookShop.singleton != null)
        {
            SkillBookShop.singleton.AutoUpdateBooks();
        }
    }

    private void SkillExpandBtnClicked(GameObject sender)
    {
        U3DUtil.FindChild(skillExpandBtn, "Clicked").SetActive(true);
        U3DUtil.FindChild(skillShopBtn, "Clicked").SetActive(false);
        U3DUtil.FindChild(skillLotteryBtn, "Clicked").SetActive(false);
        skillExpand.SetActive(true);
        skillShop.SetActive(false);
        skillLottery.SetActive(false);
    }
}
