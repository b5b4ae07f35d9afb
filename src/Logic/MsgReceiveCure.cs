/*
 * Answers to msg_receive_cure and does nothing with the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgReceiveCure : MsgHandler
    {
        public string GetName()
        {
            return "msg_receive_cure";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
