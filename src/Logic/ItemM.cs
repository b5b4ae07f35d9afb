/*
 * Static lookups over item configuration. Type descriptions come from the item_type table, and
 * names, apply flags, descriptions and upgrade rules come from each item's base record through
 * PropertyM. CheckApply turns the item's integer apply field into a yes/no answer for a source and
 * a target, using CombatM to tell allies from others. GetDescTable gathers name, type text, color
 * string and description into a string map. The class keeps no state, so each call reads the
 * tables again.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;



namespace Logic
{
    public class ItemM
    {
        // Class ids of items the screens test for; the code gives none (0 is no item).
        public enum ClassId
        {
            MasterBook = 0,
        }

        /// <summary>
        /// 获取物件的种类描述
        /// </summary>
        /// <param name="itemType"></param>
        /// <returns></returns>
        public static string GetStringItemType(int itemType)
        {
            // A missing row does not throw; it yields placeholder text such as "Unknown item type:
            // 7".
            IRow row = GameConfig_item_type.instance.FindByKey("item_type", itemType);
            if (row == null)
            {
                return string.Format("Unknown item type: {0}", itemType);
            }

            return row.Query<string>("desc");
        }


        /// <summary>
        /// 获取物件的名称
        /// </summary>
        /// <param name="classId"></param>
        /// <returns></returns>
        public static string GetItemName(int classId)
        {
            return PropertyM.BasicQuery(classId, "name").AsString;
        }

        /// <summary>
        /// 判断物品是否可使用
        /// </summary>
        /// <returns></returns>
        public static bool CheckApply(int classId, Property source, Property target)
        {
            // Missing or non-integer apply data means the item cannot be used at all.
            LPCValue applyMode = PropertyM.BasicQuery(classId, "apply");
            if (applyMode == null || !applyMode.IsInt)
            {
                return false;
            }

            // apply is a bit set read in a fixed order. 1024 accepts at once, 2 must be set, and
            // 2048 then accepts. After that, 16 is required when the target is the source, 32 for
            // monsters with an owner, 64 for allies and 256 for non-allies. Example: apply 66
            // (2|64) on an ally passes, and on a non-ally it fails because 256 is clear.
            int apply = applyMode.AsInt;
            if ((apply & 1024) == 1024)
            {
                return true;
            }//补丁，物品不限使用对象

            //做一次 拥有者检测
            if ((apply & 2) != 2)
            {
                return false;
            }

            if ((apply & 2048) == 2048)
            {
                return true;
            }

            // Self-use that passes here still goes through the owner and ally checks below.
            if (source == target)
            {
                if ((apply & 16) != 16)
                {
                    return false;
                }
            }

            if (target is Monster)
            {
                if (target.Query<string>("owner") != string.Empty)
                {
                    if ((apply & 32) != 32)
                    {
                        return false;
                    }
                }
            }


            if (CombatM.IsAlly(source, target))
            {
                if ((apply & 64) != 64)
                {
                    return false;
                }
            }
            else
            {
                if ((apply & 256) != 256)
                {
                    return false;
                }
            }
            return true;
        }



        /// <summary>
        /// 获取物品描述表
        /// </summary>
        /// <param name="class_id"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetDescTable(int class_id)
        {
            Dictionary<string, string> desc_table = new Dictionary<string, string>();

            Dbase item = PropertyM.QueryItemBase(class_id);

            string item_name = item.Query<string>("name", string.Empty);
            desc_table.Add("name", item_name);

            int item_type = item.Query<int>("item_type", 0);
            string item_type_string = string.Empty;
            // The type text prefers item_type. equip_type is read only when item_type is 0 or
            // less, and with neither the entry is an empty string.
            if (item_type > 0)
            {
                item_type_string = ItemM.GetStringItemType(item_type);
            }
            else
            {
                int equip_type = item.Query<int>("equip_type", 0);
                if (equip_type > 0)
                {
                    item_type_string = EquipM.GetStringEquipType(equip_type);
                }
            }
            desc_table.Add("item_type", item_type_string);

            int item_color = item.Query<int>("color", 0);
            string color_string = ColorLPC.GetColorString(item_color);
            desc_table.Add("color", color_string);

            string desc = item.Query<string>("desc", string.Empty);
            // The replacement is the two characters backslash and n, not a newline character.
            desc_table.Add("apply_desc", desc.Replace("<br/>", "\\n"));

            return desc_table;
        }

        public static List<int> GetUpgradeRule(int classID)
        {
            Dbase item = PropertyM.QueryItemBase(classID);

            // upgrade_rule can be absent (null result), a single int (one-element list) or a
            // comma-separated string. For example, "3,5,8" gives [3, 5, 8]. Convert.ToInt32 throws
            // FormatException on a non-numeric piece.
            LPCValue up = item.Query("upgrade_rule");
            if (up == null)
            {
                return null;
            }

            List<int> rule = new List<int>();
            if (up.IsInt)
            {
                rule.Add(up.AsInt);
                return rule;
            }

            foreach (string s in GameUtil.Explode(up.AsString, ","))
            {
                rule.Add(Convert.ToInt32(s));
            }

            return rule;
        }
        public static List<int> GetUpgradeRule(Property ob)
        {
            return GetUpgradeRule(ob.Query<int>("class_id"));
        }
    }


}
