/// <summary>
/// Config table moor (rows in etc/game/temp/moor, sorted by chapter).
/// </summary>
public class GameConfig_moor : GameConfigBase
{
	public static GameConfig_moor instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string chapter, int order, int enhance, int extract, int fruit, int grab, int pet, int jigsaw, int evaluate, string explore_icon, string explore_dese, int exchange";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
