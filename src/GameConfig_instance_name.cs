/// <summary>
/// Config table instance_name (rows in etc/game/temp/instance_name, sorted by en).
/// </summary>
public class GameConfig_instance_name : GameConfigBase
{
	public static GameConfig_instance_name instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string en, string icon, string cn";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
