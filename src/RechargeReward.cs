/*
 * Runs a recharge reward panel with two cards built from local data. The first card lists the
 * rules, any thresholds and the amount in the user's gem_return_num attribute; the second is the
 * only card the claim button works on. Each enable requests the info from the server. The reply
 * hook and a trigger on gem_return_num, both registered in Awake and removed in OnDestroy, rebuild
 * the cards, and the trigger also refreshes the button and hint. The static isInTime window gates
 * the menu hint and the once-a-minute label refresh.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public class RechargeReward : ActivityPanel
{
    public CButton chargeBtn;
    public UILabel label;
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    
    void Awake()
    {
        Scheduler.Call(() =>
        {
            InitImage();
            InitReward();
            UpdateItems();
            label.text = string.Format(L.RechargeReward_8);
            chargeBtn.ClickHandler += ChargeBtnURL;
            chargeBtn.gameObject.GetComponentInChildren<UILabel>().text = L.RechargeReward_9;
            MsgM.RegisterDoneHook("MSG_NOTIFY_GEM_RETURN_INFO", "RechargeReward", (para, val) =>
            {
                UpdateTime();
                InitReward();
                UpdateItems();
            });
            // The trigger is keyed by this object's instance id, which OnDestroy passes to
            // RemoveTriggerField, so each panel instance owns its own trigger.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "gem_return_num" }, new Task((para, list) =>
            {
                UpdateRewardBtn();
                UpdateHint();
                InitReward();
                UpdateItems();
            }));
        });
    }

    /// <summary>
    /// 当对象销毁时
    /// </summary>
    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            MsgM.RemoveDoneHook("MSG_NOTIFY_GEM_RETURN_INFO", "RechargeReward");
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
        });
    }

    void OnEnable()
    {
        // Runs on every enable, so reopening the panel asks for fresh info; the answer arrives
        // through the hook registered in Awake.
        Operation.CmdGetGemReturnInfo.Go();
    }
    
    void ChargeBtnURL(GameObject sender)
    {
        VipUI.Charge();
    }

    void UpdateTime()
    {
        label3.text = string.Format(L.RechargeReward_1, "[df624d]");
        if (ActivityM.GetRechargeRewardType() == 1)
        {
            int rate = ActivityM.GetRechargeReward().AsMapping["extra_info"].AsMapping["rate"].AsInt;
            // The remaining seconds become a TimeSpan, e.g. 90000 seconds shows as 1 day and 1
            // hour.
            TimeSpan ts = new TimeSpan(0, 0, ActivityM.rechargeRewardEndTime - Logic.Communicate.ServerTime);
            label1.text = string.Format(L.RechargeReward_4, "[ffc75a]", rate);
            label2.text = string.Format(L.RechargeReward_5, "[ffc75a]", ts.Days, ts.Hours);
        }
        else if (ActivityM.GetRechargeRewardType() == 2)
        {
            // Type 2 shows no rate; any other type leaves label1 and label2 as they are.
            TimeSpan ts = new TimeSpan(0, 0, ActivityM.rechargeRewardEndTime - Logic.Communicate.ServerTime);
            label1.text = string.Format(L.RechargeReward_7, "[ffc75a]");
            label2.text = string.Format(L.RechargeReward_5, "[ffc75a]", ts.Days, ts.Hours);
        }
    }

    protected override void ItemSelected(ActivityItem item)
    {
        base.ItemSelected(item);
        UpdateRewardBtn();
    }

    protected override void InitReward()
    {
        base.InitReward();
        reward = GetRewardData();
        // The loop writes items[i] for each entry, so items needs at least as many slots as
        // GetRewardData returns, which is two.
        if (reward == null || !reward.IsArray)
        {
            return;
        }
        for (int i = 0; i < reward.AsArray.Count; i++)
        {
            LPCValue value = reward.AsArray[i];
            ActivityItem item = items[i];
            item.SetItem(value);
        }
    }
    
    protected override void UpdateRewardBtn()
    {
        // Only the second card can enable the claim; with nothing selected IndexOf gives -1 and
        // the button stays off.
        if (ActivityM.GetRechargeRewardCanBonus() && items.IndexOf(selectedItem) == 1)
        {
            EnableRewardBtn(true);
        }
        else
        {
            EnableRewardBtn(false);
        }
    }

    public override void UpdateHint()
    {
        if (ActivityM.GetRechargeRewardCanBonus())
        {
            UpdateMenuHint(1);
        }
        else
        {
            UpdateMenuHint(0);
        }
    }

    public static bool isInTime
    {
        get
        {
            TimeSpan startTs = GameUtil.GetTimeSpan(ActivityM.rechargeRewardStartTime);
            TimeSpan endTs = GameUtil.GetTimeSpan(ActivityM.rechargeRewardEndTime);
            // True only while the start span is negative and the end span is positive; a span of
            // exactly 0 at either end counts as outside.
            return (startTs.TotalSeconds < 0 && endTs.TotalSeconds > 0);
        }
    }

    void UpdateItems()
    {
        reward = GetRewardData();
        if (ActivityM.GetRechargeRewardCanBonus())
        {
            // Only the second card gets the effect, and the component check means a refresh
            // attaches it only when the object has no EffectHintTool yet.
            if (items[1].gameObject.GetComponent<EffectHintTool>() == null)
            {
                EffectHintTool.Get(items[1].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[1].transform, new Vector3(0.5f, 0.5f, 0.5f));
            }
        }
        else
        {
            if (items[1].gameObject.GetComponent<EffectHintTool>() != null)
            {
                EffectHintTool.Get(items[1].gameObject).DetachEffect();
            }
        }
        if (selectedItem != null && selectedItem.gameObject.activeInHierarchy)
        {
            ShowDesc(selectedItem.data);
        }
    }

    public override void Init()
    {
        if (isInTime)
        {
            menuHint.gameObject.SetActive(true);
        }
        else
        {
            menuHint.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        Scheduler.Call(() =>
        {
            // ServerTime counts whole seconds, so this fires on each frame during a server second
            // that is a multiple of 60, and only inside the window.
            if (isInTime && (Communicate.ServerTime % 60 == 0))
            {
                UpdateTime();
            }
        });
    }

    protected override void GetReward()
    {
        Operation.CmdGetGemReturn.Go();
        NewBie.RecordNewbieOp("GetActivityReward", "Recharge");
    }

    protected override LPCValue GetRewardData()
    {
        // Builds the two card mappings, each with an icon and a desc made of lines that each end
        // in a newline.
        LPCValue rewards = LPCValueFactory.CreateArray();
        LPCValue map = LPCValueFactory.CreateMapping();
        List<string> desc = new List<string>();
        string strDesc = string.Empty;
        // 获得可以领取的毓灵果数
        int gemNum = ME.user.QueryAttrib("gem_return_num");
        desc.Add(L.RechargeReward_15);
        if (ActivityM.GetRechargeRewardType() == 2)
        {
            // 累积充值 
            List<int> keys = new List<int>();
            LPCMapping gemReward = ActivityM.GetRechargeReward().AsMapping["extra_info"].AsMapping["gem_return"].AsMapping;
            foreach (int key in gemReward.Keys)
            {
                keys.Add(key);
            }
            // Sorting lists thresholds in ascending order whatever order the mapping yields, e.g.
            // keys 500 and 100 list as 100 then 500, each with its value.
            keys.Sort();
            for (int i = 0; i < keys.Count; i++)
            {
                desc.Add(string.Format(L.RechargeReward_14, keys[i], gemReward[keys[i]].AsInt));
            }
        }
        
        desc.Add(string.Format(L.RechargeReward_13, gemNum));
        for (int i = 0; i < desc.Count; i++)
        {
            strDesc += desc[i];
            strDesc += "\n";
        }
        map.AsMapping.Add("icon", LPCValueFactory.Create("40515"));
        map.AsMapping.Add("desc", LPCValueFactory.Create(strDesc));
        rewards.AsArray.Add(map);
        

        map = LPCValueFactory.CreateMapping();
        desc.Clear();
        strDesc = string.Empty;
        desc.Add(L.RechargeReward_10);
        desc.Add(L.RechargeReward_11);
        // A blank line separates the rules from the count line, which is added only when gemNum is
        // above 0; with gemNum 0 the card ends at the blank line.
        desc.Add(" ");
        if (gemNum > 0)
        {
            desc.Add(string.Format(L.RechargeReward_12, gemNum));
        }
        for (int i = 0; i < desc.Count; i++)
        {
            strDesc += desc[i];
            strDesc += "\n";
        }
        map.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
        map.AsMapping.Add("desc", LPCValueFactory.Create(strDesc));
        rewards.AsArray.Add(map);
        return rewards;
    }
}
