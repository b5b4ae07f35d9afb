/*
 * Shows a set of wanted targets, each with a reward, plus how many are finished, the time left,
 * and a claim button for the selected target. Start fills the labels and items, then watches the
 * user's wanted_finish and wanted_bonus fields so any change refreshes the button, the hint count
 * and the item effects. Selecting an item stores its "id" in selectedID, whose setter re-evaluates
 * the claim button. GetReward sends that id.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class WantedReward : ActivityPanel
{
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;

    private int _selectedID;
    /// <summary>
    /// The setter refreshes the button, so every selection change, including the reset to 0,
    /// updates enablement.
    /// </summary>
    public int selectedID { get { return _selectedID; } set { _selectedID = value; UpdateRewardBtn(); } }
    /// <summary>
    /// Set in InitReward from the reward array length; UpdateItems loops over it, so InitReward
    /// must run first, as Start does.
    /// </summary>
    private int rewardCount;
    void Start()
    {
        Scheduler.Call(() => {
            label1.text = "[ffc75a]" + L.WantedReward_1;
            label2.text = "[ffc75a]" + L.WantedReward_2;
            label3.text = "[df624d]" + L.WantedReward_3;
            InitReward();
            InitImage();
            UpdateItems();

            // The key is the instance id as a string; OnDestroy removes the watch with the same
            // key.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "wanted_finish", "wanted_bonus" }, new Task(
            (para, list) =>
            {
                UpdateRewardBtn();
                UpdateHint();
                UpdateItems();
            }));
        });
    }

    void Update()
    {
        Scheduler.Call(() => {
            // Counts down to wantedFinishTime. For example, 0 days 2 hours 10 minutes shows
            // WantedReward_5 with 2 and 10, and under an hour only minutes are shown.
            System.TimeSpan span = GameUtil.GetTimeSpan(ActivityM.wantedFinishTime);
            if (span.Days >= 1)
            {
                label2.text = string.Format("[ffc75a]" + L.WantedReward_4, span.Days, span.Hours);
            }
            else if (span.Hours >= 1)
            {
                label2.text = string.Format("[ffc75a]" + L.WantedReward_5, span.Hours, span.Minutes);
            }
            else if (span.Seconds >= 0)
            {
                label2.text = string.Format("[ffc75a]" + L.WantedReward_6, span.Minutes);
            }
            else
            {
                label2.text = L.WantedReward_7;
            }
        });
    }
    void OnDestroy() { Scheduler.Call(() => {
        if (ME.isInGame)
        {
            // The watch is removed only while ME.isInGame holds.
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
    }); }

    protected override void InitReward()
    {
        base.InitReward();
        rewardCount = reward.AsArray.Count;
        int finishNum = 0;
        // Target ids are 1-based, so target i maps to items[i-1]. For example, 5 rewards with
        // targets 1 and 3 finished marks both killed and shows 2 of 5 in label3.
        for (int i = 1; i <= rewardCount; ++i)
        {
            if (ActivityM.GetWantedFinished(i))
            {
                finishNum++;
                if (items[i - 1] != null)
                    items[i - 1].SetKilled(true);
            }
        }
        // Shows only the days left at first; Update then overwrites label2 with the finer
        // countdown.
        label2.text = string.Format("[ffc75a]"+L.WantedReward_8, GameUtil.GetTimeSpan(ActivityM.wantedFinishTime).Days);
        label3.text = string.Format("[df624d]"+L.WantedReward_9, finishNum, rewardCount);
    }

    private void UpdateItems()
    {
        // Reloads reward data each time, so item data follows the latest formula result.
        reward = GetRewardData();
        for (int i = 0; i < rewardCount; ++i)
        {
            items[i].data = reward.AsArray[i];
            // The effect marks targets that are finished but not yet claimed; every other item has
            // it detached.
            if(ActivityM.GetWantedFinished(i+1) && !ActivityM.GetWantedBonus(i+1))
                EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[i].transform, new Vector3(0.5f, 0.5f, 0.5f));
            else
                EffectHintTool.Get(items[i].gameObject).DetachEffect();
        }

        if (selectedItem != null && selectedItem.gameObject.activeInHierarchy)
        {
            ShowDesc(selectedItem.data);
        }
    }

    protected override void UpdateRewardBtn()
    {
        // Enabled only when the selected target is finished and its bonus not yet taken.
        if (ActivityM.GetWantedFinished(_selectedID) && !ActivityM.GetWantedBonus(_selectedID))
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
        
        UpdateMenuHint(ActivityM.WantedRewardNum());
    }
    protected override void GetReward()
    {
        if (ME.user.baggage.GetFreePos(1) == string.Empty)
        {
            MessageM.ShowMessage(L.WantedReward_10);
            return;
        }

        // No request is sent while nothing is selected (selectedID 0).
        if (selectedID != 0)
        {
            Operation.CmdFetchWantedBonus.Go(selectedID);
        }
        NewBie.RecordNewbieOp("GetActivityReward","Wanted");
    }

    protected override LPCValue GetRewardData()
    {
        // These four server ids use the _OLD formula; every other server uses the default one.
        if (ME.serverID == 305
            || ME.serverID == 331
            || ME.serverID == 342
            || ME.serverID == 344)
        {
            return ScriptM.Formula<LPCValue>("CALC_WANTED_ACTIVITY_REWARD_OLD");
        }
        return ScriptM.Formula<LPCValue>("CALC_WANTED_ACTIVITY_REWARD");
    }

    protected override void ItemSelected(ActivityItem item)
    {
        base.ItemSelected(item);
        if (item == null)
        {
            selectedID = 0;
            return;
        }
        selectedID = item.data.AsMapping["id"].AsInt;
    }


    public override void Init()
    {
		// The hint shows until server time passes wantedFinishTime, inclusive.
		if(Communicate.ServerTime <= ActivityM.wantedFinishTime )
		{
		menuHint.gameObject.SetActive(true);
		}
		else
		{
		menuHint.gameObject.SetActive(false);
		}
    }
}
