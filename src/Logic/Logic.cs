using UnityEngine;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// Hook helper.
    /// Msg filter hook.
    /// </summary>
    /// <param name="cmd">Cmd.</param>
    /// <param name="para">Para.</param>
    public delegate bool MsgFilterHook(string cmd, LPCValue para);

    /// <summary>
    /// Msg hook.
    /// </summary>
    /// <param name="cmd">Cmd.</param>
    /// <param name="para">Para.</param>
    public delegate void MsgHook(string cmd, LPCValue para);

    /// <summary>
    /// Msg after exe.
    /// </summary>
    public delegate void MsgExecutedHook(string cmd);

    /// <summary>
    /// Hook for logout.
    /// </summary>
    public delegate void SetExitHook();

    /// <summary>
    /// A handler exposes a name through GetName and receives the message payload through Go.
    /// </summary>
    public interface MsgHandler
    {
        string GetName();
        void Go(LPCValue para);
    }

    /// <summary>
    /// Values are explicit so stored or sent stage numbers stay fixed; None is 0, the default.
    /// </summary>
    public enum WorldCupType
    {
        None = 0,
        IsGroup = 1,
        Is16Into8 = 2,
        Is8Into4 = 3,
        IsSemifinals = 4,
        IsFinals = 5,
    }

}
