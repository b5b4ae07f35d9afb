/// <summary>
/// Config table online_bonus (rows in etc/game/temp/online_bonus, sorted by id).
/// </summary>
public class GameConfig_online_bonus : GameConfigBase
{
	public static GameConfig_online_bonus instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, int time, string bonus_arg";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
