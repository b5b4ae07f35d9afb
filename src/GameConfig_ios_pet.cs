/// <summary>
/// Config table ios_pet (rows in etc/game/temp/ios_pet, sorted by id).
/// </summary>
public class GameConfig_ios_pet : GameConfigBase
{
	public static GameConfig_ios_pet instance;

	void Awake()
	{
		// Assigns the static instance so other code can reach this table's rows.
		instance = this;
	}

	public override string desc
	{
		get
		{
			// Eighteen typed columns, each written as its type followed by its name; one column is
			// itself named int, so it reads "int int".
			return "int id, int class_id, string name, int color, string lineage, string init_skills, int str, int int, int dex, int vit, string short_desc, string special_desc, string moor_activate_cost, string cond_desc, string appear_action, int recommend, int list_id, int is_upgrade_pet";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
