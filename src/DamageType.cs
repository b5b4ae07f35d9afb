/// <summary>
/// Integer damage-type codes. Values 1 to 3 are base types, and 4 up to 64 are single-bit flags.
/// The combined codes add the 4 flag to a base: 1|4 gives 5 and 2|4 gives 6.
/// </summary>
public class DamageType {
	public const int DAMAGE_TYPE_PHYSICAL = 1;
	public const int DAMAGE_TYPE_MAGIC = 2;
	public const int DAMAGE_TYPE_WOUND = 3;
		
	public const int DAMAGE_TYPE_CONDITION = 4;		
	public const int DAMAGE_TYPE_DEADLY = 4;	// 爆击标识
	
	public const int DAMAGE_TYPE_DOUBLE_DAMAGE = 8;	//双倍暴击
	public const int DAMAGE_TYPE_TREBLE_DAMAGE = 16;//三倍暴击
	public const int DAMAGE_TYPE_MULTIPLE_DAMAGE = 32;	//多倍暴击
	
	public const int DAMAGE_TYPE_WEAK_ATTACK = 64;	//弱点攻击
	
	public const int DAMAGE_TYPE_PHYSICAL_DEADLY = 5;	// 物理爆击
	public const int DAMAGE_TYPE_MAGIC_DEADLY = 6;	// 魔法爆击
}
