/// <summary>
/// Config table gem_cost_config (rows in etc/game/temp/gem_cost_config, sorted by id).
/// </summary>
public class GameConfig_gem_cost_config : GameConfigBase
{
	public static GameConfig_gem_cost_config instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string id, int num";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
