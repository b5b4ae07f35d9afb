/// <summary>
/// Config table instance_logical_map (rows in etc/game/temp/instance_logical_map).
/// </summary>
public class GameConfig_instance_logical_map : GameConfigBase
{
	public static GameConfig_instance_logical_map instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int rno, string around_rno";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
