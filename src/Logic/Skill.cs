/*
 * Reads and writes the owner's skills, stored under "skills" as a mapping from skill id to either
 * an int level or a mapping with a "level" entry. Set also keeps a "skills_info" array of the same
 * info values, one per skill id, alongside that mapping. GetAllSkills merges in skills granted by
 * purple equipment improvements. GetFixedSkill passes the stored level through the SKILL_LEVEL_FIX
 * formula.
 */
using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 技能模块
    /// </summary>
    public class Skill
    {
        private Property owner;

        public Skill(Property property)
        {
            owner = property;
            // Replaces any existing "skills" value with an empty mapping when the module is
            // created.
            owner.dbase.Set("skills", LPCValueFactory.CreateMapping());
        }

        public void Destroy()
        {
        }

        /// <summary>
        /// 取得所有的技能，装备附加的技能也一并提取出来
        /// </summary>
        /// <returns></returns>
        public LPCMapping GetAllSkills()
        {
            if (owner == null || owner.Query("skills") == null)
                return LPCValueFactory.CreateMapping().AsMapping;

            // Works on a duplicate so that the equipment skills added below do not end up in the
            // stored "skills" mapping.
            LPCMapping skills = LPCValueFactory.Duplicate(owner.Query("skills")).AsMapping;
            LPCValue lpcImprove = owner.Query("improvement/purple_equip_skill");
            if ((lpcImprove != null) && lpcImprove.IsMapping)
            {
                foreach (LPCValue v in lpcImprove.AsMapping.Values)
                {
                    // Each improvement value must be a mapping with an int "skill_id", and the
                    // whole value is stored under that id.
                    skills.Add(v.AsMapping["skill_id"].AsInt, v);
                }
            }

            return skills;
        }

        public int GetSkill(int skillID)
        {
            LPCValue skills = owner.Query("skills");
            // Unlike Delete and Set, this has no null check. It relies on the mapping that the
            // constructor stores.
            if (skills.IsMapping &&
                skills.AsMapping.ContainsKey(skillID))
            {
                if (skills.AsMapping[skillID].IsInt)
                {
                    return skills.AsMapping[skillID].AsInt;
                }
                else if (skills.AsMapping[skillID].IsMapping)
                {
                    return skills.AsMapping[skillID].AsMapping["level"].AsInt;
                }
                else
                {
                    return 0;
                }
            }
            return 0;
        }

        public void Delete(int skillID)
        {
            LPCValue skills = owner.Query("skills");
            if (skills == null || skills.IsMapping == false || skills.AsMapping.ContainsKey(skillID) == false)
                return;

            skills.AsMapping.Remove(skillID);
            owner.dbase.Set("skills", skills);
        }

        public void Set(int skillID, LPCValue info)
        {
            LPCValue skills = owner.Query("skills");
            if (skills == null || skills.IsMapping == false)
                skills = LPCValueFactory.CreateMapping();
            skills.AsMapping[skillID] = info;

            bool found = false;
            LPCValue allSkillInfo = owner.Query("skills_info");
            if (allSkillInfo == null)
            {
                allSkillInfo = LPCValueFactory.CreateArray();
            }
            // Loops over a copied list so that an entry can be replaced in the array during the
            // loop. Only the first entry with a matching skill_id is replaced; if none matches,
            // info is appended.
            foreach (LPCValue skill in new List<LPCValue>(allSkillInfo.AsArray.Values))
            {
                if (skill.AsMapping["skill_id"].Equals(skillID))
                {
                    allSkillInfo.AsArray[allSkillInfo.AsArray.IndexOf(skill)] = info;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                allSkillInfo.AsArray.Add(info);
            }

            owner.dbase.Set("skills", skills);
            owner.dbase.Set("skills_info", allSkillInfo);
        }

        public int GetFixedSkill(int skillId)
        {
            int skillLv = GetSkill(skillId);
            // Levels below 1 return 0 without running the formula.
            if (skillLv < 1)
                return 0;

            int fixed_level = ScriptM.Formula<int>("SKILL_LEVEL_FIX", owner, skillId, skillLv);
            return fixed_level;
        }

        public int GetSpecialSkill(int skillId)
        {
            LPCValue lpcSpecial = owner.Query("special");
            if (lpcSpecial == null || lpcSpecial.IsMapping == false)
                return 0;

            if (lpcSpecial.AsMapping.ContainsKey(skillId) == false)
                return 0;

            return lpcSpecial.AsMapping[skillId].AsInt;
        }
    }
}
