/*
 * Answers questions about the player's progress through a staged instance whose steps are rows of
 * GameConfig_devil_instance, each belonging to a named layer. Most members read the player's task
 * record under "devil@" plus the player's rid. In that record, "step" is the furthest reached
 * step, "cur_step" the current one, and "cd" a bound that CanFight checks. Layer queries combine
 * these values with config rows, and MaxLayer also consults mainline checkpoint state through
 * CanEnterNext. bonusOnFinish is static state assigned from outside, and its presence drives
 * canReturn and firstPass.
 */
using System.Collections.Generic;

using Logic.LPC;
namespace Logic
{
    public class DemonCityM
    {
        /// <summary>
        /// Stays null until assigned from outside; canReturn and firstPass depend on it.
        /// </summary>
        public static LPCValue bonusOnFinish = null;
        public static List<string> Layers
        {
            get
            {
                // Collects each distinct "belong" value once, in config enumeration order; a new
                // list is built on every access.
                List<string> layers = new List<string>();
                foreach (var i in GameConfig_devil_instance.instance.Values)
                {
                    if (layers.Contains(i.Query<string>("belong")))
                        continue;
                    else
                        layers.Add(i.Query<string>("belong"));
                }
                return layers;
            }
        }

        #region 选关
        public static bool canReturn { get { if (bonusOnFinish == null) return false; return true; } }

        public static bool firstPass
        {
            get
            {
                // Both keys are read as written: "task_type" must equal "devil" and "first_passs"
                // must equal 1.
                if (canReturn && bonusOnFinish.AsMapping["task_type"].AsString == "devil" && bonusOnFinish.AsMapping["first_passs"].AsInt == 1)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Unlocked at user level 58 or above.
        /// </summary>
        public static bool Enable { get { return ME.user.QueryAttrib("level") >= 58; } }
        public static List<string> FightedLayers
        {
            get
            {
                List<string> layers = new List<string>();
                // Returns null rather than an empty list when locked, which is why MaxLayer tests
                // for null.
                if (!Enable) return null;
                LPCValue inst_info = TaskM.GetTaskInfo("devil@" + ME.GetRid());
                int step = inst_info.AsMapping["step"].AsInt;
                foreach (var i in GameConfig_devil_instance.instance.Values)
                {
                    // Stops at the first row whose step exceeds the reached step, so rows after it
                    // in enumeration order are never examined.
                    if (i.Query<int>("step") > step)
                        break;
                    if (layers.Contains(i.Query<string>("belong")))
                        continue;
                    else
                        layers.Add(i.Query<string>("belong"));
                }
                return layers;
            }
        }

        public static int MaxStep
        {
            get
            {
                // Re-reads the task record on every access.
                LPCValue inst_info = TaskM.GetTaskInfo("devil@" + ME.GetRid());
                return inst_info.AsMapping["step"].AsInt;
            }
        }

        /// <summary>
        /// Returns 0 when there is no task info or no "cur_step" entry. MaxStep, FightedLayers and
        /// GetCD do not guard this way.
        /// </summary>
        public static int CurrStep
        {
            get
            {
                LPCValue inst_info = TaskM.GetTaskInfo("devil@" + ME.GetRid());
                if (inst_info == null || inst_info.AsMapping["cur_step"] == null) return 0;
                return inst_info.AsMapping["cur_step"].AsInt;
            }
        }

        public static string CurrLayer
        {
            get
            {
                LPCValue inst_info = TaskM.GetTaskInfo("devil@" + ME.GetRid());
                if (inst_info == null) return string.Empty;
                // A missing task record, a missing "cur_step" entry or a missing config row each
                // yield an empty string.
                if (inst_info.AsMapping["cur_step"] == null) return string.Empty;
                int step = inst_info.AsMapping["cur_step"].AsInt;
                IRow row = GetInstanceInfo(step);
                if (row == null) return string.Empty;
                return row.Query<string>("belong");
            }
        }
        public static string MaxLayer
        {
            get
            {
                LPCValue inst_info = TaskM.GetTaskInfo("devil@" + ME.GetRid());
                if (inst_info == null) return string.Empty; ;
                int step = inst_info.AsMapping["step"].AsInt;
                // At step 1 or below, the current layer is used directly.
                if (step <= 1)
                    return CurrLayer;
                string mainline = DemonCityM.GetMainline(DemonCityM.MaxStep);
                // Steps back one when the reached step cannot be fought under the cd bound or when
                // the mainline tied to MaxStep is not fully cleared. Example: step 5 with cd 5
                // makes CanFight false, so the layer of step 4 is reported.
                if (!DemonCityM.CanFight(step) || !DemonCityM.CanEnterNext(DemonCityM.FightedLayers == null ? 0 : DemonCityM.FightedLayers.Count, mainline))
                    step--;
                string layer = GetInstanceInfo(step).Query<string>("belong");
                // An empty belong value falls back to the current layer.
                if (string.IsNullOrEmpty(layer))
                    layer = CurrLayer;
                return layer;
            }
        }
        static int GetCD()
        {
            LPCValue inst_info = TaskM.GetTaskInfo("devil@" + ME.GetRid());
            // A missing "cd" entry reads as 0, which CanFight treats as no bound.
            if (inst_info.AsMapping["cd"] != null)
                return inst_info.AsMapping["cd"].AsInt;
            return 0;
        }
        public static bool CanFight(int step)
        {
            // Example: cd 7 allows steps up to 6, and step 7 or higher returns false.
            if (GetCD() == 0) return true;
            return GetCD() > step;
        }
        public static bool AllFinished
        {
            get
            {
                if (GameConfig_devil_instance.instance != null)
                {
                    // Takes the row whose step equals the row count minus one, and uses its layer
                    // as the final layer.
                    IRow row = GameConfig_devil_instance.instance.FindByKey("step", GameConfig_devil_instance.instance.Count - 1);
                    if (row != null)
                    {
                        string belong = row.Query<string>("belong");
                        List<InstanceMapRound> rboList = new List<InstanceMapRound>();
                        List<IRow> rbList = DemonCityM.FindSteps(belong);
                        for (int i = 0; i < rbList.Count; i++)
                        {
                            // Each round records its position within the layer and its config
                            // step.
                            InstanceMapRound rbo = new InstanceMapRound(false, i, rbList[i].Query<int>("step"));
                            rboList.Add(rbo);
                        }
                        LPCValue bonus = ME.user.Query<LPCValue>("ins_bonus");
                        if (bonus != null && bonus.IsArray)
                        {
                            for (int i = 0; i < rboList.Count; i++)
                            {
                                InstanceMapRound rbo = rboList[i];
                                List<int> keyList = new List<int>(rbo.RoundBonusID.Keys);
                                foreach (var j in keyList)
                                {
                                    // Bonus keys are 1-based indexes into the user's "ins_bonus"
                                    // array; keys past the end of the array keep their initial
                                    // values.
                                    if ((j - 1) < bonus.AsArray.Count)
                                        rbo.RoundBonusID[j] = bonus.AsArray[j - 1].AsInt;
                                }
                            }
                            int finishCount = rboList.FindAll(c =>
                            {
                                bool finish = true;
                                // Counts the rounds whose CheckStatus returns true for these
                                // arguments.
                                return c.CheckStatus(L.InstancePanel_Data_1, 1) == finish;
                            }).Count;
                            // True only when the reached step equals the configured row count and
                            // exactly three rounds of the final layer are finished; any other
                            // count, or a missing or non-array "ins_bonus", gives false.
                            if (DemonCityM.MaxStep == DemonCityM.HighestStep && finishCount == 3)                                
                                return true;
                        }
                    }
                }
                return false;
            }
        }
        public static int GetRemindTimes()
        {
            // Gives one reminder when no cd is set, otherwise none.
            if (GetCD() == 0) return 1;
            return 0;
        }

        public static List<IRow> FindSteps(string belong)
        {
            // Keeps config enumeration order.
            List<IRow> steps = new List<IRow>();
            foreach (var i in GameConfig_devil_instance.instance.Values)
            {
                if (i.Query<string>("belong") != belong) continue;
                steps.Add(i);
            }
            return steps;
        }
        public static string FindDesc(int step)
        {
            IRow row = GameConfig_devil_instance.instance.FindByKey("step", step);
            if (row != null)
                return string.Format("{0}\n", row.Query<string>("desc"));
            return string.Empty;
        }

        public static IRow GetInstanceInfo(int step)
        {
            return GameConfig_devil_instance.instance.FindByKey("step", step);
        }
        #endregion


        #region 基础信息

        public static int HighestStep
        {
            // Number of config rows, or 0 when the table is not loaded.
            get { if (GameConfig_devil_instance.instance != null) return GameConfig_devil_instance.instance.Count; return 0; }
        }

        public static bool IsDemonInstance(string name)
        {
            // Scans every row linearly, comparing the "name" column.
            foreach (var i in GameConfig_devil_instance.instance.Values)
            {
                if (i.Query<string>("name") == name) return true;
            }
            return false;
        }

        public static string GetFunctionName(int step)
        {
            IRow row = GameConfig_devil_instance.instance.FindByKey("step", step);
            if (row != null)
            {
                return row.Query<string>("function");
            }
            return string.Empty;
        }

        public static int GetJigsawSuitID(int step)
        {
            IRow row = GameConfig_devil_instance.instance.FindByKey("step", step);
            if (row != null)
            {
                return row.Query<int>("jigsaw");
            }
            return 0;
        }

        public static bool GetIsSublime(int step)
        {
            IRow row = GameConfig_devil_instance.instance.FindByKey("step", step);
            // True only for a step whose "function" column is exactly "sublime".
            if (row != null && !string.IsNullOrEmpty(row.Query<string>("function")) && row.Query<string>("function") == "sublime")
                return true;
            return false;
        }

        public static string GetBtnName(int step)
        {
            IRow row = GameConfig_devil_instance.instance.FindByKey("step", step);
            if (row != null)
            {
                return row.Query<string>("btn_name");
            }
            return string.Empty;
        }
        public static string GetMainline(int step)
        {
            IRow row = GameConfig_devil_instance.instance.FindByKey("step", step);
            if (row != null)
            {
                return row.Query<string>("mainline");
            }
            return string.Empty;
        }

        public static string GetStepByCn(string cn)
        {
            // Tracks the largest step in the layer starting from 0, so a layer with no rows, or
            // only steps of 0 or below, returns an empty string.
            int total = 0;
            if (GameConfig_devil_instance.instance != null)
            {
                foreach (var i in GameConfig_devil_instance.instance.Values)
                {
                    if (i != null && i.Query<string>("belong") == cn)
                    {
                        if (i.Query<int>("step") > total)
                            total = i.Query<int>("step");
                    }
                }
            }
            if (total > 0)
                return total.ToString();
            return string.Empty;
        }

        /// <summary>
        /// 拼图套装特效显示
        /// </summary>
        public static bool IsShowJigsawEffect(int suitID)
        {
            LPCMapping mapping = JigsawM.GetUserSuitData(suitID);
            // The effect is hidden when daily money is recorded, when the AC time is still after
            // server time, or when the owned count has reached the limit; otherwise it is shown.
            if (mapping["daily_money"].AsInt != 0 || JigsawM.GetJigsawAC(suitID) > Communicate.ServerTime || mapping["own"].AsInt == JigsawM.GetJigsawLimit(suitID))
                return false;
            return true;
        }
        /// <summary>
        /// 判断下一层是否能行
        /// </summary>
        public static bool CanEnterNext(int curLayer, string mainline)
        {
            // An empty mainline sets no requirement, so entry is allowed.
            if (!string.IsNullOrEmpty(mainline))
            {
                Dictionary<string, int> map = InstanceM.CheckPoints;
                if (!map.ContainsKey(mainline) || map[mainline] != 1)//等于1是全通
                    return false;
            }
            return true;
        }
        #endregion
    }
}
