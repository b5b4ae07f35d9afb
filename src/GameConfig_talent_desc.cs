/// <summary>
/// Config table talent_desc (rows in etc/game/temp/talent_desc, sorted by id).
/// </summary>
public class GameConfig_talent_desc : GameConfigBase
{
	public static GameConfig_talent_desc instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string name, int icon, string group, int max_level, string desc_script";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
