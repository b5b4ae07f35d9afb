//----------------------------------------------------------
// Description: 奖励类型
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgBonusType : MsgHandler
	{
		public MsgBonusType() {}
        public string GetName() { return "msg_bonus_type"; }
        /// <summary>
        /// Registered as msg_bonus_type. Go reads nothing from the payload and changes no state.
        /// </summary>
        public void Go(LPCValue para)
        {
		}
	}
}
