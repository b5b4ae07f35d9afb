/*
 * Turns the server's battle messages into a tree of Unity playback sequences. BuildNode maps each
 * message to an ActionNode with a type, a source and target rid, its raw LPC args in para, and
 * extra values in args. A series of Process, Mark and Combine passes then rewrites that node list
 * in place. They tag action nodes with flags such as isDamage, dropHp, flyaway, to_be_end and
 * status_closeup, merge repeated damage, cure and enter nodes, and fold secondary nodes into the
 * normal lists of their owners. Several passes read keys that earlier passes write, so their order
 * matters. BuildSequence then consumes the list recursively, building an attack sequence, a back
 * sequence and target sub-sequences for each action, and writing scene type, source and targets
 * into ActionFactory.CurrScene along the way.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic.LPC;
using Logic;
using Char = Logic.Char;
/// <summary>
/// Seq的构建类
/// </summary>
public static class SceneBuildUtil 
{
    private static Dictionary<string, int> sequenceIndex;
    private static Dictionary<string, int> normalIndex;
    /// <summary>
    /// Counter shared across all builds; within this class it is only incremented, once for each
    /// target sub-sequence BuildSequence creates, so every TargetWaitAction gets a distinct value.
    /// </summary>
    public static int cookie = 0;

    /// <summary>
    /// Maps one message with keys "cmd" and "args" to an ActionNode, keeping the LPC args on
    /// node.para and editing them in place for rc_action. It returns null for unknown commands and
    /// for skipped action messages, so a caller has to expect null.
    /// </summary>
    public static ActionNode BuildNode(Dictionary<string, object> msg)
    {
        //处理节点的关键字
        string cmd = msg["cmd"] as String;
        //获取服务端的参数
        LPCValue para = msg["args"] as LPCValue;
        ActionNode node = new ActionNode();
        node.para = para;
        switch (cmd)
        {
            case "object_updated":
                // Only cmd and target are set for an object update; no type is assigned in this
                // case.
                node.target = para.AsMapping["rid"].AsString;
                node.cmd = "MSG_OBJECT_UPDATED";
                break;
            case "status_updated":
                int oper = para.AsMapping["status_oper"].AsInt;
                int status = para.AsMapping["status"].AsInt;
                node.cmd = "MSG_NOTIFY_STATUS_UPDATED";
                node.target = para.AsMapping["rid"].AsString;
                // Only the DIED status is split off: applying it (oper 1) gives a die node and
                // removing it (oper 0) gives a revive node. Every other status or operation stays
                // status_updated.
                if (oper == 1 && (status == StatusM.GetStatusIndex("DIED")))
                    node.type = "die";
                else if (oper == 0 && (status == StatusM.GetStatusIndex("DIED")))
                    node.type = "revive";
                else
                    node.type = "status_updated";
                break;
            case "add_fighter":
                node.type = "enter";
                // For add_fighter and remove_fighter the args value is itself the rid string, not
                // a mapping.
                node.target = para.AsString;
                break;
            case "combat_round":
                node.type = "combat_round";
                // The round number is copied into args so that CombatRoundAction.New can take it
                // directly in BuildSequenceAction.
                node.args["round"] = para.AsMapping["round"].AsInt;
                break;
            case "remove_fighter":
                node.type = "leave";
                node.target = para.AsString;
                break;
            case "rc_dodge":
                node.cmd = "MSG_RC_DODGE";
                node.type = "dodge";
                // The dodge target is read from source_rid, while cure and damage read target_rid.
                // Later passes match node.target against an action's target_rids array, so this
                // key decides which action a dodge is tied to.
                node.target = para.AsMapping["source_rid"].AsString;
                break;
            case "to_be_end":
                node.type = "to_be_end";
                break;
            case "rc_receive_cure":
                node.type = "cure";
                node.cmd = "MSG_RC_RECEIVE_CURE";
                node.target = para.AsMapping["target_rid"].AsString;
                break;
            case "menu_opened":
                node.type = "menu_opened";
                break;
            case "rc_receive_damage":
                node.type = "damage";
                node.target = para.AsMapping["target_rid"].AsString;
                node.cmd="MSG_RC_RECEIVE_DAMAGE";
                break;
            case "rc_doublehit":
                node.type = "doublehit";
                node.cmd = "MSG_RC_DOUBLE_HIT";
                // count is kept so that ProcessDoubleHit can tell runs with different hit counts
                // apart.
                node.args["count"] = para.AsMapping["count"].AsInt;
                break;
            case "rc_action":
                //处理节点的效果ID
                int action = para.AsMapping["action"].AsInt;
                int effectID = para.AsMapping["effect_id"].AsInt;
                string source_rid = para.AsMapping["source_rid"].AsString;
                node.cmd = "MSG_RC_ACTION";
                // source is set only in this case, so immunise, abort, invalid, dialog and action
                // nodes all carry the attacker rid used by SetTarget and by MarkDamageEffectID.
                node.source = source_rid;
                //基础攻击特别处理
                if (action == 11)
                {
                    // The forced id is written back into para before the model lookup, so
                    // ModelM.GetEffectID receives 9999 and its return value then replaces it.
                    effectID = 9999;
                    para.AsMapping["effect_id"].AsInt = effectID;
                }
                //根据模型的内置效果ID，重置服务端传来的效果ID
                effectID = ModelM.GetEffectID(CombatM.GetFighter(source_rid), effectID);
                // Writing the final id back into para matters because MarkDamageEffectID,
                // BuildAttackSeq and BuildBackSeq read effect_id from para, not from this local.
                para.AsMapping["effect_id"].AsInt = effectID;

                // These four codes produce their node types without reading target_rids. Any other
                // code needs a non-empty target_rids array, and code 132 or an empty array makes
                // the method return null, so the message is dropped.
                if (action == 128)
                    node.type = "immunise";
                else if (action == 129)
                    node.type = "abort";
                else if (action == 151)
                    node.type = "dialog";
                else if (action == 130)
                    node.type = "invalid";
                else
                //action = 132 暂时不知道是什么，但是存在的话会导致战斗回放出错
                if (action != 132 && para.AsMapping["target_rids"].AsArray.Count != 0)
                {
                    // An effect id with no effect info is replaced by 1, both locally and in para,
                    // so every later lookup by id uses 1 as well.
                    if (EffectM.GetEffectInfo(effectID) == null)
                    {
                        Debug.LogError("effectID不存在：" + effectID);
                        //为了能继续战斗，将class设为1
                        effectID = 1;
                        para.AsMapping["effect_id"].AsInt = effectID;
                    }
                    // The first rid becomes the primary target passed to SetTarget. The full LPC
                    // array is kept for the target matching done by the Process and Mark passes.
                    node.target = para.AsMapping["target_rids"].AsArray[0].AsString;
                    node.targets = para.AsMapping["target_rids"];
                    node.type = "action";
                }
                else
                    return null;
                break;
            case "joint_count":
                node.type = "joint";
                break;
            default:
                // An unknown command is logged and yields null rather than throwing.
                Debug.LogError(String.Format("未知的节点类型：{0}", cmd));
                return null;
        }
        return node;
    }

    /// <summary>
    /// Runs in two passes. Example: [damage A, doublehit 2, doublehit 2, damage B, doublehit 3]
    /// first drops one doublehit 2, then hangs doublehit 2 under A and doublehit 3 under B, leaving
    /// [damage A, damage B].
    /// </summary>
    public static void ProcessDoubleHit(ref List<ActionNode> list)
    {
        ActionNode lastDoubleHitNode = null;
        for (int i = list.Count - 1; i >= 0; --i)
        {
            ActionNode node = list[i];
            if (node.type != "doublehit") continue;
            // Walking backwards, a doublehit is kept when its count differs from the last one
            // kept, and removed when the count matches. Of each run with the same count, only the
            // one latest in the list survives, whatever nodes lie between them.
            if (lastDoubleHitNode == null ||
                !lastDoubleHitNode.args["count"].Equals(node.args["count"]))
            {
                lastDoubleHitNode = node;
            }
            else
            {
                list.Remove(node);
            }
        }

        ActionNode lastDamageNode = null;
        // The second pass attaches each remaining doublehit to the most recent damage before it,
        // so that the damage case in BuildSequenceAction plays the hits ahead of that damage. A
        // doublehit that comes before any damage stays in the list.
        for (int i = 0; i < list.Count; ++i)
        {
            ActionNode node = list[i];
            if (node.type == "damage")
            {
                lastDamageNode = node;
            }
            else if (node.type == "doublehit")
            {
                if (lastDamageNode == null) continue;
                if (!lastDamageNode.args.ContainsKey("doublehit"))
                {
                    lastDamageNode.args["doublehit"] = new List<ActionNode>();
                }
                (lastDamageNode.args["doublehit"] as List<ActionNode>).Add(node);
                list.Remove(node);
                // Stepping i back makes up for the removal, so the node that shifted into slot i
                // is not skipped.
                --i;
            }
        }
    }

    //添加了dropHp和isDamage属性，前者表示actionNode直接伤害，后者表示作用成功
    public static void ProcessAttackAction(ref List<ActionNode> list)
    {
        // Each damage, dodge, cure, immunise, abort or invalid node marks at most one action: the
        // nearest earlier action whose targets contain the node's target. Several hits that
        // resolve to the same action just set the same flags again. isDamage is set for all of
        // them, and dropHp only for damage.
        for (int i = list.Count - 1; i >= 0; --i)
        {
            ActionNode node = list[i];
            bool bDropHp = false;
            string targetRid = null;

            //damage节点的目标是被攻击者，其他节点不是
            if (node.type == "damage")
            {
                bDropHp = true;
                targetRid = node.target;
            }
            else if (node.type == "dodge" || node.type == "cure" || node.type == "immunise" || node.type == "abort" || node.type == "invalid")
            {
                targetRid = node.target;
            }
            else continue; //dodge、cure和damage节点都被认为是可能造成伤害或者作用的节点

            for (int j = i - 1; j >= 0; --j)
            {
                ActionNode actionNode = list[j];
                if (actionNode.type != "action") continue;
                // Membership is checked by IndexOf against a newly created LPC value for the rid,
                // so a match depends on how LPC values compare, not on the original array element.
                if (actionNode.targets.AsArray.IndexOf(LPCValueFactory.Create(targetRid)) == -1) continue;
                //先找到目标node，再统一标注，避免重复标注
                actionNode.args["isDamage"] = true;
                if (bDropHp) actionNode.args["dropHp"] = true;
                break;
            }
        }
    }

    public static void ProcessLastAction(ref List<ActionNode> list)
    {
        // This relies on dropHp from ProcessAttackAction. Each to_be_end node tags the nearest
        // earlier action that dealt direct damage, then is removed from the list whether or not
        // such an action was found.
        for(int i = list.Count - 1; i >= 0; --i)
        {
            ActionNode node = list[i];
            if (node.type != "to_be_end") continue;
            for (int j = i - 1; j >= 0; --j)
            {
                ActionNode actionNode = list[j];
                if (actionNode.type != "action") continue;
                if (!actionNode.args.ContainsKey("dropHp")) continue;
                //to_be_end节点直接伤害他一定是action节点
                actionNode.args["to_be_end"] = true;
                break;
            }
            list.Remove(node);
        }
    }

    public static void ProcessStatusCloseup(ref List<ActionNode> list)
    {
        // Any applied status (oper 1) whose status row has a non-empty closeup marks the nearest
        // earlier action, whatever that action targeted. Statuses without a row are skipped.
        // BuildAttackSeq turns the flag into the BIG scene type.
        for (int i = list.Count - 1; i >= 0; --i)
        {
            ActionNode node = list[i];
            if (node.cmd != "MSG_NOTIFY_STATUS_UPDATED") continue;
            if (node.para.AsMapping["status_oper"].AsInt != 1) continue;
            IRow statusInfo = CombatStatusM.GetStatusInfo(node.para.AsMapping["status"].AsInt);
            if (statusInfo == null) continue;
            if (string.IsNullOrEmpty(statusInfo.Query<string>("closeup"))) continue;
            for (int j = i - 1; j >= 0; --j)
            {
                ActionNode actionNode = list[j];
                if (actionNode.type != "action") continue;
                actionNode.args["status_closeup"] = true;
                break;
            }
        }
    }

    //将damage节点的技能ID进行标注，便于选择技能伤害特效
    public static void MarkDamageEffectID(ref List<ActionNode> list)
    {
        // The loop stops above index 0 because the first node has nothing before it to search.
        // Both damage and die nodes get effect_id, source and action_node here.
        // BuildSequenceAction later reads effect_id for DieAction and StandAction, and the damage
        // case hands action_node to DamageAction.actionNodeInfo.
        for (int i = list.Count - 1; i > 0; --i)
        {
            ActionNode node = list[i];
            if (node.type != "damage" && node.type != "die") continue;
            for (int j = i - 1; j >= 0; --j)
            {
                ActionNode actionNode = list[j];
                if (actionNode.type != "action") continue;
                // Only actions aimed at this node's target qualify, and the search stops at the
                // nearest one. A damage or die node with no such action keeps no effect_id, which
                // MarkFlyaway and the damage build both check for.
                if (actionNode.targets.AsArray.IndexOf(LPCValueFactory.Create(node.target)) == -1) continue;
				node.args["effect_id"] = actionNode.para.AsMapping["effect_id"].AsInt;
				node.source = actionNode.source;
                node.args["action_node"] = actionNode;
				break;
            }
        }
    }

    /// <summary>
    /// 将damage节点的buff信息标注至damage节点的apply和clear属性，以便后续使用以及飞天斩的选择
    /// </summary>
    public static void MarkDamageStatus(ref List<ActionNode> list)
    {
        // Every damage node gets apply and clear lists, even in the last position. MarkFlyaway
        // casts these keys, so it relies on this pass having set them for every damage.
        for (int i = 0; i < list.Count; ++i)
        {
            //damage节点，只包含伤害信息
            ActionNode node = list[i];
            if (node.type == "damage" )
            {
                List<int> applyList;
                // The lists are stored in args and filled through the locals below, so the stored
                // objects are the same ones being filled.
                node.args["apply"] = applyList = new List<int>();
                List<int> clearList;
                node.args["clear"] = clearList = new List<int>();
                //向后查找，看有哪些状态被添加和移除
                for (int j = i + 1; j < list.Count; ++j)
                {
                    ActionNode updateNode = list[j];
                    //遇到了下一个主动攻击技能包括飞天斩，就停止
                    if (updateNode.type == "action") break;
                    //不是自己的就pass，为了前面判断，所以才写得这么狗血
                    if (updateNode.cmd != "MSG_NOTIFY_STATUS_UPDATED" || updateNode.target != node.target) continue;
                    // Apply and remove cancel out, and the later operation wins. Applying status 7
                    // and then removing it leaves apply empty and clear holding [7]. Removing 7
                    // and then applying it leaves apply [7] and clear empty.
                    if (updateNode.para.AsMapping["status_oper"].AsInt == 1)
                    {
                        applyList.Add(updateNode.para.AsMapping["status"].AsInt);
                        clearList.Remove(updateNode.para.AsMapping["status"].AsInt);
                    }
                    else
                    {
                        clearList.Add(updateNode.para.AsMapping["status"].AsInt);
                        applyList.Remove(updateNode.para.AsMapping["status"].AsInt);
                    }
                }
            }
        }
    }

    //标注飞天斩在action节点中的args
    public static void MarkFlyaway(ref List<ActionNode> list)
    {
        //不存在action节点，在战斗回放页面出现过，原因未知
        if (list == null) return;
        // Only damage nodes that received an effect_id from MarkDamageEffectID, and whose target
        // is still a known fighter, are considered. Index 0 is skipped because no action can come
        // before it.
        for (int i = list.Count - 1; i > 0; --i)
        {
            //只要中招就会飞天斩，无论是伤害、吸血还是转内力
            ActionNode node = list[i];
            if (node.type != "damage" || !node.args.ContainsKey("effect_id")
                || CombatM.GetFighter(node.target) == null) continue;
            bool isFlyAway = false;
            int damageType = node.para.AsMapping["damage_type"].AsInt;
            //卡类伤害与技能无关，一定是飞天斩
            if (damageType == 5 || damageType == 6
                || damageType == 4)
            {
                isFlyAway = true;
            }

            if (!isFlyAway)
            {
                // The hp used is the target's hp after this hit when new_value carries hp, and
                // otherwise the fighter's current hp. Together with max_hp it selects among the
                // hp-dependent damage animations.
                LPCMapping newValue = node.para.AsMapping["new_value"].AsMapping;
                int hp = CombatM.GetFighter(node.target).QueryAttrib("hp");
                if (newValue.ContainsKey("hp")) hp = newValue["hp"].AsInt;
                int modelID = CombatUtil.GetFighterModel(CombatM.GetFighter(node.target));
                // effect_id was stored as a boxed int by MarkDamageEffectID, so it is unboxed with
                // a cast here.
                IRow[] effectInfos = EffectM.GetEffectInfo((int)(node.args["effect_id"]));
                if (effectInfos != null && effectInfos.Length > 0)
                {
                    // Start from the effect's damage_ani name. DamageAniM may swap it for the
                    // damage value of a row chosen by hp against max_hp, and only the final name
                    // is tested for being a fly-away animation.
                    string aniid = effectInfos[0].Query<string>("damage_ani");
                    IRow damageRow = DamageAniM.GetAniByHp(DamageAniM.GetAniId(modelID, aniid), hp,
                        CombatM.GetFighter(node.target).QueryAttrib("max_hp"));
                    if (damageRow != null) aniid = damageRow.Query<string>("damage");
                    // CheckPlay also gets the statuses applied and cleared around this hit, which
                    // MarkDamageStatus must already have stored as apply and clear.
                    if (FlyAwayM.IsFlyAwayAni(aniid) && FlyAwayM.CheckPlay(node.target,
                        node.args["apply"] as List<int>, node.args["clear"] as List<int>))
                    {
                        isFlyAway = true;
                    }
                }
            }
            //调整包含伤害的action节点，添加flyaway属性，用于技能演出的选择
            if (isFlyAway)
            {
                // As in the other passes, only the nearest earlier action whose targets array
                // holds this target is tagged, and an action with a null array is passed over.
                for (int j = i - 1; j >= 0; --j)
                {
                    ActionNode actionNode = list[j];
                    if (actionNode.type != "action" || actionNode.targets.AsArray == null
                        || actionNode.targets.AsArray.IndexOf(LPCValueFactory.Create(node.target)) == -1)
                        continue;
                    actionNode.args["flyaway"] = true;
                    break;
                }
            }
        }
    }

    public static void ProcessJointAttack(ref List<ActionNode> list)
    {
        // Only the first joint node in the list is considered.
        ActionNode jointNode = null;
        //找到联合攻击节点
        foreach (var item in list)
        {
            if (item.type == "joint")
            {
                jointNode = item;
                break;
            }
        }

        if (jointNode == null) return;
        //检查action节点中是否有飞天斩
		bool bCanJoint = true;
        foreach (var item in list)
        {
            if (item.type != "action") continue;
			// The joint node is removed when any action carries flyaway or to_be_end. Those flags
			// come from MarkFlyaway and ProcessLastAction, so this pass sees them only after those
			// two have run.
			if (item.args.ContainsKey("flyaway") || item.args.ContainsKey("to_be_end"))
			{
				bCanJoint = false;
				break;
			}
        }

		if (!bCanJoint)
			list.Remove(jointNode);
    }

    //将伤害合并到同一节点
    public static void CombineDamage(ref List<ActionNode> list)
    {
        // Merges each damage into the nearest earlier damage on the same target. Example: [action,
        // dmg a, dmg b, dmg c] on one target first puts c into b, then b into a, leaving a.damages
        // = [b, c] and only the action and a in the list.
        for (int i = list.Count - 1; i > 0; --i)
        {
            ActionNode node = list[i];
            if (node.type != "damage") continue;
            for (int j = i - 1; j >= 0; --j)
            {
                //必须是同一目标并且是同一次行动造成的，那么合并
                ActionNode lastNode = list[j];
                // An action in between ends the search, so damage from different actions never
                // merges.
                if (lastNode.type == "action") break;
                if (lastNode.type != "damage" || lastNode.target != node.target) continue;
                // The merge target gets this node plus any damages already merged into it, which
                // keeps the damages list one level deep.
                lastNode.args["damages"] = new List<ActionNode>();
                (lastNode.args["damages"] as List<ActionNode>).Add(node);
                if (node.args.ContainsKey("damages"))
                {
                    foreach (ActionNode damageNode in node.args["damages"] as List<ActionNode>)
                    {
                        (lastNode.args["damages"] as List<ActionNode>).Add(damageNode);
                    }
                }

                // Every merge target ends up with a doublehit list, possibly empty, and inherits
                // the double hits of the merged node after its own.
                if (!lastNode.args.ContainsKey("doublehit"))
                {
                    lastNode.args["doublehit"] = new List<ActionNode>();
                }
                if (node.args.ContainsKey("doublehit"))
                {
                    (lastNode.args["doublehit"] as List<ActionNode>).AddRange(
                        node.args["doublehit"] as List<ActionNode>);
                }
                list.Remove(node);
                break;
            }
        }
    }

    //将治疗合并到同一节点
    public static void CombineCure(ref List<ActionNode> list) {
        // Uses the same scheme as CombineDamage for cure nodes, with an action ending the search
        // and merged cures flattened into one cures list, but with no double-hit handling.
        for (int i = list.Count - 1; i > 0; --i)
        {
            ActionNode node = list[i];
            if (node.type != "cure") continue;
            for (int j = i - 1; j >= 0; --j)
            {
                //必须是同一目标并且是同一次行动造成的，那么合并
                ActionNode lastNode = list[j];
                if (lastNode.type == "action") break;
                if (lastNode.type != "cure" || lastNode.target != node.target) continue;
                lastNode.args["cures"] = new List<ActionNode>();
                (lastNode.args["cures"] as List<ActionNode>).Add(node);
                if (node.args.ContainsKey("cures"))
                {
                    foreach (ActionNode cureNode in node.args["cures"] as List<ActionNode>)
                    {
                        (lastNode.args["cures"] as List<ActionNode>).Add(cureNode);
                    }
                }
                list.Remove(node);
                break;
            }
        }
    }

    //将变身合并到一起
    public static void CombineAddFighter(ref List<ActionNode> list)
    {
        // Merges enter nodes whose fighters share the same enter_effect value into the earliest
        // node of the run. BuildSequenceAction then feeds them to AddFighterAction.Combine instead
        // of creating separate actions. Fighters that are not Char, or that have no enter_effect,
        // are left alone.
        for (int i = list.Count - 1; i > 0; --i)
        {
            ActionNode node = list[i];
            if (node.type != "enter") continue;
            if (node.target == null) continue;
            Char character = CombatM.GetFighter(node.target) as Char;
            if (character == null) continue;
            if (character.Query("enter_effect") == null) continue;
            string enterEffect = character.Query("enter_effect").AsString;
            for (int j = i - 1; j >= 0; --j)
            {
                ActionNode lastNode = list[j];
                // An action or a leave ends the search, while any other node type in between is
                // passed over.
                if (lastNode.type == "action") break;
                if (lastNode.type != "enter")
                {
                    if (lastNode.type == "leave") break;
                    continue;
                }
                Char lastCharacter = lastNode.target != null ? CombatM.GetFighter(lastNode.target) as Char : null;
                // An earlier enter whose fighter has a different or missing enter_effect also ends
                // the search, so only an unbroken run of matching enters merges.
                if (lastCharacter == null || lastCharacter.Query("enter_effect") == null
                || enterEffect != lastCharacter.Query("enter_effect").AsString)
                {
                    break;
                }
                lastNode.args["enters"] = new List<ActionNode>();
                (lastNode.args["enters"] as List<ActionNode>).Add(node);
                if (node.args.ContainsKey("enters"))
                {
                    foreach (ActionNode enterNode in node.args["enters"] as List<ActionNode>)
                    {
                        (lastNode.args["enters"] as List<ActionNode>).Add(enterNode);
                    }
                }

                list.Remove(node);
                break;
            }
        }
    }

    //解析出数据的层次结构
    public static void ProcessNormal(ref List<ActionNode> list)
    {
        //处理dialog
        for (int i = 0; i < list.Count; ++i)
        {
            // First phase. For each action, later nodes that target the action's own source are
            // moved into its normal list. This stops at the first hit-type node or action on that
            // source, and nodes aimed elsewhere are passed over.
            if (list[i].type != "action") continue;
            for (int j = i + 1; j < list.Count; ++j)
            {
                if (list[i].source != list[j].target) continue;
                string type = list[j].type;
                if (type == "action" || type == "dodge" || type == "cure"
                    || type == "damage" || type == "immunise"
                    || type == "invalid" || type == "abort") break;
                list[i].normal.Add(list[j]);
                //巧妙地在循环中自减
                list.RemoveAt(j--);
            }
        }

        //处理damage
        ActionNode lastAction = null;
        // Second phase. Each hit-type node takes every earlier secondary node (not action, hit or
        // joint) that has the same non-empty target. Example: [status X, status X, damage X] gives
        // damage X a normal list of both statuses.
        for (int i = 0; i < list.Count; ++i)
        {
            string type = list[i].type;
            if (type == "dodge" || type == "cure" || type == "damage"
                || type == "immunise" || type == "invalid" 
                || type == "abort")
            {
                lastAction = list[i];
                for (int j = 0; j < i; ++j)
                {
                    ActionNode node = list[j];
                    if (node == null) continue;
                    string typej = node.type;
                    if (typej == "action" || typej == "dodge" || typej == "cure"
                        || typej == "damage" || typej == "immunise"
                        || typej == "invalid" || typej == "abort" || typej == "joint") continue;
                    if (string.IsNullOrEmpty(node.target)
                        || lastAction.target != node.target) continue;
                    lastAction.normal.Add(node);
                    // The slot is set to null instead of being removed, so the indices i and j
                    // stay valid during the scan. Later scans skip nulls.
                    list[j] = null;
                }
            }
        }
        //清除null
        for (int i = 0; i < list.Count; ++i)
        {
            // Removes the slots nulled above; stepping i back keeps the node that shifted into
            // slot i from being skipped.
            if (list[i] == null)
            {
                list.RemoveAt(i);
                --i;
            }
        }

        //开始解析
        lastAction = null;
        // Third phase. Action, hit and joint nodes become the top level, and every other node
        // joins the normal list of the last action or hit before it. A joint node is kept but does
        // not become that owner.
        List<ActionNode> result = new List<ActionNode>();
        //解析出子节点
        foreach (ActionNode node in list)
        {
            string type = node.type;
            if (type == "joint")
            {
                result.Add(node);
            }

            else if (type == "action" || type == "dodge" || type == "cure"
                || type == "damage" || type == "immunise"
                || type == "invalid" || type == "abort")
            {
                lastAction = node;
                result.Add(node);
            }
            else
            {
                //防止出错优化
                if (lastAction == null)
                {
                    // A secondary node with no owner before it gets a placeholder execute node,
                    // which BuildSequenceAction expands only into its children.
                    lastAction = new ActionNode();
                    lastAction.type = "execute";
                    result.Add(lastAction);
                }
                lastAction.normal.Add(node);
            }
        }
        // The caller's list variable is reassigned through ref to the new top-level list.
        list = result;
    }

    //较量中会出现target节点
    public static void ProcessTarget(ref List<ActionNode> list)
    {
        // Runs on the top-level list from ProcessNormal. Each node other than action or execute is
        // moved under the target_actions of the nearest earlier action aimed at its target. Nodes
        // with no such action stay at the top level.
        for (int i = list.Count - 1; i >= 0; --i)
        {
            ActionNode node = list[i];
            if (node.type == "action" || node.type == "execute") continue;
            //向前找到对应的action中，也可能没有
            for(int j = i - 1; j >= 0; --j)
            {
                ActionNode actionNode = list[j];
                if (actionNode.type != "action") continue;
                if (actionNode.targets.AsArray.IndexOf(LPCValueFactory.Create(node.target)) == -1) continue;
                if(!actionNode.args.ContainsKey("target_actions"))
                {
                    actionNode.args["target_actions"] = new List<ActionNode>();
                }
                (actionNode.args["target_actions"] as List<ActionNode>).Add(node);
                list.Remove(node);
                break;
            }
        }
    }

    //构建一个个演出项
    public static void BuildSequenceAction(ref Sequence seq, ActionNode node)
    {
        // Appends the actions for one node to seq, then recurses into its normal children through
        // BuildNormalAction. The damage case handles its own children and returns, and an unknown
        // type is logged and returns without building its children.
        IAction action;
        switch (node.type)
        {
            // execute and normal nodes add nothing of their own; only their children are built.
            case "execute":
                break;
            case "normal":
                break;
            case "status_updated":
                action = StatusAction.New(node.cmd, node.para);
                action.SetTarget(null, node.target);
                seq.AddAction(action);
                break;
            case "die":
                action = StatusAction.New(node.cmd, node.para);
                action.SetTarget(null, node.target);
                seq.AddAction(action);
                // effect_id is present only when MarkDamageEffectID found an action aimed at this
                // die node; otherwise 0 is passed.
                action = DieAction.New(node.args.ContainsKey("effect_id") ? (int)(node.args["effect_id"]) : 0);
                action.SetTarget(null, node.target);
                seq.AddAction(action);
                break;
            case "revive":
                // Revive plays the revive first and applies the status afterwards, the reverse of
                // the die order.
                action = ReviveAction.New();
                action.SetTarget(null, node.target);
                seq.AddAction(action);
                action = StatusAction.New(node.cmd, node.para);
                action.SetTarget(null, node.target);
                seq.AddAction(action);
                break;
            case "enter":
                // The action is added to seq before Combine is called on it with each enter node
                // merged by CombineAddFighter.
                action = AddFighterAction.New(node.target);
                //为变身设定其Action，此时action还未初始化
                seq.AddAction(action);
                if (node.args.ContainsKey("enters"))
                {
                    foreach (ActionNode enterNode in node.args["enters"] as List<ActionNode>)
                    {
                        (action as AddFighterAction).Combine(enterNode);
                    }
                }
                break;
            case "combat_round":
                action = CombatRoundAction.New((int)node.args["round"]);
                seq.AddAction(action);
                break;
            case "leave":
                seq.AddAction(RemoveFighterAction.New(node.target));
                break;
            case "dodge":
                // dodge, immunise, abort, invalid and damage mark the whole seq with isDamage;
                // cure does not.
                seq.isDamage = true;
                action = DodgeAction.New();
                action.SetTarget(null, node.target);
                seq.AddAction(action);
                break;
            case "cure":
                action = CureAction.New(node.para);
                action.SetTarget(null, node.target);
                seq.AddAction(action);
                if (node.args.ContainsKey("cures"))
                {
                    foreach (ActionNode cureNode in node.args["cures"] as List<ActionNode>)
                    {
                        (action as CureAction).Combine(cureNode);
                    }
                }
                break;
            case "menu_opened":
                seq.AddAction(MenuOpenedAction.New(node.para));
                break;
            case "doublehit":
                seq.AddAction(DoubleHitAction.New(node.para));
                break;
            case "immunise":
                seq.isDamage = true;
                action = ImmuneAction.New();
                // immunise, abort and invalid set only the node's source, which BuildNode took
                // from source_rid, and leave the target unset.
                action.SetTarget(node.source, null);
                seq.AddAction(action);
                break;
            case "abort":
                seq.isDamage = true;
                action = AbortAction.New();
                action.SetTarget(node.source, null);
                seq.AddAction(action);
                break;
            case "invalid":
                seq.isDamage = true;
                action = InvalidAction.New();
                action.SetTarget(node.source, null);
                seq.AddAction(action);
                break;
            case "dialog":
                // The dialog text is read from para's effect_arg mapping. Dialog nodes come only
                // from rc_action messages.
                seq.AddAction(DialogOkAction.New(node.para.AsMapping["effect_arg"].AsMapping["message"].AsString));
                break;
            //damage三种情况，杀，归，飞天斩
            case "damage":
                seq.isDamage = true;
                // Applied statuses with a closeup are built first, ahead of the damage itself.
                // They are taken out of normal so that BuildNormalAction does not build them a
                // second time, and i-- keeps the loop on the child that shifted into slot i.
                for (int i = 0; i < node.normal.Count; ++i)
                {
                    ActionNode normalNode = node.normal[i];
                    if (normalNode.cmd != "MSG_NOTIFY_STATUS_UPDATED" ||
                        normalNode.para.AsMapping["status_oper"].AsInt != 1) continue;
                    IRow statusInfo = CombatStatusM.GetStatusInfo(normalNode.para.AsMapping["status"].AsInt);
                    if (statusInfo == null) continue;
                    if (string.IsNullOrEmpty(statusInfo.Query<string>("closeup"))) continue;
                    BuildSequenceAction(ref seq, normalNode);
                    node.normal.RemoveAt(i--);
                }
                //建立doublehit节点
                if (node.args.ContainsKey("doublehit"))
                {
                    foreach (ActionNode doubleNode in node.args["doublehit"] as List<ActionNode>)
                    {
                        BuildSequenceAction(ref seq, doubleNode);
                    }
                }
                // Damages merged by CombineDamage are folded into this single DamageAction through
                // Combine rather than getting actions of their own.
                action = DamageAction.New(node.para);
                action.SetTarget(node.source, node.target);
                seq.AddAction(action);
                //建立damage节点
                if (node.args.ContainsKey("damages"))
                {
                    foreach (ActionNode damageNode in node.args["damages"] as List<ActionNode>)
                    {
                        (action as DamageAction).Combine(damageNode);
                    }
                }

                //服务端发起整体战斗演出（指的是被现招和走火中断的技能演出）
                if (node.args.ContainsKey("effect_id"))
                {
                    // The effect's para string is parsed as LPC. A combo_delay entry such as
                    // "0.1,0.25" becomes an LPC array of the floats 0.1 and 0.25 on node.para,
                    // stored next to effectID.
                    int effectID = (int)node.args["effect_id"];
                    LPCValue combo = LPCRestoreString.RestoreFromString(EffectM.GetEffectInfo(effectID)[0].Query<string>("para"));
                    if (combo.IsMapping && combo.AsMapping.ContainsKey("combo_delay"))
                    {
                        string[] delay = GameUtil.Explode(combo.AsMapping["combo_delay"].AsString, ",");
                        LPCValue combo_delay = LPCValueFactory.CreateArray();
                        foreach (string t in delay)
                        {
                            combo_delay.AsArray.Add(LPCValueFactory.Create(Convert.ToSingle(t)));
                        }
                        node.para.AsMapping["combo_delay"] = combo_delay;
                    }
                    node.para.AsMapping["effectID"] = LPCValueFactory.Create(effectID);
                    //只有协议中带有技能ID的情况下才传入
                    (action as DamageAction).actionNodeInfo = node.args["action_node"] as ActionNode;
                }

                // Remaining children are built after the damage, and then a StandAction on the
                // target closes it. Returning here skips the shared BuildNormalAction call at the
                // end.
                BuildNormalAction(ref seq, node);
                action = StandAction.New(true, node.args.ContainsKey("effect_id") ? (int)(node.args["effect_id"]) : 0);
                action.SetTarget(node.target, null);
                seq.AddAction(action);
                return;
            default:
                Debug.LogWarning("未知的节点：" + node.ToString());
                return;
        }

        // Shared tail for every case that breaks out of the switch, so each such node's children
        // follow its own actions.
        BuildNormalAction(ref seq, node);
    }

    /// <summary>
    /// Builds the children in list order through BuildSequenceAction, which recurses again, so
    /// nested normal lists are flattened into the same seq.
    /// </summary>
    private static void BuildNormalAction(ref Sequence seq, ActionNode node)
    {
        foreach (ActionNode normalNode in node.normal)
        {
            BuildSequenceAction(ref seq, normalNode);
        }
    }

    //回放时各BODY的buff节点中找挂载信息
    //至于为什么是挂载到action node的normal 属性下，哎，总之吧，不好解释
    private static void FetchStatusAction(ref List<IAction> list, ref ActionNode node, string action)
    {
        // Each pass finds the first applied status_updated child whose status row has play_point
        // equal to the phase name. That child and every child before it are built, removed from
        // node.normal, and their actions appended to list. This repeats until nothing matches:
        // with children [A, S1, B, S2] and both S matching, the first pass takes A and S1, and the
        // second takes B and S2.
        while (true)
        {
            int index = -1;
            for (int i = 0; i < node.normal.Count; ++i)
            {
                ActionNode normalNode = node.normal[i];
                if (normalNode.type != "status_updated") continue;
                if (normalNode.para.AsMapping["status_oper"].AsInt != 1) continue;
                IRow statusInfo = CombatStatusM.GetStatusInfo(normalNode.para.AsMapping["status"].AsInt);
                if (statusInfo == null) continue;
                if (statusInfo.Query<string>("play_point") != action) continue;
                index = i;
                break;
            }

            if (index < 0) break;
            // The temporary Sequence only gathers the built actions. Its GameObject is destroyed
            // once those actions are in list.
            Sequence seq = Sequence.New(0);
            for (int i = 0; i <= index; ++i)
            {
                BuildSequenceAction(ref seq, node.normal[i]);
            }
            node.normal.RemoveRange(0, index + 1);
            foreach (IAction item in seq.actions)
            {
                list.Add(item);
            }
            //动作提取完成以后删除sequence，尼玛，都成c++ 游戏了。
            //这样的方式属实有点牵强
            GameObject.Destroy(seq.gameObject);
        } 
    }

    //组装总seq，考虑到节点间的嵌套，故使用递归处理
    public static Sequence BuildSequence(ref List<ActionNode> data, bool isJointAttack)
    {
        // Empty input yields null. Otherwise data is consumed from the front, and the caller's
        // list shrinks accordingly.
        if (data.Count == 0) return null;
        ActionNode node;
        //发起整体战斗演出
        int i = 0;
        // topSeq first receives every node ahead of the first action. If the list holds no action,
        // those nodes are all it contains.
        Sequence topSeq = Sequence.New(1);
        for (; i < data.Count; ++i)
        {
            node = data[i];
            if (node.type == "action") break;
            BuildSequenceAction(ref topSeq, node);
        }

        data.RemoveRange(0, i);
        if (data.Count == 0) return topSeq;

        //攻击过程
        i = 0;
        // data[0] is an action here, because the scan above stopped on one.
        node = data[0];
        BuildAttackSeq(ref topSeq, node);
        // Double hits stored on the action node are played right after its attack phases.
        if (node.args.ContainsKey("doublehit"))
        {
            foreach (ActionNode doubleHitNode in node.args["doublehit"] as List<ActionNode>)
            {
                BuildSequenceAction(ref topSeq, doubleHitNode);
            }
        }
        //攻击返回过程，伤害也在其中被添加
        Sequence backSeq = Sequence.New(3);
        BuildBackSeq(ref backSeq, node);
        BuildNormalAction(ref backSeq, node);

        topSeq.PushNext(backSeq);

        // Each node that ProcessTarget moved under target_actions gets its own sequence. It starts
        // with a TargetWaitAction carrying the next cookie and is pushed onto topSeq after
        // backSeq.
        if (node.args.ContainsKey("target_actions"))
        {
            foreach (ActionNode actionNode in node.args["target_actions"] as List<ActionNode>)
            {
                Sequence targetSeq = Sequence.New(2);
                //targetSeq使用cookie作标记关联各个对应的target
                targetSeq.AddAction(TargetWaitAction.New(cookie++));
                BuildSequenceAction(ref targetSeq, actionNode);
                topSeq.PushNext(targetSeq);
            }
        }

        //攻击返回过程

        i = 1;
        // Nodes after the action, up to the next action, are added to backSeq. i counts the action
        // plus these nodes: [action, damage, cure, action2] gives i = 3 and leaves action2 at the
        // front.
        for (int j = 1; j < data.Count; ++j)
        {
            node = data[j];
            if (node.type == "action") break;
            ++i;
            BuildSequenceAction(ref backSeq, node);
        }
        data.RemoveRange(0, i);

        // A joint attack stops after one action and leaves the rest of data to the caller.
        if (isJointAttack) return topSeq;
        while (data.Count > 0)
        {
            // The recursive call with false consumes all of the remaining data, so its result
            // chains after backSeq and the loop then ends.
            Sequence nextseq = BuildSequence(ref data, false);
            backSeq.PushNext(nextseq);
        }
        return topSeq;
    }

    /// <summary>
    /// Collects the phases before the hit into a local list and adds them to seq only at the end.
    /// The phases run in the order prepare, close_to, attack_start. Each one first pulls in
    /// statuses whose play_point names it, then a shake if the effect's shake names it. It then
    /// adds the phase action when the animation row names the phase, the effect's action list
    /// contains it, or a closeup was built.
    /// </summary>
    private static void BuildAttackSeq(ref Sequence seq, ActionNode node)
    {
        List<IAction> list = new List<IAction>();

        LPCValue para = node.para;
        int effectID = para.AsMapping["effect_id"].AsInt;
        string sourceRid = node.source;
        string targetRid = node.target;

        //添加不同演出项
        list.Add(DelayStartAction.New(para));
        //是物理招式，跳字。双动作招式不跳字
        list.Add(SkillNameAction.New(effectID, node.source));

        IRow info = ActionFactory.GetAniSequence(para.AsMapping);
        // Without an animation row nothing is added to seq, not even the delay and skill-name
        // actions already in the list.
        if (info == null)
        {
            return;
        }
        List<string> effectAction = new List<string>(EffectM.GetEffectAction(effectID));
        string shake = EffectM.GetShake(effectID);
        IRow closeupRow = CloseUpM.GetCloseUpInfo(effectID);
        //原先closeupRow中包含number
        if (closeupRow != null)
        {
            // When the effect has a closeup row, that row's own para replaces the local para
            // passed to the closeup builders. The actions themselves still receive node.para.
            para = LPCRestoreString.RestoreFromString(closeupRow.Query<string>("para"));
        }
        if (info.Query<int>("hide_weapon") != 0)
        {
            // Hiding the weapon here is paired with ShowWeapon at the end of BuildBackSeq, under
            // the same hide_weapon check.
            HideWeapon isTar = HideWeapon.New();
            isTar.SetTarget(null, sourceRid);
            list.Add(isTar);
        }
        
        var effectInfo = EffectM.GetEffectInfo(effectID);
        if (effectInfo != null && effectInfo[0].Query<int>("reset_model") == 1)
        {
            ResetModelAction action = ResetModelAction.New();
            action.SetTarget(null, sourceRid);
            list.Add(action);
        }

        LineageAction lAction = LineageAction.New(effectID);
        lAction.SetTarget(sourceRid, null);
        list.Add(lAction);

        FetchStatusAction(ref list, ref node, "prepare");
        if (shake != null && shake == "prepare")
            list.Add(ShakeAction.New());

        Dictionary<string, object> closeInfo = CloseUpM.Build(closeupRow, "prepare", sourceRid, node.targets, para);
        Dictionary<string, object> miracleCloseUpInfo = MiracleCloseUpM.Build(effectInfo, "prepare", sourceRid, node.targets, para); 
        if (!String.IsNullOrEmpty(info.Query<String>("prepare"))
            || effectAction.Contains("prepare") || closeInfo != null || miracleCloseUpInfo != null)
        {
            CommonAction action = CommonAction.New(node.targets, "prepare");
            action.actionPara = node.para;
            action.SetTarget(sourceRid, targetRid);
            action.closeUpInfo = closeInfo;
            action.miracleCloseUpInfo = miracleCloseUpInfo;
            action.bTrail = info.Query<int>("prepare_trail") == 1;
            action.bShader = info.Query<int>("prepare_shader") == 1;
            action.slowmotion = info.Query<int>("prepare_slowmotion");
            list.Add(action);
        }

        FetchStatusAction(ref list, ref node, "close_to");
        if (shake != null && shake == "close_to")
            list.Add(ShakeAction.New());

        closeInfo = CloseUpM.Build(closeupRow, "close_to", sourceRid, node.targets, para);
        miracleCloseUpInfo = MiracleCloseUpM.Build(effectInfo, "close_to", sourceRid, node.targets, para);
        if (!String.IsNullOrEmpty(info.Query<String>("close_to"))
            || effectAction.Contains("close_to") || closeInfo != null || miracleCloseUpInfo != null)
        {
            CloseToAction action = CloseToAction.New(node.targets, info.Query<int>("close_speed"));
            action.actionPara = node.para;
            action.SetTarget(sourceRid, targetRid);
            action.closeUpInfo = closeInfo;
            action.miracleCloseUpInfo = miracleCloseUpInfo;
            action.bTrail = info.Query<int>("close_to_trail") == 1;
            action.bShader = info.Query<int>("close_to_shader") == 1;
            action.slowmotion = info.Query<int>("close_to_slowmotion");
            list.Add(action);
        }

		//判断是否需要马上切掉自己的镜头复位
		if (EffectM.GetEffect(effectID).Query<int>("nextscene") != 1)
            list.Add(VirtualAction.New());
		else
			ActionFactory.CurrScene.nextsceneWhenHit = true;

        FetchStatusAction(ref list, ref node, "attack_start");
        if (shake != null && shake=="attack_start")
            list.Add(ShakeAction.New());

        closeInfo = CloseUpM.Build(closeupRow, "attack_start", sourceRid, node.targets, para);
        miracleCloseUpInfo = MiracleCloseUpM.Build(effectInfo, "attack_start", sourceRid, node.targets, para);
        if (!String.IsNullOrEmpty(info.Query<String>("attack_start")) 
            || effectAction.Contains("attack_start") || closeInfo != null || miracleCloseUpInfo != null)
        {
            CommonAction action = CommonAction.New(node.targets, "attack_start");
            action.actionPara = node.para;
            action.bTrail = info.Query<int>("attack_start_trail") == 1;
            action.bShader = info.Query<int>("attack_start_shader") == 1;
            action.slowmotion = info.Query<int>("attack_start_slowmotion");
            action.SetTarget(sourceRid, targetRid);
            action.closeUpInfo = closeInfo;
            action.miracleCloseUpInfo = miracleCloseUpInfo;
            list.Add(action);
        }

		EffectM.SetEffectForSequence(list, effectID);

        //设置场景类型
        if (effectInfo != null && effectInfo.Length > 0 && effectInfo[0].Query<int>("effect_type") != Scene.SceneType.NORMAL)
        {
            // The scene type is set in priority order: a non-normal effect_type first, then
            // FLY_AWAY for to_be_end or flyaway, then BIG for status_closeup. The last assignment
            // wins.
            ActionFactory.CurrScene.sceneType = effectInfo[0].Query<int>("effect_type");
        }
        ActionFactory.CurrScene.sourceRid = sourceRid;
        // targetRids is cleared before being refilled, so it holds only this action's targets.
        ActionFactory.CurrScene.targetRids.Clear();
        foreach(LPCValue rid in node.targets.AsArray.Values)
        {
            ActionFactory.CurrScene.targetRids.Add(rid.AsString);
        }

        if (node.args.ContainsKey("to_be_end") || node.args.ContainsKey("flyaway"))
        {
            ActionFactory.CurrScene.sceneType = Scene.SceneType.FLY_AWAY;
            seq.flyAway = true;
        }
        if (node.args.ContainsKey("status_closeup"))
        {
            ActionFactory.CurrScene.sceneType = Scene.SceneType.BIG;
        }

        foreach (IAction action in list)
        {
            seq.AddAction(action);
        }
    }

    /// <summary>
    /// Builds the hit and return phases: attack_hit, back, back_end and normal. Each uses the same
    /// status, shake and condition steps as BuildAttackSeq, but back and back_end build no closeup
    /// info. With no animation row the list stays empty, and seq gets nothing.
    /// </summary>
    private static void BuildBackSeq(ref Sequence seq, ActionNode node)
    {
        List<IAction> list = new List<IAction>();

        LPCValue para = node.para;
        int effectID = para.AsMapping["effect_id"].AsInt;
        string sourceRid = node.source;
        string targetRid = node.target;

        IRow info = ActionFactory.GetAniSequence(para.AsMapping);
        //服务端招式已经有下一本招式的伤害，亦或者演出中有怒气的卡，故需为空
        if (info != null)
        {
            List<string> effectAction = new List<string>(EffectM.GetEffectAction(effectID));
            string shake = EffectM.GetShake(effectID);
			IRow[] effectInfo = EffectM.GetEffectInfo(effectID);
            IRow closeupRow = CloseUpM.GetCloseUpInfo(effectID);
            //原先closeupRow中包含number
            if (closeupRow != null)
            {
                para = LPCRestoreString.RestoreFromString(closeupRow.Query<string>("para"));
            }
            FetchStatusAction(ref list, ref node, "attack_hit");
            if (shake != null && shake == "attack_hit")
                list.Add(ShakeAction.New());

            Dictionary<string, object> closeInfo = CloseUpM.Build(closeupRow, "attack_hit", sourceRid, node.targets, para);
            Dictionary<string, object> miracleCloseUpInfo = MiracleCloseUpM.Build(effectInfo, "attack_hit", sourceRid, node.targets, para);
            if (!String.IsNullOrEmpty(info.Query<String>("attack_hit"))
                || effectAction.Contains("attack_hit") || closeInfo != null || miracleCloseUpInfo != null)
            {
                CommonAction action = CommonAction.New(node.targets, "attack_hit");
                action.actionPara = node.para;
                action.SetTarget(sourceRid, targetRid);
                action.closeUpInfo = closeInfo;
                action.miracleCloseUpInfo = miracleCloseUpInfo;
                action.bTrail = info.Query<int>("attack_hit_trail") == 1;
                action.bShader = info.Query<int>("attack_hit_shader") == 1;
                action.slowmotion = info.Query<int>("attack_hit_slowmotion");
                list.Add(action);
            }

			// The complement of the nextscene check in BuildAttackSeq. An effect with nextscene 1
			// gets its VirtualAction after the hit instead of after close_to.
			if (EffectM.GetEffect(effectID).Query<int>("nextscene") == 1)
				list.Add(VirtualAction.New());

            FetchStatusAction(ref list, ref node, "back");
            if (shake != null && shake == "back")
                list.Add(ShakeAction.New());

            if (!String.IsNullOrEmpty(info.Query<String>("back")) || effectAction.Contains("back"))
            {
                BackAction action = BackAction.New(info.Query<int>("back_move_speed"));
                action.actionPara = node.para;
                action.bTrail = info.Query<int>("back_trail") == 1;
                action.bShader = info.Query<int>("back_shader") == 1;
                action.slowmotion = info.Query<int>("back_slowmotion");
                action.SetTarget(sourceRid, targetRid);
                list.Add(action);
            }

            FetchStatusAction(ref list, ref node, "back_end");
            if (shake != null && shake == "back_end")
                list.Add(ShakeAction.New());

            if (!String.IsNullOrEmpty(info.Query<String>("back_end")) || effectAction.Contains("back_end"))
            {
                CommonAction action = CommonAction.New(node.targets, "back_end");
                action.actionPara = node.para;
                action.SetTarget(sourceRid, targetRid);
                action.bTrail = info.Query<int>("back_end_trail") == 1;
                action.bShader = info.Query<int>("back_end_shader") == 1;
                action.slowmotion = info.Query<int>("back_end_slowmotion");
                list.Add(action);
            }

            FetchStatusAction(ref list, ref node, "normal");
            if (shake != null && shake == "normal")
                list.Add(ShakeAction.New());
            closeInfo = CloseUpM.Build(closeupRow, "normal", sourceRid, node.targets, para);
            miracleCloseUpInfo = MiracleCloseUpM.Build(effectInfo, "normal", sourceRid, node.targets, para);
            if (!String.IsNullOrEmpty(info.Query<String>("normal"))
                || effectAction.Contains("normal") || closeInfo != null || miracleCloseUpInfo != null)
            {
                // This stand is built with false and 0 and aimed at the source, unlike the
                // StandAction that closes a damage node on its target.
                StandAction action = StandAction.New(false, 0);
                action.actionPara = node.para;
                action.SetTarget(sourceRid, targetRid);
                action.closeUpInfo = closeInfo;
                action.miracleCloseUpInfo = miracleCloseUpInfo;
                action.bTrail = false;
                list.Add(action);
            }
            //当前用此方式显示武器
            if (info.Query<int>("hide_weapon") != 0)
            {
                ShowWeapon isTar = ShowWeapon.New();
                isTar.SetTarget(null, sourceRid);
                list.Add(isTar);
            }
        }
		EffectM.SetEffectForSequence(list, effectID);

        foreach (IAction action in list)
        {
            seq.AddAction(action);
        }
    }
}
