/*
 * Reads skill-shop state for the current user and the config tables: gamble costs come from script
 * formulas, and skill books from the book_store array of id/level pairs. Layer indexes are
 * zero-based throughout. HasExpand compares an index with the library_floor attribute, and
 * CanExpand compares it with the CALC_SCALABLE_LAYERS formula for the user's level.
 * GetSkillGroupDesc uses HasExpand to pick the markup for a layer's text.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;

/// <summary> 技能商店管理器 </summary>
namespace Logic
{
    public class SkillShopM
    {
        #region 定义
        public const int EXPAND_SKILL_LEVEL = 3; //一次装帧技能需要的等级
        public const int EACH_LAYER_SKILL_NUM = 4;
        public const int SKILL_BOOK_LAYER_NUM = 6;
        public const int INIT_CAN_SEE_LAYER = 3;

        public static int[] needLevel = { 60, 65, 70, 75, 80, 85 };
        public static string[] levelEnDesc = { "I", "II", "III", "IV", "V" };
        public static string[] skillBookColor = { "[46bfb8]", "[46bfb8]", "[46bfb8]", "[46bfb8]", "[ffc75a]" };

        #endregion

        /// <summary>
        /// Copies every row of the skill book types table into a new list, so callers can change
        /// the list without touching the table.
        /// </summary>
        public static List<IRow> GetSkillBookTypes()
        {
            List<IRow> retValue = new List<IRow>();
            foreach (IRow data in GameConfig_ios_skill_book_types.instance.Values)
            {
                retValue.Add(data);
            }
            return retValue;
        }

        /// <summary>
        /// book_store is a flat array of pairs, with the id at 2*index and the level at 2*index+1.
        /// Index 2 needs at least 6 entries and reads entry 4; a missing array, a short array or a
        /// non-int slot gives 0.
        /// </summary>
        public static int GetSkillBookID(int index)
        {
            LPCValue books = ME.user.Query("book_store");
            if (books == null || !books.IsArray ||
                books.AsArray.Count < (index + 1) * 2 ||
                !books.AsArray[index * 2].IsInt)
                return 0;
            return books.AsArray[index * 2].AsInt;
        }

        /// <summary>
        /// Uses the same pair layout as GetSkillBookID but reads the odd slot, so index 2 reads
        /// entry 5.
        /// </summary>
        public static int GetSkillBookLevel(int index)
        {
            LPCValue books = ME.user.Query("book_store");
            if (books == null || !books.IsArray ||
                books.AsArray.Count < (index + 1) * 2 ||
                !books.AsArray[index * 2 + 1].IsInt)
                return 0;
            return books.AsArray[index * 2 + 1].AsInt;
        }

        public static int GetSkillBookMoneyCost()
        {
            return ScriptM.Formula<int>("CALC_SKILL_BOOK_GAMBLE_MONEY_COST");
        }

        public static int GetSkillBookGemCost()
        {
            return ScriptM.Formula<int>("CALC_SKILL_BOOK_GAMBLE_GEM_COST");
        }

        public static int GetSkillTypeId(int id)
        {
            IRow iosSkill = GameConfig_ios_skill_books.FindById(id);
            if (iosSkill == null)
            {
                return 0;
            }
            return iosSkill.Query<int>("sort");
        }

        /// <summary>
        /// Builds the text in three parts: the layer name, a separator, then the description, with
        /// isExpand choosing one of two tags for both. Floors below 2 always count as expanded and
        /// use the config name up to its first space. Floor 2 and up map to layer index floor-2, so
        /// floor 3 shows as expanded only when library_floor is at least 2; otherwise it gets the
        /// other tag plus the L.SkillShopM_2 suffix.
        /// </summary>
        public static string GetSkillGroupDesc(IRow data)
        {
            string retValue = string.Empty;
            if (data == null)
                return retValue;
            bool isExpand = true;
            int floor = data.Query<int>("floor");
            string floorName = string.Empty;
            if (floor >= 2)
            {
                isExpand = HasExpand(floor - 2); ;
                floorName = string.Format(L.SkillShopM_1, SkillBookExpand.SkillM_LAYER_NUM[floor - 2]);
            }
            else
            {
                //剔除底层后面的空格
                floorName = data.Query<string>("name").Split(' ')[0];
            }
            retValue += string.Format("{0}{1}{2}",
                isExpand ? "[ffc75a]" : "[8e8e8e]",
                floorName,
                isExpand ? string.Empty : L.SkillShopM_2);
            retValue += string.Format(L.SkillShopM_3, "[d9d9d9]");
            retValue += string.Format(L.SkillShopM_4, data.Query<string>("desc"),
                isExpand ? "[ffc75a]" : "[8e8e8e]");
            return retValue;
        }

        /// <summary>
        /// index is zero-based: index 0 passes when the formula gives 1 or more, and index 2 needs
        /// 3 or more. A formula result of 0 fails every index.
        /// </summary>
        public static bool CanExpand(int index)
        {
            int expandScaleLayersNum = ScriptM.Formula<int>("CALC_SCALABLE_LAYERS", ME.user.QueryAttrib("level"));
            if (expandScaleLayersNum != 0 &&
                expandScaleLayersNum >= (index + 1))
                return true;
            return false;
        }

        /// <summary>
        /// Applies the same rule as CanExpand to library_floor: with 2 expanded layers, indexes 0
        /// and 1 count as expanded and index 2 does not.
        /// </summary>
        public static bool HasExpand(int index)
        {
            int expandedLayersNum = ME.user.QueryAttrib("library_floor");
            if (expandedLayersNum != 0 &&
                expandedLayersNum >= (index + 1))
                return true;
            return false;
        }

        /// <summary>
        /// extend_library_bonus holds one-based layer numbers, so index 1 is found when the array
        /// contains 2. Non-int entries are skipped, and a missing or non-array value means no
        /// bonus.
        /// </summary>
        public static bool HasGetLayerBonus(int index)
        {
            LPCValue layers = ME.user.Query("extend_library_bonus");
            if (layers != null && layers.IsArray)
            {
                for (int i = 0; i < layers.AsArray.Count; i++)
                {
                    if (layers.AsArray[i].IsInt)
                    {
                        int val = layers.AsArray[i].AsInt;
                        if (val == (index + 1))
                            return true;
                    }
                }
            }
            return false;
        }
    }
}
