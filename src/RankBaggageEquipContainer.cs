/*
 * Shows the equipment of a ranked character, either the player's slots or a pet's, and lets the
 * user select a filled slot to see its description in the rank attribute panel. Init stores the
 * character, then Redraw picks the player or pet container and fills each slot from the
 * character's "equips" mapping by position key. Selection goes through the selected property,
 * which clears every highlight, marks the chosen slot and pushes its description. A switch button
 * toggles between this equipment view and a totem container and re-applies the current selection
 * after each switch.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using System;

public class RankBaggageEquipContainer : MonoBehaviour
{
    /// <summary>
    /// Maps each player slot's child name to its position key in "equips"; ShowPlayerEquip,
    /// ItemLostFocus and the click wiring all use its keys as child names.
    /// </summary>
    public static Dictionary<string, object> type2pos = GameUtil.NewMapping(
        "weapon", "0-0-0", 
        "head", "0-0-1", 
        "clothes", "0-0-2", 
        "amulet", "0-0-3", 
        "bracers", "0-0-4", 
        "belt", "0-0-5", 
        "shoes", "0-0-6", 
        "ring", "0-0-7", 
        "treasure", "0-0-8",
        "gem", "0-0-13",
        "devil", "0-0-15");

    /// <summary>
    /// Reverse of type2pos; SetSelEquipItem uses it to turn a position such as "0-0-3" into the
    /// child name "amulet".
    /// </summary>
    public static Dictionary<string, object> pos2type = GameUtil.NewMapping("0-0-0", "weapon", "0-0-1", "head", "0-0-2", "clothes", "0-0-3", "amulet", "0-0-4", "bracers", "0-0-5", "belt", "0-0-6", "shoes", "0-0-7", "ring", "0-0-8", "treasure", "0-0-13", "gem", "0-0-15", "devil");

    /// <summary>
    /// Decides in ShowPetEquip whether the pet's color trigger is registered or removed;
    /// UpdateBaggageEquip sets it false.
    /// </summary>
    private bool hasRefresh = true;

    public CButton btnSwitch;
    public GameObject TotemContainer;
    public GameObject petEquipContainer;
    public GameObject playerEquipContainer;
    /// <summary>
    /// The character being shown. GetEquipByPos reads its "equips", and the switch button compares
    /// its rid with the player role rid.
    /// </summary>
    public Logic.Property pet;

    private BaggageEquipItem _selected;



    /// <summary>
    /// Assigning a slot, or null, re-runs the highlight and description update; SwitchToReShow
    /// depends on this by assigning the current value again.
    /// </summary>
    public BaggageEquipItem selected
    {
        get
        {
            return _selected;
        }
        set
        {
            _selected = value;

            // Clears all highlights, including the new slot's, so this call must come before the
            // new slot is marked.
            ItemLostFocus();

            // A slot without a rid is stored, but it is not highlighted and no description is
            // sent.
            if (_selected != null && _selected.rid != null)
            {
                _selected.selected = true;

                // The slot's equip mapping is converted to a dbase and wrapped in an Item, so
                // PropertyDescM can describe it together with the character.
                Item itemToQuery = new Item(PropertyM.ConvertDbase(_selected.equip.AsMapping));

                List<string> desc = PropertyDescM.GetDesc(pet, itemToQuery, _selected.rid);

                RankAttributeUI.singleton.infoPanel.UpdateText(desc);
            }

            // These loops skip the selected slot, so the highlight set above stays on.
            foreach (var item in type2pos.Keys)
            {
                BaggageEquipItem owner = U3DUtil.FindChild(playerEquipContainer, item).GetComponent<BaggageEquipItem>();
                if (owner != _selected)
                {
                    owner.selected = false;
                }
            }

            foreach (var item in EquipM.petEquipPos)
            {
                BaggageEquipItem owner = U3DUtil.FindChild(petEquipContainer, item).GetComponent<BaggageEquipItem>();
                if (owner != _selected)
                {
                    owner.selected = false;
                }
            }
        }
    }

    void Start()
    {
        Scheduler.Call(() =>
        {
            btnSwitch.ClickHandler += (GameObject sender) =>
            {
                // If either equipment container is active, the equipment view is showing, so the
                // click switches to the totems.
                if (playerEquipContainer.activeInHierarchy || petEquipContainer.activeInHierarchy)
                {
                    playerEquipContainer.SetActive(false);
                    petEquipContainer.SetActive(false);
                    TotemContainer.SetActive(true);
                    if (RankAttributeUI.singleton != null)
                    {
                        // The totem redraw takes its data from RankAttributeUI.singleton, so it
                        // only runs when that exists.
                        TotemContainer.GetComponent<RankBaggageTotemContainer>().Redraw();
                    }

                    SwitchToReShow();
                    btnSwitch.GetComponent<UISprite>().spriteName = "equipBtn";
                }
                else
                {
                    // A container is activated before Redraw is called, because Redraw returns
                    // early when both are inactive.
                    if (pet.Query("rid").AsString == RankAttributeUI.singleton.playerRoleRid)
                    {
                        playerEquipContainer.SetActive(true);
                    }
                    else
                    {
                        petEquipContainer.SetActive(true);
                    }
                    Redraw(pet.Query("rid").AsString == RankAttributeUI.singleton.playerRoleRid);
                    TotemContainer.SetActive(false);
                    btnSwitch.GetComponent<UISprite>().spriteName = "totemBtn";

                    SwitchToReShow();
                }
            };

            foreach (var item in type2pos.Keys)
            {
                // Empty and locked slots ignore clicks, so only filled, unlocked slots can be
                // selected.
                CButton slotButton = U3DUtil.FindChild(playerEquipContainer, item.ToLower()).GetComponent<CButton>();
                slotButton.ClickHandler += (GameObject sender) =>
                {
                    BaggageEquipItem equipItem = sender.GetComponent<BaggageEquipItem>();
                    if (string.IsNullOrEmpty(equipItem.rid) || equipItem.Lock)
                    {
                        return;
                    }
                    selected = equipItem;

                };
            }

            foreach (var item in EquipM.petEquipPos)
            {
                CButton slotButton = U3DUtil.FindChild(petEquipContainer, item).GetComponent<CButton>();
                slotButton.ClickHandler += (GameObject sender) =>
                {
                    BaggageEquipItem equipItem = sender.GetComponent<BaggageEquipItem>();
                    if (string.IsNullOrEmpty(equipItem.rid) || equipItem.Lock)
                    {
                        return;
                    }
                    selected = equipItem;
                };
            }

            // The book and devil slots are not in petEquipPos, so they get their own handlers with
            // the same rule.
            CButton btn = U3DUtil.FindChild(petEquipContainer, EquipM.bookEquipPos).GetComponent<CButton>();
            btn.ClickHandler += (GameObject sender) =>
            {
                BaggageEquipItem equipItem = sender.GetComponent<BaggageEquipItem>();
                if (string.IsNullOrEmpty(equipItem.rid) || equipItem.Lock)
                {
                    return;
                }
                selected = equipItem;
            };

            btn = U3DUtil.FindChild(petEquipContainer, EquipM.devilEquipPos).GetComponent<CButton>();
            btn.ClickHandler += (GameObject sender) =>
            {
                BaggageEquipItem equipItem = sender.GetComponent<BaggageEquipItem>();
                if (string.IsNullOrEmpty(equipItem.rid) || equipItem.Lock)
                {
                    return;
                }
                selected = equipItem;
            };
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
        });
    }

    /// <summary>
    /// Stores the character first, because Redraw and GetEquipByPos read pet.
    /// </summary>
    public void Init(Property ob, bool isPlayer)
    {
        pet = ob;
        Redraw(isPlayer);
    }

    /// <summary>
    /// Clears the highlights on the player slots, the pet slots and the book slot; _selected itself
    /// is left unchanged.
    /// </summary>
    public void ItemLostFocus()
    {
        foreach (var item in type2pos.Keys)
        {
            BaggageEquipItem owner = U3DUtil.FindChild(playerEquipContainer, item).GetComponent<BaggageEquipItem>();
            if (owner != null)
            {
                owner.selected = false;
            }
        }

        foreach (var item in EquipM.petEquipPos)
        {
            BaggageEquipItem owner = U3DUtil.FindChild(petEquipContainer, item).GetComponent<BaggageEquipItem>();
            if (owner != null)
            {
                owner.selected = false;
            }
        }
        BaggageEquipItem bookContainer = U3DUtil.FindChild(petEquipContainer, EquipM.bookEquipPos).GetComponent<BaggageEquipItem>();
        if (bookContainer != null)
        {
            bookContainer.selected = false;
        }
    }

    public void SetSelEquipItem(string pos)
    {
        // The book slot exists only in the pet container, so it is looked up there under its
        // position name.
        if (pos == EquipM.bookEquipPos)
        {
            if (petEquipContainer == null)
            {
                return;
            }
            BaggageEquipItem bookContainer = U3DUtil.FindChild(petEquipContainer, pos).GetComponent<BaggageEquipItem>();
            if (bookContainer != null)
            {
                selected = bookContainer;
            }
        }
        else
        {
            // Player slot children are named by type, so a known position is mapped, for example
            // "0-0-7" gives "ring"; an unknown position is used as the child name itself.
            string key = pos2type.ContainsKey(pos)?pos2type[pos].ToString():pos;
            if (playerEquipContainer == null)
            {
                return;
            }
            GameObject ownerObj = U3DUtil.FindChild(playerEquipContainer, key);
            BaggageEquipItem child = null;
            if (ownerObj != null)
            {
                child = ownerObj.GetComponent<BaggageEquipItem>();
            }
            if (child != null)
            {
                selected = child;
            }
        }
    }

    /// <summary>
    /// Re-runs the selected setter, so the highlight and description return after the view has been
    /// switched.
    /// </summary>
    public void SwitchToReShow()
    {
        if (_selected != null)
        {
            selected = _selected;
        }
    }

    public void Redraw(bool isPlayer)
    {
        // Nothing is drawn while both containers are inactive, so a caller must activate one
        // first.
        if (playerEquipContainer == null || petEquipContainer == null || (!playerEquipContainer.activeInHierarchy && !petEquipContainer.activeInHierarchy))
        {
            return;
        }

        if (isPlayer)
        {
            playerEquipContainer.SetActive(true);
            petEquipContainer.SetActive(false);
            ShowPlayerEquip();
        }
        else
        {
            playerEquipContainer.SetActive(false);
            petEquipContainer.SetActive(true);
            ShowPetEquip();
        }
    }

    void ShowPlayerEquip()
    {
        // Every player slot is unlocked, and its contents come from the position that type2pos
        // gives for its name.
        foreach (var poistion in type2pos.Keys)
        {
            BaggageEquipItem owner = U3DUtil.FindChild(playerEquipContainer, poistion).GetComponent<BaggageEquipItem>();
            owner.Lock = false;

            Logic.LPC.LPCValue equip = GetEquipByPos(type2pos[poistion] as string);
            if (equip == null)
            {
                // If the slot that just emptied is the selected one, matched by name and rid, the
                // selection is dropped so no stale description remains.
                if (selected != null && selected.name == owner.name && selected.rid == owner.rid)
                {
                    selected = null;
                }
                owner.Redraw(null);
                owner.Lock = false;
            }
            else
            {
                owner.Redraw(equip);
                owner.Lock = false;
            }
        }
    }

    /// <summary>
    /// Callback for a change to the pet's color field. It returns once the component is destroyed,
    /// which Unity's overloaded null check reports.
    /// </summary>
    void UpdateBaggageEquip(object para, object[] list)
    {
        if (this == null)
        {
            return;
        }
        // Set false before redrawing, so ShowPetEquip removes the trigger instead of registering
        // it again.
        hasRefresh = false;
        ShowPetEquip();
    }

    void ShowPetEquip()
    {
        // The trigger is keyed by this object's instance id, so registering and removing both use
        // the same key.
        if (pet != null && pet.dbase != null && this != null && this.gameObject != null)
        {
            if (!hasRefresh)
            {
                pet.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
            else
            {
                pet.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "color" }, new Task(UpdateBaggageEquip));
                hasRefresh = true;
            }
        }

        Container petObj = pet as Container;

        // The number of pet slots open for this pet, counted from the start of petEquipPos.
        int optNum = ScriptM.Formula<int>("CALC_PET_EQUIP_POS_NUM_FOR_RANK", new object[] { pet });

        for (int i = 0; i < EquipM.petEquipPos.Length; i++)
        {
            string poistion = EquipM.petEquipPos[i];
            // A missing slot object ends the whole redraw, so the book and devil slots below are
            // then not drawn either.
            if (petEquipContainer == null || U3DUtil.FindChild(petEquipContainer, poistion) == null)
            {
                return;
            }
            GameObject owner = U3DUtil.FindChild(petEquipContainer, poistion);
            if (owner == null || owner.GetComponent<BaggageEquipItem>() == null)
            {
                return;
            }
            BaggageEquipItem child = owner.GetComponent<BaggageEquipItem>();
            // With optNum 4, indices 0 to 3 are unlocked. The "0-0-15" position is also unlocked
            // when the user's level is above 60. Any other slot is locked and skipped, keeping its
            // old contents.
            if (i < optNum)
            {
                child.Lock = false;
            }
            else if (poistion == "0-0-15" && ME.user.QueryAttrib("level") > 60)
            {
                child.Lock = false;
            }
            else
            {
                child.Lock = true;
                continue;
            }

            Logic.LPC.LPCValue equip = GetEquipByPos(poistion);
            if (equip == null)
            {
                if (selected != null && selected.name == child.name && selected.rid == child.rid)
                {
                    selected = null;
                }
                child.Redraw(null);
                child.Lock = false;
            }
            else
            {
                child.Redraw(equip);
                child.Lock = false;
            }
        }

        // The book slot is always unlocked and drawn, whatever optNum is.
        BaggageEquipItem bookContainer = U3DUtil.FindChild(petEquipContainer, EquipM.bookEquipPos).GetComponent<BaggageEquipItem>();
        if (bookContainer != null)
        {
            bookContainer.Lock = false;

            Logic.LPC.LPCValue equip = GetEquipByPos(EquipM.bookEquipPos);
            if (equip == null)
            {
                if (selected != null && selected.name == bookContainer.name && selected.rid == bookContainer.rid)
                {
                    selected = null;
                }
                bookContainer.Redraw(null);
                bookContainer.Lock = false;
            }
            else
            {
                bookContainer.Redraw(equip);
                bookContainer.Lock = false;
            }
        }

        bookContainer = U3DUtil.FindChild(petEquipContainer, EquipM.devilEquipPos).GetComponent<BaggageEquipItem>();
        if (bookContainer != null)
        {
            // The devil slot is forced active before drawing; otherwise it is handled the same way
            // as the book slot.
            bookContainer.gameObject.SetActive(true);
            bookContainer.Lock = false;

            Logic.LPC.LPCValue equip = GetEquipByPos(EquipM.devilEquipPos);
            if (equip == null)
            {
                if (selected != null && selected.name == bookContainer.name && selected.rid == bookContainer.rid)
                {
                    selected = null;
                }
                bookContainer.Redraw(null);
                bookContainer.Lock = false;
            }
            else
            {
                bookContainer.Redraw(equip);
                bookContainer.Lock = false;
            }
        }
    }

    /// <summary>
    /// Returns the equip stored under exactly this position key. It returns null when there is no
    /// pet, no "equips" mapping or no such key.
    /// </summary>
    Logic.LPC.LPCValue GetEquipByPos(string pos)
    {
        if (pet != null)
        {
            Logic.LPC.LPCValue allEquip = pet.Query("equips");
            if (allEquip != null && allEquip.IsMapping)
            {
                foreach (string item in allEquip.AsMapping.Keys)
                {
                    if (item == pos)
                    {
                        return allEquip.AsMapping[item];
                    }
                }
            }
        }
        return null;
    }
}
