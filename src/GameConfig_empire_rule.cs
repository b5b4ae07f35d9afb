/// <summary>
/// Config table empire_rule (rows in etc/game/temp/empire_rule, sorted by area_id).
/// </summary>
public class GameConfig_empire_rule : GameConfigBase
{
	public static GameConfig_empire_rule instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int area_id";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
