//------------------------------------------------------------------------------
//
//               奇迹系统
//
//------------------------------------------------------------------------------
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// Static helpers for the miracle god system. They join the GameConfig_miracle and
/// GameConfig_god_equip tables with the per-god state stored on ME.user under "miracle",
/// "miracle_chip", "user_god_info" and "user_god_skill_info". Most per-god readers go through
/// GetGodInfo, and limits and costs come from ScriptM formulas.
/// </summary>
public class MiracleM
{
    // 对目标生效
    public const int APPLY_ALLIES = 1;
    /// <summary>
    /// APPLY_ALL is the bitwise union of the other two values (1 | 2 = 3).
    /// </summary>
    public const int APPLY_OPPONENTS = 2;
    public const int APPLY_ALL = 3;

    //==============================================================================================
    private static Vector3[] posOffset = new Vector3[]
    {
        new Vector3(4, -332, 0),//  1 科学神 沈复
        new Vector3(12, -328, 0),//  2 前卫神 邓谧
        new Vector3(0, -326, 0),//  3 神伶 馨儿
        new Vector3(-5, -330, 0),//  4 谍神 吴娅
        new Vector3(-6.5f, -328, 28),//  5 百曜神 杜递一
        new Vector3(10, -326, 0),//  6 罗马教皇 屁股赴墓台
        new Vector3(-7, -330, 0),//  7 飓风之神 加百罗
        new Vector3(-3, -328, 0),//  8 流刑神 卡加涅格
        new Vector3(0, -330, 0),//  9 罗马独裁神 穆谆里尼
        new Vector3(-4, -330, 0),// 10 麦卡神
        new Vector3(0, -324, 0), // 11 宇宙的孩子 安全德52椠
        new Vector3(-10, -328, 0),// 12 泥浆神 
        new Vector3(-4, -332, 0),// 13 叛逆神 托尼上上签
        new Vector3(-32, -330, 0), // 14 秘密神 梅斯烈
        new Vector3(10, -328, 0),//15 平静神 圣璜
        new Vector3(-8, -332, 0),// 16 勇士神 齐拉法
        new Vector3(-3, -332, 0),// 17 龙骑神 罕鲁鲁
        new Vector3(-6, -328, 0),// 18 战争神 卢佩亚爽哒嗒
        new Vector3(0, -324, 0),// 19延线宗 范秋秋
    };

    //==============================================================================================
    public static IRow[] GodEquipData
    {
        // Builds a new array on each read, so callers may modify it without touching the config
        // table.
        get 
        {
            List<IRow> kvp = new List<IRow>(GameConfig_god_equip.instance.Values);
            return kvp.ToArray();
        }
    }

    public static IRow GetGodEquipFromId(int id)
    {
        return GameConfig_god_equip.instance.FindByKey("id", id);
    }

    // 取得奇迹神数据
    public static IRow[] GodData
    {
        get
        {
            // Rows come in the table's Values order, and GetNeedGodList and GetGodIndexFromSkillId
            // walk them in that order.
            return new List<IRow>(GameConfig_miracle.instance.Values).ToArray();
        }
    }

    // 取得用户的奇迹神信息
    public static List<int> Gods
    {
        // Returns the integer keys of the user's "miracle" mapping, which are god ranks. The list
        // is empty when that entry is missing or not a mapping.
        get
        {
            List<int> iGods = new List<int>();

            LPCValue godInfo = ME.user.Query("miracle", true);
            if (godInfo != null && godInfo.IsMapping)
            {
                foreach (int k in godInfo.AsMapping.Keys)
                {
                    iGods.Add(k);
                }
            }
            return iGods;
        }
    }

    /// <summary>
    /// Linear scan over the ranks from Gods, which rebuilds that list on every call.
    /// </summary>
    private static bool IsGodActived(int iGodIndex)
    {
        bool bIsActived = false;
        List<int> iUserGods = Gods;
        for (int i = 0; i < iUserGods.Count; i++)
        {
            if (iGodIndex == iUserGods[i])
            {
                bIsActived = true;
                break;
            }
        }
        return bIsActived;
    }

    /// <summary>
    /// 对应的神灵碎片
    /// </summary>
    public static int GetChipNum(int rank)
    {
        // Chip counts are keyed by the rank as a string; a missing rank gives 0.
        LPCValue chips = ME.user.Query("miracle_chip", true);
        if (chips != null && chips.IsMapping && chips.AsMapping.ContainsKey(rank.ToString()))
        {
            return chips.AsMapping[rank.ToString()].AsInt;
        }

        return 0;
    }

    /// <summary>
    /// posOffset is indexed by rank - 1, so rank 1 reads element 0. Ranks above the table length
    /// return Vector3.zero.
    /// </summary>
    public static Vector3 GetEffectOffset(int rank)
    {
        if (rank > posOffset.Length) return Vector3.zero;
        return posOffset[rank - 1];
    }

    /// <summary>
    /// The "user_god" type uses a texture chosen by the player's god style from GetUserGodStyle.
    /// Other gods use the half_icon name from their config row.
    /// </summary>
    public static string GetGodHalfIcon(int rank)
    {
        //如果是自己，则返回相应性别的默认头像
        if (MiracleM.GetGodType(rank) == "user_god")
        {
            return "Textures/miracle/miracle_" + PlayerStyle.DescEN(GetUserGodStyle());
        }
        else
        {
            return "Textures/miracle/" + MiracleM.GetOneGodData(rank).Query<string>("half_icon");
        }
    }

    /// <summary>
    /// 取得需要的神灵
    /// </summary>
    public static IRow[] GetNeedGodList()
    {
        // Keeps every god except those with a CHIP active rule that the user has not activated and
        // holds no chips for. For example, an unactivated CHIP god with 3 chips is listed, but one
        // with 0 chips is dropped.
        List<IRow> godList = new List<IRow>();

        IRow[] gods = GodData;
        for (int i = 1; i <= gods.Length; i ++)
        {
            IRow godData = gods[i - 1];

            int rank = godData.Query<int>("rank");

            // The rule is upper-cased so "chip" and "CHIP" match alike.
            string active_rule = godData.Query<string>("active_rule").ToUpper();
            if (active_rule == "CHIP" && !IsGodActived(rank))
            {
                int chipNum = 0;
                LPCValue chips = ME.user.Query("miracle_chip", true);
                if (chips != null && chips.IsMapping && chips.AsMapping.ContainsKey(rank.ToString()))
                {
                    chipNum = chips.AsMapping[rank.ToString()].AsInt;
                }

                if (chipNum > 0)
                {
                    godList.Add(godData);
                }
            }
            else
            {
                godList.Add(godData);
            }
        }

        return godList.ToArray();
    }

    // 取得一个奇迹神的数据
    public static IRow GetOneGodData(int iGodIndex)
    {
        return GameConfig_miracle.instance.FindByKey("rank", iGodIndex);
    }

    public static IRow GetOneGodEquipData(int iGodEquipId)
    {
        return GameConfig_god_equip.instance.FindByKey("id", iGodEquipId);
    }

    // 取得当前用户的信仰值
    public static int faith
    {
        // Reads the user's faith attribute on every access; nothing is cached here.
        get { return ME.user.QueryAttrib("faith"); }
    }

    // 是否已经激活指定的神灵
    public static bool IsActive(int iGodIndex)
    {
        // GetGodInfo returns an empty mapping for an unknown god, so a god counts as active only
        // if its stored entry has at least one key.
        return GetGodInfo(iGodIndex).AsMapping.Count != 0;
    }

    // 取得指定神灵的信仰等级
    public static int GetFaithLv(int iGodIndex)
    {
        // A god with no entry or no "faith" key reports level 0.
        int iLv = 0;
        LPCValue v = GetGodInfo(iGodIndex);
        if (v.AsMapping.ContainsKey("faith"))
        {
            iLv = v.AsMapping["faith"].AsInt;
        }
        return iLv;
    }

    // 取得指定奇迹神的稀有度
    public static int GetRarity(int iGodIndex)
    {
        // A missing config row is logged and gives a rarity of 0.
        IRow data = GameConfig_miracle.instance.FindByKey("rank", iGodIndex);
        if (data == null)
        {
            Debug.LogError("获取神" + iGodIndex + "的稀有度失败");
            return 0;
        }

        return data.Query<int>("rarity");
    }

    //最大信仰等级
    public static int GetMaxFaith(int iGodIndex)
    {
        // The limit comes from the MAX_MIRACLE_FAITH_LEVEL script formula evaluated with the god
        // index.
        return ScriptM.Formula<int>("MAX_MIRACLE_FAITH_LEVEL", iGodIndex);
    }

    // 当前所有信仰次数
    public static int GetCurrFaith(int iGodIndex) 
    {
        // "ftotal" is the accumulated faith count, as opposed to the daily "ftimes" read by
        // GetCurrFaithCount.
        LPCValue v = GetGodInfo(iGodIndex);
        if (v.AsMapping.ContainsKey("ftotal"))
        {
            return v.AsMapping["ftotal"].AsInt;
        }
        return 0;
    }

    // 取得指定神灵的名称
    public static string GetGodName(int iGodIndex)
    {
        string strName = string.Empty;
        IRow data = GetOneGodData(iGodIndex);
        if (data != null)
        {
            strName = data.Query<string>("name");
        }
        return strName;
    }

    public static int GetGodIcon(int iGodIndex)
    {
        IRow data = GameConfig_miracle.instance.FindByKey("rank", iGodIndex);
        return data.Query<int>("icon");
    }

    public static string GetGodType(int iGodIndex)
    {
        IRow data = GameConfig_miracle.instance.FindByKey("rank", iGodIndex);
        return data.Query<string>("type");
    }

    /// <summary>
    /// Returns the rank of the first row whose type matches in table order, or 0 if none does.
    /// </summary>
    public static int GetGodRankByType(string godType)
    {
        foreach (IRow data in GameConfig_miracle.instance.Values)
        {
            if (data.Query<string>("type") == godType)
                return data.Query<int>("rank");
        }

        return 0;
    }

    // 提升信仰等级的条件，一般是需要有相应的东西
    public static int GetFaithRequest(int iGodIndex)
    {
        IRow data = GetOneGodData(iGodIndex);
        // Each god's row names its own formula in faith_request, which is then evaluated with the
        // god index.
        return ScriptM.Formula<int>(data.Query<string>("faith_request"), iGodIndex);
    }

    // 取得相应信仰等级所需的神恩值
    public static int GetFaithCost(int level)
    {
        // The formula receives the next level, so passing a current level of 3 evaluates
        // CALC_DEEPEN_FAITH_COST at 4.
        return ScriptM.Formula<int>("CALC_DEEPEN_FAITH_COST", level + 1);
    }

    #region Immolate
    // 取得指定神灵的献祭等级
    public static int GetImmolateLevel(int iGodIndex)
    {
        // Missing data gives immolate level 0.
        int iLv = 0;
        LPCValue v = GetGodInfo(iGodIndex);
        if (v.AsMapping.ContainsKey("immolate"))
        {
            iLv = v.AsMapping["immolate"].AsInt;
        }
        return iLv;
    }

    //已经献祭的次数
    public static int GetImmolateTimes(int iGodIndex)
    {
        // "itimes" counts immolations done; a missing key gives 0.
        int iTimes = 0;
        LPCValue v = GetGodInfo(iGodIndex);
        if (v.AsMapping.ContainsKey("itimes"))
        {
            iTimes = v.AsMapping["itimes"].AsInt;
        }
        return iTimes;
    }
    
    //最大献祭等级
    public static int GetMaxImmolateTimes(int iGodIndex)
    {
        return ScriptM.Formula<int>("MAX_MIRACLE_IMMOLATE_LEVEL", iGodIndex);
    }

    // 当天剩余献祭次数
    public static int GetCanImmolateTimes(Property user)
    {
        // Takes a Property rather than a god index, so the formula depends only on that user.
        return ScriptM.Formula<int>("MAX_DAILY_IMMOLATE_TIMES", user);
    }
    #endregion

    #region Curr Faith Count
    // 当天信仰次数
    public static int GetCurrFaithCount(int iGodIndex) 
    {
        // Reads the daily "ftimes" counter, which is 0 when absent.
        LPCValue v = GetGodInfo(iGodIndex);
        if (v.AsMapping.ContainsKey("ftimes"))
        {
            return v.AsMapping["ftimes"].AsInt;
        }
        return 0;
    }

    // 当天信仰次数上限
    public static int GetMaxCurrFaithCount(int iGodIndex)
    {
        // The god index is not passed to the formula, so every god shares the same daily limit.
        return ScriptM.Formula<int>("MAX_DAILY_FAITH_TIMES");
    }
    #endregion

    /// <summary>
    /// 神灵副本当天是否可进入
    /// </summary>
    public static bool CanEnterInstance(int iGodIndex)
    {
        // A missing or zero "instance" timestamp returns false.
        LPCValue v = GetGodInfo(iGodIndex);
        int time = 0;
        if (v.AsMapping.ContainsKey("instance"))
        {
            time = v.AsMapping["instance"].AsInt;
        }
        if (time == 0)
        {
            return false;
        }

        // Entry is allowed only when the stored timestamp falls on a different day from the
        // current server time.
        return !GameUtil.IsSameDay(Communicate.ServerTime, time);
    }

    /// <summary>
    /// 神灵祝福当天是否可进入
    /// </summary>
    public static bool CanBlessBonus(int iGodIndex)
    {
        LPCValue v = GetGodInfo(iGodIndex);
        int time = 0;
        if (v.AsMapping.ContainsKey("bless"))
        {
            time = v.AsMapping["bless"].AsInt;
        }

        // Unlike CanEnterInstance, a missing "bless" stamp is not rejected early; it is passed as
        // 0 to the same-day check.
        return !GameUtil.IsSameDay(Communicate.ServerTime, time);
    }

    // 取得指定神灵的信息
    public static LPCValue GetGodInfo(int iGodIndex)
    {
        // Starts from a fresh empty mapping, so callers always receive a mapping and can call
        // AsMapping.ContainsKey without null checks.
        LPCValue godInfo = LPCValueFactory.CreateMapping();

        LPCValue gods = ME.user.Query("miracle",true);
        if (gods != null && gods.IsMapping && gods.AsMapping.ContainsKey(iGodIndex))
        {
            godInfo = gods.AsMapping[iGodIndex];
        }

        return godInfo;
    }

    // 取得指定奇迹神的信仰属性
    public static LPCValue GetFaithProps(int iGodIndex)
    {
        // The props come from the god's faith_prop formula at the user's current faith level; the
        // overload below takes an explicit level instead.
        int level = GetFaithLv(iGodIndex); // 信仰天赋等级

        IRow data = GetOneGodData(iGodIndex);
        return ScriptM.Formula<LPCValue>(data.Query<string>("faith_prop"), level);
    }

    // 取得指定奇迹神信仰等级为level的信仰属性
    public static LPCValue GetFaithProps(int iGodIndex, int level)
    {
        IRow data = GetOneGodData(iGodIndex);
        return ScriptM.Formula<LPCValue>(data.Query<string>("faith_prop"), level);
    }

    // 取得指定奇迹天赋的献祭属性
    public static LPCValue GetImmolateProps(int iGodIndex)
    {
        // Evaluates the god's immolate_prop formula at the current immolation level.
        int level = GetImmolateLevel(iGodIndex); // 献祭等级

        IRow data = GetOneGodData(iGodIndex);
        return ScriptM.Formula<LPCValue>(data.Query<string>("immolate_prop"), level);
    }

    /// <summary>
    /// 神器激活需要的信仰等级
    /// </summary>
    public static int GetEquipRequestFaithLv(int iGodEquipId)
    {
        // An unknown equipment id needs faith level 0.
        int request_lv = 0;
        IRow equip_data = GetGodEquipFromId(iGodEquipId);
        if (equip_data != null)
        {
            request_lv = equip_data.Query<int>("god_faith");
        }
        return request_lv;
    }

    /// <summary>
    /// 神器的RID
    /// </summary>
    public static string GetEquipRID(int iGodEquipId)
    {
        // Returns the rid of the first carried item whose god_equip_id matches, or an empty string
        // if none does.
        string rid = string.Empty;

        List<Property> items = new List<Property>(ME.user.baggage.GetCarry().Values);
        foreach (Property item in items)
        {
            int id = item.QueryAttrib("god_equip_id");
            if (id == iGodEquipId)
            {
                rid = item.Query<string>("rid");
                break;
            }
        }

        return rid;
    }

    // 取得当前神灵已激活的神器
    public static string GetActiveEquipName(int iGodIndex, int iEquipIndex, ref int iRequestFaithLv, ref int iId)
    {
        // Scans carried items for one whose config row has both this god rank and this slot index.
        // It fills the ref values from that row and leaves them unchanged when nothing matches.
        string strActiveEquipName = string.Empty;
        List<Property> items = new List<Property>(ME.user.baggage.GetCarry().Values);
        foreach (Property item in items)
        {
            int equipId = item.QueryAttrib("god_equip_id");
            IRow data = GetGodEquipFromId(equipId);
            if (data != null && iGodIndex == data.Query<int>("god_rank") && iEquipIndex == data.Query<int>("equipindex"))
            {
                // 神灵的神器
                strActiveEquipName = data.Query<string>("name");
                iRequestFaithLv = data.Query<int>("god_faith");
                iId = data.Query<int>("id");
                break;
            }
        }

        return strActiveEquipName;
    }


    /// <summary>
    /// 取得SkillId对应的GodIndex
    /// </summary>
    public static int GetGodIndexFromSkillId(int iSkillId)
    {
        // Returns the rank of the first god row whose skill_id matches, or 0 when none matches.
        int iGodIndex = 0;
        IRow[] data = GodData;
        for (int i = 1; i <= data.Length; i ++)
        {
            IRow godData = data[i - 1];
            if (iSkillId == godData.Query<int>("skill_id"))
            {
                iGodIndex = godData.Query<int>("rank");
                break;
            }
        }

        return iGodIndex;
    }

    /// <summary>
    /// 取得神对应的技能ID
    /// </summary>
    public static int GetSkillIdFromGodIndex(int iGodIndex)
    {
        int iSkillId = 0;
        IRow data = GetOneGodData(iGodIndex);
        if (data != null)
        {
            iSkillId = data.Query<int>("skill_id");
        }

        return iSkillId;
    }

    public static IRow GetSkillType(int skillId) 
    {
        // The skill is checked with FindById, but the returned row comes from a separate lookup on
        // the "dbase" key.
        IRow data = GameConfig_skill.FindById(skillId);
        if (data != null) 
        {
            return GameConfig_skill.instance.FindByKey("dbase", skillId);
        }
        return null;
    }

    public static int GetSkillLvFromGodIndex(int iGodIndex)
    {
        // Maps the current faith level to a skill level using the comma-separated thresholds in
        // skill_key. It returns 0 for a god index of 0 or less, a missing row, or a missing key.
        int iSkillLv = 0;
        if (iGodIndex > 0)
        {
            int iFaithLv = GetFaithLv(iGodIndex);
            IRow data = GetOneGodData(iGodIndex);
            if (data != null)
            {
                string rule = data.Query<string>("skill_key");
                if (rule != null)
                {
                    // Parentheses are stripped before splitting, so "(1,5,10)" becomes the
                    // thresholds 1, 5 and 10.
                    rule = rule.Replace("(", string.Empty);
                    rule = rule.Replace(")", string.Empty);
                    string[] rArr = rule.Split(",".ToCharArray());
                    // Scans from the highest threshold down and takes the first one the faith
                    // level reaches, plus one. With thresholds 1, 5, 10 and faith 7, the threshold
                    // 5 matches at index 1, giving skill level 2. With faith 0 no threshold
                    // matches and the result stays 0.
                    for (int i = rArr.Length - 1; i >= 0; i--)
                    {
                        int iRule = GameUtil.atoi(rArr[i]);
                        if (iRule <= iFaithLv)
                        {
                            iSkillLv = i + 1;
                            break;
                        }
                    }
                }
            }
        }

        return iSkillLv;
    }

    // 取得当前神灵已激活的神器
    public static int GetActiveEquipId(int iGodIndex, int iEquipIndex, ref int iLv)
    {
        // The "equip" mapping is keyed by equipment id with the level as its value. The first id
        // whose configured slot equals iEquipIndex is returned and its level written to iLv. With
        // no match it returns 0 and leaves iLv unchanged.
        int iActiveEquipId = 0;
        LPCValue v = GetGodInfo(iGodIndex);
        if (v != null && v.IsMapping && v.AsMapping.ContainsKey("equip"))
        {
            LPCValue equips = v.AsMapping["equip"];
            foreach (int equipId in equips.AsMapping.Keys)
            {
                int equipIndex = GetGodEquipIndex(equipId);
                if (equipIndex == iEquipIndex)
                {
                    iActiveEquipId = equipId;
                    iLv = equips.AsMapping[equipId].AsInt;
                    break;
                }
            }
        }

        return iActiveEquipId;
    }

    // 取得指定神器的位置
    public static int GetGodEquipIndex(int iGodEquipId)
    {
        // Unknown ids give slot 0.
        int iEquipIndex = 0;
        IRow data = GetGodEquipFromId(iGodEquipId);
        if (data != null)
        {
            iEquipIndex = data.Query<int>("equipindex");
        }
        return iEquipIndex;
    }

    // 取得神器的名称
    public static string GetGodEquipName(int iGodEquipId)
    {
        string strName = string.Empty;
        IRow data = GetGodEquipFromId(iGodEquipId);
        if (data != null)
        {
            strName = data.Query<string>("name");
        }
        return strName;
    }

    // 取得神器的图标
    public static int GetGodEquipIcon(int iGodEquipId)
    {
        int iIcon = 0;
        IRow data = GetGodEquipFromId(iGodEquipId);
        if (data != null)
        {
            iIcon = data.Query<int>("icon");
        }
        return iIcon;
    }

    // 取得神器对应的奇迹神类型
    public static int GetGodEquipAsGod(int iGodEquipId)
    {
        int iGodIndex = 0;
        IRow data = GetGodEquipFromId(iGodEquipId);
        if (data != null)
        {
            iGodIndex = data.Query<int>("god_rank");
        }
        return iGodIndex;
    }

    // 取得神器的最大等级
    public static int GetGodEquipMaxLv(int iGodEquipId)
    {
        int iMaxLv = 0;
        IRow data = GetGodEquipFromId(iGodEquipId);
        if (data != null)
        {
            iMaxLv = data.Query<int>("max_level");
        }
        return iMaxLv;
    }

    // 取得指定神器的属性
    public static LPCValue GetGodEquipProps(int iGodEquipId)
    {
        IRow data = GetGodEquipFromId(iGodEquipId);
        // The prop formula is evaluated with the user's own level, not the equipment's level.
        return ScriptM.Formula<LPCValue>(data.Query<string>("prop"), ME.user.QueryAttrib("level"));
    }

    // 升级神器需要的消耗
    public static List<int> GetGodEquipCost(int iGodIndex, int iGodEquipId)
    {
        // The list is empty when the god has no equip_cost entry for this id. Otherwise it holds
        // exactly two values, faith then gem, with 0 for a missing key.
        List<int> cost = new List<int>();

        LPCValue v = GetGodInfo(iGodIndex);
        if (v != null && v.IsMapping && v.AsMapping.ContainsKey("equip_cost") && v.AsMapping["equip_cost"].IsMapping && v.AsMapping["equip_cost"].AsMapping.ContainsKey(iGodEquipId))
        {
            LPCValue u = v.AsMapping["equip_cost"].AsMapping[iGodEquipId];
            if (u != null && u.IsMapping)
            {
                if (u.AsMapping.ContainsKey("faith"))
                {
                    cost.Add(u.AsMapping["faith"].AsInt);
                }
                else
                {
                    cost.Add(0);
                }

                if (u.AsMapping.ContainsKey("gem"))
                {
                    cost.Add(u.AsMapping["gem"].AsInt);
                }
                else
                {
                    cost.Add(0);
                }
            }
        }
        return cost;
    }

    //==============================================================================================
    // 取得相关属性
    //==============================================================================================
    public static LPCValue GetUserGodInfo()
    {
        // Null when the user has no "user_god_info".
        LPCValue result = null;

        if (ME.user.Query("user_god_info") != null)
            result = ME.user.Query<LPCValue>("user_god_info");

        return result;
    }

    public static string GetUserGodRid()
    {
        // This and the following user-god getters re-query the info for each check and return an
        // empty string or 0 when a key is missing.
        if (GetUserGodInfo() != null && GetUserGodInfo().IsMapping && GetUserGodInfo().AsMapping.ContainsKey("rid"))
            return GetUserGodInfo().AsMapping["rid"].AsString;
        else
            return string.Empty;
    }

    public static string GetUserGodPrefix()
    {
        if (GetUserGodInfo() != null && GetUserGodInfo().IsMapping && GetUserGodInfo().AsMapping.ContainsKey("rank"))
            return GetUserGodInfo().AsMapping["rank"].AsString;
        else
            return string.Empty;
    }

    public static string GetUserGodName()
    {
        // Joins the rank prefix and the name with a middle dot, so prefix P and name N give "P·N".
        if (GetUserGodInfo() != null && GetUserGodInfo().IsMapping && GetUserGodInfo().AsMapping.ContainsKey("name"))
            return string.Format("{0}·{1}", GetUserGodPrefix(), GetUserGodInfo().AsMapping["name"].AsString);
        else
            return string.Empty;
    }

    public static int GetUserGodStyle()
    {
        if (GetUserGodInfo() != null && GetUserGodInfo().IsMapping && GetUserGodInfo().AsMapping.ContainsKey("style"))
            return GetUserGodInfo().AsMapping["style"].AsInt;
        else
            return 0;
    }

    /// <summary>
    /// Returns 0 when "user_god_skill_info" or its skill_id key is missing.
    /// </summary>
    public static int GetUserGodSkiilID()
    {
        LPCValue result = null;

        if (ME.user.Query("user_god_skill_info") != null)
            result = ME.user.Query<LPCValue>("user_god_skill_info");

        if (result != null && result.IsMapping && result.AsMapping.ContainsKey("skill_id"))
            return result.AsMapping["skill_id"].AsInt;
        else
            return 0;
    }

    public static LPCValue GetUserGodSkiilRule()
    {
        //查看当前的技能等级、技能投放规则
        LPCValue result = null;

        if (ME.user.Query("user_god_skill_info") != null)
            result = ME.user.Query<LPCValue>("user_god_skill_info");

        // Returns the stored "rule" value itself, or null when the skill info or its rule key is
        // missing.
        if (result != null && result.AsMapping.ContainsKey("rule"))
            return result.AsMapping["rule"];
        else
            return null;
    }
}
