//----------------------------------------------------------
// Description: 奖励信息
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossBonusInfo : MsgHandler
	{
		public MsgCrossBonusInfo() {}
        public string GetName() { return "MSG_CROSS_BONUS_INFO"; }
        /// <summary>
        /// GetName returns an upper-case name. Go does not read the payload.
        /// </summary>
        public void Go(LPCValue para)
        {
		}
	}
}
