/*
 * Decides whether an effect's close-up steps apply, then packages them for the close-up client.
 * GetCloseUpInfo finds the effect row. It rejects the row when its comma-separated "closeup" list
 * splits into nothing or fails IsValid. Build re-reads that same list and keeps only the step
 * numbers for the current action phase. It attaches per-step extras from the para mapping and adds
 * the attacker and target rid lists. Build returns null when no step matches the phase or there
 * are no targets.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

/// <summary>
/// 动作镜头的逻辑接口
/// </summary>
public static class CloseUpM
{
    private static Dictionary<string, int> configCache;

    /// <summary>
    /// 根据特效ID获取特写情况
    /// </summary>
    public static IRow GetCloseUpInfo(int effectID)
    {
        // Uses the first row EffectM holds for this id, so a null here means the id is not
        // configured or EffectM.Init has not yet filled its table.
        var effectInfo = EffectM.GetEffect(effectID);
        if (effectInfo == null)
        {
            return null;
        }

        var effectConfig = effectInfo.Query<string>("closeup");
        var stepArr = GameUtil.Explode(effectConfig, ",");
        if(stepArr.Length == 0)
        {
            // 对应特效没有特写信息
            return null;
        }
        
        // 检查数据是否合法
        if(!IsValid(stepArr))
        {
            App.log.Error("CloseUpM.cs", "特写配置不合法：{0}", effectInfo.Query<string>("closeup"));
            return null;
        }
        
        // Returns the whole effect row rather than the parsed steps, so Build splits the closeup
        // column again itself.
        return effectInfo;
    }

    /// <summary>
    /// 取得特写表现配置数据，用于传入特写客户端
    /// </summary>
    /// <param name="row">特效配置</param>
    /// <param name="action">当前行为</param>
    /// <param name="soureRid">攻击者</param>
    /// <param name="targetRids">受击者</param>
    /// <param name="para">特写的特殊参数</param>
    /// <returns></returns>
    public static Dictionary<string, object> Build(IRow row,
        string action, string soureRid, LPCValue targetRids, LPCValue para)
    {
        if(row == null)
        {
            return null;
        }

        var ret = new Dictionary<string, object>();

        // 1：prepare：攻击者提前施法
        // 2：prepare：专属镜头环境特效
        // 3：prepare：屏幕摇晃
        // 4：prepare：攻击者普通攻击表现
        // 5：close_to：现场特写
        // 6：attack_start：攻击者发动攻击（能量波）
        // 7：attack_hit：技能命中（能量波）
        // 8：normal：动作镜头
        var closeUpConfig = GameUtil.Explode(row.Query<string>("closeup"), ",");
        // Each case below emits only the step keys of its phase; e.g. closeup "1,5,7,8" gives only
        // key "1" for "prepare", only key "5" for "close_to", and nothing for "attack_start".
        List<string> flagList = new List<string>(closeUpConfig);

        // 行为判断
        switch(action)
        {
        case "prepare":
            if(flagList.Contains("1"))
            {
                var dict = new Dictionary<string, object>();
                // para is a mapping keyed by step number; a missing key only leaves out the "para"
                // entry, and the step is still emitted with an empty dict.
                if (para != null && para.AsMapping.ContainsKey("1"))
                {
                    dict["para"] = para.AsMapping["1"];
                }

                ret["1"] = dict;
            }

            if(flagList.Contains("2")){
                var dict = new Dictionary<string, object>();
                dict["name"] = row.Query<string>("background_effect");
                // The stored integer is divided by 1000 into a float, e.g. 1500 becomes 1.5f.
                dict["len"] = (float)row.Query<int>("background_effect_len") / 1000.0f;
                ret["2"] = dict;
            }

            if(flagList.Contains("3")){
                // Step 3 carries no data; the value 1 only marks it as present.
                ret["3"] = 1;
            }

            if(flagList.Contains("4"))
            {
                var dict = new Dictionary<string, object>();
                if (para != null && para.AsMapping.ContainsKey("4"))
                {
                    dict["para"] = para.AsMapping["4"];
                }

                ret["4"] = dict;
            }

            break;

        case "close_to":
            if(flagList.Contains("5"))
            {
                var dict = new Dictionary<string, object>();
                // fade is 0 when step 1 is also configured and 1 otherwise; hasStep4 is added only
                // when step 4 exists and is never written as 0.
                dict["fade"] = flagList.Contains("1") ? 0 : 1;
                if (flagList.Contains("4"))
                {
                    dict["hasStep4"] = 1;
                }
                if (para != null && para.AsMapping.ContainsKey("5"))
                {
                    dict["para"] = para.AsMapping["5"];
                }

                ret["5"] = dict;
            }
            break;

        case "attack_start":
            if(flagList.Contains("6"))
            {
                ret["6"] = 1;
            }
            break;

        case "attack_hit":
            if(flagList.Contains("7"))
            {
                var dict = new Dictionary<string, object>();
                if (para != null && para.AsMapping.ContainsKey("7"))
                {
                    dict["para"] = para.AsMapping["7"];
                }

                ret["7"] = dict;
            }

            break;

        case "normal":
            if(flagList.Contains("8"))
            {
                var dict = new Dictionary<string, object>();
                if (para != null && para.AsMapping.ContainsKey("8"))
                {
                    dict["para"] = para.AsMapping["8"];
                }
                ret["8"] = dict;
            }
            break;

        // Unknown actions leave ret empty and so end in the null return below.
        default:
            break;
        }

        // 如果数据为空则不进行特写处理
        if(ret.Count == 0)
        {
            return null;
        }
        
        List<string> sourceRidList = new List<string>();
        List<string> targetRidList = new List<string>();
        
        // 设置攻击者
        sourceRidList.Add(soureRid);
        // The attacker list always holds exactly one entry, soureRid, as passed in.
        ret["sources"] = sourceRidList;

        // 设置受击者
        foreach(var rid in targetRids.AsArray.Values)
        {
            targetRidList.Add(rid.AsString);
        }

        // 受击者数量为0，则不可特写
        if(targetRidList.Count == 0)
        {
            return null;
        }
        
        ret["targets"] = targetRidList;
        
        return ret;
    }

    /// <summary>
    /// 检查CloseUp配置是否合法
    /// 1.如果有1则必须有8
    /// 2.如果有5则必须有7和8
    /// </summary>
    public static bool IsValid(string[] closeup)
    {
        // Only two dependencies are enforced: step 1 needs step 8, and step 5 needs both 7 and 8;
        // e.g. "5,8" fails for lack of 7, while "6" alone passes.
        List<string> list = new List<string>(closeup);
        if(list.Contains("1") && list.Contains("8") == false)
        {
            return false;
        }
        
        if(list.Contains("5"))
        {
            if(list.Contains("7") == false || list.Contains("8") == false)
            {
                return false;
            }
        }
        
        return true;
    }
}
