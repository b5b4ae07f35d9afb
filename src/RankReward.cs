/*
 * Shows the spending-ranking reward packets and lets the player claim them. Init shows the menu
 * hint and requests ranking info. The deferred Start sets the labels (either the claimable-reward
 * text or a countdown to the next reset) and rebuilds the packet list from the CALC_RANK_REWARD
 * formula. A change to cost_top_bonus relabels, requests ranking info again and rebuilds the list.
 * Selecting a packet records its id in selectPacket and whether its cnt is positive in
 * selectEnable, which gates the reward button. A claim sends selectPacket once a free baggage slot
 * exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class RankReward : ActivityPanel
{
    public UILabel labelTitle;
    public UILabel labelRank;
    public UILabel label1;
    public UILabel label2;
    /// <summary>
    /// Holds the id, 1 to 6, of the last selected packet. Any other id leaves the previous value in
    /// place.
    /// </summary>
    public int selectPacket;
    public bool selectEnable;
    // Use this for initialization
    public override void Init()
    {
        menuHint.gameObject.SetActive(true);
        Logic.Operation.CmdGetCostTopInfo.Go();
    }  

    void Start()
    {
        Scheduler.Call(() =>
        {
            InitImage();
            InitLabel();
            UpdateHint();
            UpdateRewards();
        
            Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] {"cost_top_bonus"},
            new Task(delegate(object para, object[] list)
            {
	            InitLabel();
	            UpdateHint();

	            refreshRankInfo();
	            UpdateRewards();
            }));
        });
    }

    void Update()
    {
        Scheduler.Call(() =>
        {
	        // Time.time modulo 60, cut to an int, is 0 throughout the first second of each minute.
	        // The countdown therefore refreshes on every frame of that second, and only while no
	        // ranking reward is waiting.
	        if (((int)(Time.time % 60)) == 0)
	        {
	            if (Logic.ActivityM.GetRankRewardCount() == 0)
	            {
	                UpdateTime();
	            }	            
	        }
        });
    }

    private void UpdateTime()
    {
        // For example, 2 days 3 h left uses the days-and-hours text, 40 minutes uses the minutes
        // text, and under 5 minutes shows the fixed closing text.
        System.TimeSpan timeLeft = Logic.GameUtil.getNextMonday5TimeSpan();
        if (timeLeft.Days >= 1)
        {
            label2.text = string.Format("[ffc75a]" + L.CrystalGift_4, timeLeft.Days, timeLeft.Hours);
        }
        else if (timeLeft.Hours >= 1)
        {
            label2.text = string.Format("[ffc75a]" + L.CrystalGift_5, timeLeft.Hours, timeLeft.Minutes);
        }
        else if (timeLeft.Minutes >= 5)
        {
            label2.text = string.Format("[ffc75a]" + L.CrystalGift_6, timeLeft.Minutes);
        }
        else
        {
            label2.text = "[ffc75a]" + L.RankRewardTime_1;
        }
    }

    void InitLabel()
    {
        labelTitle.text = string.Format(L.ACTIVITYUI_PANEL_20_3, "[e4751b]");
        // With rewards waiting, label1 names the reward type and label2 gets fixed text.
        // Otherwise, label1 names the rank type and label2 shows the countdown.
        if (Logic.ActivityM.GetRankRewardCount() > 0)
        {
            label1.text = string.Format(L.RankReward_4, "[ffc75a]", Logic.ActivityM.getCostNames().AsMapping[Logic.ActivityM.GetRewardType()].AsString);
            label2.text = string.Format(L.RankReward_5, "[ffc75a]");
        }
        else
        {
            label1.text = string.Format(L.RankReward_1, "[ffc75a]", Logic.ActivityM.getCostNames().AsMapping[Logic.ActivityM.GetRankType()].AsString);
            UpdateTime();
        }
        labelRank.text = string.Format(L.RankReward_3, "[df624d]");
    }

    public override void UpdateHint()
    {
        int status = Logic.ActivityM.GetRankRewardCount();
        if (status > 0)
        {
            UpdateMenuHint(status);
        }
        else
        {
            UpdateMenuHint(0);
        }
    }

    void UpdateRewards()
    {
        // InitReward runs before UpdateItems so that the highlight pass sees the rebuilt item
        // list.
        InitReward();
        UpdateItems();
        bool selected = false;
        foreach (ActivityItem item in items)
        {
            // Pre-selects the first packet with remaining count, otherwise the first packet. With
            // an empty reward list, nothing is selected.
            if (item.data.AsMapping["cnt"].AsInt > 0)
            {
                ItemSelected(item);
                selected = true;
                break;
            }
        }
        if (!selected && items.Count > 0)
        {
            ItemSelected(items[0]);
        }
    }

    protected override Logic.LPC.LPCValue GetRewardData()
    {
        return ScriptM.Formula<Logic.LPC.LPCValue>("CALC_RANK_REWARD");
    }
    protected override void InitReward()
    {
        reward = GetRewardData();
        // An absent or non-array result returns before hideItems, so the current items keep their
        // state.
        if (reward == null || !reward.IsArray)
        {
            return;
        }
        // Every pooled item is hidden first. Items past the new reward count stay hidden, and any
        // missing items are instantiated under grid.
        hideItems();
        for (int i = 0; i < reward.AsArray.Count; ++i)
        {
            ActivityItem item = null;
            if (i > items.Count - 1)
            {
                GameObject itemObj = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
                item = itemObj.GetComponent<ActivityItem>();
                items.Add(item);
            }
            else
            {
                item = items[i];
            }
            
            LPCValue aitem = reward.AsArray[i];
	        item.SetItem(aitem);
	        item.itemSelected += ItemSelected;

            // While rewards are waiting, only packets with cnt above 0 are shown; otherwise every
            // packet is shown.
            if (ActivityM.GetRankRewardCount() > 0)
            {
                if (aitem.AsMapping["cnt"].AsInt > 0)
                {
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
            else
            {
                item.gameObject.SetActive(true);
            }

        }
        // The grid is repositioned after visibility changes so the shown packets lay out without
        // gaps.
        grid.Reposition();
    }

    void hideItems()
    {
        for (int i = 0; i < items.Count; ++i)
        {
            ActivityItem item = items[i];
            item.gameObject.SetActive(false);
        }
    }

    void UpdateItems()
    {
        for (int i = 0; i < items.Count; ++i)
        {
            if (ActivityM.CheckRankRewardCount(items[i].data))
            {
                // Only the first packet that passes CheckRankRewardCount is auto-selected, and
                // only when nothing is selected yet.
                if (selectedItem == null)
                {
                    selectedItem = items[i];
                }
                EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[i].transform, new Vector3(0.5f, 0.5f, 0.5f));
            }
            else
            {
                EffectHintTool.Get(items[i].gameObject).DetachEffect();
            }
        }
        if (selectedItem != null && selectedItem.gameObject.activeInHierarchy)
        {
            ShowDesc(selectedItem.data);
        }
    }

    protected override void ItemSelected(ActivityItem item)
    {
        base.ItemSelected(item);
        if (item.data.AsMapping["id"].AsString == "1")
        {
            selectPacket = 1;
        }
        if (item.data.AsMapping["id"].AsString == "2")
        {
            selectPacket = 2;
        }
        if (item.data.AsMapping["id"].AsString == "3")
        {
            selectPacket = 3;
        }
        if (item.data.AsMapping["id"].AsString == "4")
        {
            selectPacket = 4;
        }
        if (item.data.AsMapping["id"].AsString == "5")
        {
            selectPacket = 5;
        }
        if (item.data.AsMapping["id"].AsString == "6")
        {
            selectPacket = 6;
        }
        // selectEnable resets on each selection, so picking a packet with cnt 0 disables the
        // reward button.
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
        // An empty string from GetFreePos is treated as a full baggage, and no command is sent.
        if (Logic.ME.user.baggage.GetFreePos(1) == string.Empty)
        {
            MessageM.ShowMessage(L.ChargeReward_1);
            return;
        }
        Logic.Operation.CmdGetCostTopBonus.Go(selectPacket);
    }

    protected void refreshRankInfo()
    {
        // Clearing rankRewardInfo lets getRankInfo poll every 500 ms until the info is filled in
        // again. The coroutine only waits and applies nothing itself.
        ActivityM.rankRewardInfo = null;
        Logic.Operation.CmdGetCostTopInfo.Go();
        Coroutine.DispatchService( getRankInfo(), gameObject, null, string.Empty);
    }

    IEnumerator getRankInfo()
    {
        while (ActivityM.rankRewardInfo == null)
        {
            yield return new WaitForMSeconds(500);
        }
    }

    void OnDestroy()
    {
        if (Logic.ME.isInGame)
        {
            Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
    }

}
