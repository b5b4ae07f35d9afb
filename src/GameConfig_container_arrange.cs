/// <summary>
/// Config table container_arrange (rows in etc/game/temp/container_arrange, sorted by type).
/// </summary>
public class GameConfig_container_arrange : GameConfigBase
{
	public static GameConfig_container_arrange instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int type, string page";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
