//----------------------------------------------------------
// Description: 提示对像对白消息。
// Property: 格式：	msg: 消息,
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//显示对白
	public class MsgDialogOKEx : MsgHandler
	{	//消息类标识名
		public MsgDialogOKEx() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_dialog_ok_ex"; }

        public void Go(LPCValue para)
        {
			// The msg text is shown through App.alart, as in the plain OK dialog handler.
			App.alart.Show(para.AsMapping["msg"].AsString);
		}
	}
}
