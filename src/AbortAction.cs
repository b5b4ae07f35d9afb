using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// Shows the abort label over the source fighter and ends at once (CombatWordAction).
/// </summary>
public class AbortAction : CombatWordAction
{
    public override string GetName()
    {
        return "abort";
    }

    public static AbortAction New()
    {
        AbortAction act = new AbortAction();
        return act;
    }
}
