/*
 * Builds the achievement list for one area, reads a character's achievement progress, and looks up
 * instance configuration rows. GetEmpireInfo pulls the area's classify rows and rule rows from
 * config tables. It groups rules under each classify whose father matches the requested type. Each
 * group yields one display Dbase built from its first rule, and every group adds to a weighted
 * total progress. Progress comes from two byte buffers on the character, a bit per one-shot rule
 * and a 16-bit counter per cumulative rule, with IsOnceRuleId choosing between them.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Logic.LPC;

public class EmpireM
{
    public EmpireM()
    {
    }

    /// <summary>
    /// 一次性成就ID : 0~999, 
    /// </summary>
    private const int ONCE_RULE_LIMIT = 1000;

    /// <summary>
    /// 累积型成就ID : 1000 ~ 1999
    /// </summary>
    private const int MULTI_RULE_LIMIT = 1000;

    /// <summary>
    /// 一个字节中所包含的bit位
    /// </summary>
    private const int BYTE_SIZE = 8;

    /// <summary>
    /// 获得大类列表
    /// </summary>
    /// <returns>
    /// 返回false: 没找到该区域下的信息
    /// </returns>
    public static bool GetEmpireInfo(out int totalProgress,
                                                                out List<Logic.Dbase> dbaseList,
                                                                Logic.Char charOb,
                                                                int areaId,
                                                                string type)
    {
        // Both outputs are assigned first so every return path leaves them defined; on a false
        // return dbaseList stays null and totalProgress stays 0.
        totalProgress = 0;
        dbaseList = null;

        IRow[] classifyRows = GameConfig_empire_classify.instance.FindAllByKey("area_id", areaId);
        if (classifyRows == null)
        {
            return false;
        }

        // A missing rule table is not treated as a failure: the method still returns true, but the
        // condition below then adds nothing, so the list comes back empty.
        IRow[] ruleRows = GameConfig_empire_rule.instance.FindAllByKey("area_id", areaId);

        dbaseList = new List<Logic.Dbase>(classifyRows.Length);
        foreach (IRow row in classifyRows)
        {
            // Only classify rows whose father equals type are expanded; the area's other
            // classifies are ignored.
            if (row.Query<string>("father") == type && ruleRows != null)
            {
                Logic.Dbase classifyData = ConvertClassifyData(row);
                string classiFy = classifyData.Query<string>("classify", string.Empty);

                // Rules are matched to the classify by exact name, scanning every rule row of the
                // area once per classify.
                List<IRow> subRuleRows = new List<IRow>();
                foreach (IRow ruleRow in ruleRows)
                {
                    if (ruleRow.Query<string>("classify") == classiFy)
                    {
                        subRuleRows.Add(ruleRow);
                    }
                }

                // A classify with no rules adds neither progress nor a list entry.
                if (subRuleRows.Count < 1)
                    continue;

                // Example: a classify of power 2 holding rules of power 1 and 3, where only the
                // second is complete, adds 3 * 2 = 6 to totalProgress.
                totalProgress += CalcClassifyProgress(charOb, areaId, classifyData, subRuleRows.ToArray());

                Logic.Dbase dbase = new Logic.Dbase();
                dbase.Set("icon", classifyData.Query<int>("icon", 0));

                // The entry describes only the first matching rule in table order; later rules of
                // the group count toward totalProgress but are not shown.
                IRow ruleFirstRow = subRuleRows[0];
                Logic.Dbase ruleData = ConvertRuleData(ruleFirstRow);
                int ruleId = ruleData.Query<int>("rule_id", 0);
                dbase.Set("rule_id", ruleId);

                int isComplete = 0;
                if (IsCompleted(charOb, areaId, ruleId, ruleData))
                {
                    isComplete = 1;
                }
                dbase.Set("is_complete", isComplete);

                int progress = GetProgress(charOb, areaId, ruleId);
                dbase.Set("my_complete", progress);

                int ruleLimit = ruleData.Query<int>("complete", 0);
                dbase.Set("total_complete", ruleLimit);

                string showName = Logic.GameUtil.ConvertToCSFormat(ruleData.Query<string>("name", string.Empty));
                // The configured name is used as a format string whose {0} receives the completion
                // target, so a target of 10 is written into the name wherever {0} appears.
                showName = string.Format(showName, ruleLimit);
                dbase.Set("rule_name", showName);

                string cName = ruleData.Query<string>("classify", string.Empty);
                dbase.Set("classify_name", cName);

                string bonusDesc = ruleData.Query<string>("bonus_desc", string.Empty);
                if (bonusDesc != null)
                {
                    dbase.Set("bonus_desc", bonusDesc);
                }

                // 详细配置信息
                // 只支持门派代码 && 稀有度代码
                int classId = ruleData.Query<int>("check_para/class_id", 0);
                // Zero or negative ids count as absent, so these keys are set only when the rule's
                // check parameters carry a positive value.
                if (classId > 0)
                {
                    dbase.Set("class_id", classId);
                }

                int rareId = ruleData.Query<int>("check_para/rare_id", 0);
                if (rareId > 0)
                {
                    dbase.Set("rare_id", rareId);
                }

                dbaseList.Add(dbase);
            }
        }

        return true;
    }

    /// <summary>
    /// 将大类IRow转换成Dbase
    /// </summary>
    private static Logic.Dbase ConvertClassifyData(IRow row)
    {
        Logic.Dbase classifyData = new Logic.Dbase();
        classifyData.Set("area_id", row.Query<int>("area_id"));
        classifyData.Set("classify", row.Query<string>("classify"));
        // The para column is stored as a parsed LPC value, not as the raw string.
        classifyData.Set("para", Logic.LPC.LPCRestoreString.RestoreFromString(row.Query<string>("para")));
        classifyData.Set("icon", row.Query<int>("icon"));
        classifyData.Set("father", row.Query<string>("father"));
        classifyData.Set("power", row.Query<int>("power"));
        classifyData.Set("script_no", row.Query<int>("script_no"));
        return classifyData;
    }

    /// <summary>
    /// 将规则IRow转换为Dbase
    /// </summary>
    private static Logic.Dbase ConvertRuleData(IRow row)
    {
        Logic.Dbase ruleData = new Logic.Dbase();

        ruleData.Set("area_id", row.Query<int>("area_id"));
        ruleData.Set("rule_id", row.Query<int>("rule_id"));
        ruleData.Set("name", row.Query<string>("name"));
        ruleData.Set("complete", row.Query<int>("complete"));
        ruleData.Set("classify", row.Query<string>("classify"));
        ruleData.Set("check_rule", row.Query<string>("check_rule"));
        // check_para, extra_data and bonus_para are parsed into LPC values; the other columns are
        // copied as read.
        ruleData.Set("check_para", Logic.LPC.LPCRestoreString.RestoreFromString(row.Query<string>("check_para")));
        ruleData.Set("power", row.Query<int>("power"));
        ruleData.Set("extra_data", Logic.LPC.LPCRestoreString.RestoreFromString(row.Query<string>("extra_data")));
        ruleData.Set("bonus_script", row.Query<int>("bonus_script"));
        ruleData.Set("bonus_para", Logic.LPC.LPCRestoreString.RestoreFromString(row.Query<string>("bonus_para")));
        ruleData.Set("bonus_desc", row.Query<string>("bonus_desc"));
        ruleData.Set("memo", row.Query<string>("memo"));

        return ruleData;
    }

    /// <summary>
    /// rule行数据中是否达到了completed的条件
    /// </summary>
    private static bool IsCompleted(Logic.Char charOb, int areaId, int ruleId, Logic.Dbase ruleData)
    {
        int progress = GetProgress(charOb, areaId, ruleId);
        // A missing or zero "complete" makes the target 0, so such a rule counts as completed with
        // no progress at all, because GetProgress never returns a negative value.
        return (progress >= ruleData.Query<int>("complete", 0));
    }

    /// <summary>
    /// 根据ruleId从玩家char身上获得进度
    /// </summary>
    public static int GetProgress(Logic.Char charOb, int areaId, int ruleId)
    {
        // Ids below 1000 read the bit buffer; every other id, including 2000 and above, reads the
        // counter buffer.
        if (IsOnceRuleId(ruleId))
        {
            Logic.LPC.LPCValue buffer = charOb.Query<Logic.LPC.LPCValue>("empire/once");
            if (buffer == null || !buffer.IsBuffer)
            {
                // 有两种情况，一是没有该类型数据，二是该类型数据不为Buffer
                // 无论出现哪种情况，我们都返还未领取的状态，等Char加载好之后，
                // 再刷新界面，如果没有加载好，就等玩家完成了一次成就战斗之后再更新
                return 0;
            }

            // A 4-byte buffer holds bits for ids 0 through 31, so id 32 or more reports 0.
            if (buffer.AsBuffer.Length * BYTE_SIZE <= ruleId)
            {
                return 0;
            }

            // 这里是按照case id升序的基础上进行计算的
            int itemValue = buffer.AsBuffer[ruleId / 8] & (0x80) >> ruleId % 8;
            return itemValue > 0 ? 1 : 0;
        }
        else
        {
            // Counters start at id 1000, so id 1003 maps to slot 3.
            int realRuleId = ruleId - MULTI_RULE_LIMIT;
            Logic.LPC.LPCValue buffer = charOb.Query<Logic.LPC.LPCValue>("empire/multi");
            if (buffer == null || !buffer.IsBuffer)
            {
                // 原因同上面一致
                return 0;
            }

            // Slot 3 occupies bytes 6 and 7, so the buffer needs at least 8 bytes.
            if (buffer.AsBuffer.Length < realRuleId * 2 + 2)
            {
                return 0;
            }

            byte v1 = buffer.AsBuffer[realRuleId * 2];
            byte v2 = buffer.AsBuffer[realRuleId * 2 + 1];
            // High byte first: bytes 0x01 and 0x2C give 256 + 44 = 300, so a counter ranges from 0
            // to 65535.
            int value = (v1 << BYTE_SIZE) + v2;  // 16bit to 1 int

            return value;
        }
    }

    /// <summary>
    /// 计算大分类的进度
    /// 用power * 子项的完成数
    /// </summary>
    private static int CalcClassifyProgress(Logic.Char charOb,
                                                                    int areaId,
                                                                    Logic.Dbase classifyData,
                                                                    IRow[] ruleRows)
    {
        int power = classifyData.Query<int>("power", 0);
        // The classify's power multiplies the summed powers of its completed rules; a missing
        // power makes the whole classify contribute 0.
        return CalcSubClassifyProgress(charOb, areaId, ruleRows) * power;
    }

    /// <summary>
    /// 计算子分类的进度
    /// </summary>
    private static int CalcSubClassifyProgress(Logic.Char charOb,
                                                                     int areaId,
                                                                    IRow[] ruleRows)
    {
        int count = 0;
        foreach (IRow row in ruleRows)
        {
            Logic.Dbase ruleData = ConvertRuleData(row);
            int ruleId = ruleData.Query<int>("rule_id", 0);
            if (IsCompleted(charOb, areaId, ruleId, ruleData))
            {
                // Each completed rule adds its own power rather than 1, so a completed rule with
                // no power adds nothing.
                count += ruleData.Query<int>("power", 0);
            }
        }

        return count;
    }

    /// <summary>
    /// 判断ruleId是否是一次性的成就
    /// </summary>
    private static bool IsOnceRuleId(int ruleId)
    {
        return ruleId < ONCE_RULE_LIMIT;
    }

    //-----------------副本相关

    public static Logic.Dbase QueryInstanceData(int classId)
    {
        IRow row = GameConfig_instance_data.FindByClassId(classId);
        if (row != null)
        {
            return ConvertInstanceData(row);
        }
        // A failed lookup returns an empty Dbase rather than null, so callers must test its
        // contents.
        return new Logic.Dbase();
    }

    private static Logic.Dbase ConvertInstanceData(IRow row)
    {
        Logic.Dbase instanceData = new Logic.Dbase();

        instanceData.Set("class_id", row.Query<int>("class_id"));
        instanceData.Set("level", row.Query<int>("level"));
        instanceData.Set("instance_name", row.Query<string>("instance_name"));
        // Reward and nested config columns are parsed into LPC values; scalar columns are copied
        // as read.
        instanceData.Set("normal", Logic.LPC.LPCRestoreString.RestoreFromString(row.Query<string>("normal")));
        instanceData.Set("unusual", Logic.LPC.LPCRestoreString.RestoreFromString(row.Query<string>("unusual")));
        instanceData.Set("steal", Logic.LPC.LPCRestoreString.RestoreFromString(row.Query<string>("steal")));
        instanceData.Set("skin", Logic.LPC.LPCRestoreString.RestoreFromString(row.Query<string>("skin")));
        instanceData.Set("collect", Logic.LPC.LPCRestoreString.RestoreFromString(row.Query<string>("collect")));
        instanceData.Set("sort_weight", row.Query<int>("sort_weight"));
        instanceData.Set("dbase", Logic.LPC.LPCRestoreString.RestoreFromString(row.Query<string>("dbase")));

        return instanceData;
    }
}
