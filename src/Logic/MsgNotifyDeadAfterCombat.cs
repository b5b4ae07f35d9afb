/*
 * Handles msg_notify_dead_after_combat by turning CombatM.EnableAutoCombat off; the payload is not
 * read.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyDeadAfterCombat : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_dead_after_combat";
        }

        public void Go(LPCValue para)
        {
            CombatM.EnableAutoCombat = false;
        }
    }
}
