/// <summary>
/// Config table fly_away (rows in etc/game/temp/fly_away, sorted by id).
/// </summary>
public class GameConfig_fly_away : GameConfigBase
{
	public static GameConfig_fly_away instance;

	void Awake()
	{
		// Stores this component in the static field so FindById can reach the loaded rows without
		// holding a reference.
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string stop1_ani, int stop1_len, string stop2_ani, int stop2_len, string back_ani, int back_len, int flyaway, int hp, int switch, string out_ani1, int out_len1, string out_ani2, int out_len2, string out_ani3, int out_len3";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindById(int id)
	{
		// Finds the row whose id column matches; id leads the desc column list.
		return instance.FindByKey("id", id);
	}
}
