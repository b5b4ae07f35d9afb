/// <summary>
/// Config table rank_npc_model (rows in etc/game/temp/rank_npc_model, sorted by style).
/// </summary>
public class GameConfig_rank_npc_model : GameConfigBase
{
	public static GameConfig_rank_npc_model instance;

	void Awake()
	{
		// Sets the static instance so other code can read this table.
		instance = this;
	}

	public override string desc
	{
		get
		{
			// Sixteen columns; only style is an int, while the box, shadow, pos and size
			// coordinates are all stored as strings.
			return "int style, string box_size_x, string box_size_y, string box_size_z, string box_pos_x, string box_pos_y, string box_pos_z, string shadow_x, string shadow_y, string shadow_z, string pos_x, string pos_y, string pos_z, string size_x, string size_y, string name";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
