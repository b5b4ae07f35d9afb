/// <summary>
/// 血统技：SkillNameAction leaves out skills whose effect row has xuetong set; this action shows their
/// banner (in the lineage style of CombatSkillInfo) for the source's side.
/// </summary>
public class LineageAction : IAction
{
	private const string actionName = "lineage";
	private int effectID;

	public override string GetName()
	{
		return actionName;
	}

	public static LineageAction New(int effectID)
	{
		LineageAction act = new LineageAction();
		act.effectID = effectID;
		return act;
	}

	public override void Play()
	{
		try {
			state = STATE_END;
			if (source == null) return;
			IRow row = EffectM.GetEffect(effectID);
			if (row == null || row.Query<int>("xuetong") == 0) return;
			CombatSkillInfo.Play(effectID, source.Query<int>("actor_type"));
		} catch {
		}
	}

	public override void Abort()
	{
		state = STATE_END;
	}
}
