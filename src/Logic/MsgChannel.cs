//----------------------------------------------------------
// Description: 玩家所属的频道消息
// Property: 格式：	{
//						sender_name: 说话者昵称，
//						message: 消息或对白,
//					}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//显示频道消息
	public class MsgChannel : MsgHandler
	{	//消息类标识名
		public MsgChannel() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_channel"; }

        public void Go(LPCValue para)
        {
			// Logs the sender and text at trace level with an empty source tag.
			App.log.Trace(string.Empty, "{0}说：{1}", para.AsMapping["sender_name"].AsString, para.AsMapping["message"].AsString);
			// The whole payload mapping, not only message, is passed to ChatRoomM.AddMessage.
			ChatRoomM.AddMessage(para);
		}
	}
}
