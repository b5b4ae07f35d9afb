/// <summary>
/// String constants naming combat action phases; each value is the lower-case form of its
/// constant's name.
/// </summary>
public class CombatActionType{
	public const string PREPARE = "prepare";
	public const string CLOSE_TO = "close_to";
	public const string ATTACK_START = "attack_start";
	public const string ATTACK_HIT = "attack_hit";
	public const string BACK = "back";
	public const string BACK_END = "back_end";
	public const string NORMAL = "normal";
}
