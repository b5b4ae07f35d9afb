/*
 * Shows an alert built from the L.MsgNotifyQueuePosition_1 format, filled with the integer
 * position from the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyQueuePosition : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_queue_position";
        }

        public void Go(LPCValue para)
        {
            App.alart.Show(string.Format(L.MsgNotifyQueuePosition_1, para.AsMapping["position"].AsInt));
        }
    }
}
