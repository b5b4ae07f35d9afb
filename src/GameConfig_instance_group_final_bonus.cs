/// <summary>
/// Config table instance_group_final_bonus (rows in etc/game/temp/instance_group_final_bonus).
/// </summary>
public class GameConfig_instance_group_final_bonus : GameConfigBase
{
	public static GameConfig_instance_group_final_bonus instance;

	void Awake()
	{
		// Makes this component the shared instance that other code reaches through the static
		// field.
		instance = this;
	}

	public override string desc
	{
		get
		{
			// All three columns are strings, with group listed first.
			return "string group, string step, string bonus_para";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
