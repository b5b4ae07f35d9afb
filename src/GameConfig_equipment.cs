/// <summary>
/// Config table equipment (rows in etc/game/temp/equipment, sorted by class_id).
/// </summary>
public class GameConfig_equipment : GameConfigBase
{
	public static GameConfig_equipment instance;

	void Awake()
	{
		// Sets the static instance used by FindByClassId; a copy of this component that awakes
		// later would replace it.
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int class_id, string dbase, string name, int icon, string unit, int level_request, string sell_price, string buy_price, int rank, int apply_desc_script, int short_desc_script, string desc, int step, int equip_type, int base_type, string skills";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindByClassId(int classId)
	{
		// Matches on class_id, the first column in desc, and needs Awake to have set instance
		// first.
		return instance.FindByKey("class_id", classId);
	}
}
