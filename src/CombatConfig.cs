/// <summary>
/// Combat outcome codes, side codes, stage names and playback timing shared by the combat client.
/// </summary>
public class CombatConfig
{
    // COMBAT_CONTINUE - 战斗继续，存在多个对手时使用
    public const int COMBAT_CONTINUE = 0;
    // COMBAT_DEFESNERS_WON - 防守方获胜
    public const int COMBAT_DEFESNERS_WON = 19;
    // COMBAT_ATTACKERS_WON - 攻击方获胜
    public const int COMBAT_ATTACKERS_WON = 28;
    // COMBAT_DRAW - 战斗平局
    public const int COMBAT_DRAW = 37;
    // COMBAT_TYPE - 战斗方
    public const int COMBAT_TYPE_ATTACKER = 1;
    /// <summary>
    /// Attacker and friend share 1, defender and enemy share 2, so a bare side value does not tell
    /// which pair it belongs to.
    /// </summary>
    public const int COMBAT_TYPE_DEFENSER = 2;
    public const int COMBAT_TYPE_FRIEND = 1;
    public const int COMBAT_TYPE_ENEMY = 2;
    // STAGE - 战斗阶段
    public const string BATTLEFIELD_STAGE = "battlefield";
    public const string NORMAL_STAGE = "normal";
    // BAGGAGE_XXX - 行囊循环类型
    public const int BAGGAGE_ITEM = 0;
    public const int BAGGAGE_SKILL = 1;
    // COMBAT_AUTO_LATENCY_TIME - 自动战斗延迟时间(ms)
    public const int AutoCombatLatencyTime = 0;
    // COMBAT_FIRST_ROUND_LATENCY - 第一回合出手延迟时间(ms)
    public const int FirstRoundLatency = 0;
    // COMBAT_LASTHIT_SLOW_MOTION_SPEED - 最后一击时，播放速度
    public const int LastHitSlowMotionSpeed = 50;
    // COMBAT_LASTHIT_SLOW_MOTION_TIME - 最后一击的延迟时间
    public const float LastHitSlowMotionTime = 0.8f;
};
