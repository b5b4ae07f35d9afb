/// <summary>
/// Config table daily_task_item (rows in etc/game/temp/daily_task_item, sorted by id).
/// </summary>
public class GameConfig_daily_task_item : GameConfigBase
{
	public static GameConfig_daily_task_item instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, int request, string desc, string item_desc, int foreDone";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
