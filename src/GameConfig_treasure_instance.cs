/// <summary>
/// Config table treasure_instance (rows in etc/game/temp/treasure_instance, sorted by step).
/// </summary>
public class GameConfig_treasure_instance : GameConfigBase
{
	public static GameConfig_treasure_instance instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int step, string chapter, string treasure_name, string desc, string type";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	/// <summary>
	/// The treasure row of a chapter (its en name), or null.
	/// </summary>
	public IRow FindItemByChapterName(string chapter)
	{
		foreach (IRow row in Values)
		{
			if (row.Query<string>("chapter") == chapter)
			{
				return row;
			}
		}
		return null;
	}
}
