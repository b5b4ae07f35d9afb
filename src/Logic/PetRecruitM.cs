/*
 * Answers pet-catalogue queries from the ios_pet config table: lists filtered by color, lookups by
 * catalogue id of class id, costs, stats, descriptions and appearance actions, plus a few lookups
 * through PropertyM and LineageM. Most id-based getters find the row by its "id" column and return
 * 0, an empty string or null when it is missing. The static newPet list and newPetNum counter are
 * shared state. SetNewPet adds to both, while ClearNewPet empties only the list, so the counter is
 * never reset here.
 */
using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    public class PetRecruitM
    {
        static SQLiteRow[] monsters;
        public static List<int> newPet = new List<int>();
        public static List<int> canRecruitedPet = new List<int>();
        public static int newPetNum = 0;

        /// <summary>
        /// 设置new
        /// </summary>
        /// <param name="id"></param>       
        public static void SetNewPet(int id)
        {
            // Duplicate ids are added and counted again.
            newPet.Add(id);
            newPetNum++;
        }

        /// <summary>
        /// 清除new
        /// </summary>
        public static void ClearNewPet() 
        {
            // newPetNum is left unchanged.
            newPet.Clear();
        }

        /// <summary>
        /// 取得宠物图谱列表
        /// </summary>     
        /// <returns></returns>
        public static IRow[] list
        {
            // Every read builds a fresh array from the table's values. Changes to the returned
            // array don't touch the table, and each read inside a loop makes a new copy.
            get
            {
                return new List<IRow>(GameConfig_ios_pet.instance.Values).ToArray();
            }
        }

        public static List<IRow> FilterMonster(int type)
        {
            List<IRow> l = new List<IRow>();
            for (int i = 0; i < list.Length; i++)
            {
                // Keeps rows of the given color whose list_id is nonzero. Rows with list_id 0 are
                // left out.
                if (list[i].Query<int>("color") == type && list[i].Query<int>("list_id") != 0)
                {
                    l.Add(list[i]);
                }
            }
            // Sorts ascending by list_id through Compare. For example, rows with list_id 7, 2 and
            // 5 come back as 2, 5, 7.
            l.Sort(Compare);
            return l;
        }

        private static int Compare(IRow a, IRow b)
        {
            string field = "list_id";
            if (a.Query<int>(field) < b.Query<int>(field))
                return -1;        
            else if (a.Query<int>(field) > b.Query<int>(field))
                return 1;     
            else 
                return 0;
        }

        public static List<IRow> FilterPet(int type)
        {
            // Same color filter, but on a nonzero "is_upgrade_pet" flag, and the results stay in
            // table order without sorting.
            List<IRow> l = new List<IRow>();
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].Query<int>("color") == type && list[i].Query<int>("is_upgrade_pet") != 0)
                {
                    l.Add(list[i]);
                }
            }
            return l;
        }

        public static int GetClassID(int id)
        {         
            // Finds the row by its "id" column and returns that row's class_id.
            return GameConfig_ios_pet.instance.FindByKey("id", id).Query<int>("class_id");
        }

        /// <summary>
        /// 宠物名字
        /// </summary>     
        /// <returns></returns>
        public static string GetPetRecruitName(int classid)
        {
            // Reads the class's basic "name" property through PropertyM, keyed by class id rather
            // than catalogue id.
            return PropertyM.BasicQuery(classid, "name").AsString;
        }

        /// <summary>
        /// 几颗星
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetPetRecruitStarLv(int id)
        {
            // Rarity comes from LineageM for the id as given, with no table row consulted.
            return LineageM.GetLineageRarity(id);
        }

        /// <summary>
        /// 宠物类型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetPetRecruitType(int id)
        {
            // Returns 0 when the id has no row.
            IRow row = GameConfig_ios_pet.instance.FindByKey("id", id);
            if (row == null) return 0;
            return row.Query<int>("color");
        }

        /// <summary>
        /// 激活宠物消耗
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static LPCValue GetPetActiveCost(int id)
        {
            IRow row = GameConfig_ios_pet.instance.FindByKey("id", id);
            if (row == null) return null;
            // Restores the "moor_activate_cost" text into an LPC value. Returns null when the id
            // has no row.
            return LPCRestoreString.RestoreFromString(row.Query<string>("moor_activate_cost"));
        }

        /// <summary>
        /// 宠物头像id
        /// </summary>
        /// <returns></returns>
        public static int GetPetRecruitIcon(int classid)
        {
            // Reads the basic "icon" property by class id, like GetPetRecruitName.
            return PropertyM.BasicQuery(classid, "icon").AsInt;
        }
        
        /// <summary>
        /// 宠物激活条件
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetPetRecruitedInfo(int id)
        {
            IRow row = GameConfig_ios_pet.instance.FindByKey("id", id);
            if (row == null) return string.Empty;
            return row.Query<string>("cond_desc");
        }

        /// <summary>
        /// 宠物简要说明
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetPetInfo(int id)
        {
            IRow row = GameConfig_ios_pet.instance.FindByKey("id", id);
            if (row == null) return string.Empty;
            return row.Query<string>("short_desc");
        }

        /// <summary>
        /// 宠物智力
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetPetRecruitInt(int id)
        {
            IRow row = GameConfig_ios_pet.instance.FindByKey("id", id);
            if (row == null) return 0;
            return row.Query<int>("int");
        }

        /// <summary>
        /// 宠物力量
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetPetRecruitStr(int id)
        {
            IRow row = GameConfig_ios_pet.instance.FindByKey("id", id);
            if (row == null) return 0;
            return row.Query<int>("str");
        }

        /// <summary>
        /// 宠物体质
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetPetRecruitVit(int id)
        {
            IRow row = GameConfig_ios_pet.instance.FindByKey("id", id);
            if (row == null) return 0;
            return row.Query<int>("vit");
        }

        /// <summary>
        /// 宠物敏捷
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetPetRecruitDex(int id)
        {
            IRow row = GameConfig_ios_pet.instance.FindByKey("id", id);
            if (row == null) return 0;
            return row.Query<int>("dex");
        }

        /// <summary>
        /// 取得宠物行走动作的名字
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static List<string> GetPetAnimNameList(int id)
        {
            IRow row = GameConfig_ios_pet.instance.FindByKey("id", id);
            if (row == null) return null;
            // The "appear_action" text restores to an array of action names. A missing row gives
            // null, while a null restore gives an empty list.
            LPCValue lpc = LPCRestoreString.RestoreFromString(row.Query<string>("appear_action"));
            LPCArray actions = null;
            if (lpc != null)
            {
                actions = lpc.AsArray;
            }
            List<string> name = new List<string>();
            if (actions != null)
            {
                for (int i = 0; i < actions.Count; i++)
                {
                    name.Add(actions[i].AsString);
                }
            }
            return name;
        }

        public static List<string> GetPetAnimNameListByClassId(int classId)
        {
            // Parses the same way as GetPetAnimNameList, but uses the first row whose class_id
            // matches. Returns null when no row matches.
            if (GameConfig_ios_pet.instance.Values != null)
            {
                foreach (IRow row in GameConfig_ios_pet.instance.Values)
                {
                    int roleClassId = row.Query<int>("class_id");
                    if (roleClassId.Equals(classId))
                    {
                        LPCValue lpc = LPCRestoreString.RestoreFromString(row.Query<string>("appear_action"));
                        LPCArray actions = null;
                        if (lpc != null)
                        {
                            actions = lpc.AsArray;
                        }
                        List<string> name = new List<string>();
                        if (actions != null)
                        {
                            for (int i = 0; i < actions.Count; i++)
                            {
                                name.Add(actions[i].AsString);
                            }
                        }
                        return name;
                    }
                }
            }

            return null;
        }
    }
}
