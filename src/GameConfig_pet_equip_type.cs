/// <summary>
/// Config table pet_equip_type (rows in etc/game/temp/pet_equip_type, sorted by class_id).
/// </summary>
public class GameConfig_pet_equip_type : GameConfigBase
{
	public static GameConfig_pet_equip_type instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int class_id, string equip_type";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
