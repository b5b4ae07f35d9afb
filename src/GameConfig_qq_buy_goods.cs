/// <summary>
/// Config table qq_buy_goods (rows in etc/game/temp/qq_buy_goods, sorted by id).
/// </summary>
public class GameConfig_qq_buy_goods : GameConfigBase
{
	public static GameConfig_qq_buy_goods instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string qq_desc, string local_desc, string name, int icon, int num, int buy_price, string pic_url";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
