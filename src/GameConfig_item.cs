/// <summary>
/// Config table item (rows in etc/game/temp/item, sorted by class_id).
/// </summary>
public class GameConfig_item : GameConfigBase
{
	public static GameConfig_item instance;

	void Awake()
	{
		// Registers this component as the instance that FindByClassId reads.
		instance = this;
	}

	public override string desc
	{
		get
		{
			// Twenty columns: the same layout as the equipment table's desc, with item_type,
			// apply, combined and max_amount added.
			return "int class_id, string dbase, string name, int icon, int item_type, string unit, int apply, int combined, int max_amount, int level_request, string sell_price, string buy_price, int rank, int apply_desc_script, int short_desc_script, string desc, int step, int equip_type, int base_type, string skills";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindByClassId(int classId)
	{
		// Looks up a single row by class_id, the first column.
		return instance.FindByKey("class_id", classId);
	}
}
