/// <summary>
/// Config table human_invade (rows in etc/game/temp/human_invade, sorted by step).
/// </summary>
public class GameConfig_human_invade : GameConfigBase
{
	public static GameConfig_human_invade instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int step, int level, string name, int icon";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
