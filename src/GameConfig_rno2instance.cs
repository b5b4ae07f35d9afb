/// <summary>
/// Config table rno2instance (rows in etc/game/temp/rno2instance, sorted by instance).
/// </summary>
public class GameConfig_rno2instance : GameConfigBase
{
	public static GameConfig_rno2instance instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string instance, int game_mode, string instance_en, string worldmap, string title, int exit_rno, int level, int icon, string texture";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
