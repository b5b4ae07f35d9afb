/// <summary>
/// Config table talent_skill (rows in etc/game/temp/talent_skill, sorted by id).
/// </summary>
public class GameConfig_talent_skill : GameConfigBase
{
	public static GameConfig_talent_skill instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string desc_script, string name, int max_level, int icon";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
