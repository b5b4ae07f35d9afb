//----------------------------------------------------------
// Description: 跨服战下注后奖励
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossBetBonus : MsgHandler
	{
		public MsgCrossBetBonus() {}
        /// <summary>
        /// GetName returns the name in upper case, unlike most handlers here, and Go reads nothing.
        /// </summary>
        public string GetName() { return "MSG_CROSS_BET_BONUS"; }
        public void Go(LPCValue para)
        {
		}
	}
}
