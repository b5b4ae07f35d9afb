/*
 * Registers a handler for msg_miracle_operate_done whose Go does nothing with the payload.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgMiracleOperationDone : MsgHandler
    {
        public string GetName()
        {
            return "msg_miracle_operate_done";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
