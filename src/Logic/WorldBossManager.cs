/*
 * Holds the world boss state pushed from the server in public static fields, and answers timing
 * and reward questions from it and from the player's own fight and bonus records. The six gem
 * costs are read from the gem_cost config when the class is first used. Reward checks compare the
 * date in the player's last fight version with the event's start time. GetReward sends the claim
 * command for the current boss, and GetLastReward sends it for each boss id from 1 to 7 that has
 * pending bonuses.
 */
using System;
using Logic;
using Logic.LPC;

namespace Logic
{
    public class WorldBossManager
    {
        public static int bossId;
        public static int bossIconId;
        public static int bossLevel;
        public static int bossCurrentHp;
        public static int bossTotalHp;
        public static String bossName;
        public static bool canSupplement = false;
        public static int userRank;
        public static LPCValue topInfo;
        public static LPCValue killerInfo;
        public static int startTime = 0;
        public static int endTime = 0;

        /// <summary>
        /// These costs are read once, when the class is first touched, so later config changes are
        /// not picked up.
        /// </summary>
        public static int gemCost_1 = GameConfig_gem_cost_config.instance.FindByKey("id", "world_boss1").Query<int>("num");
        public static int gemCost_2 = GameConfig_gem_cost_config.instance.FindByKey("id", "world_boss2").Query<int>("num");
        public static int gemCost_3 = GameConfig_gem_cost_config.instance.FindByKey("id", "world_boss3").Query<int>("num");
        public static int gemCost_4 = GameConfig_gem_cost_config.instance.FindByKey("id", "world_boss4").Query<int>("num");
        public static int gemCost_5 = GameConfig_gem_cost_config.instance.FindByKey("id", "world_boss5").Query<int>("num");
        public static int gemCost_6 = GameConfig_gem_cost_config.instance.FindByKey("id", "world_boss6").Query<int>("num");

        public static bool IsShow()
        {
            // A nonzero start time means an event has been announced, even before it opens.
            return startTime != 0;
        }
        public static bool IsOpen()
        {
            // Both ends of this window are exclusive, unlike the tournament window.
            return startTime < Communicate.ServerTime && Communicate.ServerTime < endTime;
        }
        public static void Clear()
        {
            // -1 marks the rank as unknown; the boss fields and times are left as they are.
            userRank = -1;
            topInfo = null;
            killerInfo = null;
        }
        public static string GetVision()
        {
            LPCValue fightInfo = ME.user.Query<LPCValue>("world_boss_fight_info");
            return fightInfo.AsMapping != null ? fightInfo.AsMapping["version"].AsString : null;
        }
        public static int GetUserDamager()
        {
            LPCValue fightInfo = ME.user.Query<LPCValue>("world_boss_fight_info");
            return fightInfo.AsMapping != null ? fightInfo.AsMapping["score"].AsInt : 0;
        }

        public static int LastJoinTime()
        {
            var version = GetVision();
            if (version != null)
            {
                // version must begin with a four-digit year, then a two-digit month, then a
                // two-digit day.
                DateTime data = new DateTime(
                    int.Parse(version.Substring(0, 4)),
                    int.Parse(version.Substring(4, 2)),
                    int.Parse(version.Substring(6, 2))
                );
                DateTime todayData = new DateTime(1970, 1, 1).AddSeconds(startTime);
                // The result is the difference in day-of-year between the event start, taken in
                // UTC from startTime, and the last fight. 0 means the same date, 1 the day before,
                // and -1 that there is no fight record.
                return todayData.DayOfYear - data.DayOfYear;
            }
            return -1;
        }

        public static bool CanGetReward()
        {
            // Rewards are offered only when this difference is 1 or less, which includes the
            // no-record value -1.
            if (LastJoinTime() <= 1)
            {
                LPCValue bonusInfo = ME.user.Query<LPCValue>("world_boss_bonus");
                if (!bonusInfo.IsUndefined)
                {
                    // A pending bonus for the current boss id is a non-empty array.
                    LPCValue cur = bonusInfo.AsMapping[bossId];
                    return cur != null && cur.AsArray.Count != 0;
                }
            }
            return false;
        }

        public static void GetReward()
        {
            Operation.CmdGetWorldBossBonus.Go(bossId);
        }

        public static void GetLastReward()
        {
            LPCValue bonusInfo = ME.user.Query<LPCValue>("world_boss_bonus");
            if (!bonusInfo.IsUndefined)
            {
                // Boss ids 1 to 7 are tried, and a claim is sent for each one with a non-empty
                // bonus list.
                for (int i = 1; i < 8; i++)
                {
                    LPCValue cur = bonusInfo.AsMapping[i];
                    if (cur != null && cur.AsArray.Count != 0)
                    {
                        Operation.CmdGetWorldBossBonus.Go(i);
                    }
                }
            }
        }


    }
}
