/// <summary>
/// Config table pet_skill_recommend_desc (rows in etc/game/temp/pet_skill_recommend_desc, sorted by class_id).
/// </summary>
public class GameConfig_pet_skill_recommend_desc : GameConfigBase
{
	public static GameConfig_pet_skill_recommend_desc instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int class_id, string desc";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
