/// <summary>
/// Newbie step numbers that Player reads (NewBie.Step counts up through the tutorial). The code
/// gives no value: this one is the skill-learning step that SkillPanelController also waits for.
/// </summary>
public static class Step
{
	public const int ACTIONS8_LEARN_R6_END = 1400;
}
