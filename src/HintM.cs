/*
 * Keeps per-chapter map hint state: four dictionaries map chapter names (mainline, elite, moor,
 * and the hell-area entrances) to lists of hint kinds, and GetHighestLevelHint reduces one
 * chapter's list to its highest-ranked kind via hintLevel. Init must run first; it clears the
 * dictionaries and rebuilds them from config and the current player's data. It builds the hell
 * entries before the moor pass, because the moor pass updates the Abyss and DemonCity entries. The
 * public Check methods have handler-style signatures and add or remove entries in place, reading
 * ME.user bonus flags, task info and other managers. A list may hold one kind several times; only
 * its presence changes the highest-level result.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public class HintM
{
    #region HintType
    /// <summary>
    /// Integer hint kinds stored in the chapter lists; hintLevel ranks each kind by its own value,
    /// so BonusHint outranks EventHint, which outranks CombatHint, which outranks None.
    /// </summary>
    public class HintType
    {
        public const int BonusHint = 3;
        public const int EventHint = 2;
        public const int CombatHint = 1;
        public const int None = 0;
    }

    // The hint kinds of HintType as the hint buttons name them.
    public enum HintList
    {
        None = HintType.None,
        Combat = HintType.CombatHint,
        Event = HintType.EventHint,
        Bonus = HintType.BonusHint,
    }

    /// <summary>
    /// Mirrors the same four HintType values under other names, so a cast between an int hint kind
    /// and this enum keeps the number.
    /// </summary>
    public enum LEVEL
    {
        NOTIFY = HintType.None,
        FIGHT = HintType.CombatHint,
        LOG = HintType.EventHint,
        BONUS = HintType.BonusHint,
    }
    #endregion
    
    /// <summary>
    /// Rank of each hint kind, filled by Init; GetHighestLevelHint skips any list entry whose kind
    /// is not a key here, so before Init every query returns None.
    /// </summary>
    private static Dictionary<int, int> hintLevel = new Dictionary<int, int>();
    /// <summary>
    /// Mainline chapter name to its hint kinds; the keys come from the config belongs list, and
    /// each list starts with one None entry.
    /// </summary>
    public static Dictionary<string, List<int>> hintsOnMainline = new Dictionary<string, List<int>>();
    public static Dictionary<string, List<int>> hintsOnElite = new Dictionary<string, List<int>>();
    public static Dictionary<string, List<int>> hintsOnMoor = new Dictionary<string, List<int>>();
    /// <summary>
    /// Number shown next to a moor chapter's hint; CheckMoorFood stores its count of non-zero farm
    /// slots and InitMoorRob stores 1. Init does not clear it.
    /// </summary>
    public static Dictionary<string, int> hintsCounter = new Dictionary<string, int>();
    /// <summary>
    /// Shared list of open moor "order" values, rebuilt by GetActiveMoorInstanceList and read by
    /// several moor checks to skip closed rows. Init does not clear it.
    /// </summary>
    public static List<int> OpenMoorList = new List<int>();
    public static Dictionary<string, List<int>> hintsOnHell = new Dictionary<string, List<int>>();

    /// <summary>
    /// Belongs lists cached on first use; a later Init reuses them rather than asking
    /// GameConfig_instance again.
    /// </summary>
    private static List<string> moorBelongs = null;
    private static List<string> mainLineBelongs = null;
    private static List<string> EliteBelongs = null;
    /// <summary>
    /// Rebuilds all hint state; the dictionaries are cleared first so that Add does not throw on
    /// keys left from an earlier call. A config belongs list with a repeated name would still throw
    /// on the second Add.
    /// </summary>
    public static void Init()
    {
        Scheduler.Add("HintM开始初始化");
        // The clears must come before the Add calls below, since hintLevel.Add would otherwise
        // throw on the second Init.
        hintLevel.Clear();
        hintsOnMainline.Clear();
        hintsOnElite.Clear();
        hintsOnMoor.Clear();
        hintsOnHell.Clear();
        
        hintLevel.Add(HintType.BonusHint, 3);
        hintLevel.Add(HintType.EventHint, 2);
        hintLevel.Add(HintType.CombatHint, 1);
        hintLevel.Add(HintType.None, 0);

        // Hell goes first because SetMoorHints calls CheckAbyssBonus and CheckDemonCityBonus,
        // which index hintsOnHell["Abyss"] and hintsOnHell["DemonCity"] and would throw if those
        // keys were missing.
        SetHellHints();
        SetMainLineHints();
        SetEliteHints();
        SetMoorHints();
        // Refreshes the Lineage and Miracle fight and plunder hints, replacing the defaults
        // InitHellHintData gave them with the task state.
        OnTaskLogEventHandler(null, null);
        Scheduler.Add("HintM初始化完成");
    }

    #region MainLine
    /// <summary>
    /// Creates one list per mainline chapter, then fills it in order: current-chapter combat hints,
    /// bonus hints, and treasure event hints.
    /// </summary>
    private static void SetMainLineHints()
    {
        if (mainLineBelongs == null)
        {
            mainLineBelongs = GameConfig_instance.instance.GetMainLineBelongs();
        }
        foreach (string belong in mainLineBelongs)
        {
            // Empty names in the config list are skipped so no chapter is keyed by an empty
            // string.
            if (string.IsNullOrEmpty(belong))
                continue;
            hintsOnMainline.Add(belong, new List<int>());
        }
        foreach (string key in hintsOnMainline.Keys)
            hintsOnMainline[key].Add(HintType.None);
        CheckMainlineNewChapter(null, null);
        CheckMainlineBonus(null, null);
        // InitMainlineTreasure adds an EventHint to each active, finished chapter, and
        // CheckMainlineTreasure then adds another and strips every EventHint from chapters listed
        // as having their treasure done.
        InitMainlineTreasure();
        CheckMainlineTreasure(null);
    }
    #endregion
    #region Elite
    /// <summary>
    /// Same pattern as the mainline setup for elite chapters: one list per configured name, then
    /// combat hints for challengeable chapters and bonus hints.
    /// </summary>
    private static void SetEliteHints()
    {
        if (EliteBelongs == null)
        {
            EliteBelongs = GameConfig_instance.instance.GetEliteBelongs();
        }
        foreach (string belong in EliteBelongs)
        {
            if (string.IsNullOrEmpty(belong))
                continue;
            hintsOnElite.Add(belong, new List<int>());
        }
        foreach (string key in hintsOnElite.Keys)
            hintsOnElite[key].Add(HintType.None);
        CheckEliteNewChapter(null, null);
        CheckEliteBonus(null, null);
    }
    #endregion
    #region Moor
    /// <summary>
    /// Creates one list per configured moor chapter, then runs every moor check. Several of them
    /// add or remove EventHint on the same chapter, so the later checks in this order can undo what
    /// an earlier one set.
    /// </summary>
    private static void SetMoorHints()
    {
        if (moorBelongs == null)
        {
            moorBelongs = GameConfig_instance.instance.GetMoorBelongs();
        }
        foreach (string belong in moorBelongs)
        {
            if (string.IsNullOrEmpty(belong))
                continue;
            hintsOnMoor.Add(belong, new List<int>());
        }
        foreach (string key in hintsOnMainline.Keys)
            hintsOnMainline[key].Add(HintType.None);
        CheckJigsaw(null, null);
        CheckMoorFood(null, null);
        CheckMoorSkillBook(null, null);
        CheckMoorStrengthen(null, null);
        CheckMoorBonus(null, null);
        // 深渊加成也算到普通地图里面，同样让深渊入口显示
        CheckAbyssBonus();
        // 恶魔之城加成也算到普通地图里面，同样让恶魔之城入口显示
        CheckDemonCityBonus();
        InitMoorRob();
        CheckPetEvaluate(null, null);
        InitMoorPet();
        InitMoorFinishStatus();
    }
    #endregion
    #region Hell
    /// <summary>
    /// Fixed set of hell-area entrance keys; the other methods index these names directly, so each
    /// must stay in this list.
    /// </summary>
    private static void SetHellHints()
    {
        List<string> belongs = new List<string>
        {
            "Hell",                    // 地狱
            "Miracle",                 // 领主领地
            "Lineage",                 // 王族领地
            "Abyss",                   // 深渊
            "DemonCity"                // 恶魔之城
            
        };
        foreach (string belong in belongs)
        {
            hintsOnHell.Add(belong, new List<int>());
        }
        foreach (string key in hintsOnMainline.Keys)
            hintsOnMainline[key].Add(HintType.None);
        // Seeds the default hints for the entries just created.
        InitHellHintData();
    }
    #endregion

    #region CheckAllBonus
    /// <summary>
    /// Handler for a bonus change whose mapping "id" is a single int or an array; for an array only
    /// the first element is used. Any other type of "id" does nothing.
    /// </summary>
    public static void CheckAllBonus(string cmd, LPCValue para)
    {
        if (para.AsMapping["id"].IsInt)
            SetBonusByID(para.AsMapping["id"].AsInt);
        else if (para.AsMapping["id"].IsArray)
            SetBonusByID(para.AsMapping["id"].AsArray[0].AsInt);
    }
    /// <summary>
    /// Routes one bonus ID to the hint set that owns it: it resolves the instance, then the
    /// chapter, and tests mainline, elite and moor in that order, then the abyss and demon city
    /// instance checks. An unknown ID gives an empty name and returns early.
    /// </summary>
    private static void SetBonusByID(int id)
    {
        string name = InstanceM.GetInstanceNameByBonusID(id);
        if (string.IsNullOrEmpty(name))
            return;
        string chapter = InstanceM.GetChapterByInstanceName(name);
        // 确定属于哪张地图
        if (hintsOnMainline.ContainsKey(chapter))
        {
            SetMainLineBonusHint(chapter);
            // The mainline treasure hints are refreshed here too, along with the bonus hint.
            CheckMainlineTreasure(null);
        }
        else if (hintsOnElite.ContainsKey(chapter))
            SetEliteBonusHint(chapter);
        else if (hintsOnMoor.ContainsKey(chapter))
            SeteMoorBonusHint(chapter);
        else if (AbyssM.IsAbyssInstance(name))
            CheckAbyssBonus();
        else if (DemonCityM.IsDemonInstance(name))
            CheckDemonCityBonus();
    }
    #endregion
    #region Moor
    // 心情剧场 待处理意向 ：CheckAllBonus 中任何副本加成改变都会调用该函数，在该函数中进行排除
    public static void CheckMoorBonus(object para, object[] list)
    {
        // 遍历每一个开放的心情剧场地图
        string chapter = string.Empty;
        // Each row is a moor config entry whose "chapter" holds the Chinese name, which
        // InstanceM.GetEnNameByCn converts to the key used in hintsOnMoor.
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            chapter = row.Query<string>("chapter");
            if (string.IsNullOrEmpty(chapter))
                continue;
            // 显示的心情剧场和实际开放的不符
            if (!OpenMoorList.Contains(row.Query<int>("order")))
                continue;
            // 得到地图的英文名
            chapter = InstanceM.GetEnNameByCn(chapter);
            // 不存在这张地图
            if (!hintsOnMoor.ContainsKey(chapter))
                continue;

            SeteMoorBonusHint(chapter);
        }
    }
    /// <summary>
    /// Recomputes the single bonus hint of one moor chapter. It removes every BonusHint, then adds
    /// at most one back and returns as soon as any rule matches. If the user has no ins_bonus array
    /// it returns before the removal, so the existing entries stay.
    /// </summary>
    private static void SeteMoorBonusHint(string moorName)
    {
        // ins_bonus is an array of flag ints indexed by bonus ID minus one; bit 1 marks the bonus
        // as achieved and bit 2 as claimed. Bit 4 is tested by AllBonusEnable.
        LPCValue value = ME.user.Query("ins_bonus");
        // 该角色没有加成信息
        if (value == null || value.AsArray == null)
            return;

        // 找到地图对应的所有副本
        List<string> instanceNames = InstanceM.GetInstanceNameListByChapter(moorName);

        // 判断是普通的奖励是否已经全部领取了
        hintsOnMoor[moorName].RemoveAll(c => c == HintType.BonusHint);
        // First rule: any round bonus in the chapter that is achieved but not claimed. For
        // example, id 3 reads element 2, and a value of 1 matches while 3 does not.
        foreach (string instanceName in instanceNames)
        {
            // 当前副本的所有回合加成ID
            List<int> ids = InstanceM.GetRoundBonusIDByName(instanceName);
            // 遍历要求必须包含的某种状态
            foreach (int id in ids)
            {
                // id超过列表
                if (id > value.AsArray.Count)
                    continue;
                // 完成了加成，但是没有领取
                if ((value.AsArray[id - 1].AsInt & 1) == 1 &&
                    (value.AsArray[id - 1].AsInt & 2) != 2)
                {
                    hintsOnMoor[moorName].Add(HintType.BonusHint);
                    return;
                }
            }
        }

        // Second rule: the chapter-wide tiers are tried in this order, and each one passes only if
        // AllBonusEnable finds every instance ready for that progress label.
        if (AllBonusEnable(moorName, "普通"))
        {
            hintsOnMoor[moorName].Add(HintType.BonusHint);
            return;
        }
        if (AllBonusEnable(moorName, "进阶"))
        {
            hintsOnMoor[moorName].Add(HintType.BonusHint);
            return;
        }
        if (AllBonusEnable(moorName, "完美"))
        {
            hintsOnMoor[moorName].Add(HintType.BonusHint);
            return;
        }
    }
    /// <summary>
    /// True if any ID in ids belongs to a round whose progress label equals statusName and whose
    /// ins_bonus entry has every bit of status set. IDs past the end of the array are skipped, and
    /// a user with no ins_bonus array gives false.
    /// </summary>
    private static bool CheckBonusStatus(List<int> ids, string statusName, int status)
    {
        LPCValue value = ME.user.Query("ins_bonus");
        // 该角色没有加成信息
        if (value == null || value.AsArray == null)
            return false;

        // 得到对应回合的加成领取的情况
        int count = value.AsArray.Count;
        foreach (int id in ids)
        {
            if (id > count)
                continue;
            // The mask test needs all the bits of status; for status 1, values 1, 3, 5 and 7 pass.
            if (InstanceM.GetRoundProgress(id).Equals(statusName) && (value.AsArray[id - 1].AsInt & status) == status)
                return true;
        }
        return false;
    }
    // 检查带指定标记的副本中所有加成是否可以领取
    public static bool AllBonusEnable(string moorName, string status)
    {
        // 副本列表
        List<string> instanceNames = InstanceM.GetInstanceNameListByChapter(moorName);
        foreach(string name in instanceNames)
        {
            // 加成ID
            List<int> ids = InstanceM.GetRoundBonusIDByName(name);
            if (!CheckBonusStatus(ids, status, 1) ||
                CheckBonusStatus(ids, status, 4))
                return false;
        }
        return true;
    }
    /// <summary>
    /// Rebuilds OpenMoorList from the moor_cp buffer and returns that shared list, not a copy. Each
    /// byte holds two moor orders: the high nibble gives order 2i+1 and the low nibble order 2i+2,
    /// and a non-zero nibble means open.
    /// </summary>
    public static List<int> GetActiveMoorInstanceList()
    {
        int count = 0;
        byte[] mapData = ME.user.dbase.Query("moor_cp").AsBuffer;
        OpenMoorList.Clear();
        // With no buffer the list is left empty, so every moor check that filters on OpenMoorList
        // skips all rows.
        if (mapData == null)
            return OpenMoorList;
        for (int i = 0; i < mapData.Length; i++)
        {
            // count is raised before each nibble test, so orders start at 1. For example, byte
            // 0x10 at index 0 opens order 1 only, and 0x01 at index 1 opens order 4.
            count++;
            if ((mapData[i] & 0xF0) >> 4 != 0)
                OpenMoorList.Add(count);
            count++;
            if ((mapData[i] & 0x0F) != 0)
                OpenMoorList.Add(count);
        }
        return OpenMoorList;
    }
    /// <summary>
    /// Event hint for moor chapters that allow enhancement. A row needs "enhance" set, a finished
    /// moor and a non-zero enhance ID; then a daily_upgrade_pet of 0 adds an EventHint, and any
    /// other value removes one.
    /// </summary>
    public static void CheckMoorStrengthen(object para, object[] list)
    {
        string chapter = string.Empty;
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            // 当前心情剧场不可强化升级
            if (row.Query<int>("enhance") == 0)
                continue;
            // 得到该行对应的地图名
            chapter = row.Query<string>("chapter");
            // 地图没有全部打通，主要针对hell
            if (InstanceM.isFinishMoor(chapter) == false)
                continue;
            // 把地图名转为英文名
            chapter = InstanceM.GetEnNameByCn(chapter);
            // 当前心情剧场不可强化升级
            if (InstanceM.GetMoorEnhanceID(chapter) == 0)
                continue;
            // 0代表当天可以使用培养书
            if (ME.user.dbase.Query("daily_upgrade_pet", 0) == 0)
                hintsOnMoor[chapter].Add(HintType.EventHint);
            else if (hintsOnMoor[chapter].Contains(HintType.EventHint))
                hintsOnMoor[chapter].Remove(HintType.EventHint);                
        }
    }
    /// <summary>
    /// Event hint for moor chapters with skill-book extraction. A row needs "extract" set, a
    /// finished moor and a non-zero extract ID; the hint is added while book_gamble_normal is 0 and
    /// one entry is removed otherwise.
    /// </summary>
    public static void CheckMoorSkillBook(object para, object[] list)
    {
        string chapter = string.Empty;
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            if (row.Query<int>("extract") == 0)
                continue;
            // 得到该行对应的地图名
            chapter = row.Query<string>("chapter");
            // 地图没有全部打通，主要针对hell
            if (InstanceM.isFinishMoor(chapter) == false)
                continue;
            // 得到英文名字
            chapter = InstanceM.GetEnNameByCn(chapter);
            if (InstanceM.GetMoorExtractID(chapter) == 0)
                continue;
            if (ME.user.QueryAttrib("book_gamble_normal") == 0)
                hintsOnMoor[chapter].Add(HintType.EventHint);
            else if (hintsOnMoor[chapter].Contains(HintType.EventHint))
                hintsOnMoor[chapter].Remove(HintType.EventHint);
        }
    }
    /// <summary>
    /// Event hint and counter for moor chapters with fruit trees. The number of non-zero
    /// talent_farm entries becomes the hint count. For example, [0, 5, 3] gives 2, adds an
    /// EventHint and stores 2 in hintsCounter; an all-zero array removes every EventHint.
    /// </summary>
    public static void CheckMoorFood(object para, object[] list)
    {
        string chapter = string.Empty;
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            if (row.Query<int>("fruit") == 0)
                continue;
            // 得到该行对应的地图名
            chapter = row.Query<string>("chapter");
            // 地图没有全部打通，主要针对hell
            if (InstanceM.isFinishMoor(chapter) == false)
                continue;
            // 得到英文名字
            chapter = InstanceM.GetEnNameByCn(chapter);
            if (InstanceM.GetMoorFruitID(chapter) == 0)
                continue;
            if (!hintsOnMoor.ContainsKey(chapter))
                continue;

            // 有些人没有talent_farm这个属性的
            if (ME.user.Query("talent_farm") == null)
                continue;
            // 得到果树的数组
            LPCArray arrays = ME.user.Query("talent_farm").AsArray;
            if (arrays != null)
            {
                int count = arrays.Count;
                int hint = 0;
                for (int i = 0; i < count; i++)
                {
                    if (arrays[i].AsInt != 0)
                        hint++;
                }
                // hintsCounter is written only when the count is non-zero, so a chapter that drops
                // to zero keeps its last stored number.
                if (hint != 0)
                {
                    hintsOnMoor[chapter].Add(HintType.EventHint);
                    // 记录数字用于显示
                    if (!hintsCounter.ContainsKey(chapter))
                        hintsCounter.Add(chapter, hint);
                    else
                        hintsCounter[chapter] = hint;

                }
                else if (hintsOnMoor[chapter].Contains(HintType.EventHint))
                    hintsOnMoor[chapter].RemoveAll(c => c == HintType.EventHint);
            }
        }
    }
    /// <summary>
    /// Event hint for moor chapters with plunder. While LineageChipM.GetRobCount() is above 0 every
    /// EventHint is removed; at 0 one EventHint is ensured and the counter is set to 1.
    /// </summary>
    public static void InitMoorRob()
    {
        string chapter = string.Empty;
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            // 得到该行对应的地图名
            chapter = row.Query<string>("chapter");
            if (row.Query<int>("grab") == 0)
                continue;
            // 地图没有全部打通，主要针对hell
            if (InstanceM.isFinishMoor(chapter) == false)
                continue;
            // 得到英文名字
            chapter = InstanceM.GetEnNameByCn(chapter);
            // 没有掠夺
            if (InstanceM.GetMoorGrabID(chapter) == 0)
                continue;
            if (!hintsOnMoor.ContainsKey(chapter))
                continue;
            // This check also passes rows of closed moors, because it does not filter on
            // OpenMoorList.
            if (LineageChipM.GetRobCount() > 0)
            {
                if (hintsOnMoor[chapter].Contains(HintType.EventHint))
                    hintsOnMoor[chapter].RemoveAll(c => c == HintType.EventHint);
            }
            else
            {
                if(!hintsOnMoor[chapter].Contains(HintType.EventHint))
                    hintsOnMoor[chapter].Add(HintType.EventHint);

                int counter = 1;
                if (!hintsCounter.ContainsKey(chapter))
                    hintsCounter.Add(chapter, counter);
                else
                    hintsCounter[chapter] = counter;
            }                            
        }
    }
    // 检查心情剧场是否有小骷髅要提示
    private static void InitMoorPet()
    {
        string chapter = string.Empty;
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            if (row == null)
                continue;
            if(row.Query<int>("pet") == 0)
                continue;
            // 得到该行对应的地图名
            chapter = row.Query<string>("chapter");
            // 地图没有全部打通，主要针对hell
            if (InstanceM.isFinishMoor(chapter) == false)
                continue;
            // 把地图名字转为英文名字
            chapter = InstanceM.GetEnNameByCn(chapter);
            if (hintsOnMoor.ContainsKey(chapter))
            {
                if(hintsOnMoor[chapter].Contains(HintType.EventHint))
                    hintsOnMoor[chapter].Remove(HintType.EventHint);
                // 检查剧场中的宠物是否可以雇佣，都可以雇佣的时候就不该再提示骷髅了
                if(!PetRecruitM.canRecruitedPet.Contains(row.Query<int>("pet")))
                    hintsOnMoor[chapter].Add(HintType.EventHint);
            }
        }
    }
    // 心情剧场的宠物发生变化,当宠物过期的时候就会通知没有id，只有对于invalid的情况
    public static void OnMoorPetDataEventHandler(string cmd, LPCValue para)
    {
        // The pet in para is rebuilt and updated before the chapter search, so pet.isInvalid
        // reflects the new data.
        int id = para.AsMapping["id"].AsInt;
        RecruitedPet pet = new RecruitedPet(id);
        pet.UpdateThePet(para);

        string chapter = string.Empty;
        // Looks for the open moor row whose "pet" equals the incoming ID; if several match, the
        // last one wins.
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            int petID = row.Query<int>("pet");
            if (petID == 0)
                continue;
            if (!OpenMoorList.Contains(row.Query<int>("order")))
                continue;
            if (petID == id)
                chapter = row.Query<string>("chapter");
        }
        if (string.IsNullOrEmpty(chapter))
            return;
        if (!InstanceM.isFinishMoor(chapter))
            return;
        chapter = InstanceM.GetEnNameByCn(chapter);
        // A pet that is still valid removes one EventHint; an invalid pet leaves the hint in
        // place.
        if (!pet.isInvalid && hintsOnMoor.ContainsKey(chapter) && hintsOnMoor[chapter].Contains(HintType.EventHint))
        {
            hintsOnMoor[chapter].Remove(HintType.EventHint);
        }
    }
    // 雇佣宠物不会触发宠物改变，所以只能手动检测-但是解雇会触发
    public static void CheckPetLock(int id)
    {
        string chapter = string.Empty;
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            if (row == null)
                continue;
            if (row.Query<int>("pet") == id)
                chapter = row.Query<string>("chapter");
        }
        chapter = InstanceM.GetEnNameByCn(chapter); 
        if (!hintsOnMoor.ContainsKey(chapter))
            return;
        if (!string.IsNullOrEmpty(chapter) && hintsOnMoor.ContainsKey(chapter) && hintsOnMoor[chapter].Contains(HintType.EventHint))
            hintsOnMoor[chapter].Remove(HintType.EventHint);
    }
    // 通知提示的红点
    public static void CheckJigsaw(object para, object[] list)
    {
        string chapter = string.Empty;
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            // 得到地图名
            chapter = row.Query<string>("chapter");
            // 增加地图安全卡通知
            if (row.Query<int>("jigsaw") > 0)
            {
                // 得到地图对应的ID
                int id = InstanceM.GetMoorRigsawIDByCn(chapter);
                // 获得用户安全卡信息
                LPCMapping suitInfo = JigsawM.GetUserSuitData(id);
                // 检查地图全部通关，因为有的地图如地狱不是所有副本开启之后才可结束的（被动开启的），只有hell、miracle、abyss、devilabyss、everfallingsnow符合
                if (InstanceM.isFinishMoor(chapter) == false)
                    continue;
                // 把地图名字转为英文名字
                chapter = InstanceM.GetEnNameByCn(chapter);
                if (!hintsOnMoor.ContainsKey(chapter))
                    continue;
                if (!string.IsNullOrEmpty(chapter) && hintsOnMoor.ContainsKey(chapter))
                {
                    // 安全卡投射CD时间到了但是个数还没用完则出现通知
                    if (suitInfo["daily_money"].AsInt == 0 && JigsawM.GetJigsawAC(id) <= Communicate.ServerTime && suitInfo["own"].AsInt != JigsawM.GetJigsawLimit(id))
                    {
                        if (!hintsOnMoor[chapter].Contains(HintType.EventHint))
                            hintsOnMoor[chapter].Add(HintType.EventHint);
                    }
                    else
                   {
                        if (hintsOnMoor[chapter].Contains(HintType.EventHint))
                            hintsOnMoor[chapter].Remove(HintType.EventHint);
                    }
                }
            }
        }
    }
    // 检查心情剧场是否全部通关需要增加提示
    private static void InitMoorFinishStatus()
    {
        string chapter = string.Empty;
        // Fills OpenMoorList only when it is empty, so a list already built is reused as it
        // stands.
        if (OpenMoorList.Count <= 0)
            GetActiveMoorInstanceList();
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            chapter = row.Query<string>("chapter");
            if(!OpenMoorList.Contains(row.Query<int>("order")))
                continue;
            // 汉字名字转为英文名字
            chapter = InstanceM.GetEnNameByCn(chapter);
            // 检查提示是否有对应心情剧场
            if (!hintsOnMoor.ContainsKey(chapter))
                continue;
            // 如果当前心情剧场没有全部完成则提示未完成
            if (InstanceM.isFinishMoor(chapter) == false && !hintsOnMoor[chapter].Contains(HintType.CombatHint))
                hintsOnMoor[chapter].Add(HintType.CombatHint);
        }
    }
    // 检查潜力测评的提示
    public static void CheckPetEvaluate(object para, object[] list)
    {
        string chapter = string.Empty;
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            // 得到该行对应的地图名
            chapter = row.Query<string>("chapter");   
            // 检查当前心情剧场的测评开启没有
            if (row.Query<int>("evaluate") > 0)
            {
                // 检查地图全部通关，因为有的地图如地狱不是所有副本开启之后才可结束的（被动开启的），只有hell、miracle、abyss、devilabyss、everfallingsnow符合
                if (InstanceM.isFinishMoor(chapter) == false)
                    continue;
                // 把地图名字转为英文名字
                chapter = InstanceM.GetEnNameByCn(chapter);
                if (!hintsOnMoor.ContainsKey(chapter))
                    continue;
                if (!string.IsNullOrEmpty(chapter) && hintsOnMoor.ContainsKey(chapter))
                {
                    int counter = ME.user.QueryAttrib("visit_time");
                    if (counter > 0)
                    {
                        if (hintsOnMoor[chapter].Contains(HintType.EventHint))
                            hintsOnMoor[chapter].Remove(HintType.EventHint);
                    }
                    else
                    {
                        if (!hintsOnMoor[chapter].Contains(HintType.EventHint))
                            hintsOnMoor[chapter].Add(HintType.EventHint);
                    }
                }
            }
        }
    }
    // 检查心情剧场是否通关的提示
    public static void CheckMoorFinish(object para, object[] list)
    {
        string chapter = string.Empty;
        GetActiveMoorInstanceList();
        foreach (IRow row in GameConfig_moor.instance.Values)
        {
            chapter = row.Query<string>("chapter");
            chapter = InstanceM.GetEnNameByCn(chapter); 
            if (!hintsOnMoor.ContainsKey(chapter))
                continue;
            // 检查该地图是否开放没有
            if (!OpenMoorList.Contains(row.Query<int>("order")))
                continue;
            // isFinishMoor receives the English name here, while the other moor checks pass it the
            // Chinese name from the row.
            if (InstanceM.isFinishMoor(chapter) && hintsOnMoor[chapter].Contains(HintType.CombatHint))
                hintsOnMoor[chapter].Remove(HintType.CombatHint);
            else if (!InstanceM.isFinishMoor(chapter) && !hintsOnMoor[chapter].Contains(HintType.CombatHint))
                hintsOnMoor[chapter].Add(HintType.CombatHint);
        }
    }
    #endregion
    #region MainBonus
    // 主线加成 待处理意向 ：CheckAllBonus 中任何副本加成改变都会调用该函数，在该函数中进行排除
    public static void CheckMainlineBonus(object para, object[] list)
    {
        LPCValue value = ME.user.Query("ins_bonus");
        // 该角色没有加成信息
        if (value == null || value.AsArray == null)
            return;
        LPCArray arrays = value.AsArray;
        int count = arrays.Count;
        int status;
        List<string> exist = new List<string>();
        // The scan runs from the last bonus ID down; index i stands for bonus ID i + 1. For
        // example, element 4 with value 1 flags bonus 5 as achieved and unclaimed, value 3 only
        // queues its chapter, and value 7 is skipped.
        for (int i = count-1; i >= 0; i--)
        {
            status = arrays[i].AsInt;
            // 检查是否已有加成了
            if ((status & 1) == 1)
            {
                // 已经彻底完成加成了则跳过
                if ((status & 2) == 2 && 
                    (status & 4) == 4)
                    continue;
                // 根据加成ID得首次得到副本，再地图
                string instanceName = InstanceM.GetInstanceNameByBonusID(i + 1);
                string chapter = InstanceM.GetChapterByInstanceName(instanceName);
                // 判断是不是主线副本
                if (!InstanceM.chapterEnList.Contains(chapter) || !hintsOnMainline.ContainsKey(chapter))
                    continue;
                if ((status & 2) != 2)
                {
                    if (!hintsOnMainline[chapter].Contains(HintType.BonusHint))
                       hintsOnMainline[chapter].Add(HintType.BonusHint);
                }
                 // exist collects the chapters that still have a tier reward to check, each name
                 // at most once.
                 if ((status & 4) != 4 && !exist.Contains(chapter))
                    exist.Add(chapter);
            }
        }

        // Chapters that already show a BonusHint are skipped. The first tier that passes adds the
        // hint and returns from the whole method, so the rest of exist is not checked in that
        // call.
        foreach (string chapter in exist)
        {
            // Logs each candidate chapter as a warning.
            Debug.LogWarning("2.." + chapter);
            // 存在未领取的有成则不做判断
            if(hintsOnMainline[chapter].Contains(HintType.BonusHint))
                continue;
            // 普通判断
            if (AllBonusEnable(chapter, "普通"))
            {
                hintsOnMainline[chapter].Add(HintType.BonusHint);
                return;
            }
            if (AllBonusEnable(chapter, "进阶"))
            {
                hintsOnMainline[chapter].Add(HintType.BonusHint);
                return;
            }
            if (AllBonusEnable(chapter, "完美"))
            {
                hintsOnMainline[chapter].Add(HintType.BonusHint);
                return;
            }
        }
    }
    /// <summary>
    /// Mainline counterpart of the moor bonus recompute: it removes every BonusHint, then adds one
    /// back for an achieved but unclaimed round bonus, or else for the first tier that passes
    /// AllBonusEnable.
    /// </summary>
    private static void SetMainLineBonusHint(string chapter)
    {
        LPCValue value = ME.user.Query("ins_bonus");
        // 该角色没有加成信息
        if (value == null || value.AsArray == null)
            return;
        // 找到地图对应的所有副本
        List<string> instanceNames = InstanceM.GetInstanceNameListByChapter(chapter);
       
        // 判断是普通的奖励是否已经全部领取了
        hintsOnMainline[chapter].RemoveAll(c => c == HintType.BonusHint);
        foreach (string instanceName in instanceNames)
        {
            // 当前副本的所有回合加成ID
            List<int> ids = InstanceM.GetRoundBonusIDByName(instanceName);
            // 遍历要求必须包含的某种状态
            foreach (int id in ids)
            {
                // id超过列表
                if (id > value.AsArray.Count)
                    continue;
                // 完成了加成，但是没有领取
                if ((value.AsArray[id - 1].AsInt & 1) == 1 &&
                    (value.AsArray[id - 1].AsInt & 2) != 2) 
                {
                    hintsOnMainline[chapter].Add(HintType.BonusHint);
                    return;
                }   
            }
        }

        // 判断是普通的奖励是否已经全部领取了
        if (AllBonusEnable(chapter, "普通"))
        {
            hintsOnMainline[chapter].Add(HintType.BonusHint);
            return;
        }
        if (AllBonusEnable(chapter, "进阶"))
        {
            hintsOnMainline[chapter].Add(HintType.BonusHint);
            return;
        }
        if (AllBonusEnable(chapter, "完美"))
        {
            hintsOnMainline[chapter].Add(HintType.BonusHint);
            return;
        }
    }
    #endregion
    #region MainTreasure
    /// <summary>
    /// A chapter counts as finished only when it is reachable from the current cp chapter and
    /// InstanceM reports every instance in it done.
    /// </summary>
    private static bool IsMainlineFinished(string chapter)
    {
        if (!IsMainlineActived(chapter))
            return false;
        if (!InstanceM.CheckChapterFinished(chapter))
            return false;
        return true;
    }
    /// <summary>
    /// Relies on chapterCnList and chapterEnList being parallel and ordered. A chapter is active
    /// when its English index is at most the index of the cp chapter's Chinese name. For example,
    /// with the cp at index 3, index 2 is active and index 4 is not. Without chapter_cp the named
    /// default chapter is used.
    /// </summary>
    private static bool IsMainlineActived(string chapter)
    {
        // 当前地图的cp点
        string chapter_cp = ME.user.Query("chapter_cp") == null ? "亚马逊峡谷" : ME.user.Query("chapter_cp").AsString;
        if (InstanceM.chapterCnList.IndexOf(chapter_cp) < InstanceM.chapterEnList.IndexOf(chapter))
            return false;
        return true;
    }
    // 该函数调用有2种情况：1.副本最后一回合有寻宝则调用该函数上层函数：4.2.3；2.地图被cp点改变则调用该函数上层函数：2.1.3
    public static void CheckMainlineTreasure(List<string> finishedchapters)
    {
        List<string> chapters = InstanceM.finishedTreatureChapterNames;
        // 新增可寻宝情况-已经完成并且没有寻宝情况则增加新的提示
        int i = 0;
        foreach (string chapter in InstanceM.chapterEnList)
        {
            if (string.IsNullOrEmpty(chapter))
                continue;
            if (!IsMainlineActived(chapter))
                continue;
            if (!IsMainlineFinished(chapter))
                continue;
            if (hintsOnMainline.ContainsKey(chapter))
                hintsOnMainline[chapter].Add(HintType.EventHint);
        }
        // 删除可以寻宝情况-暂时添加的且已经完成的寻宝则删除提示
        for (i = 0; i < chapters.Count; i++)
        {
            // RemoveAll clears the entries added here and by InitMainlineTreasure alike.
            if (hintsOnMainline.ContainsKey(chapters[i]) && hintsOnMainline[chapters[i]].Contains(HintType.EventHint))
                hintsOnMainline[chapters[i]].RemoveAll(c => c == HintType.EventHint);
        }
    }
    /// <summary>
    /// Initial pass of the treasure hint: every active, finished mainline chapter gets an
    /// EventHint, and nothing is removed. SetMainLineHints calls CheckMainlineTreasure right after
    /// to strip the chapters whose treasure is done.
    /// </summary>
    private static void InitMainlineTreasure()
    {
        foreach (string chapter in InstanceM.chapterEnList)
        {
            if (string.IsNullOrEmpty(chapter))
                continue;
            if (!IsMainlineActived(chapter))
                continue;
            if (!IsMainlineFinished(chapter))
                continue;
            if (hintsOnMainline.ContainsKey(chapter))
               hintsOnMainline[chapter].Add(HintType.EventHint);
        }
    }
    #endregion
    #region MainNewChapter  
    // 主线当前可前往的地图变化的处理函数
    public static void CheckMainlineNewChapter(object para, object[] list)
    {
        // 得到当前的cp点
        string chapter_cp = ME.user.Query("chapter_cp") == null || string.IsNullOrEmpty(ME.user.Query("chapter_cp").AsString) ? "亚马逊峡谷" : ME.user.Query("chapter_cp").AsString;
        // 这种情况一般是地图没有开放但是角色cp表现为地图
        if(InstanceM.chapterCnList.IndexOf(chapter_cp) == -1)
            return;
        // 得到地图的英文名
        chapter_cp = InstanceM.chapterEnList[InstanceM.chapterCnList.IndexOf(chapter_cp)];
        // 还没有添加处理
        if (!hintsOnMainline.ContainsKey(chapter_cp))
            return;

        // 删除旧映射
        foreach (KeyValuePair<string, List<int>> data in hintsOnMainline)
        {
            if (data.Value.Contains(HintType.CombatHint))
                data.Value.Remove(HintType.CombatHint);
        }
        // 完全未完成的副本要提示
        hintsOnMainline[chapter_cp].Add(HintType.CombatHint);

        // 更新CP点和新cp点
        string nowMap = InstanceM.GetNameEn(AroundM.dbase.Query("current_room/rno", 0)).ToLower();
        LPCValue teleport = StatusM.QueryCondition(ME.user, "INSTANCE_TELEPORT");
        if (teleport != null)
        {
            nowMap = teleport.AsMapping["name"].AsString;
        }
        // The chapter is the part of the instance name before the first underscore; "foo_2"
        // becomes "foo".
        string mapName = nowMap.Split('_')[0];

        // 当前所在地图也要提示
        foreach (string chapter in InstanceM.chapterEnList)
        {
            // The comparison ignores case, so the lower-case room name matches the mixed-case
            // chapter key. A player standing in the cp chapter gives it two CombatHint entries.
            if (mapName.ToLower() == chapter.ToLower())
            {
                hintsOnMainline[chapter].Add(HintType.CombatHint);
            }
        }
    }
    /// <summary>
    /// Command-handler wrapper that ignores its arguments and recomputes the mainline combat hints.
    /// </summary>
    public static void CheckMainlineDoing(string cmd, LPCValue para)
    {
        CheckMainlineNewChapter(null, null);
    }
    #endregion
    #region Elite
    /// <summary>
    /// Elite counterpart of CheckMainlineBonus: the same flag scan, but a chapter qualifies by
    /// having an elite hint list. The first tier that passes for a queued chapter also returns from
    /// the whole method.
    /// </summary>
    public static void CheckEliteBonus(object para, object[] list)
    {
        LPCValue value = ME.user.Query("ins_bonus");
        // 该角色没有加成信息
        if (value == null || value.AsArray == null)
            return;
        LPCArray arrays = value.AsArray;
        int count = arrays.Count;
        int status;
        List<string> exists = new List<string>();
        for (int i = count - 1; i >= 0; i--)
        {
            status = arrays[i].AsInt;
            // 检查是否已有加成了
            if ((status & 1) == 1)
            {
                // 已经彻底完成加成了则跳过
                if ((status & 2) == 2 &&
                    (status & 4) == 4)
                    continue;
                // 根据加成ID得到副本再地图
                string instanceName = InstanceM.GetInstanceNameByBonusID(i + 1);
                string chapter = InstanceM.GetChapterByInstanceName(instanceName);
                // 判断属不属于精英
                if (!hintsOnElite.ContainsKey(chapter))
                    continue;
                if ((status & 2) != 2)
                {
                    if (!hintsOnElite[chapter].Contains(HintType.BonusHint))
                        hintsOnElite[chapter].Add(HintType.BonusHint);
                }
                if ((status & 4) != 4 && !exists.Contains(chapter))
                    exists.Add(chapter);
            }
        }

        foreach (string chapter in exists)
        {
            Debug.LogWarning("2.." + chapter);
            // 存在未领取的有成则不做判断
            if (hintsOnElite[chapter].Contains(HintType.BonusHint))
                continue;
            // 普通判断
            if (AllBonusEnable(chapter, "普通"))
            {
                hintsOnElite[chapter].Add(HintType.BonusHint);
                return;
            }
            if (AllBonusEnable(chapter, "进阶"))
            {
                hintsOnElite[chapter].Add(HintType.BonusHint);
                return;
            }
            if (AllBonusEnable(chapter, "完美"))
            {
                hintsOnElite[chapter].Add(HintType.BonusHint);
                return;
            }
        }
    }
    /// <summary>
    /// Elite counterpart of the single-chapter bonus recompute: it removes every BonusHint, then
    /// adds at most one, either for an achieved but unclaimed round bonus or for the first passing
    /// tier.
    /// </summary>
    private static void SetEliteBonusHint(string chapter)
    {
        LPCValue value = ME.user.Query("ins_bonus");
        // 该角色没有加成信息
        if (value == null || value.AsArray == null)
            return;
        // 找到地图对应的所有副本
        List<string> instanceNames = InstanceM.GetInstanceNameListByChapter(chapter);

        // 判断是普通的奖励是否已经全部领取了
        hintsOnElite[chapter].RemoveAll(c => c == HintType.BonusHint);
        foreach (string instanceName in instanceNames)
        {
            // 当前副本的所有回合加成ID
            List<int> ids = InstanceM.GetRoundBonusIDByName(instanceName);
            // 遍历要求必须包含的某种状态
            foreach (int id in ids)
            {
                // id超过列表
                if (id > value.AsArray.Count)
                    continue;
                // 完成了加成，但是没有领取
                if ((value.AsArray[id - 1].AsInt & 1) == 1 &&
                    (value.AsArray[id - 1].AsInt & 2) != 2)
                {
                    hintsOnElite[chapter].Add(HintType.BonusHint);
                    return;
                }
            }
        }

        // 判断是普通的奖励是否已经全部领取了
        if (AllBonusEnable(chapter, "普通"))
        {
            hintsOnElite[chapter].Add(HintType.BonusHint);
            return;
        }
        if (AllBonusEnable(chapter, "进阶"))
        {
            hintsOnElite[chapter].Add(HintType.BonusHint);
            return;
        }
        if (AllBonusEnable(chapter, "完美"))
        {
            hintsOnElite[chapter].Add(HintType.BonusHint);
            return;
        }
    }
    
    // 精英当前可挑战地图的处理函数,根据每个可进入地图的状态判断
    public static void CheckEliteNewChapter(object para, object[] list)
    {
        List<string> chapter_cps = new List<string>();
        LPCValue elite_chapter = ME.user.Query("elite_chapter");
        // 判断进入
        if (elite_chapter == null || !elite_chapter.IsMapping)
            return ;

        // elite_chapter maps Chinese chapter names to an int; a value below 4 marks the chapter as
        // challengeable, provided it has an elite hint list.
        foreach (object key in elite_chapter.AsMapping.Keys)
        {
            string chapter = InstanceM.GetEnNameByCn(key.ToString());
            // 如果值小于4说明可以进入挑战
            
            if (elite_chapter.AsMapping[key.ToString()].AsInt < 4 && 
                hintsOnElite.ContainsKey(chapter))
            {
                chapter_cps.Add(chapter);
            }
        }

        // 删除原来的所有提示
        foreach (KeyValuePair<string, List<int>> data in hintsOnElite)
        {
            if (data.Value.Contains(HintType.CombatHint))
                data.Value.Remove(HintType.CombatHint);
        }

        // 完全未完成的副本要提示
        if (chapter_cps != null)
        {
            foreach (string cp in chapter_cps)
            {
                hintsOnElite[cp].Add(HintType.CombatHint);
            }
        }

        // 更新CP点和新cp点
        string nowMap = InstanceM.GetNameEn(AroundM.dbase.Query("current_room/rno", 0));
        LPCValue teleport = StatusM.QueryCondition(ME.user, "INSTANCE_TELEPORT");
        if (teleport != null)
        {
            nowMap = InstanceM.GetChapterByInstanceName(teleport.AsMapping["name"].AsString).ToLower();
        }
        string mapName = nowMap.Split('_')[0];

        // 如果玩家是从精英阵营传送过来的则当前点也要显示红点
        if (chapter_cps != null && !chapter_cps.Contains(mapName))
        {
            foreach (object key in elite_chapter.AsMapping.Keys)
            {
                string chapter = InstanceM.GetEnNameByCn(key.ToString());
                // Only the first elite chapter whose lower-cased name equals mapName gets the
                // hint; break ends the search there.
                if (chapter.ToLower() == mapName)
                {
                    if(hintsOnElite.ContainsKey(chapter))
                       hintsOnElite[chapter].Add(HintType.CombatHint);
                    break;
                }
            }
        }
    }
    #endregion
    #region Hell
    // 地狱根据任务系统里面的状态信息更新
    private static void InitHellHintData()
    {
        hintsOnHell["Hell"].Add(HintType.EventHint);
        hintsOnHell["Lineage"].Add(HintType.EventHint);
        hintsOnHell["Lineage"].Add(HintType.CombatHint);
        hintsOnHell["Miracle"].Add(HintType.EventHint);
        hintsOnHell["Miracle"].Add(HintType.CombatHint);
        LPCValue info = TaskM.GetTaskInfo(string.Format("{0}@{1}", "abyss_instance", ME.GetRid()));
        // Abyss gets the combat hint when there is no abyss task info or no cur_step, or when
        // AbyssM.CurrStep has not passed AbyssM.HighestStep.
        if (info == null || info.AsMapping["cur_step"] == null || AbyssM.CurrStep <= AbyssM.HighestStep)
            hintsOnHell["Abyss"].Add(HintType.CombatHint);
        LPCValue devilInfo = TaskM.GetTaskInfo(string.Format("{0}@{1}", "devil", ME.GetRid()));
        // The same rule applies to DemonCity, using the "devil" task and the DemonCityM steps.
        if (devilInfo == null || devilInfo.AsMapping["cur_step"] == null || DemonCityM.CurrStep <= DemonCityM.HighestStep)
            hintsOnHell["DemonCity"].Add(HintType.CombatHint);
    }
    // 地图传送点Protal后才更新地狱提示
    public static void CheckHellHint()
    {
        if (NewBie.Step < 430)
        {
            if(hintsOnHell["Hell"].Contains(HintType.EventHint))
                hintsOnHell["Hell"].Remove(HintType.EventHint);
            return;
        }
        if (!BankBtnHint.isShow && !PetRecruitBtnHint.isShow && !MysticalShopHint.isShow && !ArenaBtnHint.isShow && !EvocationBtnHint.isShow)
            hintsOnHell["Hell"].Remove(HintType.EventHint);
        else if (!hintsOnHell["Hell"].Contains(HintType.EventHint))
            hintsOnHell["Hell"].Add(HintType.EventHint);      
    }
    // 深渊战斗
    public static void CheckAbyssFight()
    {
        if (AbyssM.MaxStep > 72)
            hintsOnHell["Abyss"].Remove(HintType.CombatHint);
    }
    // 恶魔之城战斗
    public static void CheckDemonCityFight()
    {
        if (DemonCityM.MaxStep > GameConfig_devil_instance.instance.Count)
            hintsOnHell["DemonCity"].Remove(HintType.CombatHint);
    }
    /// <summary>
    /// Lineage event hint from the lineage_instance task of this role: present only when the task
    /// exists and its "plunder" value is 0.
    /// </summary>
    public static void CheckLineagePlunder(string cmd, LPCValue para)
    {
        LPCValue info = TaskM.GetTaskInfo(string.Format("{0}{1}@{2}", "lineage", "_instance", ME.GetRid()));
        if (info == null || info.AsMapping["plunder"].AsInt != 0)
        {
            if(hintsOnHell["Lineage"].Contains(HintType.EventHint))
               hintsOnHell["Lineage"].Remove(HintType.EventHint);
        }
        else
        {
            if(!hintsOnHell["Lineage"].Contains(HintType.EventHint))
                hintsOnHell["Lineage"].Add(HintType.EventHint);
        }
    }
    /// <summary>
    /// Lineage combat hint: removed when the task is missing or its "fighted" array is non-empty.
    /// It is added when "fighted" is empty or is not an array.
    /// </summary>
    public static void CheckLineageFight(string cmd, LPCValue para)
    {
        LPCValue info = TaskM.GetTaskInfo(string.Format("{0}{1}@{2}", "lineage", "_instance", ME.GetRid()));
        if (info == null || (info.AsMapping["fighted"].IsArray && info.AsMapping["fighted"].AsArray.Count != 0))
        {
            if(hintsOnHell["Lineage"].Contains(HintType.CombatHint))
                hintsOnHell["Lineage"].Remove(HintType.CombatHint);
        }
        else
        {
            if(!hintsOnHell["Lineage"].Contains(HintType.CombatHint))
                hintsOnHell["Lineage"].Add(HintType.CombatHint);
        }
    }
    /// <summary>
    /// Miracle counterpart of the plunder check, reading the miracle_instance task.
    /// </summary>
    public static void CheckMiraclePlunder(string cmd, LPCValue para)
    {
        LPCValue info = TaskM.GetTaskInfo(string.Format("{0}{1}@{2}", "miracle", "_instance", ME.GetRid()));
        if (info == null || info.AsMapping["plunder"].AsInt != 0)
        {
            if (hintsOnHell["Miracle"].Contains(HintType.EventHint))
                hintsOnHell["Miracle"].Remove(HintType.EventHint);
        }
        else
        {
            if (!hintsOnHell["Miracle"].Contains(HintType.EventHint))
                hintsOnHell["Miracle"].Add(HintType.EventHint);
        }
    }
    /// <summary>
    /// Miracle counterpart of the fight check: no task or a non-empty "fighted" array removes the
    /// CombatHint, and otherwise it is ensured.
    /// </summary>
    public static void CheckMiracleFight(string cmd, LPCValue para)
    {
        LPCValue info = TaskM.GetTaskInfo(string.Format("{0}{1}@{2}", "miracle", "_instance", ME.GetRid()));
        if (info == null || (info.AsMapping["fighted"].IsArray && info.AsMapping["fighted"].AsArray.Count != 0))
        {
            if (hintsOnHell["Miracle"].Contains(HintType.CombatHint))
                hintsOnHell["Miracle"].Remove(HintType.CombatHint);
        }
        else
        {
            if (!hintsOnHell["Miracle"].Contains(HintType.CombatHint))
                hintsOnHell["Miracle"].Add(HintType.CombatHint);
        }
    }
    /// <summary>
    /// Re-runs the four Miracle and Lineage checks, and Init calls it last. Each check reads task
    /// data itself, so the arguments are only passed through.
    /// </summary>
    public static void OnTaskLogEventHandler(string cmd, LPCValue para)
    {
        CheckMiracleFight(cmd, para);
        CheckMiraclePlunder(cmd, para);
        CheckLineageFight(cmd, para);
        CheckLineagePlunder(cmd, para);
    }
    // 深渊加成也算到普通地图里面，同样让深渊入口显示
    public static void CheckAbyssBonus()
    {
        // 进入新层则删除旧攻打过
        LPCValue info = TaskM.GetTaskInfo(string.Format("{0}@{1}", "abyss_instance", ME.GetRid()));
        if (info != null && info.AsMapping["cur_step"] != null && AbyssM.CurrStep == AbyssM.HighestStep &&
            hintsOnHell["Abyss"].Contains(HintType.CombatHint))
        {
            hintsOnHell["Abyss"].RemoveAll(c => c == HintType.CombatHint);
        }
        // 有领取加成则添加提示
        hintsOnHell["Abyss"].RemoveAll(c => c == HintType.BonusHint);
        LPCValue value = ME.user.Query("ins_bonus");
        // 该角色没有加成信息
        if (value == null || value.AsArray == null)
            return;
        LPCArray arrays = value.AsArray;
        int count = arrays.Count;
        // Scans from the last bonus ID down and stops at the first match, so at most one BonusHint
        // is added.
        for (int i = count - 1; i >= 0; i--)
        {
            // 检查是否已有加成了
            if ((value.AsArray[i].AsInt & 1) == 1 &&
                (value.AsArray[i].AsInt & 2) != 2)
            {
                int bonusID = i + 1;
                string instanceName = InstanceM.GetInstanceNameByBonusID(bonusID);
                // Bonus IDs with no instance give an empty name, which is skipped before asking
                // AbyssM.
                if (instanceName != string.Empty && AbyssM.IsAbyssInstance(instanceName))
                {
                    hintsOnHell["Abyss"].Add(HintType.BonusHint);
                    return;
                }
            }
        }
    }
    // 恶魔之城加成也算到普通地图里面，同样让恶魔之城入口显示
    public static void CheckDemonCityBonus()
    {
        // 进入新层则删除旧攻打过
        LPCValue info = TaskM.GetTaskInfo(string.Format("{0}@{1}", "devil", ME.GetRid()));
        if (info != null && info.AsMapping["cur_step"] != null && DemonCityM.CurrStep == DemonCityM.HighestStep &&
            hintsOnHell["DemonCity"].Contains(HintType.CombatHint))
        {
            hintsOnHell["DemonCity"].RemoveAll(c => c == HintType.CombatHint);
        }
        // 有领取加成则添加提示
        hintsOnHell["DemonCity"].RemoveAll(c => c == HintType.BonusHint);
        LPCValue value = ME.user.Query("ins_bonus");
        // 该角色没有加成信息
        if (value == null || value.AsArray == null)
            return;
        LPCArray arrays = value.AsArray;
        int count = arrays.Count;
        for (int i = count - 1; i >= 0; i--)
        {
            // 检查是否已有加成了
            if ((value.AsArray[i].AsInt & 1) == 1 &&
                (value.AsArray[i].AsInt & 2) != 2)
            {
                int bonusID = i + 1;
                string instanceName = InstanceM.GetInstanceNameByBonusID(bonusID);
                if (instanceName != string.Empty && DemonCityM.IsDemonInstance(instanceName))
                {
                    hintsOnHell["DemonCity"].Add(HintType.BonusHint);
                    return;
                }
            }
        }
    }
    #endregion
    #region API
    /// <summary>
    /// Looks the name up in the moor, mainline, elite and hell dictionaries in that order, and a
    /// later match overwrites an earlier one. A name in several dictionaries therefore takes its
    /// value from the last one that holds it. A null, empty or unknown name gives 0, the value of
    /// None.
    /// </summary>
    public static int GetHighestLevelHint(string chapterName)
    {
        int max = 0;
        if (string.IsNullOrEmpty(chapterName))
            return max;
        // 判断各个提示字典
        if (hintsOnMoor.ContainsKey(chapterName))
            max = GetHighestLevelHint(hintsOnMoor, chapterName);
        if (hintsOnMainline.ContainsKey(chapterName))
            max = GetHighestLevelHint(hintsOnMainline, chapterName);
        if (hintsOnElite.ContainsKey(chapterName))
            max = GetHighestLevelHint(hintsOnElite, chapterName);
        if (hintsOnHell.ContainsKey(chapterName))
            max = GetHighestLevelHint(hintsOnHell, chapterName);
        return max;
    }
    /// <summary>
    /// Returns the kind with the highest rank in hintLevel among the entries of one chapter's list,
    /// starting from None. For example, [0, 2, 1] gives 2 (EventHint). Kinds missing from hintLevel
    /// are ignored, so before Init this always gives None.
    /// </summary>
    public static int GetHighestLevelHint(Dictionary<string, List<int>> hints, string chapterName)
    {
        int max = HintType.None;
        if (string.IsNullOrEmpty(chapterName))
            return max;
        if (hints.ContainsKey(chapterName))
        {
            List<int> datas = hints[chapterName];
            foreach (int data in datas)
            {
                if (!hintLevel.ContainsKey(data))
                    continue;
                // max always holds a kind that is a key of hintLevel, because it starts as None
                // and changes only to keys that passed the check above.
                if (hintLevel[data] > hintLevel[max])
                    max = data;
            }
        }
        return max;
    }
    #endregion
}
