/*
 * Registers a handler for msg_mi_account_info whose Go ignores the payload.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgMiAccountInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_mi_account_info";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
