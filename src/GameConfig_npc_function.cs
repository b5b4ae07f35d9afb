/// <summary>
/// Config table npc_function (rows in etc/game/temp/npc_function, sorted by npc_rno).
/// </summary>
public class GameConfig_npc_function : GameConfigBase
{
	public static GameConfig_npc_function instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int npc_rno, string function_name";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
