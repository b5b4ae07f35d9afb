/// <summary>
/// Config table moor_explore_special (rows in etc/game/temp/moor_explore_special, sorted by event_id).
/// </summary>
public class GameConfig_moor_explore_special : GameConfigBase
{
	public static GameConfig_moor_explore_special instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int event_id, string desc";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
