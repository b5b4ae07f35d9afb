//----------------------------------------------------------
// Description: 跨服战组信息
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossGroupingShortDesc : MsgHandler
	{
		public MsgCrossGroupingShortDesc() {}
        public string GetName() { return "msg_cross_grouping_short_desc"; }
        public void Go(LPCValue para)
		{
			// The full payload mapping is stored through CrossWarM.SetGroupDesc.
			CrossWarM.SetGroupDesc(para);
		}
	}
}
