/*
 * Shows the abyss first-kill rewards as tiers, each covering tollgate ids from "min" to "max". A
 * tier is claimable when any id in its range can be claimed and has not been. Start runs deferred
 * through Scheduler.Call: it fills the tiers, counts the current player's kills for the label, and
 * subscribes to a dbase trigger field and a message done hook, both of which refresh the button,
 * highlights and badge. OnDestroy unsubscribes both with the same instance-id key. The selectedID
 * setter refreshes the reward button, and GetReward claims one bonus per press.
 */
using Logic;
using Logic.LPC;
using static Logic.Operation;
using UnityEngine;

public class AbyssFirstKill : ActivityPanel
{
    public UILabel label;
    /// <summary>
    /// Index into items of the chosen tier. UpdateRewardBtn and GetReward read it directly, so it
    /// must stay below items.Count.
    /// </summary>
    private int _selectedID;

    public int selectedID
    {
        get
        {
            return this._selectedID;
        }
        set
        {
            this._selectedID = value;
            this.UpdateRewardBtn();
        }
    }

    private void Start()
    {
        Scheduler.Call((Scheduler.SafeCallFunc) (() =>
        {
            this.InitReward();
            this.InitImage();
            this.UpdateItems();
            int killCount = 0;
            // An entry counts only when it is an array whose element 1 equals the current player's
            // rid; null or non-array entries are skipped.
            foreach (LPCValue killEntry in ActivityM.abyssFirstKillInfo.AsArray.Values)
            {
                if (killEntry != null && killEntry.IsArray && killEntry.AsArray[1].AsString == ME.GetRid())
                    ++killCount;
            }
            this.label.text = string.Format(L.AbyssFirstKill_1, "[df624d]", killCount);
            ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), new string[1]
            {
        "abyss_firstkill_bonus"
            }, new Task(new Task.taskFunc((para, list) =>
            {
                this.UpdateRewardBtn();
                this.UpdateItems();
                this.UpdateHint();
            })));
            MsgM.RegisterDoneHook("msg_update_abyss_firstkill_info", this.gameObject.GetInstanceID().ToString(), (MsgHook) ((cmd, para) =>
            {
                this.UpdateRewardBtn();
                this.UpdateItems();
                this.UpdateHint();
            }));
        }));
    }

    private void OnDestroy()
    {
        Scheduler.Call((Scheduler.SafeCallFunc) (() =>
        {
            // The trigger field is removed only while ME.isInGame holds, but the message hook is
            // removed either way.
            if (ME.isInGame)
                ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("msg_update_abyss_firstkill_info", this.gameObject.GetInstanceID().ToString());
        }));
    }

    protected override void InitReward()
    {
        base.InitReward();
    }

    private void UpdateItems()
    {
        // Re-reads the reward formula on every call and writes each tier into items by the same
        // index, so items needs at least as many entries as the formula returns.
        this.reward = this.GetRewardData();
        for (int index = 0; index < this.reward.AsArray.Count; ++index)
        {
            LPCValue tier = this.reward.AsArray[index];
            this.items[index].data = tier;
            int minTollgateId = tier.AsMapping["min"].AsInt;
            int maxTollgateId = tier.AsMapping["max"].AsInt;
            bool hasClaimable = false;
            // Example: for a tier with min 1 and max 5 where id 3 is claimable and unclaimed, the
            // effect is attached at id 3 and the scan stops. If no id qualifies, the effect is
            // detached after the loop.
            for (int tollgateId = minTollgateId; tollgateId <= maxTollgateId; ++tollgateId)
            {
                if (ActivityM.CanGetAbyssFirstKillBonus(tollgateId) && !ActivityM.IsGetAbyssFirstKillBonus(tollgateId))
                {
                    EffectHintTool.Get(this.items[index].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", this.items[index].transform, new Vector3(0.5f, 0.5f, 0.5f));
                    hasClaimable = true;
                    // Assigns the field directly rather than through ItemSelected, so neither the
                    // highlight nor selectedID changes here.
                    if ((UnityEngine.Object) this.selectedItem == (UnityEngine.Object) null)
                        this.selectedItem = this.items[index];
                    break;
                }
            }
            if (!hasClaimable)
                EffectHintTool.Get(this.items[index].gameObject).DetachEffect();
        }
        // The last tier is marked completed once the bonus at its min id has been taken.
        if (ActivityM.IsGetAbyssFirstKillBonus(this.items[this.items.Count - 1].data.AsMapping["min"].AsInt))
            this.items[this.items.Count - 1].SetCompleted(true);
        if (!((UnityEngine.Object) this.selectedItem != (UnityEngine.Object) null) || !this.selectedItem.gameObject.activeInHierarchy)
            return;
        this.ShowDesc(this.selectedItem.data);
    }

    protected override void UpdateRewardBtn()
    {
        LPCValue tier = this.items[this.selectedID].data;
        int minTollgateId = tier.AsMapping["min"].AsInt;
        int maxTollgateId = tier.AsMapping["max"].AsInt;
        for (int tollgateId = minTollgateId; tollgateId <= maxTollgateId; ++tollgateId)
        {
            if (ActivityM.CanGetAbyssFirstKillBonus(tollgateId) && !ActivityM.IsGetAbyssFirstKillBonus(tollgateId))
            {
                this.EnableRewardBtn(true);
                return;
            }
        }
        this.EnableRewardBtn(false);
    }

    public override void UpdateHint()
    {
        this.UpdateMenuHint(ActivityM.GetMyAbyssBonusNum());
    }

    protected override void GetReward()
    {
        NewBie.RecordNewbieOp("GetActivityReward", "AbyssFirstKill");
        LPCValue tier = this.items[this.selectedID].data;
        int minTollgateId = tier.AsMapping["min"].AsInt;
        int maxTollgateId = tier.AsMapping["max"].AsInt;
        // Sends a fetch for the first claimable id only. A tier with several pending ids takes
        // several presses, and the trigger field and message hook refresh the view after each one.
        for (int tollgateId = minTollgateId; tollgateId <= maxTollgateId; ++tollgateId)
        {
            if (ActivityM.CanGetAbyssFirstKillBonus(tollgateId) && !ActivityM.IsGetAbyssFirstKillBonus(tollgateId))
            {
                CmdFetchAbyssFirstkillBonus.Go(tollgateId);
                break;
            }
        }
    }

    protected override LPCValue GetRewardData()
    {
        return ScriptM.Formula<LPCValue>("CALC_ABYSS_FIRSTKILL_REWARD");
    }

    protected override void ItemSelected(ActivityItem item)
    {
        base.ItemSelected(item);
        // A null item resets selectedID to 0 instead of leaving it on the old tier.
        if ((UnityEngine.Object) item == (UnityEngine.Object) null)
            this.selectedID = 0;
        else
            this.selectedID = this.items.IndexOf(item);
    }

    public override void Init()
    {
        // The badge is shown only once abyssFirstKillInfo exists.
        if (ActivityM.abyssFirstKillInfo != null)
            this.menuHint.gameObject.SetActive(true);
        else
            this.menuHint.gameObject.SetActive(false);
    }
}
