/*
 * Answers to msg_notify_top_list and ignores the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyTopList : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_top_list";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
