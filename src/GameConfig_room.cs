/// <summary>
/// Config table room (rows in etc/game/temp/room, sorted by rno).
/// </summary>
public class GameConfig_room : GameConfigBase
{
	public static GameConfig_room instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "int rno, int area_id, string dbase, string name, string category, string room_type";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
