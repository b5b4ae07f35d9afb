/// <summary>
/// Config table rep_config (rows in etc/game/temp/rep_config, sorted by level).
/// </summary>
public class GameConfig_rep_config : GameConfigBase
{
	public static GameConfig_rep_config instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int level, int rep, int salary, string desc, string icon";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
