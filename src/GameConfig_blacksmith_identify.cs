/// <summary>
/// Config table blacksmith_identify (rows in etc/game/temp/blacksmith_identify, sorted by pos).
/// </summary>
public class GameConfig_blacksmith_identify : GameConfigBase
{
	public static GameConfig_blacksmith_identify instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string pos, string prop0, string prop1, string prop2, string prop3, string prop4";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
