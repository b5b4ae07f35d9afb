using UnityEngine;
using Logic;

/// <summary>
/// Shows a combat word (its name) over the source fighter and ends at once, like AbortAction.
/// Any exception is swallowed, so a missing fighter cannot break playback.
/// </summary>
public abstract class CombatWordAction : IAction
{
    public override void Play()
    {
        try
        {
            if (source != null)
            {
                CombatFontCtr.Show(GetName(), source.GetRid());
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
