/// <summary>
/// Config table status (rows in etc/game/temp/status).
/// </summary>
public class GameConfig_status : GameConfigBase
{
	public static GameConfig_status instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string alias, int status, int dimension, int can_publish, int icon";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
