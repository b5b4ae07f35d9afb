/// <summary>
/// Config table ios_ex_skills (rows in etc/game/temp/ios_ex_skills, sorted by id).
/// </summary>
public class GameConfig_ios_ex_skills : GameConfigBase
{
	public static GameConfig_ios_ex_skills instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, int color, string name, int upgrade_time, string prop, int icon, string upgrade_request, int book_icon, string conflict";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
