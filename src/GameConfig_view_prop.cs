/// <summary>
/// Config table view_prop (rows in etc/game/temp/view_prop, sorted by group_name).
/// </summary>
public class GameConfig_view_prop : GameConfigBase
{
	public static GameConfig_view_prop instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string group_name, int group_color, string parts";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
