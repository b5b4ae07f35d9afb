/// <summary>
/// Config table skill (rows in etc/game/temp/skill, sorted by id).
/// </summary>
public class GameConfig_skill : GameConfigBase
{
	public static GameConfig_skill instance;

	void Awake()
	{
		// Stores this component as the static instance that FindById reads.
		instance = this;
	}

	public override string desc
	{
		get
		{
			// Twenty-seven columns; id leads and is the lookup key, while skill_id is a separate
			// int column.
			return "int id, int skill_id, int icon, int rank, int skill_upper, string name, int cooldown, int effect_type, string type_desc, string attrib, int attrib_style, string attrib_detail, string need_attrib, int effect_id, string effect_arg, string basic_skills, string apply, string prop, string select_num, int skill_point, int cost_script, string cost_arg, string skill_cost, int skill_effect_type, string skill_damage_fix_co, string bonus_desc, string dbase";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindById(int id)
	{
		// Matches the id column rather than skill_id, returning what the base FindByKey gives.
		return instance.FindByKey("id", id);
	}
}
