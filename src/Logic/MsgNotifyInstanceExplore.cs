/*
 * Handles msg_notify_instance_explore by passing the payload's integer rno to
 * InstanceM.ClearExplore.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyInstanceExplore : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_instance_explore";
        }

        public void Go(LPCValue para)
        {
            InstanceM.ClearExplore(para.AsMapping["rno"].AsInt);
        }
    }
}
