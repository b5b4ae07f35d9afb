/// <summary>
/// Config table gang_stall (rows in etc/game/temp/gang_stall, sorted by id).
/// </summary>
public class GameConfig_gang_stall : GameConfigBase
{
	public static GameConfig_gang_stall instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string name, int icon, string property";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindById(int id)
	{
		return instance.FindByKey("id", id);
	}
}
