/// <summary>
/// Config table pet_evaluate (rows in etc/game/temp/pet_evaluate, sorted by rank).
/// </summary>
public class GameConfig_pet_evaluate : GameConfigBase
{
	public static GameConfig_pet_evaluate instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int rank, int high_property, int low_property, int skill_score";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
