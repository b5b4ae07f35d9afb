/// <summary>
/// Config table effect (rows in etc/game/temp/effect, sorted by id).
/// </summary>
public class GameConfig_effect : GameConfigBase
{
	/// <summary>
	/// Publishes this component as the shared instance; every static lookup in this class reads it,
	/// so they need Awake to have run first.
	/// </summary>
	public static GameConfig_effect instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string die_name, string action, string attrib_detail, string shake, string specify_sequence, string default_sequence, int hung_style, string hung_point, string damage_ani, string para, string closeup, int nextscene, int reset_model, int effect_type, int xuetong";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	/// <summary>
	/// Looks a row up by the id column, the first entry in desc.
	/// </summary>
	public static IRow FindById(int id)
	{
		return instance.FindByKey("id", id);
	}
}
