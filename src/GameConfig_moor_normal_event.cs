/// <summary>
/// Config table moor_normal_event (rows in etc/game/temp/moor_normal_event, sorted by id).
/// </summary>
public class GameConfig_moor_normal_event : GameConfigBase
{
	public static GameConfig_moor_normal_event instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string icon, string desc";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
