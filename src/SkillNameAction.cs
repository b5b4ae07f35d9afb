/// <summary>
/// 技能名称
/// </summary>
public class SkillNameAction : IAction
{
	private const string actionName = "skillName";
	private int effectID;
	
	public SkillNameAction()
	{
	}
	
	public override string GetName()
	{
		return actionName;
	}
	
	/// <summary>
	/// The source fighter is resolved here at creation, so Play uses the fighter found at that
	/// time.
	/// </summary>
	public static SkillNameAction New(int effectID, string sourceRid)
	{
		SkillNameAction act = new SkillNameAction();
		act.effectID = effectID;
		act.source = Logic.CombatM.GetFighter(sourceRid) as Logic.Char;
		return act;
	}
	
	public override void Play()
	{
		try {
			// State is set to ended before any check, so every early return still finishes the
			// action.
			state = STATE_END;
			
			// 只把战斗技能的名字飘到屏幕上
			if (effectID < 100 || effectID == 9999)
			{
				return;
			}
			
			Logic.Dbase skillInfo = Logic.SkillM.GetSkillInfo(effectID);
			if (skillInfo != null && skillInfo.Query("dbase/showname", -1) == 0)
			{
				return;
			}
			
			// 只把战斗技能的名字飘到屏幕上
			IRow row = EffectM.GetEffect(effectID);
			if (row != null && row.Query<int>("xuetong") != 0) {
				return;
			}
			
			CombatSkillInfo.Play(effectID, source.Query<int>("actor_type"));
		} catch {
		}
	}
	
	public override void Abort()
	{
	}
}
