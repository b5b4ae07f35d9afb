/*
 * Drives combat playback from an IMGUI toolbar: one button plays once, one plays in a loop, and
 * one refreshes weapon trails on fighters 1_1 to 1_6 and 2_1 to 2_8. StartPlay refuses to start
 * while a scene is already playing. Otherwise it replays configured rounds when
 * CombatView_Config.Build succeeds, or builds a single effect action from the effect, source and
 * targets singletons. Both Play coroutines wait for Scene to finish and, when isEnd is false, call
 * StartPlay again after one second, which is how looping works. isEnd is the only state shared
 * between the buttons and the coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Char = Logic.Char;
using Logic.LPC;

public class CombatView_Play : MonoBehaviour {
    
    /// <summary>
    /// False means loop. It is set before every StartPlay call, even when StartPlay then rejects
    /// the call because a scene is playing. So pressing the single-play button during a loop stops
    /// the loop after the current run.
    /// </summary>
    private bool isEnd = true;

    void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width / 2 - 50, 5, 50, 20), "播放")) {
            isEnd = true;
            StartPlay();
        }

        if (GUI.Button(new Rect(Screen.width / 2 + 20, 5, 80, 20), "循环播放")) {
            isEnd = false;
            StartPlay();
        }

        if (GUI.Button(new Rect(Screen.width / 2 + 120, 5, 80, 20), "更新刀光")) {
            // Side 1 is scanned up to slot 6 and side 2 up to slot 8; slots without a GameObject
            // return null and are skipped.
            for (int i = 1; i <= 6; i++) {
                GameObject ob = BattleField.FindFighterGameObject(string.Format("{0}_{1}", 1, i));
                if(ob == null) continue;
         
                ob.GetComponent<TrailAniCtr>().UpdateWeaponTrailInfo();                
            }
            
            for (int i = 1; i <= 8; i++) {
                GameObject ob = BattleField.FindFighterGameObject(string.Format("{0}_{1}", 2, i));
                if(ob == null) continue;

                ob.GetComponent<TrailAniCtr>().UpdateWeaponTrailInfo();
            }
        }
    }

    /// <summary>
    /// Config-driven playback takes priority: the effect, source and target checks below run only
    /// when Build returns false.
    /// </summary>
    void StartPlay()
    {
        if (Scene.IsScenePlaying()) {
            App.alart.Show("已经在播放中了");
            return;
        }

        if (CombatView_Config.Build()) {
            StartCoroutine(Play());
            return;
        }

        int effectID = CombatView_Effect.instance.effectID;
        FighterController source = CombatView_Source.instance.source;
        FighterController[] targets = CombatView_Targets.instance.targets;

        // An effect id below 1 is treated as not set.
        if (effectID < 1) {
            App.alart.Show("请设置特效ID");
            return;
        }

        if (source == null) {
            App.alart.Show("请设置攻击方");
            return;
        }

        if (targets == null || targets.Length == 0) {
            App.alart.Show("请设置受创方");
            return;
        }

        StartCoroutine(Play(effectID, CombatView_Effect.instance.combo, source, targets));
    }

    /// <summary>
    /// Resets every fighter found on both sides, then plays scripted rounds one after another until
    /// PlayRound reports there are no more.
    /// </summary>
    IEnumerator Play()
    {
        //init
        for (int i = 1; i <= 6; i++) {
            Char fighter = CombatM.GetFighter(string.Format("{0}_{1}", 1, i)) as Char;
            if (fighter == null)
                continue;

            //清除状态
            foreach (LPCValue statusId in fighter.status.GetAllStatus().AsArray.Values) {
                //不去掉培养师
                if (statusId.AsInt == 11) continue;
                // Each status is cleared in the config and refreshed with 0, except the one
                // skipped above.
                CombatView_Config.ClearStatus(fighter.GetRid(), statusId.AsInt);
                CombatStatusM.Refresh(fighter.GetRid(), 0, statusId.AsInt);
            }
            // Texture, the action/die flag and the idle animation are reset so a looped run does
            // not start from the previous run's end state.
            CombatUtil.ResetTexture(fighter);            
            fighter.dbase.Set("action/die", 0);
            CombatStatusM.IdleAni(fighter, string.Empty, -1);
        }
        for (int i = 1; i <= 8; i++) {
            Char fighter = CombatM.GetFighter(string.Format("{0}_{1}", 2, i)) as Char;
            if (fighter == null)
                continue;

            //清除状态
            foreach (LPCValue statusId in fighter.status.GetAllStatus().AsArray.Values) {
                //不去掉培养师
                if (statusId.AsInt == 11) continue;

                CombatView_Config.ClearStatus(fighter.GetRid(), statusId.AsInt);
                CombatStatusM.Refresh(fighter.GetRid(), 0, statusId.AsInt);
            }
            CombatUtil.ResetTexture(fighter);
            fighter.dbase.Set("action/die", 0);
            CombatStatusM.IdleAni(fighter, string.Empty, -1);
        }

        // The 99999 bound only caps the loop; PlayRound returning false for round i is the normal
        // exit.
        for (int i = 0; i < 99999; i++) {
            if (!CombatView_Config.PlayRound(i))
                break;
     
            App.log.Print("播放第{0}回合剧本", i + 1);
            RoundUI.Show(i + 1);

            // wait_input gets a random int from 4 to 134 (the int upper bound of Random.Range is
            // exclusive), alongside the current time, while the countdown shows. After the fixed 3
            // s wait it is reset to 0 before the round's scene plays.
            ME.user.dbase.Set("wait_input", UnityEngine.Random.Range(4, 135));
            ME.user.dbase.Set("wait_time", Time.time);
            CountDownUI.Show();

            yield return new WaitForSeconds(3.0f);

            ME.user.dbase.Set("wait_input", 0);
            Scene.StartPlay();
            // Polls once per frame until the round's scene ends; the 0.5 s pause after it
            // separates rounds.
            while (Scene.IsScenePlaying()) {
                yield return null;
            }

            yield return new WaitForSeconds(0.5f);
        }

        // Looping re-enters StartPlay rather than this coroutine, so Build and the already-playing
        // check run again on each pass.
        if (!isEnd) {
            App.log.Print("继续播放……");
            yield return new WaitForSeconds(1.0f);
            StartPlay();
        }
    }

    /// <summary>
    /// Queues one rc_action naming the effect, the source and every non-null target, then one
    /// rc_receive_damage per target, then starts the scene and waits for it to end.
    /// </summary>
    IEnumerator Play(int effectID, int combo, FighterController source, FighterController[] targets) 
    {
        LPCValue para = LPCValueFactory.CreateMapping();
        para.AsMapping["action"] = LPCValueFactory.Create(23);
        para.AsMapping["effect_id"] = LPCValueFactory.Create(effectID);
        para.AsMapping["source_rid"] = LPCValueFactory.Create(source.GetRid());
        LPCValue arr = LPCValueFactory.CreateArray();
        // Null entries are skipped here and in the damage loop, so the damage actions match the
        // target_rids list.
        foreach (FighterController fc in targets) {
            if (fc == null)
                continue;

            arr.AsArray.Add(LPCValueFactory.Create(fc.GetRid()));
        }
        para.AsMapping["target_rids"] = arr;
        ActionFactory.AddAction("rc_action", para);

        foreach (FighterController fc in targets) {
            if (fc == null)
                continue;

            para = LPCValueFactory.CreateMapping();
            para.AsMapping["target_rid"] = LPCValueFactory.Create(fc.GetRid());
            para.AsMapping["combo"] = LPCValueFactory.Create(combo);
            para.AsMapping["damage_type"] = LPCValueFactory.Create(2);
            LPCValue points = LPCValueFactory.CreateMapping();
            // points and new_value each get an independent random hp from 100 to 799, so the two
            // values need not agree.
            points.AsMapping["hp"] = LPCValueFactory.Create(UnityEngine.Random.Range(100, 800));
            para.AsMapping["points"] = points;
            LPCValue newPoints = LPCValueFactory.CreateMapping();
            newPoints.AsMapping["hp"] = LPCValueFactory.Create(UnityEngine.Random.Range(100, 800));
            para.AsMapping["new_value"] = newPoints;

            ActionFactory.AddAction("rc_receive_damage", para);
        }

        ActionFactory.StartScene();
        Scene.StartPlay();
        while (Scene.IsScenePlaying()) {
            yield return null;
        }

        if (!isEnd) {
            App.log.Print("继续播放……");
            yield return new WaitForSeconds(1.0f);
            StartPlay();
        }
    }
}
