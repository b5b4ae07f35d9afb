using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// The weekend activity scene (world map activity tab, InstancePanel2 WEEKEND). Its time comes
    /// in msg_notify_activity_time (task "weekend": start_time, end_time, extra_info); the player's
    /// progress is in the user's dbase: weekend_cp (checkpoints cleared, five a day),
    /// weekend_chip, and weekend_bonus (the ids of the chests taken).
    /// </summary>
    public class ActivitySceneM
    {
        /// <summary>
        /// Kinds of activity scene; Arena is ActivityM.ActivitySceneType.Arena.
        /// </summary>
        public static class ASType
        {
            public const int None = 0;
            public const int Arena = ActivityM.ActivitySceneType.Arena;
            public const int AS_Normal = 2;
            public const int Weekend = AS_Normal;
        }

        public static class ActivitySceneType
        {
            public const int WEEKEND = ASType.Weekend;
        }

        /// <summary>
        /// Checkpoints of one weekend day: the chest of day i opens at i * 5.
        /// </summary>
        const int DAY_CP = 5;

        public static int curASType = ASType.None;

        public static LPCValue weekendData;

        private static int WeekendTime(string key)
        {
            if (weekendData == null || !weekendData.IsMapping || weekendData.AsMapping[key] == null)
                return 0;
            return weekendData.AsMapping[key].AsInt;
        }

        public static int GetWeekendEndTime()
        {
            return WeekendTime("end_time");
        }

        /// <summary>
        /// Whether the weekend activity runs now.
        /// </summary>
        public static bool weekendEnable
        {
            get
            {
                int now = Communicate.ServerTime;
                return weekendData != null && WeekendTime("start_time") <= now && now < GetWeekendEndTime();
            }
        }

        public static bool ActivitySceneEnable
        {
            get
            {
                return weekendEnable;
            }
        }

        /// <summary>
        /// The shown names of the weekend days' instances, by instance name.
        /// </summary>
        public static Dictionary<string, object> weekendInstanceCn
        {
            get
            {
                Dictionary<string, object> names = new Dictionary<string, object>();
                for (int i = 1; i <= 4; i++)
                {
                    string en = "Weekendday" + i;
                    names[en] = InstanceM.GetNameCN(en);
                }
                return names;
            }
        }

        /// <summary>
        /// When the weekend lies ahead, the time it starts; else empty.
        /// </summary>
        public static string remaindTimeDesc()
        {
            int start = WeekendTime("start_time");
            if (start <= Communicate.ServerTime)
                return string.Empty;
            return GameUtil.GetServerTime(start).ToString("MM-dd HH:mm");
        }

        public static int GetWeekendCp()
        {
            return ME.user.Query<int>("weekend_cp");
        }

        public static bool HasGetWeekendBonus(int boxId)
        {
            LPCArray taken = ME.user.Query<LPCArray>("weekend_bonus");
            if (taken == null)
                return false;
            foreach (LPCValue v in taken.Values)
            {
                if (v.IsInt && v.AsInt == boxId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The chest of a day opens once the day's checkpoints are cleared.
        /// </summary>
        public static bool CanOpenBonusBox(int boxId)
        {
            return GetWeekendCp() >= boxId * DAY_CP;
        }

        public static bool CanGetBonusBox(int boxId)
        {
            return CanOpenBonusBox(boxId) && !HasGetWeekendBonus(boxId);
        }

        private static int BoxInfo(int boxId, string key)
        {
            LPCValue boxes = weekendData == null || !weekendData.IsMapping ? null : Dbase.ExpressQuery("extra_info/box", weekendData.AsMapping);
            if (boxes == null || !boxes.IsArray || boxId < 1 || boxId > boxes.AsArray.Count)
                return 0;
            LPCValue box = boxes.AsArray[boxId - 1];
            if (!box.IsMapping || box.AsMapping[key] == null)
                return 0;
            return box.AsMapping[key].AsInt;
        }

        /// <summary>
        /// Weekend chips a chest costs (extra_info/box of the weekend, one mapping per chest).
        /// </summary>
        public static int GetBonusBoxCost(int boxId)
        {
            return BoxInfo(boxId, "cost");
        }

        /// <summary>
        /// Gems paid for each missing chip.
        /// </summary>
        public static int GetBonusBoxGemRate(int boxId)
        {
            return BoxInfo(boxId, "gem_rate");
        }
    }
}
