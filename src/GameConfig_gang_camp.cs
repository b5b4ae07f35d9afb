/// <summary>
/// Config table gang_camp (rows in etc/game/temp/gang_camp, sorted by id).
/// </summary>
public class GameConfig_gang_camp : GameConfigBase
{
	public static GameConfig_gang_camp instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string name, int icon, int max_level, string desc_script";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
