/*
 * An action named "abort" that, when played, shows an "abort" combat text over its source fighter,
 * never reports itself as playing and always reports itself as ended.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class AbortAction : IAction
{
    public override string GetName()
    {
        return "abort";
    }

    public static AbortAction New()
    {
        return new AbortAction();
    }

    public override void Play()
    {
        try
        {
            if (source != null)
            {
                CombatFontCtr.Show("abort", source.GetRid());
            }
        }
        catch { }
    }

    public override void Abort()
    {
    }

    public override bool IsPlaying()
    {
        return false;
    }

    public override bool IsEnd()
    {
        return true;
    }
}
