/*
 * Holds duel state in static fields and reads values from the duelInfo mapping. Each reader falls
 * back to 0 or null when the mapping is absent, is not a mapping, or lacks the key. IsDuelOpen
 * compares the stored start and end times with server time.
 */
using UnityEngine;
using Logic.LPC;
namespace Logic
{
    public class DuelM
    {
        /// <summary>
        /// 斗天功信息
        /// </summary>
        public static LPCValue duelInfo;
        public static int MAX_STEP = 100;
        public static int startTime = 0;
        public static int endTime = 0;
        public static LPCValue topInfo;
        /// <summary>
        /// 每日斗天功战斗次数
        /// </summary>
        public static int GetFightTime()
        {
            // Reads the daily count from the user's dbase, or 0 when it is unset.
            return ME.user.dbase.Query<int>("duel_fight_time", 0);
        }

        public static int GetDeulStep()
        {
            if (duelInfo == null || !duelInfo.IsMapping || !duelInfo.AsMapping.ContainsKey("step"))
            {
                return 0;
            }
            // Adds 1 to the stored value, so a stored 0 reports 1 and a result of 0 means no data.
            return duelInfo.AsMapping["step"].AsInt + 1;
        }
        public static int GetDeulBonus()
        {
            if (duelInfo == null || !duelInfo.IsMapping || !duelInfo.AsMapping.ContainsKey("bonused"))
            {
                return 0;
            }
            // Same offset as the step: a stored bonused of 2 reports 3.
            return duelInfo.AsMapping["bonused"].AsInt + 1;
        }
        public static int GetDuelWin()
        {
            if (duelInfo == null || !duelInfo.IsMapping || !duelInfo.AsMapping.ContainsKey("win"))
            {
                return 0;
            }
            return duelInfo.AsMapping["win"].AsInt;
        }
        public static int GetDuelLose()
        {
            if (duelInfo == null || !duelInfo.IsMapping || !duelInfo.AsMapping.ContainsKey("lose"))
            {
                return 0;
            }
            return duelInfo.AsMapping["lose"].AsInt;
        }
        public static LPCValue GetDuelTarget()
        {
            if (duelInfo == null || !duelInfo.IsMapping || !duelInfo.AsMapping.ContainsKey("targets"))
            {
                return null;
            }
            return duelInfo.AsMapping["targets"];
        }
        public static bool IsDuelOpen()
        {
            // Both bounds are exclusive: with start 100 and end 200, the duel is open only for
            // server times 101 through 199.
            if (startTime < Communicate.ServerTime && endTime > Communicate.ServerTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static int bonusStep;
    }
}
