/// <summary>
/// Config table charge_vip (rows in etc/game/temp/charge_vip).
/// </summary>
public class GameConfig_charge_vip : GameConfigBase
{
	public static GameConfig_charge_vip instance;

	void Awake()
	{
		// Whichever instance wakes last is the one that other code reaches through the static
		// instance field.
		instance = this;
	}

	public override string desc
	{
		get
		{
			// Seven columns, each given as its type followed by its name, separated by commas.
			return "int sum_score, int rank, string gift_desc, string privilege_desc, int level, string platform, string privilege";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
