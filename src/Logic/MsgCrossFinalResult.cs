//----------------------------------------------------------
// Description: 跨服战决赛结果
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossFinalResult : MsgHandler
	{
		public MsgCrossFinalResult() {}
        public string GetName() { return "msg_cross_final_result"; }
        public void Go(LPCValue para)
        {
			// The final results are read from the results key and passed on raw.
			CrossWarM.SetFinalResult(para.AsMapping["results"]);
		}
	}
}
