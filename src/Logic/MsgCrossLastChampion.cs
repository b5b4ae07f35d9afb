//----------------------------------------------------------
// Description: 跨服战上届冠军
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossLastChampion : MsgHandler
	{
		public MsgCrossLastChampion() {}
        public string GetName() { return "msg_cross_last_champion"; }
        public void Go(LPCValue para)
        {
			// The entire payload is passed to CrossWarM.SetChampion.
			CrossWarM.SetChampion(para);
		}
	}
}
