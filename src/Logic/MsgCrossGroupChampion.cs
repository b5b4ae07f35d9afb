//----------------------------------------------------------
// Description: 跨服战分组冠军
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossGroupChampion : MsgHandler
	{
		public MsgCrossGroupChampion() {}
        public string GetName() { return "msg_cross_group_champion"; }
        public void Go(LPCValue para)
        {
			// The champion value is stored through CrossWarM.SetGroupChampion as received.
			CrossWarM.SetGroupChampion(para.AsMapping["champion"]);
		}
	}
}
