/*
 * Answers to msg_refresh_affect and ignores the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgRefreshAffect : MsgHandler
    {
        public string GetName()
        {
            return "msg_refresh_affect";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
