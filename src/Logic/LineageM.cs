/*
 * Answers lineage questions for characters and the user. Levels come from a character's lineage
 * mapping, static data from the lineage table, and properties, costs and descriptions from formula
 * scripts named in that table. Characters are found by rid through Rid.FindObjectByRid, and an
 * unresolved character or row gives 0, empty or null. A separate read-once store, filled by
 * ActiveLineage and drained by GetActiveLineage, passes a lineage id per target rid.
 */
using System;
using Logic.LPC;
using System.Collections.Generic;

namespace Logic
{
    public class LineageM
    {
        /// <summary>
        /// Holds the latest activated lineage per target rid, so a second ActiveLineage before a
        /// read overwrites the first.
        /// </summary>
        private static Dictionary<string, int> activeLineage = new Dictionary<string, int>();
        /// <summary>
        /// Offset subtracted from a stored level. GetLineageRealLevel clamps at 0, so levels 0 to 2
        /// give 0 and 5 gives 3.
        /// </summary>
        public static int START_LEVEL = 2;  //血脉起始修正等级

        public static void ActiveLineage(LPCMapping v)
        {
            // v carries the target rid as target_id and the id to store as lineage_id.
            string targetId = v["target_id"].AsString;
            int lineage = v["lineage_id"].AsInt;
            activeLineage[targetId] = lineage;
        }

        public static int GetActiveLineage(string rid)
        {
            // Returns the stored id and removes it, so a second call for the same rid gives 0
            // until ActiveLineage runs again.
            if (activeLineage.ContainsKey(rid))
            {
                int lineageId = activeLineage[rid];
                activeLineage.Remove(rid);
                return lineageId;
            }
            return 0;
        }

        /// <summary>
        /// 获取血脉点
        /// </summary>
        /// <returns></returns>
        public static int GetLineagePoint()
        {
            return ME.user.Query<int>("lineage_point");
        }

        /// <summary>
        /// 获取人物的血脉
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        public static LPCValue GetLineage(string rid)
        {
            // Returns the raw lineage value from the character's dbase, or null when the rid does
            // not resolve to a Char.
            Char ch = Rid.FindObjectByRid(rid) as Char;
            if (ch == null)
            {
                return null;
            }
            return ch.dbase.Query("lineage");
        }
        public static LPCValue GetLineage(Property owner)
        {
            if (owner == null)
            {
                return null;
            }
            return owner.dbase.Query("lineage");
        }
        /// <summary>
        /// 获取学习血脉的最近一次血脉id
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        public static int GetLearnLineageId(string rid)
        {
            Char ch = Rid.FindObjectByRid(rid) as Char;
            if (ch == null)
            {
                return 0;
            }
            // Both this and GetLearnLineageTimes read the value as a character attribute, not from
            // dbase.
            return ch.QueryAttrib("last_lineage_id");
        }

        /// <summary>
        /// 获取学习血脉的次数
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        public static int GetLearnLineageTimes(string rid)
        {
            Char ch = Rid.FindObjectByRid(rid) as Char;
            if (ch == null)
            {
                return 0;
            }
            return ch.QueryAttrib("last_lineage_times");
        }

        /// <summary>
        /// 获取血脉等级
        /// </summary>
        /// <param name="rid"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetLineageLevel(string rid, int id)
        {
            Char ch = Rid.FindObjectByRid(rid) as Char;
            // The lineage mapping is keyed by lineage id with the level as the value. A missing
            // character, mapping or key gives 0.
            if (ch == null || ch.dbase.Query("lineage") == null || !ch.dbase.Query("lineage").IsMapping)
            {
                return 0;
            }
            if (ch.dbase.Query("lineage").AsMapping.ContainsKey(id))
            {
                return ch.dbase.Query("lineage").AsMapping[id].AsInt;
            }
            return 0;
        }

        /// <summary>
        /// 获取血脉的修正等级
        /// </summary>
        /// <returns></returns>
        public static int GetLineageRealLevel(string rid, int id)
        {
            int clientLevel = GetLineageLevel(rid, id);
            return UnityEngine.Mathf.Max(0, clientLevel - START_LEVEL);
        }

        public static int GetLineageRealLevel(int level)
        {
            return UnityEngine.Mathf.Max(0, level - START_LEVEL);
        }

        /// <summary>
        /// 获取血脉名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetLineageName(int id)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return string.Empty;
            }
            return row.Query<string>("name");
        }

        public static int GetLineageMaxLevel(int id)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return 0;
            }
            // The table cap is raised by a per-id user attribute; id 7 reads
            // lineage_max_level_add_7, so max_level 10 plus 2 gives 12.
            return row.Query<int>("max_level") + ME.user.QueryAttrib(string.Format("lineage_max_level_add_{0}", id.ToString()));
        }

        public static int GetLineageIcon(int id)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return 0;
            }
            return row.Query<int>("icon");
        }
        public static int GetConstellation(int id)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return 0;
            }
            return row.Query<int>("constellation");
        }
        public static int GetLineageBackground(int id)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return 0;
            }
            return row.Query<int>("background");
        }

        public static int GetLineageCanExtract(int id)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return 0;
            }
            return row.Query<int>("can_extract");
        }

        public static int GetLineageSkill(int id)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return 0;
            }
            return row.Query<int>("skill");
        }
        public static LPCValue GetLineageProperty(int id, int level)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return LPCValueFactory.CreateArray();
            }
            // prop names a script that takes the level. GetLineageDesc and GetLearnLineageDesc
            // read its result as an array of mappings with a prop key, and the former also reads
            // level. A missing row gives an empty array.
            string propscript = row.Query<string>("prop");
            return ScriptM.Formula<LPCValue>(propscript, level);
        }
        public static int GetLineageNum(string rid)
        {
            // The count comes from CALC_MAX_LINEAGE_NUM run on ME.user.
            return ScriptM.Formula<int>("CALC_MAX_LINEAGE_NUM", ME.user);
        }
        public static int GetLineageNumCost(int id, int level)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return 0;
            }
            // upgrade_require names a script that takes the level and the lineage's rarity, so
            // rarity can change the cost at the same level.
            string require = row.Query<string>("upgrade_require");
            int rarity = row.Query<int>("rarity");
            return ScriptM.Formula<int>(require, level, rarity);
        }

        /// <summary>
        /// 获取等级血脉表
        /// </summary>
        /// <param name="lineageId"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public static List<string> GetLineageDesc(int lineageId, int level)
        {
            List<string> descList = new List<string>();
            // Every entry at this level is listed, locked or not; entries lacking level or prop
            // are skipped.
            LPCValue props = GetLineageProperty(lineageId, level);
            for (int i = 0; i < props.AsArray.Count; i++)
            {
                LPCValue item = props.AsArray[i];
                if (item.AsMapping["level"] == null || item.AsMapping["prop"] == null) continue;
                int unlockLevel = item.AsMapping["level"].AsInt;
                LPCValue prop = item.AsMapping["prop"];
                string propDesc = PropM.GetPropDesc(prop);
                // An entry is active once level reaches its unlock level and gets the [ffc75a]
                // prefix with the active label. Otherwise it gets [8e8e8e] with the unlock level
                // put into the text. Example: level 3 with entries unlocking at 1 and 5 gives one
                // active line and one locked line.
                if (level >= unlockLevel)
                {
                    descList.Add("[ffc75a]" + L.LineageM_1 + propDesc);  //已激活属性
                }
                else
                {
                    descList.Add("[8e8e8e]" + string.Format(L.LineageM_2, unlockLevel, propDesc));  //未激活属性
                }
            }
            return descList;
        }

        /// <summary>
        /// 获取学习血脉描述
        /// </summary>
        /// <param name="lineageId"></param>
        /// <returns></returns>
        public static List<string> GetLearnLineageDesc(int lineageId)
        {
            List<string> descList = new List<string>();
            // Describes the props at the max level, user bonus included, and skips props whose
            // description is empty.
            LPCValue props = GetLineageProperty(lineageId, GetLineageMaxLevel(lineageId));
            foreach (LPCValue p in props.AsArray.Values)
            {
                string text = PropM.GetPropDesc(p.AsMapping["prop"]);
                if (text != string.Empty)
                {
                    descList.Add("[8e8e8e]" + L.LineageM_3 + text);  //血脉最高等级的属性
                }
            }
            return descList;
        }
        public static int GetLearnLineageMaxTimes(string rid)
        {
            Char ch = Rid.FindObjectByRid(rid) as Char;
            if (ch == null)
            {
                return 0;
            }
            // The character is needed only as the formula's argument; an unresolved rid gives 0.
            return ScriptM.Formula<int>("CALC_LEARN_LINEAGE_MAX_TIMES", ch);
        }

        /// <summary>
        /// 获取血脉稀有度
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetLineageRarity(int id)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return 0;
            }
            return row.Query<int>("rarity");
        }

        /// <summary>
        /// 获取每级血脉能产生多少技能点
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static LPCValue GetLineageSkillPoint(int id)
        {
            IRow row = GameConfig_lineage.FindById(id);
            if (row == null)
            {
                return null;
            }
            // skill_keypoint is an LPC string parsed on every call; a missing row gives null.
            return LPCRestoreString.RestoreFromString(row.Query<string>("skill_keypoint"));
        }
    }
}
