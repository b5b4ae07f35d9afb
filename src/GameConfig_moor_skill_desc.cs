/// <summary>
/// Config table moor_skill_desc (rows in etc/game/temp/moor_skill_desc, sorted by skill_id).
/// </summary>
public class GameConfig_moor_skill_desc : GameConfigBase
{
	public static GameConfig_moor_skill_desc instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int skill_id, string skill_name, int icon, string skill_desc";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}

	public static IRow FindByKey(int skillId)
	{
		return instance.FindByKey("skill_id", skillId);
	}
}
