using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// 无效：shows the invalid label over the source fighter, like AbortAction.
/// </summary>
public class InvalidAction : IAction
{
    public override string GetName()
    {
        return "invalid";
    }

    public static InvalidAction New()
    {
        InvalidAction act = new InvalidAction();
        return act;
    }

    /// <summary>
    /// Any exception is swallowed, so a missing fighter cannot break playback.
    /// </summary>
    public override void Play()
    {
        try
        {
            if (source != null)
            {
                CombatFontCtr.Show("invalid", source.GetRid());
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
