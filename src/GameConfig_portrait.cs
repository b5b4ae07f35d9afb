/// <summary>
/// Config table portrait (rows in etc/game/temp/portrait, sorted by id).
/// </summary>
public class GameConfig_portrait : GameConfigBase
{
	public static GameConfig_portrait instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string icon, string name, int color, string attrib, string price, int time, string information";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
