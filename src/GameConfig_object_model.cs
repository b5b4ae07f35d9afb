/// <summary>
/// Config table object_model (rows in etc/game/temp/object_model, sorted by class_id).
/// </summary>
public class GameConfig_object_model : GameConfigBase
{
	public static GameConfig_object_model instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int class_id, int model_id";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
