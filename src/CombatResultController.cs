/*
 * Records what the player gained in a battle and later shows those gains as rewards. The static
 * Show compares the player's fighter info from the start and end of the battle and writes the
 * gains under combat_bonus in the player's data. A controller instance's Start then uses a
 * scheduled call to read those entries, show one reward for each positive amount and each item,
 * and delete combat_bonus. Show must therefore run before the controller's Start for anything to
 * appear.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class CombatResultController : MonoBehaviour {

    private static Scheduler.SafeCallFunc reward_func;
    // Use this for initialization
    void Start() {
        // The work is handed to Scheduler.Call rather than done directly in Start. Each amount is
        // read as an int under combat_bonus and is shown only when it is above zero.
        Scheduler.Call(() => {
            // 显示战斗奖励
            LPCValue combat_bonus = ME.user.dbase.Query("combat_bonus");
            // When there is nothing to show, the method returns before the delete at the end, so
            // combat_bonus is left as it was.
            if (combat_bonus == null || !combat_bonus.IsMapping || combat_bonus.AsMapping.Count == 0) {
                return;
            }

            int money = ME.user.Query<int>("combat_bonus/" + "money");
            if (money > 0) {
                LPCValue reward = LPCValueFactory.CreateMapping();
                reward.AsMapping["bonus_type"] = LPCValueFactory.Create("money");
                reward.AsMapping["amount"] = LPCValueFactory.Create(money);
                InstanceReward.Show(reward);
            }

            int exp = ME.user.Query<int>("combat_bonus/" + "exp");
            if (exp > 0) {
                LPCValue reward = LPCValueFactory.CreateMapping();
                reward.AsMapping["bonus_type"] = LPCValueFactory.Create("exp");
                reward.AsMapping["amount"] = LPCValueFactory.Create(exp);
                InstanceReward.Show(reward);
            }

            int faith = ME.user.Query<int>("combat_bonus/" + "faith");
            if (faith > 0) {
                LPCValue reward = LPCValueFactory.CreateMapping();
                reward.AsMapping["bonus_type"] = LPCValueFactory.Create("faith");
                reward.AsMapping["amount"] = LPCValueFactory.Create(faith);
                InstanceReward.Show(reward);
            }

            int lineage_point = ME.user.Query<int>("combat_bonus/" + "lineage_point");
            if (lineage_point > 0) {
                LPCValue reward = LPCValueFactory.CreateMapping();
                reward.AsMapping["bonus_type"] = LPCValueFactory.Create("lineage_point");
                reward.AsMapping["amount"] = LPCValueFactory.Create(lineage_point);
                InstanceReward.Show(reward);
            }

            LPCValue property_array = ME.user.Query("combat_bonus/property");
            if (property_array != null && property_array.IsArray) {
                // Items have no amount check, so a record stored with amount 0 still produces a
                // reward.
                foreach (LPCValue p in property_array.AsArray.Values) {
                    LPCValue reward = LPCValueFactory.CreateMapping();
                    reward.AsMapping["bonus_type"] = LPCValueFactory.Create("item");
                    reward.AsMapping["amount"] = p.AsMapping["amount"];
                    reward.AsMapping["class_id"] = p.AsMapping["class_id"];
                    InstanceReward.Show(reward);
                }
            }

            // Removing the entries here stops a later Start from showing the same rewards again.
            ME.user.dbase.Delete("combat_bonus");
        });
    }

    public static void Show() {
        // Clearing first keeps values from an earlier battle out of this result when a later step
        // stores nothing.
        ME.user.Delete("combat_bonus");

        LPCValue odata = BattleField.GetFighterInfo("start", ME.user);
        LPCValue ndata = BattleField.GetFighterInfo("end", ME.user);
        if(odata != null && ndata != null) {
            int bonus = GetExpBonus(odata.AsMapping, ndata.AsMapping);
            // Exp is stored only when it is positive.
            if(bonus > 0)
                ME.user.dbase.Set("combat_bonus/exp", bonus);
        }

        odata = BattleField.GetFighterInfo("start", ME.user);
        ndata = BattleField.GetFighterInfo("end", ME.user);
        if(odata != null && ndata != null) {
            // Money, faith and lineage_point are stored as raw end-minus-start differences, which
            // can be zero or negative. Start shows only the positive ones.
            ME.user.dbase.Set("combat_bonus/money", ndata.AsMapping["money"].AsInt - odata.AsMapping["money"].AsInt);
            ME.user.dbase.Set("combat_bonus/faith", ndata.AsMapping["faith"].AsInt - odata.AsMapping["faith"].AsInt);
            ME.user.dbase.Set("combat_bonus/lineage_point", ndata.AsMapping["lineage_point"].AsInt - odata.AsMapping["lineage_point"].AsInt);
        }

        LPCValue property_bonus = BattleField.GetPropertyBonus();
        if (property_bonus != null && property_bonus.AsMapping.Count > 0) {
            LPCValue property_array = LPCValueFactory.CreateArray();
            ME.user.Set("combat_bonus/property", property_array);
            // Each key of property_bonus leads to a record. The key itself is dropped, and only
            // class_id and amount are kept.
            foreach (string rid in property_bonus.AsMapping.Keys) {
                LPCMapping m = property_bonus.AsMapping[rid].AsMapping;
                LPCValue rec = LPCValueFactory.CreateMapping();
                rec.AsMapping["class_id"] = m["class_id"];
                // A record without amount gets 0, which still yields an item reward in Start.
                rec.AsMapping["amount"] = m.ContainsKey("amount") ? m["amount"] : LPCValueFactory.Create(0);
                property_array.AsArray.Add(rec);
            }

        }
    }

    /// <summary>
    /// 获取经验奖励
    /// </summary>
    /// <returns>经验奖励值</returns>
    static int GetExpBonus(LPCMapping odata, LPCMapping ndata) {
        // Treats exp as progress within the current level. For level 3, exp 80 ending at level 5,
        // exp 20, the result is GetUserExp(4) + GetUserExp(5) + 20 - 80.
        int nl = ndata["level"].AsInt;
        int ol = odata["level"].AsInt;
        // Within the same level, the result is just the change in exp and may be negative. Show
        // then stores nothing.
        if (ol == nl) return ndata["exp"].AsInt - odata["exp"].AsInt;

        int ret = 0;
        // When the end level is below the start level, the loop does not run and only the exp
        // difference is returned.
        for (; ol < nl; ol++) {
            ret += ExpM.GetUserExp(ol + 1);
        }
        return ret + ndata["exp"].AsInt - odata["exp"].AsInt;
    }
}
