/*
 * Runs a weekly rebate panel whose tiers come from CALC_WEEK_REBATE. Each tier entry has an "id",
 * a "diamonds" threshold and a "cnt" of claims available. Start builds the labels and items, then
 * watches wr_total and wr_bonus so changes re-run the hint and the reward refresh. UpdateRewards
 * rebuilds the tiers and selects the first one with claims left, falling back to the first tier.
 * ItemSelected turns the tier id into selectPacket and selectEnable, and GetReward sends
 * selectPacket to CmdFetchWeeklyReturnGift.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using System;

public class WeekRebate : ActivityPanel
{
    public UILabel labelTitle;
    public UILabel labelRank;
    public UILabel label1;
    public UILabel label2;
    public override void Init(){
        // The menu hint is always shown for this panel.
        menuHint.gameObject.SetActive(true);
    } 
    void Start()
    {
        Scheduler.Call(() =>
        {
            InitImage();
            InitLabel();

            UpdateHint();
            UpdateRewards();
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "wr_total", "wr_bonus" },
                new Task((para, list) => {
                    UpdateHint();
                    UpdateRewards();
                }));
        });
    }

    void Update()
    {
        Scheduler.Call(() =>
        {
            // The integer part of Time.time % 60 is 0 only during the first second of each minute,
            // so the countdown is rewritten on every frame of that second and held for the rest of
            // the minute.
            if ((int)(Time.time % 60) == 0)
            {
                UpdateTime();
            }
        });
    }

    void UpdateTime()
    {
        // Counts down to the span from getNextMonday5TimeSpan using CrystalGift texts. For
        // example, 3 days 4 hours shows CrystalGift_4 with 3 and 4.
        TimeSpan span = GameUtil.getNextMonday5TimeSpan();
        if (span.Days >= 1)
        {
            label2.text = string.Format("[ffc75a]" + L.CrystalGift_4, span.Days, span.Hours);
        }
        else if (span.Hours >= 1)
        {
            label2.text = string.Format("[ffc75a]" + L.CrystalGift_5, span.Hours, span.Minutes);
        }
        else if (span.Seconds >= 0)
        {
            label2.text = string.Format("[ffc75a]" + L.CrystalGift_6, span.Minutes);
        }
        else
        {
            label2.text = L.CrystalGift_7;
        }
    }

    

    void InitLabel()
    {
        labelTitle.text = string.Format(L.ACTIVITYUI_PANEL_20_2, "[e4751b]");
        label1.text = string.Format(L.WeekRebate_1, "[ffc75a]");
        // Fills label2 immediately, so it is set before Update's first minute boundary.
        UpdateTime();
        labelRank.text = string.Format(L.WeekRebate_3, "[df624d]");
    }

    public override void UpdateHint()
    {
        // Non-positive counts are passed as 0.
        int rebateCount = ActivityM.GetWeekRebateCount();
        if (rebateCount > 0)
        {
            UpdateMenuHint(rebateCount);
        }
        else
            UpdateMenuHint(0);
    }

    void UpdateRewards()
    {
        InitReward();
        UpdateItems();

        bool completed = false;
        // Picks the first tier with cnt above 0; the items[0] fallback needs at least one item.
        foreach (var item in items)
        {
            if (item.data.AsMapping["cnt"].AsInt > 0)
            {
                ItemSelected(item);
                completed = true;
                break;
            }
        }
        if (!completed)
        {
            ItemSelected(items[0]);
        }
    }

    protected override LPCValue GetRewardData()
    {
        return ScriptM.Formula<LPCValue>("CALC_WEEK_REBATE");
    }

    protected override void InitReward()
    {
        reward = GetRewardData();
        // Null or non-array data leaves the existing items untouched.
        if (reward == null || !reward.IsArray)
            return;

        for (int i = 0; i < reward.AsArray.Count; ++i)
        {
            ActivityItem item = null;
            // Existing items are reused, and new ones are instantiated under the grid only for
            // extra entries. Items beyond the array count are not removed.
            if (i > items.Count - 1)
            {
                GameObject go = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
                go.SetActive(true);
                item = go.GetComponent<ActivityItem>();
                items.Add(item);
            }
            else
            {
                item = items[i];
            }

            LPCValue itemData = reward.AsArray[i];
            item.SetItem(itemData);
            item.itemSelected += ItemSelected;
        }
        grid.Reposition();

        // Tiers are 1-based for CheckWeekRebateDone, which also takes the tier's diamonds
        // threshold; the second loop sets each tier's number display and marks done tiers
        // completed.
        for (int i = 1; i <= reward.AsArray.Count; ++i)
        {
            if (items[i - 1] != null)
            {
                items[i - 1].SetNum(items[i - 1].data.AsMapping["diamonds"].AsInt);
                if (ActivityM.CheckWeekRebateDone(i, items[i - 1].data.AsMapping["diamonds"].AsInt))
                {
                    items[i - 1].SetCompleted(true);
                }
            }
        }

    }

    void UpdateItems()
    {
        
        // Unlike InitReward, this loop also clears the completed mark when a tier is not done.
        for (int i = 0; i < items.Count; ++i)
        {
            if (ActivityM.CheckPacketReward(items[i].data))
            {
                // The first claimable item becomes selectedItem only if nothing is selected yet.
                if (selectedItem == null)
                    selectedItem = items[i];
                EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[i].transform, new Vector3(0.5f, 0.5f, 0.5f));
            }
            else
                EffectHintTool.Get(items[i].gameObject).DetachEffect();
            if (ActivityM.CheckWeekRebateDone(i + 1, items[i].data.AsMapping["diamonds"].AsInt))
            {
                items[i].SetCompleted(true);
            }
            else
            {
                items[i].SetCompleted(false);
            }
        }

        if (selectedItem != null && selectedItem.gameObject.activeInHierarchy)
        {
            ShowDesc(selectedItem.data);
        }
    }

	/// <summary>
	/// Defaults to 0 and keeps its value when a tier id is outside "1" to "6".
	/// </summary>
	public int selectPacket = 0;
    public bool selectEnable = false;
    protected override void ItemSelected(ActivityItem item)
    {
        base.ItemSelected(item);

        // Maps the string ids "1" to "6" onto selectPacket 1 to 6.
        if (item.data.AsMapping["id"].AsString == "1")
            selectPacket = 1;
        if (item.data.AsMapping["id"].AsString == "2")
            selectPacket = 2;
        if (item.data.AsMapping["id"].AsString == "3")
            selectPacket = 3;
        if (item.data.AsMapping["id"].AsString == "4")
            selectPacket = 4;
        if (item.data.AsMapping["id"].AsString == "5")
            selectPacket = 5;
        if (item.data.AsMapping["id"].AsString == "6")
            selectPacket = 6;



        // Reset on every selection, so the button reflects only this tier's cnt.
        selectEnable = false;
        if (item.data.AsMapping["cnt"].AsInt > 0)
        {
            selectEnable = true;
        }
        UpdateRewardBtn();
    }

    protected override void UpdateRewardBtn()
    {
        EnableRewardBtn(selectEnable);
    }
    protected override void GetReward()
    {
        if (ME.user.baggage.GetFreePos(1) == string.Empty)
        {
            MessageM.ShowMessage(L.ChargeReward_1);
            return;
        }
        // Sends whatever selectPacket currently holds.
        Operation.CmdFetchWeeklyReturnGift.Go(selectPacket);

    }

    void OnDestroy()
    {
        // Removal uses the same instance-id key as Start and happens only while in game.
        if (ME.isInGame)
        {
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
    }
}
