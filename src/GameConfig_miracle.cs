/// <summary>
/// Config table miracle (rows in etc/game/temp/miracle, sorted by rank).
/// </summary>
public class GameConfig_miracle : GameConfigBase
{
	public static GameConfig_miracle instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			// Fifteen columns, each written as its type and then its name, separated by commas;
			// rank, the first, is the key the summary gives for sorting the rows.
			return "int rank, string name, int active_request, int rarity, int icon, string type, string faith_request, string faith_prop, string immolate_prop, int skill_id, string skill_key, string half_icon, int sort, string active_rule, string active_desc";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
