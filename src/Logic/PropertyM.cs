/*
 * Builds client-side objects and base data from server info and local config tables, and answers
 * type questions about objects. CreateProperty picks Item, Monster or NPC from the numeric type.
 * Each constructor path wraps the info under "dbase" via ConvertDbase and sets rid and domain
 * address. BasicQuery, QueryItemBase and QueryMonsterBase look up a class id across config tables
 * and restore serialized columns. The two Query*Base methods then flatten the row's "dbase" column
 * into the top level of the result. The Is* predicates test fields on an object, and most of them
 * return false for null.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using System;

namespace Logic
{
    public class PropertyM
    {
        public PropertyM()
        {
        }

        public static Item CreateItem(string rid, LPCMapping propertyInfo)
        {
            // propertyInfo becomes the object's "dbase" and must contain a string
            // "domain_address".
            Item item = new Item(ConvertDbase(propertyInfo));
            item.rid.SetRid(rid);
            item.domain.SetDomainAddress(propertyInfo["domain_address"].AsString);
            return item;
        }

        public static Monster CreateMonster(string rid, LPCMapping propertyInfo)
        {
            Monster monster = new Monster(ConvertDbase(propertyInfo));
            monster.rid.SetRid(rid);
            monster.domain.SetDomainAddress(propertyInfo["domain_address"].AsString);
            return monster;
        }

        public static NPC CreateNPC(string rid, LPCMapping propertyInfo)
        {
            NPC item = new NPC(ConvertDbase(propertyInfo));
            item.rid.SetRid(rid);
            item.domain.SetDomainAddress(propertyInfo["domain_address"].AsString);
            return item;
        }

        public static Property CreateProperty(string rid, LPCMapping propertyInfo)
        {
            // Type 16 builds an Item, 4 a Monster and 8 an NPC. Any other value throws, with the
            // type in the message.
            int type = propertyInfo["type"].AsInt;

            if (type == 16)
            {
                return CreateItem(rid, propertyInfo);
            }
            else if (type == 4)
            {
                return CreateMonster(rid, propertyInfo);
            }
            else if(type == 8)
            {
                return CreateNPC(rid, propertyInfo);
            }

            throw new System.Exception(string.Format("无法识别的类型({0})，不能构造物件。", type));
        }

        /// <summary>
        /// 在客户端本地配置文件中根据class_id查询某字段。
        /// </summary>
        public static LPCValue BasicQuery(int class_id, string path)
        {
            // Class id 0 is treated as "no class" and returns null without touching any table.
            if (0 == class_id)
            {
                return null;
            }
            // Tables are tried in this order: drug, item, monster, equipment, rare template, suit
            // sub parts. The first match wins, so a class id found in several tables resolves to
            // the earliest one. The last two are skipped when their table is not loaded.
            IRow config = GameConfig_drug.FindByClassId(class_id);
            if (null == config)
            {
                config = GameConfig_item.FindByClassId(class_id);
            }
            if (null == config)
            {
                config = GameConfig_monster.FindByClassId(class_id);
            }
            if (null == config)
            {
                config = GameConfig_equipment.FindByClassId(class_id);
            }
            if (null == config && GameConfig_equip_rare_template.instance != null)
            {
                config = GameConfig_equip_rare_template.instance.FindByKey("class_id", class_id);
            }
            if (null == config && GameConfig_suit_sub_parts.instance != null)
            {
                config = GameConfig_suit_sub_parts.instance.FindByKey("class_id", class_id);
            }
            if (null == config)
            {
                return null;
            }
            object result = null;
            // A real column of the row takes precedence over a same-named key inside its
            // serialized "dbase" column.
            if (config.Contains(path))
            {
                result = config.Query<object>(path);
            }
            else
            {
                LPCValue dbase = LPCRestoreString.RestoreFromString(config.Query<string>("dbase"));
                LPCValue value = dbase.AsMapping[path];
                if ( null == value)
                {
                    return null;
                }
                if (value.IsInt)
                {
                    result = value.AsInt;
                }
                else if (value.IsString)
                {
                    result = value.AsString;
                }
                else
                {
                    // A dbase value that is neither int nor string is serialized back to a string
                    // and returned as a string LPCValue.
                    result = LPCSaveString.SaveToString(value);
                }
            }
            if (null == result)
            {
                return null;
            }
            // Only int and string column values convert. A column of any other type yields null.
            if (result is int)
            {
                return LPCValueFactory.Create((int)result);
            }
            else if (result is string)
            {
                return LPCValueFactory.Create((string)result);
            }
            return null;
        }

        /// <summary>
        /// Only item and monster types have base data here. Any other type gets an empty Dbase,
        /// never null.
        /// </summary>
        public static Dbase QueryBaseByType(int classId, int objectType)
        {
            switch (objectType)
            {
                case ObjectType.OBJECT_TYPE_ITEM:
                    return PropertyM.QueryItemBase(classId);
                case ObjectType.OBJECT_TYPE_MONSTER:
                    return PropertyM.QueryMonsterBase(classId);
                default:
                    break;
            }
            return new Dbase(LPCValueFactory.CreateMapping().AsMapping);
        }

        public static Dbase QueryMonsterBase(int class_id)
        {
            // An unknown class id gives an empty Dbase. Otherwise the listed columns are copied,
            // and "special" and "skills" are restored from their serialized form.
            IRow monster_config = GameConfig_monster.FindByClassId(class_id);
            if (null == monster_config)
            {
                return new Dbase(LPCValueFactory.CreateMapping().AsMapping);
            }
            Dbase result = new Dbase();

            result.Set("class_id", monster_config.Query<int>("class_id"));

            result.Set("name", monster_config.Query<string>("name"));
            result.Set("pinyin", monster_config.Query<string>("pinyin"));
            result.Set("icon", monster_config.Query<int>("icon"));
            result.Set("monster_type", monster_config.Query<string>("monster_type"));
            result.Set("unit", monster_config.Query<string>("unit"));
            result.Set("gender", monster_config.Query<int>("gender"));
            result.Set("special", LPCRestoreString.RestoreFromString(monster_config.Query<string>("special")));
            result.Set("level", monster_config.Query<int>("level"));
            result.Set("str", monster_config.Query<int>("str"));
            result.Set("int", monster_config.Query<int>("int"));
            result.Set("dex", monster_config.Query<int>("dex"));
            result.Set("vit", monster_config.Query<int>("vit"));
            result.Set("style", monster_config.Query<int>("style"));
            result.Set("skills", LPCRestoreString.RestoreFromString(monster_config.Query<string>("skills")));

            result.Set("dbase", LPCRestoreString.RestoreFromString(monster_config.Query<string>("dbase")));

            // The restored "dbase" column is removed as a key and its entries are merged into the
            // top level, so callers read them directly.
            LPCValue dbase = result.Query("dbase");
            if (dbase != null)
            {
                result.Delete("dbase");
                result.Aborb(dbase.AsMapping);
            }

            return result;
        }

        public static Dbase QueryItemBase(int class_id)
        {
            // The item table is tried first, then drug. Both use the same field set; equipment is
            // the fallback with its own fields (step, equip_type, base_type, skills). An id found
            // in none of the three tables gives an empty Dbase.
            IRow config = GameConfig_item.FindByClassId(class_id);
            if (null == config)
            {
                config = GameConfig_drug.FindByClassId(class_id);
            }

            Dbase result;
            if (null != config)
            {
                result = new Dbase();

                result.Set("class_id", config.Query<int>("class_id"));
                result.Set("icon", config.Query<int>("icon"));
                result.Set("name", config.Query<string>("name"));
                result.Set("item_type", config.Query<int>("item_type"));
                result.Set("unit", config.Query<string>("unit"));
                result.Set("apply", config.Query<int>("apply"));
                result.Set("combined", config.Query<int>("combined"));
                result.Set("max_amount", config.Query<int>("max_amount"));
                result.Set("level_request", config.Query<int>("level_request"));
                result.Set("sell_price", LPCRestoreString.RestoreFromString(config.Query<string>("sell_price")));
                result.Set("buy_price", LPCRestoreString.RestoreFromString(config.Query<string>("buy_price")));
                result.Set("rank", config.Query<int>("rank"));
                result.Set("apply_desc_script", config.Query<int>("apply_desc_script"));
                result.Set("short_desc_script", config.Query<int>("short_desc_script"));
                result.Set("desc", config.Query<string>("desc"));

                result.Set("dbase", LPCRestoreString.RestoreFromString(config.Query<string>("dbase")));
            }
            else
            {
                config = GameConfig_equipment.FindByClassId(class_id);
                if (null == config)
                {
                    return new Dbase(LPCValueFactory.CreateMapping().AsMapping);
                }
                result = new Dbase();
                result.Set("class_id", config.Query<int>("class_id"));
                result.Set("icon", config.Query<int>("icon"));
                result.Set("name", config.Query<string>("name"));
                result.Set("rank", config.Query<int>("rank"));
                result.Set("step", config.Query<int>("step"));
                result.Set("unit", config.Query<string>("unit"));
                result.Set("equip_type", config.Query<int>("equip_type"));
                result.Set("base_type", config.Query<int>("base_type"));
                result.Set("level_request", config.Query<int>("level_request"));
                result.Set("sell_price", LPCRestoreString.RestoreFromString(config.Query<string>("sell_price")));
                result.Set("buy_price", LPCRestoreString.RestoreFromString(config.Query<string>("buy_price")));
                result.Set("skills", LPCRestoreString.RestoreFromString(config.Query<string>("skills")));
                result.Set("apply_desc_script", config.Query<int>("apply_desc_script"));
                result.Set("short_desc_script", config.Query<int>("short_desc_script"));
                result.Set("desc", config.Query<string>("desc"));
                result.Set("dbase", LPCRestoreString.RestoreFromString(config.Query<string>("dbase")));
            }
            LPCValue dbase = result.Query("dbase");
            if (dbase != null)
            {
                result.Delete("dbase");
                result.Aborb(dbase.AsMapping);
            }
            return result;
        }

        public static bool CanCombine(Item src, Item target)
        {
            // An item never combines with itself. Otherwise the two must be the same item, and
            // "combined" is read only from src's dbase and must equal 1.
            if (src == target)
            {
                return false;
            }
            if (!src.IsSameItem(target))
            {
                return false;
            }
            if (src.dbase.Query("combined") == null || !src.dbase.Query("combined").Equals(1))
            {
                return false;
            }
            return true;
        }

        public static LPCMapping ConvertDbase(LPCMapping propertyInfo)
        {
            // Produces {"dbase": propertyInfo}, the outer shape the object constructors receive.
            LPCValue outer = LPCValueFactory.CreateMapping();
            LPCValue dbase = LPCValueFactory.CreateMapping();

            dbase.AsMapping = propertyInfo;
            outer.AsMapping["dbase"] = dbase;

            return outer.AsMapping;
        }

        public static bool IsCanSell(Property property)
        {
            bool back = false;
            if(property != null)
            {
                int price = 0;
                // Sellable means a positive "sell_price/money" in the item base. Unknown class ids
                // give an empty Dbase, so the price defaults to 0 and the answer is false.
                Dbase dbase = QueryItemBase(property.GetClassID());
                price = dbase.Query<int>("sell_price/money", 0);
                if(price > 0)
                {
                    back = true;
                }
            }
            return back;
        }

        public static bool IsCanSell(int classID)
        {
            // The same test by class id, without needing an object.
            Dbase dbase = QueryItemBase(classID);
            if (dbase != null && dbase.Query<int>("sell_price/money", 0) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断是不是装备
        /// </summary>
        public static bool IsEquipment(Property property)
        {
            // God equipment is rejected before equip_type is checked, so it is never counted as
            // equipment even when equip_type is set.
            if (property == null)
            {
                return false;
            }
            if(IsGodEquip(property))
            {
                return false;
            }
            LPCValue equip_type = property.Query("equip_type");
            if (equip_type == null || !equip_type.IsInt || equip_type.AsInt == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 是不是镶嵌石头
        /// </summary>
        public static bool IsStone(Property property)
        {
            // Checks the item table only, and expects a non-null property. A row with item_type
            // 121 counts as a stone.
            IRow row = GameConfig_item.FindByClassId(property.GetClassID());
            if (row == null)
                return false;
            int type = row.Query<int>("item_type");
            if (type != 121)
                return false;
            return true;
        }

        public static bool IsEquipment(int class_id)
        {
            // Goes through BasicQuery, so equip_type may come from any table or from a row's
            // dbase. Unlike the Property overload, this one has no god-equipment check.
            LPCValue equip_type = PropertyM.BasicQuery(class_id, "equip_type");
            if (equip_type == null || !equip_type.IsInt || equip_type.AsInt == 0)
            {
                return false;
            }
            return true;
        }

        public static bool IsDrug(Property property)
        {
            if (property == null)
            {
                return false;
            }
            LPCValue drug_type = property.Query("drug_type");
            if (drug_type == null || !drug_type.IsInt || drug_type.AsInt == 0)
            {
                return false;
            }
            return true;
        }

        public static bool IsItem(Property property)
        {
            if (property == null)
            {
                return false;
            }
            // Compares the "type" stored in the object's dbase against the item object type. A
            // missing "type" gives false.
            LPCValue property_type = property.dbase.Query("type");
            if (property_type == null || property_type.AsInt != ObjectType.OBJECT_TYPE_ITEM)
            {
                return false;
            }
            return true;
        }

        public static bool IsGodEquip(Property property)
        {
            if (property == null)
            {
                return false;
            }

            bool has_usage = false;
            // Any positive god equip id marks the object as god equipment; zero or negative does
            // not.
            if (property.GetGodEquipId() > 0)
            {
                has_usage = true;
            }

            return has_usage;
        }

        public static bool IsSkillBook(Property property)
        {
            if (property == null)
            {
                return false;
            }
            bool back = false;
            // Either skill book flag equal to 1 is enough.
            if (property.Query<int>("ios_skill_book") == 1 || property.Query<int>("ios_ex_skill_book")==1)
            {
                back = true;
            }
            return back;
        }

        public static bool IsSkillItem(Property property)
        {
            if (property == null)
            {
                return false;
            }
            bool back = false;
            // A positive upgrade value, or an extract flag of 1, marks a skill item.
            if (property.Query<int>("oper_skill_upgrade") > 0 || property.Query<int>("oper_skill_extract") == 1)
            {
                back = true;
            }
            return back;
        }

        public static bool IsGemEquip(Property property)
        {
            if (property == null)
            {
                return false;
            }
            bool back = false;
            // equip_type must be an int whose name, from EquipM, is "GEM". The book and devil
            // checks below follow the same pattern.
            LPCValue equip_type = property.Query("equip_type");
            if(equip_type != null && equip_type.IsInt)
            {
                if(EquipM.GetStringEquipTypeName(equip_type.AsInt) == "GEM")
                {
                    back = true;
                }
            }
            return back;
        }

        public static bool IsBookEquip(Property property)
        {
            if (property == null)
            {
                return false;
            }
            bool back = false;
            LPCValue equip_type = property.Query("equip_type");
            if (equip_type != null && equip_type.IsInt)
            {
                if (EquipM.GetStringEquipTypeName(equip_type.AsInt) == "BOOK")
                {
                    back = true;
                }
            }
            return back;
        }

        public static bool IsSpecialItem(Property property)
        {
            if (property == null)
            {
                return false;
            }
            LPCValue is_special_item = property.Query("is_special_item");
            if (is_special_item != null && is_special_item.IsInt && is_special_item.AsInt == 1)
            {
                return true;
            }
            return false;
        }

        public static bool IsFruit(Property property)
        {
            // Has no null check and expects a non-null property; "is_fruit" must be exactly 1.
            return property.Query("is_fruit") != null && property.Query("is_fruit").AsInt == 1;
        }

        public static bool IsUser(Property property)
        {
            if (property == null)
            {
                return false;
            }
            LPCValue property_type = property.dbase.Query("type");
            if (property_type == null || property_type.AsInt != ObjectType.OBJECT_TYPE_USER)
            {
                return false;
            }
            return true;
        }

        public static bool IsMonster(Property property)
        {
            if (property == null)
            {
                return false;
            }
            LPCValue property_type = property.dbase.Query("type");
            if (property_type == null || property_type.AsInt != ObjectType.OBJECT_TYPE_MONSTER)
            {
                return false;
            }
            return true;
        }

        public static bool IsNpc(Property property)
        {
            if (property == null)
            {
                return false;
            }
            LPCValue property_type = property.dbase.Query("type");
            if (property_type == null || property_type.AsInt != ObjectType.OBJECT_TYPE_NPC)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 由于界面说明，所以要求角色穿戴装备给属性加成之后 界面表现与战力强化文本不同
        /// </summary>
        public static bool IsDevilEquip(Property property)
        {
            if (property == null)
            {
                return false;
            }
            bool back = false;
            LPCValue equip_type = property.Query("equip_type");
            if (equip_type != null && equip_type.IsInt)
            {
                if (EquipM.GetStringEquipTypeName(equip_type.AsInt) == "DEVIL_ITEM")
                {
                    back = true;
                }
            }
            return back;
        }
    }
}
