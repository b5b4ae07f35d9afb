/// <summary>
/// Config table ios_skill_books (rows in etc/game/temp/ios_skill_books, sorted by id).
/// </summary>
public class GameConfig_ios_skill_books : GameConfigBase
{
	public static GameConfig_ios_skill_books instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, int sort, int floor, int skill_id, string name, int icon";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindById(int id)
	{
		return instance.FindByKey("id", id);
	}
}
