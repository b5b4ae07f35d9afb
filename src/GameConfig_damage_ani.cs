/// <summary>
/// Config table damage_ani (rows in etc/game/temp/damage_ani).
/// </summary>
public class GameConfig_damage_ani : GameConfigBase
{
	public static GameConfig_damage_ani instance;

	void Awake()
	{
		// Awake sets the shared instance, so if there is more than one such component, the last
		// one awakened is the one kept.
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int hp, int switch, int model, string name, int id, string damage, string idle";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
