/// <summary>
/// Config table instance_final_bonus (rows in etc/game/temp/instance_final_bonus, sorted by id).
/// </summary>
public class GameConfig_instance_final_bonus : GameConfigBase
{
	public static GameConfig_instance_final_bonus instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int id, string instance, string step, string desc, string bonus_para";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindById(int id)
	{
		return instance.FindByKey("id", id);
	}
}
