/*
 * Wraps a system notice into a chat message mapping with type and message keys and adds it to
 * ChatRoomM.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgSystemNotifyEx : MsgHandler
    {
        public string GetName()
        {
            return "msg_system_notify_ex";
        }

        public void Go(LPCValue para)
        {
            LPCValue msg = LPCValueFactory.CreateMapping();
            // A missing or zero chat_room_type falls back to the notice type, so type 3 stays 3
            // but 0 becomes CHATROOM_TYPE_NOTICE.
            if ((para.AsMapping["chat_room_type"] != null) && (para.AsMapping["chat_room_type"].AsInt != 0))
            {
                msg.AsMapping["type"] = LPCValueFactory.Create(para.AsMapping["chat_room_type"].AsInt);
            }
            else
            {
                msg.AsMapping["type"] = LPCValueFactory.Create(ChatRoomConfig.CHATROOM_TYPE_NOTICE);
            }
            msg.AsMapping["message"] = para.AsMapping["msg"];
            ChatRoomM.AddMessage(msg);
        }
    }
}
