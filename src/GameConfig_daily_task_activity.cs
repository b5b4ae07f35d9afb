/// <summary>
/// Config table daily_task_activity (rows in etc/game/temp/daily_task_activity, sorted by id).
/// </summary>
public class GameConfig_daily_task_activity : GameConfigBase
{
	public static GameConfig_daily_task_activity instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, int activity";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
