/// <summary>
/// Config table devil_instance (rows in etc/game/temp/devil_instance, sorted by step).
/// </summary>
public class GameConfig_devil_instance : GameConfigBase
{
	public static GameConfig_devil_instance instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int step, string title, int icon, int level, string belong, string desc, string name, string function, int jigsaw, string btn_name, string mainline, string round_name";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
