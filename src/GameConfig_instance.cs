using System.Collections.Generic;

/// <summary>
/// Config table instance (rows in etc/game/temp/instance, sorted by name).
/// </summary>
public class GameConfig_instance : GameConfigBase
{
	public static GameConfig_instance instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string name, string category, int sort, string belong, int vigor, int request_level, string desc, string cn";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindByName(string name)
	{
		return instance.FindByKey("name", name);
	}

	public List<string> GetMainLineBelongs()
	{
		return GetBelongs("mainline");
	}

	public List<string> GetEliteBelongs()
	{
		return GetBelongs("elite");
	}

	public List<string> GetMoorBelongs()
	{
		return GetBelongs("moor");
	}

	/// <summary>
	/// The chapters (belong) of the instances of a category, once each, in table order.
	/// </summary>
	private List<string> GetBelongs(string category)
	{
		List<string> belongs = new List<string>();
		foreach (IRow row in Values)
		{
			string belong = row.Query<string>("belong");
			if (row.Query<string>("category") == category && !belongs.Contains(belong))
			{
				belongs.Add(belong);
			}
		}
		return belongs;
	}
}
