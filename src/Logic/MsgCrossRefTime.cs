//----------------------------------------------------------
// Description: 跨服战攻打倒计时
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossRefTime : MsgHandler
	{
		public MsgCrossRefTime() {}
        public string GetName() { return "msg_cross_ref_time"; }
        public void Go(LPCValue para)
        {
			// The countdown value ti is read as an int and passed to CrossWarM.SetCrossTime.
			CrossWarM.SetCrossTime(para.AsMapping["ti"].AsInt);
		}
	}
}
