/// <summary>
/// Config table ios_skill_book_types (rows in etc/game/temp/ios_skill_book_types).
/// </summary>
public class GameConfig_ios_skill_book_types : GameConfigBase
{
	public static GameConfig_ios_skill_book_types instance;

	void Awake()
	{
		// Sets the static instance through which this table's rows are reached.
		instance = this;
	}

	public override string desc
	{
		get
		{
			// Four columns, two ints and two strings, with floor listed first.
			return "int floor, string name, string desc, int icon";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
