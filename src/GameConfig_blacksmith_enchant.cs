/// <summary>
/// Config table blacksmith_enchant (rows in etc/game/temp/blacksmith_enchant, sorted by id).
/// </summary>
public class GameConfig_blacksmith_enchant : GameConfigBase
{
	public static GameConfig_blacksmith_enchant instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string name, int color, string icon, string attack, string defense, string assist";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
