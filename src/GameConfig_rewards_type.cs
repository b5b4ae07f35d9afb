/// <summary>
/// Config table rewards_type (rows in etc/game/temp/rewards_type, sorted by en_name).
/// </summary>
public class GameConfig_rewards_type : GameConfigBase
{
	public static GameConfig_rewards_type instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string en_name, string icon, string ch_name";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindByEnName(string enName)
	{
		return instance.FindByKey("en_name", enName);
	}
}
