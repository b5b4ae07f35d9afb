/*
 * Static queries over the abyss instance config table, whose rows carry "step", "belong", "name"
 * and "desc", combined with the current player's abyss task record. TaskM returns that record for
 * the key "abyss_instance@" followed by the player's rid. Some members read only the table. Others
 * read the record's "step" or "cur_step" and look those numbers up in the table through its "step"
 * key. bonusOnFinish is public static state that canReturn and firstPass inspect.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
	/// <summary>
	/// Class AbyssM
	/// Manager of abyss instance info.
	/// </summary>
    public class AbyssM
    {
        public AbyssM()
        {
        	
        }

        /// <summary>
        /// Distinct "belong" values in the order they first appear in the table, so a layer that
        /// spans many steps is added once.
        /// </summary>
        public static List<string> Layers
        {
            get
            {
                List<string> list = new List<string>();
                foreach (IRow row in GameConfig_abyss_instance.instance.Values)
                {
                    if (list.Contains(row.Query<string>("belong")))
                        continue;
                    list.Add(row.Query<string>("belong"));
                }
                return list;
            }
        }

        /// <summary>
        /// Public and assignable from outside; while it is null, canReturn and firstPass both
        /// return false.
        /// </summary>
        public static LPCValue bonusOnFinish = null;
        public static bool canReturn
        {
            get
            {
                if (bonusOnFinish == null)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// The short-circuit on canReturn keeps the mapping lookups from running on a null
        /// bonusOnFinish. The result is true only when "task_type" is "abyss" and the first-pass
        /// entry equals 1.
        /// </summary>
        public static bool firstPass
        {
            get
            {
                if (canReturn && bonusOnFinish.AsMapping["task_type"].AsString == "abyss" && bonusOnFinish.AsMapping["first_passs"].AsInt == 1)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// True only when a task record exists and its mapping has at least one entry; an empty
        /// mapping counts as not enabled.
        /// </summary>
        public static bool Enable
        {
            get
            {
                LPCValue retMap = TaskM.GetTaskInfo(string.Format("{0}@{1}", "abyss_instance", ME.GetRid()));
                if (retMap != null && retMap.AsMapping.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when Enable is false. The loop stops at the first row
        /// whose step exceeds the recorded "step", so it relies on rows being ordered by ascending
        /// step. For example, with a recorded step of 5 and rows for steps 1 to 8, it collects the
        /// distinct layers of steps 1 to 5.
        /// </summary>
        public static List<string> FightedLayers
        {
            get
            {
                List<string> list = new List<string>();
                if (!Enable)
                {
                    return null;
                }
                LPCValue retMap = TaskM.GetTaskInfo(string.Format("{0}@{1}", "abyss_instance", ME.GetRid()));
                int currStep = retMap.AsMapping["step"].AsInt;
                foreach (IRow row in GameConfig_abyss_instance.instance.Values)
                {
                    if (row.Query<int>("step") > currStep)
                        break;
                    if (list.Contains(row.Query<string>("belong")))
                        continue;
                    list.Add(row.Query<string>("belong"));
                }
                return list;
            }
        }

        public static int MaxStep
        {
            get
            {
                // Returns 0 when there is no task info, like CurrStep. This reads "step", the same field
                // FightedLayers uses as its cut-off, while CurrStep reads "cur_step".
                LPCValue retMap = TaskM.GetTaskInfo(string.Format("{0}@{1}", "abyss_instance", ME.GetRid()));
                if (retMap == null)
                {
                    return 0;
                }
                return retMap.AsMapping["step"].AsInt;
            }
        }

        /// <summary>
        /// Returns 0 when there is no record or when the record has no "cur_step" entry.
        /// </summary>
        public static int CurrStep
        {
            get
            {
                LPCValue retMap = TaskM.GetTaskInfo(string.Format("{0}@{1}", "abyss_instance", ME.GetRid()));
                if (retMap == null || retMap.AsMapping["cur_step"] == null)
                {
                    return 0;
                }
                return retMap.AsMapping["cur_step"].AsInt;
            }
        }

        /// <summary>
        /// Maps "cur_step" to its table row and returns that row's "belong"; returns string.Empty
        /// when there is no record.
        /// </summary>
        public static string CurrLayer
        {
            get
            {
                LPCValue retMap = TaskM.GetTaskInfo(string.Format("{0}@{1}", "abyss_instance", ME.GetRid()));
                if (retMap == null)
                {
                    return string.Empty;
                }
                int cur = retMap.AsMapping["cur_step"].AsInt;
                return GetInstanceInfo(cur).Query<string>("belong");
            }
        }

        public static List<IRow> FindSteps(string belong)
        {
            List<IRow> retList = new List<IRow>();

            foreach (IRow row in GameConfig_abyss_instance.instance.Values)
            {
                if (row.Query<string>("belong") != belong)
                    continue;
                retList.Add(row);
            }
            return retList;
        }

        /// <summary>
        /// Finds the row whose "step" equals the argument and appends a newline to its "desc", so
        /// several results can be joined line by line; returns string.Empty when no row matches.
        /// </summary>
        public static string FindDesc(int step)
        {
            IRow row = GameConfig_abyss_instance.instance.FindByKey("step", step);
            if (row != null)
            {
                return string.Format("{0}\n", row.Query<string>("desc"));
            }
            return string.Empty;
        }

        public static IRow GetInstanceInfo(int step)
        {
            return GameConfig_abyss_instance.instance.FindByKey("step", step);
        }

        /// <summary>
        /// Counts table rows, so it equals the top step number only when steps run from 1 to N with
        /// no gaps.
        /// </summary>
        public static int HighestStep
        {
            get 
            {
                return GameConfig_abyss_instance.instance.Count;
            }
        }

        /// <summary>
        /// Linear scan comparing each row's "name"; returns true on the first match.
        /// </summary>
        public static bool IsAbyssInstance(string name)
        {
            foreach (IRow row in GameConfig_abyss_instance.instance.Values)
            {
                if (row.Query<string>("name") == name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
