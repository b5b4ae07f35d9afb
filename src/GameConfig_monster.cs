/// <summary>
/// Config table monster (rows in etc/game/temp/monster, sorted by class_id).
/// </summary>
public class GameConfig_monster : GameConfigBase
{
	public static GameConfig_monster instance;

	void Awake()
	{
		// Sets the static instance that FindByClassId reads.
		instance = this;
	}

	public override string desc
	{
		get
		{
			// Seventeen columns keyed by class_id; one column is named int, so it reads "int int".
			return "int class_id, string race, int style, string name, string pinyin, int icon, string monster_type, string unit, int gender, string special, int level, int str, int int, int dex, int vit, string skills, string dbase";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindByClassId(int classId)
	{
		// Searches the class_id column through the base FindByKey for one row.
		return instance.FindByKey("class_id", classId);
	}
}
