/// <summary>
/// Config table rank_npc_model (rows in etc/game/temp/rank_npc_model, sorted by style).
/// </summary>
public class GameConfig_rank_npc_model : GameConfigBase
{
	public static GameConfig_rank_npc_model instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int style, string name";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
