//----------------------------------------------------------
// Description: 指令被丢弃
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//指令被丢弃
	public class MsgCommandDrop : MsgHandler
	{	//消息类标识名
		public MsgCommandDrop() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_command_drop"; }

        public void Go(LPCValue para)
        {
			// Only traces which command was dropped, read from cmd. Nothing is resent or rolled
			// back.
			App.log.Trace("MsgCommandDrop.cs", "{0}指令被丢弃。", para.AsMapping["cmd"].AsString);
		}
	}
}
