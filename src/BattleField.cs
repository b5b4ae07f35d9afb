/*
 * Routes combat server messages through a single FIFO queue so they are handled from Update rather
 * than when they arrive. Init installs a MsgM filter that wraps battle commands in MsgNode items;
 * most handlers run MsgM.Execute and then feed an ActionFactory action or a FighterController
 * state. Fighter add and remove events from CombatM become ActionNode items while CombatLoader is
 * not ready. OnStage resets the queue and flags for each new stage; OnEnd and fade-out tear them
 * down. dbase keeps fighter snapshots and property bonuses between combat start and end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public class BattleField
{
    /// <summary>
    /// Holds fighter snapshots under keys such as "start/&lt;rid&gt;" and "end/&lt;rid&gt;", plus
    /// "property_bonus".
    /// </summary>
    public static Dbase dbase = new Dbase();
    
    /// <summary>
    /// Gates both Update and the second switch of the message filter; OnStage sets it, while
    /// fade-out and OnEnd clear it.
    /// </summary>
    public static bool isInBattlefield = false;

    /// <summary>
    /// Defers a message handler together with its command and arguments. Invoke measures the call
    /// in GameUtil ticks and passes the command and duration to Scheduler.Add when it takes more
    /// than one tick.
    /// </summary>
    private class MsgNode
    {
        LPCValue args;
        MsgHook f;
        string cmd;

        public MsgNode(MsgHook f, string cmd, LPCValue args)
        {
            this.cmd = cmd;
            this.args = args;
            this.f = f;
        }

        public void Invoke()
        {
            int time = GameUtil.Tick;
            f(cmd, args);
            time = GameUtil.Tick - time;
            if (time > 1)
            {
                Scheduler.Add("战斗指令{0}耗时：{1}", cmd, time);
            }
        }
    }

    /// <summary>
    /// Defers a CombatM action callback; OnAddFighter and OnRemoveFighter use it while the combat
    /// loader is not ready.
    /// </summary>
    private class ActionNode
    {
        CombatM.ActionHook f;
        object para;
        string action;

        public ActionNode(CombatM.ActionHook f, string action, object para)
        {
            this.f = f;
            this.para = para;
            this.action = action;
        }

        public void Invoke()
        {
            f(action, para);
        }
    }

    /// <summary>
    /// One FIFO shared by MsgNode and ActionNode items, so messages and deferred fighter changes
    /// run in the order they were queued.
    /// </summary>
    private static Queue<object> queue = new Queue<object>();
    /// <summary>
    /// Lets OnMsgEnterBattleField start the scene only once per stage; OnStage resets it.
    /// </summary>
    private static bool isEnter = false;
    /// <summary>
    /// Set in OnStage to a screenshot or a loaded texture, and cleared in OnEnd.
    /// </summary>
    public static Texture background = null;

    /// <summary>
    /// Registers the message filter, the CombatM action subscribers, the stage and bonus done
    /// hooks, and the scene and login handlers.
    /// </summary>
    public static void Init()
    {
        MsgM.RegisterFilterHook(
            "BattleField.cs",
            delegate(string cmd, LPCValue para)
            {
                // Commands in this switch are queued whenever they arrive, whatever the battle
                // state, and the filter returns true for each of them.
                switch (cmd)
                {
                    case "MSG_RC_NEXT_SCENE":
                        {
                            AddMsgNode(OnNextScene, cmd, para);
                            return true;
                        }
                    case "MSG_RC_ACTION":
                        {
                            AddMsgNode(OnAction, cmd, para);
                            return true;
                        }
                    case "MSG_RC_DODGE":
                        {
                            AddMsgNode(OnDodge, cmd, para);
                            return true;
                        }
                    case "MSG_RC_DOUBLE_HIT":
                        {
                            AddMsgNode(OnDoubleHit, cmd, para);
                            return true;
                        }
                    case "MSG_RC_RECEIVE_CURE":
                        {
                            AddMsgNode(OnReceiveCure, cmd, para);
                            return true;
                        }
                    case "MSG_RC_RECEIVE_DAMAGE":
                        {
                            AddMsgNode(OnReceiveDamage, cmd, para);
                            return true;
                        }
                    case "MSG_START_NEW_ROUND":
                        {
                            AddMsgNode(OnNewRound, cmd, para);
                            return true;
                        }
                    case "MSG_WAIT_ANIMATE_END":
                        {
                            AddMsgNode(OnWaitAniMateEnd, cmd, para);
                            return true;
                        }
                    case "MSG_WAIT_INPUT":
                        {
                            AddMsgNode(OnWaitInput, cmd, para);
                            return true;
                        }
                    case "MSG_COMMAND_INPUTED":
                        {
                            AddMsgNode(OnCommandInputed, cmd, para);
                            return true;
                        }
                    case "MSG_ENTER_BATTLEFIELD":
                        {//	进入战场 
                            AddMsgNode(OnMsgEnterBattleField, cmd, para);
                            return true;
                        }
                    case "MSG_LEAVE_BATTLEFIELD":
                        {//	离开战场 
                            AddMsgNode(OnMsgLeaveBattleField, cmd, para);
                            return true;
                        }
                    case "MSG_REQUEST_END_RESPONSE":
                        {//	战斗结束回应    
                            AddMsgNode(OnMsgRequestEndResponse, cmd, para);
                            return true;
                        }
                    case "MSG_REQUEST_START_RESPONSE":
                        {//	战斗开始回应    
                            AddMsgNode(OnMsgRequestStartResponse, cmd, para);

                            return true;
                        }
					case "MSG_COMBAT_TO_BE_END":
						{//  战斗即将退出 
							AddMsgNode(OnMsgCombatToBeEnd, cmd, para);
							return true;
						}
                    case "MSG_FADEOUT_COMBAT":
                        {
                            // Fade-out is handled at once. When the loader is up, Update drains
                            // what its time budget allows; it still runs because isInBattlefield
                            // is true at this point. Otherwise the pending nodes are dropped.
                            if (CombatLoader.bInit)
                            {
                                Update();
                            }
                            else
                            {
                                queue.Clear();
                            }
                            // Cleared before OnFadeoutCombat, so later Update calls return at
                            // once; this case returns false, unlike the queued ones.
                            isInBattlefield = false;
                            OnFadeoutCombat(cmd, para);
                            return false;
                        }
                    case "MSG_FINISH_INPUT":
                        {
                            AddMsgNode(OnFinishInput, cmd, para);
                            return true;
                        }
                    case "MSG_RC_JOINT_COUNT":
                        {
                            AddMsgNode(OnJointCount, cmd, para);
                            return true;
                        }
                    case "MSG_CROSS_COMBAT_END":
                        {
                            AddMsgNode(OnCrossCombatEnd, cmd, para);
                            return true;
                        }
                    case "MSG_COMBAT_ROUND":
                        {
                            AddMsgNode(OnCombatRound, cmd, para);
                            return true;
                        }
                }

                // The commands below are queued only when ME.user exists and has COMBAT status,
                // isInBattlefield is true and CombatM.Stage is "battlefield"; in every other case
                // the filter returns false.
                if (ME.user == null || !ME.user.status.CheckStatus("COMBAT") || !isInBattlefield || CombatM.Stage != "battlefield" ) 
                    return false;

                switch (cmd)
                {
                    case "MSG_OBJECT_UPDATED":
                        {
                            AddMsgNode(OnObjectUpdated, cmd, para);
                            return true;
                        }
                    case "MSG_NOTIFY_STATUS_UPDATED":
                        {
                            AddMsgNode(OnStatusUpdated, cmd, para);
                            return true;
                        }
                    case "MSG_MENU_OPENED":
                        {
                            AddMsgNode(OnMenuOpened, cmd, para);
                            return true;
                        }
                    case "MSG_MENU_CLOSED":
                        {
                            AddMsgNode(OnMenuClosed, cmd, para);
                            return true;
                        }
                }
                return false;
            }
        );

        // Every subscriber receives each action and checks the action name itself.
        CombatM.eventAction += OnStart;
        CombatM.eventAction += OnEnd;
        CombatM.eventAction += OnAddFighter;
        CombatM.eventAction += OnRemoveFighter;

        MsgM.RegisterDoneHook("MSG_COMBAT_STAGE", "BattleField.cs", OnStage);

        // Both bonus messages pass the "bonus" value to SetPropertyBonus, which deletes the stored
        // bonus when that value is null.
        MsgM.RegisterDoneHook("MSG_COMBAT_PROPERTIES_BONUS", "BattleFields.cs",
            delegate(string cmd, LPCValue para)
            {
                BattleField.SetPropertyBonus(para.AsMapping.GetValue("bonus"));
            }
        );

        MsgM.RegisterDoneHook("MSG_PROPERTIES_BONUS", "BattleFields.cs",
            delegate(string cmd, LPCValue para)
            {
                BattleField.SetPropertyBonus(para.AsMapping.GetValue("bonus"));
            }
        );

        SceneM.eventLoaded += delegate(string scene)
        {
            // The auto-combat panel is shown on loading the "Combat" scene only when auto combat
            // is enabled and the user lacks ARENA status.
            if (scene.Equals("Combat") && CombatM.EnableAutoCombat && !ME.user.status.CheckStatus("ARENA")) {
                AutoCombat.Show();
            }
        };

        ME.eventLoginOK += delegate
        {
            // Auto combat is switched back on after each successful login.
            CombatM.EnableAutoCombat = true;
        };
    }

    /// <summary>
    /// Drains the queue in order within a time budget. The tick check runs after each node, so at
    /// least one node runs per call, and the loop stops once more than 20 ticks have passed. If
    /// each node takes 8 ticks, three run (24 &gt; 20) and the rest wait for the next call. Auto
    /// combat then runs even when the queue was empty.
    /// </summary>
    public static void Update()
    {
        if (!isInBattlefield) return;

        int time = GameUtil.Tick;
        while(queue.Count > 0)
        {
            object node = queue.Dequeue();
            if(node is MsgNode)
                (node as MsgNode).Invoke();
            else if (node is ActionNode)
                (node as ActionNode).Invoke();

            if (GameUtil.Tick - time > 20) break;
        }

        CombatM.DoAutoCombat();
    }

    /// <summary>
    /// Copies rid, level, exp, money, faith and lineage_point into a new mapping value, so the
    /// snapshot is separate from the fighter's live data.
    /// </summary>
    public static LPCValue BuildFighterInfo(Property fighter)
    {
        Dbase info = new Dbase();
        info.Set("rid", fighter.GetRid());
        info.Set("level", fighter.QueryAttrib("level"));
        info.Set("exp", fighter.QueryAttrib("exp"));
        info.Set("money", fighter.QueryAttrib("money"));
        info.Set("faith", fighter.QueryAttrib("faith"));
        info.Set("lineage_point", fighter.QueryAttrib("lineage_point"));

        LPCValue ret = LPCValueFactory.CreateMapping();
        ret.AsMapping = info.QueryEntireDbase();

        return ret;
    }

    public static void SetFighterInfo(string type, Property fighter)
    {
        LPCValue info = BuildFighterInfo(fighter);
        // Key is type plus rid: "start" and rid "m12" give "start/m12", the same form
        // GetFighterInfo builds from fighter.GetRid().
        string key = string.Format("{0}/{1}", type, info.AsMapping.GetValue("rid").AsString);
        dbase.Set(key, info);
    }

    public static LPCValue GetFighterInfo(string type, Property fighter)
    {
        string key = string.Format("{0}/{1}", type, fighter.GetRid());
        return dbase.Query(key);
    }

    public static void SetPropertyBonus(LPCValue list)
    {
        // A null list deletes the stored bonus; OnStart and OnEnd pass null to reset it.
        if (list == null)
        {
            dbase.Delete("property_bonus");
            return;
        }

        // Each entry whose rid resolves to an object gets a "name" field with that object's name;
        // entries that resolve to nothing are kept without a name. The passed mapping is changed
        // in place and then stored.
        foreach (string rid in list.AsMapping.Keys)
        {
            Property prop = Rid.FindObjectByRid(rid);
            if (prop != null) list.AsMapping[rid].AsMapping.SetAs("name", prop.GetName());
        }
        dbase.Set("property_bonus", list);
    }

    public static LPCValue GetPropertyBonus()
    {
        return dbase.Query("property_bonus");
    }

    public static GameObject FindFighterGameObject(string rid)
    {
        return CharModel.FindModel(rid);
    }

    /// <summary>
    /// Most handlers below run MsgM.Execute on the message first and then queue a scene action or
    /// change controller state.
    /// </summary>
    private static void OnNextScene(string cmd, LPCValue para)
    {
        MsgM.Execute(cmd, para);
        ActionFactory.StartScene();
    }

    private static void OnAction(string cmd, LPCValue para)
    {
        MsgM.Execute(cmd, para);
        ActionFactory.AddAction("rc_action", para);
    }

    private static void OnDodge(string cmd, LPCValue para)
    {
        MsgM.Execute(cmd, para);
        ActionFactory.AddAction("rc_dodge", para);
    }

    private static void OnDoubleHit(string cmd, LPCValue para)
    {
        MsgM.Execute(cmd, para);
        ActionFactory.AddAction("rc_doublehit", para);
    }

    private static void OnReceiveCure(string cmd, LPCValue para)
    {
        MsgM.Execute(cmd, para);
        ActionFactory.AddAction("rc_receive_cure", para);
    }

    private static void OnReceiveDamage(string cmd, LPCValue para)
    {
        MsgM.Execute(cmd, para);
        ActionFactory.AddAction("rc_receive_damage", para);
    }

    /// <summary>
    /// Resets damage_action_count to 0 on every combat fighter and sets controller state 0. It then
    /// starts the scene, starting playback only if it is not already playing.
    /// </summary>
    private static void OnNewRound(string cmd, LPCValue para)
    {
        MsgM.Execute(cmd, para);

        foreach (Property p in CombatM.GetAllCombatFighters().Values) p.dbase.Set("damage_action_count", 0);

        FighterController.currState = 0;
        ActionFactory.StartScene();
        if (!Scene.IsScenePlaying()) Scene.StartPlay();

    }

    private static void OnWaitAniMateEnd(string cmd, LPCValue para)
    {
        MsgM.Execute(cmd, para);
        ActionFactory.StartScene();
        if (!Scene.IsScenePlaying()) Scene.StartPlay();

        // State 2 here, 3 while waiting for input and 0 at round start.
        FighterController.currState = 2;
    }

    private static void OnCrossCombatEnd(string cmd, LPCValue para)
    {
        MsgM.Execute(cmd, para);
        // Creates a new GameObject named after the command and adds a controller to it; the start
        // and end response handlers below do the same.
        GameObject ctrObject = new GameObject(cmd);
        ctrObject.AddComponent<CrossCombatEndCtr>();
    }

    private static void OnCombatRound(string cmd, LPCValue para)
    {
        MsgM.Execute(cmd, para);
        ActionFactory.AddAction("combat_round", para);
    }

    private static void OnWaitInput(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
        ActionFactory.StartScene();
        if (!Scene.IsScenePlaying()) Scene.StartPlay();

        // Sets state 3 and shows the countdown, then refreshes fighter info and the input target
        // before letting auto combat act.
        FighterController.currState = 3;
        CountDownUI.Show();

        MapFighterInfo.UpdateAll();
        FighterController.UpdateInputFor();
        CombatM.DoAutoCombat();
    }

    private static void OnCommandInputed(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);

        // If GetInputFor returns null after the message runs, the countdown is hidden and state
        // returns to 0; otherwise state stays at 3.
        if (CombatM.GetInputFor() == null)
        {
            CountDownUI.Hide();
            FighterController.currState = 0;
        }
        else
        {
            FighterController.currState = 3;
        }

        MapFighterInfo.UpdateAll();
        FighterController.UpdateInputFor();
    }

    private static void OnMsgEnterBattleField(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
        
        LPCMapping arg = args.AsMapping;
        // Queues a model preload for every fighter listed in fighters_info, resolving each one by
        // its rid.
        foreach (LPCValue value in arg.GetValue("fighters_info").AsArray.Values)
        {
            LPCMapping info = value.AsMapping;
            Property prop = Rid.FindObjectByRid(info.GetValue("rid").AsString);
            ModelPreLoader.AddModel(ModelM.GetModelID(prop.GetRid()), false);
        }

        // Only the first enter message after OnStage starts the scene.
        if (!isEnter)
        {
            isEnter = true;
            ActionFactory.StartScene();
            if (!Scene.IsScenePlaying()) Scene.StartPlay();
        }
    }

    private static void OnMsgLeaveBattleField(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
    }

    private static void OnMsgRequestStartResponse(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
        GameObject ctrObject = new GameObject(cmd);
        ctrObject.AddComponent<RequestStartCombatCtr>();
    }

    private static void OnMsgRequestEndResponse(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
        GameObject ctrObject = new GameObject(cmd);
        ctrObject.AddComponent<ReqeustEndCombatCtr>();
    }

    private static void OnMsgCombatToBeEnd(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
        ActionFactory.AddAction("to_be_end", args);
    }

    private static void OnFadeoutCombat(string cmd, LPCValue args)
    {
        // Runs with no MsgM.Execute call; the filter also returns false for this command.
        Scene.Clear();
        ActionFactory.CombatEnd();
    }

    private static void OnFinishInput(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
    }

    private static void OnObjectUpdated(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
        ActionFactory.AddAction("object_updated", args);
    }

    private static void OnStatusUpdated(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
        ActionFactory.AddAction("status_updated", args);

    }

    private static void OnJointCount(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
        ActionFactory.AddAction("joint_count", args);
    }

    private static void OnMenuOpened(string cmd, LPCValue args)
    {
        // Only queues the action, with no MsgM.Execute call.
        ActionFactory.AddAction("menu_opened", args);
    }

    private static void OnMenuClosed(string cmd, LPCValue args)
    {
        MsgM.Execute(cmd, args);
    }

    private static void OnStart(string action, object para)
    {
        if (action != "start")
            return;

        // Clears any stored property bonus when combat starts.
        SetPropertyBonus(null);
    }

    private static void OnStage(string cmd, LPCValue args)
    {
        App.log.Trace("BattleField.cs", "准备载入战斗场景");
        string stage = CombatM.Stage;
        // The background is chosen only when moving into "battlefield" from another stage: a
        // screenshot inside an instance or task instance, otherwise a fixed texture.
        if (stage == "battlefield" && CombatM.PreStage != "battlefield")
        {
            if (Logic.InstanceM.IsInInstance() || Logic.TaskInstanceM.IsInTaskInstance())
            {
                background = U3DUtil.ScreenShot(true);
            }
            else
            {
                background = Resources.Load("Textures/Texture/combat_background") as Texture;
            }
            // DoEnterRoom is called only when neither move controller's StartFight returns true.
            if (!InstanceUserMoveController.StartFight() && !TaskInstanceUserMoveController.StartFight()) {
                Client.MsgCB.DoEnterRoom();
            }
        }

        // Resets state for every stage message: pending nodes are dropped, ActionFactory is
        // cleared, and the scene cookie and the enter flag are reset.
        queue.Clear();
        isInBattlefield = true;
        ActionFactory.Clear();
        SceneBuildUtil.cookie = 0;
        isEnter = false;
    }

    private static void OnEnd(string action, object para)
    {
        // Runs only for the "end" action while the stage is still "battlefield".
        if (action != "end" || CombatM.Stage != "battlefield")
            return;

        background = null;
        isInBattlefield = false;

        if (ComboUI.instance != null)
        {
            UnityEngine.Object.Destroy(ComboUI.instance.gameObject);
        }

        CountDownUI.Hide();
        SoundPlay.StopByType("combat_normal", true);

        int result = CombatM.dbase.Query("combat_result", 0);
        // With result 28 and a type other than 13 or 23, "end" snapshots of the user and of any
        // items at "2-0-0" and "2-0-1" are stored before the result view is shown, and then the
        // bonus is cleared.
        if (result == 28 && CombatM.Type != 13 && CombatM.Type != 23)
        {
            SetFighterInfo("end", ME.user);
            if (ME.user.baggage.GetCarryByPos("2-0-0") != null)
                SetFighterInfo("end", ME.user.baggage.GetCarryByPos("2-0-0"));
            if (ME.user.baggage.GetCarryByPos("2-0-1") != null)
                SetFighterInfo("end", ME.user.baggage.GetCarryByPos("2-0-1"));

            CombatResultController.Show();
            SoundPlay.Play(SoundPlay.GetSoundFile("win"));

            SetPropertyBonus(null);
        }

        // This sound check is separate from the block above: result 28 plays "win" and 19 plays
        // "lose" for any type except 23.
        if (result == 28 && CombatM.Type != 23)
        {
            SoundPlay.Play(SoundPlay.GetSoundFile("win"));
        }
        else if (result == 19 && CombatM.Type != 23)
        {
            SoundPlay.Play(SoundPlay.GetSoundFile("lose"));
        }
        // The stage entry is deleted before entering the room.
        CombatM.dbase.Delete("stage");
        Client.MsgCB.DoEnterRoom();
    }

    private static void OnAddFighter(string action, object para)
    {
        // Only Monster and User fighters are handled.
        if (action != "add_fighter" || (!(para is Monster) && !(para is User))) return;

        // Under type 23, users and monsters with an "owner" are skipped entirely.
        if (Logic.CombatM.Type == 23)
        {
            if (para is User)
            {
                return;
            }

            if (para is Monster && (para as Monster).Query("owner") != null)
            {
                return;
            }
        }


        (para as Property).dbase.Set("action/die", 0);
        // The "start" snapshot is taken when the fighter is added, whether or not the loader is
        // ready.
        SetFighterInfo("start", para as Property);
        // If the loader is not ready, the same call is queued. When Update runs it, the whole
        // method repeats, including the reset and the snapshot, and it queues itself again if the
        // loader is still not ready.
        if (CombatLoader.bInit)
        {
            // The action carries only the fighter's rid.
            ActionFactory.AddAction("add_fighter", LPCValueFactory.Create((para as Logic.Char).GetRid()));
        }
        else
        {
            AddActionNode(OnAddFighter, action, para);
        }
    }

    private static void OnRemoveFighter(string action, object para)
    {
        // Same deferral as OnAddFighter, but without the type-23 filtering.
        if (action != "remove_fighter" || (!(para is Monster) && !(para is User))) return;
        if (CombatLoader.bInit)
        {
            ActionFactory.AddAction("remove_fighter", LPCValueFactory.Create((para as Logic.Char).GetRid()));
        }
        else
        {
            AddActionNode(OnRemoveFighter, action, para);
        }
    }

    private static void AddMsgNode(MsgHook f, string cmd, LPCValue args)
    {
        MsgNode node = new MsgNode(f, cmd, args);
        queue.Enqueue(node);
    }

    private static void AddActionNode(CombatM.ActionHook f, string action, object args)
    {
        ActionNode node = new ActionNode(f, action, args);
        queue.Enqueue(node);
    }
}
