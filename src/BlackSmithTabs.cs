/*
 * Three blacksmith tab panels draw slots for the equipment returned by
 * BlackSmithUI.singleton.GetEquipProp(): an enchant tab with a row of property slots, an enchase
 * tab with a single slot, and an identify tab with a fixed list of rows. Inside a Scheduler.Call
 * from Awake, each panel registers trigger fields on the equipment's dbase. The keys are its
 * instance id plus a suffix, and OnDestroy removes the same keys. When watched fields such as
 * enchant_cost, enchase_cost, prop_ex or blacksmith_degree change, the handlers redraw only while
 * the panel is active in the hierarchy. OnEnable redraws again, so a hidden panel catches up when
 * shown. Selection is tracked by the highlight child named SelectOb, and for enchant slots also by
 * the static EquipEnchantItem.selectedItem, which the info text reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using LPC = Logic.LPC;

/// <summary>
/// Enchant tab. It shows the equipment icon with its quality highlight and one EquipEnchantItem per
/// entry of propItems, and keeps the info panel and clear button in step with the current
/// selection.
/// </summary>
public class EquipEnchantUI : MonoBehaviour
{
    /// <summary>
    /// Set in the Awake callback; EquipEnchantItem reaches propItems and OnItemClick through it.
    /// </summary>
    public static EquipEnchantUI singleton;
    /// <summary>
    /// Holds the SelectOb highlight child of the selected object, not the object itself; null means
    /// nothing is selected.
    /// </summary>
    private GameObject lastSelected;
    public GameObject equipItem, enchaseItem;
    public List<GameObject> propItems;
    public Texture clearTex;
    /// <summary>
    /// Taken from the equipment icon's starting texture and reused as the placeholder for empty
    /// icons, including by EquipEnchantItem.SetData.
    /// </summary>
    public static Texture emptyTex;
    private int enchasePropId;

    void Awake()
    {
        // The handlers are registered under keys built from this object's instance id, so
        // OnDestroy can remove exactly these registrations with the identical keys.
        Scheduler.Call(() =>
        {
            EquipEnchantUI.singleton = this;
            EquipEnchantUI.emptyTex = U3DUtil.FindChildDeep(equipItem, "Icon").GetComponent<UITexture>().mainTexture;
            this.equipItem.GetComponent<CButton>().ClickHandler += new CButton.Click(this.OnItemClick);
            // A new enchase_cost only needs a redraw; EquipInit also rebuilds the slots through
            // PropInit.
            BlackSmithUI.singleton.GetEquipProp().dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "enchase_cost",
                new string[] { "enchase_cost", },
                new Task
                (
                    delegate(object cmd, object[] para)
                    {
                        // Handlers skip work while the panel is hidden; OnEnable redraws when it
                        // is shown again.
                        if (this.gameObject.activeInHierarchy)
                            this.EquipInit();
                    }
                )
            );
            // A change to enchant_cost or blacksmith_degree resets the selection to the equipment
            // and rebuilds the slots, since the degree decides which slots are open.
            BlackSmithUI.singleton.GetEquipProp().dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "enchant_cost",
                new string[] { "enchant_cost", "blacksmith_degree" },
                new Task
                (
                    delegate(object cmd, object[] para)
                    {
                        if (this.gameObject.activeInHierarchy)
                            this.OnItemUpdate();
                    }
                )
            );
            // A degree change also runs the equipment effect as a coroutine tied to this object
            // and refreshes the degree display.
            BlackSmithUI.singleton.GetEquipProp().dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "blacksmith_degree",
                new string[] { "blacksmith_degree" },
                new Task
                (
                    delegate(object cmd, object[] para)
                    {
                        if (this.gameObject.activeInHierarchy)
                        {
                            Coroutine.DispatchService(BlackSmithUI.singleton.EffEquip(this.equipItem), this.gameObject);
                            BlackSmithUI.singleton.SetDegree(this.equipItem);
                        }
                    }
                )
            );
        });
    }

    void Start()
    {
        Scheduler.Call(() =>
        {
            this.EquipInit();
        });
    }

    void OnDestroy()
    {
        // Skips cleanup when the blacksmith UI or its equipment is already gone, since then there
        // is no dbase to remove the triggers from.
        if (null == BlackSmithUI.singleton || null == BlackSmithUI.singleton.GetEquipProp())
            return;
        BlackSmithUI.singleton.GetEquipProp().dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "enchase_cost");
        BlackSmithUI.singleton.GetEquipProp().dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "enchant_cost");
        BlackSmithUI.singleton.GetEquipProp().dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "blacksmith_degree");
    }

    /// <summary>
    /// Clears any slot selection, including EquipEnchantItem.selectedItem, then selects the
    /// equipment and rebuilds the slots.
    /// </summary>
    private void OnItemUpdate()
    {
        if (null != BlackSmithUI.singleton)
        {
            SetSelected(null, false);
            this.OnItemClick(equipItem);
            this.PropInit();
        }
    }

    void OnEnable()
    {
        // This tab shows the buy button and hides the tag sprite; EquipIdentify does the opposite.
        BlackSmithUI.singleton.buyBtn.SetActive(true);
        BlackSmithUI.singleton.tagSprite.SetActive(false);
        // With nothing selected, the equipment is selected first; EquipInit then refreshes the
        // icon, highlight and slots in every case.
        if (null == lastSelected)
            this.OnItemUpdate();
        this.EquipInit();
    }

    void OnDisable()
    {
        // Dropping the selection on hide makes the next OnEnable start again from the equipment.
        if( null != lastSelected )
            SetSelected(null, false);
    }

    /// <summary>
    /// Receives clicks from the equipment's CButton and from EquipEnchantItem.OnClick. OnClick sets
    /// EquipEnchantItem.selectedItem before calling here, and UpdateInfoDesc relies on that order
    /// for slot clicks.
    /// </summary>
    public void OnItemClick(GameObject sender)
    {
        if (null == sender || lastSelected == sender)
        {
            return;
        }
        if (null != EnchantItem.selectedItem)
        {
            EnchantItem.selectedItem.SetSelected(false);
        }
        // The highlight moves first; then the info text and buttons are rebuilt for the new
        // target.
        SetSelected(sender, true);
        UpdateInfoDesc(sender);
        this.InitButtons();
    }

    /// <summary>
    /// Turns off the previous highlight, then either shows the SelectOb child of ob or, when
    /// disabling, forgets both the highlight and the selected enchant slot. ob is only read when
    /// enable is true.
    /// </summary>
    public void SetSelected(GameObject ob, bool enable)
    {
        if (null != lastSelected)
        {
            lastSelected.SetActive(false);
        }

        if (enable)
        {
            lastSelected = U3DUtil.FindChildDeep(ob, "SelectOb");
            if (null != lastSelected)
                lastSelected.SetActive(true);
        }
        else
        {
            lastSelected = null;
            EquipEnchantItem.selectedItem = null;
        }
    }

    /// <summary>
    /// Picks the info mode from the clicked object: the equipment, the enchase item, or otherwise
    /// an enchant slot. In that last case the property id comes from EquipEnchantItem.selectedItem,
    /// so it must be set for any other sender.
    /// </summary>
    private void UpdateInfoDesc(GameObject ob)
    {
        if (ob == equipItem)
        {
            BlackSmithUI.singleton.ShowInfo("equip", 0, false);
        }
        else if (ob == enchaseItem)
        {
            BlackSmithUI.singleton.ShowInfo("enchase", this.enchasePropId, false);
        }
        else
        {
            BlackSmithUI.singleton.ShowInfo("enchant", EquipEnchantItem.selectedItem.propId, true, true);
        }
    }

    /// <summary>
    /// Clears the existing buttons and adds the clear button only when enchant_cost is a non-empty
    /// array. Pressing it asks for confirmation, then sends clear_enchant with the equipment rid.
    /// </summary>
    private void InitButtons()
    {
        BlackSmithUI.singleton.ClearButtons();
        if (null != BlackSmithUI.singleton.GetEquipProp().Query("enchant_cost")
            && BlackSmithUI.singleton.GetEquipProp().Query("enchant_cost").IsArray
            && BlackSmithUI.singleton.GetEquipProp().Query("enchant_cost").AsArray.Count > 0)
        {
            BlackSmithUI.singleton.infoPanel.AddButton(clearTex, delegate(int index)
            {
                MenuFactory.ShowBoolDialog(String.Format(L.BlackSmith_38), "", delegate(GameObject dialog)
                {
                    Operation.CmdBlackSmithAction.Go("clear_enchant", Operation.PackArgs("equipment_rid", BlackSmithUI.singleton.rid));
                });
            });
        }
    }

    /// <summary>
    /// Redraws the equipment icon and quality highlight, then the slots. With no equipment it shows
    /// the placeholder and returns before PropInit.
    /// </summary>
    private void EquipInit()
    {
        Property p = BlackSmithUI.singleton.GetEquipProp();
        //获得装备光效
        UISprite sprite = U3DUtil.FindChildDeep(equipItem, "Color").GetComponent<UISprite>();
        UITexture icon = U3DUtil.FindChildDeep(equipItem, "Icon").GetComponent<UITexture>();
        if (p == null)
        {
            sprite.gameObject.SetActive(false);
            icon.mainTexture = EquipEnchantUI.emptyTex;
            return;
        }
        int id = p.GetClassID();
        // The icon loads through a callback, which checks the widget in case it was destroyed
        // before the texture arrived.
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(id), delegate(UnityEngine.Object texture)
        {
            if (null != icon)
            {
                icon.mainTexture = texture as UnityEngine.Texture;
            }
        });
        // Maps the equipment's color value to a highlight sprite. The two gold values share one
        // sprite, and any other value hides the highlight.
        switch (p.Query<int>("color"))
        {
            case ColorLPC.NC_BLUE:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（蓝）";
                break;
            case ColorLPC.NC_DARKGOLDENROD:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（暗金）";
                break;
            case ColorLPC.NC_GOLD:
            case ColorLPC.NC_NGOLD:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（黄）";
                break;
            case ColorLPC.NC_GREEN:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（绿）";
                break;
            default:
                sprite.gameObject.SetActive(false);
                break;
        }
        this.PropInit();
    }

    /// <summary>
    /// Refreshes the degree display, works out how many slots the current degree opens, and fills
    /// each propItems slot from enchant_cost.
    /// </summary>
    private void PropInit()
    {
        BlackSmithUI.singleton.SetDegree(equipItem);
        LPC.LPCValue enchantCosts = BlackSmithUI.singleton.GetEquipProp().Query("enchant_cost");
        // degreeOpen ends as the last index of totem2pos whose threshold the degree reaches. The
        // scan goes in order and stops at the first threshold it misses. For example, thresholds
        // 0, 20, 50 with degree 30 give 1, so slots 0 and 1 are open. A degree below the first
        // threshold leaves -1 and every slot locked.
        int degreeOpen = -1;
        for (int i = 0; i < BlackSmithUIM.totem2pos.Count; i++)
        {
            if (BlackSmithUI.singleton.GetEquipDegree() < BlackSmithUIM.totem2pos[i]) break;
            degreeOpen = i;
        }
        for (int i = 0; i < this.propItems.Count; i++)
        {
            // A slot without an EquipEnchantItem gets one added on first use.
            EquipEnchantItem item = this.propItems[i].GetComponent<EquipEnchantItem>();
            if(null == item)
                item = this.propItems[i].AddComponent<EquipEnchantItem>();

            // A slot past the end of enchant_cost is drawn empty, as is every slot when
            // enchant_cost is missing or not an array. Empty slots are still open or locked by
            // degree.
            if (null == enchantCosts || !enchantCosts.IsArray || enchantCosts.AsArray.Count <= i)
            {
                item.SetData(null, i <= degreeOpen);
            }
            else
            {
                item.SetData(enchantCosts.AsArray[i], i <= degreeOpen);
            }
        }
    }
}

/// <summary>
/// One enchant slot. It caches its child widgets in Awake and draws an empty, locked or filled
/// state from one enchant_cost entry.
/// </summary>
public class EquipEnchantItem : MonoBehaviour
{
    private UISprite bg;
    private UITexture icon;
    private UISprite color;
    private GameObject label;
    private GameObject type;
    /// <summary>
    /// Property id from the entry's first element, or 0 for an empty slot.
    /// </summary>
    public int propId;
    /// <summary>
    /// The chosen slot, shared with EquipEnchantUI; its SetSelected(null, false) clears it.
    /// </summary>
    public static EquipEnchantItem selectedItem;

    /// <summary>
    /// Looks up the BG, Icon, Color, Name and Type children. Type may be absent, so later code
    /// null-checks it.
    /// </summary>
    void Awake()
    {
        bg = U3DUtil.FindChildDeep(this.gameObject, "BG").GetComponent<UISprite>();
        icon = U3DUtil.FindChildDeep(this.gameObject, "Icon").GetComponent<UITexture>();
        color = U3DUtil.FindChildDeep(this.gameObject, "Color").GetComponent<UISprite>();
        label = U3DUtil.FindChildDeep(this.gameObject, "Name");
        type = U3DUtil.FindChildDeep(this.gameObject, "Type");
    }

    /// <summary>
    /// v is an array whose first element is the property id, or null for an empty slot; enable says
    /// whether the degree has opened the slot. The ButtonClickEffect enabled flag doubles as the
    /// clickable flag that OnClick checks.
    /// </summary>
    public void SetData(LPC.LPCValue v, bool enable)
    {
        // An empty open slot shows the plain frame and the Type hint. A locked slot shows the lock
        // frame and a label with the threshold from totem2pos at this slot's index in propItems.
        if (null == v)
        {
            this.propId = 0;
            if (enable)
            {
                bg.spriteName = "方形框70";
                label.SetActive(false);
                if (null != type)
                    type.SetActive(true);
            }
            else
            {
                bg.spriteName = "方形锁70";
                label.SetActive(true);
                if (null != type)
                    type.SetActive(false);
                // The index comes from EquipEnchantUI.singleton.propItems, so this object must be
                // in that list; a threshold of 50 shows as 50%.
                label.GetComponent<UILabel>().text = String.Format("{0}%",BlackSmithUIM.totem2pos[EquipEnchantUI.singleton.propItems.IndexOf(this.gameObject)]);
            }
            this.gameObject.GetComponent<ButtonClickEffect>().enabled = false;
            icon.mainTexture = EquipEnchantUI.emptyTex;
            color.gameObject.SetActive(false);
        }
        else
        {
            // A filled slot is always shown open and made clickable; its icon and highlight come
            // from the property id.
            this.propId = v.AsArray[0].AsInt;
            bg.spriteName = "方形框70";
            label.SetActive(false);
            if (null != type)
                type.SetActive(false);
            this.gameObject.GetComponent<ButtonClickEffect>().enabled = true;

            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(BlackSmithUIM.GetPropertyIcon(v.AsArray[0].AsInt)), delegate(UnityEngine.Object texture)
            {
                if (null != icon)
                {
                    icon.mainTexture = texture as UnityEngine.Texture;
                }
            });
            // The property's color tag picks one of three highlight sprites; any other tag hides
            // the highlight.
            switch (BlackSmithUIM.GetPropertyColor(v.AsArray[0].AsInt))
            {
                case "[46bfb8]":
                    color.gameObject.SetActive(true);
                    color.spriteName = "图标（蓝）";
                    break;
                case "[ffc75a]":
                    color.gameObject.SetActive(true);
                    color.spriteName = "图标（黄）";
                    break;
                case "[e4751b]":
                    color.gameObject.SetActive(true);
                    color.spriteName = "图标（暗金）";
                    break;
                default:
                    color.gameObject.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Ignores clicks on empty or locked slots. It sets selectedItem before notifying the panel so
    /// UpdateInfoDesc can read it, then plays the button sound.
    /// </summary>
    void OnClick()
    {
        if (false == this.gameObject.GetComponent<ButtonClickEffect>().enabled)
            return;
        selectedItem = this;
        EquipEnchantUI.singleton.OnItemClick(this.gameObject);
        SoundPlay.PlayAgain("ef_btn_010");
    }
}

/// <summary>
/// Enchase tab. It works like the enchant tab, but with a single enchase slot drawn from the first
/// enchase_cost entry, and both the equipment and that slot are clickable through CButton.
/// </summary>
public class EquipEnchaseUI : MonoBehaviour
{
    const int degreeNum = 0;
    public static EquipEnchaseUI singleton;
    private GameObject lastSelected;
    public GameObject equipItem, enchaseItem;
    public List<GameObject> propItems;
    public Texture clearTex;
    public static Texture emptyTex = null;
    /// <summary>
    /// Property id of the enchase slot, 0 when empty. It is static, so every instance shares it,
    /// and UpdateInfoDesc reads it.
    /// </summary>
    public static int propId;

    void Awake()
    {
        Scheduler.Call(() =>
        {
            EquipEnchaseUI.singleton = this;
            EquipEnchaseUI.emptyTex = U3DUtil.FindChildDeep(equipItem, "Icon").GetComponent<UITexture>().mainTexture;
            this.equipItem.GetComponent<CButton>().ClickHandler += new CButton.Click(this.OnItemClick);
            this.enchaseItem.GetComponent<CButton>().ClickHandler += new CButton.Click(this.OnItemClick);
            // Here enchase_cost resets the selection and redraws the slot, enchant_cost calls
            // EnchantInit, and blacksmith_degree plays the equipment effect and refreshes the
            // degree.
            BlackSmithUI.singleton.GetEquipProp().dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "enchase_cost",
                new string[] { "enchase_cost", },
                new Task
                (
                    delegate(object cmd, object[] para)
                    {
                        if (this.gameObject.activeInHierarchy)
                            this.OnItemUpdate();
                    }
                )
            );
            BlackSmithUI.singleton.GetEquipProp().dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "enchant_cost",
                new string[] { "enchant_cost", },
                new Task
                (
                    delegate(object cmd, object[] para)
                    {
                        if (this.gameObject.activeInHierarchy)
                            this.EnchantInit();
                    } 
                )
             );
            BlackSmithUI.singleton.GetEquipProp().dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "blacksmith_degree",
                new string[] { "blacksmith_degree" },
                new Task
                (
                    delegate(object cmd, object[] para)
                    {
                        if (this.gameObject.activeInHierarchy)
                        {
                            Coroutine.DispatchService(BlackSmithUI.singleton.EffEquip(this.equipItem), this.gameObject);
                            BlackSmithUI.singleton.SetDegree(this.equipItem);
                        }
                    }
                )
            );
        });
    }

    void Start()
    {
        Scheduler.Call(() =>
        {
            EquipInit();
        });
    }

    void OnDestroy()
    {
        if (null == BlackSmithUI.singleton || null == BlackSmithUI.singleton.GetEquipProp())
            return;
        BlackSmithUI.singleton.GetEquipProp().dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "enchant_cost");
        BlackSmithUI.singleton.GetEquipProp().dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "enchase_cost");
        BlackSmithUI.singleton.GetEquipProp().dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "blacksmith_degree");
    }

    /// <summary>
    /// Resets the selection to the equipment and redraws the enchase slot.
    /// </summary>
    private void OnItemUpdate()
    {
        if (null != BlackSmithUI.singleton)
        {
            SetSelected(null, false);
            this.OnItemClick(equipItem);
            this.PropInit();
        }
    }

    void OnEnable()
    {
        BlackSmithUI.singleton.buyBtn.SetActive(true);
        BlackSmithUI.singleton.tagSprite.SetActive(false);
        // With nothing selected, the equipment is clicked directly, which also plays the sound.
        // EquipInit then redraws everything, including the slot.
        if (null == lastSelected)
            this.OnItemClick(equipItem);
        this.EquipInit();
    }

    void OnDisable()
    {
        if (null != lastSelected)
            SetSelected(null, false);
    }

    public void OnItemClick(GameObject sender)
    {
        // Besides a null or repeated sender, clicks on objects whose ButtonClickEffect is disabled
        // are ignored; an empty enchase slot is one such object. Every sender must carry that
        // component.
        if (null == sender || lastSelected == sender || !sender.GetComponent<ButtonClickEffect>().enabled)
        {
            return;
        }

        if (null != EnchaseItem.selectedItem)
        {
            EnchaseItem.selectedItem.SetSelected(false);
        }
        SetSelected(sender, true);
        UpdateInfoDesc(sender);
        // The click sound is played here for both the equipment and the enchase slot.
        SoundPlay.PlayAgain("ef_btn_010");
        this.InitButtons();
    }

    /// <summary>
    /// Works like the enchant tab's SetSelected, but leaves the enchant slot selection untouched.
    /// </summary>
    public void SetSelected(GameObject ob, bool enable)
    {
        if (null != lastSelected)
        {
            lastSelected.SetActive(false);
        }

        if (enable)
        {
            lastSelected = U3DUtil.FindChildDeep(ob, "SelectOb");
            if (null != lastSelected)
                lastSelected.SetActive(true);
        }
        else
        {
            lastSelected = null;
        }
    }

    /// <summary>
    /// Only the equipment and the enchase slot produce info; any other object leaves the info panel
    /// as it was.
    /// </summary>
    private void UpdateInfoDesc(GameObject ob)
    {
        if (ob == equipItem)
        {
            BlackSmithUI.singleton.ShowInfo("equip", 0, false);
        }
        else if (ob == enchaseItem)
        {
            BlackSmithUI.singleton.ShowInfo("enchase", propId, false);
        }
    }

    /// <summary>
    /// Adds the clear button only when enchase_cost is a non-empty array; confirming sends
    /// clear_enchase with the equipment rid.
    /// </summary>
    private void InitButtons()
    {
        BlackSmithUI.singleton.ClearButtons();
        if (null != BlackSmithUI.singleton.GetEquipProp().Query("enchase_cost")
            && BlackSmithUI.singleton.GetEquipProp().Query("enchase_cost").IsArray
            && BlackSmithUI.singleton.GetEquipProp().Query("enchase_cost").AsArray.Count > 0)
        {
            BlackSmithUI.singleton.infoPanel.AddButton(clearTex, delegate(int index)
            {
                MenuFactory.ShowBoolDialog(String.Format(L.BlackSmith_39), "", delegate(GameObject dialog)
                {
                    Operation.CmdBlackSmithAction.Go("clear_enchase", Operation.PackArgs("equipment_rid", BlackSmithUI.singleton.rid));
                });
            });
        }
    }

    /// <summary>
    /// Uses the same icon and highlight logic as the enchant tab, followed by the slot refresh.
    /// With no equipment it stops after showing the placeholder.
    /// </summary>
    private void EquipInit()
    {
        Property p = BlackSmithUI.singleton.GetEquipProp();
        //获得装备光效
        UISprite sprite = U3DUtil.FindChildDeep(equipItem, "Color").GetComponent<UISprite>();
        UITexture icon = U3DUtil.FindChildDeep(equipItem, "Icon").GetComponent<UITexture>();
        if (p == null)
        {
            sprite.gameObject.SetActive(false);
            icon.mainTexture = EquipEnchaseUI.emptyTex;
            return;
        }
        int id = p.GetClassID();
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(id), delegate(UnityEngine.Object texture)
        {
            if (null != icon)
            {
                icon.mainTexture = texture as UnityEngine.Texture;
            }
        });
        switch (p.Query<int>("color"))
        {
            case ColorLPC.NC_BLUE:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（蓝）";
                break;
            case ColorLPC.NC_DARKGOLDENROD:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（暗金）";
                break;
            case ColorLPC.NC_GOLD:
            case ColorLPC.NC_NGOLD:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（黄）";
                break;
            case ColorLPC.NC_GREEN:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（绿）";
                break;
            default:
                sprite.gameObject.SetActive(false);
                break;
        }
        this.PropInit();
        this.EnchantInit();
    }

    private void EnchantInit()
    {
        
    }

    /// <summary>
    /// Only the first enchase_cost entry is shown, and the slot counts as open whenever
    /// blacksmith_degree reads as zero or more.
    /// </summary>
    private void PropInit()
    {
        BlackSmithUI.singleton.SetDegree(equipItem);
        LPC.LPCValue enchaseCosts = BlackSmithUI.singleton.GetEquipProp().Query("enchase_cost");
        if (null == enchaseCosts || !enchaseCosts.IsArray || enchaseCosts.AsArray.Count <= 0)
        {
            this.SetData(this.enchaseItem, null, BlackSmithUI.singleton.GetEquipProp().Query<int>("blacksmith_degree") >= 0);
        }
        else
        {
            this.SetData(this.enchaseItem, enchaseCosts.AsArray[0], BlackSmithUI.singleton.GetEquipProp().Query<int>("blacksmith_degree") >= 0);
        }
    }

    /// <summary>
    /// Looks up the slot's widgets on every call, then draws it empty or filled like
    /// EquipEnchantItem.SetData, but with enchase icons and colors. It writes the static propId and
    /// never shows the Name label.
    /// </summary>
    private void SetData(GameObject ob, LPC.LPCValue v, bool enable)
    {
        UISprite bg = U3DUtil.FindChildDeep(ob, "BG").GetComponent<UISprite>();
        UITexture icon = U3DUtil.FindChildDeep(ob, "Icon").GetComponent<UITexture>();
        UISprite color = U3DUtil.FindChildDeep(ob, "Color").GetComponent<UISprite>();
        GameObject label = U3DUtil.FindChildDeep(ob, "Name");
        GameObject type = U3DUtil.FindChildDeep(ob, "Type");
        if (null == v)
        {
            propId = 0;
            if (enable)
            {
                bg.spriteName = "方形框70";
                label.SetActive(false);
                if (null != type)
                    type.SetActive(true);
            }
            else
            {
                bg.spriteName = "方形锁70";
                label.SetActive(false);
                if (null != type)
                    type.SetActive(false);
            }
            // An empty slot is made unclickable through ButtonClickEffect, which OnItemClick
            // checks.
            ob.GetComponent<ButtonClickEffect>().enabled = false;
            icon.mainTexture = EquipEnchaseUI.emptyTex;
            color.gameObject.SetActive(false);
        }
        else
        {
            propId = v.AsArray[0].AsInt;
            bg.spriteName = "方形框70";
            label.SetActive(false);
            if (null != type)
                type.SetActive(false);
            ob.GetComponent<ButtonClickEffect>().enabled = true;

            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(BlackSmithUIM.GetEnchaseIcon(v.AsArray[0].AsInt)), delegate(UnityEngine.Object texture)
            {
                if (null != icon)
                {
                    icon.mainTexture = texture as UnityEngine.Texture;
                }
            });
            // Maps the enchase color tag to a highlight sprite, using the same three tags as the
            // enchant slots.
            switch (BlackSmithUIM.GetEnchaseColor(v.AsArray[0].AsInt))
            {
                case "[46bfb8]":
                    color.gameObject.SetActive(true);
                    color.spriteName = "图标（蓝）";
                    break;
                case "[ffc75a]":
                    color.gameObject.SetActive(true);
                    color.spriteName = "图标（黄）";
                    break;
                case "[e4751b]":
                    color.gameObject.SetActive(true);
                    color.spriteName = "图标（暗金）";
                    break;
                default:
                    color.gameObject.SetActive(false);
                    break;
            }
        }
    }
}

/// <summary>
/// Identify tab. It builds a fixed set of rows once, fills them from prop_ex/identified, and
/// positions the scroll bar once after the first fill.
/// </summary>
public class EquipIdentify : MonoBehaviour
{
    /// <summary>
    /// Number of rows created and filled; entries of identified past this count are not shown.
    /// </summary>
    const int MAX_IDENTIFY_NUM = 5;

    
    public UIScrollBar scrollBar;
    /// <summary>
    /// 装备
    /// </summary>
    public GameObject equipItem;
    /// <summary>
    /// 属性网格
    /// </summary>
    public UIGrid grid;
    /// <summary>
    /// 属性物体的预制
    /// </summary>
    public GameObject itemPrefab;

    /// <summary>
    /// Cleared after the first scroll bar placement, so Update stops placing it.
    /// </summary>
    private bool scrollBarUpdate = true;
    List<EquipIdentifyItem> items = new List<EquipIdentifyItem>();

    /// <summary>
    /// Static scroll position in rows; -1 means unset. Awake resets it and UpdateEquip sets it.
    /// </summary>
    public static int scrollBarValue = -1;

    void Awake()
    {
        // Rows are created before the triggers are registered, since UpdateEquip indexes items
        // directly.
        Scheduler.Call(() =>
        {
            this.InitEquip();
            EquipIdentify.scrollBarValue = -1;
            // A change to prop_ex or blacksmith_gem_cost refills the rows while the panel is
            // active.
            BlackSmithUI.singleton.GetEquipProp().dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "EquipIdentify",
                new string[] { "prop_ex", "blacksmith_gem_cost" },
                new Task
                (
                    delegate(object cmd, object[] para)
                    {
                        if (this.gameObject.activeInHierarchy)
                            this.UpdateEquip();
                    } 
                )
            );
            BlackSmithUI.singleton.GetEquipProp().dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "blacksmith_degree",
                new string[] { "blacksmith_degree" },
                new Task
                (
                    delegate(object cmd, object[] para)
                    {
                        if (this.gameObject.activeInHierarchy)
                        {
                            Coroutine.DispatchService(BlackSmithUI.singleton.EffEquip(this.equipItem), this.gameObject);
                            BlackSmithUI.singleton.SetDegree(this.equipItem);
                        }
                    }
                )
            );
        });
    }

    void Start()
    {
        Scheduler.Call(() =>
        {
            this.SetEquip();
        });
    }

    void OnEnable()
    {         
        // This tab hides the buy button, shows the tag sprite, clears the action buttons and
        // refills the rows on every show.
        BlackSmithUI.singleton.buyBtn.SetActive(false);
        BlackSmithUI.singleton.tagSprite.SetActive(true);
        BlackSmithUI.singleton.ClearButtons();
        BlackSmithUI.singleton.SetDegree(equipItem);
        this.UpdateEquip();
    }

    void OnDestroy()
    {
        // Trigger removal runs inside Scheduler.Call and rechecks that the blacksmith UI and its
        // equipment still exist.
        Scheduler.Call( () => {
            if (null == BlackSmithUI.singleton || null == BlackSmithUI.singleton.GetEquipProp())
                return;
            BlackSmithUI.singleton.GetEquipProp().dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "EquipIdentify");
            BlackSmithUI.singleton.GetEquipProp().dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "blacksmith_degree");
        });
        
    }

    /// <summary>
    /// Instantiates MAX_IDENTIFY_NUM rows under the grid, gives each an EquipIdentifyItem and lays
    /// them out once; items keeps them in display order.
    /// </summary>
    private void InitEquip()
    {
        for (int i = 0; i < MAX_IDENTIFY_NUM; i++)
        {
            GameObject itemObject = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
            itemObject.SetActive(true);
            EquipIdentifyItem item = itemObject.AddComponent<EquipIdentifyItem>();

            items.Add(item);
        }
        grid.Reposition();
    }

    /// <summary>
    /// Loads the equipment icon and sets its highlight, then refills the rows. Unlike the other
    /// tabs, only NC_GOLD maps to the gold sprite here.
    /// </summary>
    public void SetEquip()
    {
        //获得装备图片
        UITexture icon = U3DUtil.FindChildDeep(this.equipItem, "Icon").GetComponent<UITexture>();
        //获得装备光效
        UISprite sprite = U3DUtil.FindChildDeep(this.equipItem, "Color").GetComponent<UISprite>();

        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(BlackSmithUI.singleton.GetEquipProp().GetClassID()), delegate(UnityEngine.Object ob)
        {
            if (icon == null)
            {
                return;
            }
            icon.mainTexture = ob as UnityEngine.Texture;
        });
        switch (BlackSmithUI.singleton.GetEquipProp().Query<int>("color"))
        {
            case ColorLPC.NC_BLUE:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（蓝）";
                break;
            case ColorLPC.NC_DARKGOLDENROD:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（暗金）";
                break;
            case ColorLPC.NC_GOLD:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（黄）";
                break;
            case ColorLPC.NC_GREEN:
                sprite.gameObject.SetActive(true);
                sprite.spriteName = "图标（绿）";
                break;
            default:
                sprite.gameObject.SetActive(false);
                break;
        }
        this.UpdateEquip();
    }

    /// <summary>
    /// Gives row i the i-th identified entry, or null when the list is missing, not an array or too
    /// short. For example, with two entries rows 0 and 1 get data and rows 2 to 4 get null.
    /// </summary>
    private void UpdateEquip()
    {
        LPC.LPCValue identified = BlackSmithUI.singleton.GetEquipProp().Query("prop_ex/identified");
        for (int i = 0; i < MAX_IDENTIFY_NUM; i++)
        {
            EquipIdentifyItem item = items[i];

            LPC.LPCValue v = null;
            if(null != identified && identified.IsArray && identified.AsArray.Count > i)
            {
                v = identified.AsArray[i];
            }
            // Each row also receives the equipment rid and its own index.
            item.SetData(BlackSmithUI.singleton.rid, i, v);
        }

        //滚动条位置未设置时，自动放到最后
        if (EquipIdentify.scrollBarValue < 0)
        {
            EquipIdentify.scrollBarValue = items.Count;
        }
        // Returns the info panel to the equipment view after each refill.
        BlackSmithUI.singleton.ShowInfo("equip",0,false);
    }


    /// <summary>
    /// Places the scroll bar once scrollBarValue has been set, then flags itself done; later frames
    /// return early.
    /// </summary>
    void Update()
    {
        Scheduler.Call(() =>
        {
            if (false == this.scrollBarUpdate)
                return;

            if (scrollBarValue >= 0)
            {
                this.scrollBarUpdate = false;
                UpdateScrollBar();
            }
        });
    }

    private void UpdateScrollBar()
    {
        float value = (float)scrollBarValue / (float)(items.Count - MAX_IDENTIFY_NUM);
        scrollBar.scrollValue = value;
    }

}
