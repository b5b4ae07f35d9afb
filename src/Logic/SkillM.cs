/*
 * Static lookups and text builders for skills, read from the skill, special, skill description and
 * ex-skill config tables. GetSkillInfo is the central read: it redirects an id through the reflect
 * table, tries the skill table and then the special table, and turns the row into a Dbase with the
 * encoded columns restored to LPC values. Most other methods call GetSkillInfo and
 * GetSkillDescInfo, then either run a configured ScriptM script or fall back to fixed config text.
 * The description builders then assemble those results into lines prefixed with colour tags. The
 * static constructor fills every shared dictionary once, and the reflect table last, before any
 * member of the class can run.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;
using UnityEngine;


namespace Logic
{
    public class SkillM
    {       
        public const int ACTIVE_PHY_MAG_LEVEL = 15;

        /// <summary>
        /// Maps a special-table id to the id that GetSkillInfo should look up instead. It holds
        /// only rows whose reflect_id is non-zero and is filled once by InitSkillReflectTable.
        /// </summary>
        private static Dictionary<int, int> skillReflectTable = new Dictionary<int, int> ();
        /// <summary>
        /// Maps the attribute keys found in a skill's attrib_detail list to display strings.
        /// GetAttribDetailList drops any key that is not in this map.
        /// </summary>
        private static Dictionary<string, object> skillAttribTable;
        /// <summary>
        /// Public map from the four department_* keys to the ints 1 to 4. The ints are stored boxed
        /// as object values.
        /// </summary>
        public static Dictionary<string, object> findIdByType;
        /// <summary>
        /// Static and writable rather than const. skillLevelDesc below holds 11 entries, indexes 0
        /// through 10, so a level above 10 needs clamping before it is used as an index.
        /// </summary>
        public static int MAX_SKILL_LEVEL = 10;		
        /// <summary>
        /// Level labels indexed directly by skill level. Several builders clamp the index to the
        /// last entry first, but GetLineageSkillDesc does not.
        /// </summary>
        public static string[] skillLevelDesc ;

        /// <summary>
        /// Keyed by display strings rather than raw attribute keys, and read only by
        /// GetSkillBookIcon. The values are icon ids kept as strings.
        /// </summary>
        public static Dictionary<string, object> attribIcon;
        
        /// <summary>
        /// Runs once, before the first access to any SkillM member. If anything in it throws, the
        /// type initializer fails and every later use of SkillM throws TypeInitializationException.
        /// </summary>
        static SkillM()
        {
            // GameUtil.NewMapping takes the flat array as alternating key and value entries, so
            // the six keys "phy" through "dark" each pair with the L value that follows them.
            skillAttribTable = GameUtil.NewMapping(new object[]{
                "phy", L.SkillM_1,
					"magic", L.SkillM_2,
					"fire", L.SkillM_3,
					"light", L.SkillM_4,
					"ice", L.SkillM_5,
					"dark", L.SkillM_6});

            findIdByType = GameUtil.NewMapping(new object[] {
                    "department_dark", 1,
                    "department_light", 2,
                    "department_ice", 3,
                    "department_fire", 4,
            });

            // Eleven entries so that levels 0 through 10 each have a label. Index 0 and index 1
            // hold the same text, so level 0 and level 1 display identically.
            skillLevelDesc = new[] {L.SkillM_7, L.SkillM_7, L.SkillM_8, L.SkillM_9, L.SkillM_10, L.SkillM_11, L.SkillM_12, L.SkillM_13, L.SkillM_14, L.SkillM_15, L.SkillM_16};

            // The keys here are L values, not raw attrib keys. GetSkillBookIcon therefore matches
            // a skill's first attrib string against these display strings.
            attribIcon = GameUtil.NewMapping (new object[]{
                L.SkillM_62, "40748", L.SkillM_63, "40749", L.SkillM_64, "40750", L.SkillM_65, "40751", L.SkillM_66, "40752"});
            // Called last so that the reflect table exists before the first GetSkillInfo call. It
            // is public, and calling it a second time would make Dictionary.Add throw
            // ArgumentException on the ids that are already present.
            InitSkillReflectTable();
        }

        public static void InitSkillReflectTable()
        {
            // Scans every special row, because any row can carry a redirect.
            foreach (IRow row in GameConfig_special.instance.Values)
            {
                // A reflect_id of 0 means no redirect, so such rows are never entered. A duplicate
                // id with a non-zero reflect_id would make Add throw.
                if (row.Query<int>("reflect_id") != 0)
                    skillReflectTable.Add(row.Query<int>("id"), row.Query<int>("reflect_id"));
            }
        }

        /// <summary>
        /// Returns the keys of ob's skill mapping whose configured effect_type equals the
        /// SKILL_ACTIVE alias, in the order the mapping enumerates them. It does not read the
        /// learned level values.
        /// </summary>
        public static List<int> GetActivateSkills(Property ob)
        {
            List<int> ret = new List<int>();
            LPCMapping skillsMap = ob.skill.GetAllSkills();

            // A character with no skill mapping yields an empty list rather than null.
            if (skillsMap == null)
                return ret;

            foreach (int key in skillsMap.Keys)
            {
                // Ids missing from both tables give an empty Dbase. Special rows are built without
                // effect_type, so in both cases the query falls back to the default 0.
                Dbase skill = GetSkillInfo(key);
                if (skill.Query("effect_type", 0) != AliasM.GetInt("SKILL_ACTIVE"))
                    continue;
                ret.Add(key);
            }
            return ret;
        }

        /// <summary>
        /// Builds a fresh dictionary on every call and covers only the skill table: no special rows
        /// and no reflect redirects. If two rows share a skill_id, the indexer assignment keeps the
        /// later one.
        /// </summary>
        public static Dictionary<int, Dbase> GetAllSkillInfo()
        {
            Dictionary<int, Dbase> infos = new Dictionary<int, Dbase>();
            foreach (IRow row in GameConfig_skill.instance.Values)
            {
                infos[row.Query<int>("skill_id")] = ConvertSkillData(row);
            }

            return infos;
        }

		/// <summary>  
		/// 取得某武功的静态信息数据。传入参数是一个武功的id，反回值是一个data结构。每次调用该函数都会用武功id加一个前导来  
		/// 到静态数据中索引武功的静态信息，返回结果也是汇总了所有这招武功的静态信息。  
		/// 
		/// - int skill_id 武功的代号  
		/// - string name 武功的中文名称  
		/// - int icon 图标的代号  
		/// - int cooldown 武功施放后的CD时间  
		/// - int effect_type 武功的效果类型：辅助类、攻击类、被动类  
		/// - string type_desc 武功类型描述
		/// - mixed attrib 武功的属性分类（可以为数组）  
		/// - int attrib_style 武功属性风格：自然、魔系  
		/// - mixed attrib_detail 属性分类的描述（可以为数组）  
		/// - int rank 武功排序使用，小的值可以优先学到  
		/// - string need_attrib 依据需求属性进行分类，用于检测人物是否可以学习该武功（没有相应属性则不能学习）  
		/// - int effect_id 武功磨练失败造成经验损失的算法类别  
		/// - mixed effect_arg 武功磨练失败造成经验损失的算法类别的参数  
		/// - mixed basic_skills 学习该武功时需要的前置武功  
		/// - mixed apply 武功产生的作用在目标身上的地址  
		/// - mixed prop 武功产生的效果应用在目标身上的具体数值（依据等级段的变化进行分段）  
		/// - mixed select_num 作战时选择目标的数量（等级段的变化进行分段）  
		/// - int skill_upper 武功的最大等级  
		/// - int skill_point 学习武功时需要消耗的能力卡片数  
		/// - int cost_script 使用武功时消耗的体力  
		/// - mixed cost_arg 使用武功时消耗的体力的参数  
		/// - mixed skill_cost 使用武功时消耗的具体的数值（依据等级段的变化进行分段）
		/// - int skill_effect_type 武功是否多种属性均可以造成伤害 0-不可以 1-一种属性 2-任意属性（武功中不存在1时）  
		/// - mixed skill_damage_fix_co 修正武功造成的作用（可能为数组）  
		/// - int special 是否是连携技  
		/// </summary>  
		/// <param name="skillID">The skill I.</param>  
		/// <returns></returns>
        public static Dbase GetSkillInfo(int skillID)
        {
            // Only one redirect step is taken. The reflected id is not looked up in
            // skillReflectTable again, so a redirect pointing at another redirected id stops after
            // the first hop.
            if (skillReflectTable.ContainsKey(skillID))
                skillID = skillReflectTable[skillID];

            // The skill table is checked first, so an id present in both tables resolves to its
            // skill row and reports special as 0.
            IRow row = GameConfig_skill.FindById(skillID);
            if (row != null)
                return ConvertSkillData(row);

			//如果没有查询到结果，那么在武功列表中就不存在这种ID类型的武功。但是存在可能这是一种特殊技能
            row = GameConfig_special.instance.FindByKey("id", skillID);
            // A special row found here is converted with special set to 1, which is the flag
            // IsSpecialSkill, GetAttribDesc and GetPropDescList test.
            if (row != null)
                return ConvertSpecialData(row);
	
            // The fallback is an empty Dbase, never null, so callers can query with defaults.
            // Typed queries then return 0 or string.Empty, and an untyped Query returns null.
            return new Dbase();
        }

		/// <summary>  
		/// 查询连携技的静态数据。  
		/// 
		/// - int skill_id 武功的代号  
		/// - string name 武功的中文名称  
		/// - int icon 图标的代号  
		/// - mixed prop_script 技能效果描述脚本（脚本索引数组）  
		/// - mixed script_para 效果描述脚本参数
		/// - string special_type 连携技类型描述  
		/// - int special 是否是连携技（默认是）  
		/// </summary>  
		/// <param name="skillID">The skill I.</param>  
		public static Dbase GetSpecialInfo(int skillID)
        {
            // Unlike GetSkillInfo, this reads only the special table and ignores both the reflect
            // table and the skill table. An id that also exists as a regular skill still returns
            // its special row here.
            IRow row = GameConfig_special.instance.FindByKey("id", skillID);
            if (row != null)
                return ConvertSpecialData(row);

            return new Dbase();
        }

        /// <summary>
        /// Builds the Dbase for a special row. It copies the plain columns and restores prop_script
        /// and script_para from their stored strings, which GetSpecialSkillProps later reads as an
        /// int or an array. The special flag is written as the constant 1 and is not read from the
        /// row.
        /// </summary>
        private static Dbase ConvertSpecialData(IRow row)
        {
            Dbase data = new Dbase();
            data.Set("skill_id", row.Query<int>("id"));
            data.Set("name", row.Query<string>("name"));
            data.Set("icon", row.Query<int>("icon"));
            data.Set("special_type", row.Query<string>("special_type"));
            data.Set("prop_script", LPCRestoreString.RestoreFromString(row.Query<string>("prop_script")));
            data.Set("script_para", LPCRestoreString.RestoreFromString(row.Query<string>("script_para")));
            data.Set("special", 1);
            data.Set("rank", row.Query<int>("rank"));

            return data;
        }

        /// <summary>
        /// Does no reflect redirect. When neither table has the id, the id itself comes back as the
        /// icon, so an unknown id 9999 yields 9999.
        /// </summary>
        public static int GetSkillIcon(int skillID)
        {
            IRow row = GameConfig_skill.FindById(skillID);
            if (row != null)
                return row.Query<int>("icon");

            row = GameConfig_special.instance.FindByKey("id", skillID);
            if (row != null)
                return row.Query<int>("icon");

            return skillID;
        }

        /// <summary>
        /// Reads skill_upper from the skill table and adds one bonus level when the skill's rank
        /// group is maxed. For example, with skill_upper 10, rank 3, GroupM level 4 and add level 1
        /// against a group max of 5, 4 + 1 &gt;= 5 holds and the result is 11. A rank of 0 or less
        /// never gets the bonus, and an id not in the skill table returns 1.
        /// </summary>
        public static int GetSkillMaxLevel(int skillID)
        {
            IRow row = GameConfig_skill.FindById(skillID);
            if (row != null)
            {
                int rank = row.Query<int>("rank");
                if (rank > 0 && GroupM.GetSkillLevel(rank) + GroupM.GetSkillAddLevel(rank) >= GroupM.GetSkillMaxLevel(rank))
                    return row.Query<int>("skill_upper") + 1;

				return row.Query<int>("skill_upper");
            }
            else
                return 1;
        }

        /// <summary>
        /// Converts a skill-table row into a Dbase. Plain int and string columns are copied, and
        /// the encoded columns go through LPCRestoreString. It also carries bonus_desc and dbase,
        /// which are not listed in GetSkillInfo's summary. GetSkillInfo and GetAllSkillInfo both
        /// use it.
        /// </summary>
        private static Dbase ConvertSkillData(IRow row)
        {
            Dbase data = new Dbase();
            data.Set("skill_id", row.Query<int>("skill_id"));
            data.Set("name", row.Query<string>("name"));
            data.Set("icon", row.Query<int>("icon"));
            data.Set("cooldown", row.Query<int>("cooldown"));
            data.Set("effect_type", row.Query<int>("effect_type"));
            data.Set("type_desc", row.Query<string>("type_desc"));
            // After restoring, attrib can be a string or an array. GetAttribDesc handles both,
            // while GetSkillBookIcon reads it as an array.
            data.Set("attrib", LPCRestoreString.RestoreFromString(row.Query<string>("attrib")));
            data.Set("attrib_style", row.Query<int>("attrib_style"));
            data.Set("attrib_detail", LPCRestoreString.RestoreFromString(row.Query<string>("attrib_detail")));
            data.Set("rank", row.Query<int>("rank"));
            data.Set("need_attrib", row.Query<string>("need_attrib"));
            data.Set("effect_id", row.Query<int>("effect_id"));
            data.Set("effect_arg", LPCRestoreString.RestoreFromString(row.Query<string>("effect_arg")));
            data.Set("basic_skills", LPCRestoreString.RestoreFromString(row.Query<string>("basic_skills")));
            // apply stays a raw string because GetApplyFlag parses it itself, either as a
            // "script_" prefix or as flag names.
            data.Set("apply", row.Query<string>("apply"));
            data.Set("prop", LPCRestoreString.RestoreFromString(row.Query<string>("prop")));
            data.Set("select_num", LPCRestoreString.RestoreFromString(row.Query<string>("select_num")));
            data.Set("skill_upper", row.Query<int>("skill_upper"));
            data.Set("skill_point", row.Query<int>("skill_point"));
            data.Set("cost_script", row.Query<int>("cost_script"));
            data.Set("cost_arg", LPCRestoreString.RestoreFromString(row.Query<string>("cost_arg")));
            data.Set("skill_cost", LPCRestoreString.RestoreFromString(row.Query<string>("skill_cost")));
            data.Set("skill_effect_type", row.Query<int>("skill_effect_type"));
            data.Set("skill_damage_fix_co", LPCRestoreString.RestoreFromString(row.Query<string>("skill_damage_fix_co")));
            data.Set("bonus_desc", row.Query<string>("bonus_desc"));
            data.Set("dbase", LPCRestoreString.RestoreFromString(row.Query<string>("dbase")));
            return data;
        }


		/// <summary>  
		/// 取得人物或宠物的某武功的rank等级  
		/// </summary>  
		/// <returns>The skill rank.</returns>  
		/// <param name="skillID">Skill I.</param>  
		public static int GetSkillRank(int skillID)
        {
            // Reads only the skill table, so special ids and unknown ids both return 1 rather than
            // 0.
            IRow row = GameConfig_skill.FindById(skillID);
            if (row != null)
            {
                return row.Query<int>("rank");
            }
            else
                return 1;
        }

        /// <summary>
        /// Returns the need_attrib column, or string.Empty when the id is not in the skill table.
        /// </summary>
        public static string GetSkillType(int skillId)
        {
            IRow row = GameConfig_skill.FindById(skillId);
            if (row != null)
            {
                return row.Query<string>("need_attrib");
            }
            else
                return string.Empty;
        }

		/// <summary>  
		/// 测试某武功是否为连携技  
		/// </summary>  
		/// <returns><c>true</c> if this instance is special skill the specified skillId; otherwise, <c>false</c>.</returns>  
		/// <param name="skillId">Skill identifier.</param>  
		public static bool IsSpecialSkill(int skillId)
        {
            // Goes through GetSkillInfo, so a special id with a reflect_id that points at a
            // regular skill resolves to that skill's data and reports false.
            Dbase info = GetSkillInfo(skillId);

            return !(info.Query("special", 0) == 0);
        }


		/// <summary>  
		/// 测试某武功是否属于主动攻击类型  
		/// </summary>  
		/// <returns><c>true</c> if this instance is active skill the specified skillId; otherwise, <c>false</c>.</returns>  
		/// <param name="skillId">Skill identifier.</param>  
		public static bool IsActiveSkill(int skillId)
        {
            // Special rows carry no effect_type and read 0, so they count as active only if the
            // SKILL_ACTIVE alias itself is 0.
            Dbase info = GetSkillInfo(skillId);

            return info.Query("effect_type", 0) == AliasM.GetInt("SKILL_ACTIVE");
        }

		/// <summary>  
		/// 得到某武功的属性字符表达式  
		/// </summary>  
		/// <returns>The attrib desc.</returns>  
		/// <param name="skillId">Skill identifier.</param>  
		public static string GetAttribDesc(int skillId)
        {
            // Specials return their special_type text. Regular skills return the attrib value: the
            // first element when attrib is an array, the string itself when it is a string, and
            // string.Empty otherwise.
            Dbase info = GetSkillInfo(skillId);

            if (info.Query("special", 0) != 0)
            {
                return info.Query("special_type", string.Empty);
            }

            // Query returns null when the key is absent, which happens for the empty Dbase of an
            // unknown id.
            LPCValue attribValue = info.Query("attrib");
            if (attribValue == null)
                return string.Empty;

            // Only the first element is used. An attrib of [a, b] yields a, and an empty array
            // falls through to string.Empty.
            if (attribValue.IsArray && attribValue.AsArray.Count > 0)
            {
                LPCValue value = attribValue.AsArray[0];
                return value.AsString;
            } else if (attribValue.IsString)
            {
                return attribValue.AsString;
            }

            return string.Empty;
        }

		/// <summary>  
		///  得到某武功（在某等级下）的效果字符表达式  
		/// </summary>  
		/// <returns>The skill effect desc.</returns>  
		/// <param name="who">Who.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		/// <param name="skillLevel">Skill level.</param>  
		public static string GetSkillEffectDesc(Char who, int skillId, int skillLevel)
        {
            // GetSkillEffectDesc and the five similar methods below share one pattern. They read a
            // script id from the description row (default 0). If ScriptM has no such script, they
            // return the fixed text column. Otherwise they invoke the script with who, the id, the
            // level, the skill Dbase and the description Dbase, and cast the result with as, so a
            // non-string result becomes null.
            Dbase info = GetSkillInfo(skillId);
            Dbase descInfo = GetSkillDescInfo(skillId);

            int script = descInfo.Query("script_desc", 0);

            if (!ScriptM.ContainsScript(script))
                return descInfo.Query("fixed_desc", string.Empty);

            // The clamp applies only on the script path. A level of 0 or -3 reaches the script as
            // 1, while the fixed text never depends on the level.
            if (skillLevel <= 0)
                skillLevel = 1;

            return ScriptM.Invoke(script, who, skillId, skillLevel, info, descInfo) as string;
        }

		/// <summary>  
		/// 测试某武功（在某等级下）的伤害字符表达式  
		/// </summary>  
		/// <returns>The skill damage desc.</returns>  
		/// <param name="who">Who.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		/// <param name="skillLevel">Skill level.</param>  
		public static string GetSkillDamageDesc(Char who, int skillId, int skillLevel)
        {
            // Same pattern as GetSkillEffectDesc, using damage_script with damage_desc as the
            // fallback text.
            Dbase info = GetSkillInfo(skillId);
            Dbase descInfo = GetSkillDescInfo(skillId);

            int script = descInfo.Query("damage_script", 0);

            if (!ScriptM.ContainsScript(script))
                return descInfo.Query("damage_desc", string.Empty);

            if (skillLevel <= 0)
                skillLevel = 1;

            return ScriptM.Invoke(script, who, skillId, skillLevel, info, descInfo) as string;
        }


		/// <summary>  
		/// 测试某武功（在某等级下）的光环脚本字符表达式  
		/// </summary>  
		/// <returns>The skill aura desc.</returns>  
		/// <param name="who">Who.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		/// <param name="skillLevel">Skill level.</param>  
		public static string GetSkillAuraDesc(Char who, int skillId, int skillLevel)
        {
            // Same pattern, using aura_script with aura_desc as the fallback text.
            Dbase info = GetSkillInfo(skillId);
            Dbase descInfo = GetSkillDescInfo(skillId);

            int script = descInfo.Query("aura_script", 0);

            if (!ScriptM.ContainsScript(script))
                return descInfo.Query("aura_desc", string.Empty);

            if (skillLevel <= 0)
                skillLevel = 1;

            return ScriptM.Invoke(script, who, skillId, skillLevel, info, descInfo) as string;
        }

        /// <summary>
        /// Same pattern, using awake_script with awake_desc as the fallback. GetLineageSkillDesc
        /// uses it for its first body line.
        /// </summary>
        public static string GetSkillAwakeDesc(Char who, int skillId, int skillLevel)
        {
            Dbase info = GetSkillInfo(skillId);
            Dbase descInfo = GetSkillDescInfo(skillId);

            int script = descInfo.Query("awake_script", 0);

            if (!ScriptM.ContainsScript(script))
                return descInfo.Query("awake_desc", string.Empty);

            if (skillLevel <= 0)
                skillLevel = 1;

            return ScriptM.Invoke(script, who, skillId, skillLevel, info, descInfo) as string;
        }

		/// <summary>  
		/// 测试某武功（在某等级下）自身脚本字符表达式  
		/// </summary>  
		/// <returns>The skill self desc.</returns>  
		/// <param name="who">Who.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		/// <param name="skillLevel">Skill level.</param>  
		public static string GetSkillSelfDesc(Char who, int skillId, int skillLevel)
        {
            // Same pattern, using self_script with self_desc as the fallback text.
            Dbase info = GetSkillInfo(skillId);
            Dbase descInfo = GetSkillDescInfo(skillId);

            int script = descInfo.Query("self_script", 0);

            if (!ScriptM.ContainsScript(script))
                return descInfo.Query("self_desc", string.Empty);

            if (skillLevel <= 0)
                skillLevel = 1;

            return ScriptM.Invoke(script, who, skillId, skillLevel, info, descInfo) as string;
        }

		/// <summary>  
		/// 测试某武功（在某等级下）效果持续时间脚本  
		/// </summary>  
		/// <returns>The skill round desc.</returns>  
		/// <param name="who">Who.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		/// <param name="skillLevel">Skill level.</param>  
		public static string GetSkillRoundDesc(Char who, int skillId, int skillLevel)
        {
            // Same pattern, using round_script with round_desc as the fallback text.
            Dbase info = GetSkillInfo(skillId);
            Dbase descInfo = GetSkillDescInfo(skillId);

            int script = descInfo.Query("round_script", 0);

            if (!ScriptM.ContainsScript(script))
                return descInfo.Query("round_desc", string.Empty);

            if (skillLevel <= 0)
                skillLevel = 1;

            return ScriptM.Invoke(script, who, skillId, skillLevel, info, descInfo) as string;
        }

		/// <summary>  
		/// 取得在不同等级情况下武功作用目标的描述  
		/// </summary>  
		/// <returns>The skill target desc.</returns>  
		/// <param name="who">Who.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		/// <param name="skillLevel">Skill level.</param>  
		public static string GetSkillTargetDesc(Char who, int skillId, int skillLevel)
        {
            // Picks a target count from select_num, which is treated as ascending level
            // thresholds. The count is the number of leading thresholds that are at most the
            // level. For example, with select_num [1, 5, 9] and level 6, 1 and 5 pass and 9 stops
            // the loop, so rank is 2 and becomes argument {0} of target_desc.
            Dbase info = GetSkillInfo(skillId);
            Dbase descInfo = GetSkillDescInfo(skillId);

            LPCValue selectNum = info.Query("select_num");
            // Returns nothing unless select_num is a non-empty array and target_desc has text, so
            // that a template always has both parts.
            if (selectNum == null || !selectNum.IsArray || selectNum.AsArray.Count <= 0 || descInfo.Query("target_desc", string.Empty) == string.Empty) 
			{ 
				return string.Empty; 
			}

            if (skillLevel <= 0)
                skillLevel = 1;

            int rank = 0;
            // The loop breaks at the first threshold above the level. Any later thresholds are
            // never examined, even if they are smaller.
            for (int i = 0; i < selectNum.AsArray.Count; i++ )
            {
                int value = selectNum.AsArray[i].AsInt;
                if (value <= skillLevel)
                {
                    rank = i + 1;
                } else {
                    break;
                }
            }
            
            // Rank stays 0 when the first threshold already exceeds the level, as with [3, 6] at
            // level 1, and then no line is produced.
            if (rank > 0)
            {
                // target_desc is passed through GameUtil.ConvertToCSFormat and then used as the
                // string.Format pattern, with rank as its only argument.
                return string.Format(GameUtil.ConvertToCSFormat(descInfo.Query("target_desc", string.Empty)), rank);
            }
            else
            {
                return string.Empty;
            }
        }


		/// <summary>  
		/// 得到武功描述信息  
		/// </summary>  
		/// <returns>The skill desc info.</returns>  
		/// <param name="skillId">Skill identifier.</param>  
		public static Dbase GetSkillDescInfo(int skillId)
        {
            // No reflect redirect and no special fallback. A missing row gives an empty Dbase, so
            // every script id reads 0 and every text reads empty, and the description methods
            // return string.Empty or null.
            IRow row = GameConfig_skill_desc.instance.FindByKey("skill_id", skillId);
            if (row == null)
                return new Dbase();
            else
                return ConvertSkillDes(row);
        }

		/// <summary>  
		/// 转换武功的描述数据  
		/// </summary>  
		/// <returns>The skill des.</returns>  
		/// <param name="row">Row.</param>  
		private static Dbase ConvertSkillDes(IRow row)
        {
            // Script ids are stored as ints and texts as strings, and each *_arg column is
            // restored to an LPC value. The arg values are not passed to scripts separately;
            // scripts receive the whole description Dbase.
            Dbase data = new Dbase();
            data.Set("skill_id", row.Query<int>("skill_id"));
            data.Set("name", row.Query<string>("name"));
            data.Set("icon", row.Query<int>("icon"));
            data.Set("dark_icon", row.Query<string>("dark_icon"));
            data.Set("script_desc", row.Query<int>("script_desc"));
            data.Set("fixed_desc", row.Query<string>("fixed_desc"));
            data.Set("desc_arg", LPCRestoreString.RestoreFromString(row.Query<string>("desc_arg")));
            data.Set("damage_script", row.Query<int>("damage_script"));
            data.Set("damage_desc", row.Query<string>("damage_desc"));
            data.Set("damage_arg", LPCRestoreString.RestoreFromString(row.Query<string>("damage_arg")));
            data.Set("aura_script", row.Query<int>("aura_script"));
            data.Set("aura_desc", row.Query<string>("aura_desc"));
            data.Set("aura_arg", LPCRestoreString.RestoreFromString(row.Query<string>("aura_arg")));
            data.Set("awake_script", row.Query<int>("awake_script"));
            data.Set("awake_desc", row.Query<string>("awake_desc"));
            data.Set("awake_arg", LPCRestoreString.RestoreFromString(row.Query<string>("awake_arg")));
            data.Set("self_script", row.Query<int>("self_script"));
            data.Set("self_desc", row.Query<string>("self_desc"));
            data.Set("self_arg", LPCRestoreString.RestoreFromString(row.Query<string>("self_arg")));
            data.Set("round_script", row.Query<int>("round_script"));
            data.Set("round_desc", row.Query<string>("round_desc"));
            data.Set("round_arg", LPCRestoreString.RestoreFromString(row.Query<string>("round_arg")));
            data.Set("target_desc", row.Query<string>("target_desc"));
            return data;
        }

		/// <summary>  
		/// 取得武功的属性卡片变换脚本字符表达式  
		/// </summary>  
		/// <returns>The prop desc list.</returns>  
		/// <param name="who">Who.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		public static string[] GetPropDescList(Char who, int skillId)
        {
            // Only special skills produce entries. For any other skill the result is an empty
            // array, not null.
            List<string> ret = new List<string>();
            Dbase info = GetSkillInfo(skillId);

            if (info.Query("special", 0) != 0)
            {
                int specialSkillLevel = 0;
                // With no character, level 0 is passed to the prop scripts.
                if (who != null)
                {
                    specialSkillLevel = who.skill.GetSpecialSkill(skillId);
                }
                // GetSpecialSkillProps returns an array in every branch, so iterating AsArray here
                // does not need a type check.
                LPCValue propList = GetSpecialSkillProps(who, skillId, specialSkillLevel);
                foreach (LPCValue one in propList.AsArray.Values)
                {
                    ret.Add(PropM.GetPropDesc(one));
                }
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Runs the special's prop scripts and collects their LPCValue results. An int prop_script
        /// runs one script with the first script_para element. An array runs script i with
        /// script_para element i when it exists, otherwise with null. For example, prop_script [a,
        /// b, c] with script_para [x, y] runs a(x), b(y) and c(null).
        /// </summary>
        private static LPCValue GetSpecialSkillProps(Char who, int specialSkillId, int specialSkillLevel)
        {
            LPCValue ret = LPCValueFactory.CreateArray();
            Dbase info = GetSkillInfo(specialSkillId);
            LPCValue prop = info.Query("prop_script");
            // A prop_script that is neither an int nor an array yields the empty array.
            if (!prop.IsInt && !prop.IsArray)
                return ret;

            LPCValue scriptPara = info.Query("script_para");
            if (prop.IsInt)
            {
                int script = prop.AsInt;
                if (ScriptM.ContainsScript(script))
                {
                    LPCValue script_para = null;
                    if (scriptPara.IsArray && scriptPara.AsArray.Count > 0)
                    {
                        script_para = scriptPara.AsArray[0];
                    }
                    // Results that are not LPCValue become null through the as cast and are
                    // skipped, as are null results.
                    LPCValue check = ScriptM.Invoke(script, who, specialSkillId, specialSkillLevel, script_para) as LPCValue;
                    if (check != null)
                    {
                        ret.AsArray.Add(check);
                    }
                }
                return ret;
            }

            int length = prop.AsArray.Count;
            for (int i = 0; i < length; i++)
            {
                int script = prop.AsArray[i].AsInt;
                // Ids that ScriptM does not contain are skipped without shifting the script_para
                // index, so the pairing stays by position.
                if (ScriptM.ContainsScript(script))
                {
                    LPCValue script_para = null;
                    if (scriptPara.IsArray && scriptPara.AsArray.Count > i)
                    {
                        script_para = scriptPara.AsArray[i];
                    }
                    LPCValue check = ScriptM.Invoke(script, who, specialSkillId, specialSkillLevel, script_para) as LPCValue;
                    if (check != null)
                    {
                        ret.AsArray.Add(check);
                    }
                }
            }

            return ret;
        }

		/// <summary>  
		/// 取得武功的属性类表  
		/// </summary>  
		/// <returns>The attrib detail list.</returns>  
		/// <param name="skillId">Skill identifier.</param>  
		public static string[] GetAttribDetailList(int skillId)
        {
            // Translates attrib_detail keys into display strings through skillAttribTable, keeping
            // their order. For example, [phy, unknown, fire] yields the SkillM_1 text and then the
            // SkillM_3 text.
            List<string> ret = new List<string>();
            Dbase info = GetSkillInfo(skillId);

            LPCValue attribArray = info.Query("attrib_detail");
            // A missing or non-array attrib_detail yields an empty array.
            if (attribArray == null || !attribArray.IsArray)
                return ret.ToArray();

            foreach (LPCValue one in attribArray.AsArray.Values)
            {
                string key = one.AsString;
                object value = null;
                // TryGetValue leaves value null on a miss, and the next check skips that key.
                skillAttribTable.TryGetValue(key, out value);
                if (value == null)
                    continue;

                ret.Add(value as string);
            }

            return ret.ToArray();
        }

		/// <summary>  
		/// 取得武功当前的耗费（如魔法和体力的情况）  
		/// </summary>  
		/// <returns>The cost.</returns>  
		/// <param name="who">Who.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		public static Dictionary<string, int> GetCost(Char who, int skillId)
        {
            // With no usable cost script (id 0 or below, or not in ScriptM), it returns two
            // entries, keyed by L.SkillM_17 and L.SkillM_18, each worth 0. Otherwise the script
            // receives the character, the id, cost_arg and a level of 0. A result that is not a
            // Dictionary<string, int> becomes null through the as cast.
            Dbase skill = GetSkillInfo(skillId);
            int costScript = skill.Query("cost_script", 0);

            if (costScript <= 0 || !ScriptM.ContainsScript(costScript))
            {
                Dictionary<string, int> ss = new Dictionary<string, int>();
                ss.Add(L.SkillM_17, 0);
                ss.Add(L.SkillM_18, 0);
                return ss;
            }

            LPCValue costArg = skill.Query("cost_arg");
            return ScriptM.Invoke(costScript, who, skillId, costArg, 0) as Dictionary<string, int>;
        }

		/// <summary>  
		/// 取得武功当前等级的耗费  
		/// </summary>  
		/// <returns>The cost.</returns>  
		/// <param name="skillId">Skill identifier.</param>  
		/// <param name="skillLevel">Skill level.</param>  
		public static Dictionary<string, int> GetCost(int skillId, int skillLevel)
        {
            // The level-based counterpart. It passes a null character and the given level to the
            // script, and its default keys are L.SkillM_19 and L.SkillM_20.
            Dbase skill = GetSkillInfo(skillId);
            int costScript = skill.Query("cost_script", 0);

            if (costScript <= 0 || !ScriptM.ContainsScript(costScript))
            {
                Dictionary<string, int> ss = new Dictionary<string, int>();
                ss.Add(L.SkillM_19, 0);
                ss.Add(L.SkillM_20, 0);
                return ss;
            }

            LPCValue costArg = skill.Query("cost_arg");
            return ScriptM.Invoke(costScript, null, skillId, costArg, skillLevel) as Dictionary<string, int>;
        }

		/// <summary>  
		/// 测试法术是否可以施放  
		/// </summary>  
		/// <returns><c>true</c> if this instance can cast the specified source skillID; otherwise, <c>false</c>.</returns>  
		/// <param name="source">Source.</param>  
		/// <param name="skillID">Skill I.</param>  
		public static bool CanCast(Property source, int skillID)
        {
            // A null source can never cast.
            if (source == null)
                return false;

            // A Property that is not a Char reaches the cost script as null. A null cost result
            // counts as no cost and returns true before any cooldown check.
            Dictionary<string, int> cost = GetCost(source as Char, skillID);
            if (cost == null)
                return true;

            foreach (string key in cost.Keys)
            {
                string propName = string.Empty;
                // Only the L.SkillM_21 and L.SkillM_22 keys map to mp and tp.
                if (key.Equals(L.SkillM_21))
                {
                    propName = "mp";
                }
                if (key.Equals(L.SkillM_22))
                {
                    propName = "tp";
                }

                // Every cost entry must be covered by the source's attribute, and the first
                // shortfall returns false.
                if (source.QueryAttrib(propName) < cost[key])
                {
                    return false;
                }
            }

            // Checked after the costs. Skill 305 reads "cooldown/305", and any positive remaining
            // value blocks the cast.
            if (source.Query<int>("cooldown/" + skillID) > 0)
            {
                return false;
            }

            return true;
        }



		/// <summary>  
		/// 取得武功的冷却时间  
		/// </summary>  
		/// <returns>The cooldown.</returns>  
		/// <param name="skillId">Skill identifier.</param>  
		public static int GetCooldown(int skillId)
        {
            // Unknown ids and special rows have no cooldown field and return 0.
            Dbase info = GetSkillInfo(skillId);

            return info.Query("cooldown", 0);
        }

		/// <summary>  
		/// 得到武功的中文名称  
		/// </summary>  
		/// <returns>The skill name.</returns>  
		/// <param name="skillId">Skill identifier.</param>  
		public static string GetSkillName(int skillId)
        {
            // Returns string.Empty for ids found in neither table.
            Dbase info = GetSkillInfo(skillId);
            return info.Query("name", string.Empty);
        }

		/// <summary>  
		/// 查询武功的 apply 类别位置  
		/// </summary>  
		/// <returns>The apply flag.</returns>  
		/// <param name="source">Source.</param>  
		/// <param name="skillID">Skill I.</param>  
		public static int GetApplyFlag(Property source, int skillID)
        {
            // An apply value of "script_N" runs script N with source and unboxes the result as
            // int. For example, "script_42" gives Substring(7) "42", which becomes script 42.
            // Non-digit text after the prefix makes Convert.ToInt32 throw FormatException. Any
            // other value is turned into flags by GameUtil.ConvertFieldToFlags using
            // ApplyConfig.applyFlagValue.
            Dbase skill = GetSkillInfo(skillID);
            string apply = skill.Query("apply", string.Empty);
            if (apply.StartsWith("script_"))
            {
                int scriptID = Convert.ToInt32(apply.Substring(7));
                return (int)ScriptM.Invoke(scriptID, source);
            }
            return GameUtil.ConvertFieldToFlags(apply, ApplyConfig.applyFlagValue);
        }

		/// <summary>  
		/// 查询武功学习的玩家级别要求  
		/// </summary>  
		/// <returns>The require level.</returns>  
		/// <param name="skillId">Skill identifier.</param>  
		/// <param name="skillLevel">Skill level.</param>  
		public static int GetRequireLevel(int skillId, int skillLevel)
        {
            // Without the CALC_SKILL_REQUIRE_USER_LEVEL formula the requirement is 0, so the level
            // comparisons in IsSkillEnable and GetSkillLevelInfo never block.
            if (!ScriptM.ContainsScript("CALC_SKILL_REQUIRE_USER_LEVEL"))
            {
                return 0;
            }

            Dbase skill = GetSkillInfo(skillId);

            // The formula receives the whole skill Dbase and the target level, not the current
            // level.
            int ret = ScriptM.Formula<int>("CALC_SKILL_REQUIRE_USER_LEVEL", skill, skillLevel);

            return ret;
        }

		/// <summary>  
		/// 获取武功学习所需的级别要求  
		/// </summary>  
		/// <returns>The basic skill table.</returns>  
		/// <param name="skillId">Skill identifier.</param>  
		public static Dictionary<int, int> GetBasicSkillTable(int skillId)
        {
            // Reads basic_skills as a mapping from prerequisite skill id to required level.
            // Anything other than a mapping yields an empty table, meaning no prerequisites.
            Dictionary<int, int> ret = new Dictionary<int, int>();
            Dbase info = GetSkillInfo(skillId);

            LPCValue skills = info.Query("basic_skills");
            if (skills == null || !skills.IsMapping)
                return ret;

            foreach (var item in skills.AsMapping.Keys)
            {
                // The explicit (int) cast unboxes the key, so the mapping's keys must be ints.
                int key = (int)item;
                int level = skills.AsMapping[key].AsInt;

                ret.Add(key, level);
            }
            return ret;
        }

		/// <summary>  
		/// 测试某武功是否允许学习  
		/// </summary>  
		/// <returns><c>true</c> if this instance is skill enable the specified skillid; otherwise, <c>false</c>.</returns>  
		/// <param name="skillid">Skillid.</param>  
		public static bool IsSkillEnable(int skillid)
        {
            // Checks whether ME.user can learn the next level. The required player level is
            // computed for the current skill level + 1, so a skill at 2 is checked at 3. Then each
            // prerequisite's required level must not exceed ME.user's level in it, and the first
            // failure returns false.
            int skill = ME.user.GetSkill(skillid);
            int requireLevel = GetRequireLevel(skillid, skill + 1);
            int level = ME.user.Query<int>("level");
            if (requireLevel > level)
                return false;

            Dictionary<int, int> basic = GetBasicSkillTable(skillid);

            foreach (int one in basic.Keys)
            {
                int usrSkill = ME.user.GetSkill(one);
                int needSkill = basic[one];
                if (needSkill > usrSkill)
                    return false;
            }

            return true;
        }

		/// <summary>  
		/// 取得武术详细描述（武学中的技能）  
		/// </summary>  
		/// <returns>The lineage skill desc.</returns>  
		/// <param name="maxLevel">Max level.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		public static List<string> GetLineageSkillDesc(Char ob, int maxLevel, int skillId)
		{ 
			// Builds the lines of a lineage view. A maxLevel of 0 means the character's
			// special-skill level is used instead and a header line is added. The body lines
			// follow in a fixed order: awake, damage, effect, attributes, target, self, round.
			// Each is added only when its text is non-empty.
			List<string> ret = new List<string>();
            Dbase descInfo = GetSkillDescInfo(skillId);
            int lvl = maxLevel;
            string desc = string.Empty;

            if (lvl == 0)
            {
                lvl = ob.skill.GetSpecialSkill(skillId);
                // skillLevelDesc is indexed here without clamping, so this level must stay within
                // 0 to 10.
                ret.Add(string.Format(L.SkillM_23, GetSkillColor(lvl), descInfo.Query("name").AsString, skillLevelDesc[lvl]));
            }

            desc = GetSkillAwakeDesc(ob, skillId, lvl);
            if (desc != string.Empty)
                ret.Add("[d9d9d9]" + L.SkillM_24 + desc);

            desc = GetSkillDamageDesc(ob, skillId, lvl);
            // A level above 0 takes that level's colour band, while level 0 or less uses the grey
            // tag.
            if (desc != string.Empty)
                ret.Add((lvl > 0 ? GetSkillColor(lvl) : "[d9d9d9]") + L.SkillM_25 + desc);

            desc = GetSkillEffectDesc(ob, skillId, lvl);
            if (desc != string.Empty)
                ret.Add((lvl > 0 ? GetSkillColor(lvl) : "[d9d9d9]") + L.SkillM_26 + desc);

            string[] attribDetails = GetAttribDetailList(skillId);
            desc = string.Empty;
            // Joins the attribute names with L.SkillM_27 between them and none at the end. Three
            // names a, b, c become a, separator, b, separator, c.
            for(int i = 0; i < attribDetails.Length; i++)
			{ 
				desc = desc + attribDetails[i];
                if (i < attribDetails.Length - 1)
                    desc += L.SkillM_27;
			}
            if (desc != string.Empty)
                ret.Add("[d9d9d9]" + L.SkillM_28 + desc);

            desc = GetSkillTargetDesc(ob, skillId, lvl);
            if (desc != string.Empty)
                ret.Add("[d9d9d9]" + L.SkillM_29 + desc);

            desc = GetSkillSelfDesc(ob, skillId, lvl);
            if (desc != string.Empty)
                ret.Add("[d9d9d9]" + L.SkillM_30 + desc);

            desc = GetSkillRoundDesc(ob, skillId, lvl);
            // The round line is the only one here added without a colour tag.
            if (desc != string.Empty)
                ret.Add(L.SkillM_31 + desc);

            return ret;
        }

		/// <summary>  
		/// 取得武功的具体描述  
		/// </summary>  
		/// <returns>The skill desc.</returns>  
		/// <param name="ob">Ob.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		public static List<string> GetSkillDesc(Char ob, int skillId)
        {
            // Uses the fixed level for display and the raw level for the next-level requirement
            // checks, with the next-level header turned on.
            int fix_skill = ob.GetFixedSkill(skillId);
            int skill = ob.GetSkill(skillId);

            return GetSkillDesc(ob, skillId, fix_skill, skill, true);
        }

		
		/// <summary>  
		/// 取得在不同的等级下武术（技能）的具体描述信息  
		/// </summary>  
		/// <returns>The skill desc.</returns>  
		/// <param name="ob">Ob.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		/// <param name="fixedLevel">Fixed level.</param>  
		/// <param name="rawLevel">Raw level.</param>  
		/// <param name="showNextLevel">If set to <c>true</c> show next level.</param>  
		public static List<string> GetSkillDesc(Char ob, int skillId, int fixedLevel, int rawLevel, bool showNextLevel)
        {
            // Has three branches: ob's stunt skill, non-active skills, and active skills. Only the
            // active branch adds cost, target, round and cooldown lines.
            List<string> ret = new List<string>();

            Dbase info = GetSkillInfo(skillId);
            string des = string.Empty;

            // For the stunt, the effect text is computed at ME.user's player level, not at a skill
            // level.
            if (skillId == ob.Query<int>("stunt"))
            {
                ret.Add(string.Format(L.SkillM_32, "[ffc75a]", info.Query("name", string.Empty)));
                ret.Add("[d9d9d9]" + GetSkillEffectDesc(ob, skillId, ME.user.Query<int>("level")));
            } else if (info.Query("effect_type", 0) != AliasM.GetInt("SKILL_ACTIVE")) {
                // When showNextLevel is set, the header comes from GetSkillLevelInfo and reflects
                // the learning requirements. Otherwise it is just the name and the level label.
                if (showNextLevel)
                {
                    ret.Add(GetSkillLevelInfo(ob, skillId, fixedLevel, rawLevel));
                }
                else
                {
                    string skillName = info.Query("name", string.Empty);
                    // A fixedLevel past the table (11, through the group bonus) shows the last entry.
                    ret.Add(string.Format(L.SkillM_33, GetSkillColor(fixedLevel), skillName, skillLevelDesc[Mathf.Min(fixedLevel, skillLevelDesc.Length - 1)]));
                }

                ret.Add(string.Format(L.SkillM_34, "[d9d9d9]", GetAttribDesc(skillId)));
                // Passive lines are grey when fixedLevel is 0, and the active branch below uses
                // [46bfb8] in that case.
                des = GetSkillEffectDesc(ob, skillId, fixedLevel);
                if (des != string.Empty)
                    ret.Add((fixedLevel > 0 ? GetSkillColor(fixedLevel) : "[d9d9d9]") + L.SkillM_35 + des);

                des = GetSkillAuraDesc(ob, skillId, fixedLevel);
                if (des != string.Empty)
                    ret.Add("[d9d9d9]" + L.SkillM_36 + des);

            } else {
                if (showNextLevel)
                {
                    ret.Add(GetSkillLevelInfo(ob, skillId, fixedLevel, rawLevel));
                }
                else
                {
                    string skillName = info.Query("name", string.Empty);
                    ret.Add(string.Format(L.SkillM_37, GetSkillColor(fixedLevel), skillName, skillLevelDesc[Mathf.Min(fixedLevel, skillLevelDesc.Length - 1)]));
                }

                // defendFlag is set when the id appears among BaseSkillPanel.skillIds values. Such
                // skills skip both attribute lines below. The search is a linear scan that stops
                // at the first match.
                bool defendFlag = false;
                foreach (var skillObj in BaseSkillPanel.skillIds.Values) {
                    if ((int)skillObj == skillId) {
                        defendFlag = true;
                        break;
                    }
                }

                if (!defendFlag)
                    ret.Add(string.Format(L.SkillM_38, "[d9d9d9]", GetAttribDesc(skillId)));

                des = GetSkillDamageDesc(ob, skillId, fixedLevel);
                if (des != string.Empty)
                    ret.Add((fixedLevel > 0 ? GetSkillColor(fixedLevel) : "[46bfb8]") + L.SkillM_39 + des);

                des = GetSkillEffectDesc(ob, skillId, fixedLevel);
                if (des != string.Empty)
                    ret.Add((fixedLevel > 0 ? GetSkillColor(fixedLevel) : "[46bfb8]") + L.SkillM_40 + des);

                des = GetSkillAuraDesc(ob, skillId, fixedLevel);
                if (des != string.Empty)
                    ret.Add("[d9d9d9]" + L.SkillM_41 + des);

                if (!defendFlag) {
                    string[] attribDetails = GetAttribDetailList(skillId);
                    des = string.Empty;
                    for (int i = 0; i < attribDetails.Length; i++)
                    {
                        des = des + attribDetails[i];
                        if (i < attribDetails.Length - 1)
                            des += L.SkillM_42;
                    }
                    if (des != string.Empty)
                        ret.Add("[d9d9d9]" + L.SkillM_43 + des);
                }

                des = GetSkillTargetDesc(ob, skillId, fixedLevel);
                if (des != string.Empty)
                    ret.Add("[d9d9d9]" + L.SkillM_44 + des);

                des = string.Empty;
                // A learned level above 0 uses the level-based cost with no character. Level 0
                // uses the character-based cost, which runs the script at level 0.
                Dictionary<string, int> cost = fixedLevel > 0 ? GetCost(skillId, fixedLevel) : GetCost(ob, skillId);
                int cnt = 0;
                // Only positive amounts are listed, as amount then key, joined by L.SkillM_27. For
                // example, {K1: 30, K2: 0} yields "30K1".
                foreach (string one in cost.Keys)
                {
                    if (cost[one] > 0)
                    {
                        if (cnt > 0)
                            des += L.SkillM_27;
                        cnt++;
                        des += string.Format("{0}{1}", cost[one], one);
                    }
                }
                if (des != string.Empty)
                    ret.Add("[d9d9d9]" + L.SkillM_46 + des);

                des = GetSkillRoundDesc(ob, skillId, fixedLevel);
                if (des != string.Empty)
                    ret.Add("[d9d9d9]" + L.SkillM_47 + des);

                // The cooldown line comes last and appears only when the configured cooldown is
                // non-zero.
                int cooldown = GetCooldown(skillId);
                if (cooldown != 0)
                {
                    ret.Add("[d9d9d9]" + string.Format(L.SkillM_48, cooldown));
                }
            }

            return ret;
        }

		/// <summary>  
		/// 取得武功级别的颜色标记  
		/// </summary>  
		/// <returns>The skill color.</returns>  
		/// <param name="level">Level.</param>  
		public static string GetSkillColor(int level)
        {
            // Colour bands: 0 or below is grey, 1 to 4 is [46bfb8], 5 to 8 is [ffc75a], and 9 and
            // above is [e4751b]. For example, level 6 gives [ffc75a] and level 11 gives [e4751b].
            if (level <= 0)
                return "[8e8e8e]";
            else if (level <= 4)
                return "[46bfb8]";
            else if (level <= 8)
                return "[ffc75a]";
            else
                return "[e4751b]";
        }

		/// <summary>  
		/// 得到武功的级别描述信息  
		/// </summary>  
		/// <returns>The skill level info.</returns>  
		/// <param name="ob">Ob.</param>  
		/// <param name="skillId">Skill identifier.</param>  
		/// <param name="fixedLevel">Fixed level.</param>  
		/// <param name="rawLevel">Raw level.</param>  
		public static string GetSkillLevelInfo(Char ob, int skillId, int fixedLevel, int rawLevel)
        {
            // For a character other than the player (its rid differs from ME's), only the name and
            // the clamped level label are shown. For the player's own skill, the returns are
            // checked in order: player level too low and skill unlearned, player level too low but
            // learned, prerequisites missing, unlearned, and finally the name with its level
            // label.
            Dbase skillInfo = GetSkillInfo(skillId);
            string strSkillName = skillInfo.Query("name", string.Empty);
            if (ob.GetRid() != ME.GetRid()) {
                return GetSkillColor(fixedLevel) + string.Format(L.SkillM_49, strSkillName, skillLevelDesc[Mathf.Min(fixedLevel, skillLevelDesc.Length - 1)]);
            }

            // The requirement is checked for the level after rawLevel, so a skill at raw level 4
            // checks level 5.
            int requireLevel = GetRequireLevel(skillId, rawLevel + 1);
            int level = ME.user.Query<int>("level");
            Dictionary<int, int> basic = GetBasicSkillTable(skillId);
            string building = string.Empty;
            int cnt = 0;
            // Only the prerequisites that are not yet met are named, joined by L.SkillM_50. The
            // text stays empty when every one is satisfied.
            foreach (int one in basic.Keys)
            {
                int usrSkill = ME.user.GetSkill(one);
                int needSkill = basic[one];
                if (needSkill > usrSkill)
                {
                    Dbase info = GetSkillInfo(one);
                    if (cnt > 0)
                    {
                        building += L.SkillM_50 + info.Query("name", string.Empty);
                    } else {
                        building += info.Query("name", string.Empty);
                    }
                    cnt++;
                }
            }

            if (level < requireLevel && fixedLevel == 0) 
			{ 
				return string.Format(L.SkillM_51, "[8e8e8e]", strSkillName, requireLevel.ToString()); 
			}
            if (level < requireLevel && fixedLevel != 0)
            {
                return string.Format(L.SkillM_52, GetSkillColor(fixedLevel), strSkillName, skillLevelDesc[Mathf.Min(fixedLevel, skillLevelDesc.Length - 1)],requireLevel);
            }
            // The missing-prerequisite message is chosen before fixedLevel is looked at, so a
            // learned skill with an unmet prerequisite shows it too.
            if (level >= requireLevel && building != string.Empty)
            {
                return string.Format(L.SkillM_53, "[8e8e8e]", strSkillName, building);
            }
            if (fixedLevel == 0)
            {
                return string.Format(L.SkillM_54, "[8e8e8e]", strSkillName);
            }
            return string.Format(L.SkillM_55, GetSkillColor(fixedLevel), strSkillName, skillLevelDesc[Mathf.Min(fixedLevel, skillLevelDesc.Length - 1)]);
        }

		/// <summary>  
		/// 取得ex宠物技能的含义描述  
		/// </summary>  
		/// <returns>The skill ex desc.</returns>  
		/// <param name="pet">Pet.</param>  
		/// <param name="skillID">Skill identifier.</param>  
		/// <param name="level">Level.</param>  
		public static List<string> GetSkillExDesc(Property pet, int skillID, int level)
        {
            // Builds the ex-skill panel lines from the ex-skill table: a coloured name, a level
            // line, a next-upgrade cost while below the cap, and then one line per prop tier. An
            // unknown id yields an empty list.
            List<string> ret = new List<string>();
            IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skillID);
            if (row == null)
                return ret;

            string color = ColorLPC.GetNGUIColor(row.Query<int>("color"));
            
            ret.Add(string.Format("{0}{1}", color, row.Query<string>("name")));
            int maxLevel = ScriptM.Formula<int>("GET_EX_SKILL_MAX_LEVEL", pet, AttributeSkillItem.selectedItem.skillID, level + 1);
            // upgrade_time acts as the level cap. Below it, the level line carries the next max
            // level and a cost line follows. At or above it, the line shows L.SkillM_56 and no
            // cost.
            int maxUpgrade = row.Query<int>("upgrade_time");
            string strFlag = L.SkillM_56;
            if (level < maxUpgrade)
                strFlag = string.Format(L.SkillM_57, maxLevel);
            ret.Add(string.Format(L.SkillM_58, color, level, strFlag, maxUpgrade));
            if (level < maxUpgrade)
            {
                int cost = GetSkillExCost(skillID, level);
                ret.Add(string.Format(L.SkillM_59, color, cost));
            }

            string prop = row.Query<string>("prop");
            if (!string.IsNullOrEmpty(prop))
            {
                // The prop column names a formula that is evaluated with the current level. Its
                // result is read as an array of mappings, and any entry missing level or prop is
                // skipped.
                LPCValue efficient = ScriptM.Formula<LPCValue>(prop, level);
                for (int i = 0; i < efficient.AsArray.Count; i++)
                {
                    LPCValue value = efficient.AsArray[i];
                    if (value.AsMapping["level"] == null || value.AsMapping["prop"] == null)
                        continue;
                    int lv = value.AsMapping["level"].AsInt;
                    LPCValue propArr = value.AsMapping["prop"];
                    string desc = string.Empty;
                    // A prop array longer than 3 is read as flat pairs of id and value. For
                    // example, [a, b, c, d] is described as [a, b] and then [c, d], joined by a
                    // full-width comma. A shorter array is described whole.
                    if (propArr.IsArray && propArr.AsArray.Count > 3)
                    {
                        for (int j = 0; j < propArr.AsArray.Count; j++, j++ )
                        {
                            LPCValue prop_id = LPCValueFactory.CreateArray();
                            prop_id.AsArray.Add(LPCValueFactory.Create(propArr.AsArray[j].AsInt));
                            prop_id.AsArray.Add(LPCValueFactory.Create(propArr.AsArray[j + 1].AsInt));
                            if(string.IsNullOrEmpty(desc))
                                desc += PropM.GetPropDesc(prop_id);
                            else
                                desc = desc + "，" + PropM.GetPropDesc(prop_id);
                        }
                    }
                    else
                    {
                        desc = PropM.GetPropDesc(propArr);
                    }
                    // Tiers already reached use the skill colour. Tiers not yet reached are grey
                    // and show their unlock level.
                    if (level >= lv)
                        ret.Add(color + L.SkillM_60 + desc);
                    else
                        ret.Add("[8e8e8e]" + string.Format(L.SkillM_61, lv, desc));
                }
            }

            return ret;
        }

		/// <summary>  
		/// 得到ex宠物技能学习的方式  
		/// </summary>  
		/// <returns>The skill ex cost.</returns>  
		/// <param name="skillID">Skill identifier.</param>  
		/// <param name="level">Level.</param>  
		public static int GetSkillExCost(int skillID, int level)
        {
            // Evaluates the upgrade_request formula with the current level. An unknown id costs 0.
            int cost = 0;
            IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skillID);
            if (row == null)
                return cost;
            string requreFormula = row.Query<string>("upgrade_request");
            cost = ScriptM.Formula<int>(requreFormula, level);
            return cost;
        }

		/// <summary>  
		/// 获得技能升级消耗的物品  
		/// </summary>  
		/// <returns>The upgrade skill item.</returns>  
		/// <param name="level">Level.</param>  
		public static int GetUpgradeSkillItem(int level)
        {
            // The item class id is 54500 plus the level, so level 3 gives 54503. The result is how
            // many of that item ME.user holds.
            int itemId = 54500 + level;
            return ME.user.GetItemCountByClassID(itemId);
        }

		/// <summary>  
		/// 获取升级技能的道具名  
		/// </summary>  
		/// <returns>The update skill item name.</returns>  
		/// <param name="level">Level.</param>  
		public static string GetUpdateSkillItemName(int level)
        {
            // Uses the same 54500 plus level id as GetUpgradeSkillItem.
            int itemId = 54500 + level;
            return ItemM.GetItemName(itemId);
        }

		/// <summary>  
		/// 获取炼技卡数量  
		/// </summary>  
		/// <returns>The refine skill item.</returns>  
		public static int GetRefineSkillItem()
        {
            // Counts ME.user's items whose class id is exactly 54500.
            return ME.user.GetItemCountByClassID(54500);
        }

		/// <summary>  
		/// 获取技能书图标  
		/// </summary>  
		/// <returns>The skill book icon.</returns>  
		/// <param name="skillID">Skill identifier.</param>  
		public static string GetSkillBookIcon(int skillID)
        {
            // Looks up the first attrib string in attribIcon. When attrib is missing, empty, or
            // not a key of attribIcon, the result is "40748", the same value stored for
            // L.SkillM_62.
            Dbase skill = GetSkillInfo(skillID);
            if (skill.Query("attrib") != null && skill.Query("attrib").AsArray.Count > 0
                 && attribIcon.ContainsKey(skill.Query("attrib").AsArray[0].AsString))
            {
                return attribIcon[skill.Query("attrib").AsArray[0].AsString].ToString();
            }
            return "40748";
        }

		/// <summary>  
		/// 取得技能名称  
		/// </summary>  
		/// <returns>The ex skill name.</returns>  
		/// <param name="skillID">Skill identifier.</param>  
		public static string GetExSkillName(int skillID)
        {
            // An unknown ex-skill id yields string.Empty.
            IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skillID);
            if (row == null)
                return String.Empty;
            return row.Query<string>("name");
        }

		/// <summary>  
		/// 取得技能icon  
		/// </summary>  
		/// <returns>The ex skill icon.</returns>  
		/// <param name="skillID">Skill identifier.</param>  
		public static int GetExSkillIcon(int skillID)
        {
            // Reads book_icon, not icon, and returns 0 for an unknown id.
            IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skillID);
            if (row == null)
                return 0;
            return row.Query<int>("book_icon");
        }

		/// <summary>  
		/// 取得技能颜色  
		/// </summary>  
		/// <returns>The ex skill color.</returns>  
		/// <param name="skillID">Skill identifier.</param>  
		public static string GetExSkillColor(int skillID)
        {
            // The colour column is converted by ColorLPC.GetNGUIColor. An unknown id yields
            // string.Empty.
            IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skillID);
            if (row == null)
                return String.Empty;
            return ColorLPC.GetNGUIColor(row.Query<int>("color"));
        }

		/// <summary>  
		/// 获取技能可升级上限  
		/// </summary>  
		/// <returns>The ex skill upgrade.</returns>  
		/// <param name="skillID">Skill identifier.</param>  
		public static int GetExSkillUpgrade(int skillID)
        {
            // The upgrade cap, or 0 for an unknown id. The two methods below derive their values
            // from it.
            IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skillID);
            if (row == null)
                return 0;
            return row.Query<int>("upgrade_time");
        }

		/// <summary>  
		/// 获得技能升级所需费用  
		/// </summary>  
		/// <returns>The ex skill upgrade cost.</returns>  
		/// <param name="skillID">Skill identifier.</param>  
		public static int GetExSkillUpgradeCost(int skillID)
        {
            // Half the cap, rounded up: 5 gives 3, 4 gives 2, and 0 gives 0.
            return Mathf.CeilToInt(GetExSkillUpgrade(skillID) / 2f);
        }

		/// <summary>  
		/// 获取技能需学习点  
		/// </summary>  
		/// <returns>The ex skill learn point.</returns>  
		/// <param name="skillID">Skill identifier.</param>  
		public static int GetExSkillLearnPoint(int skillID)
        {
            // Fifty points per allowed upgrade, so a cap of 5 gives 250. The product is already
            // whole, so FloorToInt leaves it unchanged.
            return Mathf.FloorToInt(GetExSkillUpgrade(skillID) * 50);
        }

		/// <summary>  
		/// 获取技能冲突技能列表  
		/// </summary>  
		/// <returns>The ex skill conflict I.</returns>  
		/// <param name="skillID">Skill identifier.</param>  
		public static List<int> GetExSkillConflictID(int skillID)
        {
            // Parses the conflict column as an LPC array and keeps only its int entries. A missing
            // row, a non-array value or an empty array yields an empty list.
            List<int> ret = new List<int>();
            IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skillID);
            if (row == null)
                return ret;
            LPCValue conflicts = LPCRestoreString.RestoreFromString(row.Query<string>("conflict"));
            if (conflicts == null || !conflicts.IsArray || conflicts.AsArray.Count <= 0)
                return ret;
            for (int i = 0; i < conflicts.AsArray.Count; i++)
            {
                if(conflicts.AsArray[i].IsInt)
                    ret.Add(conflicts.AsArray[i].AsInt);
            }
            return ret;
        }

		/// <summary>  
		/// 获取宠物的ex技能列表  
		/// </summary>  
		/// <returns>The pet ex skill I.</returns>  
		/// <param name="pet">Pet.</param>  
		public static List<int> GetPetExSkillID(Property pet)
        {
            // Returns the keys of the pet's ex_skills mapping sorted ascending, or an empty list
            // when it is absent or not a mapping. The foreach casts each key to int.
            List<int> ret = new List<int>();
            LPCValue exSkills = pet.Query("ex_skills");
            if (exSkills == null || !exSkills.IsMapping)
                return ret;
            foreach (int key in exSkills.AsMapping.Keys)
            {
                ret.Add(key);
            }
            ret.Sort();
            return ret;
        }
    }
}
