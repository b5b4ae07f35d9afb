/*
 * Central poller for hint components. Awake stores the static instance, subscribes Register to the
 * login event and starts UpdateHint every 0.1 seconds. AddHint and RemoveHint maintain the polled
 * list. Each poll calls UpdateHint on every listed hint and then HintM.CheckHellHint, but only
 * while the player is in game. Register runs on login, initialises HintM and routes several server
 * messages and user dbase fields to HintM handlers, keyed by this object's instance id, which
 * OnDestroy uses to remove them.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class HintController : MonoBehaviour
{
	/// <summary>
	/// Set inside Awake's scheduled callback; until then AddHint and RemoveHint ignore their calls.
	/// </summary>
	public static HintController instance;

	private List<BaseHint> activeHints = new List<BaseHint>();

	void Awake()
	{
		Scheduler.Call
        (
            delegate()
            {
                instance = this;
                ME.eventLoginOK += Register;
                InvokeRepeating("UpdateHint", 0f, 0.1f);
            }
        );
	}

	void OnDestroy()
	{
        if (ME.isInGame)
        {
            MsgM.RemoveDoneHook(Const.Msg.RECRUIT_PET_INFO, gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook(Const.Msg.TASK_LOG_UPDATE, gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook(Const.Msg.ENTER_ROOM, gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("msg_update_rob_lineage_targets", gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("msg_notify_set_ins_bonus", gameObject.GetInstanceID().ToString());

            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
	}

    /// <summary>
    /// Duplicates are ignored, so each hint is polled at most once per tick.
    /// </summary>
    public static void AddHint(BaseHint hint)
    {
		if(instance == null)
		{
			return;
		}
        if (instance.activeHints.Contains(hint))
        {
            return;
        }
        instance.activeHints.Add(hint);
    }

    public static void RemoveHint(BaseHint hint)
    {
		if(instance == null)
		{
			return;
		}
        if (instance.activeHints.Contains(hint))
        {
            instance.activeHints.Remove(hint);
        }
    }

    void UpdateHint()
    {
        if (!ME.isInGame)
        {
            return;
        }
        for (int i = 0; i < activeHints.Count; i++)
        {
			// Entries may be destroyed Unity objects that compare equal to null; they are skipped
			// but stay in the list.
			if(activeHints[i] == null)
			{
				continue;
			}
            activeHints[i].UpdateHint();
        }

        HintM.CheckHellHint();       
    }

	void Register()
	{
        // HintM.Init runs before any hook is registered, so the handlers start from initialised
        // HintM state.
        HintM.Init();

        //监听额外情报门
        MsgM.RegisterDoneHook(Const.Msg.RECRUIT_PET_INFO, gameObject.GetInstanceID().ToString(), HintM.OnMoorPetDataEventHandler);
        //监听主线情报
        MsgM.RegisterDoneHook(Const.Msg.TASK_LOG_UPDATE, gameObject.GetInstanceID().ToString(), HintM.OnTaskLogEventHandler);
        //监听主线，每日情报
        MsgM.RegisterDoneHook(Const.Msg.ENTER_ROOM, gameObject.GetInstanceID().ToString(), HintM.CheckMainlineDoing);
        MsgM.RegisterDoneHook("msg_update_rob_lineage_targets", gameObject.GetInstanceID().ToString(), delegate(string cmd, Logic.LPC.LPCValue para) { HintM.InitMoorRob(); });
        MsgM.RegisterDoneHook("msg_notify_set_ins_bonus", gameObject.GetInstanceID().ToString(), HintM.CheckAllBonus);

        //监听技能培养                
        //监听强化
        //监听糖果
        //监听拼图
        //监听额外情报完成      
        //监听自由培养完成
        //监听主线新章节
		
		ME.user.dbase.RegisterTriggerField
        (
			gameObject.GetInstanceID().ToString(),
            new [] {"book_gamble_normal"},
			new Task(HintM.CheckMoorSkillBook)
		);
		
		// Like the trigger above, every field trigger here reuses the bare instance id as its key,
		// which OnDestroy passes once to RemoveTriggerField.
		ME.user.dbase.RegisterTriggerField
        (
			gameObject.GetInstanceID().ToString(),
            new[] { "daily_upgrade_pet" },
			new Task(HintM.CheckMoorStrengthen)
		);
		
		ME.user.dbase.RegisterTriggerField
        (
			gameObject.GetInstanceID().ToString(),
            new[] { "talent_farm" },
			new Task(HintM.CheckMoorFood)
		);

        ME.user.dbase.RegisterTriggerField
        (
            gameObject.GetInstanceID().ToString(),
            new[] { "jigsaw_suit" },
            new Task(HintM.CheckJigsaw)
        );
		
		ME.user.dbase.RegisterTriggerField
        (
			gameObject.GetInstanceID().ToString(),
            new[] { "moor_cp" },
			new Task(HintM.CheckMoorFinish)
		);

        ME.user.dbase.RegisterTriggerField
       (
           gameObject.GetInstanceID().ToString(),
           new[] { Const.VISIT_TIME },
           new Task(HintM.CheckPetEvaluate)
       );

		ME.user.dbase.RegisterTriggerField
        (
			gameObject.GetInstanceID().ToString(),
            new[] { Const.CHAPTER_CP },
			new Task(HintM.CheckMainlineNewChapter)
		);

    }
}
