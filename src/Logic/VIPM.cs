/*
 * Answers VIP questions for the current player from the charge_vip config, filtered to the active
 * platform. GetVipData builds and caches the rows whose platform is * or equals
 * OptionM.platformType. It rebuilds the cache when the platform changes and gives each caller a
 * fresh copy of the list. The other methods search those rows by level or rank, or read the
 * player's charge_vip values from ME.user.dbase. Each row carries a level, a rank and a sum_score,
 * and the methods convert between them.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;
using System.Linq;

namespace Logic
{
    public class VipM : MonoBehaviour
    {

        public static bool EnablePlatinum = true;

        private static List<IRow> platformVipData;
        private static string tmpPlatformType;
        /// <summary>
        /// MAX_LEVEL and MAX_RANK_LEVEL cache maxima that are computed once; 0 means not yet
        /// computed.
        /// </summary>
        private static int MAX_LEVEL;
        private static int MAX_RANK_LEVEL;
        /// <summary>
        /// 通过VIP等阶获取所需要VIP积分
        /// </summary>
        /// <param name="rank">VIP等阶</param>
        /// <returns></returns>
        public static int GetVipCostByRank(int rank)
        {
            // This call is made to fill platformVipData, and the loop then reads that field
            // directly. The first row with a matching rank wins, and 0 is returned when no rank
            // matches.
            GetVipData();
            foreach(IRow config in platformVipData)
            {
                if(rank == config.Query<int>("rank"))
                {
                    return config.Query<int>("sum_score");
                }
            }
            return 0;
        }
        /// <summary>
        /// 获取最大的VIP等级
        /// </summary>
        /// <returns>等级</returns>
        public static int GetMaxVipLevel()
        {
            if (MAX_LEVEL == 0)
            {
                GetVipData();
                foreach (IRow config in platformVipData)
                {
                    MAX_LEVEL = Mathf.Max(MAX_LEVEL, config.Query<int>("level"));
                }
            }
            return MAX_LEVEL;
        }

        /// <summary>
        /// 获取最大的VIP等阶
        /// </summary>
        /// <returns>等阶</returns>
        public static int GetMaxVipRankLevel()
        {
            if(MAX_RANK_LEVEL == 0)
            {
                GetVipData();
                foreach (IRow config in platformVipData)
                {
                    MAX_RANK_LEVEL = Mathf.Max(MAX_RANK_LEVEL, config.Query<int>("rank"));
                }
            }
            return MAX_RANK_LEVEL;
        }

        /// <summary>
        /// 获取用户当前VIP等级
        /// </summary>
        /// <returns>VIP等级</returns>
        public static int GetUserVipLevel()
        {
            return ME.user.dbase.Query("charge_vip/level", 0);
        }

        /// <summary>
        /// 获取用户在指定的VIP积分下能到达的VIP等级
        /// </summary>
        /// <param name="score">VIP积分</param>
        /// <returns>VIP等级</returns>
        public static int GetUserVipRankLevel(int score)
        {
            int rank = 0;
            // Rows are walked in config order, and each row whose threshold the score reaches
            // overwrites rank. With ascending thresholds, this gives the highest rank reached.
            // Example: thresholds 0, 100 and 500 for ranks 1, 2 and 3, with a score of 300, give
            // rank 2. A score below every threshold gives 0.
            foreach (IRow config in GetVipData())
            {
                if (score >= config.Query<int>("sum_score"))
                {
                    rank = config.Query<int>("rank");
                }
            }
            return rank;
        }

        /// <summary>
        /// 获取用户当前VIP等级对应的VIP等阶
        /// </summary>
        /// <returns>VIP等阶</returns>
        public static int GetUserVipRankLevel()
        {
            return GetRankByLevel(GetUserVipLevel());
        }

        /// <summary>
        ///  根据VIP等级获取VIP等阶
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static int GetRankByLevel(int level)
        {
            // A level with no row maps to rank 0.
            IRow config =GetVipData().Find(c=>c.Query<int>("level")==level);
            if (config == null) return 0;
            return config.Query<int>("rank");
        }

        /// <summary>
        /// 获取用户VIP积分
        /// </summary>
        /// <returns>累计VIP积分</returns>
        public static int GetUserVipCost()
        {
            return ME.user.dbase.Query("charge_vip/sum_score", 0);
        }

        /// <summary>
        /// 获取用户当前礼包码数量
        /// </summary>
        /// <returns>礼包码数量</returns>
        public static int GetUserGiftNum()
        {
            return ME.user.dbase.Query("charge_vip/bonus", 0);
        }

        /// <summary>
        /// 通过等级获取VIP积分
        /// </summary>
        /// <param name="level">VIP等级</param>
        /// <returns></returns>
        public static int GetSumScoreByLevel(int level)
        {
            IRow config = GetVipData().Find(c => c.Query<int>("level") == level);
            if (config == null) return 0;
            return config.Query<int>("sum_score");
        }

        /// <summary>
        /// 获取用户累计白金海豚充值量
        /// </summary>
        /// <returns></returns>
        public static int GetUserPlatinumBonus()
        {
            // When the player has no platinum_bonus value, 150000 is returned rather than 0.
            int num = 150000;
            return ME.user.dbase.Query("charge_vip/platinum_bonus", num);
        }

        /// <summary>
        /// 通过VIP等级获取VIP礼品信息
        /// </summary>
        /// <param name="level">VIP等级</param>
        /// <returns>描述信息</returns>
        public static string GetVipGifeInfo(int level)
        {
            IRow config = GetVipData().Find(c => c.Query<int>("level") == level);
            if(config != null)
            {
                return config.Query<string>("gift_desc");
            }
            return string.Empty;
        }

        /// <summary>
        /// 通过VIP等级获取VIP的特权信息
        /// </summary>
        /// <param name="level">VIP等级</param>
        /// <returns>描述信息</returns>
        public static string GetVipPrivilegeInfo(int level)
        {
            IRow config = GetVipData().Find(c => c.Query<int>("level") == level);
            if (config != null)
            {
                return config.Query<string>("privilege_desc");
            }
            return string.Empty;
        }


        public static LPCValue GetVipPrivilegeByRank(int rank)
        {
            var configs = GetVipData();
            foreach(var c in configs)
            {
                if(c.Query<int>("rank") == rank)
                {
                    // privilege is stored as an LPC string and is restored into a value on every
                    // call.
                    return LPCRestoreString.RestoreFromString(c.Query<string> ("privilege"));
                }
            }
            return null;
        }

        /// <summary>
        /// 通过VIP等级获取VIP的等级信息
        /// </summary>
        /// <param name="level">VIP等级</param>
        /// <returns>描述信息</returns>
        public static IRow GetVipLevelInfo(int level)
        {
            List<IRow> configs = GetVipData();
            foreach( IRow config in configs)
            {
                if(config.Query<int>("level") == level)
                {
                    return config;
                }
            }
            return null;
        }


        /// <summary>
        /// 获取VIP数据
        /// </summary>
        public static List<IRow> GetVipData()
        {
            // The cache is rebuilt on first use and whenever the platform type differs from the
            // one it was built for.
            if(tmpPlatformType != OptionM.platformType || platformVipData == null)
            {
                string CurrentPlatform=string.Empty;
                tmpPlatformType = OptionM.platformType;
                platformVipData = new List<IRow>();
                foreach (IRow config in GameConfig_charge_vip.instance.Values)
                {
                    CurrentPlatform = config.Query<string>("platform");
                    if (CurrentPlatform == "*" || CurrentPlatform == OptionM.platformType)
                    {
                        platformVipData.Add(config);
                    }
                }
            }

            // Each caller gets its own list, but the rows themselves are shared with the cache.
            return new List<IRow>(platformVipData);
        }

        /// <summary>
        /// 获取VIP礼品
        /// </summary>
        /// <param name="level">VIP等级</param>
        /// <returns></returns>
        public static LPCValue GetVipReward(int level)
        {
            // The gift_desc column holds a formula that ScriptM evaluates with the level as its
            // argument. Empty text means no reward, so null is returned.
            string formula = GetVipGifeInfo(level);
            if (String.IsNullOrEmpty(formula)) return null;
            return ScriptM.Formula<LPCValue>(formula, level);
        }
        
    }

}
