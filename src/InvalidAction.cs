/// <summary>
/// 无效：shows the invalid label over the source fighter.
/// </summary>
public class InvalidAction : CombatWordAction
{
    public override string GetName()
    {
        return "invalid";
    }

    public static InvalidAction New()
    {
        return new InvalidAction();
    }
}
