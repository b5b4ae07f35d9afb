//----------------------------------------------------------
// Description: 主动断开链接
// Property: 格式：{}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//服务器发来退出指令
	public class MsgDisconnect : MsgHandler
	{	//消息类标识名
		public MsgDisconnect() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_disconnect"; }

        public void Go(LPCValue para)
        {
			// Disconnect is called only while connected, so a repeated message has no further
			// effect.
			if (Communicate.IsConnected()) {
				Communicate.Disconnect();
			}
		}
	}
}
