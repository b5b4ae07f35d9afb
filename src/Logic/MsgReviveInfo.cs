/*
 * Answers to msg_revive_info and leaves the payload unused.
 */
namespace Logic
{
    using Meldevio;
    using Logic.LPC;

    public class MsgReviveInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_revive_info";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
