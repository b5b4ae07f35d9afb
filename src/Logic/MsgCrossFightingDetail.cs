//----------------------------------------------------------
// Description: 跨服战战力列表
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossFightingDetail : MsgHandler
	{
		public MsgCrossFightingDetail() {}
        public string GetName() { return "msg_cross_fighting_detail"; }
        public void Go(LPCValue para)
        {
			// The data value is handed to CrossWarM.SetCrossFightingDetail without any conversion.
			CrossWarM.SetCrossFightingDetail(para.AsMapping["data"]);
		}
	}
}
