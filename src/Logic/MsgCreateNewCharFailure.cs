//----------------------------------------------------------
// Description: 创建角色失败消息。
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//创建新角色失败消息
	public class MsgCreateNewCharFailure : MsgHandler
	{	//消息类标识名
		public MsgCreateNewCharFailure() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_create_new_char_failure"; }

        /// <summary>
        /// Registered as msg_create_new_char_failure. Go reads nothing and changes no state on this
        /// message.
        /// </summary>
        public void Go(LPCValue para)
        {
		}
	}
}
