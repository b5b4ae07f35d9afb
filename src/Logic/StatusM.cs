/*
 * Indexes the status config table once, in the static constructor, by alias and by numeric status.
 * Lookups, dimension checks and per-object condition queries are all answered from those two maps.
 * String overloads resolve the alias to a number first. UpdateStatus writes an object's status
 * value and then raises eventStatusUpdated.
 */
using System.Collections.Generic;

using Logic.LPC;

namespace Logic
{
    public class StatusM
    {
        /// <summary>
        /// Maps an alias to its status number; a later config row with the same alias overwrites an
        /// earlier one.
        /// </summary>
        private static Dictionary<string, int> statusAlias = new Dictionary<string, int>();
        private static Dictionary<int, IRow> datas = new Dictionary<int, IRow>();

        public delegate void StatusUpdatedHook(Property who);
        public static event StatusUpdatedHook eventStatusUpdated;

        /// <summary>
        /// When the status table is not loaded, both maps stay empty, so GetStatusInfo returns null
        /// and GetStatusIndex returns 0 for every input.
        /// </summary>
        static StatusM()
        {
            if (GameConfig_status.instance == null)
                return;
            foreach (IRow data in GameConfig_status.instance.Values)
            {
                statusAlias[data.Query<string>("alias")] = data.Query<int>("status");
                datas[data.Query<int>("status")] = data;
            }
        }

        //--------------------------------------------------------------------------------
        // Conditional._status* interface
        //--------------------------------------------------------------------------------
        public static bool CheckStatusDimension(int status, int dimension)
        {
            return CheckStatusDimension(status, dimension, false);
        }

        public static bool CheckStatusDimension(string status, int dimension)
        {
            return CheckStatusDimension(status, dimension, false);
        }
        /// <summary>
        /// 指定状态是否具备specified_dimension维度
        /// </summary>
        public static bool CheckStatusDimension(int status, int dimension, bool excludeShare)
        {
            IRow statusInfo = GetStatusInfo(status);
            if (statusInfo == null)
                return false;
            if (!excludeShare)
            {
                //LIMITED维度的状态与NORMAL维度的状态可以共存(互为置换)
                return (dimension & statusInfo.Query<int>("dimension")) != 0;
            }
            return statusInfo.Query<int>("dimension") == dimension;
        }

        /// <summary>
        /// 指定状态是否具备specified_dimension维度
        /// </summary>
        public static bool CheckStatusDimension(string status, int dimension, bool excludeShare)
        {
            IRow statusInfo = GetStatusInfo(status);
            if (statusInfo == null)
                return false;
            if (!excludeShare)
            {
                //LIMITED维度的状态与NORMAL维度的状态可以共存(互为置换)
                return (dimension & statusInfo.Query<int>("dimension")) != 0;
            }
            return statusInfo.Query<int>("dimension") == dimension;
        }

        /// <summary> 查询一个状态的信息 </summary>
        public static IRow GetStatusInfo(int status)
        {
            IRow ret = null;
            if (!datas.ContainsKey(status))
                return null;
            ret = datas[status];
            return ret;
        }

        public static IRow GetStatusInfo(string status)
        {
            if (!statusAlias.ContainsKey(status))
                return null;
            return GetStatusInfo(statusAlias[status]);
        }

        /// <summary>
        /// Returns the internal map itself, so changes made by a caller affect every later lookup.
        /// </summary>
        public static Dictionary<int, IRow> GetAllStatusInfo()
        {
            return datas;
        }

        /// <summary>
        /// Unknown aliases give 0, which QueryCondition then uses as a key.
        /// </summary>
        public static int GetStatusIndex(string status)
        {
            if (!statusAlias.ContainsKey(status))
                return 0;
            return statusAlias[status];
        }

        public static string GetStatusAlias(int status)
        {
            return GetStatusInfo(status).Query<string>("alias");
        }

        /// <summary>
        /// The string form is already the alias, so it is returned unchanged without a table
        /// lookup.
        /// </summary>
        public static string GetStatusAlias(string status)
        {
            return status;
        }

        public static string GetStatusMemo(int status)
        {
            return GetStatusInfo(status).Query<string>("memo");
        }

        public static string GetStatusMemo(string status)
        {
            return GetStatusInfo(status).Query<string>("memo");
        }

        /// <summary>
        /// The value is stored before the event fires, so handlers that read who see the new
        /// status.
        /// </summary>
        public static void UpdateStatus(Property who, LPCValue status)
        {
            who.dbase.Set("status", status);
            if (eventStatusUpdated != null)
                eventStatusUpdated(who);
        }

        /// <summary> 查询某对象状态的条件信息 </summary>
        public static LPCValue QueryCondition(Property who, string status)
        {
            // The condition mapping is keyed by status number, so the alias is resolved first. A
            // missing or non-mapping condition, or no entry for that number, gives null.
            int index = GetStatusIndex(status);
            LPCValue c = who.Query("condition");
            if (c == null || !c.IsMapping || !c.AsMapping.ContainsKey(index))
                return null;
            return c.AsMapping[index];
        }
    }
}
