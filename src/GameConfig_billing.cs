/// <summary>
/// Config table billing (rows in etc/game/temp/billing, sorted by group).
/// </summary>
public class GameConfig_billing : GameConfigBase
{
	public static GameConfig_billing instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string group";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
