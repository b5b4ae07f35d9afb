/*
 * Hosts the incite panel inside QQVipUI. It builds one InciteLevelItem per entry of the "scroll"
 * array that the CALC_QQVIP formula returns for this panel's index. Gift slots are filled from the
 * matching entry of the "gift" array. The grid is rebuilt when the player's "qq" data changes or
 * the VIP info message completes; level and gift rows report their selection through singleton.
 * UpdateStatus enables QQVipUI's button 1 only for an unlocked, unclaimed level, and Update
 * scrolls to the selected level once after each rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;
using L = L_qq;

public partial class InciteUI : MonoBehaviour
{
    public UIGrid grid;
    public UIScrollBar scrollBar;
    public GameObject levelItem;
    public List<GameObject> giftItems;

    public List<GameObject> items = new List<GameObject>();

    [HideInInspector]
    public InciteGiftItem selectedGiftItem;
    [HideInInspector]
    public InciteLevelItem selectedLevelItem;
    
    private LPCValue result;
    private bool setScroll;
    
    public static InciteUI singleton;

    void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            singleton = this;
            // The trigger key is this object's instance id, which OnDestroy uses to remove the
            // same trigger.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[]{"qq"},
                new Task(delegate(object para, object[] list)
                {
                    InitGrid();
                }));  
            MsgM.RegisterDoneHook("msg_qq_vip_info", "InciteUI", (string cmd, Logic.LPC.LPCValue para) =>
            {
                InitGrid();
            });   
        }));
    }

    void Start()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            InitGrid();
        }));
    }

    void OnEnable()
    {
        UpdateStatus();
    }

    public void UpdateStatus()
    {
        ShowDesc();

        QQVipUI.singleton.infoPanel.ShowButton(1, true);
        if (selectedLevelItem != null)
        {
            QQVipUI.singleton.infoPanel.EnableButton(1, !selectedLevelItem.isLock && selectedLevelItem.canGet, false);
        }
        else
        {
            QQVipUI.singleton.infoPanel.EnableButton(1, false, false);
        }
    }

    void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            // The trigger is removed only while the game session is active.
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
            MsgM.RemoveDoneHook("msg_qq_vip_info", "InciteUI");   
        }));
    }

    void InitGrid()
    {
        // The result mapping holds parallel arrays: "scroll" has one entry per level row, and
        // "gift" has the gift list for the row at the same index.
        result = ScriptM.Formula<LPCValue>("CALC_QQVIP", QQVipUI.singleton.panels.IndexOf(gameObject));
        ClearItems();
        LPCArray scrolls = result.AsMapping["scroll"].AsArray;
        for (int i = 0; i < scrolls.Count; ++i)
        {
            // All rows go into items before any SetData, because SetData finds rows by their
            // position and by the count in items.
            GameObject item = GameObjectLoader.InstantiateLayer(levelItem, grid.transform);
            items.Add(item);
            item.SetActive(true);
        }
        grid.Reposition();
        for (int i = 0; i < scrolls.Count; ++i)
        {
            items[i].GetComponent<InciteLevelItem>().SetData(scrolls[i]);
        }
        // Consumed by Update on the first later frame that has a selected level.
        setScroll = true;
    }

    void ClearItems()
    {
        foreach (GameObject item in items)
        {
            // After immediate destruction, Unity's null check treats the old selectedLevelItem as
            // null, so the rebuilt rows choose a new selection.
            GameObject.DestroyImmediate(item);
        }
        items.Clear();
    }

    public void ShowInfo(int index)
    {
        LPCValue gifts = result.AsMapping["gift"].AsArray[index];
        // A null or non-array entry leaves the gift slots as they were.
        if (gifts == null || !gifts.IsArray)
            return;
        
        for (int i = 0; i < giftItems.Count; ++i)
        {
            // Each slot keeps a single InciteGiftItem, added the first time it is needed.
            InciteGiftItem giftItem = giftItems[i].GetComponent<InciteGiftItem>();
            if (giftItem == null)
                giftItem = giftItems[i].AddComponent<InciteGiftItem>();
            if (i < gifts.AsArray.Count)
            {
                giftItem.SetData(gifts.AsArray[i]);
            }
            else
            {
                giftItem.SetData(null);
            }
        }
    }

    public void ShowDesc()
    {
        if (selectedGiftItem != null && selectedGiftItem.data != null)
        {
            QQVipUI.singleton.infoPanel.UpdateText(selectedGiftItem.data.AsMapping["desc"].AsString);
        }
    }

    void Update()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            if (setScroll && selectedLevelItem != null)
            {
                setScroll = false;
                UpdateScrollBar();
            }
        }));
    }

    void UpdateScrollBar()
    {
        int index = selectedLevelItem == null ? 0 : items.IndexOf(selectedLevelItem.gameObject);
        // Maps the selected row to a scroll position; for example, row 3 of 10 gives 3 / 6 = 0.5.
        float value = index / (items.Count - 4f);
        scrollBar.scrollValue = value;
    }
}
