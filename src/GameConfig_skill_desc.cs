/// <summary>
/// Config table skill_desc (rows in etc/game/temp/skill_desc, sorted by skill_id).
/// </summary>
public class GameConfig_skill_desc : GameConfigBase
{
	public static GameConfig_skill_desc instance;

	void Awake()
	{
		// Sets the static instance through which this table is read.
		instance = this;
	}

	public override string desc
	{
		get
		{
			// Twenty-three columns keyed by skill_id; damage, aura, awake, self and round each
			// come as a script int, a desc string and an arg string.
			return "int skill_id, string name, int icon, string dark_icon, int script_desc, string fixed_desc, string desc_arg, int damage_script, string damage_desc, string damage_arg, int aura_script, string aura_desc, string aura_arg, int awake_script, string awake_desc, string awake_arg, int self_script, string self_desc, string self_arg, int round_script, string round_desc, string round_arg, string target_desc";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
