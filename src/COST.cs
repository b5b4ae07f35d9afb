/// <summary>
/// Prices (gems, money, alliance coins) the screens show and check before sending a command; the
/// server charges its own. The code holds none of the numbers, so every price here is 0 until the
/// real price table is supplied (see the README). The arrays have the lengths their callers index:
/// three investment steps, and the alliance-shop tiers GroupM.GetShopItemPrice caps at 8, 7 and 5.
/// </summary>
public static class COST
{
    /// <summary>
    /// C# copies a const's value into each expression that uses it when that code is compiled, so
    /// callers read these as literal numbers and do no lookup at run time. A changed value reaches
    /// only code that is compiled again with it.
    /// </summary>
    public const int ACTIVITY_MOP_UP_11_TO_15 = 0;
    public const int ACTIVITY_MOP_UP_16_TO_20 = 0;
    /// <summary>
    /// The ranges of one group are not in numeric order. Here 1_TO_5 follows 11_TO_15 and 16_TO_20,
    /// and 6_TO_10 comes last. A reader or an editor looking for the next step must search by name,
    /// not by position.
    /// </summary>
    public const int ACTIVITY_MOP_UP_1_TO_5 = 0;
    public const int ACTIVITY_MOP_UP_21_TO_25 = 0;
    public const int ACTIVITY_MOP_UP_26_TO_30 = 0;
    public const int ACTIVITY_MOP_UP_6_TO_10 = 0;
    public const int ADVANCE_DONATE = 0;
    public const int AUTO_PRAYER = 0;
    public const int AUTO_SIGH_UP = 0;
    /// <summary>
    /// The bank group is placed the same way: 101_TO_200 sits before 11_TO_20, and 2_TO_5 sits
    /// after 26_TO_30. Each const is a separate symbol, so a caller has to pick the right one for
    /// an exchange count itself; nothing here maps a count to a range.
    /// </summary>
    public const int BANK_EXCHANGE_1 = 0;
    public const int BANK_EXCHANGE_101_TO_200 = 0;
    public const int BANK_EXCHANGE_11_TO_20 = 0;
    public const int BANK_EXCHANGE_21_TO_25 = 0;
    public const int BANK_EXCHANGE_26_TO_30 = 0;
    public const int BANK_EXCHANGE_2_TO_5 = 0;
    public const int BANK_EXCHANGE_31_TO_40 = 0;
    public const int BANK_EXCHANGE_41_TO_50 = 0;
    public const int BANK_EXCHANGE_51_TO_75 = 0;
    public const int BANK_EXCHANGE_6_TO_10 = 0;
    public const int BANK_EXCHANGE_76_TO_100 = 0;
    public const int BASE_DONATE = 0;
    public const int BLUE_SOUL_EXCHANGE = 0;
    /// <summary>
    /// The book costs come in two parallel sets, one with GEM in the name and one without. Each set
    /// covers the same level ranges from its first step up to the open-ended 56_TO entry.
    /// </summary>
    public const int BOOK_DEGRADE_COST_GEM = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV1 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV2_TO_5 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_11_TO_15 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_16_TO_20 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_21_TO_25 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_26_TO_30 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_31_TO_35 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_36_TO_40 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_41_TO_45 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_46_TO_50 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_51_TO_55 = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_56_TO = 0;
    public const int BOOK_UPGRADE_COST_GEM_LV_6_TO_10 = 0;
    public const int BOOK_UPGRADE_COST_LV_11_TO_15 = 0;
    public const int BOOK_UPGRADE_COST_LV_16_TO_20 = 0;
    public const int BOOK_UPGRADE_COST_LV_21_TO_25 = 0;
    public const int BOOK_UPGRADE_COST_LV_26_TO_30 = 0;
    public const int BOOK_UPGRADE_COST_LV_31_TO_35 = 0;
    public const int BOOK_UPGRADE_COST_LV_36_TO_40 = 0;
    public const int BOOK_UPGRADE_COST_LV_41_TO_45 = 0;
    public const int BOOK_UPGRADE_COST_LV_46_TO_50 = 0;
    public const int BOOK_UPGRADE_COST_LV_51_TO_55 = 0;
    public const int BOOK_UPGRADE_COST_LV_56_TO = 0;
    public const int BOOK_UPGRADE_COST_LV_6_TO_10 = 0;
    public const int BOOK_UPGRADE_COST_LV_TO_5 = 0;
    /// <summary>
    /// The box prices are four separate constants, keyed by count (1 or 10) and kind, rather than
    /// one array.
    /// </summary>
    public const int BUY_10_ADVANCE_GAME_BOX = 0;
    public const int BUY_10_NORMAL_GAME_BOX = 0;
    public const int BUY_1_ADVANCE_GAME_BOX = 0;
    public const int BUY_1_NORMAL_GAME_BOX = 0;
    /// <summary>
    /// Readonly only stops the field from being pointed at another array. Any code can still write
    /// an element, for example BUY_ADVANCE_LINEAGE_LIMIT_COST_ALLIES_COIN[2] = 50, and every later
    /// reader sees that value. The expression new int[6] starts all six elements at 0.
    /// </summary>
    public static readonly int[] BUY_ADVANCE_LINEAGE_LIMIT_COST_ALLIES_COIN = new int[6];
    /// <summary>
    /// With nine elements, valid indexes run from 0 to 8. Index 9 throws IndexOutOfRangeException
    /// rather than returning a price, so a caller's cap must stay below Length.
    /// </summary>
    public static readonly int[] BUY_BAGGAGE_LIMIT_COST_ALLIES_COIN = new int[9];
    /// <summary>
    /// Eight elements, so indexes 0 to 7 are valid.
    /// </summary>
    public static readonly int[] BUY_BASE_LINEAGE_LIMIT_COST_ALLIES_COIN = new int[8];
    /// <summary>
    /// Three elements, indexes 0 to 2. Reading BUY_DEMON_STATUE[3] throws IndexOutOfRangeException.
    /// </summary>
    public static readonly int[] BUY_DEMON_STATUE = new int[3];
    /// <summary>
    /// Unlike the array prices next to them, the energy purchases by count are separate constants:
    /// 1_2, 3_4 and the other pairs up to 11. Their names sort 11 first.
    /// </summary>
    public const int BUY_ENERGY_11 = 0;
    public const int BUY_ENERGY_1_2 = 0;
    public const int BUY_ENERGY_3_4 = 0;
    public const int BUY_ENERGY_5_6 = 0;
    public const int BUY_ENERGY_7_8 = 0;
    public const int BUY_ENERGY_9_10 = 0;
    /// <summary>
    /// Nine elements, indexes 0 to 8, the same length as the baggage array above.
    /// </summary>
    public static readonly int[] BUY_ENERGY_LIMIT_COST_ALLIES_COIN = new int[9];
    /// <summary>
    /// Eight elements, indexes 0 to 7, the same length as the base lineage array.
    /// </summary>
    public static readonly int[] BUY_PET_LIMIT_COST_ALLIES_COIN = new int[8];
    /// <summary>
    /// The names are used exactly as spelled. A caller referring to any other spelling will not
    /// compile.
    /// </summary>
    public const int CHANLLENGT_CLEAR_TIME_CD = 0;
    public const int CHEST_REFRESH = 0;
    public const int COLLECT_1_BLUE_SOUL = 0;
    public const int COLLECT_1_WHITE_SOUL = 0;
    public const int COLLECT_BLUE_SOUL_GLOW_UP = 0;
    public const int COLLECT_BLUE_SOUL_SPEED_UP = 0;
    public const int COLLECT_WHITE_SOUL_GLOW_UP = 0;
    public const int COLLECT_WHITE_SOUL_SPEED_UP = 0;
    public const int CONTINUOUS_CUT_REFRESH = 0;
    public const int CREATE_ALLIES = 0;
    public const int DAILY_DIAMOND_LOTTERY_GAME_BOX = 0;
    public const int DEGRADE_DEVIL_COST = 0;
    public const int DEGRADE_GOD = 0;
    public const int DUEL_CLEAR_TIME = 0;
    public const int ELITE_CHALLENGE_4 = 0;
    public const int ELITE_CHALLENGE_5 = 0;
    public const int ELITE_CHALLENGE_6 = 0;
    public const int ELITE_CHALLENGE_7 = 0;
    public const int ELITE_CHALLENGE_8 = 0;
    public const int ELITE_MOP_UP_1_TO_3 = 0;
    public const int ELITE_MOP_UP_4_TO_8 = 0;
    /// <summary>
    /// The enchant material ranges run from LV_1 to 111_TO_120 in steps of ten. In the list,
    /// 2_TO_10 falls between 21_TO_30 and 31_TO_40.
    /// </summary>
    public const int ENCHANT_MATERIAL_MAX_COST_LV_1 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_101_TO_110 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_111_TO_120 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_11_TO_20 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_21_TO_30 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_2_TO_10 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_31_TO_40 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_41_TO_50 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_51_TO_60 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_61_TO_70 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_71_TO_80 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_81_TO_90 = 0;
    public const int ENCHANT_MATERIAL_MAX_COST_LV_91_TO_100 = 0;
    public const int EXCHANGE_BLUE_SOUL = 0;
    public const int EXCHANGE_GOLD_SOUL = 0;
    public const int FASTER_COLLECT_1_BLUE_SOUL = 0;
    public const int FASTER_COLLECT_1_WHITE_SOUL = 0;
    public const int FASTER_COLLECT_BLUE_SOUL_GLOW_UP = 0;
    public const int FASTER_COLLECT_BLUE_SOUL_SPEED_UP = 0;
    public const int FASTER_COLLECT_WHITE_SOUL_GLOW_UP = 0;
    public const int FASTER_COLLECT_WHITE_SOUL_SPEED_UP = 0;
    /// <summary>
    /// There are three friend gift levels, each its own constant.
    /// </summary>
    public const int FRIEND_GIFT_1 = 0;
    public const int FRIEND_GIFT_2 = 0;
    public const int FRIEND_GIFT_3 = 0;
    public const int GOD_ROAD_COMBAT_11_TO = 0;
    public const int GOD_ROAD_COMBAT_2_TO_5 = 0;
    public const int GOD_ROAD_COMBAT_6_TO_10 = 0;
    /// <summary>
    /// The god skill ranges go up in tens to the open-ended 91_TO. Again 1_TO_10 is listed after
    /// 11_TO_20.
    /// </summary>
    public const int GOD_SKILL_UPGRADE_11_TO_20 = 0;
    public const int GOD_SKILL_UPGRADE_1_TO_10 = 0;
    public const int GOD_SKILL_UPGRADE_21_TO_30 = 0;
    public const int GOD_SKILL_UPGRADE_31_TO_40 = 0;
    public const int GOD_SKILL_UPGRADE_41_TO_50 = 0;
    public const int GOD_SKILL_UPGRADE_51_TO_60 = 0;
    public const int GOD_SKILL_UPGRADE_61_TO_70 = 0;
    public const int GOD_SKILL_UPGRADE_71_TO_80 = 0;
    public const int GOD_SKILL_UPGRADE_81_TO_90 = 0;
    public const int GOD_SKILL_UPGRADE_91_TO = 0;
    public const int GROW_FAITH_LV_11_TO_15 = 0;
    public const int GROW_FAITH_LV_16_TO_20 = 0;
    public const int GROW_FAITH_LV_1_TO_5 = 0;
    public const int GROW_FAITH_LV_21_TO_25 = 0;
    public const int GROW_FAITH_LV_26_TO_30 = 0;
    public const int GROW_FAITH_LV_31_TO_35 = 0;
    public const int GROW_FAITH_LV_36_TO_40 = 0;
    public const int GROW_FAITH_LV_41_TO_45 = 0;
    public const int GROW_FAITH_LV_46_TO_50 = 0;
    public const int GROW_FAITH_LV_6_TO_10 = 0;
    public const int HAND_PRAYER_1 = 0;
    public const int HAND_PRAYER_2 = 0;
    public const int HAND_PRAYER_3 = 0;
    public const int HAND_PRAYER_4 = 0;
    public const int HAND_PRAYER_5 = 0;
    public const int HUMAN_INVADE = 0;
    /// <summary>
    /// The numeric suffix is part of each name, and the list sorts these suffixes as text: 100 and
    /// 144 come before 16, and 9 comes last. The money set below repeats the same seven suffixes.
    /// </summary>
    public const int JIGSAW_PICK_GEM_COST_100 = 0;
    public const int JIGSAW_PICK_GEM_COST_144 = 0;
    public const int JIGSAW_PICK_GEM_COST_16 = 0;
    public const int JIGSAW_PICK_GEM_COST_25 = 0;
    public const int JIGSAW_PICK_GEM_COST_36 = 0;
    public const int JIGSAW_PICK_GEM_COST_64 = 0;
    public const int JIGSAW_PICK_GEM_COST_9 = 0;
    public const int JIGSAW_PICK_MONEY_COST_100 = 0;
    public const int JIGSAW_PICK_MONEY_COST_144 = 0;
    public const int JIGSAW_PICK_MONEY_COST_16 = 0;
    public const int JIGSAW_PICK_MONEY_COST_25 = 0;
    public const int JIGSAW_PICK_MONEY_COST_36 = 0;
    public const int JIGSAW_PICK_MONEY_COST_64 = 0;
    public const int JIGSAW_PICK_MONEY_COST_9 = 0;
    public const int LIGHT_GOD_FIRE = 0;
    public const int LINEAGE_EXTRA_COST = 0;
    /// <summary>
    /// The match bet constants are listed by name, so the order here is not the order of the
    /// rounds.
    /// </summary>
    public const int MATCH_BET_16_TO_8 = 0;
    public const int MATCH_BET_2_TO_1 = 0;
    public const int MATCH_BET_32_TO_16 = 0;
    public const int MATCH_BET_4_TO_2 = 0;
    public const int MATCH_BET_8_TO_4 = 0;
    public const int MID_AUTUMN_FESTIVAL_DAY = 0;
    public const int MOOR_EXPLORE_1 = 0;
    public const int MOOR_EXPLORE_11_TO_15 = 0;
    public const int MOOR_EXPLORE_16_TO_20 = 0;
    public const int MOOR_EXPLORE_2 = 0;
    public const int MOOR_EXPLORE_21_TO = 0;
    public const int MOOR_EXPLORE_3 = 0;
    public const int MOOR_EXPLORE_4 = 0;
    public const int MOOR_EXPLORE_5 = 0;
    public const int MOP_UP_21_TO_25 = 0;
    public const int MOP_UP_26_TO_30 = 0;
    public const int MOP_UP_31_TO_35 = 0;
    public const int MOP_UP_36_TO_40 = 0;
    public const int MOP_UP_41_TO_50 = 0;
    /// <summary>
    /// These two names differ only in their 10 and 1 counts.
    /// </summary>
    public const int NEW_VER_BLUE_SOUL_10_VELLANO = 0;
    public const int NEW_VER_BLUE_SOUL_1_VELLANO = 0;
    public const int NORMAL_DONATE = 0;
    public const int ONE_GEM_TO_GOLD_SOUL = 0;
    public const int PET_COMPOSE_COST = 0;
    public const int PET_DEGRADE_SKILL_COST = 0;
    public const int PET_FORGET_SKILL_COST = 0;
    public const int QUENCH_SKILL_COST = 0;
    public const int REFRESH_PLAYERS = 0;
    public const int RESTORE_TALENT_SKILL_POINT_COST = 0;
    public const int SKILL_LEVEL_STD_LP = 0;
    public const int SKILL_STD_LP = 0;
    /// <summary>
    /// The devil level ranges run in fives from 1_TO_5 to 96_TO_100. As text, 6_TO_10 lands between
    /// 66_TO_70 and 71_TO_75.
    /// </summary>
    public const int UPGRADE_DEVIL_LEVEL_11_TO_15 = 0;
    public const int UPGRADE_DEVIL_LEVEL_16_TO_20 = 0;
    public const int UPGRADE_DEVIL_LEVEL_1_TO_5 = 0;
    public const int UPGRADE_DEVIL_LEVEL_21_TO_25 = 0;
    public const int UPGRADE_DEVIL_LEVEL_26_TO_30 = 0;
    public const int UPGRADE_DEVIL_LEVEL_31_TO_35 = 0;
    public const int UPGRADE_DEVIL_LEVEL_36_TO_40 = 0;
    public const int UPGRADE_DEVIL_LEVEL_41_TO_45 = 0;
    public const int UPGRADE_DEVIL_LEVEL_46_TO_50 = 0;
    public const int UPGRADE_DEVIL_LEVEL_51_TO_55 = 0;
    public const int UPGRADE_DEVIL_LEVEL_56_TO_60 = 0;
    public const int UPGRADE_DEVIL_LEVEL_61_TO_65 = 0;
    public const int UPGRADE_DEVIL_LEVEL_66_TO_70 = 0;
    public const int UPGRADE_DEVIL_LEVEL_6_TO_10 = 0;
    public const int UPGRADE_DEVIL_LEVEL_71_TO_75 = 0;
    public const int UPGRADE_DEVIL_LEVEL_76_TO_80 = 0;
    public const int UPGRADE_DEVIL_LEVEL_81_TO_85 = 0;
    public const int UPGRADE_DEVIL_LEVEL_86_TO_90 = 0;
    public const int UPGRADE_DEVIL_LEVEL_91_TO_95 = 0;
    public const int UPGRADE_DEVIL_LEVEL_96_TO_100 = 0;
    public const int UPGRADE_PET = 0;
    public const int VALENTINE_DAY = 0;
    public const int WHITE_SOUL_EXCHANGE = 0;
    /// <summary>
    /// The world cup bet constants are placed by name; the order says nothing about how the rounds
    /// follow each other.
    /// </summary>
    public const int WORLD_CUP_BET_16_INTO_8 = 0;
    public const int WORLD_CUP_BET_8_INTO_4 = 0;
    public const int WORLD_CUP_BET_FINALS = 0;
    public const int WORLD_CUP_BET_GROUP = 0;
    public const int WORLD_CUP_BET_SEMIFINALS = 0;
    public const int WORLDBOSS_INSPIRE = 0;
    public const int WORSHIP = 0;

    /// <summary>
    /// Every getter from here down returns 0 whatever n is, whether it is negative, zero or large.
    /// For example, GetBluePetRecruitCost(7) gives 0, and a caller summing GetBluePetRecruitCost(i)
    /// for i from 1 to 10 gets 0.
    /// </summary>
    public static int GetBluePetRecruitCost(int n)
    {
        return 0;
    }

    public static int GetBluePetRefreshCost(int n)
    {
        return 0;
    }

    /// <summary>
    /// The training getters (break, life, shoot, speed, through) share the one int parameter. None
    /// of them reads it, so passing a level or a count makes no difference to the result.
    /// </summary>
    public static int GetBreakTrainningCost(int n)
    {
        return 0;
    }

    public static int GetGemExtendLibraryCost(int n)
    {
        return 0;
    }

    public static int GetGoldPetRecruitCost(int n)
    {
        return 0;
    }

    public static int GetGoldPetRefreshCost(int n)
    {
        return 0;
    }

    public static int GetLearnPointExtendLibraryCost(int n)
    {
        return 0;
    }

    public static int GetLearnPointsLibrarySkillCost(int n)
    {
        return 0;
    }

    public static int GetLifeTrainningCost(int n)
    {
        return 0;
    }

    /// <summary>
    /// The mop-up getters split their ranges by name: 1 to 15 and 16 to 20. Choosing between the
    /// two is left to the caller; neither checks that n falls in its range.
    /// </summary>
    public static int GetMopUpFrom_16_To_20(int n)
    {
        return 0;
    }

    public static int GetMopUpFrom_1_To_15(int n)
    {
        return 0;
    }

    public static int GetNormalUpgradeTalentCost(int n)
    {
        return 0;
    }

    public static int GetPetEvaluationCost(int n)
    {
        return 0;
    }

    public static int GetPetGiftCost(int n)
    {
        return 0;
    }

    /// <summary>
    /// GetRobCountCost(n) returns 0 for every n, so a cost that grows with the number of robs does
    /// not show up in its result.
    /// </summary>
    public static int GetRobCountCost(int n)
    {
        return 0;
    }

    public static int GetShootTrainningCost(int n)
    {
        return 0;
    }

    public static int GetSkillBookGambleGemCost(int n)
    {
        return 0;
    }

    public static int GetSkillBookGambleMoneyCost(int n)
    {
        return 0;
    }

    public static int GetSpeedTrainningCost(int n)
    {
        return 0;
    }

    public static int GetThroughTrainningCost(int n)
    {
        return 0;
    }

    public static int GetWhitePetRecruitCost(int n)
    {
        return 0;
    }

    public static int GetWhitePetRefreshCost(int n)
    {
        return 0;
    }

    /// <summary>
    /// This is the only getter with two parameters, and neither one is read. For example,
    /// GetFastUpgradeTalentCost(3, 5) and GetFastUpgradeTalentCost(0, 0) both return 0.
    /// </summary>
    public static int GetFastUpgradeTalentCost(int times, int vipLevel)
    {
        return 0;
    }
}
