using System.Collections.Generic;

/// <summary>
/// Config table die_ani (rows in etc/game/temp/die_ani, sorted by model).
/// </summary>
public class GameConfig_die_ani : GameConfigBase
{
	public static GameConfig_die_ani instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int model, int status, string switch_texture, int switch_model, string name";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	/// <summary>
	/// The rows of a model with the given status, or null when there are none.
	/// </summary>
	public static IRow[] FindByModelAndStatus(int model, int status)
	{
		IRow[] rows = instance.FindAllByKey("model", model);
		if (rows == null)
		{
			return null;
		}
		List<IRow> res = new List<IRow>();
		foreach (IRow row in rows)
		{
			if (row.Query<int>("status") == status)
			{
				res.Add(row);
			}
		}
		return res.Count > 0 ? res.ToArray() : null;
	}
}
