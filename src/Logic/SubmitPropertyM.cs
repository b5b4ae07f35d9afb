/*
 * Checks submitted objects against a rule built from the xml_rules config table. ParseRule turns
 * the rows of one rule name into a Dbase whose properties array holds one entry per position, each
 * with a list of patterns. Check then runs either the whole array through checkAllProperties or
 * only the listed positions, testing each object with CheckProperty. A passing run yields true;
 * the first failing entry yields a mapping that describes the failure, tagged with its one-based
 * index, which Check hands back through clue.
 */
using System;
using System.Collections.Generic;

using Logic.LPC;
using UnityEngine;

namespace Logic
{
    /// <summary>
    /// 对象判定管理器
    /// </summary>
    public class SubmitPropertyM
    {
        //判定类型,见SubmitPropertyRules.html
        public const int COND_GE = 1; //大于等于
        public const int COND_LE = 2; //小于等于
        public const int COND_E = 3;  //等于
        public const int COND_NE = 4; //不等
        public const int COND_G = 5; //大于
        public const int COND_L = 6; //小于

        /// <summary>
        /// checkResult is either the bool true or a failure value, and on success clue stays the
        /// empty mapping created first. Any other result is cast to LPCValue, which leaves clue
        /// null when the result is not one.
        /// </summary>
        public static bool Check(string ruleID, Property[] properties, int[] indexes, out LPCValue clue)
        {
            clue = LPCValueFactory.CreateMapping();
            Dbase rules = ParseRule(ruleID);
            object checkResult = CheckProperties(rules, properties, indexes);
            if (checkResult is bool && ((bool)checkResult))
            {
                return true;
            }
            else
            {
                clue = checkResult as LPCValue;
                return false;
            }
        }

        /// <summary>
        /// properties is a comma-separated rid list, resolved by ParseProperties.
        /// </summary>
        public static bool Check(string ruleID, string properties, int[] indexes, out LPCValue clue)
        {
            return Check(ruleID, ParseProperties(properties), indexes, out clue);
        }

        /// <summary>
        /// Rows with pos "*" set the rule-wide script, script argument and amount; every other row
        /// becomes the entry at position pos in properties. Returns null when no row has this rule
        /// name.
        /// </summary>
        public static Dbase ParseRule(string ruleID)
        {
            IRow[] rule = GameConfig_xml_rules.instance.FindAllByKey("rule_name", ruleID);
            if (rule == null || rule.Length == 0)
            {
                App.log.Trace("SubmitPropertyM.cs", "不存在规则{0}的判定", ruleID);
                return null;
            }

            //数据格式0.4.x设计文档.html
            Dbase rules = new Dbase();
            LPCValue propertiesRule = LPCValueFactory.CreateArray();
            rules.Set("properties", propertiesRule);
            foreach (IRow row in rule)
            {
                string pos = row.Query<string>("pos");
                if (pos == "*")
                {
                    rules.Set("script_no", row.Query<int>("script_no"));
                    rules.Set("script_arg", LPCRestoreString.RestoreFromString(row.Query<string>("script_arg")));
                    rules.Set("amount", row.Query<int>("amount"));
                }
                else
                {
                    // Each pattern is an array whose length decides how CheckProperty reads it:
                    // four elements for a field comparison, two for a script call.
                    LPCValue patterns = LPCValueFactory.CreateArray();
                    // Any config essential value other than 1 is stored as 0.
                    LPCValue item = Operation.PackArgs(
                        "essential", row.Query<int>("essential") == 1 ? 1 : 0,
                        "desc", row.Query<string>("condition_desc"),
                        "property_desc", row.Query<string>("property_desc"),
                        "amount", row.Query<int>("amount"),
                        "patterns", patterns
                    );
                    if (!string.IsNullOrEmpty(row.Query<string>("condition")))
                    {
                        LPCValue argument = LPCValueFactory.CreateArray();

                        // condition holds three space-separated words: field, operator and value.
                        // For example, "level ge 10" becomes ["level", COND_GE, 10,
                        // condition_desc]. The value word must parse as an integer.
                        string[] condition = GameUtil.Explode(row.Query<string>("condition").Trim(), " ");
                        argument.AsArray.Add(LPCValueFactory.Create(condition[0]));
                        //	e:compare equal; ge:compare greater than or equal;
                        //	le:compare lower than or equal;ne:compare not equal
                        //	g: >; l: <
                        if (condition[1] == "ge")
                            argument.AsArray.Add(LPCValueFactory.Create(COND_GE));
                        else
                            if (condition[1] == "le")
                                argument.AsArray.Add(LPCValueFactory.Create(COND_LE));
                            else
                                if (condition[1] == "ne")
                                    argument.AsArray.Add(LPCValueFactory.Create(COND_NE));
                                else
                                    if (condition[1] == "e")
                                        argument.AsArray.Add(LPCValueFactory.Create(COND_E));
                                    else
                                        if (condition[1] == "g")
                                            argument.AsArray.Add(LPCValueFactory.Create(COND_G));
                                        else
                                            if (condition[1] == "l")
                                                argument.AsArray.Add(LPCValueFactory.Create(COND_L));
                        argument.AsArray.Add(LPCValueFactory.Create(Convert.ToInt32(condition[2])));
                        argument.AsArray.Add(LPCValueFactory.Create(row.Query<string>("condition_desc")));
                        patterns.AsArray.Add(argument);
                    }
                    // A non-zero script_no adds a custom check of the form [script_no, restored
                    // script_arg], so one row can carry both a comparison and a script.
                    if (row.Query<int>("script_no") != 0)
                    {
                        LPCValue callee = LPCValueFactory.CreateArray();
                        callee.AsArray.Add(LPCValueFactory.Create(row.Query<int>("script_no")));
                        callee.AsArray.Add(LPCRestoreString.RestoreFromString(row.Query<string>("script_arg")));
                        patterns.AsArray.Add(callee);
                    }
                    // pos is one-based and rows may come in any order, so the array is padded with
                    // nulls up to pos before entry pos-1 is set. A pos of 3 on an empty array adds
                    // three nulls and then replaces the last one.
                    while (propertiesRule.AsArray.Count < Convert.ToInt32(pos))
                        propertiesRule.AsArray.Add(null);
                    propertiesRule.AsArray.Set(Convert.ToInt32(pos) - 1, item);
                }
            }

            return rules;
        }

        private static object checkAllProperties(Dbase rules, Property[] properties)
        {
            //只要存在第一个properties即判定通过
            if (properties == null || properties.Length == 0)
            {
                App.log.Trace("SubmitPropertyM.cs", "没有提交任何物品");
                return "没有提交任何物品";
            }
            //调整properites,确保其数量和规则中的数量相等
            LPCValue rulesArray = rules.Query("properties");
            // When fewer objects than positions are given, the list is padded with nulls so every
            // position has a slot; a null slot passes only if its entry is not essential. Objects
            // beyond the rule count are never visited by the loop.
            if (rulesArray != null && rulesArray.AsArray.Count > properties.Length)
            {
                List<Property> padded = new List<Property>(properties);
                for (int i = 0; i < rulesArray.AsArray.Count - properties.Length; i++)
                    padded.Add(null);
                properties = padded.ToArray();
            }
            //逐一判定每个提交物品
            object checkResult;
            int index = 0;
            foreach (LPCValue item in rulesArray.AsArray.Values)
            {
                // index is incremented before a failure is tagged, so the recorded index is
                // one-based: a failure at the first entry reports 1.
                checkResult = CheckProperty(new Dbase(item.AsMapping), properties[index++]);
                if (checkResult != null && checkResult is LPCValue)
                {
                    (checkResult as LPCValue).AsMapping["index"] = LPCValueFactory.Create(index);
                    return checkResult;
                }
            }
            //判定提交总数
            checkResult = true;
            // Once all positions pass, the rule-wide script, if set, receives the whole padded
            // array and its result is returned as is. Without a script the result is true.
            if (rules.Query("script_no", 0) != 0)
            {
                checkResult = ScriptM.Invoke(
                    rules.Query("script_no", 0),
                    rules.Query("script_arg"),
                    properties
                );
            }
            return checkResult;
        }
        #region
        /// <summary>
        /// An entry of "0" keeps its slot as null so positions stay aligned. An rid that finds no
        /// object makes the whole result null rather than a shorter array.
        /// </summary>
        static Property[] ParseProperties(string properties)
        {
            List<Property> result = new List<Property>();
            string[] ids = GameUtil.Explode(properties, ",");
            if (ids == null || ids.Length == 0)
                return result.ToArray();
            foreach (string id in ids)
            {
                if (id.Trim() == "0")
                {
                    result.Add(null);
                    continue;
                }
                Property property = Rid.FindObjectByRid(id.Trim());
                if (property == null)
                {
                    return null;
                }
                result.Add(property);
            }
            return result.ToArray();
        }

        static object CheckProperties(Dbase rules, Property[] properties)
        {
            return checkAllProperties(rules, properties);
        }

        static object CheckProperties(Dbase rules, Property[] properties, int indexes)
        {
            return CheckProperties(rules, properties, new int[] { indexes });
        }

        /// <summary>
        /// indexes are one-based rule positions, and objects are consumed in order. For example,
        /// indexes {3, 1} test properties[0] against entry 3 and properties[1] against entry 1.
        /// This path neither pads the objects nor runs the rule-wide script. With no indexes or no
        /// objects it falls back to the full check.
        /// </summary>
        static object CheckProperties(Dbase rules, Property[] properties, int[] indexes)
        {
            if (indexes == null || properties == null)
            {
                return CheckProperties(rules, properties);
            }

            int inferiorProperty = 0;
            LPCArray rulesArray = rules.Query("properties").AsArray;
            foreach (int i in indexes)
            {
                LPCValue rule = rulesArray[i - 1];
                Property property = properties[inferiorProperty++];
                object checkResult = CheckProperty(new Dbase(rule), property);
                // Only a mapping counts as a failure here, and the index it records is the rule
                // position, not the object's place in the array.
                if (checkResult != null && checkResult is LPCValue && (checkResult as LPCValue).IsMapping)
                {
                    (checkResult as LPCValue).AsMapping["index"] = LPCValueFactory.Create(i);
                    return checkResult;
                }
            }
            return true;
        }

        /// <summary>
        /// 判定提供的对象是否符合物品判定规则
        /// </summary>
        static object CheckProperty(Dbase rule, Property property)
        {
            // Returns true or a clue mapping. An entry with no patterns passes even for a null
            // object. Otherwise a null object passes only when essential is 0, and fails with the
            // entry's desc.
            LPCValue clue = LPCValueFactory.CreateMapping();
            LPCValue patterns = rule.Query("patterns");
            if (patterns == null || !patterns.IsArray || patterns.AsArray.Count == 0)
                return true;
            if (property == null)
            {
                if (rule.Query("essential", 1) == 0)
                    return true;
                clue.AsMapping["desc"] = rule.Query("desc");
                return clue;
            }
            // Patterns run in order and the first failure stops the check, so later patterns are
            // not reported.
            foreach (LPCValue item in patterns.AsArray.Values)
            {
                // A two-element pattern is a script call. Only a string result fails, and that
                // string becomes the hint; any other result lets the next pattern run.
                if (item.AsArray.Count == 2)
                {
                    //自定义函数
                    object checkResult = ScriptM.Invoke(
                        item.AsArray[0].AsInt,
                        item.AsArray[1],
                        property
                    );
                    if (checkResult is string)
                    {
                        clue.AsMapping["property"] = LPCValueFactory.Create(property.GetRid());
                        clue.AsMapping["hint"] = LPCValueFactory.Create(checkResult as string);
                        return clue;
                    }
                }
                else//标准方式
                {
                    // A standard pattern is [field, operator, value, desc]: the object's field is
                    // read and compared with value.
                    LPCValue domain = property.Query(item.AsArray[0].AsString);
                    LPCValue cond = item.AsArray[2];
                    bool check = false;
                    switch (item.AsArray[1].AsInt)
                    {
                        //参见LPC.md常量表                            
                        case COND_GE:
                            // The ordered operators need both sides to be ints. GE and LE are
                            // written as the negation of the opposite strict test, so 10 against
                            // 10 passes GE and LE but fails G and L.
                            check = domain != null && cond != null &&
                                    domain.IsInt && cond.IsInt &&
                                    !(domain.AsInt < cond.AsInt);
                            break;
                        case COND_LE:
                            check = domain != null && cond != null &&
                                    domain.IsInt && cond.IsInt &&
                                    !(domain.AsInt > cond.AsInt);
                            break;
                        case COND_G:
                            check = domain != null && cond != null &&
                                    domain.IsInt && cond.IsInt &&
                                    (domain.AsInt > cond.AsInt);
                            break;
                        case COND_L:
                            check = domain != null && cond != null &&
                                    domain.IsInt && cond.IsInt &&
                                    (domain.AsInt < cond.AsInt);
                            break;
                        // Equality uses LPCValue.Equals, so it is not limited to ints, and a
                        // missing field fails both E and NE.
                        case COND_E:
                            check = domain != null && cond != null &&
                                    domain.Equals(cond);
                            break;
                        case COND_NE:
                            check = domain != null && cond != null &&
                                    !domain.Equals(cond);
                            break;
                        // An unknown operator leaves check false, so the pattern fails.
                        default:
                            break;
                    }
                    if (!check)
                    {
                        // The failure clue records the object's rid and the pattern's desc, field,
                        // operator and expected value.
                        clue.AsMapping["property"] = LPCValueFactory.Create(property.GetRid());
                        clue.AsMapping["desc"] = item.AsArray[3];
                        clue.AsMapping["field"] = item.AsArray[0];
                        clue.AsMapping["oper"] = item.AsArray[1];
                        clue.AsMapping["value"] = cond;
                        return clue;
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
