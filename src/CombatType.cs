public class CombatType
{
    public const int NORMAL_COMBAT = 1;     // 普通战斗 (决斗, PK, PVC)
    public const int MISSION_COMBAT = 2;    // 任务战斗 (故事，挑战，活动)
    /// <summary>
    /// The values are not in order (23 comes before 13), so compare against the named constants
    /// rather than a range.
    /// </summary>
    public const int LOOKON_COMBAT = 23;    // 围观战斗
    public const int ARENA_CONBAT = 13;     // 竞技场战斗
};
