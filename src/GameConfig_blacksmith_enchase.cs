/// <summary>
/// Config table blacksmith_enchase (rows in etc/game/temp/blacksmith_enchase, sorted by id).
/// </summary>
public class GameConfig_blacksmith_enchase : GameConfigBase
{
	public static GameConfig_blacksmith_enchase instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string name, int color, int sort, string icon, string attribute, string position";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
