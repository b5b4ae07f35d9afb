/// <summary>
/// Config table devil_equip (rows in etc/game/temp/devil_equip, sorted by class_id).
/// </summary>
public class GameConfig_devil_equip : GameConfigBase
{
	public static GameConfig_devil_equip instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int class_id, string sub, int main, int resonance, string resonance_formula";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
