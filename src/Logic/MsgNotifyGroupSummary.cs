/*
 * Handles msg_notify_group_summary by passing the payload unchanged to GroupM.SetGroupData.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyGroupSummary : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_group_summary";
        }

        public void Go(LPCValue para)
        {
            GroupM.SetGroupData(para);
        }
    }
}
