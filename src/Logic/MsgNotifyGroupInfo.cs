/*
 * Handles msg_notify_group_info by passing the payload unchanged to GroupM.SetGroupInfoData.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyGroupInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_group_info";
        }

        public void Go(LPCValue para)
        {
            GroupM.SetGroupInfoData(para);
        }
    }
}
