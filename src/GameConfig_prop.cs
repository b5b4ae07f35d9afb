/// <summary>
/// Config table prop (rows in etc/game/temp/prop, sorted by prop_id).
/// </summary>
public class GameConfig_prop : GameConfigBase
{
	public static GameConfig_prop instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int prop_id, string apply_script, string apply_arg, int prop_type, int desc_script, string desc_arg, string dbase";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
