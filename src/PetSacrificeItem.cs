/*
 * Drives one pet slot of a sacrifice screen: it shows a pet's name, style sprite, icon and four
 * stat labels, and accepts drag-and-drop from list entries or from another slot. The GameObject
 * name decides behavior: a slot named "Fighter" computes stats with a different script formula,
 * adds growth bonuses through SetGrowValue and checks drops differently from any other slot.
 * DropItem validates the dropped pet, stores its rid in petRid, asks PetSacrificeUI to refresh all
 * slots and then redraws through SetPet or ResetItem. Slot contents come either from a live object
 * looked up by rid or from a RecruitedPet, which leaves petRid empty and drag off.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using LPC = Logic.LPC;

public class PetSacrificeItem : MonoBehaviour
{
    /// <summary>
    /// Raised at the end of a successful DropItem, with this slot's GameObject as sender.
    /// </summary>
    public delegate void OnDropFinishHandler(GameObject sender);
    /// <summary>
    /// Given the dropped rid; returning true keeps the slot from adopting it, false lets DropItem
    /// assign it.
    /// </summary>
    public delegate bool OnDropHandler(string petRid);


    /// <summary>
    /// Stat values behind the labels; ResetItem sets all four to 0, and SetPet fills them from a
    /// script formula or from RecruitedPet fields.
    /// </summary>
    public int strVal;
    public int intVal;
    public int vitVal;
    public int dexVal;
    /// <summary>
    /// Rid of the shown live pet; null after ResetItem and an empty string while a RecruitedPet is
    /// shown, so callers test it with IsNullOrEmpty.
    /// </summary>
    public string petRid;
    private int petColor;
    private string petName;
    private int petClassId;

    /// <summary>
    /// Set only by SetPet(RecruitedPet) and cleared by ResetItem; SetPet(string) leaves it as it
    /// was.
    /// </summary>
    private RecruitedPet _pet;

    public GameObject petData;
    public UILabel strLabel;
    public UILabel intLabel;
    public UILabel vitLabel;
    public UILabel dexLabel;
    public UILabel nameLabel;

    public UISprite mask;
    public UISprite petStyle;
    public UITexture petIcon;

    private UIDragItem dragItem;

    public event OnDropHandler OnDropEventHandler;
    public event OnDropFinishHandler OnDropFinshEventHandler;

    /// <summary>
    /// A zero value picks a format without the number, so an empty slot shows no "0"; the bracketed
    /// tag is passed to the format as the text color.
    /// </summary>
    public string strDesc
    {
        get
        {
            return strVal == 0 ? string.Format(L.PetSacrificeItem_1, "[46bfb8]") : string.Format(L.PetSacrificeItem_2, strVal, "[46bfb8]");
        }
    }

    public string intDesc
    {
        get
        {
            return intVal == 0 ? string.Format(L.PetSacrificeItem_3, "[46bfb8]") : string.Format(L.PetSacrificeItem_4, intVal, "[46bfb8]");
        }
    }

    public string vitDesc
    {
        get
        {
            return vitVal == 0 ? string.Format(L.PetSacrificeItem_5, "[46bfb8]") : string.Format(L.PetSacrificeItem_6, vitVal, "[46bfb8]");
        }
    }

    public string dexDesc
    {
        get
        {
            return dexVal == 0 ? string.Format(L.PetSacrificeItem_7, "[46bfb8]") : string.Format(L.PetSacrificeItem_8, dexVal, "[46bfb8]");
        }
    }

    /// <summary>
    /// Falls back to a fixed localized text when no name is set; otherwise it prefixes the name
    /// with the NGUI color of petColor.
    /// </summary>
    public string PetName
    {
        get
        {
            if (string.IsNullOrEmpty(petName))
            {
                return L.PetSacrificeItem_9;
            }
            return string.Format("{0}{1}", ColorLPC.GetNGUIColor(petColor), petName);
        }
    }

    public RecruitedPet pet { get { return _pet; } }

    /// <summary>
    /// Both Unity callbacks hand their setup to Scheduler.Call instead of running it inline;
    /// initOnAwake creates dragItem, which EnableDrag, ResetItem and SetPet all use.
    /// </summary>
    private void Awake()
    {
        Scheduler.Call(delegate ()
        {
            initOnAwake();
        });
    }

    private void Start()
    {
        Scheduler.Call(delegate ()
        {
            initOnStart();
        });
    }
    /// <summary>
    /// Drop callback registered on UIDragItem, with go as the other object of the drop. A
    /// PetSacrificeStoreItem supplies a rid for this slot to take; another PetSacrificeItem leads
    /// to a swap of the two slots' rids.
    /// </summary>
    private void DropItem(GameObject go, GameObject sender)
    {
        if (go == null)
            return;
        var petStoreItem = go.GetComponent<PetSacrificeStoreItem>();
        var pos = string.Empty;
        if (petStoreItem != null)
        {
            pos = petStoreItem.rid;
        }
        // Only a store entry with a non-empty rid reaches the checks below; for a
        // PetSacrificeItem, pos stays empty.
        if (!string.IsNullOrEmpty(pos))
        {
            // For any slot other than "Fighter", the dropped pet must not be a fighter, carry
            // equipment, have more than one lineage entry or a lineage value above 2; each
            // rejection shows its own alert and leaves the slot unchanged.
            if (name != "Fighter")
            {
                if (PetM.IsFighter(pos))
                {
                    App.alart.Show(L.PetSacrificeItem_10);
                    return;
                }
                else if (hasEquip(pos))
                {
                    App.alart.Show(L.PetSacrificeItem_11);
                    return;
                }
                else
                {
                    LPC.LPCValue l = LineageM.GetLineage(pos);
                    if (l != null && l.AsMapping.Count > 1)
                    {
                        App.alart.Show(L.PetSacrificeItem_12);
                        return;
                    }
                    if (l != null)
                    {
                        foreach (LPC.LPCValue value in l.AsMapping.Values)
                        {
                            if (value.AsInt > 2)
                            {
                                App.alart.Show(L.PetSacrificeItem_13);
                                return;
                            }
                        }
                    }
                    // The last check needs the sacrifice screen; with any other PetStore, or none,
                    // the drop is ignored without an alert.
                    if ((PetStore.singleton as PetSacrificeUI) == null)
                    {
                        return;
                    }
                    // Rejects when geter holds no pet, or when giver is empty and the dropped rid
                    // is already geter's, so the same pet cannot fill both.
                    if (string.IsNullOrEmpty((PetStore.singleton as PetSacrificeUI).geter.petRid) || (string.IsNullOrEmpty((PetStore.singleton as PetSacrificeUI).giver.petRid) && (PetStore.singleton as PetSacrificeUI).geter.petRid == pos))
                    {
                        App.alart.Show(L.PetSacrificeItem_14);
                        return;
                    }
                }
            }
            else
            {
                // Into the "Fighter" slot, a drop is refused when its current pet is a fighter and
                // the entry shows its sacrifice badge.
                if(petStoreItem == null) return;
                if (PetM.IsFighter(petRid) && petStoreItem.SacrificeIcon.gameObject.activeInHierarchy)   
                {
                    App.alart.Show(L.PetSacrificeItem_15);
                    return;
                }
            }

            // With no handler, the rid is taken and the method returns at once, so SetPet, the
            // finish event and the sound are skipped and UpdateAllPet must redraw. With a handler,
            // true keeps the old rid and false takes the new one; either way the code continues
            // below.
            if (OnDropEventHandler == null)
            {
                petRid = pos;

                if ((PetStore.singleton as PetSacrificeUI) != null)
                {
                    (PetStore.singleton as PetSacrificeUI).UpdateAllPet();
                }
                return;
            }
            else if (!OnDropEventHandler(pos))
            {
                petRid = pos;
                if ((PetStore.singleton as PetSacrificeUI) != null)
                {
                    (PetStore.singleton as PetSacrificeUI).UpdateAllPet();
                }
            }
        }
        // Swap between two slots: re is the other slot's rid, canContinue vets the pet that would
        // be moved, and a failed check aborts before either slot changes.
        var item = go.GetComponent<PetSacrificeItem>();
        if (item != null)
        {
            var re = item.petRid;
            // The "Fighter" slot checks its own pet when it has one, otherwise the incoming one.
            if (name == "Fighter")
            {
                if (!string.IsNullOrEmpty(petRid))
                {
                    if (!canContinue(petRid))
                    {
                        return;
                    }
                }
                else
                {
                    if (!canContinue(re))
                    {
                        return;
                    }
                }
            }
            if (name == "Sacrificer" && !string.IsNullOrEmpty(re))
            {
                if (!canContinue(re))
                {
                    return;
                }
            }
            // The other slot receives this slot's pet, or is cleared if this one was empty, before
            // this slot takes re.
            if (!string.IsNullOrEmpty(petRid))
            {
                item.SetPet(petRid);
            }
            else
            {
                item.ResetItem();
            }

            petRid = re;

            if ((PetStore.singleton as PetSacrificeUI) != null)
            {
                (PetStore.singleton as PetSacrificeUI).UpdateAllPet();
            }
        }
        // Redraws from the final petRid; an empty result resets the slot and returns without the
        // finish event or sound.
        if (string.IsNullOrEmpty(petRid))
        {
            ResetItem();
            return;
        }
        else
        {
            SetPet(petRid);
        }
        if (this.OnDropFinshEventHandler != null)
        {
            this.OnDropFinshEventHandler(gameObject);
        }

        SoundPlay.Play("ef_btn_015", false, false);
    }

    /// <summary>
    /// NGUI selection message: selecting opens the pet info panel for petRid, and the mask sprite
    /// mirrors the selected state.
    /// </summary>
    private void OnSelect(bool isSelected)
    {
        if (isSelected && PetStore.singleton != null)
        {
            PetStore.singleton.ShowPetInfo(petRid);
        }
        if (mask != null)
        {
            mask.gameObject.SetActive(isSelected);
        }
    }

    /// <summary>
    /// Registers DropItem on a new UIDragItem and starts from an empty slot; ResetItem needs
    /// PetStore.singleton and the label references to be set by then.
    /// </summary>
    private void initOnAwake()
    {
        dragItem = gameObject.AddComponent<UIDragItem>();
        dragItem.dropItemEvent += DropItem;
        ResetItem();
    }

    /// <summary>
    /// Grays the data panel when no rid was set before Start; otherwise it is shown normally.
    /// </summary>
    private void initOnStart()
    {
        if (string.IsNullOrEmpty(petRid))
        {
            PetSacrificeUI.MakeItGray(petData.transform);
        }
        else
        {
            PetSacrificeUI.MakeItNormal(petData.transform);
        }
    }

    /// <summary>
    /// Style picks the name: 11, 12 and 13 each map to their own entry, while 10 and any other
    /// value share the default. The result fills a localized sprite-name format.
    /// </summary>
    private string GetPetStyleName(int color, int style)
    {
        string colorName = string.Empty;
        string styleName = string.Empty;
        colorName = "白";
        switch (style)
        {
            case 10:
            default:
                styleName = "冰";
                break;
            case 13:
                styleName = "火";
                break;
            case 12:
                styleName = "雷";
                break;
            case 11:
                styleName = "冥";
                break;
        }
        return string.Format(L.PetSacrificeItem_21, colorName, styleName);

    }

    /// <summary>
    /// Dragging can be turned on only while petRid is set; an empty slot always ends with canDrag
    /// false, whatever is passed.
    /// </summary>
    public void EnableDrag(bool canDrag)
    {
        if (!string.IsNullOrEmpty(petRid))
        {
            dragItem.icon = petIcon;
            dragItem.canDrag = canDrag;
        }
        else
        {
            dragItem.icon = petIcon;
            dragItem.canDrag = false;
        }
    }

    /// <summary>
    /// A pet counts as equipped when its Container's baggage reports any carried property; a rid
    /// that is not found, or a null or empty carry, counts as unequipped.
    /// </summary>
    private bool hasEquip(string rid)
    {
        Container di = Rid.FindObjectByRid(rid) as Container;
        if (di == null) return false;
        SortedDictionary<string, Property> carry = di.baggage.GetCarry();
        if (carry == null || carry.Count == 0) return false;
        return true;
    }

    /// <summary>
    /// Zeroes the stats before rewriting the labels, so they show the zero-value texts and the
    /// fallback name.
    /// </summary>
    public void ResetItem()
    {
        EnableDrag(false);

        petIcon.mainTexture = PetStore.singleton.emptyIcon;
        petStyle.gameObject.SetActive(false);

        strVal = 0;
        intVal = 0;
        dexVal = 0;
        vitVal = 0;
        petName = string.Empty;
        strLabel.text = strDesc;
        intLabel.text = intDesc;
        dexLabel.text = dexDesc;
        vitLabel.text = vitDesc;
        nameLabel.text = PetName;

        // petRid becomes null here, not empty.
        petRid = null;
        _pet = null;
        PetSacrificeUI.MakeItGray(petData.transform);
    }

    public void UpgradPet()
    {
        SetPet(petRid);
    }

    /// <summary>
    /// this.petRid is set before the lookup, so an unknown rid is remembered but the display is
    /// left as it was.
    /// </summary>
    public void SetPet(string petRid)
    {
        if (string.IsNullOrEmpty(petRid))
        {
            return;
        }

        this.petRid = petRid;
        var pet = Rid.FindObjectByRid(petRid) as Monster;
        if (pet == null)
        {
            return;
        }

        petName = pet.GetName();
        petClassId = pet.GetClassID();
        petColor = pet.Query<int>("color");

        PetSacrificeUI.MakeItNormal(petData.transform);
        this.petStyle.gameObject.SetActive(true);
        this.petStyle.spriteName = GetPetStyleName(pet.Query<int>("color"), pet.Query<int>("style"));
        // The download callback applies the texture only if petName still equals the name captured
        // here, so a late icon from an earlier SetPet does not replace a newer pet's icon.
        var curName = petName;
        ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(petClassId), delegate (Object ob)
        {
            if (ob != null && petName == curName)
            {
                petIcon.mainTexture = (ob as Texture);
            }
        });
        // A "Fighter" slot uses CALC_MAIN_PET_DIMENSIONS and every other slot uses
        // CALC_PET_DIMENSIONS, each evaluated once per stat.
        if (name != "Fighter")
        {
            strVal = ScriptM.Formula<int>("CALC_PET_DIMENSIONS", pet, "str");
            intVal = ScriptM.Formula<int>("CALC_PET_DIMENSIONS", pet, "int");
            dexVal = ScriptM.Formula<int>("CALC_PET_DIMENSIONS", pet, "dex");
            vitVal = ScriptM.Formula<int>("CALC_PET_DIMENSIONS", pet, "vit");
        }
        else
        {
            strVal = ScriptM.Formula<int>("CALC_MAIN_PET_DIMENSIONS", pet, "str");
            intVal = ScriptM.Formula<int>("CALC_MAIN_PET_DIMENSIONS", pet, "int");
            dexVal = ScriptM.Formula<int>("CALC_MAIN_PET_DIMENSIONS", pet, "dex");
            vitVal = ScriptM.Formula<int>("CALC_MAIN_PET_DIMENSIONS", pet, "vit");
        }


        petName = pet.GetName();
        // The "Fighter" slot's labels come from SetGrowValue, using the grow value from
        // PetSacrificeUI, so this path needs the sacrifice screen to be the current PetStore.
        if (name == "Fighter")
        {
            LPC.LPCValue grow = ((PetStore.singleton as PetSacrificeUI)).GetGrowValue();
            SetGrowValue(grow);
        }
        else
        {
            strLabel.text = strDesc;
            intLabel.text = intDesc;
            dexLabel.text = dexDesc;
            vitLabel.text = vitDesc;
            nameLabel.text = string.Format(L.PetSacrificeItem_22, PetName, "[df624d]");
        }
        // A pet loaded by rid can always be dragged out, unlike a RecruitedPet.
        dragItem.icon = petIcon;
        dragItem.canDrag = true;
    }

    /// <summary>
    /// Shows a RecruitedPet read straight from its fields, without the script formula.
    /// </summary>
    public void SetPet(RecruitedPet pet)
    {
        if (pet == null)
        {
            return;
        }

        // petRid is set to empty, so EnableDrag and the drop checks treat this slot as holding no
        // draggable pet.
        petRid = string.Empty;
        _pet = pet;

        petName = pet.Name;
        petClassId = pet.PetClassID;
        petColor = pet.petType;
        var color = pet.color;
        PetSacrificeUI.MakeItNormal(petData.transform);
        this.petStyle.gameObject.SetActive(true);
        this.petStyle.spriteName = GetPetStyleName(petColor, pet.GetThePetStyle());

        var curName = petName;
        ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(petClassId), delegate (Object ob)
        {
            if (ob != null && petName == curName)
            {
                petIcon.mainTexture = (ob as Texture);
            }
        });

        strVal = pet.petStr;
        intVal = pet.petInt;
        dexVal = pet.petDex;
        vitVal = pet.petVit;
        strLabel.text = strDesc;
        intLabel.text = intDesc;
        dexLabel.text = dexDesc;
        vitLabel.text = vitDesc;
        nameLabel.text = string.Format("{0}{1}", color, PetName);

        dragItem.icon = petIcon;
        // Recruited pets stay fixed in the slot.
        dragItem.canDrag = false;
    }

    /// <summary>
    /// Only the "Fighter" slot draws growth; any other slot returns at once. The attribute
    /// "growth_point" is read from geter's object in both branches.
    /// </summary>
    public void SetGrowValue(LPC.LPCValue grow)
    {
        if (name != "Fighter") return;
        var pos = (PetStore.singleton as PetSacrificeUI).geter.petRid;
        Property p = Rid.FindObjectByRid(pos);
        if (grow != null)
        {
            var val = grow.AsMapping["str"].AsInt;
            // The format "{0}{2}{1}" gives the description, then the color tag, then the bonus;
            // for example, grow str 3 appends the tag and "+3", while a grow of 0 appends only the
            // tag.
            strLabel.text = string.Format("{0}{2}{1}", strDesc,
                (val == 0 ? string.Empty : "+" + val),
                "[ffc75a]");
            val = grow.AsMapping["int"].AsInt;
            intLabel.text = string.Format("{0}{2}{1}",intDesc, 
                (val == 0 ? string.Empty : "+" + val ), 
                "[ffc75a]");
            val = grow.AsMapping["dex"].AsInt;
            dexLabel.text = string.Format("{0}{2}{1}", dexDesc,
                (val == 0 ? string.Empty : "+" + val), 
                "[ffc75a]");
            val = grow.AsMapping["vit"].AsInt;
            vitLabel.text = string.Format("{0}{2}{1}", vitDesc,
                (val == 0 ? string.Empty : "+" + val),
                "[ffc75a]");
            // grow must carry the keys str, int, dex, vit and growth; the name line adds the
            // growth point attribute and the growth value.
            nameLabel.text = string.Format(L.PetSacrificeItem_23,
                PetName, 
                "[ffc75a]", p.QueryAttrib("growth_point"),
                grow.AsMapping["growth"].AsInt);
        }
        else
        {
            strLabel.text = strDesc;
            intLabel.text = intDesc;
            dexLabel.text = dexDesc;
            vitLabel.text = vitDesc;
            // Without a grow value, the stat labels show their plain descriptions and the name
            // line leaves out the growth value.
            nameLabel.text = string.Format(L.PetSacrificeItem_30,
                PetName,
                "[d9d9d9]", p.QueryAttrib("growth_point"));
        }
    }

    /// <summary>
    /// Used for pets moved between two slots: fighter status, equipment, more than one lineage
    /// entry and any lineage value above 2 each show an alert and return false.
    /// </summary>
    public bool canContinue(string t)
    {
        if (PetM.IsFighter(t) || PetM.IsFighter(t))
        {
            App.alart.Show(L.PetSacrificeItem_24);
            return false;
        }
        if (hasEquip(t) || hasEquip(t))
        {
            App.alart.Show(L.PetSacrificeItem_25);
            return false;
        }
        LPC.LPCValue l = LineageM.GetLineage(t);
        if (l != null && l.AsMapping.Count > 1)
        {
            App.alart.Show(L.PetSacrificeItem_26);
            return false;
        }
        if (l != null)
        {
            foreach (LPC.LPCValue item in l.AsMapping.Values)
            {
                if (item.AsInt > 2)
                {
                    App.alart.Show(L.PetSacrificeItem_27);
                    return false;
                }
            }
        }
        // An empty giver fails without an alert, so a swap is refused until giver holds a pet.
        if (string.IsNullOrEmpty((PetStore.singleton as PetSacrificeUI).giver.petRid))
        {
            return false;
        }

        return true;
    }
}
