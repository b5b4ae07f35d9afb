/*
 * Registers a handler for msg_miracle_faith_bonus whose Go does nothing with the payload.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgMiracleFaithBonus : MsgHandler
    {
        public string GetName()
        {
            return "msg_miracle_faith_bonus";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
