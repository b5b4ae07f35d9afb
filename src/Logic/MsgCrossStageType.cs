//----------------------------------------------------------
// Description: 跨服战阶段类型
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossStageType : MsgHandler
	{
		public MsgCrossStageType() {}
        public string GetName() { return "MSG_CROSS_STAGE_TYPE"; }
        public void Go(LPCValue para)
        {
			// The final-match state is captured before SetStageType changes it, so a switch from
			// non-final to final can be detected.
			bool isFinal = CrossWarM.IsFinalMatch();

			CrossWarM.SetStageType(para);
			// A notice is considered only for players above level 20 while a stage is set and
			// selection is not finished.
			if (ME.user.QueryAttrib("level")>20 &&
				CrossWarM.GetCrossStage() != string.Empty && 
				!CrossWarM.IsFinishSelect()) {
				// On entering the final from a non-final stage, hasHint is cleared before
				// notifying.
				if (CrossWarM.IsFinalMatch() && !isFinal) {
					CrossWarM.hasHint = false;
				}
				CrossWarM.NotifyFestivalMessage();
			}
		}
	}
}
