using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// 免疫：shows the immune label over the source fighter, like AbortAction.
/// </summary>
public class ImmuneAction : IAction
{
    public override string GetName()
    {
        return "immune";
    }

    public static ImmuneAction New()
    {
        ImmuneAction act = new ImmuneAction();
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
                CombatFontCtr.Show("immune", source.GetRid());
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
