/*
 * Registers a handler for MSG_NOTIFY_COMPOSE_PET whose Go does nothing with the payload.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyComposePet : MsgHandler
    {
        public string GetName()
        {
            return "MSG_NOTIFY_COMPOSE_PET";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
