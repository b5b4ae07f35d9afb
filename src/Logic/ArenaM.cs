using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// Arena data: the user's own arena record lives in the user's dbase ("arena": targets,
    /// results, bonus, challenge/win/remain/reset times; "chop"; the ladder_* attributes); the
    /// opponents' details, the ladder targets, the fight record and the chop round come in
    /// messages (msg_arena_target, msg_arena_revenge_target, msg_notify_ladder_targets,
    /// msg_arena_record, msg_notify_chop_result) and are kept here.
    /// </summary>
    public class ArenaM
    {
        private static Dictionary<string, LPCValue> targets = new Dictionary<string, LPCValue>();
        private static Dictionary<string, LPCValue> revengers = new Dictionary<string, LPCValue>();
        private static LPCValue ladderTargets;
        private static LPCValue record;
        private static LPCValue chop;

        public static void SetTargetInfo(string rid, LPCValue data)
        {
            targets[rid] = data;
        }

        /// <summary>
        /// A revenge target is kept by name, and by rid too when its data carries one.
        /// </summary>
        public static void SetRevengerInfo(string name, LPCValue data)
        {
            revengers[name] = data;
            if (data != null && data.IsMapping && data.AsMapping["rid"] != null && data.AsMapping["rid"].IsString)
                targets[data.AsMapping["rid"].AsString] = data;
        }

        /// <summary>
        /// The details of an opponent, or null when none came for that rid.
        /// </summary>
        public static LPCValue GetTarget(string rid)
        {
            LPCValue v;
            if (rid != null && targets.TryGetValue(rid, out v))
                return v;
            return null;
        }

        public static LPCValue GetMyData()
        {
            LPCValue arena = ME.user.Query("arena");
            if (arena == null || !arena.IsMapping)
                return LPCValueFactory.CreateMapping();
            return arena;
        }

        /// <summary>
        /// Challenges left today.
        /// </summary>
        public static int GetRemainTimes()
        {
            return ME.user.Query<int>("arena/remain_times");
        }

        /// <summary>
        /// Times the challenges were bought back today.
        /// </summary>
        public static int GetResetTimes()
        {
            return ME.user.Query<int>("arena/reset_times");
        }

        /// <summary>
        /// How often the challenges may be bought back a day: a VIP improvement of the user.
        /// </summary>
        public static int GetMaxRestTimes()
        {
            return ME.user.Query<int>("improvement/arena_reset_times");
        }

        /// <summary>
        /// The result against a target of the challenge tiers: 1 beaten, 0 not yet.
        /// </summary>
        public static int CheckResult(string rid)
        {
            LPCMapping results = ME.user.Query<LPCMapping>("arena/results");
            if (rid == null || results == null || !results.ContainsKey(rid))
                return 0;
            return results[rid].AsInt;
        }

        /// <summary>
        /// One entry per challenge tier: 1 when its chest was opened.
        /// </summary>
        public static LPCValue GetBonus()
        {
            return ME.user.Query("arena/bonus");
        }

        public static void SetLadderTargets(LPCValue value)
        {
            ladderTargets = value;
        }

        public static LPCArray GetLadderTarget()
        {
            if (ladderTargets == null || !ladderTargets.IsArray)
                return new LPCArray();
            return ladderTargets.AsArray;
        }

        /// <summary>
        /// Server time until which a lost ladder fight keeps the ladder closed.
        /// </summary>
        public static int GetLadderFailTime()
        {
            return ME.user.QueryAttrib("ladder_fail_time");
        }

        public static int GetLadderRewardTime()
        {
            return ME.user.QueryAttrib("ladder_bonus_time");
        }

        /// <summary>
        /// The daily ladder reward is given at 20:00; it counts as taken once taken after that.
        /// </summary>
        public static bool IsGetArenaLadderReward()
        {
            return GameUtil.IsGetReward(GetLadderRewardTime(), 20);
        }

        public static bool IsGetArenaChopReward()
        {
            return GameUtil.IsGetReward(ME.user.Query<int>("chop/bonus_time"), 5);
        }

        public static void SetRecord(LPCValue list)
        {
            record = list;
        }

        public static LPCValue GetRecord()
        {
            return record;
        }

        public static void SetchopResult(LPCValue para)
        {
            chop = para;
        }

        public static LPCValue GetChop()
        {
            return chop;
        }
    }
}
