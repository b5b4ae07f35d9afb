/*
 * Handles msg_notify_instance_room_type by passing the room_type entry, not the whole payload, to
 * InstanceM.SetRoomType.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyInstanceRoomType : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_instance_room_type";
        }

        public void Go(LPCValue para)
        {
            InstanceM.SetRoomType(para.AsMapping["room_type"]);
        }
    }
}
