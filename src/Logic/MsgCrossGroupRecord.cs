//----------------------------------------------------------
// Description: 跨服战攻打记录
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossGroupRecord : MsgHandler
	{
		public MsgCrossGroupRecord() {}
        public string GetName() { return "MSG_CROSS_GROUP_RECORD"; }
        public void Go(LPCValue para)
        {
			// GetName is upper case. The record value goes to CrossWarM.SetCrossRecord
			// unconverted.
			CrossWarM.SetCrossRecord(para.AsMapping["record"]);
		}
	}
}
