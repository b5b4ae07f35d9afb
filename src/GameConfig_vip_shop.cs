/// <summary>
/// Config table vip_shop (rows in etc/game/temp/vip_shop, sorted by id).
/// </summary>
public class GameConfig_vip_shop : GameConfigBase
{
	public static GameConfig_vip_shop instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, int vip_level, string cost, string name, int pos, int prime_price, string icon, int color, int daily_clear, int buy_limit, int record_id, int container_require, string desc_script";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
