/// <summary>
/// String keys for the body and weapon equipment positions, in dash-separated form.
/// </summary>
public class EquipAppearance {
	public const string BODY_EQUIP_POS = "0-0-2";
	public const string WEAPON_EQUIP_POS = "0-0-0";
}
