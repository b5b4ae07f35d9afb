/*
 * Reads pet data through Property and skill queries, config tables and script formulas to answer
 * UI questions about pets: skill-bar layout, allowed equipment, upgrade cost, formation
 * membership, evaluation eligibility and recommendation text. GetPetSkills builds the skill bar:
 * it orders the pet's skills, puts the talent first and pads the list to ten slots using the
 * open-slot count from GetPetSkillCount. GetPetSkillPosInfo then turns that list into entries
 * keyed by position. Formation queries read the user's "formation" array, and IsFighter and
 * ExisitEvaluateable rebuild that list on each call. Evaluateable compares a cost with the user's
 * "oracle_friendly" attribute, then checks the thresholds of the next evaluation rank from config.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;
using UnityEngine;

namespace Logic
{
    /// <summary>
    /// PetM utility functions. You should call this class with PetM.method(...).
    /// </summary>
    public class PetM
    {
        #region const
        //pet skill start pos (except attack and protect)
        public static readonly int petStartPos = 3 + 15;
        //max skill num
        public static readonly int maxSkillCount = 10;
        //max active skill num
        public static readonly int maxActiveSkillConnt = 5;
        //max passive skill num
        public static readonly int maxPassiveSkillCount = 10;
        //max daily gift num
        public static readonly int maxDailyGiftTimes = 5;
        //最大评价等级
        public static readonly int maxPetEvaluateLv = 10;
        #endregion

        /**
         * @brief 根据宠物颜色获取技能栏技能数量
         * @param color 宠物颜色
         * @return 技能栏可镶嵌的技能数量
         */
        public static int GetPetSkillCount(int color)
        {
            // The count is how many of the ten skill-bar slots GetPetSkills fills with 0 (open)
            // before it pads the rest with -1 (closed). For example, 194 gives 8 open slots and 2
            // closed ones. Any value not listed, including 0, falls to the 3-slot default.
            switch (color)
            {
                case 193://绿
                    return 6;
                case 194://蓝
                    return 8;
                case 195://金
                    return 10;
                default://灰白
                    return 3;
            }
        }

        /**
      * @brief 获取宠物类型
      * @param color 宠物颜色枚举值
      * @return 宠物类型文本
      */
        public static string GetPetTypeByColor(int color)
        {
            // Uses the same color values as GetPetSkillCount, so a pet's type label and its
            // open-slot count always come from matching cases. Any other value gets the fallback
            // text.
            switch (color)
            {
                case 193://绿
                    return L.PetM_1;
                case 194://蓝
                    return L.PetM_2;
                case 195://金
                    return L.PetM_3;
                default://灰白
                    return L.PetM_4;
            }
        }

        /**
         * @brief 获取宠物技能栏各位置技能
         * @param pet 宠物对象指针
         * @return 各位置技能
         */
        public static Dictionary<int, Dictionary<string, string>> GetPetSkillPosInfo(Char pet)
        {
            // Keyed by skill-bar position, starting at petStartPos (18) for the first entry of
            // GetPetSkills, so a ten-entry list covers positions 18 through 27.
            Dictionary<int, Dictionary<string, string>> pos_info = new Dictionary<int, Dictionary<string, string>>();
            // A null pet returns null here, while GetPetSkills would return an empty list for
            // null.
            if (pet == null)
                return null;
            List<int> skill_list = GetPetSkills(pet);
            for (int i = 0; i < skill_list.Count; ++i)
            {
                Dictionary<string, string> skill_info = new Dictionary<string, string>();
                int pos = petStartPos + i;
                string arrow = string.Empty;
                string skill_id = string.Empty;
                // Closed slots (-1) get an empty skill_id, open slots keep "0", and real skills
                // keep their id as text. "arrow" is always empty.
                if (skill_list[i] >= 0)
                    skill_id = skill_list[i].ToString();
                skill_info.Add("skill_id", skill_id);
                skill_info.Add("arrow", arrow);
                pos_info.Add(pos, skill_info);
            }
            return pos_info;
        }

        /**
         * @brief 获取宠物装备栏允许装备的装备类型
         * @param classId 宠物class
         * @return 装备栏允许装备的装备类型ID
         */
        public static List<int> GetPetEquip(int classId)
        {
            List<int> permit = new List<int>();
            // Config row keyed by class_id. Its "equip_type" text restores to an LPC array of
            // equipment type ids.
            IRow row = GameConfig_pet_equip_type.instance.FindByKey("class_id", classId);
            if (row != null)
            {
                LPCValue equip_type = LPCRestoreString.RestoreFromString(row.Query<string>("equip_type"));
                // Elements that are not ints are skipped, and a class with no row yields an empty
                // list.
                if (equip_type.IsArray)
                {
                    foreach (LPCValue type in equip_type.AsArray.Values)
                    {
                        if (type.IsInt)
                            permit.Add(type.AsInt);
                    }
                }
            }
            return permit;
        }

        /**
         * @brief 获取宠物装备栏允许装备的装备类型
         * @param pet 宠物对象指针
         * @return 装备栏允许装备的装备类型ID
         */
        public static List<int> GetPetEquip(Property pet)
        {
            // Walks the same table as the class-id overload, but stops once the list reaches the
            // number of positions the CALC_PET_EQUIP_POS_NUM formula gives for this pet. For
            // example, a formula result of 2 with four configured types returns only the first
            // two, in config order.
            int classId = pet.GetClassID();
            List<int> permit = new List<int>();
            IRow row = GameConfig_pet_equip_type.instance.FindByKey("class_id", classId);
            //calc equip num
            int maxEquipCount = ScriptM.Formula<int>("CALC_PET_EQUIP_POS_NUM", new object[] { pet });
            if (row != null)
            {
                LPCValue equip_type = LPCRestoreString.RestoreFromString(row.Query<string>("equip_type"));
                if (equip_type.IsArray)
                {
                    foreach (LPCValue type in equip_type.AsArray.Values)
                    {
                        if (type.IsInt)
                        {
                            permit.Add(type.AsInt);
                            // Checked only after an add, so a maxEquipCount of 0 or below never matches and
                            // the full list is returned.
                            if (permit.Count == maxEquipCount) break;
                        }
                    }
                }
            }
            return permit;
        }

        /**
         * @brief 计算宠物升级改造所需武魂币
         * @param pet 宠物对象指针
         * @param upgradeType 改造方式
         * @return 升级改造的消耗
         */
        public static int CalcUpgradeCost(Property pet, int upgradeType)
        {
            int petLevel = pet.Query<int>("level");
            // Integer division truncates toward zero, so every level below 30 yields a multiplier
            // of 1. For example, level 5 gives -5/10 = 0, which is raised to 1, while level 35
            // gives 25/10 = 2.
            int bindTime = Math.Max((petLevel - 10) / 10, 1); //base num is 1
            // The value before GameUtil.Fxn is 500 * bindTime^1.5 + 410. bindTime 1 gives 910,
            // bindTime 2 gives about 1824.2, and bindTime 4 gives 4410.
            int cost = (int)GameUtil.Fxn((500f * (float)Math.Pow((float)bindTime, 1.5f) + 410), 1f);
            return cost;
        }

        /**
         * @brief 宠物获取天赋技能ID
         */
        public static int GetTalent(Property pet)
        {
            // Reads the same "stunt" attribute that GetPetSkills places at the front of the skill
            // bar. GetPetSkills treats 0 as no talent.
            return pet.Query<int>("stunt");
        }

        ///<summary>
        ///获取宠物主动技能id列表
        ///</summary>
        public static List<int> GetActiveSkill(Property pet)
        {
            List<int> skillL = new List<int>();
            if (pet == null)
                return skillL;

            // Splits the pet's skill map with SkillM.IsActiveSkill. GetPassiveSkill takes the
            // complement, so the two lists together hold every learned skill id exactly once.
            LPCMapping skillD = pet.skill.GetAllSkills();
            foreach (int skillId in skillD.Keys)
            {
                if (SkillM.IsActiveSkill(skillId))
                    skillL.Add(skillId);
            }
            return skillL;
        }

        ///<summary>
        ///获取宠物被动技能id列表
        ///</summary>
        public static List<int> GetPassiveSkill(Property pet)
        {
            List<int> skillL = new List<int>();
            if (pet == null)
                return skillL;

            // Complement of GetActiveSkill: keeps every skill id that SkillM.IsActiveSkill
            // rejects, in the mapping's key order.
            LPCMapping skillD = pet.skill.GetAllSkills();
            foreach (int skillId in skillD.Keys)
            {
                if (!SkillM.IsActiveSkill(skillId))
                    skillL.Add(skillId);
            }
            return skillL;
        }


        /**
         * @brief 获取宠物的技能栏技能
         * @param pet 宠物对象
         * @return 根据技能栏位置排序后的技能
         */
        public static List<int> GetPetSkills(Property pet)
        {
            List<int> skills = new List<int>();
            if (pet == null)
                return skills;
            LPCMapping mySkill = pet.skill.GetAllSkills();
            foreach (int skill in mySkill.Keys)
            {
                skills.Add(skill);
            }
            // Sort order is skills flagged by SkillM.IsSpecialSkill first, then active skills,
            // then passive ones, each group by ascending id. Two special skills fall through to
            // the active/passive and id comparisons. For example, passive 301, active 120 and
            // special 500 sort as 500, 120, 301.
            skills.Sort((x, y) =>
            {
                //群攻技在前
                if (SkillM.IsSpecialSkill(x) && !SkillM.IsSpecialSkill(y))
                    return -1;
                if (SkillM.IsSpecialSkill(y) && !SkillM.IsSpecialSkill(x))
                    return 1;
                if (SkillM.IsActiveSkill(x) && !SkillM.IsActiveSkill(y))
                {
                   return -1;
                }
                else if (!SkillM.IsActiveSkill(x) && SkillM.IsActiveSkill(y))
                {
                    return 1;
                }
                else
                {
                    if (x > y)
                        return 1;
                    else if (x < y)
                        return -1;
                    else
                        return 0;
                }
            });
            // The talent is inserted after sorting, so it always holds the first slot and is never
            // reordered among the other skills.
            int talent = pet.Query<int>("stunt");
            if (talent != 0)
                skills.Insert(0, talent);
            int count = GetPetSkillCount(pet.Query<int>("color"));
            // Pads to maxSkillCount (10): positions below the color's slot count get 0 and the
            // rest get -1. For example, color 193 (6 slots) with a talent and three skills has 4
            // entries; it gains two 0s to reach 6, then four -1s. A list that already holds ten or
            // more entries comes back unpadded.
            while (skills.Count < maxSkillCount)
            {
                if (skills.Count < count)
                    skills.Add(0);
                else
                    skills.Add(-1);
            }
            return skills;
        }

        /**
         * @brief 宠物技能改造
         * @param pet1 要被镶嵌的宠物
         * @param pet2 被吃掉的宠物
         * @return 可改造的技能
         */
        public static int[] UpgradeSkills(Property pet1, Property pet2)
        {
            //pet1
            Dictionary<string, bool> need_attrib = new Dictionary<string, bool>();
            // The first pass collects each distinct non-empty "need_attrib" value among the
            // receiving pet's skills, using the dictionary as a set.
            LPCMapping skills1 = pet1.skill.GetAllSkills();
            foreach (int skill_id in skills1.Keys)
            {
                Dbase skill_info = SkillM.GetSkillInfo(skill_id);
                string cmd = skill_info.Query("need_attrib", string.Empty);
                if (cmd.Length == 0)
                    continue;
                if (need_attrib.ContainsKey(cmd))
                    continue;
                need_attrib[cmd] = true;
            }

            List<int> can_evolution_skills = new List<int>();
            LPCMapping skills2 = pet2.skill.GetAllSkills();
            // The second pass filters the consumed pet's skills. The attribute check applies only
            // when pet1 has two or more distinct requirements. With zero or one, any pet2 skill
            // below rank 9 passes, even one whose requirement pet1 lacks.
            foreach (int skill_id in skills2.Keys)
            {
                Dbase skill_info = SkillM.GetSkillInfo(skill_id);
                if (skill_info.Query("rank", 0) == 9)//等级9的技能不能被吃掉
                    continue;
                string cmd = skill_info.Query("need_attrib", string.Empty);
                if (cmd.Length != 0)
                {
                    //不满足属性要求
                    if (need_attrib.Count >= 2 && !need_attrib.ContainsKey(cmd))
                        continue;
                }
                can_evolution_skills.Add(skill_id);
            }

            List<int> suit_skills = new List<int>();
            // The final filter keeps only skills where pet2's GetSkill value is higher than
            // pet1's, so equal values are dropped. For example, pet1 at 2 and pet2 at 3 keeps the
            // skill, while 3 and 3 drops it.
            foreach (int skill_id in can_evolution_skills)
            {
                if (pet1.GetSkill(skill_id) >= pet2.GetSkill(skill_id))//要吃的技能等级比要被吃的技能等级低
                    continue;
                suit_skills.Add(skill_id);
            }

            return suit_skills.ToArray();
        }

        /**
         * @brief 得到进行中的宠物rid
         */
        public static List<string> GetPetsRid()
        {
            List<string> pets = new List<string>();
            // Walks every slot of the pet page in the user's baggage in slot order and skips empty
            // slots. The result holds only rids of pets actually present.
            int petPageId = AliasM.GetInt("POS_PET_GROUP");
            int count = ME.user.baggage.GetPageSize(petPageId);
            if (count == 0)//no pets in bagage
                return pets;
            for (int i = 0; i < count; ++i)
            {
                string pos = GameUtil.MakePos(petPageId, i);
                Property pet = ME.user.baggage.GetCarryByPos(pos);
                if (pet == null)//if one pet miss
                    continue;
                pets.Add(pet.GetRid());
            }
            return pets;
        }

        /**
         * @brief 获取阵型栏位信息
         * @return 阵型栏宠物Rid
         * @remark
         *  此函数获取的只是宠物Rid, 仅用于系统上显示
         */
        public static List<string> GetFightPets()
        {
            List<string> fighters = new List<string>();
            // Each formation entry is a rid. Entries that no longer resolve through
            // Rid.FindObjectByRid become empty strings, so list indexes stay aligned with
            // formation slots.
            LPCValue formation = ME.user.dbase.Query("formation");
            if (formation == null)//如果阵型栏没有初始化
                return fighters;
            // Go out formation
            foreach (LPCValue pos in formation.AsArray.Values)
            {
                if (Rid.FindObjectByRid(pos.AsString) != null)
                    fighters.Add(pos.AsString);
                else
                    fighters.Add(string.Empty);
            }

            // Pads with empty strings up to GetMaxFighters (8). A formation longer than that keeps
            // its full length.
            int maxFighters = GetMaxFighters();
            while (fighters.Count < maxFighters)
            {
                fighters.Add(string.Empty);
            }

            return fighters;
        }

        public static bool IsFighter(string rid)
        {
            // Rebuilds the formation list on every call. An empty rid matches any empty slot and
            // returns true.
            return GetFightPets().Contains(rid);
        }

        /**
         * @brief 得到可进阵型的最大数量
         * @return 最大进阵型的数量
         */
        public static int GetMaxFighters()
        {
            // Fixed cap that GetFightPets pads up to.
            return 8;
        }
        /**
         * @brief 计算宠物的战斗力
         * @param pet 宠物对象指针
         * @remark
		 *  战斗力 = (属性 + 技能) + 成长值
         */
        public static int CalcPetFightValue(Property pet)
        {
            // Both formulas receive the same pet, and the result is their plain integer sum.
            return ScriptM.Formula<int>("CALC_PET_FIGHT_VALUE", new object[] { pet }) +
                ScriptM.Formula<int>("CALC_PET_GROWTH_FIGHT_VALUE", new object[] { pet });
        }

        /**
         * @brief 获取宠物评价的明雷技能数
         * @param pet 评价的宠物
         * @return 宠物评价的明雷技能数
         */
        public static int GetPetActivitySkillCount(Property pet)
        {
            return ScriptM.Formula<int>("CALC_PET_ACTIVITY_SKILL_COUNT", new object[] { pet });
        }

        /**
         * @brief 获取宠物评价的暗雷技能数
         * @param pet 评价的宠物
         * @return 宠物评价的暗雷技能数
         */
        public static int GetPetPassiveSkillCount(Property pet)
        {
            return ScriptM.Formula<int>("CALC_PET_PASSIVE_SKILL_COUNT", new object[] { pet });
        }

        public static string GetStarNum(int evaluateLv)
        {
            string stars = string.Empty;
            // The string length equals the row count of the pet_evaluate table, and the first
            // evaluateLv characters are filled. For example, 10 rows and level 3 give three ★
            // followed by seven ☆. Zero or negative levels give all ☆, and levels above the row
            // count give all ★.
            for (int i = 0; i < GameConfig_pet_evaluate.instance.Count; i++)
            {
                if (i < evaluateLv)
                    stars += '★';
                else
                    stars += '☆';
            }
            return stars;
        }

        /// <summary>
        /// 根据推荐级别，返回几颗星
        /// </summary>
        /// <param name="recommendLv"></param>
        /// <returns></returns>
        public static string GetRecommendStar(int recommendLv)
        {
            string stars = string.Empty;
            // Adds one ★ per level, so zero or a negative value gives an empty string.
            for(int i=0;i<recommendLv;i++)
            {
                stars += '★';
            }
            return stars;
        }

        public static int GetPetRecommend(int classID)
        {
            // Linear scan that returns the "recommend" value of the first row whose class_id
            // matches. Returns 0 when the table is absent or no row matches.
            if (GameConfig_ios_pet.instance != null)
            {
                foreach (IRow row in GameConfig_ios_pet.instance.Values)
                {
                    if (row != null && row.Query<int>("class_id") == classID)
                    {
                        return row.Query<int>("recommend");
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// 推荐级别的文本,classID宠物classId
        /// </summary>
        /// <param name="classID"></param>    
        /// <returns></returns>
        public static string GetRecommendDesc(int classID)
        {
            int recommend = GetPetRecommend(classID);
            // Only a positive recommendation level yields text, with the GetRecommendStar string
            // filling the PetM_5 format.
            if (recommend > 0)
            {
                return string.Format(L.PetM_5, GetRecommendStar(recommend));
            }

            return string.Empty;
        }

        /// <summary>
        ///  判断是否有暗魔宠物
        /// </summary>     
        /// <returns></returns>
        public static bool HasDiabloPet()
        {
            // Looks for an entry in "limit_pets" whose int value is 255. A missing or non-array
            // value gives false.
            LPCValue limitPet = ME.user.Query("limit_pets");
            if(limitPet!=null && limitPet.IsArray)
            {
                foreach(LPCValue pet in limitPet.AsArray.Values)
                {
                    if(pet.AsInt==255)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 宠物是否可以评价
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        public static bool Evaluateable(string rid)
        {
            // Checks run in order: non-empty rid and finished "DevilInstitute" progress, then cost
            // against friendliness, then the next rank's thresholds. Failing any of them returns
            // false.
            if (string.IsNullOrEmpty(rid) || !InstanceM.isFinishMoor("DevilInstitute")) return false;//完成暗魔堂后可以评价

            Monster pet = Rid.FindObjectByRid(rid) as Monster;
            // A pet that is not found, or that has no "evaluate_level", stays at level 0, so rank
            // 1 is the next rank checked.
            int curEvaluteLv = 0;
            if (pet != null)
            {
                if (pet.Query("evaluate_level") != null)
                {
                    curEvaluteLv = pet.QueryAttrib("evaluate_level");
                }
            }

            //评价消耗
            int cost = ScriptM.Formula<int>("CALC_PET_EVALUATION_COST", new object[] { curEvaluteLv + 1 });
            //人物拥有的半神友好度
            int friendly = ME.user.QueryAttrib("oracle_friendly");
            if (cost > friendly)
                return false;

            // Thresholds come from the row of the next rank. If that rank has no row, or the pet
            // object was not found, the result is false.
            IRow row = GameConfig_pet_evaluate.instance.FindByKey("rank", curEvaluteLv+1);
            if(row!=null && pet!=null)
            {
                int needHighProp = row.Query<int>("high_property");
                int needLowProp = row.Query<int>("low_property");
                int needSkillScore = row.Query<int>("skill_score");
                List<string> strs=new List<string>{"str","int","dex","vit"};
                int curHighProp=0;
                // High starts at 0 and low at 200, so the low reading never exceeds 200 even when
                // every dimension is higher. Each dimension's point is the sum of two formulas.
                // For example, points 40, 55, 30 and 70 give high 70 and low 30.
                int curLowProp=200;
                         
                foreach(string str in strs)
                {
                    int point = ScriptM.Formula<int>("CALC_PET_DIMENSIONS", new object[] { pet, str });
                    point += ScriptM.Formula<int>("CALC_PET_OTHER_DIMENSIONS", new object[] { pet, str });
                    if (point > curHighProp)
                        curHighProp = point;
                    if (point < curLowProp)
                        curLowProp = point;
                }

                int curSkillScore=0;
                LPCValue skills = pet.Query("skills");
                // A skill record is either a positive int, added directly, or a mapping whose
                // "level" entry is added. Any other record adds nothing.
                if(skills!=null && skills.IsMapping)
                {
                    foreach(LPCValue skillRecord in skills.AsMapping.Values)
                    {
                        if(skillRecord.AsInt>0)
                        {
                            curSkillScore += skillRecord.AsInt;//升级技能
                        }
                        else if(skillRecord.IsMapping && skillRecord.AsMapping["level"]!=null)
                        {
                            curSkillScore += skillRecord.AsMapping["level"].AsInt;//继承技能
                        }
                    }
                }   

                // All three thresholds must be met, and each is an inclusive lower bound.
                if (needHighProp <= curHighProp && needLowProp <= curLowProp && needSkillScore <= curSkillScore )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 出战阵型的宠物中是否有可评价的宠物
        /// </summary>
        /// <returns></returns>
        public static bool ExisitEvaluateable()
        {
            // Checks only pets in the pet page that also sit in the formation, and stops at the
            // first one that can be evaluated.
            foreach (Property pet in ME.user.baggage.GetPageCarry(ContainerConfig.POS_PET_GROUP).Values)
            {
                if (IsFighter(pet.GetRid()) && Evaluateable(pet.GetRid()))
                    return true;
            }
            return false;
        }

        public static string PetSkillRecommendDesc(int classID, List<string> learnedSkills)
        {
            // Text comes from the pet_skill_recommend_desc row for the class. If there is no row
            // or "desc" is empty, the result is an empty string.
            IRow row = GameConfig_pet_skill_recommend_desc.instance.FindByKey("class_id", classID);
            if (row != null)
            {
                string skillStr = row.Query<string>("desc");

                if (!string.IsNullOrEmpty(skillStr))
                {
                    // The localized token replacements run before learned skills are marked. The
                    // second and third replacements pass the literal "[8e8e8e]" into their format
                    // strings.
                    skillStr = skillStr.Replace(L.PetM_6, L.PetM_7);
                    skillStr = skillStr.Replace(L.PetM_8, string.Format(L.PetM_9, "[8e8e8e]"));
                    skillStr = skillStr.Replace(L.PetM_10, string.Format(L.PetM_11, "[8e8e8e]"));
                    skillStr = skillStr.Replace(L.PetM_12, L.PetM_13);

                    // Each non-empty learned skill name found in the text gets "[-]" inserted
                    // before its occurrences. A null or empty list leaves the text as it is.
                    if (learnedSkills != null && learnedSkills.Count > 0)
                    {
                        foreach (string learnedSkill in learnedSkills)
                        {
                            if (!string.IsNullOrEmpty(learnedSkill))
                            {
                                if (skillStr.IndexOf(learnedSkill) > -1)
                                    skillStr = skillStr.Replace(learnedSkill, string.Format("[-]{0}", learnedSkill));

                                if (skillStr.IndexOf(learnedSkill) > -1)
                                    skillStr = skillStr.Replace(learnedSkill, string.Format("[-]{0}", learnedSkill));

                                if (skillStr.IndexOf(learnedSkill) > -1)
                                    skillStr = skillStr.Replace(learnedSkill, string.Format("[-]{0}", learnedSkill));

                                if (skillStr.IndexOf(learnedSkill) > -1)
                                    skillStr = skillStr.Replace(learnedSkill, string.Format("[-]{0}", learnedSkill));

                                if (skillStr.IndexOf(learnedSkill) > -1)
                                    skillStr = skillStr.Replace(learnedSkill, string.Format("[-]{0}", learnedSkill));
                            }
                        }
                    }

                    return skillStr;
                }
            }

            return string.Empty;
        }
    }
}
