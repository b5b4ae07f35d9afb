/// <summary>
/// Config table miracle_instance (rows in etc/game/temp/miracle_instance, sorted by step).
/// </summary>
public class GameConfig_miracle_instance : GameConfigBase
{
	public static GameConfig_miracle_instance instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int step, int faith_base";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
