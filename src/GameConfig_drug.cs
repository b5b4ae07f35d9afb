/// <summary>
/// Config table drug (rows in etc/game/temp/drug, sorted by class_id).
/// </summary>
public class GameConfig_drug : GameConfigBase
{
	public static GameConfig_drug instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int class_id, string dbase";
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
