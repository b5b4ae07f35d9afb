/// <summary>
/// Config table model (rows in etc/game/temp/model, sorted by model_id).
/// </summary>
public class GameConfig_model : GameConfigBase
{
	public static GameConfig_model instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int model_id, string body, string combat_icon, string base, string stand, string body_texture, string combat_stand, string stand_random_action, string walk, string damage_back, string damage";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
