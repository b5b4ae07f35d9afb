//----------------------------------------------------------
// Description: 提示对像对白消息。
// Property: 格式：	msg: 消息,
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//显示对白
	public class MsgDialogOK : MsgHandler
	{	//消息类标识名
		public MsgDialogOK() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_dialog_ok"; }

        /// <summary>
        /// Shows msg in the alert box. Only the msg key is read from the message.
        /// </summary>
        public void Go(LPCValue para)
        {
			App.alart.Show(para.AsMapping["msg"].AsString);
		}
	}
}
