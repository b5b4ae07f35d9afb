using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// Equipment types and slots. An item's "equip_type" is one of the types below; a type binds
    /// one or more carry positions ("0-0-n") of the wearer's baggage. The hero's slots are fixed;
    /// a pet's slot i takes the i-th type of its pet_equip_type row (PetM.GetPetEquip). Type 21
    /// (jewellery) and the level-less types 23, 42, 43 and 50 are the numbers the callers name
    /// (ScriptM.SCRIPT_9037 and SCRIPT_9144, BaggageItem); AliasM knows each type under its alias.
    /// </summary>
    public class EquipM
    {
        private class EquipType
        {
            public int type;
            public string alias;
            public string desc;
            public string[] pos;

            public EquipType(int type, string alias, string desc, params string[] pos)
            {
                this.type = type;
                this.alias = alias;
                this.desc = desc;
                this.pos = pos;
            }
        }

        private static EquipType[] types = new EquipType[]
        {
            new EquipType(1, "SPEAR", "SPEAR", "0-0-0"),
            new EquipType(2, "BLADE", "BLADE", "0-0-0"),
            new EquipType(3, "SWORD", "SWORD", "0-0-0"),
            new EquipType(4, "HAMMER", "HAMMER", "0-0-0"),
            new EquipType(5, "STICK", "STICK", "0-0-0"),
            new EquipType(11, "HELMET", "HELMET", "0-0-1"),
            new EquipType(12, "ARMOR", "ARMOR", "0-0-2"),
            new EquipType(13, "ROBE", "ROBE", "0-0-2"),
            new EquipType(14, "LEATHER", "LEATHER", "0-0-2"),
            new EquipType(15, "MANTLE", "MANTLE", "0-0-2"),
            new EquipType(16, "CLOTHES", "CLOTHES", "0-0-2"),
            new EquipType(21, "AMULET", "AMULET", "0-0-3"),
            new EquipType(22, "BRACERS", "BRACERS", "0-0-4"),
            new EquipType(23, "TREASURE", "TREASURE", "0-0-8"),
            new EquipType(24, "BELT", "BELT", "0-0-5"),
            new EquipType(25, "BOOTS", "BOOTS", "0-0-6"),
            new EquipType(26, "FINGER", "FINGER", "0-0-7"),
            new EquipType(42, "BOOK", "BOOK", "0-0-12"),
            new EquipType(43, "DEVIL_ITEM", "DEVIL_ITEM", "0-0-15"),
            new EquipType(48, "FASHION", "FASHION"),
            new EquipType(50, "GEM", "GEM", "0-0-13"),
        };

        /// <summary>
        /// Totem (and hero slot) names to carry positions.
        /// </summary>
        public static Dictionary<string, object> type2pos = GameUtil.NewMapping(
            "weapon", "0-0-0",
            "head", "0-0-1",
            "clothes", "0-0-2",
            "amulet", "0-0-3",
            "bracers", "0-0-4",
            "belt", "0-0-5",
            "shoes", "0-0-6",
            "ring", "0-0-7",
            "treasure", "0-0-8"
        );

        /// <summary>
        /// Carry positions to the names shown for them (placeholders: the text is not in the project).
        /// </summary>
        public static Dictionary<string, object> pos2type = GameUtil.NewMapping(
            "0-0-0", "weapon",
            "0-0-1", "head",
            "0-0-2", "clothes",
            "0-0-3", "amulet",
            "0-0-4", "bracers",
            "0-0-5", "belt",
            "0-0-6", "shoes",
            "0-0-7", "ring",
            "0-0-8", "treasure",
            "0-0-12", "book",
            "0-0-13", "gem",
            "0-0-15", "devil_item"
        );

        /// <summary>
        /// A pet's equipment slots in order; CALC_PET_EQUIP_POS_NUM says how many are open.
        /// </summary>
        public static string[] petEquipPos = new string[] { "0-0-0", "0-0-1", "0-0-2", "0-0-3", "0-0-4", "0-0-5", "0-0-6", "0-0-7" };

        public static string bookEquipPos = "0-0-12";

        public static string devilEquipPos = "0-0-15";

        private static EquipType Find(int equipType)
        {
            foreach (EquipType t in types)
            {
                if (t.type == equipType)
                    return t;
            }
            return null;
        }

        /// <summary>
        /// The alias of a type ("GEM", "BOOK", ...), empty for an unknown type.
        /// </summary>
        public static string GetStringEquipTypeName(int equipType)
        {
            EquipType t = Find(equipType);
            return t == null ? string.Empty : t.alias;
        }

        /// <summary>
        /// The text shown for a type.
        /// </summary>
        public static string GetStringEquipType(int equipType)
        {
            EquipType t = Find(equipType);
            return t == null ? string.Empty : t.desc;
        }

        /// <summary>
        /// The alias table entries of the types (AliasM).
        /// </summary>
        public static void AddAliases(Dictionary<string, int> aliases)
        {
            foreach (EquipType t in types)
                aliases[t.alias] = t.type;
        }

        /// <summary>
        /// The carry positions a type binds.
        /// </summary>
        public static string[] GetBindInfo(int equipType)
        {
            EquipType t = Find(equipType);
            return t == null ? new string[0] : t.pos;
        }

        public static string GetEquipNameByPos(string pos)
        {
            object name;
            if (pos != null && pos2type.TryGetValue(pos, out name))
                return name.ToString();
            return string.Empty;
        }

        public static Property GetObEquipByPos(string rid, string pos)
        {
            Container ob = Rid.FindObjectByRid(rid) as Container;
            if (ob == null || ob.baggage == null)
                return null;
            return ob.baggage.GetCarryByPos(pos);
        }

        /// <summary>
        /// The pet slot whose type is equipType, among the pet's open slots; empty if none.
        /// </summary>
        public static string GetPetEquipPos(int equipType, string rid)
        {
            Property pet = Rid.FindObjectByRid(rid);
            if (pet == null)
                return string.Empty;
            List<int> permit = PetM.GetPetEquip(pet);
            for (int i = 0; i < permit.Count && i < petEquipPos.Length; i++)
            {
                if (permit[i] == equipType)
                    return petEquipPos[i];
            }
            return string.Empty;
        }

        /// <summary>
        /// Where an item of the type goes on the wearer: for the hero, the first empty bound
        /// position, else the first one; for a pet, its slot of that type.
        /// </summary>
        public static string SelectEquipPos(int equipType, string rid)
        {
            if (rid != null && rid != ME.GetRid())
            {
                string alias = GetStringEquipTypeName(equipType);
                if (alias != "BOOK" && alias != "GEM" && alias != "DEVIL_ITEM")
                    return GetPetEquipPos(equipType, rid);
            }
            string[] pos = GetBindInfo(equipType);
            if (pos.Length == 0)
                return string.Empty;
            foreach (string p in pos)
            {
                if (GetObEquipByPos(rid, p) == null)
                    return p;
            }
            return pos[0];
        }

        /// <summary>
        /// name, color, level_request, equip_type (its text) and apply_desc of an equipment class.
        /// </summary>
        public static Dictionary<string, string> GetDescTable(int classId)
        {
            Dictionary<string, string> desc = new Dictionary<string, string>();
            LPCValue name = PropertyM.BasicQuery(classId, "name");
            desc.Add("name", name == null ? string.Empty : name.AsString);
            LPCValue color = PropertyM.BasicQuery(classId, "color");
            desc.Add("color", ColorLPC.GetColorString(color == null || !color.IsInt ? 0 : color.AsInt));
            LPCValue level = PropertyM.BasicQuery(classId, "level_request");
            desc.Add("level_request", (level == null || !level.IsInt ? 0 : level.AsInt).ToString());
            LPCValue type = PropertyM.BasicQuery(classId, "equip_type");
            desc.Add("equip_type", type == null || !type.IsInt ? string.Empty : GetStringEquipType(type.AsInt));
            LPCValue apply = PropertyM.BasicQuery(classId, "desc");
            desc.Add("apply_desc", apply == null || !apply.IsString ? string.Empty : apply.AsString.Replace("<br/>", "\\n"));
            return desc;
        }

        private static string[] PropDescs(LPCMapping dbase, params string[] paths)
        {
            List<string> list = new List<string>();
            foreach (string path in paths)
            {
                LPCValue props = Dbase.ExpressQuery(path, dbase);
                if (props == null || !props.IsArray)
                    continue;
                foreach (LPCValue prop in props.AsArray.Values)
                    list.Add(PropM.GetPropDesc(prop));
            }
            return list.ToArray();
        }

        /// <summary>
        /// The texts of an equipment's props by kind: "normal" (prop and prop_ex/base),
        /// "identify", "enchant", "enchase", and "other" (every other prop_ex entry).
        /// </summary>
        public static Dictionary<string, string[]> GetPropDescTable(LPCMapping dbase)
        {
            Dictionary<string, string[]> table = new Dictionary<string, string[]>();
            table.Add("normal", PropDescs(dbase, "prop", "prop_ex/base"));
            table.Add("identify", PropDescs(dbase, "prop_ex/identified"));
            table.Add("enchant", PropDescs(dbase, "prop_ex/enchant"));
            table.Add("enchase", PropDescs(dbase, "prop_ex/enchase"));
            List<string> others = new List<string>();
            LPCValue ex = Dbase.ExpressQuery("prop_ex", dbase);
            if (ex != null && ex.IsMapping)
            {
                foreach (object key in ex.AsMapping.Keys)
                {
                    string k = key as string;
                    if (k == null || k == "name" || k == "base" || k == "identified" || k == "enchant" || k == "enchase")
                        continue;
                    others.Add("prop_ex/" + k);
                }
            }
            table.Add("other", PropDescs(dbase, others.ToArray()));
            return table;
        }

        /// <summary>
        /// The class ids of a suit's parts (suit_sub_parts rows of that suit, by step).
        /// </summary>
        public static List<int> GetAllSuitParts(int suitId)
        {
            List<IRow> rows = new List<IRow>();
            foreach (IRow row in GameConfig_suit_sub_parts.instance.Values)
            {
                if (row.Query<int>("id") == suitId)
                    rows.Add(row);
            }
            rows.Sort((a, b) => a.Query<int>("step").CompareTo(b.Query<int>("step")));
            List<int> parts = new List<int>();
            foreach (IRow row in rows)
                parts.Add(row.Query<int>("class_id"));
            return parts;
        }

        public static string GetSuitName(int suitId)
        {
            IRow row = GameConfig_jigsaw.instance.FindByKey("suit", suitId);
            return row == null ? string.Empty : row.Query<string>("name");
        }

        public static string GetSuitPartName(int classId)
        {
            LPCValue name = PropertyM.BasicQuery(classId, "name");
            return name == null ? string.Empty : name.AsString;
        }

        /// <summary>
        /// The parts of the suit that the role wears.
        /// </summary>
        public static List<int> GetEquipedSuit(Container role, int suitId)
        {
            List<int> worn = new List<int>();
            if (role == null || role.baggage == null)
                return worn;
            List<int> parts = GetAllSuitParts(suitId);
            foreach (string pos in pos2type.Keys)
            {
                Property equip = role.baggage.GetCarryByPos(pos);
                if (equip == null)
                    continue;
                int classId = equip.GetClassID();
                if (parts.Contains(classId) && !worn.Contains(classId))
                    worn.Add(classId);
            }
            return worn;
        }
    }
}
