/*
 * Drives one bag slot. It shows the item for its rid with icon, stack count, quality frame, level
 * or skill grade, forging progress and a new marker, and it takes equipment dragged out of the
 * equipment area. Setting rid moves a trigger on the amount field from the old item to the new
 * one, keyed by this GameObject's instance id, and then calls Redraw. UpdateItem is that trigger's
 * callback: it keeps the count label current and clears the slot once the stack runs out. Awake,
 * Start and OnDestroy all do their work through Scheduler.Call. DropItem finds a free bag
 * position, sends CmdUnequip and unloads the item from the owner's container.
 */
using System;
using Logic;
using static Logic.Operation;
using UnityEngine;
using System.Collections.Generic;
//背包的格子
public class BaggageItem:MonoBehaviour
{
    public UITexture iconOb;
    public UILabel amountOb;
    public UISprite maskOb;
    public UISprite colorOb;
    public GameObject newOb;
    public UILabel lv;
    public UISprite remouldIcon;//锤子图标
    public UILabel remouldProgress;//锤炼进度

	/// <summary>
	/// Maps the five localized attribute names to item icon ids. Redraw looks up a skill's first
	/// attrib here when the skill has no description row.
	/// </summary>
	public static Dictionary<string, object> attribName = GameUtil.NewMapping(L.BaggageItem_1, "40748", L.BaggageItem_2, "40749", L.BaggageItem_3, "40750", L.BaggageItem_4, "40751", L.BaggageItem_5, "40752");

    private UIDragItem dragItem;
    private UIDraggablePanel draggablePanel;
    private Texture emptyTex;

    /// <summary>
    /// Position SetLv gives the skill-book grade label.
    /// </summary>
    Vector3 RIGHT_DOWN = new Vector3(29f, -26f, -20f);

    void Awake()
    {
        Scheduler.Call(delegate()
        {
            // Reuses a UIDragItem already on the GameObject before adding a new one.
            dragItem = gameObject.GetComponent<UIDragItem>();
            if (dragItem == null)
                dragItem = gameObject.AddComponent<UIDragItem>();
            dragItem.icon = this.iconOb;
            dragItem.canDrag = false;

            dragItem.dropItemEvent += DropItem;
            // The empty-slot texture is whatever iconOb shows when this deferred call runs.
            emptyTex = iconOb.mainTexture;
        });
    }

    void Start()
    {
        Scheduler.Call(delegate()
        {
            if (draggablePanel == null)
            {
                // Finds the scroll panel among the parents once. OnScroll acts only when this is
                // set.
                draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
            }
        });
    }
    void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            // The trigger is removed in a deferred call, using _rid as it stands when that call
            // runs.
            RemoveItemRegister(_rid);
        });
    }

    void DropItem(GameObject item, GameObject sender)
    {
        // Accepts only drops that come from a BaggageEquipItem.
        BaggageEquipItem bi = item.GetComponent<BaggageEquipItem>();

        if (bi == null) return;

        string pos = string.Empty;
        // The free position is searched with argument 1 for equipment and 125 otherwise. An empty
        // source rid leaves pos empty, which shows the alert and stops.
        if (!string.IsNullOrEmpty(bi.rid))
        {
            Property p = Rid.FindObjectByRid(bi.rid);
            if (PropertyM.IsEquipment(p))
            {
                pos = ContainerM.GetFreePos(ME.user, 1);
            }
            else
            {
                pos = ContainerM.GetFreePos(ME.user, 125);
            }
        }
        if (string.IsNullOrEmpty(pos))
        {
            App.alart.Show(L.BaggageItem_6);
            return;
        }

        // Unequips into ME.GetRid()'s container, then unloads the item from BaggageUI.player's
        // container.
        CmdUnequip.Go(bi.rid, ME.GetRid(), pos);

        Property pp = Rid.FindObjectByRid(bi.rid);
        (Rid.FindObjectByRid(BaggageUI.player) as Logic.Container).UnloadProperty(pp);

        SoundPlay.Play("ef_btn_015");

        NewBie.RecordNewbieOp("BaggageEquip", "Unload");
    }

    string _rid;
    public string rid
    {
        get
        {
            return _rid;
        }
        set
        {
            // The trigger on the previous item is removed before _rid changes, and one is added
            // for the new item afterwards. This way only one item at a time calls UpdateItem for
            // this slot. A rid the lookup cannot find becomes null.
            if (_rid == value)
                return;
            RemoveItemRegister(_rid);
            if (Rid.FindObjectByRid(value) == null)
                _rid = null;
            else
                _rid = value;
            AddItemRegister(_rid);
            Redraw();
        }
    }

	private void RemoveItemRegister(string rid)
    {
        // Null, empty and unknown rids are skipped.
        if (rid == string.Empty || rid == null)
            return;
        Property property = Rid.FindObjectByRid(rid);
        if (property == null)
            return;
        // Trigger keys are this GameObject's instance id as a string, so each slot owns its own
        // key.
        property.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
    }
	private void AddItemRegister(string rid)
    {
        if (rid == string.Empty || rid == null)
            return;
        Property property = Rid.FindObjectByRid(rid);
        if (property == null)
            return;
        // Only changes to the amount field call UpdateItem.
        property.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "amount" }, new Task(UpdateItem));
    }

    void UpdateItem(object para, object[] list)
    {
        Property property = Rid.FindObjectByRid(_rid);
        int amount = property.GetAmount();
        // An amount of 0 or below unloads the item from ME.user and sets rid to null. That removes
        // this trigger and draws the slot empty.
        if (amount <= 0)
        {
            ME.user.UnloadProperty(property);
            rid = null;
        }
        else
        {
            // An amount of 1 hides the count. Larger stacks show it with a * prefix, for example
            // *5.
            if (amount == 1)
            {
                amountOb.gameObject.SetActive(false);
            }
            else
            {
                amountOb.gameObject.SetActive(true);
                amountOb.text = "*" + amount;
            }
        }
    }

    bool _selected = false;
    public bool selected
    {
        get
        {
            return _selected;
        }
        set
        {
            if (_selected == value)
                return;
            _selected = value;
            // Selection only toggles the mask, without a full Redraw.
            maskOb.gameObject.SetActive(_selected);
        }
    }

    //显示物品
    public void Redraw()
    {
        // The forging display starts hidden on every redraw. It is turned back on only for forged
        // equipment below.
        remouldIcon.gameObject.SetActive(false);
        remouldProgress.gameObject.SetActive(false);

        Property item = null;

        // The lookup result is assigned to item inside the condition. A missing item resets
        // selection and hides every overlay.
        if (string.IsNullOrEmpty(rid) || (item = Rid.FindObjectByRid(rid)) == null)
        {
            selected = false;
            iconOb.mainTexture = emptyTex;
            amountOb.gameObject.SetActive(false);
            colorOb.gameObject.SetActive(false);
            lv.gameObject.SetActive(false);
            GetComponent<ButtonClickEffect>().enabled = false;
            dragItem.canDrag = false;
            newOb.SetActive(false);
            return;
        }
        remouldIcon.gameObject.SetActive(false);
        remouldProgress.gameObject.SetActive(false);

        dragItem.canDrag = true;

        maskOb.gameObject.SetActive(_selected);

        GetComponent<ButtonClickEffect>().enabled = true;

        // God equipment takes its icon id from MiracleM instead of the class id.
        int god = item.GetGodEquipId();
        if (god > 0)
        {
            //神装道具
            int iconid = MiracleM.GetGodEquipIcon(god);
            string url = "Textures/itemIcon/itemicon_" + iconid;
            ResourceCtr.DownLoad(url, delegate(UnityEngine.Object texture)
            {
                if (iconOb != null)
                {
                    iconOb.mainTexture = texture as Texture;
                }
            }, ResourceCtr.PRIORITY.NORMAL, 0);
        }
        else
        {
            int classID = item.GetClassID();
            // requestedRid lets the icon callbacks below drop a texture that arrives after the
            // slot has moved to another item.
            string requestedRid = rid;

            //技能书和功法 图片显示
            if (classID == 54507)
            {
                string attrName = string.Empty;
                string texName = string.Empty;
                int skill_id = -1;

                // The icon comes from the skill_id's description row when one exists. Otherwise
                // the skill's first attrib name maps through attribName to an item icon.
                if (item.Query("skill_id") != null)
                {
                    skill_id = item.Query("skill_id").AsInt;
                }
                if (skill_id != -1)
                {
                    IRow row = GameConfig_moor_skill_desc.FindByKey(skill_id);
                    if (row != null)
                    {
                        int icon = row.Query<int>("icon");
                        texName = TextureLoader.GetSkillIconTexture(icon);
                    }
                    else
                    {
                        Dbase skillInfo = SkillM.GetSkillInfo(skill_id);

                        if (skillInfo.Query("attrib") != null && skillInfo.Query("attrib").AsArray.Count > 0)
                        {
                            attrName = attribName[skillInfo.Query("attrib").AsArray[0].AsString].ToString();

                            texName = TextureLoader.GetItemIconTexture(attrName);
                        }
                    }
                }

                ResourceCtr.DownLoad(texName, delegate(UnityEngine.Object texture)
                {
                    if (iconOb != null && rid == requestedRid)
                    {
                        iconOb.mainTexture = texture as Texture;
                    }
                }, ResourceCtr.PRIORITY.NORMAL, 0);
            }
            else if (classID == 54508)
            {
                // For 54508 the icon is the ex-skill icon of ex_skill_id, with -1 passed when the
                // field is absent.
                int exSkillId = -1;
                if (item.Query("ex_skill_id") != null)
                {
                    exSkillId = item.Query("ex_skill_id").AsInt;
                }
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(SkillM.GetExSkillIcon(exSkillId).ToString()), delegate(UnityEngine.Object texture)
                {
                    if (iconOb != null && rid == requestedRid)
                    {
                        iconOb.mainTexture = texture as Texture;
                    }
                }, ResourceCtr.PRIORITY.NORMAL, 0);
            }
            else
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(classID), delegate(UnityEngine.Object texture)
                {
                    if (iconOb != null && rid == requestedRid)
                    {
                        iconOb.mainTexture = texture as Texture;
                    }
                }, ResourceCtr.PRIORITY.NORMAL, 0);
            }
        }
        // Stacks of 1 or less hide the count. For example, an amount of 3 shows *3.
        if (item.GetAmount() <= 1)
        {
            amountOb.gameObject.SetActive(false);
        }
        else
        {
            amountOb.gameObject.SetActive(true);
            amountOb.text = "*" + item.GetAmount();
        }

        if (PropertyM.IsEquipment(item))
        {
            lv.gameObject.SetActive(true);
            // Equipment shows level_request as, for example, Lv20. The label is hidden for
            // equip_type 50, 23, 42 and 43.
            lv.text = "Lv" + item.Query<int>("level_request").ToString();

            if (item.Query<int>("equip_type") == 50 || item.Query<int>("equip_type") == 23 || item.Query<int>("equip_type") == 42 || item.Query<int>("equip_type") == 43)
            {
                lv.gameObject.SetActive(false);
            }

            bool isremouldable = false;
            int remouldprocess = 0;
            remouldprocess = item.QueryAttrib("blacksmith_degree");

            // Books and gems never show forging, whatever their blacksmith_degree.
            if (!PropertyM.IsBookEquip(item) && !PropertyM.IsGemEquip(item) && remouldprocess > 0)
            {
                isremouldable = true;
            }

            if (isremouldable)
            {
                remouldIcon.gameObject.SetActive(true);
                remouldProgress.gameObject.SetActive(true);
                // This plain number is replaced below by the colour-tagged text with a % sign. The
                // bands match the equipment slot: below 30, 30 to 59, 60 to 89, and 90 or more.
                remouldProgress.text = remouldprocess.ToString();

                string color;

                if (remouldprocess < 30)
                {
                    color = "[d9d9d9]";
                }
                else if (remouldprocess >= 30 && remouldprocess < 60)
                {
                    color = "[46bfb8]";
                }
                else if (remouldprocess >= 60 && remouldprocess < 90)
                {
                    color = "[ffc75a]";
                }
                else
                {
                    color = "[e4751b]";
                }

                remouldProgress.text = color + remouldprocess.ToString() + "%";
            }
            else
            {
                remouldIcon.gameObject.SetActive(false);
                remouldProgress.gameObject.SetActive(false);
            }

        }
        else if (PropertyM.IsSkillBook(item))
        {
            //技能书显示等级，需要显示 天玄地黄
            if (item.Query("skill_level") != null)
            {
                // skill_level indexes skillBookColor at level minus 1, so level 1 uses entry 0.
                // SetLv shows the label only for levels 1 to 5.
                SetLv(item.QueryAttrib("skill_level"),SkillShopM.skillBookColor[item.QueryAttrib("skill_level") - 1],RIGHT_DOWN);
            }
            else
            {
                lv.gameObject.SetActive(false);
            }
        }
        else
        {
            lv.gameObject.SetActive(false);
        }

        // Unlike the equipment slot, each colour case reactivates the frame, because an empty slot
        // hides it.
        switch (item.Query<int>("color"))
        {
            case ColorLPC.NC_BLUE:
                colorOb.gameObject.SetActive(true);
                colorOb.spriteName = "图标（蓝）";
                break;
            case ColorLPC.NC_DARKGOLDENROD:
                colorOb.gameObject.SetActive(true);
                colorOb.spriteName = "图标（暗金）";
                break;
            case ColorLPC.NC_GOLD:
            case ColorLPC.NC_NGOLD:
                colorOb.gameObject.SetActive(true);
                colorOb.spriteName = "图标（黄）";
                break;
            case ColorLPC.NC_GREEN:
                colorOb.gameObject.SetActive(true);
                colorOb.spriteName = "图标（绿）";
                break;
            default:
                colorOb.gameObject.SetActive(false);
                break;
        }
        // The new marker shows only when is_new equals 1.
        newOb.SetActive(item.Query<int>("is_new") == 1);
    }

    void OnScroll(float delta)
    {
        // Passes the scroll delta to the parent panel, but only while this component is enabled,
        // its GameObject is active and Start has found a panel.
        if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
        {
            draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
            draggablePanel.Scroll(delta);
        }
    }

    private void SetLv(int skillLv, string color, Vector3 pos)
    {
        if (lv != null)
        {
            string lvEn = string.Empty;
            // Levels outside 1 to 5 leave the label as it was. Inside that range the text from
            // levelEnDesc gets the colour prefix, is right-aligned at pos and is scaled to 19.
            if (skillLv > 0 && skillLv <= 5)
            {
                lvEn = SkillShopM.levelEnDesc[skillLv - 1];

                lv.pivot = UIWidget.Pivot.Right;
                lv.text = color+lvEn;
                lv.transform.localPosition = pos;
                lv.transform.localScale = new Vector3(19, 19, 1);
                lv.gameObject.SetActive(true);
            }
        }
    }
}
