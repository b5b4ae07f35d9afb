/// <summary>
/// 技能种类.
/// </summary>
public enum SkillPanelType
{
    /// <summary>
    /// Values are explicit from 0 to 3; keep them fixed if the numbers are stored or sent.
    /// </summary>
    phyical = 0,
    magic = 1,
    pet = 2,
    basis = 3,
}
/// <summary>
/// 快捷栏的种类.
/// </summary>
public enum ShortcutType
{
    order = 0,
    item = 1,
    skill = 2,
}
