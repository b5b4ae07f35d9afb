/// <summary>
/// Config table special (rows in etc/game/temp/special, sorted by id).
/// </summary>
public class GameConfig_special : GameConfigBase
{
	public static GameConfig_special instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, int reflect_id, string name, int icon, string special_type, string prop_script, string script_para, int rank";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
