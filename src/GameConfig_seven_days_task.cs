/// <summary>
/// Config table seven_days_task (rows in etc/game/temp/seven_days_task).
/// </summary>
public class GameConfig_seven_days_task : GameConfigBase
{
	public static GameConfig_seven_days_task instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int day, string name, int id";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
