/// <summary>
/// Config table jigsaw (rows in etc/game/temp/jigsaw, sorted by suit).
/// </summary>
public class GameConfig_jigsaw : GameConfigBase
{
	public static GameConfig_jigsaw instance;

	void Awake()
	{
		// Sets the static instance that FindBySuitName scans.
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int suit, string name, int cd, int max_level, int bit, string icon, string chip_num, int color, string cost_attrib, string active_type, string desc_script, int limit, string bonus_type, string check_arg, int sort, string tag_icon";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	/// <summary>
	/// Walks Values in order comparing the name column, not the suit key, and returns the first
	/// match, so a repeated name yields its earliest row and an absent name yields null.
	/// </summary>
	public static IRow FindBySuitName(string suitName)
	{
		foreach (IRow row in instance.Values)
		{
			if (row.Query<string>("name") == suitName)
			{
				return row;
			}
		}
		return null;
	}
}
