/// <summary>
/// Task categories; GuideLine is 1 and the rest follow in order, so Other is 6.
/// </summary>
public enum DCTaskType
{
    GuideLine = 1, MainLine, BranchLine, Daily, Activity, Other
};
