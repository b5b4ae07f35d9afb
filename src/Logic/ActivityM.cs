/*
 * Keeps static state and read-only checks for many timed activities: festivals, VIP feedback,
 * wanted tasks, sign-in, compensation, crystal gifts, rebates, abyss first kills, gem investment,
 * invasions, login streaks, credit and cost rankings, operation activities and seven-day tasks.
 * Most methods read keys through ME.user, or from static LPCValue fields filled elsewhere, and
 * turn them into flags or counts for reward hints; none of them writes to ME.user. The static
 * constructor hooks disconnects so some cached activity data is cleared. Init must be called to
 * hook login so the announcement prefab can load. Daily limits are compared with
 * Communicate.ServerTime around a 05:00 reset.
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// Has only static members. Fields are assigned from outside and read by the query methods, so
    /// a result is only as current as the last assignment or the last ME.user sync.
    /// </summary>
    public class ActivityM
    {
        /// <summary>
        /// Read only by IsSevenDaysTaskFinish, which checks the zero-based day MAX_DAY_NUM - 1 (6).
        /// That check passes once the stored seven-day index reaches 7.
        /// </summary>
        const int MAX_DAY_NUM = 7;//唤醒活动7日签到
        //情人节
        public static bool IsValentine = false;
        //节日活动信息
        public static int wantedFinishTime;
        /// <summary>
        /// The disconnect hook resets this to 0, so it reads 0 after a disconnect until it is
        /// assigned again.
        /// </summary>
        public static int festivalActivityEndTime;
        /// <summary>
        /// Three days in seconds (60 * 60 * 24 * 3 = 259200). Nothing in this class reads it.
        /// </summary>
        public static int jigsawRemainTime = 60 * 60 * 24 * 3;

        // Activity scene kinds (the value is a placeholder: the code gives none).
        public static class ActivitySceneType
        {
            public const int Arena = 1;
        }

        // Rebate kinds of a gem investment: element 2 of an investment holds the one fetched, 3
        // for both (IsGetInvestRebate).
        public static class RebateType
        {
            /// <summary>
            /// These values are passed as the index argument of IsGetInvestRebate and
            /// GetGemInvestDays. GetGemInvestDays adds its extra day only for an index above 0, so
            /// investFinalRebate (0) never gets it.
            /// </summary>
            public const int investFinalRebate = 0;
            public const int luckyRebate = 1;
            public const int investProportionRebate = 2;
        }

        /// <summary>
        /// None is -1, so the following members count up from 0: NationalDay 0, ChristmasDay 1,
        /// SpringDay 2, ValentineDay 3, MidAutumnDay 4, Max 5.
        /// </summary>
        public enum FestivalType
        {
            None = -1,
            NationalDay,
            ChristmasDay,
            SpringDay,
            ValentineDay,
            MidAutumnDay,
            Max,
			/// <summary>
			/// Anniversary is declared after Max, so it gets the value 6, above Max. Any range
			/// check that stops at Max leaves it out.
			/// </summary>
			Anniversary,
            // The names the jigsaw and reward screens use for the national day (its chip image).
            HappyNational = NationalDay,
            /// <summary>
            /// Unknown and HappyNational both hold the value 0 of NationalDay. All three compare
            /// equal, and converting 0 back to a name cannot tell them apart.
            /// </summary>
            Unknown = NationalDay,
        };

        /// <summary>
        /// Starts as None. GetActivityChipCn chooses its text from this value, and None falls to
        /// the default text.
        /// </summary>
        public static FestivalType curFestivalType = FestivalType.None;
        /// <summary>
        /// HolidayRewardNum returns 0 once server time passes this value. While it is still 0, that
        /// count is 0 for any positive server time.
        /// </summary>
        public static int vipFeedbackFinishTime;
        /// <summary>
        /// GetHolidayFinished(id) compares the VIP rank with vipLevels[id - 1] for id 1 to 6, so
        /// the array length caps the valid ids at 6. An id of 7 or more would index past the end.
        /// </summary>
        private static int[] vipLevels = new int[] { 3, 5, 7, 8, 9, 10 };
        /// <summary>
        /// Read as a mapping with "gem_value" and "desc" keys by GetCompensationReward and
        /// GetCompensationDesc. Both return a default while it is null.
        /// </summary>
        public static LPCValue compensationReward = null;
        /// <summary>
        /// Read as a mapping with "compensate_info" and "desc" keys. GetSysCompensationReward
        /// reports 1 only when "compensate_info" is a non-empty mapping.
        /// </summary>
        public static LPCValue sysCompensationReward = null;
        public static string rewardType;

        /// <summary>
        /// GetMidAutumnEndTime reads "end_time" and GetMidAutumnStatus reads the nested
        /// "status"/"status"; each returns a default only while the field is null.
        /// </summary>
        public static LPCValue midAutumnData = null; //中秋赠饼
        /// <summary>
        /// GetValentineEndTime reads "end_time" and GetValentineStatus reads "extra_info"/"status".
        /// The status getter guards each level and returns -1 when any level is missing.
        /// </summary>
        public static LPCValue valentineData = null; //情人节

        // 水晶赠礼
        public static int CrystalGiftFinishTime = 0;
        public static int CrystalGiftStartTime = 0;

        // 力量洗礼
        public static int RebateActivityEndTime = 0;
        /// <summary>
        /// Exposed through GetRebateActivityStartTime and GetRebateActivityEndTime. Only the end
        /// time takes part in a check: claiming opens at or after it.
        /// </summary>
        public static int RebateActivityStartTime = 0;
        /// <summary>
        /// A mapping whose optional "takeout" key is non-zero once the rebate has been taken. An
        /// absent key counts as not taken.
        /// </summary>
        public static LPCValue rebateData = null;

        // 额外补偿
        public static int rechargeRewardEndTime = 0;
        /// <summary>
        /// GetRechargeRewardTimes treats a value of 0 as "no activity" and returns 0 remaining
        /// tries.
        /// </summary>
        public static int rechargeRewardStartTime = 0;
        /// <summary>
        /// Assigned through SetRechargeReward. GetRechargeRewardTimes counts its "resist_record"
        /// array, and GetRechargeRewardType reads its "type".
        /// </summary>
        public static LPCValue rechargeReward = null;

        // 魔渊斩杀
        public static LPCValue abyssFirstKillInfo = null;

        // 入侵
        // 入侵活动截止时间
        public static int humanInvadeEndTime = 0;
        public static int humanInvadeStartTime;
        /// <summary>
        /// GetHumanInvadeDataByStep reads this as an array of entries whose element 0 is a step.
        /// GetHumanInvadeRemindTimes, IsTodayBeSkill and IsTodayJoin read its "resist_record"
        /// array.
        /// </summary>
        public static LPCValue humanInvadeData = null;

        // 记录活动次数
        static Dictionary<string, int> ActivityCountTime = new Dictionary<string, int>();

        // 每日登陆奖励
        public static int MorrowRewardMaxTimes = 7;

        // 信用点活动
        public static LPCValue creditRewardInfo = null;
        /// <summary>
        /// An array of mappings ordered by rank. GetRank reads only the first three entries and
        /// their "user_rid" values.
        /// </summary>
        public static LPCValue creditRewardRank = null;

        // 消费排行榜
        static LPCValue costNames = LPCValueFactory.CreateMapping();
        /// <summary>
        /// Not read in this class.
        /// </summary>
        public static LPCValue rankRewardInfo = null;
        /// <summary>
        /// Returned as is by GetRankType.
        /// </summary>
        public static string rankName = string.Empty;
        /// <summary>
        /// Returned as is by GetRankNumber. -1 means no rank has been assigned.
        /// </summary>
        public static int myRank = -1;

        // 运营活动
        public static LPCValue OpActivitysTime = LPCValueFactory.CreateMapping();
        /// <summary>
        /// OpActivitysTime is filled with activityID -&gt; [start, end] entries; InOpActivity reads
        /// them by int key. OpActivitysPanel maps activityID -&gt; array whose element 0 is the
        /// item list (see GetData). OpActivitysMenu is not read here.
        /// </summary>
        public static LPCValue OpActivitysMenu = LPCValueFactory.CreateMapping();
        public static LPCValue OpActivitysPanel = LPCValueFactory.CreateMapping();

        // 产出消耗统计
        public static Dictionary<string, object> type2Desc = GameUtil.NewMapping("level", L.OpActivityPanel_1,
                                                                             "money", L.OpActivityPanel_2,
                                                                             "gem", L.OpActivityPanel_3,
                                                                             "mainline_cp0", L.OpActivityPanel_4,
                                                                             "mainline_cp1", L.OpActivityPanel_5,
                                                                             "pet_num", L.OpActivityPanel_6,
                                                                             "relation_level1", L.OpActivityPanel_7,
                                                                             "relation_level", L.OpActivityPanel_8,
                                                                             "relation_rep", L.OpActivityPanel_9,
                                                                             "lineage_num", L.OpActivityPanel_10,
                                                                             "miracle_num", L.OpActivityPanel_11,
                                                                             "rep_level", L.OpActivityPanel_12);
        /// <summary>
        /// Like type2Desc above it, these tables map server keys for money sources, gem sources and
        /// reward kinds to L entries. They are built once when the class is first used and are not
        /// read in this class.
        /// </summary>
        public static Dictionary<string, object> money2Source = GameUtil.NewMapping("gamble", L.OpActivityPanel_21,
                                                                                    "upgrade_totem", L.OpActivityPanel_22,
                                                                                    "soul_upgrade", L.OpActivityPanel_23,
                                                                                    "buy", L.OpActivityPanel_24,
                                                                                    "soul_init", L.OpActivityPanel_25,
                                                                                    "mop_up", L.OpActivityPanel_26,
                                                                                    "donate", L.OpActivityPanel_27,
                                                                                    "gift_giving", L.OpActivityPanel_28,
                                                                                    "moor_explore", L.OpActivityPanel_29,
                                                                                    "jigsaw_chip", L.OpActivityPanel_30,
                                                                                    "rob_lineage", L.OpActivityPanel_31,
                                                                                    "buy_tournament_sp_status", L.OpActivityPanel_32,
                                                                                    "skill_book_gamble", L.OpActivityPanel_33);
        public static Dictionary<string, object> gem2Source = GameUtil.NewMapping("gamble", L.OpActivityPanel_51,
                                                                                "init_pet", L.OpActivityPanel_52,
                                                                                "buy", L.OpActivityPanel_53,
                                                                                "soul_upgrade", L.OpActivityPanel_54,
                                                                                "bank_exchange", L.OpActivityPanel_55,
                                                                                "rob_lineage", L.OpActivityPanel_56,
                                                                                "skill_book_gamble", L.OpActivityPanel_57,
                                                                                "upgrade_pet", L.OpActivityPanel_58,
                                                                                "moor_explore", L.OpActivityPanel_59,
                                                                                "talent_upgrade", L.OpActivityPanel_60,
                                                                                "buy_enchant_material", L.OpActivityPanel_61,
                                                                                "recruit_and_upgrade_pet", L.OpActivityPanel_62,
                                                                                "vip_shop", L.OpActivityPanel_63,
                                                                                 "buy_acitvity_shop_item", L.OpActivityPanel_64);
        public static Dictionary<string, object> type2Reward = GameUtil.NewMapping("money", L.OpActivityPanel_71,
                                                                                    "exp", L.OpActivityPanel_72,
                                                                                    "gem", L.OpActivityPanel_73,
                                                                                    "shop_gem", L.OpActivityPanel_74,
                                                                                    "charge_vip", L.OpActivityPanel_75,
                                                                                    "rep", L.OpActivityPanel_76,
                                                                                    "totem_chip", L.OpActivityPanel_77,
                                                                                    "lineage_point", L.OpActivityPanel_78,
                                                                                    "faith", L.OpActivityPanel_79,
                                                                                    "talent", L.OpActivityPanel_80,
                                                                                    "skill_learn_point", L.OpActivityPanel_81,
                                                                                    "gang_money", L.OpActivityPanel_82,
                                                                                    "sp", L.OpActivityPanel_83,
                                                                                    "bsp", L.OpActivityPanel_84,
                                                                                    "gsp", L.OpActivityPanel_85,
                                                                                    "vigor", L.OpActivityPanel_86,
                                                                                    "oracle_friendly", L.OpActivityPanel_87);
        public static bool commentEnable = true;

        /// <summary>
        /// Runs on each disconnect. After it, GetMyAbyssBonusNum and the abyss first-kill checks
        /// see no data, and festivalActivityEndTime is 0, until the server sends them again.
        /// </summary>
        static MsgM.DisconnectHook disconnectHook = new MsgM.DisconnectHook(() =>
        {
            abyssFirstKillInfo = null;
            festivalActivityEndTime = 0;
        });
        /// <summary>
        /// Static field initializers run before this body, so disconnectHook is already non-null
        /// when it is subscribed. The body runs once, before the first use of any static member.
        /// </summary>
        static ActivityM()
        {
            MsgM.eventDisconnect += disconnectHook;
        }
        /// <summary>
        /// Each call adds loginOKHook again, so calling Init twice makes every login start the
        /// announcement download twice.
        /// </summary>
        public static void Init()
        {
            ME.eventLoginOK += loginOKHook;
        }
        /// <summary>
        /// Skips the download only when there is no announcement URL and Announcement.txt in
        /// streaming assets gives no text. Either source alone is enough to load the
        /// "ui_Announcement" prefab at high priority.
        /// </summary>
        static ME.LoginOKHook loginOKHook = new ME.LoginOKHook(() =>
        {
            string Url = GameSetting.GetAnnouncementUrl();
            if (string.IsNullOrEmpty(Url) && string.IsNullOrEmpty(GetTempAnnouncement()))
            {
                return;
            }

            ResourceCtr.DownLoad("prefabs/Announcement/", "ui_Announcement", announcementLoadedHook, ResourceCtr.PRIORITY.HIGHT);
        });
        static ResourceCtr.DownLoadHook announcementLoadedHook = delegate(UnityEngine.Object ob)
        {
            // The leading slash makes GameObject.Find match only a root object named Model.
            // Without one, the loaded prefab is dropped with no instance created.
            GameObject model = GameObject.Find("/Model");
            if (model == null)
                return;
            GameObjectLoader.InstantiateLayer(ob as UnityEngine.GameObject, model.transform);
        };

        /// <summary>
        /// 获取是否完成周帝领取奖励次数
        /// </summary>
        /// <returns></returns>
        public static bool GetHolidayFinished(int id)
        {
            // Id 0 needs any VIP rank above 0. Id n needs a rank strictly above vipLevels[n - 1].
            // For example, id 2 compares with 5, so rank 5 fails and rank 6 passes.
            if ((id == 0 && VipM.GetUserVipRankLevel() > 0) || (id > 0 && VipM.GetUserVipRankLevel() > vipLevels[id - 1]))
            {
                return true;
            }
            return false;
        }

        //wanted专用函数
        public static bool GetWantedFinished(int id)
        {
            // Bit id - 1 of "wanted_finish" marks wanted task id as finished, so ids are 1-based.
            // With finish = 5 (binary 101), ids 1 and 3 are finished. Id 0 would shift by -1,
            // which C# masks to 31.
            int finish = ME.user.Query<int>("wanted_finish");
            return ((finish & (1 << (id - 1))) == (1 << (id - 1)));
        }

        public static bool GetWantedBonus(int id)
        {
            // Uses the same bit layout as GetWantedFinished, but the bits mark rewards already
            // fetched. A task is claimable when its finish bit is set and this bit is clear.
            int bonus = ME.user.Query<int>("wanted_bonus");
            return ((bonus & (1 << (id - 1))) == (1 << (id - 1)));
        }

        /// <summary>
        /// 获取是否领取周帝的奖励状态
        /// </summary>
        /// <returns></returns>
        public static bool GetHolidayFBBonus(int id)
        {
            // "vip_feedback_bonus" is an array indexed by the zero-based tier id, where 1 means
            // fetched. A missing value, a non-array value or an id past its end counts as not
            // fetched.
            LPCValue val = ME.user.Query("vip_feedback_bonus");
            if (val == null || !val.IsArray || id >= val.AsArray.Count)
                return false;
            return val.AsArray[id].AsInt == 1 ? true : false;
        }

        /// <summary>
        /// 首冲礼包
        /// </summary>
        /// <returns></returns>
        public static bool CanGetChargeReward()
        {
            // A first-charge reward is claimable once any charge score exists and the "fc_bonus"
            // flag is still 0. GetChargeRewardStatus checks the flag alone.
            int curFc = ME.user.dbase.Query("charge_vip/sum_score", 0);
            int status = ME.user.dbase.Query("charge_vip/fc_bonus", 0);
            if (curFc > 0 && status == 0)
                return true;
            return false;
        }

        public static int WantedRewardNum()
        {
            // Only the number of entries in the formula result matters. Wanted ids run from 1 to
            // that count, matching the 1-based bits of GetWantedFinished and GetWantedBonus.
            LPCValue dailyWantedRewards = ScriptM.Formula<LPCValue>("CALC_WANTED_ACTIVITY_REWARD");
            if (dailyWantedRewards == null || !dailyWantedRewards.IsArray)
                return 0;
            int result = 0;
            for (int i = 1; i <= dailyWantedRewards.AsArray.Count; i++)
            {
                if (GetWantedFinished(i) && !GetWantedBonus(i))
                    result++;
            }

            return result;
        }

        public static int HolidayRewardNum()
        {
            // Tier ids here are zero-based (0 to Count - 1), unlike WantedRewardNum. A formula
            // array longer than seven entries would reach GetHolidayFinished with an id above 6.
            LPCValue vipFeedbackRewards = ScriptM.Formula<LPCValue>("CALC_FEEDBACK_ACTIVITY_REWARD");
            if (vipFeedbackRewards == null || !vipFeedbackRewards.IsArray || Communicate.ServerTime > vipFeedbackFinishTime)
                return 0;
            int result = 0;
            for (int i = 0; i < vipFeedbackRewards.AsArray.Count; i++)
            {
                if (GetHolidayFinished(i) && !GetHolidayFBBonus(i))
                    result++;
            }

            return result;
        }

        public static bool CanGetNewCharReward()
        {
            // Claimable when "new_char_bonus" is non-zero and GameUtil.IsGetReward returns false
            // for the stored fetch time with argument 5.
            int bonusTime = ME.user.Query<int>("fetch_new_char_bonus_time");
            if (ME.user.Query<int>("new_char_bonus") != 0 && !GameUtil.IsGetReward(bonusTime, 5))
            {
                return true;
            }
            return false;
        }

        public static bool GetNewCharRewardStatus()
        {
            return ME.user.Query<int>("new_char_bonus") > 0 ? true : false;
        }

        public static int GetNewCharRewardStep()
        {
            // Returns 6 when no new-character bonus is active. Otherwise it returns the stored
            // "new_char_bonus_step".
            if (ME.user.Query<int>("new_char_bonus") <= 0)
                return 6;
            return ME.user.Query<int>("new_char_bonus_step");
        }

        public static bool GetChargeRewardStatus()
        {
            // True while the first-charge flag is 0, even if the player has never charged. Use
            // CanGetChargeReward when a charge is also required.
            return ME.user.dbase.Query("charge_vip/fc_bonus", 0) == 0 ? true : false;
        }

        public static int ShowDailySignHint()
        {
            // The count includes the day's sign-in, available while fewer than 30 days are signed
            // and IsGetReward is false. It also includes each reward step at or below the days
            // signed and above the last claimed step. With signIn 7, signBonus 3 and steps 3, 7,
            // 15, only step 7 adds 1. The formula must return an array, because vals is used
            // without a null check.
            int signIn = ME.user.QueryAttrib("sign_in");
            int signBonus = ME.user.QueryAttrib("sign_in_bonus");
            int curStep = 0;
            int claimable = 0;
            LPCValue vals = ScriptM.Formula<LPCValue>("CALC_SIGN_IN_REWARD");
            if (signIn < 30 && !GameUtil.IsGetReward(ME.user.QueryAttrib("sign_in_time"), 5))
                claimable++;
            for (int i = 0; i < vals.AsArray.Count; i++)
            {
                curStep = vals.AsArray[i].AsMapping["step"].AsInt;
                if (curStep <= signIn && curStep > signBonus)
                    claimable++;
            }
            return claimable;
        }

        /// <summary>
        /// 计算回馈补偿金额
        /// </summary>
        /// <returns></returns>
        public static int CalCompensationcAmount(LPCValue info)
        {
            // Adds level_cfc x level, vip_cfc x VIP rank and basic_amount. Absent or non-integer
            // keys add 0. For example, 2 x 40 + 10 x 3 + 100 = 210. info must be a mapping.
            int levelCom = 0;
            int vipCom = 0;
            int basicCom = 0;
            if (info.AsMapping["level_cfc"] != null && info.AsMapping["level_cfc"].IsInt)
                levelCom = info.AsMapping["level_cfc"].AsInt * ME.user.QueryAttrib("level");
            if (info.AsMapping["vip_cfc"] != null && info.AsMapping["vip_cfc"].IsInt)
                vipCom = info.AsMapping["vip_cfc"].AsInt * VipM.GetUserVipRankLevel();
            if (info.AsMapping["basic_amount"] != null && info.AsMapping["basic_amount"].IsInt)
                basicCom = info.AsMapping["basic_amount"].AsInt;
            return levelCom + vipCom + basicCom;
        }

        public static int GetCompensationReward()
        {
            // Returns 0 both when there is no data and when the "gem_value" key is absent.
            if (compensationReward == null || !compensationReward.AsMapping.ContainsKey("gem_value"))
                return 0;
            return compensationReward.AsMapping["gem_value"].AsInt;
        }

        public static int GetSysCompensationReward()
        {
            // Returns a 1/0 flag rather than an amount: 1 only when "compensate_info" is a
            // non-empty mapping.
            if (sysCompensationReward == null || !sysCompensationReward.IsMapping ||
                sysCompensationReward.AsMapping["compensate_info"] == null || !sysCompensationReward.AsMapping["compensate_info"].IsMapping || sysCompensationReward.AsMapping["compensate_info"].AsMapping.Count == 0)
                return 0;

            return 1;
        }

        public static string GetCompensationDesc()
        {
            if (compensationReward == null || !compensationReward.AsMapping.ContainsKey("desc"))
                return string.Empty;
            return compensationReward.AsMapping["desc"].AsString;
        }

        public static string GetSysCompensationDesc()
        {
            // The top-level "desc" is preferred, and "compensate_info"/"desc" is used only when
            // the first is missing or empty. The chosen text gets the "[df624d]" prefix. The
            // result is empty when neither gives text.
            string content = string.Empty;
            if (sysCompensationReward != null)
            {
                if (sysCompensationReward.AsMapping.ContainsKey("desc") && !string.IsNullOrEmpty(sysCompensationReward.AsMapping["desc"].AsString))
                    content = "[df624d]" + sysCompensationReward.AsMapping["desc"].AsString;
                else if (sysCompensationReward.AsMapping["compensate_info"] != null && sysCompensationReward.AsMapping["compensate_info"].AsMapping.ContainsKey("desc") && !string.IsNullOrEmpty(sysCompensationReward.AsMapping["compensate_info"].AsMapping["desc"].AsString))
                    content = "[df624d]" + sysCompensationReward.AsMapping["compensate_info"].AsMapping["desc"].AsString;
            }
            return content;
        }

        public static string GetBlacksmithIcon(bool isEnchant, int enchaseID)
        {
            // isEnchant picks the enchant table, otherwise the enchase table, and the row is
            // looked up by "id". Returns null when no row matches.
            IRow dReward = null;
            if (isEnchant)
                dReward = GameConfig_blacksmith_enchant.instance.FindByKey("id", enchaseID);
            else
                dReward = GameConfig_blacksmith_enchase.instance.FindByKey("id", enchaseID);
            if (dReward != null)
                return dReward.Query<string>("icon");
            return null;
        }

        public static string GetBlacksmithName(bool isEnchant, int enchaseID)
        {
            // Uses the same table choice as GetBlacksmithIcon but reads "name". Returns null when
            // no row matches.
            IRow dReward = null;
            if (isEnchant)
                dReward = GameConfig_blacksmith_enchant.instance.FindByKey("id", enchaseID);
            else
                dReward = GameConfig_blacksmith_enchase.instance.FindByKey("id", enchaseID);
            if (dReward != null)
                return dReward.Query<string>("name");
            return null;
        }

        public static int GetBlacksmithColor(bool isEnchant, int enchaseID)
        {
            // Uses the same table choice but reads "color". Returns 0 when no row matches.
            IRow dReward = null;
            if (isEnchant)
                dReward = GameConfig_blacksmith_enchant.instance.FindByKey("id", enchaseID);
            else
                dReward = GameConfig_blacksmith_enchase.instance.FindByKey("id", enchaseID);
            if (dReward != null)
                return dReward.Query<int>("color");
            return 0;
        }


        /// <summary>
        /// Returns 0 when there is no data. Otherwise "end_time" must be present.
        /// </summary>
        public static int GetMidAutumnEndTime()
        {
            if (midAutumnData == null)
            {
                return 0;
            }
            return midAutumnData.AsMapping["end_time"].AsInt;

        }
        /// <summary>
        /// Returns -1 when there is no data. The status is nested as a "status" mapping inside the
        /// data that holds another "status" key.
        /// </summary>
        public static int GetMidAutumnStatus()
        {
            if (midAutumnData == null)
            {
                return -1;
            }
            return midAutumnData.AsMapping["status"].AsMapping["status"].AsInt;

        }

        public static int GetValentineEndTime()
        {
            if (valentineData == null)
            {
                return 0;
            }
            return valentineData.AsMapping["end_time"].AsInt;

        }
        /// <summary>
        /// Each level of "extra_info"/"status" is checked before it is read, so any missing level
        /// gives -1 instead of a failed lookup.
        /// </summary>
        public static int GetValentineStatus()
        {
            if (valentineData == null || valentineData.AsMapping["extra_info"] == null || valentineData.AsMapping["extra_info"].AsMapping["status"] == null)
            {
                return -1;
            }
            return valentineData.AsMapping["extra_info"].AsMapping["status"].AsInt;
        }

        /// <summary>
        /// 获取是否完成水晶赠礼【id对应第几档】
        /// </summary>
        /// <returns></returns>
        public static bool GetCrystalGiftFinished(int id, int gemNum)
        {
            // id is not used: a tier counts as finished once "crystal_gift_gem" is at or above
            // that tier's gemNum threshold.
            int curGem = ME.user.Query<int>("crystal_gift_gem");
            return curGem >= gemNum;
        }

        /// <summary>
        /// 获取是否领取水晶赠礼
        /// </summary>
        /// <returns></returns>
        public static int GetCrystalGiftBonus(int id)
        {
            // Each tier has a 5-bit field, 0 to 31, at bits (id - 1) x 5 and up. Multiplication
            // binds tighter than >>, so the shift is the whole product. With bonus 34 (binary
            // 100010), tier 1 gives 34 & 31 = 2 and tier 2 gives (34 >> 5) & 31 = 1.
            int bouns = ME.user.Query<int>("crystal_gift_bonus");
            return (bouns >> (id - 1) * 5) & 0x1F;
        }

        /// <summary>
        /// 获取是否全部领取水晶赠礼
        /// </summary>
        /// <returns></returns>
        public static bool GetCrystalGiftAllBonus()
        {
            // Returns true when the formula gives no array. Otherwise it returns false at the
            // first tier that is unreached or whose 5-bit field is non-zero. So true means every
            // tier is reached and every field is 0.
            LPCValue crystalGiftRewards = ScriptM.Formula<LPCValue>("CALC_CRYSTAL_GIFT_ACTIVITY_REWARD");
            if (crystalGiftRewards == null || !crystalGiftRewards.IsArray)
                return true;

            for (int i = 1; i <= crystalGiftRewards.AsArray.Count; ++i)
            {
                if (!GetCrystalGiftFinished(i, crystalGiftRewards.AsArray[i - 1].AsMapping["gemNum"].AsInt) || GetCrystalGiftBonus(i) > 0)
                    return false;
            }

            return true;
        }

        public static int GetCrystalGiftNum()
        {
            // Adds the 5-bit field of every tier from 1 to the formula's entry count. The total is
            // a sum of stored values, not a count of tiers.
            LPCValue crystalGiftRewards = ScriptM.Formula<LPCValue>("CALC_CRYSTAL_GIFT_ACTIVITY_REWARD");
            if (crystalGiftRewards == null || !crystalGiftRewards.IsArray)
                return 0;

            int result = 0;
            for (int i = 1; i <= crystalGiftRewards.AsArray.Count; ++i)
            {
                result += GetCrystalGiftBonus(i);
            }

            return result;
        }

        public static int GetDailyChargeBonus()
        {
            // Picks the highest daily-charge threshold reached (300, 200 or 10) as tier 3, 2 or 1
            // and asks BonusStatus about it. Below 10 it returns 0.
            int dailyCharge = ME.user.QueryAttrib("daily_charge");
            if (dailyCharge >= 300)
            {
                return BonusStatus(3);
            }
            else if (dailyCharge >= 200)
            {
                return BonusStatus(2);
            }
            else if (dailyCharge >= 10)
            {
                return BonusStatus(1);
            }
            else return 0;
        }

        /// <summary>
        /// Compares how many daily-charge bonuses are stored with the tier index. When the counts
        /// are equal, it returns 2 for tier 3 and 0 for the others. When they differ, or the array
        /// is missing, it returns 1. For example, tier 2 with one stored bonus gives 1, and with
        /// two stored bonuses gives 0.
        /// </summary>
        static int BonusStatus(int index)
        {
            LPCValue dailyChargeBonus = ME.user.Query("daily_charge_bonus");
            if (dailyChargeBonus != null && dailyChargeBonus.IsArray && dailyChargeBonus.AsArray.Count == index)
            {
                if (index == 3)
                {
                    return 2;
                }
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Counts the reached tiers not yet stored, taking stored bonuses as the lowest tiers
        /// first. With two stored, only the 300 tier can remain. With one stored, 200 and 300 can
        /// remain. With none (or any count other than 1, 2 or 3), every reached tier counts. For
        /// example, 250 charged with one stored gives 1. A missing array or exactly three stored
        /// gives 0.
        /// </summary>
        public static int GetDailyChargeBonusNum()
        {
            int dailyCharge = ME.user.QueryAttrib("daily_charge");
            LPCValue dailyChargeBonus = ME.user.Query("daily_charge_bonus");
            int ret = 0;
            if (dailyChargeBonus != null && dailyChargeBonus.IsArray)
            {
                LPCArray bonusList = dailyChargeBonus.AsArray;
                if (bonusList.Count == 2)
                {
                    if (dailyCharge - 300 >= 0)
                    {
                        ret = 1;
                    }
                }
                else if (bonusList.Count == 1)
                {
                    if (dailyCharge - 300 >= 0)
                    {
                        ret = 2;
                    }
                    else if (dailyCharge - 200 >= 0)
                    {
                        ret = 1;
                    }
                }
                else if (bonusList.Count != 3)
                {
                    if (dailyCharge >= 300)
                    {
                        ret = 3;
                    }
                    else if (dailyCharge >= 200)
                    {
                        ret = 2;
                    }
                    else if (dailyCharge >= 10)
                    {
                        ret = 1;
                    }
                }

            }
            return ret;
        }

        public static int GetRebateActivityStartTime()
        {
            return RebateActivityStartTime;
        }

        public static int GetRebateActivityEndTime()
        {
            return RebateActivityEndTime;
        }

        /// <summary>
        /// Claimable only from the end time on, and only while "takeout" is absent or 0. Empty,
        /// missing or non-mapping data gives false.
        /// </summary>
        public static bool GetRebateActivityCanBonus()
        {
            if (rebateData == null || !rebateData.IsMapping || rebateData.AsMapping.Count == 0)
                return false;
            if (Communicate.ServerTime >= GetRebateActivityEndTime())
                return (!rebateData.AsMapping.ContainsKey("takeout") || rebateData.AsMapping["takeout"].AsInt == 0) ? true : false;
            else
                return false;
        }
        /// <summary>
        /// A null rebateData counts as already taken (true). Otherwise true needs a non-zero
        /// "takeout".
        /// </summary>
        public static bool GetRebateActivityBonus()
        {
            if (rebateData == null)
                return true;
            return rebateData.AsMapping.ContainsKey("takeout") && rebateData.AsMapping["takeout"].AsInt != 0 ? true : false;
        }

        public static void SetRechargeReward(LPCValue msg)
        {
            // Stores the mapping that GetRechargeRewardTimes and GetRechargeRewardType read.
            rechargeReward = msg;
        }

        public static int GetRechargeRewardTimes()
        {
            // Returns 0 when no end time is set or RechargeReward.isInTime is false. Otherwise it
            // returns 3 minus the number of "resist_record" entries, so one record leaves 2. More
            // than three records would give a negative result.
            if (rechargeRewardEndTime == 0 || !RechargeReward.isInTime)
                return 0;
            return (rechargeReward == null || rechargeReward.AsMapping["resist_record"] == null) ? 3 : (3 - rechargeReward.AsMapping["resist_record"].AsArray.Count);
        }

        public static LPCValue GetRechargeReward()
        {
            // Returns null for any non-mapping value, so callers only need a null check before
            // using AsMapping.
            return (rechargeReward == null || !rechargeReward.IsMapping) ? null : rechargeReward;
        }

        public static int GetRechargeRewardType()
        {
            // Returns -1 when there is no reward mapping or it has no "type" key.
            if (GetRechargeReward() == null || !GetRechargeReward().AsMapping.ContainsKey("type"))
                return -1;
            return GetRechargeReward().AsMapping["type"].AsInt;
        }

        public static bool GetRechargeRewardCanBonus()
        {
            return ME.user.QueryAttrib("gem_return_num") > 0 ? true : false;
        }

        public static bool IsGetAbyssFirstKillBonus(int step)
        {
            // "abyss_firstkill_bonus" lists the steps already claimed. This is a linear search for
            // the step, and a missing or non-array value means nothing is claimed.
            LPCValue bonusData = ME.user.Query("abyss_firstkill_bonus");
            if (bonusData == null || !bonusData.IsArray)
                return false;
            foreach (LPCValue v in bonusData.AsArray.Values)
            {
                if (v.AsInt == step)
                    return true;
            }

            return false;
        }

        public static bool CanGetAbyssFirstKillBonus(int step)
        {
            // Claimable when the recorded first kill of this step belongs to this player: element
            // 0 is the step and element 1 equals ME.GetRid(). Steps of 0 or below and entries with
            // fewer than two elements are rejected.
            LPCValue val = GetAbyssFirstKillInfoByStep(step);
            if (step <= 0 || val == null || !val.IsArray || val.AsArray.Count < 2)
                return false;
            if (val.AsArray[0].AsInt == step && val.AsArray[1].AsString == ME.GetRid())
                return true;
            return false;
        }

        public static LPCValue GetAbyssFirstKillInfoByStep(int step)
        {
            // Returns the first entry whose element 0 equals step. Non-array entries are skipped.
            if (abyssFirstKillInfo == null || !abyssFirstKillInfo.IsArray)
                return null;
            
            foreach (LPCValue v in abyssFirstKillInfo.AsArray.Values)
            {
                if (v != null && v.IsArray && v.AsArray[0].AsInt == step)
                {
                    return v;
                }
            }
            return null;
        }

        public static int GetMyAbyssBonusNum()
        {
            // Counts first kills held by this player whose step is not yet in the claimed list.
            // Malformed entries with fewer than two elements are skipped.
            if (abyssFirstKillInfo == null || !abyssFirstKillInfo.IsArray)
                return 0;
            int result = 0;
            foreach (LPCValue v in abyssFirstKillInfo.AsArray.Values)
            {
                if (v == null || !v.IsArray || v.AsArray.Count < 2)
                    continue;
                int curStep = v.AsArray[0].AsInt;
                if (v.AsArray[1].AsString == ME.GetRid() && !IsGetAbyssFirstKillBonus(curStep))
                    result++;
            }
            return result;
        }

        public static int GetGemInvestStep()
        {
            // Returns the number of keys in "gem_investment", where GetInvestByStep looks for
            // "cu", "ag" and "au". The count does not say which tiers are present.
            LPCValue gem_investment = ME.user.Query("gem_investment");
            if (gem_investment == null || !gem_investment.IsMapping || gem_investment.AsMapping.Count < 1)
                return 0;
            return gem_investment.AsMapping.Count;
        }

        public static int GetTime(int step, int get)
        {
            // Each timestamp is shifted back 18000 seconds (five hours) and divided by 86400, so
            // day boundaries fall 18000 seconds past each multiple of 86400. The result is
            // later-day minus earlier-day: GetTime(100000, 200000) = 2 - 0 = 2. Integer division
            // truncates toward zero, so values under 18000 also land on day 0.
            get = (get - 18000) / 86400;
            step = (step - 18000) / 86400;
            return get - step;
        }

        public static int GetGemTime(int step)
        {
            // The readers below treat an investment array as: [0] non-zero once invested, [1]
            // start time (0 gives 30 days), [2] rebate kind fetched, [3] rebate flag, [4]
            // final-rebate flag, [5] gem recover time and [6] rep recover time. Returns 0 when not
            // invested or when 29 or more days have already passed from the start.
            LPCValue inv = GetInvestByStep(step);
            if (inv == null || !inv.IsArray || inv.AsArray.Count < 2 || inv.AsArray[0].AsInt == 0 || GetGemFromStart(step) >= 29)
                return 0;
            if (inv.AsArray[1].AsInt == 0)
                return 30;
            int get = 0;
            if (inv.AsArray.Count > 5)
                get = inv.AsArray[5].AsInt;
            // Days from element 5 to now, capped so that this plus GetGemFromStart does not exceed
            // 29. For example, 25 days from the start plus 6 days since recovery gives 31 > 29, so
            // the result is 4. A missing element 5 counts as time 0, and the result then falls to
            // the cap.
            return GetTime(get, Communicate.ServerTime) + GetGemFromStart(step) > 29 ? 29 - GetGemFromStart(step) : GetTime(get, Communicate.ServerTime);
        }

        public static int GetRepTime(int step)
        {
            // Does the same as GetGemTime but uses element 6 and GetRepFromStart.
            LPCValue inv = GetInvestByStep(step);
            if (inv == null || !inv.IsArray || inv.AsArray.Count < 2 || inv.AsArray[0].AsInt == 0 || GetRepFromStart(step) >= 29)
                return 0;
            if (inv.AsArray[1].AsInt == 0)
                return 30;
            int get = 0;
            if (inv.AsArray.Count > 6)
                get = inv.AsArray[6].AsInt;
            return GetTime(get, Communicate.ServerTime) + GetRepFromStart(step) > 29 ? 29 - GetRepFromStart(step) : GetTime(get, Communicate.ServerTime);
        }

        public static bool IsInvestFinished()
        {
            // Tiers 0, 1 and 2 must all be finished. Any tier missing from the data makes this
            // false.
            for (int i = 0; i < 3; i++)
            {
                if (!IsInvestFinished(i))
                    return false;
            }
            return true;
        }

        public static bool IsInvestFinished(int step)
        {
            LPCValue inv = GetInvestByStep(step);
            // A tier is finished once both rebate flags (elements 3 and 4) are 1. Element 2 must
            // also be 3, meaning both kinds were fetched, or the start time must be 0. The array
            // needs at least five elements.
            if (inv == null || !inv.IsArray || inv.AsArray.Count < 5 || inv.AsArray[0].AsInt == 0)
                return false;
            return ((inv.AsArray[2].AsInt == 3 || inv.AsArray[1].AsInt == 0) && inv.AsArray[3].AsInt == 1 && inv.AsArray[4].AsInt == 1) == true ? true : false;
        }

        public static bool IsGetInvestRebate(int index)
        {
            // Checks the same rebate kind on all three tiers. One tier lacking it makes the result
            // false.
            for (int i = 0; i < 3; i++)
            {
                if (!IsGetInvestRebate(index, i))
                    return false;
            }
            return true;
        }

        public static bool IsGetInvestRebate(int index, int step)
        {
            LPCValue inv = GetInvestByStep(step);
            // Element 2 equal to 3 counts as having both kinds, so it matches any index. Otherwise
            // element 2 must equal the requested index. Element 0 must be a non-zero integer.
            if (inv == null || !inv.IsArray || inv.AsArray.Count < 3 || !inv.AsArray[0].IsInt || inv.AsArray[0].AsInt == 0)
                return false;
            if (inv.AsArray[2].AsInt == 3)
                return true;
            return inv.AsArray[2].AsInt == index;
        }

        public static bool IsGetRabate()
        {
            // True only when element 3 is 1 on each of the three tiers.
            for (int i = 0; i < 3; i++)
            {
                if (!IsGetRabate(i))
                    return false;
            }
            return true;
        }

        public static bool IsGetRabate(int step)
        {
            // Reads element 3 as a 1/0 flag. Uninvested tiers and arrays shorter than four
            // elements count as not fetched.
            LPCValue inv = GetInvestByStep(step);
            if (inv == null || !inv.IsArray || inv.AsArray.Count < 4 || inv.AsArray[0].AsInt == 0)
                return false;
            return inv.AsArray[3].AsInt == 1;
        }

        public static bool IsGetFinalRebat()
        {
            // True only when element 4 is 1 on each of the three tiers.
            for (int i = 0; i < 3; i++)
            {
                if (!IsGetFinalRebat(i))
                    return false;
            }
            return true;
        }

        public static bool IsGetFinalRebat(int step)
        {
            // Reads element 4 as a 1/0 flag. The array needs at least five elements.
            LPCValue inv = GetInvestByStep(step);
            if (inv == null || !inv.IsArray || inv.AsArray.Count < 5 || inv.AsArray[0].AsInt == 0)
                return false;
            return inv.AsArray[4].AsInt == 1;
        }

        static LPCValue GetInvestByStep(int step)
        {
            LPCValue gem_investment = ME.user.Query("gem_investment");
            // Step 0 maps to "cu", 1 to "ag" and 2 to "au". Any other step, a missing key or a
            // non-array value yields this fresh empty array, never null. The callers' Count checks
            // are what turn that case into "not invested".
            LPCValue inv = LPCValueFactory.CreateArray();
           
            if (gem_investment != null && gem_investment.IsMapping && gem_investment.AsMapping.Count > 0)
            {
                
                if (step == 0 && gem_investment.AsMapping.ContainsKey("cu") && gem_investment.AsMapping["cu"].IsArray)
                {
                    inv = gem_investment.AsMapping["cu"];
                }
                else if (step == 1 && gem_investment.AsMapping.ContainsKey("ag") && gem_investment.AsMapping["ag"].IsArray)
                {
                    inv = gem_investment.AsMapping["ag"];
                }
                else if (step == 2 && gem_investment.AsMapping.ContainsKey("au") && gem_investment.AsMapping["au"].IsArray)
                {
                    inv = gem_investment.AsMapping["au"];
                }
            }
            return inv;
        }

        public static int GetGemFromStart(int step)
        {
            // Returns whole reset-aligned days from the start time (element 1) to the gem recover
            // time (element 5). An uninvested tier gives 0, and a start of 0 gives 30. A missing
            // element 5 counts as time 0.
            LPCValue inv = GetInvestByStep(step);
            if (inv == null || !inv.IsArray || inv.AsArray.Count < 2 || inv.AsArray[0].AsInt == 0)
                return 0;
            if (inv.AsArray[1].AsInt == 0)
                return 30;
            int start = inv.AsArray[1].AsInt;
            int recover = 0;
            if (inv.AsArray.Count > 5)
                recover = inv.AsArray[5].AsInt;
            return GetTime(start, recover);
        }

        public static int GetRepFromStart(int step)
        {
            // Does the same as GetGemFromStart but measures to the rep recover time in element 6.
            LPCValue inv = GetInvestByStep(step);
            if (inv == null || !inv.IsArray || inv.AsArray.Count < 2 || inv.AsArray[0].AsInt == 0)
                return 0;
            if (inv.AsArray[1].AsInt == 0)
                return 30;
            int start = inv.AsArray[1].AsInt;
            int recover = 0;
            if (inv.AsArray.Count > 6)
                recover = inv.AsArray[6].AsInt;
            return GetTime(start, recover);
        }

        public static int GetGemInvestDays(int index, int step)
        {
            // Days are counted from the 05:00 reset on or before the start. For example, a start
            // at 03:00 on day D is anchored at 05:00 on D - 1, and at 06:00 on D + 2 that makes 3
            // days. With index > 0 and element 2 equal to 3 or to index, the result is 4.
            LPCValue inv = GetInvestByStep(step);
            if (inv == null || !inv.IsArray || inv.AsArray.Count < 2 || inv.AsArray[0].AsInt == 0)
                return 0;
            if (inv.AsArray[1].AsInt == 0)
                return 30;
            int start = inv.AsArray[1].AsInt;
            System.DateTime dt = GameUtil.GetServerTime(start);
            bool beforeReset = dt.Hour < 5;
            // Rebuilds the start time at 05:00 of the same calendar day. The check made before
            // this step moves it back one day when the start came before 05:00.
            dt = new System.DateTime(dt.Year, dt.Month, dt.Day, 5, 0, 0);
            if (beforeReset)
                dt = dt.AddDays(-1);
            System.DateTime now = GameUtil.GetServerTime(Communicate.ServerTime);
            System.TimeSpan recoverTime = now - dt;
            if (index > 0)
            {
                // Element 2 is read only when present. An array with only two elements
                // does not satisfy this condition.
                if (inv.AsArray.Count > 2 && (inv.AsArray[2].AsInt == 3 || inv.AsArray[2].AsInt == index))
                    return recoverTime.Days + 1;
            }
            return recoverTime.Days;
        }

        public static bool IsCurStepInvested(int step)
        {
            // True when the investment mapping has more than step keys. This reads a key count
            // only, so it assumes tiers are bought in order.
            return GetGemInvestStep() >= step + 1;
        }


        public static bool GetMediaCardBonus()
        {
            // Returns true when any billing row of the L.ActivityM_1 group has its "flag" bit set
            // in "billing_bonus". For example, flag 2 tests bit value 4. No matching rows gives
            // false.
            int bonus = ME.user.QueryAttrib("billing_bonus");
            IRow[] billings = GameConfig_billing.instance.FindAllByKey("group", L.ActivityM_1);
            if (billings == null)
                return false;
            foreach (IRow bill in billings)
            {
                int flag = bill.Query<int>("flag");
                if ((bonus & (1 << flag)) > 0)
                    return true;
            }
            return false;
        }

        public static LPCValue GetHumanInvadeDataByStep(int step)
        {
            // Returns the first array entry whose element 0 equals step. Missing or non-array data
            // gives null.
            if (humanInvadeData == null || !humanInvadeData.IsArray)
                return null;
            foreach (LPCValue v in humanInvadeData.AsArray.Values)
            {
                if (v != null && v.IsArray && v.AsArray[0].AsInt == step)
                    return v;
            }

            return null;
        }

        public static int GetHumanInvadeRemindTimes()
        {
            // Follows the same rule as GetRechargeRewardTimes: 0 outside the activity, otherwise 3
            // minus the "resist_record" count, or 3 when there is no record.
            if (humanInvadeEndTime == 0 || !HumanInvade.isInTime)
                return 0;
            return (humanInvadeData == null || humanInvadeData.AsMapping["resist_record"] == null) ? 3 : (3 - humanInvadeData.AsMapping["resist_record"].AsArray.Count);
        }


        //是否已经抵抗对应副本
        public static bool IsTodayBeSkill(int stepId)
        {
			// True when stepId appears in "resist_record". A missing record or an empty array
			// gives false.
			if (humanInvadeData != null && humanInvadeData.AsMapping["resist_record"] != null)
			{
				LPCArray la = humanInvadeData.AsMapping["resist_record"].AsArray;
				if (la.Count > 0)
				{
					for (int i = 0; i < la.Count; i++)
					{
						int a = la[i].AsInt;
						if (a == stepId)
						{
							return true;
						}
					}
				}
			}
			return false;
        }
		
		/// <summary>
		/// 是否已经参加入侵活动
		/// </summary>
		/// <returns></returns>
		public static bool IsTodayJoin()
		{
			// Only the presence of a "resist_record" key is checked, so even an empty record
			// counts as having joined.
			if(humanInvadeData != null && humanInvadeData.AsMapping["resist_record"] != null)
			{
				return true;
			}
			return false;
		}


        /// <summary>
        /// Inserts or overwrites, so each name keeps only its latest time.
        /// </summary>
        public static void UpdateCountTime(string name, int time)
        {
            if (ActivityCountTime.ContainsKey(name))
                ActivityCountTime[name] = time;
            else
                ActivityCountTime.Add(name, time);
        }

        /// <summary>
        /// Returns 0 for names never recorded, which looks the same as a recorded 0.
        /// </summary>
        public static int GetCountTime(string name)
        {
            if (ActivityCountTime.ContainsKey(name))
                return ActivityCountTime[name];
            return 0;
        }

        /// <summary>
        /// Only the next streak number, histTimes + 1, can be enabled, and only after a reset has
        /// passed since the last sign. Before today's 05:00 the last sign must be earlier than
        /// yesterday's 05:00; after it, earlier than today's. For example, times 3 signed yesterday
        /// at 10:00, checked today at 06:00, enables day 4. A missing "time" key gives false.
        /// </summary>
        public static bool EnableMorrowReward(int curTimes)
        {
            LPCValue val = ME.user.Query("login_bonus");
            if (val == null || !val.IsMapping || val.AsMapping["times"] == null)
                return false;
            int histTimes = val.AsMapping["times"].AsInt;
            if (val.AsMapping["time"] != null)
            {
                int lastSign = val.AsMapping["time"].AsInt;
                if ((Communicate.ServerTime < GameUtil.GetTodayTime(5) && lastSign < GameUtil.GetYestodayTime(5)) ||
                    (Communicate.ServerTime >= GameUtil.GetTodayTime(5) && lastSign < GameUtil.GetTodayTime(5)))
                {
                    if (curTimes == histTimes + 1)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Streak numbers up to the stored "times" count as received.
        /// </summary>
        public static bool IsGetMorrowReward(int curTimes)
        {
            LPCValue val = ME.user.Query("login_bonus");
            if (val != null && val.IsMapping && val.AsMapping["times"] != null)
            {
                int histTimes = val.AsMapping["times"].AsInt;
                if (curTimes <= histTimes)
                    return true;
            }
            return false;
        }

        public static int MorrowFinishTimes()
        {
            // Returns 0 when "login_bonus" or its "times" key is missing.
            LPCValue val = ME.user.Query("login_bonus");
            if (val != null && val.IsMapping && val.AsMapping["times"] != null)
            {
                return val.AsMapping["times"].AsInt;
            }
            return 0;
        }

        public static bool HaveMorrowReward()
        {
            // Tries streak numbers 1 to 7. Only histTimes + 1 can pass EnableMorrowReward, so this
            // is false once the streak reaches 7.
            for (int i = 0; i < MorrowRewardMaxTimes; i++)
            {
                if (EnableMorrowReward(i + 1))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsMorrowRewardFinish()
        {
            // Needs exactly MorrowRewardMaxTimes. A stored count above 7 does not count as
            // finished.
            return MorrowFinishTimes() == MorrowRewardMaxTimes;
        }

        public static int GetCreditActivityStartTime(string activityName)
        {
            // Returns 0 when the name is unknown or its "start_time" is missing or not an integer.
            // The entry for a known name must be a mapping.
            if (creditRewardInfo != null && creditRewardInfo.IsMapping && creditRewardInfo.AsMapping.ContainsKey(activityName) &&
                creditRewardInfo.AsMapping[activityName].AsMapping.ContainsKey("start_time") && creditRewardInfo.AsMapping[activityName].AsMapping["start_time"].IsInt)
                return creditRewardInfo.AsMapping[activityName].AsMapping["start_time"].AsInt;
            return 0;
        }

        public static int GetCreditActivityEndTime(string activityName)
        {
            // Returns 0 under the same conditions for "end_time". IsCreditActivityEnable reads 0
            // as "no end".
            if (creditRewardInfo != null && creditRewardInfo.IsMapping && creditRewardInfo.AsMapping.ContainsKey(activityName) && creditRewardInfo.AsMapping[activityName].AsMapping.ContainsKey("end_time") && creditRewardInfo.AsMapping[activityName].AsMapping["end_time"].IsInt)
                return creditRewardInfo.AsMapping[activityName].AsMapping["end_time"].AsInt;
            return 0;
        }

        public static bool IsCreditActivityEnable(string activityName)
        {
            if (creditRewardInfo != null && creditRewardInfo.IsMapping)
            {
                // True inside the open interval (start, end), or whenever the end is 0 or below. A
                // name absent from a mapping creditRewardInfo therefore yields end 0 and counts as
                // enabled.
                if ((GetCreditActivityStartTime(activityName) < Communicate.ServerTime && GetCreditActivityEndTime(activityName) > Communicate.ServerTime)
                    || GetCreditActivityEndTime(activityName) <= 0)
                    return true;
            }
            return false;
        }

        public static bool IsCreditActivityEnable()
        {
            if (creditRewardInfo != null && creditRewardInfo.IsMapping)
            {
                // Stops at the first enabled activity name. Null or non-mapping info gives false.
                foreach (string name in creditRewardInfo.AsMapping.Keys)
                {
                    if (IsCreditActivityEnable(name))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 活动排行榜//是否有礼包可以领取
        /// </summary>
        public static bool CheckPacketReward(LPCValue data)
        {
            // data must be a mapping. A missing "cnt" or a count of 0 or below means no pack is
            // claimable.
            if (data.AsMapping.ContainsKey("cnt") && data.AsMapping["cnt"].AsInt > 0)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// 当前可领取礼包数量
        /// </summary>
        /// <returns></returns>
        public static int GetCreditRewardCount()
        {
            // Adds the counts stored under integer keys 1 to 6 of "user_shop_point_bonus" and
            // ignores any other key. For example, {1: 2, 3: 1} gives 3.
            LPCValue val = ME.user.Query("user_shop_point_bonus");
            if (val != null && val.IsMapping)
            {
                int result = 0;
                if (val.AsMapping.ContainsKey(1))
                    result += val.AsMapping[1].AsInt;
                if (val.AsMapping.ContainsKey(2))
                    result += val.AsMapping[2].AsInt;
                if (val.AsMapping.ContainsKey(3))
                    result += val.AsMapping[3].AsInt;
                if (val.AsMapping.ContainsKey(4))
                    result += val.AsMapping[4].AsInt;
                if (val.AsMapping.ContainsKey(5))
                    result += val.AsMapping[5].AsInt;
                if (val.AsMapping.ContainsKey(6))
                    result += val.AsMapping[6].AsInt;
                return result;
            }
            return 0;
        }

        /// <summary>
        /// 是否进入本周信用点榜前3名
        /// </summary>
        public static bool IsTop3()
        {
            // Any rank from GetRank, 1 to 3, counts as top three, and 0 does not.
            if (GetRank() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 名次第几的排行（1：第1名，2:第2名，3:第3名）
        /// </summary>
        /// <returns></returns>
        public static int GetRank()
        {
            // Compares "user_rid" of the first three entries with this player's rid and returns
            // the 1-based position of the first match. Missing, short or non-mapping entries are
            // skipped, and no match gives 0.
            LPCValue rankData = creditRewardRank;
            if (rankData != null && rankData.IsArray)
            {
                if (creditRewardRank.AsArray.Count > 0 && creditRewardRank.AsArray[0] != null && creditRewardRank.AsArray[0].IsMapping)
                {
                    string rid = creditRewardRank.AsArray[0].AsMapping["user_rid"].AsString;
                    if (rid == ME.user.GetRid())
                        return 1;
                }
                if (creditRewardRank.AsArray.Count > 1 && creditRewardRank.AsArray[1] != null && creditRewardRank.AsArray[1].IsMapping)
                {
                    string rid = creditRewardRank.AsArray[1].AsMapping["user_rid"].AsString;
                    if (rid == ME.user.GetRid())
                        return 2;
                }
                if (creditRewardRank.AsArray.Count > 2 && creditRewardRank.AsArray[2] != null && creditRewardRank.AsArray[2].IsMapping)
                {
                    string rid = creditRewardRank.AsArray[2].AsMapping["user_rid"].AsString;
                    if (rid == ME.user.GetRid())
                        return 3;
                }
            }
            return 0;
        }

        /// <summary>
        /// 累计信用点
        /// </summary>
        /// <returns></returns>
        public static int GetCredit()
        {
            // Queries "user_shop_point" twice, once to test for null and once to read it.
            if (ME.user.Query("user_shop_point") != null)
                return ME.user.Query("user_shop_point").AsInt;
            return 0;
        }

        /// <summary>
        /// 钻石礼包是否已购买
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static bool CheckWeekRebateDone(int pid, int needDiamons)
        {
            // True when the week's total reaches needDiamons and the package state for pid is
            // still 0.
            if (GetWeekRebateDiamonds() >= needDiamons)
            {
                if (GetWeekRebatePackage(pid) <= 0)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// 享乐超值（获取本周拥有钻石数）
        /// </summary>
        /// <returns></returns>
        public static int GetWeekRebateDiamonds()
        {
            return ME.user.Query<int>("wr_total");
        }

        /// <summary>
        /// 享乐超值(获取礼包是否购买时）
        /// </summary>
        /// <param name="pid"></param>
        /// <returns>0 未购买 1可领取 2：已购买</returns>
        public static int GetWeekRebatePackage(int pid)
        {
            // Each pid has a 4-bit slot at (pid - 1) x 4, and only its low 3 bits are read. With
            // wr_bonus 33 (0x21), pid 1 gives 1 and pid 2 gives (33 >> 4) & 7 = 2.
            int bonus = ME.user.Query<int>("wr_bonus");
            return (bonus >> ((pid - 1) * 4)) & 0x7;
        }

        /// <summary>
        /// 豪气冲天，累计获得宝石变图标数量
        /// </summary>
        /// <returns></returns>
        public static int GetWeekRebateCount()
        {
            // Adds the state values of pids 1 to 6, so a package in state 2 adds 2 to the count.
            int count = 0;
            count += GetWeekRebatePackage(1);
            count += GetWeekRebatePackage(2);
            count += GetWeekRebatePackage(3);
            count += GetWeekRebatePackage(4);
            count += GetWeekRebatePackage(5);
            count += GetWeekRebatePackage(6);
            return count;
        }

        /// <summary>
        /// 消费排行榜，所有的资源的名称
        /// </summary>
        /// <returns></returns>
        public static LPCValue getCostNames()
        {
            // Fills the table on first use, replacing the mapping created at field initialization.
            // The same instance is returned each time, so changes made by a caller stay for later
            // calls. If it is ever emptied, the next call fills it again.
            if (costNames.AsMapping.Count == 0)
            {
                costNames = LPCValueFactory.CreateMapping();
                costNames.AsMapping.Add("gem", LPCValueFactory.Create(L.CALC_RANK_REWARD_COST_GEM));
                costNames.AsMapping.Add("money", LPCValueFactory.Create(L.CALC_RANK_REWARD_COST_MONEY));
                costNames.AsMapping.Add("lineage_point", LPCValueFactory.Create(L.CALC_RANK_REWARD_COST_LINEAGE));
                costNames.AsMapping.Add("faith", LPCValueFactory.Create(L.CALC_RANK_REWARD_COST_FAITH));
                costNames.AsMapping.Add("talent", LPCValueFactory.Create(L.CALC_RANK_REWARD_COST_TALENT));
                costNames.AsMapping.Add("skill_learn_point", LPCValueFactory.Create(L.CALC_RANK_REWARD_COST_LEARN));
                costNames.AsMapping.Add("devil_metal", LPCValueFactory.Create(L.CALC_RANK_REWARD_COST_EVIL));
                costNames.AsMapping.Add("totem_chip", LPCValueFactory.Create(L.CALC_RANK_REWARD_COST_TOTEM));
            }
            return costNames;
        }

        /// <summary>
        /// 本周消费的所有资源数量
        /// </summary>
        /// <returns></returns>
        public static LPCValue getCostInfo()
        {
            // Returns the raw "cost_top" value, or null when the key is missing.
            return ME.user.Query<LPCValue>("cost_top");
        }

        /// <summary>
        /// 消费资源数量对应已领取标记
        /// "totem_chip" : ({ 1, 1, 0, 0, 0, 0, }),
        /// </summary>
        /// <returns></returns>
        public static LPCValue getCostBonus()
        {
            // Returns the raw "cost_top_bonus" value. The summary's example shows each resource
            // name mapped to per-tier fetched flags.
            return ME.user.Query<LPCValue>("cost_top_bonus");
        }

        public static string GetRankType()
        {
            return rankName;
        }

        public static int GetRankNumber()
        {
            return myRank;
        }

        /// <summary>
        /// 获取奖励类型
        /// </summary>
        /// <returns></returns>
        public static string GetRewardType()
        {
            // Reads "attrib_name" from the cost bonus mapping. Returns an empty string when there
            // is no mapping.
            LPCValue rew = getCostBonus();
            if (rew != null && rew.IsMapping)
            {
                return rew.AsMapping["attrib_name"].AsString;
            }
            return string.Empty;
        }

        /// <summary>
        /// 消费排行榜//是否有礼包可以领取
        /// </summary>
        public static bool CheckRankRewardCount(LPCValue data)
        {
            // Uses the same "cnt" rule as CheckPacketReward. data must be a mapping.
            if (data.AsMapping.ContainsKey("cnt") && data.AsMapping["cnt"].AsInt > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 当前可领取礼包数量
        /// </summary>
        /// <returns></returns>
        public static int GetRankRewardCount()
        {
            // Adds the counts under integer keys 1 to 6 of "cost_top_bonus", the same way
            // GetCreditRewardCount handles the shop-point bonus.
            LPCValue rew = getCostBonus();
            if (rew != null && rew.IsMapping)
            {
                int result = 0;
                if (rew.AsMapping.ContainsKey(1))
                    result += rew.AsMapping[1].AsInt;
                if (rew.AsMapping.ContainsKey(2))
                    result += rew.AsMapping[2].AsInt;
                if (rew.AsMapping.ContainsKey(3))
                    result += rew.AsMapping[3].AsInt;
                if (rew.AsMapping.ContainsKey(4))
                    result += rew.AsMapping[4].AsInt;
                if (rew.AsMapping.ContainsKey(5))
                    result += rew.AsMapping[5].AsInt;
                if (rew.AsMapping.ContainsKey(6))
                    result += rew.AsMapping[6].AsInt;
                return result;
            }
            return 0;
        }

        /// <summary>
        /// 取能领取的QQ邀请的人数
        /// </summary>
        /// <returns></returns>
        public static int GetQQInvRewardNum()
        {
            // Unlike ShowDailySignHint, the claimed amount is compared with the entry index, not
            // the step value. With steps 1, 5, 10, six invites and one claimed, only index 1 (step
            // 5) counts, giving 1. The formula must return an array.
            int qqInvNum = ME.user.QueryAttrib("qq_inv_num");
            int qqInvBonus = ME.user.QueryAttrib("qq_inv_bonus");
            int curStep = 0;
            int claimable = 0;
            LPCValue vals = ScriptM.Formula<LPCValue>("CALC_QQ_INVITE_REWARD");
            for (int i = 0; i < vals.AsArray.Count; i++)
            {
                curStep = vals.AsArray[i].AsMapping["step"].AsInt;
                if (curStep <= qqInvNum && i >= qqInvBonus)
                    claimable++;
            }
            return claimable;
        }

        public static bool InOpActivity(int activityID)
        {
            // The window is half-open, [start, end). An activity id with no time entry gets 0 for
            // both bounds and is never active.
            int startTime = OpActivitysTime.AsMapping.ContainsKey(activityID) ? OpActivitysTime.AsMapping[activityID].AsArray[0].AsInt : 0;
            int endTime = OpActivitysTime.AsMapping.ContainsKey(activityID) ? OpActivitysTime.AsMapping[activityID].AsArray[1].AsInt : 0;
            return (startTime <= Communicate.ServerTime && Communicate.ServerTime < endTime) ? true : false;
        }

        public static int GetOpActivityMenuHintNum(int activityID)
        {
            // Counts the claimable items of one activity, and only while its time window is open.
            int hintNum = 0;
            if (InOpActivity(activityID))
            {
                for (int i = 0; i < GetData(activityID).Count; i++)
                {
                    if (GetItemStatus(activityID, i))
                        hintNum++;
                }
            }
            return hintNum;
        }

        public static int GetOpActivityHintNum()
        {
            int hintNum = 0;
            // Counts activities, not items: an open activity with at least one claimable item adds
            // 1. foreach casts each key to int.
            foreach (int activityID in OpActivitysTime.AsMapping.Keys)
            {
                if (InOpActivity(activityID) && GetItemsStatus(activityID))
                    hintNum++;
            }
            return hintNum;
        }
        
        static bool GetItemsStatus(int activityID)
        {
            // Returns at the first claimable item, so it can be cheaper than counting all of them.
            for (int i = 0; i < GetData(activityID).Count; i++)
            {
                if (GetItemStatus(activityID, i))
                    return true;
            }
            return false;
        }
        public static LPCArray GetData(int activityID)
        {
            // The panel entry's element 0 is the item array. The activity must have a panel entry.
            return OpActivitysPanel.AsMapping[activityID].AsArray[0].AsArray;
        }

        public static bool GetItemStatus(int activityID, int itemIndex)
        {
            // An item already claimed is never claimable, whatever its progress.
            if (IsBonusItem(activityID, itemIndex))
                return false;
            LPCValue cond = GetData(activityID)[itemIndex].AsMapping["cond"];
            if (cond == null || !cond.IsArray || cond.AsArray.Count <= 0)
                return false;
            // The item must have a progress array at least as long as its condition list.
            // Otherwise progress[i] below could run past the end.
            if (GetRate(activityID).AsMapping["progress"] == null || !GetRate(activityID).AsMapping["progress"].IsArray
                || GetRate(activityID).AsMapping["progress"].AsArray.Count <= itemIndex
                || GetRate(activityID).AsMapping["progress"].AsArray[itemIndex] == null
                || !GetRate(activityID).AsMapping["progress"].AsArray[itemIndex].IsArray
                || GetRate(activityID).AsMapping["progress"].AsArray[itemIndex].AsArray.Count < cond.AsArray.Count)
                return false;
             LPCArray progress = GetRate(activityID).AsMapping["progress"].AsArray[itemIndex].AsArray;
            for (int i = 0; i < cond.AsArray.Count; i++)
            {
                // A condition without an integer "p1" needs 0, which any progress meets. With p1
                // values [10, 3] and progress [12, 2], the second condition fails.
                int p1 = cond.AsArray[i].AsMapping["p1"] != null && cond.AsArray[i].AsMapping["p1"].IsInt ? cond.AsArray[i].AsMapping["p1"].AsInt : 0;
                int p2 = progress[i].AsInt;

                if (p1 > p2)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsBonusItem(int activityID, int itemIndex)
        {
            // An item is claimed only when its "bonus" entry is the integer 1. A missing, short or
            // non-integer bonus array means not claimed.
            if (GetRate(activityID).AsMapping["bonus"] == null || !GetRate(activityID).AsMapping["bonus"].IsArray
                || GetRate(activityID).AsMapping["bonus"].AsArray.Count <= itemIndex
                || GetRate(activityID).AsMapping["bonus"].AsArray[itemIndex] == null
                || !GetRate(activityID).AsMapping["bonus"].AsArray[itemIndex].IsInt
                || GetRate(activityID).AsMapping["bonus"].AsArray[itemIndex].AsInt != 1)
                return false;
            return true;
        }

        public static LPCValue GetRate(int activityID)
        {
            // op_activity is keyed by the id as a string, while OpActivitysTime is read with int
            // keys. When data is missing, the fresh empty mapping lets callers look up "progress"
            // and "bonus" without a null check.
            if (ME.user.Query("op_activity") != null && ME.user.Query("op_activity").IsMapping
                && ME.user.Query("op_activity").AsMapping[activityID.ToString()] != null
                && ME.user.Query("op_activity").AsMapping[activityID.ToString()].IsMapping)
                return ME.user.Query("op_activity").AsMapping[activityID.ToString()];
            return LPCValueFactory.CreateMapping();
        }

        //七天登陆判断是否完成
        public static bool IsSevenDaysTaskFinish()
        {
            // Passes the last zero-based day (6), so this is true once the stored day index
            // reaches 7.
            return HasGetSevenDaysBounus(MAX_DAY_NUM - 1);
        }
        /// <summary>
        /// 判断是否开启某天
        /// </summary>
        /// <param name="dayNum"></param>
        /// <returns></returns>
        public static bool EnableShowDay(int dayNum)
        {
            // Stored data is [dayIndex, lastClaimTime], and the array needs at least two elements.
            // Days below the stored index are open. The stored day itself opens only after a 05:00
            // reset has passed since lastClaimTime, using the same rule as EnableMorrowReward.
            LPCValue val = ME.user.Query("seven_days_bonus_data");
            int index = 0;
            if (val != null && !val.IsUndefined && val.IsArray && val.AsArray.Count > 1)
            {
                index = val.AsArray[0].AsInt;
                if (index == dayNum)//同一天
                {
                    if (((Communicate.ServerTime >= GameUtil.GetTodayTime(5) &&
                        val.AsArray[1].AsInt < GameUtil.GetTodayTime(5)) ||
                        (Communicate.ServerTime < GameUtil.GetTodayTime(5) &&
                        val.AsArray[1].AsInt < GameUtil.GetYestodayTime(5))))
                    {
                        return true;
                    }
                }
                if (index > dayNum)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 当前日的某一个任务是否完成
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsTheTaskFinish(int id)
        {
            // Bit id - 1 of "seven_days_task_data" marks task id as finished, so ids are 1-based.
            // With value 6 (binary 110), tasks 2 and 3 are finished.
            LPCValue val = ME.user.Query("seven_days_task_data");
            if (val == null)
                return false;
            int finishIDs = val.AsInt;

            int finishBit = finishIDs & (1 << (id - 1));

            if (finishBit > 0)
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// 判断某天任务是否完成
        /// </summary>
        /// <param name="dayNum"></param>
        /// <returns></returns>
        public static bool IsTheDayTaskFinish(int dayNum)
        {
            // A negative dayNum first requires tasks 1 to 4 to be finished. The table scan then
            // runs for every dayNum and matches rows with day dayNum + 1, so dayNum is zero-based.
            // A day with no rows counts as finished.
            if (dayNum < 0)
            {
                for (int i = 1; i < 5; i++)
                {
                    if (!IsTheTaskFinish(i))
                    {
                        return false;
                    }

                }
            }
            foreach (IRow i in GameConfig_seven_days_task.instance.Values)
            {

                if (i.Query<int>("day") == dayNum + 1 && !IsTheTaskFinish(i.Query<int>("id")))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 任务是否开启
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsTheTaskActive(int id)
        {
            // Tasks not listed here are always active. Task 2 needs newbie step 1410, task 3 needs
            // step 1210, tasks 5, 7 and 8 need level 20, task 10 needs the abyss enabled, and task
            // 11 also needs an abyss MaxStep above 1.
            if (id == 2 && NewBie.Step < 1410)
            {
                return false;
            }
            if (id == 3 && NewBie.Step < 1210)
            {
                return false;
            }
            if (id == 5 && ME.user.QueryAttrib("level") < 20)
            {
                return false;
            }
            if ((id == 7 || id == 8) && ME.user.QueryAttrib("level") < 20)
            {
                return false;
            }
            if (id == 10 && !AbyssM.Enable)
            {
                return false;
            }
            if (id == 11 && (!AbyssM.Enable || AbyssM.MaxStep <= 1))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 某天的登陆奖励是否领取过了
        /// </summary>
        /// <param name="dayNum"></param>
        /// <returns></returns>
        public static bool HasGetSevenDaysBounus(int dayNum)
        {
            // dayNum is zero-based: with a stored index of 3, days 0, 1 and 2 are claimed and day
            // 3 is not.
            LPCValue val = ME.user.Query("seven_days_bonus_data");
            if (val != null && val.IsArray && val.AsArray.Count > 0)
            {
                int index = val.AsArray[0].AsInt;
                if (index >= dayNum + 1)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取登陆奖励是第几天
        /// </summary>
        /// <returns></returns>
        public static int GetSevenDaysStatus()
        {
            // Returns the stored day index, or 0 when there is no data or the array is empty.
            LPCValue val = ME.user.Query("seven_days_bonus_data");
            if (val == null || !val.IsArray || val.AsArray.Count == 0)
                return 0;
            return val.AsArray[0].AsInt;
        }

        /// <summary>
        /// 暗夜神装类型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetDarkEquipClassID(int id)
        {
            // Returns 0 when no rare-template row has that id.
            IRow drow = GameConfig_equip_rare_template.instance.FindByKey("id", id);
            if (drow != null)
            {
                return drow.Query<int>("class_id");
            }
            return 0;
        }

        /// <summary>
        /// 习阵等级对应的钞票类型
        /// </summary>
        /// <param name="id"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public static int GetSuitEquipClassID(int id, int step)
        {
            // Returns the first row matching both id and step, using a linear scan over all rows.
            // Returns 0 when nothing matches or the table instance is null.
            if (GameConfig_suit_sub_parts.instance != null)
            {
                foreach (IRow i in GameConfig_suit_sub_parts.instance.Values)
                {
                    if (i.Query<int>("id") == id && i.Query<int>("step") == step)
                    {
                        return i.Query<int>("class_id");
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// 活动抽奖筹码对应的货币名字
        /// </summary>
        /// <returns></returns>
        public static string GetActivityChipCn()
        {
			// Anniversary, ChristmasDay and SpringDay each have their own text. Every other value
			// falls to L.ActivityM_3, including None and NationalDay with its aliases.
			if (curFestivalType == FestivalType.Anniversary)
			{
				return L.ActivityM_2;
			}
            if (curFestivalType == FestivalType.ChristmasDay)
            {
                return L.ActivityM_4;
            }
            if (curFestivalType == FestivalType.SpringDay)
            {
                return L.ActivityM_5;
            }
            return L.ActivityM_3;
        }

        /// <summary>
        /// The login hook uses this. Any non-empty text here is enough to load the announcement
        /// prefab, even without an announcement URL.
        /// </summary>
        public static string GetTempAnnouncement()
        {
            string fullPath = FileUtil2.StreamingAssetsPath + "/Announcement.txt";
            return FileUtil2.ReadFile(fullPath);
        }
    }
}
