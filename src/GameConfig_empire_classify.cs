/// <summary>
/// Config table empire_classify (rows in etc/game/temp/empire_classify, sorted by area_id).
/// </summary>
public class GameConfig_empire_classify : GameConfigBase
{
	public static GameConfig_empire_classify instance;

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
