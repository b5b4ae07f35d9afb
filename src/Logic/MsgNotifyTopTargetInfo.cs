/*
 * Answers to MSG_NOTIFY_TOP_TARGET_INFO and does nothing with the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyTopTargetInfo : MsgHandler
    {
        public string GetName()
        {
            return "MSG_NOTIFY_TOP_TARGET_INFO";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
