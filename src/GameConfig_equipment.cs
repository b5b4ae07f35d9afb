/// <summary>
/// Config table equipment (rows in etc/game/temp/equipment, sorted by class_id).
/// </summary>
public class GameConfig_equipment : GameConfigBase
{
	public static GameConfig_equipment instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int class_id";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindByClassId(int classId)
	{
		return instance.FindByKey("class_id", classId);
	}
}
