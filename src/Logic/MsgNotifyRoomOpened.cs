/*
 * Logs the raw payload, hands it to InstanceM.OpenRoom, then calls
 * PhoneCache.instance.InstanceMonster, in that order.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyRoomOpened : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_room_opened";
        }

        public void Go(LPCValue para)
        {
            App.log.Trace("MsgNotifyRoomOpened.cs", "副本房间打开了: {0}", new object[] { para.ToString() });
            InstanceM.OpenRoom(para);
            PhoneCache.instance.InstanceMonster();
        }
    }
}
