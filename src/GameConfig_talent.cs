/// <summary>
/// Config table talent (rows in etc/game/temp/talent, sorted by id).
/// </summary>
public class GameConfig_talent : GameConfigBase
{
	public static GameConfig_talent instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, int depend_id, int depend_level, string group, string desc_script, string name, int max_level, int icon";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
