/*
 * Reads the current user's talent and talent-skill progress and builds display text for it from
 * the talent, talent_desc and talent_skill config tables. Progress lives in two byte buffers on
 * the user, both indexed by one-based id. talent_tree packs three bytes per talent: the level,
 * then a two-byte experience value. talent_skill holds one byte per skill. Costs, required levels
 * and tier descriptions come from script formulas, and the Desc methods combine these with
 * localized format strings and markup tags into lists of lines.
 */
using System;
using System.Collections.Generic;

using Logic.LPC;
using UnityEngine;

namespace Logic
{
    public class TalentM
    {

        /// <summary>
        /// Keys are the group names. A group's position in this key list, plus one, is used as a
        /// talent_skill id by GetTalentGroupDesc and GetTalentSkillDesc, so the order of entries
        /// matters.
        /// </summary>
        public static Dictionary<string, object> groupNames = GameUtil.NewMapping("human", L.TalentM_1, "animal", L.TalentM_2, "insect", L.TalentM_3, "plant", L.TalentM_4, "undead", L.TalentM_5, "dragon", L.TalentM_6, "deity", L.TalentM_7, "demon", L.TalentM_8);
        public static Dictionary<string, object> groupDesc = GameUtil.NewMapping("human", L.TalentM_9, "animal", L.TalentM_10, "insect", L.TalentM_11, "plant", L.TalentM_12, "undead", L.TalentM_13, "dragon", L.TalentM_14, "deity", L.TalentM_15, "demon", L.TalentM_16);
        /// <summary>
        /// Indexed by talent skill id minus one in GetTalentSkillDesc.
        /// </summary>
        static string[] skillType = { L.TalentM_17, L.TalentM_18, L.TalentM_19, L.TalentM_20, L.TalentM_21, L.TalentM_22, L.TalentM_23, L.TalentM_24 };

        /// <summary>
        /// Returns the raw talent_tree value, which may be null or not a buffer; GetTalentLevel and
        /// GetTalentExp treat either case as 0.
        /// </summary>
        public static LPCValue GetTalentTree()
        {
            return ME.user.Query("talent_tree");
        }

        /// <summary>加速的次数</summary>
        public static int GetTalentFastTimes()
        {
            return ME.user.Query<int>("talent_fast_times");
        }

        /// <summary>天赋加速的宝石消耗</summary>
        public static int GetTalentGemCost()
        {
            // The cost depends on how many speed-ups were already used and on the VIP rank.
            int rankLevel = VipM.GetUserVipRankLevel();
            return ScriptM.Formula<int>("CALC_TALENT_GEM_COST", GetTalentFastTimes(), rankLevel);
        }
        /// <summary>
        /// 获取天赋加点的消耗
        /// </summary>
        public static int GetTalentCost()
        {
            // Counts the talents that have a level or whose dependency is met; a talent with
            // depend_id 0 counts only through its own level. The count feeds
            // UPGRADE_TALENT_COST_CO, so the cost changes as talents unlock.
            int talentCount = 0;
            foreach (IRow data in GameConfig_talent.instance.Values)
            {
                int id = data.Query<int>("id");
                int dependId = data.Query<int>("depend_id");
                int dependLevel = data.Query<int>("depend_level");
                int talentLevel = GetTalentLevel(id);
                if (talentLevel > 0 || (dependId > 0 && GetTalentLevel(dependId) >= dependLevel))
                {
                    talentCount++;
                }
            }
            return ScriptM.Formula<int>("UPGRADE_TALENT_COST_CO", talentCount);
        }

        /// <summary>
        /// 查询天赋是否激活
        /// </summary>
        public static bool IsTalentActivity(int id)
        {
            IRow data = GameConfig_talent.instance.FindByKey("id", id);
            if (data == null)
            {
                return false;
            }
            int dependId = data.Query<int>("depend_id");
            int dependLevel = data.Query<int>("depend_level");
            int talentLevel = GetTalentLevel(id);
            // Unlike GetTalentCost, this test does not require depend_id above 0.
            // GetTalentLevel(0) is 0, so a talent with depend_id 0 is active only with its own
            // level or a depend_level of 0 or less.
            if (talentLevel > 0 || (GetTalentLevel(dependId) >= dependLevel))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 获得天赋类型
        /// </summary>
        public static List<IRow> GetTalentTypeInfo()
        {
            return new List<IRow>(GameConfig_talent_desc.instance.Values);
        }

        /// <summary>
        /// 获取指定类型天赋的信息
        /// </summary>
        public static List<IRow> GetTalentByGroupID(int id)
        {
            // Matches talents by the group string of the talent_desc row with this id.
            string groupName = GetTalentGroupByID(id);
            List<IRow> retValue = new List<IRow>();
            foreach (IRow data in GameConfig_talent.instance.Values)
            {
                if (data.Query<string>("group") == groupName)
                {
                    retValue.Add(data);
                }
            }
            return retValue;
        }
        /// <summary>
        /// Returns the first talent_desc row whose group matches, or null.
        /// </summary>
        public static IRow GetTalentGroupInfo(string groupName)
        {
            foreach (IRow data in GameConfig_talent_desc.instance.Values)
            {
                if (data.Query<string>("group") == groupName)
                {
                    return data;
                }
            }
            return null;
        }

        public static IRow GetTalentInfo(int id)
        {
            return GameConfig_talent.instance.FindByKey("id", id);
        }

        /// <summary>
        /// Goes negative when more speed-ups were used than the current rank allows.
        /// </summary>
        public static int GetTalentRemainTimes()
        {
            return GetTalentGemMaxTimes() - GetTalentFastTimes();
        }

        /// <summary>一共可以使用的天赋加速次数</summary>
        public static int GetTalentGemMaxTimes()
        {
            // Rank steps: below 3 gives 0, 3 to 4 gives 5, 5 to 7 gives 20, 8 to 9 gives 30, and
            // 10 and up gives 50.
            int rankLevel = VipM.GetUserVipRankLevel();
            if (rankLevel < 3)
                return 0;
            if (rankLevel < 5)
                return 5;
            if (rankLevel < 8)
                return 20;
            if (rankLevel < 10)
                return 30;
            return 50;
        }

        /// <summary>
        /// Lines are the group name, completion percent and upgrade cost, then a speed-up line only
        /// when the rank allows speed-ups, then one line per tier from desc_script. A tier shows as
        /// unlocked when its percent is at most the group's completion, so 40 percent unlocks the
        /// tiers from 0 to 40.
        /// </summary>
        public static List<string> GetTalentTypeDesc(int groupID)
        {
            List<string> s = new List<string>();
            string groupName = GameConfig_talent_desc.instance.FindByKey("id", groupID).Query<string>("name");
            string groupFontColor = "[ffc75a]";
            // Only the speed-up line uses this separate tag, which switches once no speed-ups
            // remain.
            if (TalentM.GetTalentRemainTimes() <= 0)
            {
                groupFontColor = "[8e8e8e]";
            }
            s.Add(string.Format(L.TalentM_25, "[ffc75a]", groupName));
            s.Add(string.Format(L.TalentM_26, "[ffc75a]", TalentM.GetTalentTypeComplete(groupID)));
            s.Add(string.Format(L.TalentM_27, "[ffc75a]", TalentM.GetTalentCost()));
            if (TalentM.GetTalentGemMaxTimes() > 0)
            {
                s.Add(string.Format(L.TalentM_28, "[ffc75a]", TalentM.GetTalentGemCost(),
                                    TalentM.GetTalentRemainTimes(), groupFontColor));
            }
            string script = GameConfig_talent_desc.instance.FindByKey("id", groupID).Query<string>("desc_script");
            if (string.IsNullOrEmpty(script))
            {
                return s;
            }
            LPCValue talentProfiency = ScriptM.Formula<LPCValue>(script);
            if (talentProfiency == null || !talentProfiency.IsArray)
            {
                return s;
            }
            int percent = GetTalentTypeComplete(groupID);
            for (int i = 0; i < talentProfiency.AsArray.Count; i++)
            {
                LPCValue item = talentProfiency.AsArray[i];
                int percentRequired = item.AsMapping["percent"].AsInt;
                string desc = item.AsMapping["content"].AsString;
                if (percentRequired <= percent)
                {
                    s.Add(string.Format(L.TalentM_29, "[ffc75a]", desc));
                }
                else
                {
                    s.Add(string.Format(L.TalentM_30, "[8e8e8e]", percentRequired, desc));
                }
            }
            return s;
        }

        public static string GetTalentGroupByID(int id)
        {
            return GameConfig_talent_desc.instance.FindByKey("id", id).Query<string>("group");
        }

        /// <summary>
        /// Completion is the sum of levels over the sum of max_level, in whole percent by integer
        /// division: levels totalling 7 out of a possible 20 give 35.
        /// </summary>
        public static int GetTalentTypeComplete(int groupID)
        {

            int levelSum = 0;
            int maxNum = 0;
            List<IRow> talents = GetTalentByGroupID(groupID);
            foreach (IRow data in talents)
            {
                levelSum += GetTalentLevel(data.Query<int>("id"));
                maxNum += data.Query<int>("max_level");

            }
            return levelSum * 100 / maxNum;
        }
        public static int GetTalentLevel(int id)
        {
            LPCValue skillBuffer = GetTalentTree();
            // Byte 3*(id-1) holds the level, so id 2 reads byte 3. Id 0, and ids whose three bytes
            // run past the end of the buffer, give 0.
            if (skillBuffer == null || !skillBuffer.IsBuffer || id * 3 > skillBuffer.AsBuffer.Length || id == 0)
            {
                return 0;
            }
            byte ret = skillBuffer.AsBuffer[(id - 1) * 3];
            return ret;
        }

        public static int GetTalentExp(int id)
        {
            LPCValue skillBuffer = GetTalentTree();
            if (skillBuffer == null || !skillBuffer.IsBuffer || id * 3 > skillBuffer.AsBuffer.Length)
            {
                return 0;
            }
            // Experience is the two bytes after the level, high byte first, times 100: bytes 1 and
            // 44 give 300, returned as 30000.
            return (((int)(skillBuffer.AsBuffer[(id - 1) * 3 + 1]) << 8) + (int)(skillBuffer.AsBuffer[(id - 1) * 3 + 2])) * 100;
        }

        public static List<string> GetTalentGroupDesc(string groupName)
        {
            // Lowercasing lets callers pass any case; the groupNames and groupDesc indexers throw
            // when the lowercase key is absent.
            groupName = groupName.ToLower();
            List<string> s = new List<string>();
            s.Add(string.Format(L.TalentM_31, "[46bfb8]", groupNames[groupName].ToString()));
            s.Add(string.Format(L.TalentM_32, "[d9d9d9]", groupDesc[groupName].ToString()));
            List<string> list = new List<string>(groupNames.Keys);
            int index = list.IndexOf(groupName);
            // The group's zero-based position plus one selects both the talent_skill row and the
            // skill level. In the skill's formula text, the group-name phrase built from
            // L.TalentM_33 is replaced with L.TalentM_34.
            if (index >= 0)
            {
                IRow row = GameConfig_talent_skill.instance.FindByKey("id", index + 1);
                if (row == null)
                {
                    return s;
                }
                int level = TalentM.GetTalentSkillLevel(index + 1);
                string script = row.Query<string>("desc_script");
                if (script != string.Empty)
                {
                    s.Add("[46bfb8]" + ScriptM.Formula<string>(script, level).Replace(
                          string.Format(L.TalentM_33, groupNames[groupName].ToString()), L.TalentM_34));
                }
            }
            return s;
        }

        /// <summary>
        /// 获取天赋类型对应的typeid
        /// </summary>
        public static int GetTypeID(string groupName)
        {
            // The position is zero-based, and an unknown name throws at the groupNames lookup
            // before IndexOf runs.
            groupName = groupName.ToLower();
            List<string> s = new List<string>();
            s.Add(string.Format(L.TalentM_31, "[46bfb8]", groupNames[groupName].ToString()));
            s.Add(string.Format(L.TalentM_32, "[d9d9d9]", groupDesc[groupName].ToString()));
            List<string> list = new List<string>(groupNames.Keys);
            int index = list.IndexOf(groupName);

            return index;
        }

        /// <summary>
        /// 返回天赋id所在的描述串的当前等级属性值（为LPCValue格式）
        /// </summary>
        private static LPCValue GetTalentProp(int id)
        {
            //<--- 获取天赋原始信息 --->
            IRow data = GetTalentInfo(id);
            if (data == null)
            {
                return null;
            }
            //<--- 返回属性描述串技能公式执行后的结果 --->
            string talentProperty = data.Query<string>("desc_script");
            if (string.IsNullOrEmpty(talentProperty))
            {
                return null;
            }
            // The formula receives the talent's current level and the user's level.
            return ScriptM.Formula<LPCValue>(talentProperty, GetTalentLevel(id), ME.user.QueryAttrib("level"));
        }

        /// <summary>
        /// GetTalentDesc shows this value as the experience target beside the talent's current
        /// experience.
        /// </summary>
        private static int GetTalentLevelUpExp(int level)
        {
            return ScriptM.Formula<int>("CALC_TALENT_UPGRADE_REQUEST", level);
        }
        #region
        public static List<IRow> GetTalentsData()
        {
            return new List<IRow>(GameConfig_talent.instance.Values);
        }

        public static List<IRow> GetTalentSkillData()
        {
            return new List<IRow>(GameConfig_talent_skill.instance.Values);
        }

        /// <summary>
        /// Builds the talent's lines: the name, with the unmet dependency when the talent is
        /// inactive; the level out of max; experience toward the next level, or a max-level line;
        /// and, for active talents only, cost, speed-ups and one line per desc_script tier. A tier
        /// unlocks when the talent's level reaches its level value, so level 3 unlocks the tiers at
        /// 1 to 3.
        /// </summary>
        public static List<string> GetTalentDesc(int id)
        {
            List<string> s = new List<string>();
            IRow data = GetTalentInfo(id);
            if (data == null)
            {
                return s;
            }
            string name = data.Query<string>("name");
            int level = GetTalentLevel(id);
            int maxLevel = data.Query<int>("max_level");
            string talentFontColor = "[ffc75a]";
            if (!IsTalentActivity(id))
            {
                //未激活天赋
                talentFontColor = "[8e8e8e]";
            }
            // This branch keys off the tag string chosen above, so the two tag strings must stay
            // in step.
            if (talentFontColor == "[ffc75a]")
            {
                s.Add(string.Format("{0}{1}", talentFontColor, name));
            }
            else
            {
                //天赋未达激活天赋条件时天赋描述
                int dependId = data.Query<int>("depend_id");
                int dependLevel = data.Query<int>("depend_level");
                // An inactive talent whose dependency check does not apply, such as one with
                // depend_id 0 and depend_level above 0, falls through to the plain name line.
                if (dependId > 0 && GetTalentLevel(dependId) < dependLevel)
                {
                    IRow talentInfo = GetTalentInfo(dependId);
                    s.Add(string.Format(L.TalentM_35, talentFontColor, name,
                                          talentInfo.Query<string>("name"),
                                          data.Query<int>("depend_level")));
                }
                else
                {
                    s.Add(string.Format("{0}{1}", talentFontColor, name));
                }
            }
            s.Add(string.Format(L.TalentM_36, talentFontColor, level, maxLevel));

            if (level < maxLevel)
            {
                s.Add(string.Format(L.TalentM_37, talentFontColor, TalentM.GetTalentExp(id),
                                    TalentM.GetTalentLevelUpExp(level)));
            }
            else
            {
                s.Add(string.Format(L.TalentM_38, talentFontColor));
            }

            if (IsTalentActivity(id))
            {
                s.Add(string.Format(L.TalentM_39, "[ffc75a]", TalentM.GetTalentCost()));
                if (TalentM.GetTalentGemMaxTimes() > 0)
                {
                    s.Add(string.Format(L.TalentM_40, "[ffc75a]", TalentM.GetTalentGemCost(),
                                        "[8e8e8e]", TalentM.GetTalentRemainTimes()));
                }
                string script = data.Query<string>("desc_script");
                if (string.IsNullOrEmpty(script))
                {
                    return s;
                }
                LPCValue talentProfiency = ScriptM.Formula<LPCValue>(script, GetTalentLevel(id), ME.user.QueryAttrib("level"));
                if (talentProfiency == null || !talentProfiency.IsArray)
                {
                    return s;
                }
                for (int i = 0; i < talentProfiency.AsArray.Count; i++)
                {
                    int tierLevel = talentProfiency.AsArray[i].AsMapping["level"].AsInt;
                    string desc = talentProfiency.AsArray[i].AsMapping["content"].AsString;
                    string title = talentProfiency.AsArray[i].AsMapping["title"].AsString;
                    if (level >= tierLevel)
                    {
                        s.Add(string.Format(L.TalentM_41, "[ffc75a]", title, desc));
                    }
                    else
                    {
                        s.Add(string.Format(L.TalentM_42, "[8e8e8e]", tierLevel, desc));
                    }
                }
            }
            return s;
        }
        #endregion

        #region
        /// <summary>
        /// Builds the talent skill's lines: a title chosen by level, the current-level formula
        /// text, and, when below max, the next-level text. The requirement for level+1 is compared
        /// with the user's level attribute, so a skill whose next level needs a higher user level
        /// shows that requirement in its title.
        /// </summary>
        public static List<string> GetTalentSkillDesc(int id)
        {
            List<string> retList = new List<string>();
            IRow data = GameConfig_talent_skill.instance.FindByKey("id", id);
            if (data == null)
            {
                return retList;
            }
            string groupName = string.Empty;
            List<string> list = new List<string>(groupNames.Keys);
            // Skill ids map to groupNames by position, so ids beyond the group count get no group
            // name and use the title without it.
            if (id <= list.Count)
            {
                groupName = groupNames[list[id - 1]].ToString();
            }
            string name = data.Query<string>("name");
            int level = TalentM.GetTalentSkillLevel(id);
            if (level == 0)
            {
                if (level != TalentM.GetSkillMaxLevel(id) && TalentM.GetTalentSkillRequireLevel(level + 1) > ME.user.QueryAttrib("level"))
                {
                    retList.Add(string.Format(L.TalentM_43, "[8e8e8e]", name,
                                              TalentM.GetTalentSkillRequireLevel(level + 1)));
                }
                else if (string.IsNullOrEmpty(groupName))
                {
                    retList.Add(string.Format(L.TalentM_44, "[8e8e8e]", name));
                }
                else
                {
                    retList.Add(string.Format(L.TalentM_45, "[8e8e8e]", name, groupName));

                }
            }
            else if (level != TalentM.GetSkillMaxLevel(id) && TalentM.GetTalentSkillRequireLevel(level + 1) > ME.user.QueryAttrib("level"))
            {
                retList.Add(string.Format(L.TalentM_46, "[ffc75a]", name,
                                          level, TalentM.GetTalentSkillRequireLevel(level + 1)));
            }
            else
            {
                retList.Add(string.Format(L.TalentM_47, "[ffc75a]", name, level));
            }
            string script = data.Query<string>("desc_script");
            if (script != string.Empty)
            {
                retList.Add("[ffc75a]" + ScriptM.Formula<string>(script, level));
            }
            // The next-level preview reuses the same formula at level+1 and replaces a phrase in
            // it. The phrase is built from skillType for lower ids and from the L.TalentM_50 text
            // otherwise.
            if (level != TalentM.GetSkillMaxLevel(id))
            {
                if (id < skillType.Length)
                {
                    retList.Add("[8e8e8e]" + ScriptM.Formula<string>(script, level + 1).Replace(
                               string.Format(L.TalentM_48, skillType[id - 1]),
                               L.TalentM_49));
                }
                else
                {
                    retList.Add("[8e8e8e]" + ScriptM.Formula<string>(script, level + 1).Replace(
                                L.TalentM_50,
                                L.TalentM_51));
                }
            }
            return retList;
        }

        /// <summary>
        /// Returns the user level needed for a given skill level; callers pass level+1 and compare
        /// the result with the user's level attribute.
        /// </summary>
        public static int GetTalentSkillRequireLevel(int level)
        {
            return ScriptM.Formula<int>("CALC_TALENT_SKILL_MAX_LEVEL", level);
        }

        /// <summary>
        /// Gives 0 for an unknown id; GetTalentSkillDesc compares skill levels against this value.
        /// </summary>
        public static int GetSkillMaxLevel(int id)
        {
            IRow row = GameConfig_talent_skill.instance.FindByKey("id", id);
            if (row == null)
            {
                return 0;
            }
            return row.Query<int>("max_level");
        }

        public static string GetSkillName(int id)
        {
            IRow row = GameConfig_talent_skill.instance.FindByKey("id", id);
            if (row == null)
            {
                return string.Empty;
            }
            return row.Query<string>("name");

        }

        /// <summary>
        /// One byte per skill, with skillID 1 at byte 0. Non-positive ids, or ids past the end of
        /// the buffer, give 0.
        /// </summary>
        public static int GetTalentSkillLevel(int skillID)
        {
            LPCValue skillBuffer = ME.user.Query("talent_skill");
            if (skillID <= 0 || skillBuffer == null || !skillBuffer.IsBuffer || skillID > skillBuffer.AsBuffer.Length)
            {
                return 0;
            }
            return skillBuffer.AsBuffer[skillID - 1];


        }

        /// <summary>
        /// Remaining points are the granted total minus the level of every configured skill: 10
        /// granted with levels 2 and 3 leaves 5.
        /// </summary>
        public static int GetTalentSkillPoint()
        {
            int retValue = ME.user.QueryAttrib("talent_skill_point");
            foreach (IRow data in GameConfig_talent_skill.instance.Values)
            {
                int id = data.Query<int>("id");
                retValue -= GetTalentSkillLevel(id);
            }
            return retValue;
        }
        #endregion


    }

}
