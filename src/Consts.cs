using System;

// Constant and enum classes the code reads. Values follow what the callers imply; where the code
// gives no value, the README says so (see the notes on each).

/// <summary>
/// Action play state, the values IAction reads: 1 while playing (IsPlaying), 2 when ended (IsEnd).
/// </summary>
public class PlayState
{
    public const int Playing = 1;
    public const int End = 2;
}

/// <summary>
/// Field names of the user's dbase that the hint buttons watch.
/// </summary>
public static class Const
{
    public const string LEVEL = "level";
    public const string DONATE = "donate";
    public const string GANG_RELATIONS = "gang_relations";
    public const string VISIT_TIME = "visit_time";
    public const string CHAPTER_CP = "chapter_cp";
    public const string MAINLINE_CP = "mainline_cp";
    public const string WORSHIP_TIMES = "worship_times";
    public const string USER_GOD_INFO = "user_god_info";
    public const string GIFT_LIST = "gift_list";
    public const string FB_INVITE = "fb_invite";

    /// <summary>
    /// Message names the hints hook, in the upper-case form handlers register under.
    /// </summary>
    public static class Msg
    {
        public const string RECRUIT_PET_INFO = "MSG_RECRUIT_PET_INFO";
        public const string TASK_LOG_UPDATE = "MSG_TASK_LOG_UPDATE";
        public const string ENTER_ROOM = "MSG_ENTER_ROOM";
    }
}

/// <summary>
/// Position strings "group-x-y" of container slots (the form ContainerM builds as "{0}-{1}-").
/// </summary>
public static class POS
{
    public static string Make(int group, int x, int y)
    {
        return string.Format("{0}-{1}-{2}", group, x, y);
    }

    public static bool Read(string pos, out int group, out int x, out int y)
    {
        group = 0;
        x = 0;
        y = 0;
        if (string.IsNullOrEmpty(pos))
            return false;
        string[] parts = pos.Split('-');
        if (parts.Length != 3)
            return false;
        return int.TryParse(parts[0], out group) && int.TryParse(parts[1], out x) && int.TryParse(parts[2], out y);
    }
}

/// <summary>
/// NGUI colour tags of the hero grades (the same tags as NGUIColor).
/// </summary>
public static class COLOR
{
    public const string WHITE = NGUIColor.WHITE;
    public const string BLUE = NGUIColor.BLUE;
    public const string GOLD = NGUIColor.YELLOW;
    public const string BLUE_COLOR = NGUIColor.BLUE;
    public const string GOLD_COLOR = NGUIColor.YELLOW;
    public const string GREY_COLOR = NGUIColor.GRAY;
}

/// <summary>
/// Hero grades: the colour codes of ColorLPC (193 white, 194 blue, 195 gold).
/// </summary>
public static class PetType
{
    public const int HERO_IN_WHITE = ColorLPC.NC_WHITE;
    public const int HERO_IN_BLUE = ColorLPC.NC_BLUE;
    public const int HERO_IN_GOLD = ColorLPC.NC_GOLD;
}

/// <summary>
/// Equipment colour codes of ColorLPC, as the quality sprites map them (MysticalItem).
/// </summary>
public enum EQUIP_COLOR
{
    BLUE = ColorLPC.NC_BLUE,
    GOLD = ColorLPC.NC_DARKGOLDENROD,
    YELLOW = ColorLPC.NC_GOLD,
    GREEN = ColorLPC.NC_GREEN,
}

/// <summary>
/// Object types of the server's "type" field (PropertyM: 2 user, 4 monster, 8 NPC, 16 item); a pet
/// is built by PropertyM.CreateProperty, so it is a monster object.
/// </summary>
public enum ClientConsts
{
    TYPE_USER = Logic.ObjectType.OBJECT_TYPE_USER,
    TYPE_PET = Logic.ObjectType.OBJECT_TYPE_MONSTER,
    TYPE_NPC = Logic.ObjectType.OBJECT_TYPE_NPC,
    TYPE_ITEM = Logic.ObjectType.OBJECT_TYPE_ITEM,

    // The results BattleField plays as a win (28) and a loss (19) for the user, who attacks.
    COMBAT_OFFENSE_RESULT_WIN = 28,
    COMBAT_DEFENSE_RESULT_WIN = 19,
    COMBAT_RESULT_DRAW = 0,
}

/// <summary>
/// The combat "actor_type" field: the two sides of a combat (CombatM: 1 and 2).
/// </summary>
public enum ActorType
{
    USER = 1,
    PET = 2,
}

/// <summary>
/// Chat send types; WEB is the one that is sent even when chat is blocked (as DuelFightUI and
/// CrossWar test type 1).
/// </summary>
public enum CHAT_SHOW_TYPE
{
    WEB = 1,
}

/// <summary>
/// Baggage pages; the pets stand in page 2 (ContainerConfig.POS_PET_GROUP).
/// </summary>
public class BaggageType
{
    public enum BAGGAGE_TYPE
    {
        GUARD = 2,
    }
}

public enum BaggageStype
{
    Formation = 2,
}

/// <summary>
/// Player styles (Logic.PlayerStyle).
/// </summary>
public class ClassFormatType
{
    public enum ClassType
    {
        MUMMAY = 2,
        WITCH = 3,
        CYCLOPS = 4,
        SOULSAMURAI = 5,
    }
}

/// <summary>
/// The player styles 1 to 5 in the order of Logic.PlayerStyle.
/// </summary>
public enum UserStyle
{
    Power = 1,
    Fire = 2,
    Thunder = 3,
    Ice = 4,
    Cabala = 5,
}

/// <summary>
/// A style that is none of Logic.PlayerStyle's (their descriptions are empty for it).
/// </summary>
public static class EnumPlayerStyle
{
    public const int STYLE_INVALID = 0;
}

// Monster quality colours; nothing calls GetMonsterQualityTexture, so the values are placeholders.
public class GameQualityType
{
    public enum Quality
    {
        Good = 1,
        Excellent = 2,
        Elite = 3,
    }
}

/// <summary>
/// Skill levels, each the number in its name.
/// </summary>
public enum SKILL_LEVEL
{
    LEVEL_1 = 1,
    LEVEL_6 = 6,
    LEVEL_10 = 10,
    LEVEL_11 = 11,
    LEVEL_15 = 15,
    LEVEL_16 = 16,
    LEVEL_20 = 20,
    LEVEL_21 = 21,
    LEVEL_25 = 25,
    LEVEL_26 = 26,
    LEVEL_30 = 30,
    LEVEL_31 = 31,
    LEVEL_35 = 35,
    LEVEL_36 = 36,
    LEVEL_40 = 40,
}

/// <summary>
/// Portrait id of a newbie dialog speaker (the third argument of NewbieStart_Menu.CreateMenu). The
/// code names no id for it; this is the one NewbieStart's dialogs use most.
/// </summary>
public enum HALF_SCENE
{
    HALF_URSA = 31004,
}

/// <summary>
/// Prop ids (first entry of a "prop" array, the key of GameConfig_prop). The code gives no value
/// for these ids (the prop table is not in the repository): the numbers are placeholders.
/// </summary>
public enum ATTRIB
{
    KAR = 25,
    SPR = 26,
}

// Prop ids as ATTRIB: placeholders.
public enum SkillPropertyApplyType
{
    MAX_HP = 3,
    MAX_MP = 4,
    ST_2_MAGICATTACK = 10,
    WI_2_MAGICATTACK = 13,
    MAGICATTACK_2_PHYSICALDODGE = 520,
}

/// <summary>
/// Third entry of a "prop" array: placeholders, the code gives no value.
/// </summary>
public enum SkillPropertyLogicType
{
    ADD_MOD_MULTIPLY = 1,
    ADD_MOD_MULTIPLY_2 = 2,
    ADD_MOD_MULTIPLY_3 = 3,
}

/// <summary>
/// The combat "damage_type": 4, 5 and 6 are the deadly strikes (BloodController, SceneBuildUtil),
/// 2 the plain hit the combat simulation sends (CombatView_Play).
/// </summary>
public class DamageValue
{
    public enum eDAMAGE_TYPE
    {
        PHYSIC = 2,
        SPELL_DEADLY = 5,
    }
}

/// <summary>
/// Maps WorldMapControl.FastEnter opens: 1 the main line, 2 the moor, any other the hell map. Which
/// map each colony type is, the code does not say.
/// </summary>
public class ColonyM
{
    public enum ColonyTypes
    {
        Indemnity = 2,
        Arpg = 3,
    }
}

namespace Logic
{
    /// <summary>
    /// Prop ids of the player's attributes (first entry of a "prop" array). ADDITIONAL_HIT is 639,
    /// the id the other skill books give with a skill (the CALC_BOOK_*_PROP formulas); the other ids are placeholders.
    /// </summary>
    public enum PLAYER_ATTRIB
    {
        STR = 1,
        CON = 2,
        INT = 5,
        DEX = 6,
        WIS = 7,
        CHR = 8,
        ADDITIONAL_HIT = 639,
    }
}
