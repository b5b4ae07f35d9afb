/// <summary>
/// Integer codes naming kinds of combat action, held as constants so code can compare against them
/// by name; every value is distinct, the first ten spread between 11 and 92 and the rest running
/// from 128 to 151.
/// </summary>
public class ActionType
{
    public const int ACTION_APPLY = 11;
    public const int ACTION_CAST = 23;
    public const int ACTION_COMBO = 27;
    public const int ACTION_DEFENSE = 42;
    public const int ACTION_DODGE = 44;
    public const int ACTION_PARRY = 47;
    public const int ACTION_RELEASE = 62;
    public const int ACTION_INTONATE = 65;
    public const int ACTION_CONDITION = 91;
    public const int ACTION_MATCHLESS = 92;

    /// <summary>
    /// Each constant from here on is exactly one above the previous, so this block covers 128
    /// through 151 with no holes.
    /// </summary>
    public const int ACTION_IMMUNISE = 128;
    public const int ACTION_ABSORB_DAMAGE = 129;
    public const int ACTION_IGNORE_EFFECT = 130;
    public const int ACTION_DURANCE = 131;
    public const int ACTION_DEFENSE_MYSELF = 132;
    public const int ACTION_DURANCE_FAIL = 133;
    public const int ACTION_DEFENSE_WHEN_ABSORB = 134;
    public const int ACTION_CAST_EQUIP_SKILL = 135;
    public const int ACTION_DAMAGE_OCCUPY_GATE = 136;
    public const int ACTION_EXPLODE_OCCUPY_GATE = 137;

    public const int ACTION_REMOVE_DURANCE = 138;
    public const int ACTION_EXPLODE_MINE = 139;
    public const int ACTION_CLEAR_MINE = 140;
    public const int ACTION_SURRENDER = 141;
    public const int ACTION_RECRUIT_PET = 142;
    public const int ACTION_RECRUIT_PET_FAIL = 143;
    public const int ACTION_RECRUIT_PET_SUCCESS = 144;
    public const int ACTION_SKILL_BUQU = 145;
    public const int ACTION_SKILL_SHIPO = 146;
    public const int ACTION_SYSTEM_NOTIFY = 147;
    public const int ACTION_SPECIAL_NOTIFY = 148;
    public const int ACTION_FLEE = 149;
    public const int ACTION_AUTO_INPUT = 150;
    public const int ACTION_DIALOG_OK = 151;
}
