/// <summary>
/// Config table abyss_instance (rows in etc/game/temp/abyss_instance, sorted by step).
/// </summary>
public class GameConfig_abyss_instance : GameConfigBase
{
	public static GameConfig_abyss_instance instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int step, string belong, string desc, string name, string title, int icon, int level";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
