/// <summary>
/// Config table client_config (rows in etc/game/temp/client_config, sorted by name).
/// </summary>
public class GameConfig_client_config : GameConfigBase
{
	public static GameConfig_client_config instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string name, string config_value";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
