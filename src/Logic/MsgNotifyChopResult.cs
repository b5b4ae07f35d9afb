/*
 * Handles msg_notify_chop_result by passing the whole payload to ArenaM.SetchopResult.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyChopResult : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_chop_result";
        }

        public void Go(LPCValue para)
        {
            ArenaM.SetchopResult(para);
        }
    }
}
