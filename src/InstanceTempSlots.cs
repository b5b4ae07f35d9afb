/*
 * Holds a fixed list of temporary raffle slots that receive items and show their descriptions.
 * Once Start's scheduled setup has run, every slot has a click handler, a hidden mask and a blank
 * count label. LockChildSlot sets how many slots stay open. PutItemInSlots places an item in the
 * first open one. A click on a slot that holds a value sends that slot's description to the raffle
 * UI's info panel.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class InstanceTempSlots : UnityEngine.MonoBehaviour
{
    public InstanceTempSlots()
    {
    }

    /// <summary>
    /// Slots in list order: PutItemInSlots fills the earliest Normal one, and LockChildSlot locks
    /// every index from its count onward.
    /// </summary>
    public System.Collections.Generic.List<InstanceRaffleSlot> tempSlots = new System.Collections.Generic.List<InstanceRaffleSlot>();

    private void Start()
    {
        Scheduler.Call(delegate
        {
            UIEventListener listener;
            foreach (var slot in tempSlots)
            {
                listener = UIEventListener.Get(slot.gameObject);
                listener.onClick += new UIEventListener.VoidDelegate(this.OnClickEventHandler);
                if (slot.mask != null)
                {
                    slot.mask.gameObject.SetActive(false);
                }

                slot.count.text = string.Empty;
            }
        });
    }

    public void Clear()
    {
        for (int i = 0; i < tempSlots.Count; i++)
        {
            InstanceRaffleSlot o = tempSlots[i];
            o.ClearSlot();
        }
    }

    public void LockChildSlot(int count)
    {
        // Every slot, filled ones included, is first reset to Normal, then indices from count to
        // the end are locked; with 5 slots and count 2, slots 0 and 1 stay Normal and 2, 3, 4
        // become Lock, while a count of 5 or more locks none.
        int i = count;
        foreach (var slot in tempSlots)
        {
            slot.TheSlotStatus = InstanceRaffleSlot.SlotStatus.Normal;
        }

        while (i < tempSlots.Count)
        {
            tempSlots[i].TheSlotStatus = InstanceRaffleSlot.SlotStatus.Lock;
            i += 1;
        }
    }

    /// <summary>
    /// Returns false when v is null or when no slot is open and empty (Normal; a filled one is Full,
    /// a locked one Lock). In the second case it also shows an alert. Only the first such slot in
    /// list order is filled.
    /// </summary>
    public bool PutItemInSlots(LPCValue v, string rid)
    {
        if (v == null)
        {
            return false;
        }

        InstanceRaffleSlot freeSlot = null;
        foreach (InstanceRaffleSlot slot in tempSlots)
        {
            if (slot.TheSlotStatus == InstanceRaffleSlot.SlotStatus.Normal)
            {
                freeSlot = slot;
                break;
            }
        }

        if (freeSlot == null)
        {
            App.alart.Show("无位置可以用");
            return false;
        }

        freeSlot.SetIcon(v);
        freeSlot.rid = rid;
        return true;
    }

    private void OnClickEventHandler(UnityEngine.GameObject go)
    {
        InstanceRaffleSlot slot = go.GetComponent<InstanceRaffleSlot>();
        // Objects without a slot component, and slots holding no value, leave the info panel
        // unchanged.
        if (slot == null || slot.v == null)
        {
            return;
        }

        InstanceRaffleUI.instance.SetInfoPanelText(slot.GetDesc());
    }
}
