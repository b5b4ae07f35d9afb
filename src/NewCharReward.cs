/*
 * Shows the new-character reward steps as an activity panel. After a deferred start, it labels the
 * panel, builds the reward items from the CALC_NEW_CHAR_REWARD formula, selects the current step
 * and marks the claimed steps. It then watches three user fields under a key made from the
 * object's instance ID, and refreshes the hint, reward button and items whenever any of them
 * changes; OnDestroy removes that registration with the same key. Update also refreshes on
 * server-time ticks that are multiples of 60. A claim needs one free baggage slot before the fetch
 * command is sent.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class NewCharReward : ActivityPanel
{
    public UILabel label1;
    // Use this for initialization
    void Start()
    {
        Scheduler.Call(() =>
        {
            UpdateLable();
            InitReward();
            InitImage();
            // GetNewCharRewardStep is capped at the last item when used as an index, since once
            // every step has been claimed it can equal items.Count.
            ItemSelected(items[Mathf.Min(Logic.ActivityM.GetNewCharRewardStep(), items.Count - 1)]);
            UpdateItems();

            Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "new_char_bonus", "fetch_new_char_bonus_time", "new_char_bonus_step" },
            new Task(delegate(object para, object[] list)
            {
                UpdateHint();
                UpdateRewardBtn();
                UpdateItems();
            }));
        });
    }

    void UpdateLable()
    {
        label1.text = L.ACTIVITYUI_PANEL_1_2;
    }

    void OnDestroy()
    {
        if (Logic.ME.isInGame)
        {
            Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
    }

    void Update()
    {
        // The test is exact equality, so the refresh runs on every frame in which ServerTime is a
        // whole multiple of 60, and on no other frame.
        if (Logic.Communicate.ServerTime % 60 == 0)
        {
            UpdateHint();
            UpdateRewardBtn();
            UpdateItems();
        }
    }

    protected override Logic.LPC.LPCValue GetRewardData()
    {
        return ScriptM.Formula<Logic.LPC.LPCValue>("CALC_NEW_CHAR_REWARD");
    }

    void UpdateItems()
    {
        for (int i = 0; i < items.Count; ++i)
        {
            // Steps are 1-based, so item 0 shows step 1. An item counts as claimed when its step
            // is at most the stored step; for example, stored step 2 marks items 0 and 1
            // completed.
            int step = i + 1;
            items[i].SetNum(step + L.NewCharReward_1);
            if (step <= Logic.ActivityM.GetNewCharRewardStep())
            {
                items[i].SetCompleted(true);
            }
            else
            {
                items[i].SetCompleted(false);
            }
            // The index equals the stored step only for the first unclaimed item (stored step 2
            // picks items[2]). It is selected and highlighted only while a claim is currently
            // allowed.
            if (i == Logic.ActivityM.GetNewCharRewardStep() && Logic.ActivityM.CanGetNewCharReward())
            {
                ItemSelected(items[i]);
                EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[i].transform, new Vector3(0.5f, 0.5f, 0.5f));
            }
            else
            {
                EffectHintTool.Get(items[i].gameObject).DetachEffect();
            }
        }
    }

    protected override void UpdateRewardBtn()
    {
        if (Logic.ActivityM.CanGetNewCharReward())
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
        if (Logic.ActivityM.CanGetNewCharReward())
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
        // An empty string from GetFreePos is treated as a full baggage. The message is shown and
        // no command is sent.
        if (Logic.ME.user.baggage.GetFreePos(1) == string.Empty)
        {
            MessageM.ShowMessage(L.NewCharReward_2);
            return;
        }
        Logic.Operation.CmdFetchNewCharBonus.Go();
        NewBie.RecordNewbieOp("GetActivityReward", "NewCharReward");
    }


    public override void Init()
    {
        // The menu hint object starts hidden here, while UpdateHint passes 1 or 0 through
        // UpdateMenuHint.
        menuHint.gameObject.SetActive(false);
    }

}
