/// <summary>
/// 免疫：shows the immune label over the source fighter.
/// </summary>
public class ImmuneAction : CombatWordAction
{
    public override string GetName()
    {
        return "immune";
    }

    public static ImmuneAction New()
    {
        return new ImmuneAction();
    }
}
