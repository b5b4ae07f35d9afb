/*
 * Builds lists of description lines for game objects such as equipment, ordinary items, skill
 * books, stones and totem slots, and prefixes most lines with a bracketed colour tag. GetDesc and
 * GetItemDesc(Property) send an object to a specialised builder by testing its kind or class id.
 * Each builder reads the object's queried attributes, config rows and script formulas, then fills
 * the L.PropertyDescM_* format strings. The static proItem is written by GetItemDesc(Property) and
 * read later by GetItemDesc(int) for its price line, so those two methods share state across
 * calls. In the paper and equipment builders, suit bonuses go through GetDifferent so that each
 * tier lists only what it adds over the lower tiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logic;
using Logic.LPC;

/// <summary>
/// Item描述的文件类
/// </summary>
public class PropertyDescM
{
    /// <summary>
    /// Set by every non-null call to GetItemDesc(Property) and never cleared. GetItemDesc(int)
    /// reads it to decide between a fixed sale line and a priced one. A direct call to the int
    /// overload therefore sees whichever item was described last.
    /// </summary>
    static Property proItem;
    /// <summary>
    /// Roman-numeral rank suffixes. GetSkillBookDesc indexes them as level - 1, and only for levels
    /// 1 through 4, so the fifth entry is never read there.
    /// </summary>
    public static string[] levelEnDesc = new string[] { "I", "II", "III", "IV", "V" };
    /// <summary>
    /// Class ids that GetItemDesc(Property) routes to GetSpecialDesc. The check comes after the two
    /// single-id cases and before the skill-book, fruit and stone checks.
    /// </summary>
    static List<int> specialClassID = new List<int>
    {
            52224,
            52278,
            52279,
            52280,
            52294,
            52329,
            52295,
            52313,
            52314,
            52330,
            52331,
            52332,
            52333,
            52334,
            52335,
            52336,
            52337,
            52338,
            52339,
            52340,
            52341,
            52342,
            52343,
            52344,
            52345,
            52346,
            52347,
            52370,
            52371
    };
    /// <summary>
    /// Class ids whose GetSpecialDesc output uses the L.PropertyDescM_82 sale line instead of
    /// L.PropertyDescM_34. Several ids here are absent from specialClassID, so they reach
    /// GetSpecialDesc only through direct callers.
    /// </summary>
    static List<int> specialSellClassID = new List<int>
    {
            52294,
            52329,
            52295,
            52296,
            52297,
            52298,
            52299,
            52300,
            52301,
            52302,
            52303,
            52304,
            52305,
            52306,
            52307,
            52313,
            52314,
            52330,
            52331,
            52332,
            52333,
            52334,
            52335,
            52336,
            52337,
            52338,
            52339,
            52340,
            52341,
            52342,
            52343,
            52344,
            52345,
            52346,
            52347,
            52368,
            52369,
            52370,
            52371
    };

    /// <summary>
    /// Returns exactly three lines for a totem slot: name and level, then the upgrade cost. A slot
    /// with no entry in the user's "totem" mapping counts as level 0. The cost is computed for
    /// level + 1, so a slot at level 2 shows what it costs to reach level 3.
    /// </summary>
    public static List<string> GetTotemDesc(string pos)
    {
        List<string> descList = new List<string>();
        string posName = EquipM.GetEquipNameByPos(pos);

        int level = 0;
        LPCValue totem = ME.user.Query("totem");
        if (totem != null && totem.IsMapping && totem.AsMapping.ContainsKey(pos))
            level = totem.AsMapping[pos].AsInt;

        // The colour comes from a script formula keyed on the current level, and every line of
        // this description shares it.
        string color = ScriptM.Formula<string>("CALC_BAG_TOTEM_COLOR", level);

        int money = 0;
        int chip  = 0;
        // The mapping's "money" and "chip" keys default to 0 when missing. A null or non-mapping
        // result also leaves both at 0.
        LPCValue cost = ScriptM.Formula<LPCValue>("CALC_TOTEM_UPGRADE_COST", ME.user, pos, level + 1);
        if (cost != null && cost.IsMapping)
        {
            if (cost.AsMapping.ContainsKey("money"))
                money = cost.AsMapping["money"].AsInt;
            if (cost.AsMapping.ContainsKey("chip"))
                chip = cost.AsMapping["chip"].AsInt;
        }

        descList.Add(string.Format(L.PropertyDescM_1, color, posName, level));
        // A chip cost of zero selects the money-only format. Any other value selects the format
        // that shows both costs.
        if (chip == 0)
            descList.Add(string.Format(L.PropertyDescM_2, color, money));
        else
            descList.Add(string.Format(L.PropertyDescM_3, color, money, chip));

        return descList;
    }

    /// <summary>
    /// Convenience overload without a role. It ends in the rid-based equipment path, which looks
    /// the owning character up from rid.
    /// </summary>
    public static List<string> GetDesc(Property ob, string rid)
    {
        return GetDesc(null, ob, rid);
    }

    /// <summary>
    /// Returns null when ob is null or fits none of the tested kinds. Callers must handle that
    /// case. The checks run in a fixed order: god, gem and book equipment are tested before general
    /// equipment, so an object matching several kinds takes the first matching branch. Equipment is
    /// also recognised through its "class_id" attribute alone.
    /// </summary>
    public static List<string> GetDesc(Property role, Property ob, string rid)
    {
        List<string> descList = null;
        if (ob != null)
        {
            if (PropertyM.IsGodEquip(ob))
            {
                descList = GetGodEquipDesc(ob);
            }
            else if (PropertyM.IsGemEquip(ob))
            {
                descList = GetGemEquipDesc(ob);
            }
            else if (PropertyM.IsBookEquip(ob))
            {
                descList = GetBookEquipDesc(ob);
            }
            else if (PropertyM.IsEquipment(ob) || PropertyM.IsEquipment(ob.QueryAttrib("class_id")))
            {
                // Without a role, the character is resolved from rid. With a role, the supplied
                // object is used for the level check and the suit lookup.
                if (role == null)
                {
                    descList = GetEquipDesc(ob, rid);
                }
                else
                {
                    descList = GetEquipDesc(role, ob, rid);
                }
            }
            else if (PropertyM.IsDrug(ob) || PropertyM.IsItem(ob))
            {
                descList = GetItemDesc(ob);
            }
        }
        return descList;
    }
    /// <summary>
    /// 获取Item描述，带Item属性信息
    /// </summary>
    /// <param name="item">Item物件</param>
    public static List<string> GetItemDesc(Property item)
    {
        // Recorded before the null check, so a null item also clears the shared field that
        // GetItemDesc(int) reads.
        PropertyDescM.proItem = item;
        List<string> descList = null;
        if (item != null)
        {


            int iClassID = item.Query<int>("class_id");

            // Falls back to the class id nested in a "dbase" mapping when the top-level attribute
            // reads as 0. This assumes that mapping exists whenever "dbase" is non-null.
            if (iClassID == 0 && item.Query("dbase") != null && item.Query("dbase").AsMapping["class_id"] != null)
            {
                iClassID = item.Query("dbase").AsMapping["class_id"].AsInt;
            }

            // Two exact ids go first, then the specialClassID list, then the skill-book and pet
            // ex-skill flags (each must equal 1), then fruit and stone checks. Anything left uses
            // the generic class-id description.
            if (iClassID == 52510)
            {
                descList = GetPaperDesc(item);
            }
            else if (iClassID == 52600)
            {
                descList = GetLinageDesc(item);
            }
            else if (specialClassID.Contains(iClassID))
            {
                descList = GetSpecialDesc(iClassID);
            }
            else if (item.Query("ios_skill_book") != null && item.Query("ios_skill_book").AsInt == 1)
            {
                // The item's own dbase is passed on, so the skill id and level are read from this
                // item instance and not from the class template.
                descList = GetSkillBookDesc(iClassID, (Dbase)item.dbase, false, true);
            }
            else if (item.Query("ios_ex_skill_book") != null && item.Query("ios_ex_skill_book").AsInt == 1)
            {
                descList = GetPetExSkillDesc(iClassID, (Dbase)item.dbase, true);
            }
            else if (PropertyM.IsFruit(proItem))
            {
                descList = GetFruitDesc(iClassID, item.Query("fruit_type").AsString);
            }
            else if (PropertyM.IsStone(proItem))
            {
                descList = GetStoneDesc(iClassID, proItem.GetAmount());
            }
            else
            {
                descList = GetItemDesc(iClassID);
            }
        }
        return descList;
    }
    //获取果实属性
    public static List<string> GetFruitDesc(int class_id, string type)
    {
        List<string> descList = new List<string>();
        Dictionary<string, string> dTable = ItemM.GetDescTable(class_id);
        string color = ColorLPC.GetNGUIColor(dTable["color"]);
        descList.Add(string.Format(color + L.PropertyDescM_120, dTable["name"]));
        if (type == "dex")
        {
            descList.Add(string.Format(L.PropertyDescM_121));
        }
        else if (type == "str")
        {
            descList.Add(string.Format(L.PropertyDescM_122));
        }
        else if (type == "int")
        {
            descList.Add(string.Format(L.PropertyDescM_123));
        }
        else
        {
            descList.Add(string.Format(L.PropertyDescM_124));
        }
        descList.Add(string.Format(L.PropertyDescM_125));
        descList.Add(color + dTable["apply_desc"]);
        return descList;
    }
    /// <summary>
    /// Describes a lineage item for the selected character, or for ME.user when the selection does
    /// not resolve to a Logic.Char.
    /// </summary>
    private static List<string> GetLinageDesc(Property item)
    {
        Logic.Char charObj = Rid.FindObjectByRid(PlayerSelector.singleton.selectedRid) as Logic.Char;
        if (charObj == null)
            charObj = ME.user;
        List<string> descList = new List<string>();


        #region 获取基本信息
        int iClassID = item.Query<int>("class_id");
        Dictionary<string, string> dTable = ItemM.GetDescTable(iClassID);
        int iLineageID = item.Query<int>("lineage_id");
        string lineageName = LineageM.GetLineageName(iLineageID);
        // Derives a star index from the lineage's maximum level using integer division. For
        // example, a maximum level of 27 gives (27 - 2) / 5 - 1 = 4. The value colours the final
        // property line and is passed to the lineage skill description.
        int maxStar = (LineageM.GetLineageMaxLevel(iLineageID) - 2) / 5 - 1;
        // Rarity is shifted down by one before SkillM.GetSkillColor picks the colour, so rarity 1
        // uses colour index 0.
        string color = SkillM.GetSkillColor(LineageM.GetLineageRarity(iLineageID) - 1);
        int price = 0;
        Dbase dbase = PropertyM.QueryItemBase(iClassID);
        price = dbase.Query("sell_price/money", 0);
        #endregion
        #region 绘制详细信息
        descList.Add(string.Format(L.PropertyDescM_7, color, lineageName, dTable["name"]));
        descList.Add(string.Format(L.PropertyDescM_8, ColorLPC.GetNGUIColor(color), lineageName, "[d9d9d9]"));
        descList.Add(string.Format(L.PropertyDescM_9, "[d9d9d9]", price));
        // Properties are taken at the real level that matches the lineage's maximum level, so the
        // item always shows its fully grown values.
        LPCValue prop = LineageM.GetLineageProperty(iLineageID, LineageM.GetLineageRealLevel(LineageM.GetLineageMaxLevel(iLineageID)));
        int i = 0;
        foreach (LPCValue p in prop.AsArray.Values)
        {
            string str = string.Empty;
            // The last property gets a leading newline and the star-based colour. Every earlier
            // entry uses L.PropertyDescM_10 with the rarity colour.
            if (i == prop.AsArray.Count - 1)
            {
                str = string.Format("\n{0}{1}", SkillM.GetSkillColor(maxStar), PropM.GetPropDesc(p.AsMapping["prop"]));
            }
            else
            {
                str = string.Format(L.PropertyDescM_10, color, PropM.GetPropDesc(p.AsMapping["prop"]));
            }
            if (str != string.Empty)
            {
                descList.Add(str);
            }
            i++;
        }
        List<string> linSkilldesc = SkillM.GetLineageSkillDesc(charObj, maxStar, LineageM.GetLineageSkill(iLineageID));
        if (linSkilldesc != null && linSkilldesc.Count > 0)
            descList.AddRange(linSkilldesc);
        #endregion
        return descList;
    }


    /// <summary>
    /// Returns an empty list when no ios_ex_skills row has this id. Otherwise it lists the title,
    /// learn line, optional upgrade cost, learn points, name, growth cap and the script-derived
    /// properties.
    /// </summary>
    public static List<string> GetPetExSkillDesc(int iClassId, int skillId, bool showCost)
    {
        List<string> descList = new List<string>();
        IRow xRow = GameConfig_ios_ex_skills.instance.FindByKey("id", skillId);
        if (xRow == null)
        {
            return descList;
        }
        string color = ColorLPC.GetNGUIColor(xRow.Query<int>("color"));
        string skillName = xRow.Query<string>("name");
        int nMaxGrowthPointCost = xRow.Query<int>("upgrade_time");
        descList.Add(string.Format(L.PropertyDescM_126, color, skillName, ItemM.GetDescTable(iClassId)["name"], ItemM.GetDescTable(iClassId)["item_type"]));
        descList.Add(string.Format(L.PropertyDescM_15, "[d9d9d9]", string.Empty, skillName));
        if (showCost)
        {
            descList.Add(string.Format(L.PropertyDescM_16, "[d9d9d9]", SkillM.GetExSkillUpgradeCost(skillId)));
        }
        descList.Add(string.Format(L.PropertyDescM_17, "[d9d9d9]", SkillM.GetExSkillLearnPoint(skillId)));
        descList.Add(string.Format("{0}{1}", color, skillName));
        // The growth cap is passed twice, once for each slot in SkillM_58, with an empty string
        // between the two.
        descList.Add(string.Format(L.SkillM_58, color, nMaxGrowthPointCost, string.Empty, nMaxGrowthPointCost));

        string propStr = xRow.Query<string>("prop");
        if (!string.IsNullOrEmpty(propStr))
        {
            // The row's "prop" string names a formula that is evaluated at the maximum growth
            // value. Entries whose mapping lacks "prop" are skipped. This assumes the formula
            // returns an array.
            LPCValue result = ScriptM.Formula<LPCValue>(propStr, nMaxGrowthPointCost);
            for (int j = 0; j < result.AsArray.Count; j++)
            {
                LPCValue prop = result.AsArray[j].AsMapping["prop"];
                if (prop == null)
                {
                    continue;
                }
                string str = PropM.GetPropDesc(prop);
                descList.Add(string.Format("{0}{1}{2}", color, L.SkillM_60, str));
            }
        }
        return descList;
    }

    /// <summary>
    /// Reads "ex_skill_id" from the given dbase. A missing key passes -1 to the id lookup in the
    /// other overload.
    /// </summary>
    public static List<string> GetPetExSkillDesc(int iClassId, Dbase dbaseTemp, bool showCost)
    {
        int skillId = -1;

        if (dbaseTemp.Query("ex_skill_id") != null)
        {
            skillId = dbaseTemp.Query("ex_skill_id").AsInt;
        }
        return GetPetExSkillDesc(iClassId, skillId, showCost);
    }
    /// <summary>
    /// 获取神技书信息
    /// </summary>   
    /// <param name="iClassId"></param>
    /// <param name="dbaseTemp">包含相关的技能信息</param>
    /// <param name="onlyGetPaty">true返回无详细描述各项属性值列表 false 返回完整详细属性描述列表</param>
    /// <param name="showCost">是否显示花费,神技（学习值）升级消耗（成长值）</param>
    /// <returns>描述列表</returns>

    public static List<string> GetSkillBookDesc(int iClassId, Dbase dbaseTemp, bool onlyGetPaty, bool showCost)
    {
        return GetSkillBookDesc(iClassId, dbaseTemp, onlyGetPaty, showCost, false);
    }

    /// <summary>
    /// Returns an empty list when the dbase lacks either "skill_id" or "skill_level". With
    /// onlyGetPaty it returns exactly two entries: the title and the decompose learn-point value as
    /// text. Otherwise it returns the header lines followed by the detailed skill text from
    /// SkillM.GetSkillDesc.
    /// </summary>
    public static List<string> GetSkillBookDesc(int iClassId, Dbase dbaseTemp, bool onlyGetPaty, bool showCost, bool isVipShop)
    {
        List<string> descList = new List<string>();
        List<string> titlelist = new List<string>();
        string rid = string.Empty;
        // When no selector exists, the character rid falls back to ME.GetRid(). If either rid
        // fails to resolve to a Logic.Char, ME.user is used.
        if (PlayerSelector.singleton == null)
        {
            rid = ME.GetRid();
        }
        else
        {
            rid = PlayerSelector.singleton.selectedRid;
        }
        Logic.Char charObj = Rid.FindObjectByRid(rid) as Logic.Char;
        if (charObj == null)
            charObj = ME.user;

        int level = -1;
        int skillId = -1;
        if (dbaseTemp.Query("skill_level") != null)
        {
            level = dbaseTemp.Query("skill_level").AsInt;
        }
        if (dbaseTemp.Query("skill_id") != null)
        {
            skillId = dbaseTemp.Query("skill_id").AsInt;
        }
        if (skillId == -1 || level == -1)
        {
            return descList;
        }

        // The same level is passed as both the current and the target level. The result is
        // appended after the header lines at the end.
        descList = Logic.SkillM.GetSkillDesc(charObj, skillId, level, level, false);

        string nameDesc = string.Empty;
        string skillDesc = string.Empty;
        Dbase tmpInfo = SkillM.GetSkillInfo(skillId);
        string skillName = tmpInfo.Query("name", string.Empty);
        IRow xRow = GameConfig_moor_skill_desc.FindByKey(skillId);
        if (xRow != null)
        {
            nameDesc = xRow.Query<string>("skill_name");
            skillDesc = xRow.Query<string>("skill_desc");
        }

        // The level is used directly as an index into SkillM.skillLevelDesc, so it must be a valid
        // index there.
        string skilllevel = SkillM.skillLevelDesc[level];
        string color = SkillM.GetSkillColor(level);
        int growthExpend = 0;
        // The value returned through the ref parameter is the learn point from
        // CALC_SKILL_LEARN_POINT_BY_DECOMPOSE. It fills the second entry of the short form and the
        // L.PropertyDescM_17 line.
        PropertyDescM.GetSkillLearnPoint(level, ref growthExpend);

        Dictionary<string, string> dTable = ItemM.GetDescTable(iClassId);

        string strRank = string.Empty;
        // Only levels 1 to 4 get a rank suffix. For example, level 3 maps to levelEnDesc[2], which
        // is "III". Any other level leaves the suffix empty.
        if (level > 0 && level < 5)
        {
            strRank = levelEnDesc[level - 1];
        }
        if (onlyGetPaty)
        {
            if (!string.IsNullOrEmpty(nameDesc))
            {
                titlelist.Add(string.Format("{0}{1}", color, nameDesc));
            }
            else
            {
                titlelist.Add(string.Format("{0}{1}{2}{3}", color, skillName, dTable["name"], strRank));
            }
            titlelist.Add(growthExpend.ToString());
            return titlelist;
        }
        string attribDesc = SkillM.GetAttribDesc(skillId);
        // An empty attribute text, or one equal to L.PropertyDescM_11, is replaced by the
        // item-type text. Any other text is wrapped with L.PropertyDescM_12.
        if (string.IsNullOrEmpty(attribDesc) || attribDesc.Equals(L.PropertyDescM_11))
        {
            attribDesc = dTable["item_type"];
        }
        else
        {
            attribDesc = string.Format(L.PropertyDescM_12, attribDesc);
        }
        // A configured display name takes priority. Without one, VIP-shop use switches to a fixed
        // colour tag and appends the VIP shop note; the ordinary case uses the level colour and an
        // empty tail.
        if (!string.IsNullOrEmpty(nameDesc))
        {
            titlelist.Add(string.Format(L.PropertyDescM_13, color, nameDesc, attribDesc));
        }
        else if (isVipShop)
        {
            titlelist.Add(string.Format(L.PropertyDescM_14, "[8e8e8e]", skillName, dTable["name"], strRank, attribDesc, L.CALC_VIP_SHOP_GOODS_DESC_203));
        }
        else
        {
            titlelist.Add(string.Format(L.PropertyDescM_14, color, skillName, dTable["name"], strRank, attribDesc, string.Empty));
        }
        titlelist.Add(string.Format(L.PropertyDescM_15, "[d9d9d9]", skilllevel, skillName));
        // The growth-point cost line appears only when costs are requested and the resolved
        // character is not ME.user.
        if (showCost && charObj != ME.user)
        {
            int point = GetExpendGrowthPoint(level, charObj);
            titlelist.Add(string.Format(L.PropertyDescM_16, "[d9d9d9]", point));
        }
        titlelist.Add(string.Format(L.PropertyDescM_17, "[d9d9d9]", growthExpend));

        if (!string.IsNullOrEmpty(skillDesc))
        {
            titlelist.Add(string.Format("{0}\n", skillDesc));
        }

        if (descList != null && descList.Count > 0)
            titlelist.AddRange(descList);
        return titlelist;
    }

    /// <summary>
    /// Describes a paper item: its header, any missing materials, the equipment it produces, that
    /// equipment's other properties, and any suit listing.
    /// </summary>
    private static List<string> GetPaperDesc(Property paper)
    {
        List<string> descList = new List<string>();
        #region 获取基本信息
        int iClassID = paper.Query<int>("class_id");
        Dictionary<string, string> dTable = ItemM.GetDescTable(iClassID);
        Dictionary<string, string> equipTable = EquipM.GetDescTable(paper.Query<int>("equip_class_id"));
        int money = 0;
        Dbase dbase = PropertyM.QueryItemBase(iClassID);
        money = dbase.Query("sell_price/money", 0);
        descList.Add(string.Format(L.PropertyDescM_18, equipTable["color"], dTable["name"], equipTable["name"], dTable["item_type"], money));

        //Step2 缺少的道具
        LPCValue items = paper.Query("request_items", true);
        if (items != null && items.IsArray && items.AsArray.Count > 0)
        {
            descList.Add(L.PropertyDescM_19);
            foreach (LPCValue item in items.AsArray.Values)
            {
                descList.Add(string.Format("{0} x{1}", item.AsMapping["name"].AsString, item.AsMapping["amount"].AsInt));
            }
        }

        //Step3 可制作装备描述
        descList.Add(string.Format(L.PropertyDescM_20, equipTable["name"]));
        string color = ColorLPC.GetNGUIColor(equipTable["color"]);
        descList.Add(string.Format(L.PropertyDescM_21, color, equipTable["level_request"]));
        descList.Add(string.Format(L.PropertyDescM_22, color, equipTable["equip_type"]));
        int rarity = paper.Query<int>("rarity");
        // Rarity becomes a run of star characters. For example, rarity 3 appends three stars, and
        // 0 or less adds no rarity line.
        if (rarity > 0)
            descList.Add(string.Format(L.PropertyDescM_23, color) + new String('★', rarity));

        Dictionary<string, string[]> tableProp = EquipM.GetPropDescTable(paper.dbase.QueryEntireDbase());
        foreach (string prop in tableProp["other"])
        {
            descList.Add(color + prop);
        }

        //套装信息
        LPCValue suitDbase = paper.Query("suit");
        if (suitDbase != null && suitDbase.IsMapping)
        {
            int suitId = suitDbase.AsMapping["suit_id"].AsInt;
            List<int> suitParts = EquipM.GetAllSuitParts(suitId);
            descList.Add("  ");
            //套装名
            descList.Add(string.Format("{0}{1}(0/{2})", color, EquipM.GetSuitName(suitId), suitParts.Count));
            //套装各个部件
            for (int i = 0; i < suitParts.Count; i++)
            {
                descList.Add("[8e8e8e]" + EquipM.GetSuitPartName(suitParts[i]));
            }
            LPCValue suitProps = paper.Query("suit_props");
            if (suitProps != null && suitProps.IsMapping)
            {
                descList.Add("  ");
                List<int> sortedKeys = new List<int>();
                foreach (int partNum in suitProps.AsMapping.Keys)
                    sortedKeys.Add(partNum);
                // Tier keys are part counts, sorted ascending so that each tier can be compared
                // with every smaller tier before it.
                sortedKeys.Sort();

                for (int i = 0; i < sortedKeys.Count; i++)
                {
                    int partNum = sortedKeys[i];
                    string prefix = "[8e8e8e]";
                    LPCValue partProps = suitProps.AsMapping[partNum];
                    // The lowest tier lists all its properties. Each higher tier filters out
                    // properties already present in any lower tier. For example, tiers 2:[A,B] and
                    // 4:[A,B,C] show A and B under tier 2 and only C under tier 4.
                    if (i == 0)
                    {
                        for (int j = 0; j < partProps.AsArray.Count; ++j)
                        {
                            descList.Add(string.Format(L.PropertyDescM_24, partNum, PropM.GetPropDesc(partProps.AsArray[j]), prefix));
                        }
                    }
                    else
                    {
                        LPCArray iter = partProps.AsArray;
                        for (int j = i - 1; j >= 0; --j)
                        {
                            LPCArray arr1 = iter;
                            LPCArray arr2 = suitProps.AsMapping[sortedKeys[j]].AsArray;
                            iter = GetDifferent(arr1, arr2);
                        }
                        for (int j = 0; j < iter.Count; ++j)
                        {
                            descList.Add(string.Format(L.PropertyDescM_25, partNum, PropM.GetPropDesc(iter[j]), prefix));
                        }
                    }
                }
            }
        }
        #endregion
        return descList;
    }
    /// <summary>
    /// Builds lines for the listed special ids. The checks are separate if statements and not an
    /// else-if chain, so one id can add several lines. For example, 52224 adds both the
    /// L.PropertyDescM_27 and L.PropertyDescM_31 lines. The name line shows the item type only when
    /// isShowType is true.
    /// </summary>
    public static List<string> GetSpecialDesc(int iClassId, bool isShowType = true)
    {
        List<string> descList = new List<string>();

        // 显示道具的名称
        Dictionary<string, string> dTable = ItemM.GetDescTable(iClassId);
        string color = ColorLPC.GetNGUIColor(dTable["color"]);
        if (isShowType)
        {
            descList.Add(string.Format(L.PropertyDescM_26, color, dTable["name"], dTable["item_type"]));
        }
        else
        {
            descList.Add(string.Format(L.PropertyDescM_103, color, dTable["name"]));
        }

        if (iClassId == 52224)
        {
            descList.Add(string.Format(L.PropertyDescM_27, color));
        }
        if (iClassId == 52278)
        {
            descList.Add(string.Format(L.PropertyDescM_28, color));
        }
        if (iClassId == 52279)
        {
            descList.Add(string.Format(L.PropertyDescM_29, color));
        }
        if (iClassId == 52280)
        {
            descList.Add(string.Format(L.PropertyDescM_30, color));
        }
        if (iClassId == 52294) // 扩展背包钥匙
        {
            descList.Add(string.Format(L.PropertyDescM_81, "[d9d9d9]"));
        }

        if (iClassId == 52329) // 试练背包钥匙
        {
            descList.Add(string.Format(L.PropertyDescM_91, "[d9d9d9]"));
        }

        if (iClassId == 52295) // 通灵卡
        {
            descList.Add(string.Format(L.PropertyDescM_83, "[d9d9d9]"));
        }
        if (iClassId == 52296 || iClassId == 52297 || iClassId == 52298) // 彩石碎片
        {
            descList.Add(string.Format(L.PropertyDescM_84, "[d9d9d9]"));
        }
        if (iClassId == 52299 || iClassId == 52300 || iClassId == 52301) // 彩石碎片
        {
            descList.Add(string.Format(L.PropertyDescM_85, "[d9d9d9]"));
        }
        if (iClassId == 52302 || iClassId == 52303 || iClassId == 52304) // 彩石碎片
        {
            descList.Add(string.Format(L.PropertyDescM_86, "[d9d9d9]"));
        }
        if (iClassId == 52305 || iClassId == 52306 || iClassId == 52307) // 彩石碎片
        {
            descList.Add(string.Format(L.PropertyDescM_87, "[d9d9d9]"));
        }
        if (iClassId == 52313) // 神武碎片
        {
            descList.Add(string.Format(L.PropertyDescM_88, "[d9d9d9]"));
        }
        if (iClassId == 52314) // 恶魔碎片
        {
            descList.Add(string.Format(L.PropertyDescM_89, "[d9d9d9]"));
        }
        if (iClassId == 52330 || iClassId == 52331 || iClassId == 52332) // 元佑水晶
        {
            descList.Add(string.Format(L.PropertyDescM_97, "[d9d9d9]"));
        }
        if (iClassId == 52334 || iClassId == 52335 || iClassId == 52336 || iClassId == 52337 || iClassId == 52338
            || iClassId == 52339 || iClassId == 52340 || iClassId == 52341 || iClassId == 52342 || iClassId == 52369
            || iClassId == 52370 || iClassId == 52371)
        {
            descList.Add(string.Format(L.PropertyDescM_98, "[d9d9d9]"));
        }
        if (iClassId == 52333 || iClassId == 52368)
        {
            descList.Add(string.Format(L.PropertyDescM_99, "[d9d9d9]"));
        }
        if (iClassId == 52343 || iClassId == 52344 || iClassId == 52345 || iClassId == 52346 || iClassId == 52347)
        {
            descList.Add(string.Format(L.PropertyDescM_100, "[d9d9d9]"));
        }

        if (iClassId == 52224 || iClassId == 52279)
        {
            descList.Add(string.Format(L.PropertyDescM_31, "[d9d9d9]"));
        }
        if (iClassId == 52278)
        {
            descList.Add(string.Format(L.PropertyDescM_32, "[d9d9d9]"));
        }
        if (iClassId == 52280)
        {
            descList.Add(string.Format(L.PropertyDescM_33, "[d9d9d9]"));
        }
        // Exactly one sale line is added, chosen by membership in specialSellClassID.
        if (specialSellClassID.Contains(iClassId))
        {
            descList.Add(string.Format(L.PropertyDescM_82, "[d9d9d9]"));
        }
        else
        {
            descList.Add(string.Format(L.PropertyDescM_34, "[d9d9d9]"));
        }


        descList.Add(string.Format("{0}{1}", "[d9d9d9]", dTable["apply_desc"]));

        // For 52294, the description of 52329 is appended, built without the type. Its first line
        // is extended with the player's count of 52294 from BaggageUI.instance.bc. The recursion
        // stops after one level because 52329 does not match this branch.
        if (iClassId == 52294) // 扩展背包钥匙
        {
            List<string> desc = PropertyDescM.GetSpecialDesc(52329, false);
            int keyCount = BaggageUI.instance.bc.getItemNumber(iClassId);
            descList.Add("\n" + desc[0] + L.PropertyDescM_104 + keyCount.ToString() + L.PropertyDescM_105);
            for (int i = 1; i < desc.Count; i++)
            {
                descList.Add(desc[i]);
            }
        }
        return descList;
    }

    /// <summary>
    /// Describes a stone by its linked pet. It uses the item config row, the pet row named by
    /// "devil_stone" (or by "lords_stone" when that key is absent), and the monster row for that
    /// pet's class id. amount is shown against the stone's "compose_need".
    /// </summary>
    public static List<string> GetStoneDesc(int iClassId, int amount)
    {
        List<string> descList = new List<string>();
        IRow item = GameConfig_item.FindByClassId(iClassId);
        LPCValue dbase = LPCRestoreString.RestoreFromString(item.Query<string>("dbase"));
        string itemName = item.Query<string>("name");
        string itemColor = ColorLPC.GetNGUIColor(dbase.AsMapping["color"].AsInt);
        int monsterId = (dbase.AsMapping["devil_stone"] != null) ? dbase.AsMapping["devil_stone"].AsInt : dbase.AsMapping["lords_stone"].AsInt;
        IRow petBase = GameConfig_ios_pet.instance.FindByKey("id", monsterId);
        IRow monsterBase = GameConfig_monster.instance.FindByKey("class_id", petBase.Query<int>("class_id"));

        string petName = petBase.Query<string>("name");
        string petColor = ColorLPC.GetNGUIColor(petBase.Query<int>("color"));
        string race = TalentM.GetTalentGroupInfo(monsterBase.Query<string>("race")).Query<string>("name");
        string lineagename = string.Empty;
        int lincomb = 0;
        LPCValue lineage = LPCRestoreString.RestoreFromString(petBase.Query<string>("lineage"));
        // Each lineage id adds one L.PetStore_22 segment. lincomb ends up holding the last id the
        // loop visits, and that id is passed to the combat-value calculation.
        foreach (int id in lineage.AsMapping.Keys)
        {
            lincomb = id;
            lineagename += string.Format(L.PetStore_22, LineageM.GetLineageName(id));
        }
        // The final character of the joined lineage text is dropped. This requires at least one
        // lineage entry, because an empty string cannot be shortened here.
        lineagename = lineagename.Substring(0, lineagename.Length - 1);
        List<int> skillIds = new List<int>();
        List<int> skillLvs = new List<int>();
        foreach (int id in LPCRestoreString.RestoreFromString(petBase.Query<string>("init_skills")).AsMapping.Keys)
        {
            skillIds.Add(id);
        }
        // The init_skills string is parsed again on each pass to read the level that matches each
        // collected id. skillIds and skillLvs therefore stay aligned by index.
        for (int i = 0; i < skillIds.Count; i++)
        {
            int skillId = skillIds[i];
            int skillLvl = LPCRestoreString.RestoreFromString(petBase.Query<string>("init_skills")).AsMapping[skillId].AsInt;
            skillLvs.Add(skillLvl);
        }
        descList.Add(string.Format(L.PropertyDescM_103, itemColor, itemName));
        descList.Add(string.Format(L.PropertyDescM_106, "[d9d9d9]", amount.ToString(), dbase.AsMapping["compose_need"].AsInt, petName));
        descList.Add(string.Format(L.PropertyDescM_107, "[d9d9d9]", dbase.AsMapping["decompose_gsp"].AsInt));
        descList.Add(string.Empty);
        descList.Add(string.Format(L.PropertyDescM_108, petColor, petName, MonsterStyle.GetStyleCN(monsterBase.Query<int>("style"))));
        // Combat value is computed from the pet's base str, int, dex and vit, the last lineage id,
        // and the initial skills, with 0 as the eighth argument.
        descList.Add(string.Format(L.PropertyDescM_109, "[d9d9d9]", RecruitedPet.GetPetCommbatValue(petBase.Query<int>("str"), petBase.Query<int>("int"), petBase.Query<int>("dex"), petBase.Query<int>("vit"), lincomb, skillIds, skillLvs, 0, petBase.Query<int>("class_id"))));
        descList.Add(string.Format(L.PropertyDescM_110, "[d9d9d9]", petBase.Query<string>("short_desc")));
        descList.Add(string.Format(L.PropertyDescM_111, petColor, petBase.Query<int>("str"), petBase.Query<int>("int"), petBase.Query<int>("dex"), petBase.Query<int>("vit")));
        descList.Add(string.Format(L.PropertyDescM_112, petColor, race));
        descList.Add(string.Format(L.PropertyDescM_113, petColor, lineagename));
        // The stone's "desc_script" names a formula whose string result becomes the final line.
        string skiloDesc = ScriptM.Formula<string>(dbase.AsMapping["desc_script"].AsString);
        descList.Add(skiloDesc);
        return descList;
    }

    // item道具，显示道具属性
    public static List<string> GetItemDesc(int iClassId)
    {
        // Generic item description by class id. Unlike the Property overload, it reads only
        // class-level data, apart from the shared proItem used for the price line.
        List<string> descList = new List<string>();

        Dictionary<string, string> dTable = ItemM.GetDescTable(iClassId);

        string color = ColorLPC.GetNGUIColor(dTable["color"]);

        // 显示拼图魔方的名称
        if (PropertyM.BasicQuery(iClassId, "oper_skill_extract") != null || PropertyM.BasicQuery(iClassId, "oper_skill_upgrade") != null)
        {
            if (!dTable.ContainsKey("name"))
                return null;
            descList.Add(JigsawM.GetJigsawSuitDesc(dTable["name"]));
            return descList;
        }

        // 显示道具的名称
        descList.Add(string.Format(L.PropertyDescM_35, color, dTable["name"], dTable["item_type"]));

        string extraDesc = string.Empty;
        // 兑换卡
        if (PropertyM.BasicQuery(iClassId, "exchange_card") != null)
        {
            extraDesc = dTable["apply_desc"];
            int level_request = (PropertyM.BasicQuery(iClassId, "level_request")).AsInt;
            if (level_request > 0)
            {
                descList.Add(string.Format(L.PropertyDescM_36, "[d9d9d9]", level_request));
            }
        }
        else if (PropertyM.BasicQuery(iClassId, "is_rune") != null) // 符文
        {
            extraDesc = dTable["apply_desc"];
            int level_request = (PropertyM.BasicQuery(iClassId, "level_request")).AsInt;
            if (level_request > 0)
            {
                descList.Add(string.Format(L.PropertyDescM_80, "[d9d9d9]", level_request));
            }
        }
        else
        {
            descList.Add(string.Format(L.PropertyDescM_37, "[d9d9d9]", dTable["apply_desc"]));
        }

        // 飞升信物
        if (PropertyM.BasicQuery(iClassId, "oper_skill_upgrade") != null)
        {
            int pro = (PropertyM.BasicQuery(iClassId, "oper_skill_upgrade")).AsInt;
            // The growth-point line appears only when a character other than the player's own is
            // selected. The flag's value serves as the level argument to the growth formula.
            if (PlayerSelector.singleton != null && PlayerSelector.singleton.selectedRid != ME.GetRid())
            {
                Property role = Rid.FindObjectByRid(PlayerSelector.singleton.selectedRid);
                int point = PropertyDescM.GetExpendGrowthPoint(pro, role);
                descList.Add(string.Format(L.PropertyDescM_38, point));
            }
        }

        //出售价格
        int price = 0;
        Dbase dbase = PropertyM.QueryItemBase(iClassId);
        price = dbase.Query("sell_price/money", 0);
        //符文不显示价格
        if (PropertyM.BasicQuery(iClassId, "is_rune") == null)
        {
            if (proItem != null && PropertyM.IsSpecialItem(proItem))
            {
                descList.Add(string.Format(L.PropertyDescM_39, "[d9d9d9]"));
            }
            else
            {
                descList.Add(string.Format(L.PropertyDescM_40, "[d9d9d9]", price));
            }
        }
        if (!string.IsNullOrEmpty(extraDesc))
        {
            descList.Add(extraDesc);
        }

        return descList;
    }



    /// <summary>
    /// 获取装备描述
    /// </summary>
    /// <param name="equip">装备物件</param>
    /// <param name="rid">这件装备所属的Rid</param>
    /// <param name="inBlackSmith">是否是装备管理界面内</param>
    public static List<string> GetEquipDesc(Property equip, string rid, bool inBlackSmith)
    {
        Logic.Char charObj = Rid.FindObjectByRid(rid) as Logic.Char;
        return GetEquipDesc(charObj, equip, rid, inBlackSmith);
    }

    private static List<string> GetEquipDesc(Property equip, string rid)
    {
        Logic.Char charObj = Rid.FindObjectByRid(rid) as Logic.Char;
        return GetEquipDesc(charObj, equip, rid);
    }

    private static List<string> GetEquipDesc(Property role, Property equip, string rid)
    {
        return GetEquipDesc(role, equip, rid, false);
    }
    /// <summary>
    /// Builds the full equipment description for role. Devil equipment is handed off completely to
    /// GetDevilEquipDesc. The level check reads role, so role must be non-null here. The rid-based
    /// overloads pass null when rid does not resolve to a Logic.Char.
    /// </summary>
    private static List<string> GetEquipDesc(Property role, Property equip, string rid, bool inBlackSmith)
    {
        string str = string.Empty;

        //获取装备描述的状态列表
        List<string> descList = new List<string>();
        //描述魔王装备描述
        if (PropertyM.IsDevilEquip(equip))
        {
            GetDevilEquipDesc(equip, rid, ref descList);
            return descList;
        }

        #region 描述初始化

        int iClassID = equip.Query<int>("class_id");
        // Uses the same class-id fallback as GetItemDesc(Property): a zero top-level id is
        // replaced by the one inside the "dbase" mapping.
        if (iClassID == 0 && equip.Query("dbase") != null && equip.Query("dbase").AsMapping["class_id"] != null)
        {
            iClassID = equip.Query("dbase").AsMapping["class_id"].AsInt;
        }
        Dictionary<string, string> dTable = EquipM.GetDescTable(iClassID);
        string color = ColorLPC.GetNGUIColor(dTable["color"]);
        //转换属性描述信息
        Dictionary<string, string[]> tableProp = EquipM.GetPropDescTable(equip.dbase.QueryEntireDbase());
        string[] propList = tableProp["normal"];
        #endregion
        #region Equip基本描述信息
        //设置名称和部位
        descList.Add(string.Format(L.PropertyDescM_42, color, equip.GetName(), dTable["equip_type"]));
        //需求等级

        int lv_lessen = GetLvLessen(equip.dbase.QueryEntireDbase());
        int level_request = System.Convert.ToInt32(dTable["level_request"]);
        string str_color = "[d9d9d9]";
        // The requirement is compared with level_request + lv_lessen. With a request of 40, a
        // reduction of 0 and a role level of 38, the [df624d] tag is used. The other format
        // string, which also shows the reduction, is chosen whenever lv_lessen is non-zero.
        if (role.Query<int>("level") < (level_request + lv_lessen))
        {
            str_color = "[df624d]";
        }
        else
        {
            str_color = "[d9d9d9]";
        }
        if (lv_lessen == 0)
            str = string.Format(L.PropertyDescM_43, ColorLPC.GetNGUIColor(str_color), level_request);
        else
            str = string.Format(L.PropertyDescM_44, ColorLPC.GetNGUIColor(str_color), level_request, lv_lessen);
        descList.Add(str);
        //====================搜集基础属性
        str = string.Format(L.PropertyDescM_45, "[d9d9d9]");
        int count = 0;
        // Normal properties are joined on one line with L.PropertyDescM_46 between them and none
        // after the last. Three properties give two separators.
        foreach (string prop in propList)
        {
            count += 1;
            str = str + "[d9d9d9]" + string.Format("{0}", prop);
            if (count < propList.Length)
                str += L.PropertyDescM_46;
        }
        descList.Add(str);
        #endregion
        // The extra notice appears only for class ids in BaggageContainerUI.diabloParts while
        // PetM.HasDiabloPet() reports false.
        if (BaggageContainerUI.diabloParts.Contains(iClassID) && !PetM.HasDiabloPet())
        {
            descList.Add(L.PropertyDescM_90);
        }
        #region 描述出售价格宝石镶嵌消耗信息
        int blacksmithGemCost = equip.QueryAttrib("blacksmith_gem_cost");
        int composeEquipCost = 0;
        int price = 0;
        Dbase dbase = PropertyM.QueryItemBase(iClassID);
        price = dbase.Query("sell_price/money", 0);
        // A positive gem cost selects the *_1 formats, which add that cost. In both branches,
        // special items show a line without a price.
        if (blacksmithGemCost > 0)
        {
            if (composeEquipCost > 0)
            {
                str = string.Format(L.PropertyDescM_47_1, "[d9d9d9]", composeEquipCost, price, blacksmithGemCost);
            }
            else if (PropertyM.IsSpecialItem(equip))
            {
                str = string.Format(L.PropertyDescM_48_1, "[d9d9d9]", blacksmithGemCost);
            }
            else
            {
                str = string.Format(L.PropertyDescM_49_1, "[d9d9d9]", price, blacksmithGemCost);
            }
        }
        else
        {
            if (composeEquipCost > 0)
            {
                str = string.Format(L.PropertyDescM_47, "[d9d9d9]", composeEquipCost, price);
            }
            else if (PropertyM.IsSpecialItem(equip))
            {
                str = string.Format(L.PropertyDescM_48, "[d9d9d9]");
            }
            else
            {
                str = string.Format(L.PropertyDescM_49, "[d9d9d9]", price);
            }
        }
        descList.Add(str);
        #endregion
        // 装备属性的描述
        if (tableProp["identify"].Length > 0)
        {
            str = "[7756d8]" + string.Format(L.PropertyDescM_92, "[7756d8]");
            foreach (string prop in tableProp["identify"])
            {
                if (prop == null || prop == string.Empty)
                {
                    continue;
                }
                str += prop;
            }
            descList.Add(str);
        }
        // 装备附魔属性的描述
        if (tableProp["enchant"].Length > 0)
        {
            // Enchant properties are grouped four to a line. When the original index reaches 4, 8
            // and so on, the current line is flushed and a new header starts. The first character
            // of the property that opens the new line is dropped. IndexOf returns the first match,
            // so a duplicate string takes the position of its first copy.
            str = string.Format("{0}{1}{0}", "[7756d8]", L.PropertyDescM_93);
            foreach (string prop in tableProp["enchant"])
            {
                if (string.IsNullOrEmpty(prop))
                    continue;
                int index = tableProp["enchant"].ToList().IndexOf(prop);
                if (index > 0 && index % 4 == 0)
                {
                    descList.Add(str);
                    str = string.Format("{0}{1}{0}", "[7756d8]", L.PropertyDescM_93);
                    str += prop.Substring(1);
                }
                else
                {
                    str += prop;
                }
            }
            descList.Add(str);
        }
        //精炼属性的描述
        int refineNum = equip.QueryAttrib("refine_level");
        // The refine line appears from refine level 1 upward. Its value comes from
        // CALC_REFINE_EQUIP_ADD_ATT for that level.
        if (refineNum >= 1)
        {
            str = "[7756d8]" + string.Format(L.PropertyDescM_94, "[7756d8]") + string.Format(L.PropertyDescM_96, ScriptM.Formula<int>("CALC_REFINE_EQUIP_ADD_ATT", refineNum));
            descList.Add(str);
        }
        // 宝石镶嵌属性的描述
        if (tableProp["enchase"].Length > 0)
        {
            str = "[7756d8]" + string.Format(L.PropertyDescM_95, "[7756d8]");
            foreach (string prop in tableProp["enchase"])
            {
                if (prop == null || prop == string.Empty)
                {
                    continue;
                }
                str += prop;
            }
            descList.Add(str);
        }

        else
        {
            // With no inlaid gems, a placeholder line is added only in the blacksmith view.
            // Elsewhere the section is omitted.
            if (inBlackSmith)
            {
                str = "[7756d8]" + L.PropertyDescM_95 + L.PropertyDescM_117;
                descList.Add(str);
            }
        }
        // 其它属性的描述
        string[] propTypes = { "other" };
        foreach (string type in propTypes)
        {
            foreach (string prop in tableProp[type])
            {
                if (prop == null || prop == string.Empty)
                {
                    continue;
                }
                descList.Add(color + prop);
            }
        }
        //套装信息
        LPCValue suitDbase = equip.Query("suit");
        if (suitDbase != null && suitDbase.IsMapping)
        {
            int suitId = suitDbase.AsMapping["suit_id"].AsInt;
            List<int> suitParts = EquipM.GetAllSuitParts(suitId);
            // When rid is not the selected character, role is replaced by the selected character.
            // Suit progress is therefore always counted on the selected character's equipment.
            // This path needs PlayerSelector.singleton to be set.
            if (rid != PlayerSelector.singleton.selectedRid)
            {
                role = Rid.FindObjectByRid(PlayerSelector.singleton.selectedRid) as Logic.Char;
            }
            List<int> equippedParts = EquipM.GetEquipedSuit(role as Container, suitId);
            descList.Add("  ");
            //套装名
            descList.Add(string.Format(L.PropertyDescM_50, "[b6ff83]", EquipM.GetSuitName(suitId), equippedParts.Count, suitParts.Count));
            //套装各个部件
            for (int i = 0; i < suitParts.Count; i++)
            {
                if (equippedParts.Contains(suitParts[i]))
                {
                    descList.Add("[b6ff83]" + EquipM.GetSuitPartName(suitParts[i]));
                }
                else
                {
                    descList.Add("[8e8e8e]" + EquipM.GetSuitPartName(suitParts[i]));
                }
            }
            LPCValue suitProps = equip.Query("suit_props");
            if (suitProps != null && suitProps.IsMapping)
            {
                descList.Add("  ");
                List<int> sortedKeys = new List<int>();
                foreach (int partNum in suitProps.AsMapping.Keys)
                    sortedKeys.Add(partNum);
                sortedKeys.Sort();

                for (int i = 0; i < sortedKeys.Count; i++)
                {
                    int partNum = sortedKeys[i];
                    string prefix = "[8e8e8e]";
                    // A tier is highlighted when its part count is at most the number of equipped
                    // suit parts. With 3 parts equipped, tier 2 is highlighted and tier 4 is not.
                    // Tier contents are filtered with GetDifferent, in the same way as in
                    // GetPaperDesc.
                    if (partNum <= equippedParts.Count)
                    {
                        prefix = "[b6ff83]";
                    }
                    LPCValue partProps = suitProps.AsMapping[partNum];
                    if (i == 0)
                    {
                        for (int j = 0; j < partProps.AsArray.Count; ++j)
                        {
                            descList.Add(string.Format(L.PropertyDescM_51, partNum, PropM.GetPropDesc(partProps.AsArray[j]), prefix));
                        }
                    }
                    else
                    {
                        LPCArray iter = partProps.AsArray;
                        for (int j = i - 1; j >= 0; --j)
                        {
                            LPCArray arr1 = iter;
                            LPCArray arr2 = suitProps.AsMapping[sortedKeys[j]].AsArray;
                            iter = GetDifferent(arr1, arr2);
                        }
                        for (int j = 0; j < iter.Count; ++j)
                        {
                            descList.Add(string.Format(L.PropertyDescM_52, partNum, PropM.GetPropDesc(iter[j]), prefix));
                        }
                    }
                }
            }
        }

        return descList;
    }
    /// <summary>
    /// Lists a god equipment's name and faith line, then two property groups in two passes over the
    /// same array: non-skill properties, then god-skill properties. Each group gets its header only
    /// when it has at least one entry and is followed by a blank line.
    /// </summary>
    private static List<string> GetGodEquipDesc(Property equip)
    {
        List<string> descList = new List<string>();

        //获取基本信息
        int god_id = equip.GetGodEquipId();
        IRow xRow = MiracleM.GetOneGodEquipData(god_id);
        string equip_name = xRow.Query<string>("name");
        int god_rank = xRow.Query<int>("god_rank");
        int god_faith = xRow.Query<int>("god_faith");
        string god_name = MiracleM.GetGodName(god_rank);
        string color = "[ffc75a]";

        //输出基本信息
        descList.Add(string.Format(L.PropertyDescM_53, color, equip_name));
        descList.Add(string.Format(L.PropertyDescM_54, color, god_name, god_faith));
        descList.Add(string.Empty);

        //输出基本属性
        LPCValue props = equip.GetEquipProp();
        if (props != null && props.IsArray)
        {
            bool yes = false;
            int count = 0;
            foreach (LPCValue prop in props.AsArray.Values)
            {
                if (!PropM.IsGodSkillProp(prop))
                {
                    count++;
                    if (count == 1)
                    {
                        yes = true;
                        descList.Add(string.Format(L.PropertyDescM_55, color));
                    }
                    descList.Add(string.Format("{0}{1}", color, PropM.GetPropDesc(prop)));
                }
            }
            if (yes)
            {
                // The flag is reset so that the second group's trailing blank line depends only on
                // whether that group had entries.
                yes = false;
                descList.Add(string.Empty);
            }

            count = 0;
            foreach (LPCValue prop in props.AsArray.Values)
            {
                if (PropM.IsGodSkillProp(prop))
                {
                    count++;
                    if (count == 1)
                    {
                        yes = true;
                        descList.Add(string.Format(L.PropertyDescM_56, color));
                    }
                    descList.Add(string.Format("{0}{1}", color, PropM.GetPropDesc(prop)));
                }
            }
            if (yes)
            {
                descList.Add(string.Empty);
            }
        }
        return descList;
    }


    /// <summary>
    /// 获取宝石装备描述
    /// </summary>
    /// <param name="equip"></param>
    /// <returns></returns>
    private static List<string> GetGemEquipDesc(Property equip)
    {
        List<string> descList = new List<string>();

        string eq_name = equip.Query<string>("name");
        int eq_type = equip.Query<int>("equip_type");
        string eq_area = EquipM.GetStringEquipType(eq_type);
        int eq_color = equip.Query<int>("color");
        string eq_str_color = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(eq_color));
        string need_num = equip.Query<string>("need_totem_num");
        string need_rank = equip.Query<string>("need_totem_rank");
        descList.Add(string.Format(L.PropertyDescM_57, eq_str_color, eq_name, eq_area));

        bool reached_req = false;
        // Both requirement fields are stored as strings and converted with GameUtil.atoi. For
        // example, needing 3 positions at rank 5 while 4 positions are at level 5 or higher counts
        // as met.
        int rank_num = GetTotemRankNum(GameUtil.atoi(need_rank));
        if (rank_num >= GameUtil.atoi(need_num))
        {
            reached_req = true;
        }
        string req_color = eq_str_color;
        if (!reached_req)
        {
            req_color = "[df624d]";
        }

        descList.Add(string.Format(L.PropertyDescM_58, req_color, need_num, need_rank));

        LPCValue eq_props = equip.GetEquipProp();
        if (eq_props != null && eq_props.IsArray)
        {
            foreach (LPCValue p in eq_props.AsArray.Values)
            {
                descList.Add(string.Format("{0}{1}", eq_str_color, PropM.GetPropDesc(p)));
            }
        }

        return descList;
    }

    #region
    /// <summary>
    /// 获取光书信息
    /// </summary>
    /// <param name="equip">光书</param>
    private static List<string> GetBookEquipDesc(Property equip)
    {
        List<string> descList = new List<string>();

        string eq_name = equip.Query<string>("name");
        int eq_type = equip.Query<int>("equip_type");
        string eq_area = EquipM.GetStringEquipType(eq_type);
        int eq_color = equip.Query<int>("color");
        string eq_str_color = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(eq_color));

        descList.Add(string.Format(L.PropertyDescM_59, eq_str_color, eq_name, eq_area));

        int maxBookLevel = equip.Query<int>("max_level");

        int curBookLevel = equip.Query<int>("book_level");

        // Level and cost lines appear only once the book has a level. Cost appears only below the
        // maximum. When the upgrade needs gems, the costs take two lines; otherwise lineage points
        // take one.
        if (curBookLevel > 0)
        {
            if (curBookLevel <= maxBookLevel)
                descList.Add(string.Format(L.PropertyDescM_60, eq_str_color, curBookLevel, maxBookLevel));

            if (curBookLevel < maxBookLevel)
            {
                int costLineagePoint = 0;
                int costGem = 0;
                GetBookEquipUpgradeCost(curBookLevel, ref costLineagePoint, ref costGem);
                if (costGem > 0)
                {
                    descList.Add(string.Format(L.PropertyDescM_61, eq_str_color, costLineagePoint));
                    descList.Add(string.Format(L.PropertyDescM_62, eq_str_color, costGem));
                }
                else
                {
                    descList.Add(string.Format(L.PropertyDescM_63, eq_str_color, costLineagePoint));
                }
            }
        }
        string script = equip.Query<string>("book_prop");
        // The book's "book_prop" formula runs at the current level. Entries whose unlock level is
        // at or below it go into the main list. Higher ones are held back and appended last in
        // grey with their unlock level.
        LPCValue prop = ScriptM.Formula<LPCValue>(script, curBookLevel);
        List<string> downDesc = new List<string>();
        for (int i = 0; i < prop.AsArray.Count; i++)
        {
            LPCValue elem = prop.AsArray[i];
            if (elem.AsMapping["level"] == null || elem.AsMapping["prop"] == null)
                continue;
            int level = elem.AsMapping["level"].AsInt;
            LPCValue p = elem.AsMapping["prop"];
            string desc = PropM.GetPropDesc(p);

            if (curBookLevel >= level)
            {
                descList.Add(eq_str_color + L.PropertyDescM_64 + desc);
            }
            else
            {
                downDesc.Add("[8e8e8e]" + string.Format(L.PropertyDescM_65, level, desc));
            }
        }
        List<string> markedLines = new List<string>();
        markedLines = descList.FindAll((string t) => { return t.IndexOf(L.PropertyDescM_66) > -1; });
        // Lines containing L.PropertyDescM_67 are removed from the list before the gathered marked
        // lines are added back after the unlocked properties.
        descList.RemoveAll((string t) => { return t.IndexOf(L.PropertyDescM_67) > -1; });
        List<string> dealed = new List<string>();
        foreach (string skill in markedLines)
        {
            if (!dealed.Contains(skill))
            {
                // A line is only tallied the first time it is seen, so a line that occurs three
                // times is added once with a count of three.
                List<string> sameLines = markedLines.FindAll((string t) => { return t.Equals(skill); });
                if (sameLines.Count() > 1)
                {
                    var tempStr = skill.Replace(L.PropertyDescM_68, string.Format(L.PropertyDescM_69, sameLines.Count()));
                    descList.Add(tempStr);
                }
                else
                {
                    descList.Add(skill);
                }
                dealed.Add(skill);
            }
        }
        if (downDesc.Count > 0)
        {
            descList.AddRange(downDesc);
        }
        return descList;
    }
    /// <summary>
    /// 升级光书所需的资源
    /// </summary>
    /// <param name="iBookLvCur"></param>
    /// <param name="iCostLineagePoint"></param>
    /// <param name="iCostGem"></param>
    public static void GetBookEquipUpgradeCost(int iBookLvCur, ref int iCostLineagePoint, ref int iCostGem)
    {
        // Both outputs are reset first, so a missing key or a non-mapping result reports a cost of
        // 0.
        iCostLineagePoint = 0;
        iCostGem = 0;
        int vipLVectGem = VipM.GetUserVipRankLevel();
        // The cost is for the next level (current + 1) and also depends on the user's VIP rank.
        LPCValue result = ScriptM.Formula<LPCValue>("CALC_BOOK_UPGRADE_COST", iBookLvCur + 1, vipLVectGem);
        if (result != null && result.IsMapping)
        {
            if (result.AsMapping.ContainsKey("lineage_point"))
                iCostLineagePoint = result.AsMapping["lineage_point"].AsInt;
            if (result.AsMapping.ContainsKey("gem"))
                iCostGem = result.AsMapping["gem"].AsInt;
        }
    }

    /// <summary>
    /// 降级光书气候后的可拆分点数
    /// </summary>
    /// <param name="iBookLvCur"></param>
    /// <param name="iCostGem"></param>
    public static void GetBookEquipDownCost(int iBookLvCur, ref int iCostGem)
    {
        // Writes the CALC_BOOK_DEGRADE_COST result for the given level into the ref parameter and
        // ignores its previous value.
        iCostGem = ScriptM.Formula<int>("CALC_BOOK_DEGRADE_COST", iBookLvCur);
    }

    /// <summary>
    /// 神技拆分获得的学习值
    /// </summary>
    /// <param name="iBookLvCur"></param>
    /// <param name="iLearnPoint"></param>
    public static void GetSkillLearnPoint(int iBookLvCur, ref int iLearnPoint)
    {
        // GetSkillBookDesc uses this decompose learn point as its growthExpend value.
        iLearnPoint = ScriptM.Formula<int>("CALC_SKILL_LEARN_POINT_BY_DECOMPOSE", iBookLvCur);
    }

    /// <summary>
    /// 返回神技升级需求的成长值
    /// </summary>
    /// <param name="iBookLvCur">技能等级</param>
    /// <param name="pet">玩家魔灵对象</param>
    public static int GetExpendGrowthPoint(int iBookLvCur, Property pet)
    {
        // Passes the level and the object to CALC_EXPEND_GROWTH_POINT. GetSkillBookDesc and
        // GetItemDesc(int) call it for a character other than the player's own.
        return ScriptM.Formula<int>("CALC_EXPEND_GROWTH_POINT", iBookLvCur, pet);
    }
    #endregion
    /// <summary>
    /// 返回装备资质符合条件的数量
    /// </summary>
    /// <param name="iTotemRank">所需的阶数</param>
    /// <returns></returns>
    private static int GetTotemRankNum(int iTotemRank)
    {
        // Counts the positions named by EquipM.type2pos values whose totem level in ME.user's
        // "totem" mapping is at least the rank. Positions missing from the mapping do not count,
        // and without a mapping the result is 0.
        int count = 0;
        LPCValue totem = ME.user.Query("totem");
        if (totem != null && totem.IsMapping)
        {
            foreach (string strEquip in EquipM.type2pos.Keys)
            {
                string pos = EquipM.type2pos[strEquip] as string;
                if (totem.AsMapping.ContainsKey(pos))
                {
                    int level = totem.AsMapping[pos].AsInt;
                    if (level >= iTotemRank)
                    {
                        count++;
                    }
                }
            }
        }
        return count;
    }




    /// <summary>
    /// 根据装备的位置，返回该装备的等级
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static int GetTotemLevelByEquip(string pos)
    {
        // Returns 0 when the user has no totem mapping or no entry for this position.
        LPCValue totem = ME.user.Query("totem");
        int totemLevel = 0;
        if (totem != null && totem.IsMapping && totem.AsMapping.ContainsKey(pos))
        {
            totemLevel = totem.AsMapping[pos].AsInt;
        }
        return totemLevel;
    }

    public static int GetTotemLevelByEquip(int equipType)
    {
        // The equipment type is first turned into a position for ME.user's rid, then looked up in
        // the same way as the string overload.
        string pos = EquipM.SelectEquipPos(equipType, ME.user.GetRid());
        LPCValue totem = ME.user.Query("totem");
        int totemLevel = 0;
        if (totem != null && totem.IsMapping && totem.AsMapping.ContainsKey(pos))
        {
            totemLevel = totem.AsMapping[pos].AsInt;
        }
        return totemLevel;
    }




    /// <summary>
    /// Gives two lines for an equipment class: the name with its type, and the level requirement
    /// converted from the table's text.
    /// </summary>
    public static List<string> ArchieveInfo(int classID)
    {
        List<string> descList = new List<string>();
        Dictionary<string, string> dTable = EquipM.GetDescTable(classID);
        string color = ColorLPC.GetNGUIColor(dTable["color"]);
        descList.Add(string.Format(L.PropertyDescM_70, color, dTable["name"], dTable["equip_type"]));
        descList.Add(string.Format(L.PropertyDescM_71, "[d9d9d9]", System.Convert.ToInt32(dTable["level_request"])));
        return descList;
    }


    /// <summary>
    /// 返回两个数组的差异
    /// </summary>
    /// <param name="arr1"></param>
    /// <param name="arr2"></param>
    /// <returns></returns>
    private static LPCArray GetDifferent(LPCArray arr1, LPCArray arr2)
    {
        // Keeps, in their original order, the elements of arr1 that have no element in arr2 with
        // the same first two integers. Later entries are ignored in the comparison. For example,
        // [[1,5],[2,7]] against [[1,5,9]] leaves [[2,7]]. Each element must be an array with at
        // least two entries.
        LPCArray different = LPCValueFactory.CreateArray().AsArray;
        for (int i = 0; i < arr1.Count; i++)
        {
            LPCArray ele1 = arr1[i].AsArray;
            bool isFind = false;
            for (int j = 0; j < arr2.Count; j++)
            {
                LPCArray ele2 = arr2[j].AsArray;
                if (ele1[0].AsInt == ele2[0].AsInt && ele1[1].AsInt == ele2[1].AsInt)
                {
                    isFind = true;
                    break;
                }
            }
            if (!isFind)
            {
                different.Add(arr1[i]);
            }
        }
        return different;
    }

    /// <summary>
    /// Scans the "Other" view properties for an array whose first value is 671 and returns its
    /// second value. When several entries match, the last one wins. The result is 0 if none match.
    /// </summary>
    private static int GetLvLessen(LPCMapping dbase)
    {
        int lv_lessen = 0;
        LPCMapping gather_prop = PropM.GatherViewProps(dbase, "Other");
        if (gather_prop != null && gather_prop["props"] != null)
        {
            LPCValue props = gather_prop["props"];
            if (props != null && props.IsArray)
            {
                foreach (LPCValue p in props.AsArray.Values)
                {
                    if (p != null && p.IsArray && p.AsArray.Count > 1)
                    {
                        if (p.AsArray[0].AsInt == 671 && p.AsArray[1] != null)
                        {
                            lv_lessen = p.AsArray[1].AsInt;
                        }
                    }
                }
            }
        }
        return lv_lessen;
    }
    /// <summary>
    /// 升级魔王装备需要消耗的信息
    /// </summary>
    /// <param name="iCurLv"></param>
    /// <param name="iDevilMetal"></param>
    /// <param name="iCostGem"></param>
    public static void GetDevilEquipUpgradeCost(int iCurLv, ref int iDevilMetal, ref int iCostGem)
    {

    }
    //描述为神器提供的属性情况
    private static void GetDevilEquipDesc(Property devilEquip, string rid, ref List<string> list)
    {
        // Class ids 49300 and 49305 use the L.PropertyDescM_102 type label in the header. All
        // other devil equipment uses L.PropertyDescM_101.
        int baseClassId = devilEquip.Query<int>("class_id");
        Dictionary<string, string> dTable = EquipM.GetDescTable(baseClassId);
        string color = ColorLPC.GetNGUIColor(dTable["color"]);
        if (baseClassId == 49300 || baseClassId == 49305)
        {
            list.Add(string.Format(L.PropertyDescM_42, color, devilEquip.GetName(), L.PropertyDescM_102));
        }
        else
            list.Add(string.Format(L.PropertyDescM_42, color, devilEquip.GetName(), L.PropertyDescM_101));

        #region 获得魔王装备提供的相关属性
        //获得相关的参数
        string script = devilEquip.Query<string>("devil_prop");
        int sub_num = devilEquip.Query<int>("sub_num");
        LPCValue devilSub = devilEquip.Query<LPCValue>("devil_sub");
        // Without a "devil_sub" value, a list of sub_num zero levels is built so that the formula
        // and the loops below still have one level per part.
        if (devilSub == null)
        {
            devilSub = LPCValueFactory.CreateArray();
            LPCValue zeroLevel = LPCValueFactory.Create(0);
            for (int i = 0; i < sub_num; i++)
            {
                devilSub.AsArray.Add(zeroLevel);
            }
        }
        LPCValue prop = ScriptM.Formula<LPCValue>(script, devilSub.AsArray);

        //存在该属性的情况
        string baseStr = string.Empty;
        int baseIndex = 0;
        // When the formula yields more entries than there are parts, entry 0 is a set-wide bonus
        // keyed to the lowest part level, rounded down to tens. Levels [23, 17, 31] give 17, so
        // the line shows 10. baseIndex then moves every later entry one place along.
        if (prop.AsArray.Count > sub_num)
        {
            int minLv = 10000;
            for (int i = 0; i < sub_num; i++)
            {
                if (devilSub.AsArray[i].AsInt < minLv)
                    minLv = devilSub.AsArray[i].AsInt;
            }
            baseStr = color + L.PropertyDescM_118 + L.CALC_DEVIL_2 + ((minLv / 10) * 10).ToString() + L.PropertyDescM_119 + PropM.GetPropDesc(prop.AsArray[0].AsMapping["prop"]);
            list.Add(baseStr);
            baseIndex++;
        }
        int partClass = DevilEquipM.GetDevilEquipMain(devilEquip.GetClassID());
        IRow xRow = DevilEquipM.GetDevilPartInfo(partClass);
        // The main part's line shows its level in the item colour when it is above 0. At level 0
        // it is grey and has no number.
        if (devilSub.AsArray[0].AsInt > 0)
            baseStr = color + L.PropertyDescM_118 + xRow.Query<string>("name") + devilSub.AsArray[0].AsInt.ToString() + L.PropertyDescM_119 + PropM.GetPropDesc(prop.AsArray[baseIndex].AsMapping["prop"]);
        else
            baseStr = "[8e8e8e]" + L.PropertyDescM_118 + xRow.Query<string>("name") + L.PropertyDescM_119 + PropM.GetPropDesc(prop.AsArray[baseIndex].AsMapping["prop"]);
        list.Add(baseStr);

        LPCValue subPart = DevilEquipM.GetEquipDevilPart(devilEquip.GetClassID());
        // Sub-parts 1 to sub_num - 1 take their part ids from GetEquipDevilPart at index i - 1,
        // because the main part holds slot 0. Their properties are read at i + baseIndex.
        for (int i = 1; i < sub_num; i++)
        {
            int id = subPart.AsArray[i - 1].AsInt;
            xRow = DevilEquipM.GetDevilPartInfo(id);
            if (devilSub.AsArray[i].AsInt > 0)
                baseStr = color + L.PropertyDescM_118 + xRow.Query<string>("name") + devilSub.AsArray[i].AsInt.ToString() + L.PropertyDescM_119 + PropM.GetPropDesc(prop.AsArray[i + baseIndex].AsMapping["prop"]);
            else
                baseStr = "[8e8e8e]" + L.PropertyDescM_118 + xRow.Query<string>("name") + L.PropertyDescM_119 + PropM.GetPropDesc(prop.AsArray[i + baseIndex].AsMapping["prop"]);
            list.Add(baseStr);
        }
        #endregion
    }
}
