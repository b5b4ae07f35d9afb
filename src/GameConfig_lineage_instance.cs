/// <summary>
/// Config table lineage_instance (rows in etc/game/temp/lineage_instance, sorted by step).
/// </summary>
public class GameConfig_lineage_instance : GameConfigBase
{
	public static GameConfig_lineage_instance instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int step, int lineage_base";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
