//----------------------------------------------------------
// Description: 闪避
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgDodge : MsgHandler
	{
		public MsgDodge() {}
        public string GetName() { return "msg_dodge"; }
        /// <summary>
        /// Registered as msg_dodge. Go reads nothing and changes no state.
        /// </summary>
        public void Go(LPCValue para)
        {
		}
	}
}
