/*
 * Attribute key strings for the fire, ice, lightning and dark resistance values.
 */
using Logic;
/// <summary>
/// 
/// 防抗属性值
/// </summary>
public class ResistAttrib{
	public const string fireName = "fire_resist";
	public const string iceName = "ice_resist";
	public const string lightningName = "light_resist";
	public const string darkName = "dark_resist";
}
