/*
 * Shows combat statuses on fighters and chooses their idle and death animations. The static
 * constructor indexes combat_status rows by status_id, and GetStatusInfo serves lookups from that
 * index. Refresh forwards apply and clear requests to the fighter's CombatStatusCtr component.
 * IdleAni and DieAni choose an animation from status rows, from DamageAniM die rows, or from the
 * model's defaults. They play it through the fighter's AnimationPlay component. IsNoAnimation lets
 * IdleAni stop all animation while a flagged combat status is active.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public static class CombatStatusM{
    private static Dictionary<int, IRow> data;

    static CombatStatusM()
    {
        data = new Dictionary<int, IRow>();
        foreach (IRow r in GameConfig_combat_status.instance.Values) {
            // A later row with the same status_id overwrites the earlier one, so each id maps to a
            // single row.
            data[r.Query<int>("status_id")] = r;
        }
    }

    public static void Refresh (string rid, int oper, int status) {
        Char fighter = CombatM.GetFighter(rid) as Char;

        if (fighter == null) {
            return;
        }

        FighterController ctr = FighterController.FindController(fighter);
        if (ctr == null) {
            return;
        }

        // The controller must carry a CombatStatusCtr, since it is used without a check.
        CombatStatusCtr csc = ctr.GetComponent<CombatStatusCtr>();

        // oper 1 applies the status; any other value clears it.
        if (oper == 1) {
            csc.Apply(status);
        }
        else {
            csc.Clear(status);
        }
    }

    public static void Refresh(Property fighter)
    {
        // Replays every status the fighter currently holds as an apply (oper 1); this overload
        // clears nothing.
        foreach(var status in fighter.status.GetAllStatus().AsArray.Values){
            Refresh(fighter.GetRid(), 1, status.AsInt);
        }
    }

    /// <summary>
    /// 不需要播放动画
    /// </summary>
    public static bool IsNoAnimation(Char fighter)
    {
        // Scans combat statuses only, not the full list IdleAni uses; the first status whose row
        // has is_no_animation = 1 decides, and ids without a row are skipped.
        var info = fighter.status.GetAllCombatStatus();
        foreach (var cs in info.AsArray.Values)
        {
            IRow config = GetStatusInfo(cs.AsInt);
            if (config != null && config.Query<int>("is_no_animation") == 1)
            {
                return true;
            }
        }
        return false;
    }

    public static IRow GetStatusInfo(int statusID) {
        if (data.ContainsKey(statusID)) {
            return data[statusID];
        }
        return null;
    }

    public static void DieAni(Char fighter, string defaultAni) {
        if (fighter == null) {
            return;
        }

        int model = CombatUtil.GetFighterModel(fighter); 

        // 如果此人会产生击飞或者击落动作，则不会播放死亡动画
        if(FlyAwayCtr.CheckFly(fighter) || FlyDamageCtr.CheckFly(fighter))
        {
            return;
        }


        // 加载死亡模型配置
        int slowmotion = 1000;
        // slowmotion stays 1000 unless a die row overrides it; 1000 and values of 0 or less skip
        // slow motion below.
        string aniname = string.Empty;
        // Config lookup runs only when the caller passes no animation name; a caller-supplied name
        // bypasses model and texture swaps and die effects entirely.
        if (string.IsNullOrEmpty (defaultAni)) {
            string skillName = string.Empty;
            // A skill-specific die name is used only when both DIED_INFO and BLOOD_DIE are set and
            // the DIED_INFO condition is a mapping with skill_id; that skill's effect row supplies
            // die_name.
            if (fighter.status.CheckStatus("DIED_INFO") && fighter.status.CheckStatus("BLOOD_DIE")) {
                LPCValue lv = StatusM.QueryCondition(fighter, "DIED_INFO");
                if (lv != null && lv.IsMapping && lv.AsMapping.ContainsKey("skill_id")) {
                    int skillID = lv.AsMapping["skill_id"].AsInt;
                    IRow skillRow = GameConfig_effect.FindById(skillID);
                    if (skillRow != null) {
                        skillName = skillRow.Query<string>("die_name");
                    }
                }
            }
            IRow dieRow = null;
            // A named die row takes priority; otherwise statuses are tried in order and the first
            // one with a die row for this model, or for the -1 default inside DamageAniM, wins.
            if (!string.IsNullOrEmpty(skillName)) {
                dieRow = DamageAniM.GetDieAniInfo(model, skillName);
            } else {
                foreach (LPCValue cs in fighter.status.GetAllStatus().AsArray.Values) {
                    dieRow = DamageAniM.GetDieAniInfo(model, cs.AsInt);
                    if (dieRow == null) { 
                        continue;
                    }
                    break;
                }
            }
            if (dieRow != null) {
                slowmotion = dieRow.Query<int>("slowmotion");
                // The model swap is skipped when OptionM.gappMode is true and happens only if
                // ModelPreLoader returns a model; the texture swap has no mode check.
                if(dieRow.Query<int>("switch_model") > 0 && OptionM.gappMode == false)
                {
                    GameObject modelObj = ModelPreLoader.GetModel(dieRow.Query<int>("switch_model"));
                    if(modelObj != null)
                    {
                        CombatUtil.ChangeModel(fighter, modelObj, -1, dieRow.Query<int>("switch_model"));
                    }
                }

                if(string.IsNullOrEmpty(dieRow.Query<string>("switch_texture")) == false)
                {
                    Texture tex = ModelPreLoader.GetTexture(dieRow.Query<string>("switch_texture"));
                    if(tex != null)
                    {
                        CombatUtil.ChangeTexture(fighter, tex, dieRow.Query<int>("replace") == 1);
                    }
                }
                
                if (dieRow.Query<string>("effect") != string.Empty) {
                    // The fighter object is captured before the asynchronous download, and the
                    // callback checks it for null because the object may be gone by the time the
                    // prefab arrives.
                    GameObject hung = BattleField.FindFighterGameObject(fighter.GetRid());
                    ResourceCtr.DownLoad("EffectPrefabs/" + dieRow.Query<string>("effect"), delegate(UnityEngine.Object prefab) {
                        if (hung == null) {
                            return;
                        }
                        GameObjectLoader.Instantiate (prefab as GameObject, hung.transform);
                    }, ResourceCtr.PRIORITY.HIGHT);
                }
                // The row's animation replaces defaultAni even when empty; an empty or missing
                // clip then falls back to the model's die entry below.
                defaultAni = dieRow.Query<string>("animation"); 
            }
        }

        //获得模型
        GameObject model_obj = BattleField.FindFighterGameObject (fighter.GetRid ());
        if (model_obj == null) {
            Debug.LogWarning(string.Format("{0}({1})死亡时无法找到模型，可能导致死亡不倒地", fighter.GetRid(), fighter.GetName()));
            return;
        }
        AnimationPlay ap = model_obj.GetComponent<AnimationPlay> ();

        // Falls back to the model config's "die" name, or empty when the model has no info row.
        if (string.IsNullOrEmpty (defaultAni) || ap.Exist(defaultAni) == false) {
            var modelInfo = ModelM.GetModelInfo(model);
            aniname = modelInfo != null ? modelInfo.Query<string>("die") : string.Empty;
        } else {
            aniname = defaultAni;
        }

        if (ap.Exist (aniname)) {
            // Slow motion starts only for values other than 1000 and above 0; e.g. 500 passes 0.5f
            // together with the clip length to SlowMotionCtr.
            if (slowmotion != 1000 && slowmotion > 0) {
                SlowMotionCtr.PlayAndDelayDestruct (slowmotion / 1000.0f, ap.GetAniLen(aniname));
            }
            ap.Play (aniname, 0f, 1.0f);
        } else {
            //预定义的动作，则不需要检查（例如师门、阵法
            //或者死亡动作id=0则不用检查（设为0即代表废弃其死亡动画），也认为是合法的
            if (string.IsNullOrEmpty(aniname) == false && model != 0 )
            {
                Debug.LogWarning(string.Format("模型{0}没有死亡动作{1}", model, aniname));
            }
        }
    }

    public static void IdleAni(Char fighter, string defaultAni, int status) {
        if (fighter == null) {
            return;
        }

        GameObject model_obj = BattleField.FindFighterGameObject (fighter.GetRid ());
        if (model_obj == null) {
            return;
        }
        AnimationPlay ap = model_obj.GetComponent<AnimationPlay> ();
        if (ap == null) {
            return;
        }

        if (fighter.Query<int>("action/die") == 1) {
            //死亡动作不管
            return;
        }
        
        // 如果身上有相应的状态，则不能做任何动作
        if(IsNoAnimation(fighter))
        {
            ap.Stop();
            return;
        }

        // 根据状态判定是否需要播放特殊动作
        string anim = string.Empty;
        // The first status with a config row and a non-empty animation_name wins, in the order
        // GetAllStatus returns them.
        foreach (LPCValue cs in fighter.status.GetAllStatus().AsArray.Values) {
            IRow rowStatus = GetStatusInfo(cs.AsInt);
            if (rowStatus == null) {
                continue; 
            }
            if (string.IsNullOrEmpty(rowStatus.Query<string>("animation_name"))) {
                continue;
            }
            anim = rowStatus.Query<string>("animation_name");
            break;
        }
        // 如果没有特殊动作则需要播放默认动作
        if (string.IsNullOrEmpty(anim)) {
            // With no status animation and no caller name, the model's combat_stand is used.
            if (string.IsNullOrEmpty (defaultAni)) {
                int model = CombatUtil.GetFighterModel (fighter);
                if (ModelM.GetModelInfo (model) != null) {
                    defaultAni = ModelM.GetModelInfo (model).Query<string> ("combat_stand");
                }
            }
            anim = defaultAni;
        }
        // Even a status or caller animation falls back to combat_stand when AnimationPlay lacks
        // that clip.
        if (ap.Exist(anim) == false && ModelM.GetModelInfo(CombatUtil.GetFighterModel(fighter)) != null) {
            anim = ModelM.GetModelInfo(CombatUtil.GetFighterModel(fighter)).Query<string>("combat_stand");
        }

        if (ap.Exist(anim)) {
            ap.Play (anim, 0f, 1.0f);
        } else {
            // Warns only for a non-empty name on a non-zero model, matching the rule DieAni uses
            // for its warning.
            if (string.IsNullOrEmpty(anim) == false && CombatUtil.GetFighterModel(fighter) != 0)
            {
                Debug.LogWarning(string.Format("模型{0}没有待机动作{1}", CombatUtil.GetFighterModel(fighter), anim));
            }
        }
    }
}
