/// <summary>
/// Config table suit_sub_parts (rows in etc/game/temp/suit_sub_parts, sorted by class_id).
/// </summary>
public class GameConfig_suit_sub_parts : GameConfigBase
{
	public static GameConfig_suit_sub_parts instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int class_id, int id, int step";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
