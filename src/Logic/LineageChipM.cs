/*
 * Reads the user's lineage chip data and the state of the lineage rob feature. The user's
 * lineage_chip maps an id to an array of counts. GetChipCombinCount checks those arrays against
 * the requirements that the CALC_DEVILBLOOD formula returns for the user's level. Rob targets and
 * the used rob count live in the static robLineageTarget value, which the rob methods read to give
 * remaining tries and the next rob's cost.
 */
using Logic.LPC;
namespace Logic
{
    public class LineageChipM
    {
        /// <summary>
        /// Expected to be a mapping with target_list and rob_count; null or missing keys read as no
        /// list and zero robs.
        /// </summary>
        public static LPCValue robLineageTarget;
        public static LPCValue GetLineageChipData()
        {
            return ME.user.Query("lineage_chip");
        }
        public static LPCValue GetLineageByID(int id)
        {
            LPCValue value = LineageChipM.GetLineageChipData();
            if (value == null || !value.IsMapping || !value.AsMapping.ContainsKey(id))
            {
                return null;
            }
            return value.AsMapping[id];
        }
        public static int GetLineageChipByID(int id)
        {
            LPCValue lineageChip = LineageChipM.GetLineageByID(id);
            if (lineageChip == null || !lineageChip.IsArray || lineageChip.AsArray.Count == 0)
            {
                return 0;
            }
            // Counts the entries above zero, so [3, 0, 1] gives 2. A missing id, non-array value
            // or empty array gives 0.
            int filledCount = 0;
            for (int i = 0; i < lineageChip.AsArray.Count; i++)
            {
                if (lineageChip.AsArray[i].AsInt > 0)
                {
                    filledCount++;
                }
            }
            return filledCount;
        }
        //拥有多少个恶魔之血需求满足
        public static int GetChipCombinCount()
        {
            int result = 0;
            LPCValue allChip = ScriptM.Formula<LPCValue>("CALC_DEVILBLOOD", ME.user.QueryAttrib("level"));
            for (int i = 0; i < allChip.AsArray.Count; i++)
            {
                //遍历恶魔之血数据
                LPCValue chip = LineageChipM.GetLineageByID(i + 72);
                int requiredCount = allChip.AsArray[i].AsMapping["count"].AsInt;
                if (chip != null && chip.IsArray && LineageChipM.GetLineageChipByID(i + 72) >= requiredCount)
                {
                    result++;
                }
            }
            return result;
        }
        //获取掠夺目标
        public static LPCValue GetRobTargetList()
        {
            if (robLineageTarget == null || !robLineageTarget.IsMapping || !robLineageTarget.AsMapping.ContainsKey("target_list"))
            {
                return null;
            }
            return robLineageTarget.AsMapping["target_list"];

        }
        //获取剩余掠夺次数
        public static int GetRobLeftCount()
        {
            int count = 0;
            int rank = VipM.GetUserVipRankLevel();
            // VIP rank sets the cap: below 7 gives 5, 7 gives 10, 8 gives 15, 9 gives 20, and 10
            // or more gives 30. For example, rank 8 with 4 robs used leaves 11.
            if (rank < 7)
            {
                count = 5;
            }
            else if (rank < 8)
            {
                count = 10;
            }
            else if (rank < 9)
            {
                count = 15;
            }
            else if (rank < 10)
            {
                count = 20;
            }
            else
            {
                count = 30;
            }
            return count - LineageChipM.GetRobCount();

        }
        //获取完整掠夺次数
        public static int GetRobCount()
        {
            if (robLineageTarget == null || !robLineageTarget.IsMapping || !robLineageTarget.AsMapping.ContainsKey("rob_count"))
            {
                return 0;
            }
            return robLineageTarget.AsMapping["rob_count"].AsInt;
        }
        //掠夺2次需要星钻
        public static int GetRobCountCost()
        {
            // Both cost methods price the rob after the ones already counted, so with 2 robs used
            // COST is asked for rob 3.
            int rob_count = LineageChipM.GetRobCount() + 1;
            return COST.GetRobCountCost(rob_count);
        }
        //获取掠夺下1次需要消耗
        public static int GetWillRobCountCost()
        {
            int rob_count = LineageChipM.GetRobCount() + 1;
            return COST.GetRobCountCost(rob_count);
        }

    }
}
