/// <summary>
/// Config table xml_rules (rows in etc/game/temp/xml_rules, sorted by rule_name).
/// </summary>
public class GameConfig_xml_rules : GameConfigBase
{
	public static GameConfig_xml_rules instance;

	void Awake()
	{
		instance = this;
	}

	public override string desc
	{
		get
		{
			return "string rule_name, string pos, int script_no, string script_arg, int amount, int essential, string condition_desc, string property_desc, string condition";
		}
	}

	public override IRow NewRow()
	{
		return new IRow(columns, types);
	}
}
