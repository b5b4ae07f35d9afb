/// <summary>
/// Config table new_char (rows in etc/game/temp/new_char, sorted by style).
/// </summary>
public class GameConfig_new_char : GameConfigBase
{
	public static GameConfig_new_char instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int style, int gender, int model, string attack, string endurance, string range, string speed, string desc, string physkill, string magskill, string skills";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
