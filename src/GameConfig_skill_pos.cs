/// <summary>
/// Config table skill_pos (rows in etc/game/temp/skill_pos, sorted by department).
/// </summary>
public class GameConfig_skill_pos : GameConfigBase
{
	public static GameConfig_skill_pos instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string department, int skill_id";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	/// <summary>
	/// The skill positions of a department ("<style>Phyical", "<style>Magic"); none gives an empty array.
	/// </summary>
	public static IRow[] FindByDepartment(string department)
	{
		IRow[] rows = instance.FindAllByKey("department", department);
		return rows ?? new IRow[0];
	}
}
