//----------------------------------------------------------
// Description: 跨服战下注开启
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossBetOn : MsgHandler
	{
		public MsgCrossBetOn() {}
        public string GetName() { return "msg_cross_bet_on"; }
        public void Go(LPCValue para)
        {
			// The dist string from the payload is passed to CrossWarM.SetCrossBtnOn.
			CrossWarM.SetCrossBtnOn(para.AsMapping["dist"].AsString);
		}
	}
}
