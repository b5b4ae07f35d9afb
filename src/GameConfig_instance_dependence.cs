/// <summary>
/// Config table instance_dependence (rows in etc/game/temp/instance_dependence, sorted by name).
/// </summary>
public class GameConfig_instance_dependence : GameConfigBase
{
	public static GameConfig_instance_dependence instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string name, string dependence";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindByName(string name)
	{
		return instance.FindByKey("name", name);
	}
}
