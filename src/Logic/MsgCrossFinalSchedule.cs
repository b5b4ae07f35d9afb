//----------------------------------------------------------
// Description: 跨服战排期时间
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossFinalSchedule : MsgHandler
	{
		public MsgCrossFinalSchedule() {}
        public string GetName() { return "msg_cross_final_schedule"; }
        public void Go(LPCValue para)
        {
			// The schedule comes from the dist_list key and is passed unconverted to
			// SetFinalSchedule.
			CrossWarM.SetFinalSchedule(para.AsMapping["dist_list"]);
		}
	}
}
