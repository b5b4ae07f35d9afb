/*
 * Drives one slot of the equipment area. It shows the item whose rid it holds, with the item's
 * quality frame and forging progress, and it accepts items dropped from the bag. Setting rid,
 * selected or Lock calls Redraw. Redraw reads the item from the rid lookup, or, while
 * RankAttributeUI.singleton exists, from the equip mapping handed to Redraw(LPCValue). Awake
 * creates the drag component inside a deferred Scheduler.Call, and both Redraw and DropItem use
 * it. DropItem works out a target position for the player's own slots or for the pet's slots,
 * sends CmdEquip and unloads the item from ME.user.
 */
using static Logic.Operation;
using Logic;
using Logic.LPC;
using UnityEngine;

//装备区的格子
public class BaggageEquipItem:MonoBehaviour
{
    public UITexture iconOb;
    public GameObject lockOb;
    public UISprite colorOb;
    public GameObject selectOb;//选中
    public GameObject frameOb;//角色图标方孔
    public UISprite remouldIcon;//锤子图标
    public UILabel remouldProgress;//锤炼进度
    /// <summary>
    /// Raw equipment mapping. Redraw reads it only while RankAttributeUI.singleton exists, and then
    /// builds a fresh Item from it instead of looking up rid.
    /// </summary>
    public LPCValue equip;
    /// <summary>
    /// Texture iconOb had when the deferred setup ran. It is put back whenever the slot draws
    /// empty.
    /// </summary>
    private Texture defaultIcon;
    /// <summary>
    /// Created in the deferred call in Awake. Redraw writes canDrag on it, so Redraw expects that
    /// call to have run.
    /// </summary>
    UIDragItem dragItem;
    string _rid;
    public string rid
    {
        get
        {
            return _rid;
        }
        // A value equal to the current one is ignored. In the rank view the rid is stored
        // unchecked and nothing is redrawn, because Redraw(LPCValue) redraws afterwards. Otherwise
        // a rid the lookup cannot find is stored as null, so the slot draws empty.
        set
        {
            if (_rid == value)
                return;
            if (RankAttributeUI.singleton != null)
            {
                _rid = value;
            }
            else
            {
                if (value != null && Rid.FindObjectByRid(value) == null)
                    _rid = null;
                else
                    _rid = value;
                Redraw();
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
        // Only a real change redraws, which shows or hides selectOb.
        set
        {
            if (_selected == value)
                return;
            _selected = value;
            Redraw();
        }
    }

    bool _lock = false;//锁
    public bool Lock
    {
        get
        {
            return _lock;
        }
        // Unlike rid and selected, every assignment redraws, even one with the same value.
        set
        {
            _lock = value;
            Redraw();
        }
    }

    void Awake()
    {
        Scheduler.Call(delegate()
        {
            dragItem = gameObject.AddComponent<UIDragItem>();
            dragItem.icon = this.iconOb;
            dragItem.canDrag = false;
            // DropItem is subscribed here. It ignores anything that is not a BaggageItem.
            dragItem.dropItemEvent += DropItem;
            if (iconOb != null)
            {
                defaultIcon = iconOb.mainTexture;
            }
        });

    }
    void DropItem(GameObject item, GameObject sender)
    {
        // A locked slot refuses every drop. A drop is also refused unless the dragged rid resolves
        // to an equipment property.
        if (Lock)
            return;

        BaggageItem bi = item.GetComponent<BaggageItem>();

        if (bi == null)
            return;

        Property p = Rid.FindObjectByRid(bi.rid);

        if (p == null || !PropertyM.IsEquipment(p))
            return;

        // emptypos is the position EquipM picks for this equip_type on the current owner. It is
        // used whenever destpos ends up null or empty.
        string emptypos = EquipM.SelectEquipPos(p.Query<int>("equip_type"), BaggageUI.player);

        string destpos = null;

        int type = p.Query<int>("equip_type");
        string typestring = EquipM.GetStringEquipTypeName(type);
        // Own character: a named slot must equal emptypos, or the drop is refused with an alert.
        // The slot named 模型 accepts the drop and leaves destpos null, so emptypos is used.
        if (BaggageUI.player == ME.GetRid())
        {
            if (gameObject.name != "模型")
            {
                destpos = BaggageEquipContainer.type2pos[gameObject.name].ToString();
                if (emptypos != destpos)
                {
                    App.alart.Show(L.BaggageEquipItem_1);
                    return;
                }
            }
            else
            {
                destpos = null;
            }
        }
        else
        {
            // For another owner the GameObject name itself is the position string.
            destpos = gameObject.name;

            if (destpos != "模型")
            {
                // BOOK goes only into 0-0-12, DEVIL_ITEM only into 0-0-15, and nothing but BOOK
                // into 0-0-12. GEM is never accepted on a named slot.
                if ((typestring == "BOOK" && destpos != "0-0-12") || (typestring == "DEVIL_ITEM" && destpos != "0-0-15") || (typestring != "BOOK" && destpos == "0-0-12") || typestring == "GEM")
                {
                    App.alart.Show(L.BaggageEquipItem_2);
                    return;
                }

                int k = -1;
                Logic.Property pro = Logic.Rid.FindObjectByRid(BaggageUI.player);
                // The pet has only unlockedCount positions unlocked. A slot whose index in petEquipPos is
                // unlockedCount or above is refused. A name not found in the list leaves k at -1, which
                // passes.
                int unlockedCount = ScriptM.Formula<int>("CALC_PET_EQUIP_POS_NUM", new object[] { pro });
                for (int j = 0; j < EquipM.petEquipPos.Length; j++)
                {
                    if (destpos == EquipM.petEquipPos[j])
                    {
                        k = j;
                        break;
                    }
                }

                if (k >= unlockedCount)
                {
                    App.alart.Show(L.BaggageEquipItem_3);
                    return;
                }
            }
            else
            {

                // Dropped on 模型: BOOK and GEM take the first position from GetBindInfo. If that
                // list is empty, destpos stays null and emptypos is used. Every other type asks
                // GetPetEquipPos.
                if (typestring == "BOOK" || typestring == "GEM")
                {
                    string[] posArr = EquipM.GetBindInfo(type);

                    if (posArr.Length > 0)
                    {
                        destpos = posArr[0];
                    }
                }
                else
                {
                    destpos = EquipM.GetPetEquipPos(type, BaggageUI.player);
                }
            }
        }

        if (string.IsNullOrEmpty(destpos))
        {
            CmdEquip.Go(bi.rid, BaggageUI.player, emptypos);
        }
        else
        {
            CmdEquip.Go(bi.rid, BaggageUI.player, destpos);

        }

        // The item is then unloaded from ME.user locally, and a sound and a newbie step are
        // recorded.
        ME.user.UnloadProperty(p);

        SoundPlay.Play("ef_btn_015");

        NewBie.RecordNewbieOp("BaggageEquip", "Equip");
    }


    public void Redraw()
    {
        // The order matters. The lock branch returns first with every layer hidden. Next the item
        // is resolved, and an empty slot returns with the default icon. Only a found item gets an
        // icon, a frame colour and the forging display.
        selectOb.SetActive(selected);
        if (_lock)
        {
            lockOb.SetActive(true);
            iconOb.gameObject.SetActive(false);
            colorOb.gameObject.SetActive(false);
            frameOb.SetActive(false);
            remouldIcon.gameObject.SetActive(false);
            remouldProgress.gameObject.SetActive(false);
            GetComponent<ButtonClickEffect>().enabled = false;
            dragItem.canDrag = false;
            return;
        }
        else
        {
            lockOb.SetActive(false);
            iconOb.gameObject.SetActive(true);
            frameOb.SetActive(true);
            colorOb.gameObject.SetActive(true);
        }

        Property item = null;

        // In the rank view the item comes from the mapping, but the check below still needs a
        // non-empty rid. So a mapping without a rid draws as empty.
        if (RankAttributeUI.singleton != null && equip != null)
        {
            item = new Item(PropertyM.ConvertDbase(equip.AsMapping));
        }
        else if (!string.IsNullOrEmpty(rid))
        {
            item = Rid.FindObjectByRid(rid);
        }

        if (string.IsNullOrEmpty(rid) || item == null)
        {
            colorOb.gameObject.SetActive(false);
            iconOb.mainTexture = defaultIcon;
            dragItem.canDrag = false;
            GetComponent<ButtonClickEffect>().enabled = false;
            remouldIcon.gameObject.SetActive(false);
            remouldProgress.gameObject.SetActive(false);
            return;
        }

        dragItem.canDrag = true;

        // The icon loads asynchronously. requestedRid captures the rid at request time, so a late texture
        // is dropped if the slot has since been given another item.
        string requestedRid = rid;
        // The class id comes from GetClassID when positive, else from a class_id attribute, else
        // from dbase.class_id. If none is found it stays 0, and the icon for 0 is still requested.
        int classID = 0;

        if (item.GetClassID() > 0)
        {
            classID = item.GetClassID();
        }
        else if (item.Query("class_id") != null)
        {
            classID = item.QueryAttrib("class_id");
        }
        else if (item.Query("dbase") != null && item.Query("dbase").AsMapping["class_id"] != null)
        {
            classID = item.Query("dbase").AsMapping["class_id"].AsInt;
        }

        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(classID), delegate(UnityEngine.Object texture)
        {
            if (iconOb != null && rid == requestedRid)
            {
                iconOb.mainTexture = texture as Texture;
            }
        });

        // Gold and NGOLD share one frame sprite. Any other colour hides the frame that was
        // activated above.
        switch (item.Query<int>("color"))
        {
            case ColorLPC.NC_BLUE:
                colorOb.spriteName = "图标（蓝）";
                break;
            case ColorLPC.NC_DARKGOLDENROD:
                colorOb.spriteName = "图标（暗金）";
                break;
            case ColorLPC.NC_GOLD:
            case ColorLPC.NC_NGOLD:
                colorOb.spriteName = "图标（黄）";
                break;
            case ColorLPC.NC_GREEN:
                colorOb.spriteName = "图标（绿）";
                break;
            default:
                colorOb.gameObject.SetActive(false);
                break;
        }
        GetComponent<ButtonClickEffect>().enabled = true;

        if (!PropertyM.IsBookEquip(item) && !PropertyM.IsGemEquip(item))
        {
            bool isremouldable = false;
            int remouldprocess = 0;
            // A blacksmith_degree above 0 shows the hammer and a percentage. For example, 45 falls
            // in the 30 to 59 band and prints as [46bfb8]45%, an NGUI colour tag followed by the
            // value.
            remouldprocess = item.QueryAttrib("blacksmith_degree");

            if (remouldprocess > 0)
            {
                isremouldable = true;
            }

            if (isremouldable)
            {
                remouldIcon.gameObject.SetActive(true);
                remouldProgress.gameObject.SetActive(true);
                string color;

                // Four bands each get their own tag: below 30, 30 to 59, 60 to 89, and 90 or more.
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

    }

    public void Redraw(LPCValue equipment)
    {
        // A null value clears rid. Otherwise rid comes from the top-level rid key or, failing
        // that, from dbase.rid. If neither key exists, rid is left as it was. Outside the rank
        // view a changed rid already redraws in its setter, so Redraw runs twice.
        if (equipment == null)
        {
            rid = null;
        }
        else
        {
            if (equipment.AsMapping["rid"] != null)
            {
                rid = equipment.AsMapping["rid"].AsString;
            }
            else if (equipment.AsMapping["dbase"] != null && equipment.AsMapping["dbase"].IsMapping && equipment.AsMapping["dbase"].AsMapping["rid"] != null)
            {
                rid = equipment.AsMapping["dbase"].AsMapping["rid"].AsString;
            }
            // The mapping is stored before the final Redraw, so the rank view builds its item from
            // this value.
            equip = equipment;
        }
        Redraw();
    }

}
