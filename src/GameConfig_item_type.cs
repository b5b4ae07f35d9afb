/// <summary>
/// Config table item_type (rows in etc/game/temp/item_type, sorted by item_type).
/// </summary>
public class GameConfig_item_type : GameConfigBase
{
	public static GameConfig_item_type instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int item_type, string desc";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
