/// <summary>
/// Config table instance_data (rows in etc/game/temp/instance_data, sorted by class_id).
/// </summary>
public class GameConfig_instance_data : GameConfigBase
{
	public static GameConfig_instance_data instance;

	void Awake()
	{
		// Registers this component as the table that the static FindByClassId call searches.
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int class_id, int level, string instance_name, string normal, string unusual, string steal, string skin, string collect, int sort_weight, string dbase";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindByClassId(int classId)
	{
		// Matches class_id, the first desc column; other columns such as level or instance_name
		// are not searched by this method.
		return instance.FindByKey("class_id", classId);
	}
}
