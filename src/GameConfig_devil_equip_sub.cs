/// <summary>
/// Config table devil_equip_sub (rows in etc/game/temp/devil_equip_sub, sorted by sub_id).
/// </summary>
public class GameConfig_devil_equip_sub : GameConfigBase
{
	public static GameConfig_devil_equip_sub instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int sub_id, string name, int icon, int prop, string formula";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
