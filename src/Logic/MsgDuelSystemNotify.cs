/*
 * Wraps a duel notice as a chat entry whose type is the duel chat-room type and whose message is
 * the payload's content, then adds it to ChatRoomM.
 */
using Logic.LPC;

namespace Logic
{
	public class MsgDuelSystemNotify : MsgHandler
	{
		public MsgDuelSystemNotify() {}
        public string GetName() { return "msg_duel_system_notify"; }
        public void Go(LPCValue para)
        {
            LPCValue chatInfo = LPCValueFactory.CreateMapping();
            chatInfo.AsMapping["type"] = LPCValueFactory.Create(ChatRoomConfig.CHATROOM_TYPE_DUEL);
            chatInfo.AsMapping["message"] = para.AsMapping["content"];
			ChatRoomM.AddMessage(chatInfo);
		}
	}
}
