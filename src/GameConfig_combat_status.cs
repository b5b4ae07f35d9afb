/// <summary>
/// Config table combat_status (rows in etc/game/temp/combat_status, sorted by status_id).
/// </summary>
public class GameConfig_combat_status : GameConfigBase
{
	public static GameConfig_combat_status instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int status_id, string texture, int model_id, string status_icon";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
