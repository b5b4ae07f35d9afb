/*
 * List entry of the sacrifice screen's pet list, extending PetStoreItem with two badges and
 * support for recruited pets. An entry with petID 0 holds a pet from the user's baggage at pos and
 * mostly defers to the base class; a nonzero petID marks a RecruitedPet shown from its own fields.
 * Dropping a filled PetSacrificeItem onto an entry clears that slot, resets the screen and sends a
 * command to move the pet from its guard-page position to this entry's pos. UpdatePet marks the
 * entry whose rid matches geter or giver.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class PetSacrificeStoreItem : PetStoreItem
{
    public UISprite SacrificeIcon;
    public UISprite UpgradeIcon;

    /// <summary>
    /// Set by SetPet(RecruitedPet) and cleared by ClearPet; OnPress passes it to the screen.
    /// </summary>
    public RecruitedPet rPet;

    /// <summary>
    /// Keeps the starting icon texture as emptyIcon and assigns, rather than adds, DropItem as the
    /// drag's drop handler; clearOnDestroy removes the carry subscription again.
    /// </summary>
    protected override void initOnAwake()
    {
        emptyIcon = icon.mainTexture;
        dragItem = gameObject.AddComponent<UIDragItem>();
        dragItem.icon = icon;
        dragItem.dropItemEvent = DropItem;
        ME.user.baggage.eventCarryChange += CarryChanged;
    }

    protected override void initOnStart()
    {

    }

    /// <summary>
    /// Baggage pets use the base update; recruited pets instead keep their highlight in step with
    /// the screen's selectedPetID on each update, switching only when the two disagree.
    /// </summary>
    protected override void execOnUpate()
    {
        if (petID == 0)
        {
            base.execOnUpate();
        }
        else
        {
            if (selectOb.activeInHierarchy && petID != (PetStore.singleton as PetSacrificeUI).selectedPetID)
            {
                SetSelected(false);
            }
            else if (!selectOb.activeInHierarchy && petID == (PetStore.singleton as PetSacrificeUI).selectedPetID)
            {
                SetSelected(true);
            }

        }
    }

    /// <summary>
    /// Unsubscribes only while ME.isInGame holds.
    /// </summary>
    protected override void clearOnDestroy()
    {
        if (ME.isInGame)
        {
            ME.user.baggage.eventCarryChange -= CarryChanged;
        }
    }

    /// <summary>
    /// On the sacrifice screen with bagType "sacrifice" and a non-empty pos, a carry change reloads
    /// this entry from its own pos. With a different PetStore, the base handling applies; otherwise
    /// nothing happens.
    /// </summary>
    protected override void CarryChanged(string[] pos)
    {
        if ((PetStore.singleton as PetSacrificeUI) != null && (PetStore.singleton as PetSacrificeUI).bagType == "sacrifice" && this.pos != string.Empty)
        {
            SetPet(this.pos);
        }
        else if ((PetStore.singleton as PetSacrificeUI) == null && PetStore.singleton != null)
        {
            base.CarryChanged(pos);
        }
    }


    /// <summary>
    /// The base drop runs first; the rest reacts only to a PetSacrificeItem that holds a rid.
    /// </summary>
    protected override void DropItem(GameObject go, GameObject sender)
    {
        base.DropItem(go, sender);
        var item = go.GetComponent<PetSacrificeItem>();
        if (item != null && !string.IsNullOrEmpty(item.petRid))
        {

            // The slot's rid is matched against every property on the guard page to find its
            // baggage key, which the move command needs.
            Dictionary<string, Property> petCarry = ME.user.baggage.GetPageCarry((int)BaggageType.BAGGAGE_TYPE.GUARD);

            //使用reference做出安全删除
            string fromPos = string.Empty;
            foreach (string key in petCarry.Keys)
            {
                if (petCarry[key].GetRid() == item.petRid)
                {
                    fromPos = key;
                    if (name == "Fighter")
                    {
                        SacrificeIcon.gameObject.SetActive(false);
                    }
                    item.ResetItem();
                    if (item.petRid == (PetStore.singleton as PetSacrificeUI).geter.petRid && !string.IsNullOrEmpty((PetStore.singleton as PetSacrificeUI).giver.petRid))
                    {
                        (PetStore.singleton as PetSacrificeUI).giver.ResetItem();
                    }
                    (PetStore.singleton as PetSacrificeUI).ResetUI();
                    // After the screen resets, geter is reloaded unless the drop came from the
                    // "Fighter" slot.
                    if (go.name != "Fighter")
                    {
                        (PetStore.singleton as PetSacrificeUI).geter.UpgradPet();
                    }
                    break;
                }
            }
            // When no guard entry matched, no slot was cleared and no command is sent, but the
            // sound still plays.
            if (fromPos != string.Empty)
            {
                Logic.Operation.CmdSwitchProperty.Go(fromPos, pos);
            }

            SoundPlay.Play("ef_btn_015", false, false);
        }
        
    }

    /// <summary>
    /// Baggage pets use the base press handling. For recruited pets, only the press counts: on the
    /// sacrifice screen it plays a click, moves the shared PetStoreItem.selectedItem highlight to
    /// this entry and passes rPet to the screen.
    /// </summary>
    protected override void OnPress(bool pressed)
    {
        if (petID == 0)
        {
            base.OnPress(pressed);
            return;
        }

        if (!pressed)
        {
            return;
        }

        if ((PetStore.singleton as PetSacrificeUI) != null)
        {
            SoundPlay.Play("ef_btn_011", false, false);
            if (petID == 0
                && (!ME.isInGame || pos == string.Empty || ME.user.baggage.GetCarryByPos(pos) == null))
            {
                return;
            }
            if (PetStoreItem.selectedItem != null)
            {
                PetStoreItem.selectedItem.SetSelected(false);

            }
            PetStoreItem.selectedItem = this;
            SetSelected(true);
            if (petID == 0)
            {
                (PetStore.singleton as PetSacrificeUI).PlayerSelected(rid);
            }
            else
            {
                (PetStore.singleton as PetSacrificeUI).SetSelected(rPet);
            }
        }
        else if (PetStore.singleton != null)
        {
            base.OnPress(pressed);
        }
    }

    /// <summary>
    /// Loads through the base class, then refreshes the badges.
    /// </summary>
    public override void SetPet(string pos)
    {
        base.SetPet(pos);
        UpdatePet(pos);
    }

    /// <summary>
    /// ClearPet runs first, so a null pet leaves an empty entry.
    /// </summary>
    public override void SetPet(RecruitedPet rPet)
    {
        ClearPet();
        if (rPet == null)
        {
            return;
        }
        this.rPet = rPet;
        petID = rPet.ID;
        int classid = rPet.PetClassID;
        string name = rPet.Name;
        string color0 = ColorLPC.GetNGUIColor(rPet.petType);
        petName.text = string.Format("{0}{1}", color0, name);
        costLab.text = string.Format("{0}{1}", color0, rPet.GetCost());

        // Counts how many of the four stats reach geter's values, ties included: with geter at str
        // 10, vit 8, int 5, dex 7 and a pet at 12, 8, 3, 6, str and vit count, so count is 2 and
        // tags[0] and tags[1] turn on while the rest turn off. All tags stay off while geter holds
        // no pet.
        PetSacrificeItem petSacrificeItem = ((PetStore.singleton as PetSacrificeUI).geter);
        int count = 0;
        if (rPet.petStr >= petSacrificeItem.strVal)
        {
            count++;
        }
        if (rPet.petVit >= petSacrificeItem.vitVal)
        {
            count++;
        }
        if (rPet.petInt >= petSacrificeItem.intVal)
        {
            count++;
        }
        if (rPet.petDex >= petSacrificeItem.dexVal)
        {
            count++;
        }
        for (int i = 0; i < tags.Count; i++)
        {
            if (count > i && !string.IsNullOrEmpty(petSacrificeItem.petRid))
            {
                tags[i].SetActive(true);
            }
            else
            {
                tags[i].SetActive(false);
            }
        }

        // The texture is applied only while icon still exists.
        ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(classid), delegate (Object ob)
        {
            if (icon != null && classid == rPet.PetClassID)
            {
                icon.mainTexture = (ob as Texture);
            }
        });
    }

    /// <summary>
    /// Besides the base clearing, it drops rPet and hides both badges.
    /// </summary>
    public override void ClearPet()
    {
        base.ClearPet();
        rPet = null;
        if (SacrificeIcon != null)
        {
            SacrificeIcon.gameObject.SetActive(false);
        }
        if (UpgradeIcon != null)
        {
            UpgradeIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the upgrade badge when this entry's rid is geter's and the sacrifice badge when it is
    /// giver's, neither otherwise; an empty rid never matches. A missing screen or badge sprite
    /// skips the refresh.
    /// </summary>
    public void UpdatePet(string pos)
    {
        //每次切换时刷新右下角的icon
        PetSacrificeUI tmpUI = PetStore.singleton as PetSacrificeUI;
        if (tmpUI == null || SacrificeIcon == null || UpgradeIcon == null)
        {
            return;
        }
        if (rid == tmpUI.geter.petRid && !string.IsNullOrEmpty(rid))
        {
            UpgradeIcon.gameObject.SetActive(true);
            SacrificeIcon.gameObject.SetActive(false);
        }
        else if (rid == tmpUI.giver.petRid && !string.IsNullOrEmpty(rid))
        {
            UpgradeIcon.gameObject.SetActive(false);
            SacrificeIcon.gameObject.SetActive(true);
        }
        else
        {
            if (SacrificeIcon != null)
            {
                SacrificeIcon.gameObject.SetActive(false);
            }
            if (UpgradeIcon != null)
            {
                UpgradeIcon.gameObject.SetActive(false);
            }
        }
    }
}
