//----------------------------------------------------------
// Description: 跨服战分组赛攻打阶段
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossGroupRoundStage : MsgHandler
	{
		public MsgCrossGroupRoundStage() {}
        public string GetName() { return "msg_cross_group_round_stage"; }
        public void Go(LPCValue para)
        {
			// Group-stage updates use the same setter as the final stage, so they are skipped once
			// the final match is active and cannot overwrite final-stage data.
			if (!CrossWarM.IsFinalMatch()) {
				CrossWarM.SetFinalRoundStage(para);
			}
		}
	}
}
