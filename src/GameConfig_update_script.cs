/// <summary>
/// Config table update_script (rows in etc/game/temp/update_script, sorted by type).
/// </summary>
public class GameConfig_update_script : GameConfigBase
{
	public static GameConfig_update_script instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int type, int script";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
