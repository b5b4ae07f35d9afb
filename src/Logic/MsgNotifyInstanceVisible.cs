/*
 * Passes the visible_data entry of the payload to InstanceM.SetVisibleData unchanged.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyInstanceVisible : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_instance_visible";
        }

        public void Go(LPCValue para)
        {
            InstanceM.SetVisibleData(para.AsMapping["visible_data"]);
        }
    }
}
