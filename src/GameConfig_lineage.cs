/// <summary>
/// Config table lineage (rows in etc/game/temp/lineage, sorted by id).
/// </summary>
public class GameConfig_lineage : GameConfigBase
{
	public static GameConfig_lineage instance;

	void Awake()
	{
		// Stores this component in the static field that FindById reads.
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string name, int max_level, int icon, int constellation, int background, int can_extract, int skill, string prop, string upgrade_require, int rarity, string skill_keypoint";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindById(int id)
	{
		// Looks a row up by id, the first of the twelve desc columns, through the base FindByKey.
		return instance.FindByKey("id", id);
	}
}
