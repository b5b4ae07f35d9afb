/*
 * Reads the player's reputation fields from ME.user and the level table from
 * GameConfig_rep_config. It works out the level that the current points have actually reached and
 * looks up each level's point threshold, salary, description and icon. It also builds the colored
 * text lines that describe one level. The highest level in the table is cached in MAX_LEVEL on
 * first use.
 */
using System.Collections.Generic;

namespace Logic
{
    public class ReputationM
    {
        /// <summary>
        /// Zero means not yet computed; GetReputationMaxLevel fills it on its first call and then
        /// keeps it for the rest of the session.
        /// </summary>
        private static int MAX_LEVEL = 0;

        /// <summary>
        /// 获取玩家声望 
        /// </summary>
        /// <returns></returns>
        public static int GetReputation()
        { 
            return ME.user.QueryAttrib("rep");
        }
        /// <summary>
        /// 获取玩家之前声望等级 
        /// </summary>
        /// <returns></returns>
        public static int GetReputationLastLevel()
        {
            return ME.user.Query<int>("last_rep_level");
        }
        /// <summary>
        /// 获取玩家当前声望等级
        /// </summary>
        /// <returns></returns>
        public static int GetReputationLevel()
        {
            return ME.user.Query<int>("rep_level");
        }
        /// <summary>
        /// 获取领取工资能领取多少次
        /// </summary>
        /// <returns></returns>
        public static int GetSalaryTime()
        {
            return ME.user.Query<int>("salary_time");
        }
        /// <summary>
        /// 获取声望等级信息
        /// </summary>
        /// <returns></returns>
        public static IRow[] GetReputationData()
        {
            return new List<IRow>(GameConfig_rep_config.instance.Values).ToArray();
        }
        /// <summary>
        /// 根据声望等级获取所需声望经验值
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static int GetReputationExp(int level)
        {
            // A level above the table's maximum is clamped to the maximum, so asking for level 99
            // with a 10-level table returns level 10's threshold. Lower levels are passed through
            // as given, and 0 comes back when no row matches.
            int maxLevel = GetReputationMaxLevel();
            if (level > maxLevel)
            {
                level = maxLevel;
            }

            IRow reputation = GameConfig_rep_config.instance.FindByKey("level", level);
            if (reputation != null)
            {
                return reputation.Query<int>("rep");
            }

            return 0;
        }
        public static int GetReputationSalary(int level)
        {
            // Clamps the level the same way as GetReputationExp but reads the row's "salary"
            // column.
            int maxLevel = GetReputationMaxLevel();
            if (level > maxLevel)
            {
                level = maxLevel;
            }

            IRow reputation = GameConfig_rep_config.instance.FindByKey("level", level);
            if (reputation != null)
            {
                return reputation.Query<int>("salary");
            }

            return 0;
        }
        /// <summary>
        /// 获取玩家实际声望等级
        /// </summary>
        /// <returns></returns>
        public static int GetReputationRealLevel()
        {
            int rep = GetReputation();

            IRow[] tables = GetReputationData();
            for (int i = 0; i < tables.Length; ++i)
			{
			    var table = tables[i];
                if (rep < table.Query<int>("rep"))
                {
                    return table.Query<int>("level") - 1;
                }
			}
            return tables[tables.Length - 1].Query<int>("level");
        }
        /// <summary>
        /// 获取声望等级描述
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static string GetReputationDesc(int level)
        {
            IRow reputation = GameConfig_rep_config.instance.FindByKey("level", level);
            if (reputation != null)
            {
                return reputation.Query<string>("desc");
            }

            return string.Empty;
        }
        /// <summary>
        /// 获取声望等级图标
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static string GetReputationIcon(int level)
        {
            IRow reputation = GameConfig_rep_config.instance.FindByKey("level", level);
            if (reputation != null)
            {
                return reputation.Query<string>("icon");
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取最大声望等级
        /// </summary>
        /// <returns></returns>
        public static int GetReputationMaxLevel()
        {
            // The scan takes the largest "level" over all rows, not the last row's level, so the
            // result does not depend on row order.
            if (MAX_LEVEL == 0)
            {
                foreach (var table in GetReputationData())
                {
                    if (MAX_LEVEL < table.Query<int>("level"))
                    {
                        MAX_LEVEL = table.Query<int>("level");
                    }
                }
            }

            return MAX_LEVEL;
        }

        /// <summary>
        /// Returns a level-name line, a points line, then the description lines for that level.
        /// </summary>
        public static List<string> GetReputationInfo(int level)
        {
            List<string> strs = new List<string>();
            string str = string.Empty;

            int realLevel = GetReputationRealLevel();
            // The first color is used for levels already reached, and for the very next level when
            // the real level has already passed the stored one. Any other level gets the second
            // color.
            string color = (level <= GetReputationLevel() || 
                (realLevel > GetReputationLevel() && level == GetReputationLevel() + 1))
                ? "[d9d9d9]" 
                : "[8e8e8e]";
            // lastColor and the extra unlock text depend only on whether the level is above the
            // stored level.
            string lastColor = level > GetReputationLevel() ? "[8e8e8e]" : "[d9d9d9]";
            str = string.Format(L.ReputationM_1, color, level);
            strs.Add(str);

            str = string.Format(L.ReputationM_2, color, GetReputation(), GetReputationExp(level));
            strs.Add(str);

            string unlock = string.Empty;
            if (level > GetReputationLevel())
            {
                unlock = L.ReputationM_3;
            }

            str = GetReputationDesc(level);
            // Splits on the two-character text backslash-n, not on a newline, so a description
            // written as "A\nB" in the table becomes two lines. The first line carries the colors,
            // prefix and unlock text; every later line gets its own fixed color prefix.
            string[] desc = str.Split(new string[] { "\\n" }, System.StringSplitOptions.None);
            if (desc.Length > 0)
            {
                desc[0] = color + L.ReputationM_4 + desc[0] + lastColor + unlock;
                for (int i = 1; i < desc.Length; ++i)
                {
                    desc[i] = "[ffc75a]" + desc[i];
                }
                strs.AddRange(desc);
            }

            return strs;
        }
    }
}
