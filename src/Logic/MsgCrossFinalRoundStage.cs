//----------------------------------------------------------
// Description: 跨服战攻打阶段
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossFinalRoundStage : MsgHandler
	{
		public MsgCrossFinalRoundStage() {}
        public string GetName() { return "msg_cross_final_round_stage"; }
        public void Go(LPCValue para)
        {
			// The whole payload, not one field, is given to CrossWarM.SetFinalRoundStage.
			CrossWarM.SetFinalRoundStage(para);
		}
	}
}
