/// <summary>
/// Config table god_equip (rows in etc/game/temp/god_equip, sorted by id).
/// </summary>
public class GameConfig_god_equip : GameConfigBase
{
	public static GameConfig_god_equip instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string name, int god_rank, int god_faith, int equipindex, int icon, int max_level, string prop";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
