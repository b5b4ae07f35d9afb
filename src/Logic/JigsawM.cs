/*
 * Tracks the user's jigsaw chips and suits. Chip ownership sits in one static BitArray, which
 * SetJigsawChipData fills whole and UpdateJigsawChipData patches. Each suit owns a run of bits
 * that starts at its table row's bit column, and GetJigsawChipDataByID cuts that run out. Per-suit
 * counters (completions, daily flags, fail count) are unpacked from the user's jigsaw_suit buffer
 * by GetUserSuitData. The completion count then picks the chip count, the progress shortcut and
 * the equip reward, while the remaining methods read single jigsaw-table columns by suit id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    public class JigsawM
    {
        /// <summary>
        /// Null until the first Set or Update call; GetJigsawChipDataByID treats null as no chips
        /// owned.
        /// </summary>
        private static BitArray chipData;
        //spring活动拼图套装 这里拼图顺序有严格的限制
        public static int[] springSuitID = new int[]
        {
            43, 44, 45, 46,
        };
        //annual活动拼图套装 这里拼图顺序有严格的限制
        public static int[] annualSuitID = new int[]
        {
            63, 64, 65, 66
        };
        /// <summary>
        /// Unpacks the buffer most significant bit first, so byte k fills bits 8k to 8k+7. For
        /// example, a first byte of 0xA0 (1010 0000) sets bits 0 and 2. Null or non-buffer input
        /// resets the bitmap to empty.
        /// </summary>
        public static void SetJigsawChipData(LPCValue v)
        {
            if (v == null || !v.IsBuffer)
            {

                chipData = new BitArray(0);
                return;
            }
            chipData = new BitArray(v.AsBuffer.Length * 8);
            for (int index = 0; index < v.AsBuffer.Length; index++)
            {
                byte b = v.AsBuffer[index];
                for (int bit = 0; bit < 8; bit++)
                {
                    chipData.Set(index * 8 + bit, ((b >> (7 - bit)) & 1) == 1);
                }
            }
        }
        public static BitArray GetJigsawChipData()
        {
            return chipData;
        }
        public static void UpdateJigsawChipData(LPCValue v)
        {
            if (chipData == null)
            {
                chipData = new BitArray(0);
            }
            // v is a mapping with sub_id (first bit), len (run length) and digical (1 sets the
            // run, any other value clears it).
            int subID = v.AsMapping["sub_id"].AsInt;
            int len = v.AsMapping["len"].AsInt;
            int digical = v.AsMapping["digical"].AsInt;

            //扩容
            if (chipData.Count < subID + len)
            {
                // Grows the bitmap to subID+len and copies the old bits, so new bits start false.
                // Example: Count 8, sub_id 10 and len 3 give 13 bits; 8 and 9 stay false, and the
                // loop below sets 10 to 12.
                BitArray temp = new BitArray(subID + len);
                for (int i = 0; i < chipData.Count; i++)
                {
                    temp[i] = chipData[i];
                }
                chipData = temp;
            }
            //修改
            for (int i = 0; i < len; i++)
            {
                // Bits below subID and beyond the run are left as they were.
                chipData.Set(subID + i, digical == 1);
            }
        }

        /// <summary>
        /// Returns the empty string when the suit has no row.
        /// </summary>
        public static string GetJigsawRewardIcon(int suitID)
        {
            IRow row = GetJigsawSuitRow(suitID);
            if (row == null)
            {
                return string.Empty;
            }
            return row.Query<string>("icon");
        }
        public static BitArray GetJigsawChipDataByID(int suitID)
        {

            IRow row = GetJigsawSuitRow(suitID);
            if (row == null)
            {
                return null;
            }
            // The suit's bit column is its offset into the flat bitmap, and its chip count is the
            // length. For example, bit 40 with 9 chips copies bits 40 to 48. A missing row returns
            // null. A bitmap shorter than the offset, or bits past its end, read as not owned.
            int bit = row.Query<int>("bit");
            int chipNum = GetJigsawChipNum(suitID);
            BitArray ret = new BitArray(chipNum);
            if (chipData == null || chipData.Length < bit)
            {
                return ret;
            }
            for (int i = 0; i < chipNum; i++)
            {
                if (chipData.Length > bit + i)
                {
                    ret[i] = chipData[bit + i];
                }
                else
                {
                    ret[i] = false;
                }
            }
            return ret;
        }
        public static string GetJigsawName(int suitID)
        {
            IRow row = GetJigsawSuitRow(suitID);
            if (row == null)
            {
                return string.Empty;
            }
            return row.Query<string>("name");
        }
        public static int GetJigsawChipNum(int suitID)
        {
            IRow row = GetJigsawSuitRow(suitID);
            if (row == null)
            {
                return 0;
            }
            // chip_num is stored as an LPC array string. With one entry, the count is fixed.
            // Otherwise the completion count (own) indexes the array and is clamped to the last
            // entry: [9,12,16] gives 9 for own 0, 12 for own 1 and 16 for own 5. A missing row or
            // a non-array value gives 0.
            LPCValue chipNum = LPCRestoreString.RestoreFromString(row.Query<string>("chip_num"));
            if (chipNum == null || !chipNum.IsArray)
            {
                return 0;
            }
            if (chipNum.AsArray.Count == 1)
            {
                return chipNum.AsArray[0].AsInt;
            }
            LPCMapping own = JigsawM.GetUserSuitData(suitID);
            if (own["own"].AsInt >= chipNum.AsArray.Count)
            {
                return chipNum.AsArray[chipNum.AsArray.Count - 1].AsInt;
            }
            return chipNum.AsArray[own["own"].AsInt].AsInt;
        }
        public static IRow GetJigsawSuitRow(int suitID)
        {
            return GameConfig_jigsaw.instance.FindByKey("suit", suitID);
        }
        /// <summary>
        /// 通过拼图名字获取  拼图数据
        /// </summary>
        /// <param name="suitName"></param>
        /// <returns></returns>
        public static IRow GetJigsawSuitRow(string suitName)
        {
            // Looks the row up by suit name rather than suit id.
            return GameConfig_jigsaw.FindBySuitName(suitName);
        }
        public static int GetJigsawSuitColor(int suitID)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitID);
            if (row == null)
            {
                return 0;
            }
            return row.Query<int>("color");
        }
        /// <summary>
        /// IsNational, IsChristmas, IsSpring and IsFestival each compare cost_attrib with one fixed
        /// string, and IsCrossWar compares active_type. A missing row gives false.
        /// </summary>
        public static bool IsNational(int suitID)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitID);
            if (row == null)
            {
                return false;
            }
            return row.Query<string>("cost_attrib") == "national_chip";
        }
        public static bool IsChristmas(int suitID)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitID);
            if (row == null)
            {
                return false;
            }
            return row.Query<string>("cost_attrib") == "christmas_chip";
        }
        public static bool IsSpring(int suitID)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitID);
            if (row == null)
            {
                return false;
            }
            return row.Query<string>("cost_attrib") == "spring_chip";
        }
        public static bool IsFestival(int suitID)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitID);
            if (row == null)
            {
                return false;
            }
            return row.Query<string>("cost_attrib") == "ac_ins_chip";
        }
        public static bool IsCrossWar(int suitID)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitID);
            if (row == null)
            {
                return false;
            }
            return row.Query<string>("active_type") == "cross_war";
        }
        public static string GetJigsawProgress(int suitID)
        {
            int len = JigsawM.GetJigsawChipNum(suitID);
            LPCMapping own = JigsawM.GetUserSuitData(suitID);
            // Reaching the limit counts as complete, e.g. "9/9", without reading the bitmap.
            // Otherwise the first len owned bits are counted, so 4 of 9 gives "4/9". A missing row
            // gives len 0, so the null bitmap is never read.
            if (own["own"].AsInt == GetJigsawLimit(suitID))
            {
                return string.Format("{0}/{0}", len);
            }
            List<int> enableChip = new List<int>();
            BitArray chipData = JigsawM.GetJigsawChipDataByID(suitID);
            for (int i = 0; i < len; i++)
            {
                if (chipData.Get(i))
                {
                    enableChip.Add(i);
                }
            }
            return string.Format("{0}/{1}", enableChip == null ? 0 : enableChip.Count, len);
        }
        public static float GetJigsawProgressPercent(int suitID)
        {
            // Same rule as GetJigsawProgress, returned as a fraction. Reaching the limit gives 1f;
            // otherwise owned over total, so 4 of 8 chips gives 0.5.
            float len = JigsawM.GetJigsawChipNum(suitID) * 1f;
            LPCMapping own = JigsawM.GetUserSuitData(suitID);
            if (own["own"].AsInt == GetJigsawLimit(suitID))
            {
                return 1f;
            }
            List<int> enableChip = new List<int>();
            BitArray chipData = JigsawM.GetJigsawChipDataByID(suitID);

            for (int i = 0; i < len; i++)
            {
                if (chipData.Get(i))
                {
                    enableChip.Add(i);
                }
            }
            int haveNum = enableChip == null ? 0 : enableChip.Count;
            return haveNum * 1f / len;
        }
        public static string GetJigsawSuitDesc(int suitID)
        {
            IRow row = GetJigsawSuitRow(suitID);
            if (row == null)
            {
                return string.Empty;
            }
            LPCMapping own = JigsawM.GetUserSuitData(suitID);
            // The row's desc_script is run with the completion count, so the text can differ per
            // completion. Without a script the result is empty.
            string scriptName = row.Query<string>("desc_script");
            if (string.IsNullOrEmpty(scriptName))
            {
                return string.Empty;
            }
            return ScriptM.Formula<string>(scriptName, own["own"].AsInt);
        }
        public static string GetJigsawSuitDesc(string suitName)
        {
            IRow row = GetJigsawSuitRow(suitName);
            if (row == null)
            {
                return string.Empty;
            }
            // The suit id is read from the row so that GetUserSuitData can supply the completion
            // count.
            int suitID = row.Query<int>("suit");

            LPCMapping own = JigsawM.GetUserSuitData(suitID);
            string scriptName = row.Query<string>("desc_script");
            if (string.IsNullOrEmpty(scriptName))
            {
                return string.Empty;
            }
            return ScriptM.Formula<string>(scriptName, own["own"].AsInt);
        }
        public static LPCMapping GetUserSuitData(int suitID)
        {
            LPCValue jigsaw = ME.user.dbase.Query("jigsaw_suit");
            LPCMapping result = LPCValueFactory.CreateMapping().AsMapping;
            // jigsaw_suit packs 3 bytes per suit, with suit ids starting at 1. A buffer too short
            // for the suit gives zero for all four fields.
            if (jigsaw == null || !jigsaw.IsBuffer || jigsaw.AsBuffer.Length < suitID * 3)
            {
                result.Add("own", LPCValueFactory.Create(0));
                result.Add("daily_gem", LPCValueFactory.Create(0));
                result.Add("daily_money", LPCValueFactory.Create(0));
                result.Add("faild", LPCValueFactory.Create(0));
                return result;
            }
            // The first byte holds own in its high 4 bits (0 to 15), daily_gem in bit 3 and
            // daily_money in the low 3 bits. The next two bytes form faild, high byte first.
            // Example: suit 2 reads bytes 3 to 5, and a first byte of 0x5B gives own 5, daily_gem
            // 1 and daily_money 3.
            byte own = jigsaw.AsBuffer[(suitID - 1) * 3];
            result.Add("own", LPCValueFactory.Create(own >> 4));
            result.Add("daily_gem", LPCValueFactory.Create((own >> 3) & 1));
            result.Add("daily_money", LPCValueFactory.Create(own & 7));
            result.Add("faild", LPCValueFactory.Create(jigsaw.AsBuffer[(suitID - 1) * 3 + 1] << 8 | jigsaw.AsBuffer[(suitID - 1) * 3 + 2]));
            return result;
        }
        /// <summary>
        /// Lists the chip indices the user lacks; 5 chips with 0 and 3 owned gives [1, 2, 4]. A
        /// missing row gives chip count 0, so the list is empty.
        /// </summary>
        public static List<int> GetDisableChipList(int id)
        {
            List<int> ret = new List<int>();
            BitArray ownedChips = JigsawM.GetJigsawChipDataByID(id);
            int chipNum = JigsawM.GetJigsawChipNum(id);
            for (int i = 0; i < chipNum; i++)
            {
                if (!ownedChips.Get(i))
                {
                    ret.Add(i);
                }
            }
            return ret;
        }
        public static int GetJigsawCDByID(int id)
        {
            // jigsaw_ac maps suit id to a time. A time still ahead of ServerTime is returned as
            // is, and a past one has the suit's cd added. Example: stored 1000, cd 600 and server
            // time 2000 give 1600, while stored 3000 gives 3000. No int entry gives 0.
            LPCValue ac = ME.user.Query("jigsaw_ac");
            if (ac == null || !ac.IsMapping || !ac.AsMapping.ContainsKey(id) || !ac.AsMapping[id].IsInt)
            {
                return 0;
            }
            if (ac.AsMapping[id].AsInt > Communicate.ServerTime)
            {
                return ac.AsMapping[id].AsInt;
            }
            return ac.AsMapping[id].AsInt + JigsawM.GetJigsawCD(id);
        }
        public static int GetJigsawAC(int id)
        {
            // Returns the raw stored time, with no cd added.
            LPCValue ac = ME.user.Query("jigsaw_ac");
            if (ac == null || !ac.IsMapping || !ac.AsMapping.ContainsKey(id) || !ac.AsMapping[id].IsInt)
            {
                return 0;
            }
            return ac.AsMapping[id].AsInt;
        }
        public static int GetJigsawCD(int id)
        {
            IRow suitRow = JigsawM.GetJigsawSuitRow(id);
            if (suitRow == null)
            {
                return 0;
            }
            return suitRow.Query<int>("cd");
        }
        public static int GetJigsawLimit(int id)
        {
            IRow suitRow = JigsawM.GetJigsawSuitRow(id);
            if (suitRow == null)
            {
                // Without a row the limit is 1, so the progress shortcut compares own against 1.
                return 1;
            }
            return suitRow.Query<int>("limit");
        }
        public static int GetJigsawPickGemCost(int suitID, int own)
        {
            // Both costs come from ScriptM formulas, with the caller passing the completion count
            // as own.
            return ScriptM.Formula<int>("CALC_JIGSAW_PICK_GEM_COST", suitID, own);
        }
        public static int GetJigsawPickMoneyCost(int times, int suitID, int own)
        {
            return ScriptM.Formula<int>("CALC_JIGSAW_PICK_MONEY_COST", times, suitID, own);
        }
        /// <summary>
        /// 获取活动拼图数据
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        public static List<IRow> GetActivityJigsawData(JigsawActivityType style)
        {
            List<IRow> datas = new List<IRow>();

            // Maps the activity type to its active_type string; any other enum value leaves it
            // empty. Matching rows are returned in the order the table enumerates them.
            string activeType = string.Empty;
            switch (style)
            {
                case JigsawActivityType.GangMedal:
                    activeType = "gang_medal";
                    break;
                case JigsawActivityType.Tournament:
                    activeType = "tournament";
                    break;
                case JigsawActivityType.CrossWar:
                    activeType = "cross_war";
                    break;
                case JigsawActivityType.WorldCup:
                    activeType = "world_cup";
                    break;
            }

            // Null table values give an empty list.
            if (GameConfig_jigsaw.instance.Values != null)
            {
                foreach (IRow row in GameConfig_jigsaw.instance.Values)
                {
                    if (row.Query<string>("active_type") == activeType)
                    {
                        datas.Add(row);
                    }
                }
            }

            return datas;
        }

        public static bool IsGetPetBonus(int suitId)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitId);
            if (row != null)
            {
                string bonusType = row.Query<string>("bonus_type");
                if (bonusType == "pet")
                {
                    return true;
                }
            }
            return false;
        }

        public static bool EnableSpringLastJigsaw()
        {
            // Each suit before the last array entry must report progress exactly 1.0f, and the
            // last entry is not checked. With springSuitID, 43, 44 and 45 are checked and 46 is
            // not.
            for (int i = 0; i < springSuitID.Length - 1; i++)
            {
                if (GetJigsawProgressPercent(springSuitID[i]) != 1.0f)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool EnableAnnualLastJigsaw()
        {
            // Same check over annualSuitID, so 63, 64 and 65 must be complete.
            for (int i = 0; i < annualSuitID.Length - 1; i++)
            {
                if (GetJigsawProgressPercent(annualSuitID[i]) != 1.0f)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsEquip(int suitId)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitId);
            if (row != null)
            {
                string bonusType = row.Query<string>("bonus_type");
                return bonusType == "equip";
            }
            return false;
        }
        public static int GetEquipClassID(int suitId)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitId);
            if (row != null && row.Query<string>("bonus_type") == "equip")
            {
                string rewardEquip = row.Query<string>("check_arg");
                if (!string.IsNullOrEmpty(rewardEquip))
                {
                    // check_arg holds either a plain array of class ids or a mapping from style
                    // key to such arrays. Mapping keys go through GetSwitchStyle before they are
                    // compared with the user's style attribute.
                    LPCValue reward = LPCRestoreString.RestoreFromString(rewardEquip);
                    LPCMapping own = JigsawM.GetUserSuitData(suitId);
                    int ownCount = own["own"].AsInt;
                    // With no completions the result is 0. A non-equip suit, empty check_arg, no
                    // array or no matching style falls through to -1.
                    if (ownCount == 0)
                    {
                        return 0;
                    }
                    else if (ownCount > 0)
                    {
                        LPCValue result = LPCValueFactory.CreateArray();
                        if (reward.IsMapping && reward.AsMapping.Count > 0)
                        {
                            foreach (int style in reward.AsMapping.Keys)
                            {
                                if (GetSwitchStyle(style) == ME.user.QueryAttrib("style") && reward.AsMapping[style].IsArray)
                                {
                                    result = reward.AsMapping[style];
                                    break;
                                }
                            }
                        }
                        else if (reward.IsArray)
                        {
                            result = reward;
                        }
                        if (result != null && result.AsArray.Count > 0)
                        {
                            // The index is own-1, clamped to the last entry. With [101,102,103],
                            // own 1 gives 101, own 2 gives 102, and own 3 or more gives 103.
                            if (ownCount < result.AsArray.Count)
                            {
                                return result.AsArray[own["own"].AsInt - 1].AsInt;
                            }
                            else
                            {
                                return result.AsArray[result.AsArray.Count - 1].AsInt;
                            }
                        }
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Converts the style keys 1 to 5 used in check_arg into values compared with the user's
        /// style attribute; any other key gives 0.
        /// </summary>
        private static int GetSwitchStyle(int style)
        {
            switch (style)
            {
                case 1:
                    return 1;//男子组-->男法师
                case 4:
                    return 2;//女子组-->女法师
                case 2:
                    return 3;//战斗组-->男战士
                case 3:
                    return 4;//贵族组-->女战士
                case 5:
                    return 5;//无畏组-->男刺客
                default:
                    return 0;//非必须的
            }
        }
        public static Property GetMyEquipByClassID(int classID)
        {
            // Scans only carry page 1 of the baggage and returns the first object with that class
            // id, or null.
            foreach (Property p in ME.user.baggage.GetPageCarry(1).Values)
            {
                if (p.GetClassID() == classID) return p;

            }
            return null;
        }

        /// <summary>
        /// 判断是否恶魔衣
        /// </summary>
        /// <param name="suitID"></param>
        /// <returns></returns>
        public static bool IsDevilDress(int suitID)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitID);
            if (row != null)
            {
                return row.Query<string>("active_type") == "devil_dress";
            }
            return false;
        }
    }
}
