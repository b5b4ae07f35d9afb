/// <summary>
/// Config table equip_rare_template (rows in etc/game/temp/equip_rare_template, sorted by class_id).
/// </summary>
public class GameConfig_equip_rare_template : GameConfigBase
{
	public static GameConfig_equip_rare_template instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int class_id, int id";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
