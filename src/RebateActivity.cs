/*
 * Runs a rebate activity panel. It fills three labels and marks every reward item completed once
 * the bonus has been taken. While the bonus can be claimed it puts a highlight effect on the
 * items, and it keeps a countdown to the activity end. Start builds all of this and registers a
 * hook on msg_notify_activity_time that refreshes the button, hint and items; OnDestroy removes
 * that hook under the same "RebateActivity" key. The claim button follows
 * GetRebateActivityCanBonus, and a single visibility rule drives both the menu hint and Init.
 */
using Logic;
using UnityEngine;

public class RebateActivity : ActivityPanel
{
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    private int _selectedID;

    /// <summary>
    /// The setter refreshes the reward button on every assignment, though the button state depends
    /// only on GetRebateActivityCanBonus and not on the ID.
    /// </summary>
    public int selectedID { get { return _selectedID; } set { _selectedID = value; UpdateRewardBtn(); } }
    /// <summary>
    /// Set only by InitReward from the length of reward; UpdateItems loops up to it, so InitReward
    /// has to run first, as it does in Start.
    /// </summary>
    private int rewardCount;

    void Start()
    {
        Scheduler.Call(() =>
        {
            label1.text = "[ffc75a]" + L.RebateActivity_1;
            label2.text = "[ffc75a]" + L.RebateActivity_2;
            label3.text = "[df624d]" + L.RebateActivity_3;
            InitReward();
            InitImage();
            UpdateItems();
            UpdateTime();
            MsgM.RegisterDoneHook("msg_notify_activity_time", "RebateActivity", (para, val) =>
            {
                UpdateRewardBtn();
                UpdateHint();
                UpdateItems();
            });
        });

    }

    void Update()
    {
        Scheduler.Call(() =>
        {
            // Time.time is truncated to whole seconds, so the test holds on every frame in the
            // first second of each minute, e.g. from 120.0 to 120.99, and the countdown is rebuilt
            // on each of those frames.
            if ((int)(Time.time % 60) == 0)
            {
                UpdateTime();
            }
        });
    }

    void UpdateTime()
    {
        System.TimeSpan ts = Logic.GameUtil.GetTimeSpan(ActivityM.GetRebateActivityEndTime());
        // Branches go from coarsest to finest: 1 day 5 hours shows days and hours, 3 hours 20
        // minutes shows hours and minutes, 45 seconds shows 0 minutes, and a negative span shows
        // the ended text with no color prefix.
        if (ts.Days >= 1)
        {
            label2.text = string.Format("[ffc75a]" + L.RebateActivity_4, ts.Days, ts.Hours);
        }
        else if (ts.Hours >= 1)
        {
            label2.text = string.Format("[ffc75a]" + L.RebateActivity_5, ts.Hours, ts.Minutes);
        }
        else if (ts.TotalSeconds >= 0)
        {
            label2.text = string.Format("[ffc75a]" + L.RebateActivity_6, ts.Minutes);
        }
        else
        {
            label2.text = L.RebateActivity_7;
        }
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            MsgM.RemoveDoneHook("msg_notify_activity_time", "RebateActivity");
        });
    }

    protected override void InitReward()
    {
        base.InitReward();
        // reward must already be an array here; its count fixes how many items this loop and
        // UpdateItems touch.
        rewardCount = reward.AsArray.Count;
        if (ActivityM.GetRebateActivityBonus())
        {
            for (int i = 0; i < rewardCount; i++)
            {
                if (null != items[i])
                {
                    items[i].SetCompleted(true);
                }
            }
        }
    }

    void UpdateItems()
    {
        reward = GetRewardData();
        for (int i = 0; i < rewardCount; i++)
        {
            if (ActivityM.GetRebateActivityCanBonus())
            {
                EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[i].transform, new Vector3(0.5f, 0.5f, 0.5f));
            }
            else
            {
                EffectHintTool.Get(items[i].gameObject).DetachEffect();
            }

            if (ActivityM.GetRebateActivityBonus())
            {
                items[i].SetCompleted(true);
            }
            else
            {
                items[i].SetCompleted(false);
            }
        }
        // Re-shows the selected item's description so it reflects the refreshed data, skipping an
        // item that is hidden.
        if (selectedItem != null && selectedItem.gameObject.activeInHierarchy)
        {
            ShowDesc(selectedItem.data);
        }


    }

    protected override void UpdateRewardBtn()
    {
        if (ActivityM.GetRebateActivityCanBonus())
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
        // The second clause keeps the hint on past the end time while the bonus is still untaken;
        // before the start time both clauses fail and the hint is 0.
        if ((Communicate.ServerTime >= ActivityM.GetRebateActivityStartTime() && Communicate.ServerTime <= ActivityM.GetRebateActivityEndTime()) ||
            (Communicate.ServerTime >= ActivityM.GetRebateActivityStartTime() && !ActivityM.GetRebateActivityBonus()))
        {
            UpdateMenuHint(1);
        }
        else
        {
            UpdateMenuHint(0);
        }
    }

    protected override void GetReward()
    {
        Operation.CmdFetchRebateActivity.Go();
        NewBie.RecordNewbieOp("GetActivityReward", "GemRebate");
    }

    protected override Logic.LPC.LPCValue GetRewardData()
    {
        return ScriptM.Formula<Logic.LPC.LPCValue>("CALC_REBATEACTIVITY_REWARD");
    }

    protected override void ItemSelected(ActivityItem item)
    {
        base.ItemSelected(item);
        if (item == null)
        {
            selectedID = 0;
        }
        else
        {
            selectedID = item.data.AsMapping["id"].AsInt;
        }
    }

    public override void Init()
    {
        if ((Communicate.ServerTime >= ActivityM.GetRebateActivityStartTime() && Communicate.ServerTime <= ActivityM.GetRebateActivityEndTime()) ||
            (Communicate.ServerTime >= ActivityM.GetRebateActivityStartTime() && !ActivityM.GetRebateActivityBonus()))
        {
            menuHint.gameObject.SetActive(true);
        }
        else
        {
            menuHint.gameObject.SetActive(false);
        }
    }


}
